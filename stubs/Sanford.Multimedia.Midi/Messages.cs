// Stand-in for the MIDI toolkit Sanford.Multimedia.Midi: its message types with their bytes,
// written from what this library calls of them.
namespace Sanford.Multimedia.Midi
{
    using System;

    public interface IMidiMessage
    {
        byte[] GetBytes();
        int Status { get; }
    }

    /// <summary>A message of up to three bytes: status, data 1 and data 2.</summary>
    public abstract class ShortMessage : IMidiMessage
    {
        protected ShortMessage(int status, int data1, int data2)
        {
            Status = status;
            Data1 = data1;
            Data2 = data2;
        }

        public int Status { get; }
        public int Data1 { get; }
        public int Data2 { get; }

        protected virtual int ByteCount => 3;

        public byte[] GetBytes() => new[] { (byte)Status, (byte)Data1, (byte)Data2 }[..ByteCount];

        protected static int Check(int value, int max, string name) =>
            value < 0 || value > max ? throw new ArgumentOutOfRangeException(name, value, $"0 to {max}") : value;
    }

    public enum ChannelCommand
    {
        NoteOff = 0x80,
        NoteOn = 0x90,
        PolyPressure = 0xA0,
        Controller = 0xB0,
        ProgramChange = 0xC0,
        ChannelPressure = 0xD0,
        PitchWheel = 0xE0,
    }

    public sealed class ChannelMessage : ShortMessage
    {
        public ChannelMessage(ChannelCommand command, int midiChannel, int data1, int data2 = 0)
            : base((int)command | Check(midiChannel, 15, nameof(midiChannel)), Check(data1, 127, nameof(data1)), Check(data2, 127, nameof(data2)))
        {
        }

        public ChannelCommand Command => (ChannelCommand)(Status & 0xF0);
        public int MidiChannel => Status & 0x0F;

        protected override int ByteCount => Command is ChannelCommand.ProgramChange or ChannelCommand.ChannelPressure ? 2 : 3;
    }

    public enum SysCommonType
    {
        MidiTimeCode = 0xF1,
        SongPositionPointer = 0xF2,
        SongSelect = 0xF3,
        TuneRequest = 0xF6,
    }

    public sealed class SysCommonMessage : ShortMessage
    {
        public SysCommonMessage(SysCommonType type, int data1 = 0, int data2 = 0)
            : base((int)type, Check(data1, 127, nameof(data1)), Check(data2, 127, nameof(data2)))
        {
        }

        public SysCommonType SysCommonType => (SysCommonType)Status;

        protected override int ByteCount => SysCommonType switch
        {
            SysCommonType.SongPositionPointer => 3,
            SysCommonType.TuneRequest => 1,
            _ => 2,
        };
    }

    public enum SysRealtimeType
    {
        Clock = 0xF8,
        Tick = 0xF9,
        Start = 0xFA,
        Continue = 0xFB,
        Stop = 0xFC,
        ActiveSense = 0xFE,
        Reset = 0xFF,
    }

    public sealed class SysRealtimeMessage : ShortMessage
    {
        public SysRealtimeMessage(SysRealtimeType type) : base((int)type, 0, 0)
        {
        }

        public SysRealtimeType SysRealtimeType => (SysRealtimeType)Status;

        protected override int ByteCount => 1;
    }

    /// <summary>A system-exclusive message: its whole bytes, 0xF0 first.</summary>
    public sealed class SysExMessage : IMidiMessage
    {
        private readonly byte[] data;

        public SysExMessage(byte[] message)
        {
            if (message.Length < 1 || message[0] != 0xF0 && message[0] != 0xF7)
                throw new ArgumentException("A system-exclusive message starts with 0xF0 or 0xF7.", nameof(message));
            data = (byte[])message.Clone();
        }

        public byte this[int index] => data[index];
        public int Length => data.Length;
        public int Status => data[0];
        public byte[] GetBytes() => (byte[])data.Clone();
    }
}
