/*
 * A record of a MIDI channel, controller number and value, so records with equal parts compare
 * equal. Create ignores its node context, and Split hands the three parts back.
 */
namespace _VL_IO_Midi_.IO.Midi
{
    using VL.Core;

    /// <summary>A controller value: MIDI channel, controller number and value 0..1.</summary>
    [VL.Core.CompilerServices.Name("MidiController")]
    public sealed record MidiController_R(int Channel, int Controller, float Value)
    {
        public static MidiController_R Create(NodeContext Node_Context, int Channel, int Controller, float Value) => new(Channel, Controller, Value);

        public void Split(out int Channel, out int Controller, out float Value) => (Channel, Controller, Value) = (this.Channel, this.Controller, this.Value);
    }
}
