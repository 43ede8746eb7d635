// Stand-in for the MIDI toolkit Sanford.Multimedia.Midi: sequences read from standard MIDI files
// (the parsing is handed on to NAudio.Midi) and a sequencer that plays one in time on its own
// thread, raising an event for each channel and meta message it plays.
namespace Sanford.Multimedia.Midi
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;

    public enum MetaType
    {
        Tempo = 0x51,
        TimeSignature = 0x58,
    }

    /// <summary>A meta message of a MIDI file: its type and its data bytes.</summary>
    public sealed class MetaMessage : IMidiMessage
    {
        private readonly byte[] data;

        public MetaMessage(MetaType type, byte[] data)
        {
            MetaType = type;
            this.data = (byte[])data.Clone();
        }

        public MetaType MetaType { get; }
        public int Length => data.Length;
        public int Status => 0xFF;
        public byte[] GetBytes() => (byte[])data.Clone();
    }

    public sealed class MidiEvent
    {
        internal MidiEvent(int absoluteTicks, IMidiMessage message)
        {
            AbsoluteTicks = absoluteTicks;
            MidiMessage = message;
        }

        public int AbsoluteTicks { get; }
        public IMidiMessage MidiMessage { get; }
    }

    public sealed class Track
    {
        private readonly MidiEvent[] events;

        internal Track(IEnumerable<MidiEvent> events) => this.events = events.ToArray();

        /// <summary>The tick of the track's last event.</summary>
        public int Length => events.Length == 0 ? 0 : events[^1].AbsoluteTicks;

        public IEnumerable<MidiEvent> Iterator() => events;
    }

    public sealed class Sequence : IEnumerable<Track>
    {
        private readonly List<Track> tracks;

        /// <summary>Reads a standard MIDI file: its tracks' channel and meta messages (sys-ex is left out).</summary>
        public Sequence(string fileName)
        {
            var file = new NAudio.Midi.MidiFile(fileName, false);
            Division = file.DeltaTicksPerQuarterNote;
            tracks = Enumerable.Range(0, file.Tracks).Select(i => new Track(file.Events[i].Select(ToEvent).Where(e => e != null))).ToList();
        }

        /// <summary>Ticks per quarter note.</summary>
        public int Division { get; }

        public int GetLength() => tracks.Count == 0 ? 0 : tracks.Max(t => t.Length);

        public IEnumerator<Track> GetEnumerator() => tracks.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private static MidiEvent ToEvent(NAudio.Midi.MidiEvent e)
        {
            if (e is NAudio.Midi.MetaEvent meta)
            {
                // The exported event is: delta time 0, 0xFF, type, variable-length size, data.
                var stream = new MemoryStream();
                var time = e.AbsoluteTime;
                meta.Export(ref time, new BinaryWriter(stream));
                var bytes = stream.ToArray();
                var at = 3;
                while ((bytes[at] & 0x80) != 0)
                    at++;
                return new MidiEvent((int)e.AbsoluteTime, new MetaMessage((MetaType)bytes[2], bytes[(at + 1)..]));
            }
            // System events, sys-ex among them, are dropped here, unlike the toolkit's own file
            // reader, which keeps sys-ex messages in the tracks.
            if ((int)e.CommandCode >= 0xF0)
                return null;
            var message = e.GetAsShortMessage();
            return new MidiEvent((int)e.AbsoluteTime, new ChannelMessage((ChannelCommand)(message & 0xF0), message & 0x0F, message >> 8 & 0x7F, message >> 16 & 0x7F));
        }
    }

    public sealed class ChannelMessageEventArgs : EventArgs
    {
        public ChannelMessageEventArgs(ChannelMessage message) => Message = message;
        public ChannelMessage Message { get; }
    }

    public sealed class MetaMessageEventArgs : EventArgs
    {
        public MetaMessageEventArgs(MetaMessage message) => Message = message;
        public MetaMessage Message { get; }
    }

    /// <summary>
    /// Plays a sequence in time on its own thread: the position in ticks runs at division ticks per
    /// quarter note, a quarter note lasting as the tempo events played say (500000 µs until one does).
    /// </summary>
    public sealed class Sequencer : IDisposable
    {
        private const int DefaultTempo = 500000;
        private readonly object gate = new object();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private Sequence sequence;
        private MidiEvent[] events = Array.Empty<MidiEvent>();
        private int next, length;
        private double anchorTick, anchorSeconds, ticksPerSecond;
        private bool playing;
        private Thread thread;

        public event EventHandler<ChannelMessageEventArgs> ChannelMessagePlayed;
        public event EventHandler<MetaMessageEventArgs> MetaMessagePlayed;

        public Sequence Sequence
        {
            get => sequence;
            set
            {
                Stop();
                lock (gate)
                {
                    sequence = value;
                    events = value == null ? Array.Empty<MidiEvent>() : value.SelectMany(t => t.Iterator()).OrderBy(e => e.AbsoluteTicks).ToArray();
                    length = value?.GetLength() ?? 0;
                }
                Position = 0;
            }
        }

        /// <summary>The position in ticks; setting it moves playing on from there.</summary>
        public int Position
        {
            get
            {
                lock (gate)
                    return (int)CurrentTick();
            }
            set
            {
                lock (gate)
                {
                    anchorTick = value;
                    anchorSeconds = clock.Elapsed.TotalSeconds;
                    next = events.TakeWhile(e => e.AbsoluteTicks < value).Count();
                    var tempo = events.Take(next).Select(e => e.MidiMessage).OfType<MetaMessage>().LastOrDefault(m => m.MetaType == MetaType.Tempo);
                    SetTempo(tempo == null ? DefaultTempo : ReadTempo(tempo));
                }
            }
        }

        public void Start()
        {
            Position = 0;
            Continue();
        }

        public void Continue()
        {
            lock (gate)
            {
                if (playing || sequence == null)
                    return;
                playing = true;
                anchorSeconds = clock.Elapsed.TotalSeconds;
                thread = new Thread(Play) { IsBackground = true, Name = "Sequencer" };
                thread.Start();
            }
        }

        public void Stop()
        {
            Thread playingThread;
            lock (gate)
            {
                anchorTick = CurrentTick();
                playing = false;
                playingThread = thread;
                thread = null;
            }
            if (playingThread != null && playingThread != Thread.CurrentThread)
                playingThread.Join();
        }

        public void Dispose() => Stop();

        internal static int ReadTempo(MetaMessage tempo)
        {
            var b = tempo.GetBytes();
            return b[0] << 16 | b[1] << 8 | b[2];
        }

        /// <summary>While playing, the time since the anchor in ticks, up to the end of the sequence.</summary>
        private double CurrentTick() => playing ? Math.Min(anchorTick + (clock.Elapsed.TotalSeconds - anchorSeconds) * ticksPerSecond, length) : anchorTick;

        private void SetTempo(int microsecondsPerQuarter) => ticksPerSecond = (sequence?.Division ?? 96) * 1e6 / microsecondsPerQuarter;

        private void Play()
        {
            var due = new List<IMidiMessage>();
            while (true)
            {
                bool ended;
                lock (gate)
                {
                    if (!playing || thread != Thread.CurrentThread)
                        return;
                    var tick = CurrentTick();
                    while (next < events.Length && events[next].AbsoluteTicks <= tick)
                    {
                        var e = events[next++];
                        if (e.MidiMessage is MetaMessage { MetaType: MetaType.Tempo } tempo)
                        {
                            // From the tick the tempo event stands at, on at the new tempo.
                            anchorSeconds += (e.AbsoluteTicks - anchorTick) / ticksPerSecond;
                            anchorTick = e.AbsoluteTicks;
                            SetTempo(ReadTempo(tempo));
                            tick = CurrentTick();
                        }
                        due.Add(e.MidiMessage);
                    }
                    ended = next >= events.Length;
                    if (ended)
                    {
                        anchorTick = length;
                        playing = false;
                        thread = null;
                    }
                }
                foreach (var message in due)
                {
                    if (message is ChannelMessage channelMessage)
                        ChannelMessagePlayed?.Invoke(this, new ChannelMessageEventArgs(channelMessage));
                    else if (message is MetaMessage metaMessage)
                        MetaMessagePlayed?.Invoke(this, new MetaMessageEventArgs(metaMessage));
                }
                due.Clear();
                if (ended)
                    return;
                Thread.Sleep(1);
            }
        }
    }
}
