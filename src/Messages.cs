namespace _VL_IO_Midi_.IO.Midi.Messages
{
    using System;
    using System.Linq;
    using Sanford.Multimedia.Midi;

    /// <summary>Operations that build MIDI messages from node values and describe them as text.</summary>
    public static class _Operations_
    {
        /// <summary>A control change; the value 0..1 becomes 0..127, clamped.</summary>
        public static void Controller(int Channel, int Controller, float Value, out Sanford.Multimedia.Midi.ChannelMessage Result) =>
            Controller_Integer(Channel, Controller, (int)MathF.Round(Value * 127), out Result);

        /// <summary>A control change; the value is clamped to 0..127.</summary>
        public static void Controller_Integer(int Channel, int Controller, int Value, out Sanford.Multimedia.Midi.ChannelMessage Result) =>
            Result = new Sanford.Multimedia.Midi.ChannelMessage(ChannelCommand.Controller, Channel, Controller, Math.Clamp(Value, 0, 127));

        /// <summary>A pitch-wheel message; the value -1..1 becomes the 14-bit 0..16383, 0 giving the centre 8192.</summary>
        public static void PitchBend(byte Channel, float Value, out Sanford.Multimedia.Midi.ChannelMessage Result)
        {
            var bend = Math.Clamp((int)MathF.Round(8192 + Value * 8192), 0, 16383);
            Result = new Sanford.Multimedia.Midi.ChannelMessage(ChannelCommand.PitchWheel, Channel, bend & 0x7F, bend >> 7);
        }

        /// <summary>A note-on; the velocity 0..1 becomes 0..127, clamped.</summary>
        public static void NoteOn(int Channel, int Note, float Velocity, out Sanford.Multimedia.Midi.ChannelMessage Result) =>
            Result = new Sanford.Multimedia.Midi.ChannelMessage(ChannelCommand.NoteOn, Channel, Note, Math.Clamp((int)MathF.Round(Velocity * 127), 0, 127));

        /// <summary>The note-off that ends the given note-on.</summary>
        public static void NoteOff_NoteOn(Sanford.Multimedia.Midi.ChannelMessage NoteOn, out Sanford.Multimedia.Midi.ChannelMessage Result) =>
            Result = new Sanford.Multimedia.Midi.ChannelMessage(ChannelCommand.NoteOff, NoteOn.MidiChannel, NoteOn.Data1, 0);

        /// <summary>Whether the message starts or ends a note; a note-on of velocity 0 ends it.</summary>
        public static void IsNoteOnOrOff(Sanford.Multimedia.Midi.ChannelMessage Input, out bool On, out bool Off)
        {
            On = Input.Command == ChannelCommand.NoteOn && Input.Data2 > 0;
            Off = Input.Command == ChannelCommand.NoteOff || Input.Command == ChannelCommand.NoteOn && Input.Data2 == 0;
        }

        /// <summary>A MIDI data value 0..127 as 0..1.</summary>
        public static void MidiIntToFloat(int Input, out float Result) => Result = Input / 127f;

        /// <summary>Text naming the message's kind, and its channel and data.</summary>
        public static void MessageToString(IMidiMessage Message, out string Result) => Result = Message switch
        {
            Sanford.Multimedia.Midi.ChannelMessage m => $"{m.Command} Channel: {m.MidiChannel} Data1: {m.Data1} Data2: {m.Data2}",
            SysCommonMessage m => $"{m.SysCommonType} Data1: {m.Data1} Data2: {m.Data2}",
            SysRealtimeMessage m => $"{m.SysRealtimeType}",
            SysExMessage m => $"SysEx {string.Join(" ", m.GetBytes().Select(b => b.ToString("X2")))}",
            _ => string.Join(" ", Message.GetBytes().Select(b => b.ToString("X2"))),
        };
    }
}

namespace _VL_IO_Midi_.IO.Midi.Messages.ChannelMessage
{
    using Sanford.Multimedia.Midi;

    public static class _Operations_
    {
        public static Sanford.Multimedia.Midi.ChannelMessage CreateDefault() => new(ChannelCommand.NoteOff, 0, 0, 0);

        public static void Command(Sanford.Multimedia.Midi.ChannelMessage Input, out ChannelCommand Command) => Command = Input.Command;

        public static void MidiChannel(Sanford.Multimedia.Midi.ChannelMessage Input, out int MidiChannel) => MidiChannel = Input.MidiChannel;

        public static void Data1(Sanford.Multimedia.Midi.ChannelMessage Input, out int Data1) => Data1 = Input.Data1;

        public static void Data2(Sanford.Multimedia.Midi.ChannelMessage Input, out int Data2) => Data2 = Input.Data2;
    }
}
