/*
 * Lists the names of the MIDI input and output devices as spreads. It asks the toolkit for the
 * capabilities of each device index, from zero up to its device count. Each call queries anew,
 * keeps device-index order and keeps duplicate names.
 */
namespace _VL_IO_Midi_.IO.Midi.MidiDeviceUtils
{
    using System.Linq;
    using Sanford.Multimedia.Midi;
    using VL.Lib.Collections;

    /// <summary>The names of the MIDI devices, through the MIDI toolkit's device listing.</summary>
    public static class _Operations_
    {
        public static void GetInputDeviceNames(out Spread<string> Names) =>
            _VL_Collections_.Collections.Spread._Operations_.FromSequence(Enumerable.Range(0, InputDevice.DeviceCount).Select(i => InputDevice.GetDeviceCapabilities(i).name), out Names);

        public static void GetOutputDeviceNames(out Spread<string> Names) =>
            _VL_Collections_.Collections.Spread._Operations_.FromSequence(Enumerable.Range(0, OutputDevice.DeviceCount).Select(i => OutputDevice.GetDeviceCapabilities(i).name), out Names);
    }
}
