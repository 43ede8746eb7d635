// Stand-in for the MIDI toolkit Sanford.Multimedia.Midi: its device listing, over the virtual
// ports of stubs/VirtualMidiPorts.
namespace Sanford.Multimedia.Midi
{
    using VirtualMidiPorts;

    public struct MidiInCaps
    {
        public string name;
    }

    public struct MidiOutCaps
    {
        public string name;
    }

    public sealed class InputDevice
    {
        public static int DeviceCount => VirtualPorts.Names.Count;

        public static MidiInCaps GetDeviceCapabilities(int deviceID) => new MidiInCaps { name = VirtualPorts.Names[deviceID] };
    }

    public sealed class OutputDevice
    {
        public static int DeviceCount => VirtualPorts.Names.Count;

        public static MidiOutCaps GetDeviceCapabilities(int deviceID) => new MidiOutCaps { name = VirtualPorts.Names[deviceID] };
    }
}
