/*
 * Holds a note as an immutable record of channel, note number and velocity, which can be built
 * from a node context and split back into its three values.
 */
namespace _VL_IO_Midi_.IO.Midi
{
    using VL.Core;

    /// <summary>A held note: MIDI channel, note number and velocity 0..1.</summary>
    [VL.Core.CompilerServices.Name("MidiNote")]
    public sealed record MidiNote_R(int Channel, int Note, float Velocity)
    {
        public static MidiNote_R Create(NodeContext Node_Context, int Channel, int Note, float Velocity) => new(Channel, Note, Velocity);

        /// <summary>
        /// The properties are read through this because the out parameters have the same names and
        /// would otherwise hide them.
        /// </summary>
        public void Split(out int Channel, out int Note, out float Velocity) => (Channel, Note, Velocity) = (this.Channel, this.Note, this.Velocity);
    }
}
