/*
 * Wraps the toolkit sequencer's setters and commands as node operations, each handing the same
 * sequencer instance back as Output, so the calls run in the order they are chained. Only Destroy
 * allows a null sequencer; the other operations use Input directly, so a null Input raises a
 * NullReferenceException. Destroy disposes the sequencer but still outputs it, so later nodes
 * receive a disposed instance.
 */
namespace _VL_IO_Midi_.IO.Midi.Sequencer
{
    using Sanford = Sanford.Multimedia.Midi;

    /// <summary>The sequencer's operations as MidiPlayer calls them: each hands the sequencer on.</summary>
    public static class _Operations_
    {
        public static void SetSequence(Sanford.Sequencer Input, Sanford.Sequence Sequence, out Sanford.Sequencer Output)
        {
            Input.Sequence = Sequence;
            Output = Input;
        }

        public static void Continue(Sanford.Sequencer Input, out Sanford.Sequencer Output)
        {
            Input.Continue();
            Output = Input;
        }

        public static void Stop(Sanford.Sequencer Input, out Sanford.Sequencer Output)
        {
            Input.Stop();
            Output = Input;
        }

        public static void SetPosition(Sanford.Sequencer Input, int Position, out Sanford.Sequencer Output)
        {
            Input.Position = Position;
            Output = Input;
        }

        public static void Position(Sanford.Sequencer Input, out Sanford.Sequencer Output, out int Position)
        {
            Position = Input.Position;
            Output = Input;
        }

        public static void Destroy(Sanford.Sequencer Input, out Sanford.Sequencer Output)
        {
            Input?.Dispose();
            Output = Input;
        }
    }
}
