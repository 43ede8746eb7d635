namespace _VL_IO_Midi_.IO.Midi
{
    /// <summary>A tempo change of a MIDI file: its position in ticks and the tempo in microseconds per quarter note.</summary>
    [VL.Core.CompilerServices.Name("TempoInfo")]
    public sealed record TempoInfo_R(int Position, int Tempo);

    /// <summary>A time-signature change of a MIDI file: its position in ticks, numerator and denominator.</summary>
    [VL.Core.CompilerServices.Name("TimeSignatureInfo")]
    public sealed record TimeSignatureInfo_R(int Position, int Numerator, int Denominator);
}

namespace _VL_IO_Midi_.IO.Midi.MidiPlayer
{
    using System.Linq;
    using Sanford.Multimedia.Midi;
    using VL.Lib.Collections;

    public static class _Operations_
    {
        /// <summary>The tempo and time-signature changes of the sequencer's sequence, in the order of their ticks.</summary>
        public static void BuildTempoMap(Sequencer Input, out Sequencer Output, out Spread<TempoInfo_R> Tempo_Infos, out Spread<TimeSignatureInfo_R> Time_Signature_Infos)
        {
            var metaEvents = Input.Sequence.SelectMany(t => t.Iterator()).Where(e => e.MidiMessage is MetaMessage).OrderBy(e => e.AbsoluteTicks)
                .Select(e => (Ticks: e.AbsoluteTicks, Message: (MetaMessage)e.MidiMessage)).ToList();
            _VL_Collections_.Collections.Spread._Operations_.FromSequence(metaEvents.Where(e => e.Message.MetaType == MetaType.Tempo)
                .Select(e => { IsTempoMessage(e.Message, out _, out var tempo, out _); return new TempoInfo_R(e.Ticks, tempo); }), out Tempo_Infos);
            // The data of a time signature: numerator, denominator as a power of two, clocks per click, 32nds per quarter.
            _VL_Collections_.Collections.Spread._Operations_.FromSequence(metaEvents.Where(e => e.Message.MetaType == MetaType.TimeSignature)
                .Select(e => new TimeSignatureInfo_R(e.Ticks, e.Message.GetBytes()[0], 1 << e.Message.GetBytes()[1])), out Time_Signature_Infos);
            Output = Input;
        }

        /// <summary>Whether the message sets the tempo, and the tempo in microseconds per quarter note and in beats per minute.</summary>
        public static void IsTempoMessage(MetaMessage Message, out bool Is_Tempo, out int Tempo, out float BPM)
        {
            Is_Tempo = Message.MetaType == MetaType.Tempo && Message.Length == 3;
            var bytes = Message.GetBytes();
            Tempo = Is_Tempo ? bytes[0] << 16 | bytes[1] << 8 | bytes[2] : 0;
            BPM = Tempo > 0 ? 60_000_000f / Tempo : 0;
        }
    }
}
