namespace _VL_IO_Midi_.IO.Midi
{
    using System;
    using System.Diagnostics;
    using System.Reactive.Subjects;
    using System.Threading;
    using Sanford.Multimedia.Midi;
    using VL.Core;

    /// <summary>
    /// Sends MIDI clock, 24 per quarter note at the given BPM, while playing and generating, from its
    /// own thread; and the transport messages start, continue, stop and song position when told.
    /// </summary>
    [VL.Core.CompilerServices.Name("MidiClockGenerator")]
    public sealed class MidiClockGenerator_C : IDisposable
    {
        private readonly ISubject<ShortMessage> messages = Subject.Synchronize(new Subject<ShortMessage>());
        private readonly object gate = new object();
        private volatile bool playing, generate;
        private volatile float bpm = 120;
        private Thread thread;
        private bool disposed;

        public static MidiClockGenerator_C Create(NodeContext Node_Context) => new MidiClockGenerator_C();

        public static MidiClockGenerator_C CreateDefault() => new MidiClockGenerator_C();

        public MidiClockGenerator_C Start()
        {
            messages.OnNext(new SysRealtimeMessage(SysRealtimeType.Start));
            return Play(true);
        }

        public MidiClockGenerator_C Continue()
        {
            messages.OnNext(new SysRealtimeMessage(SysRealtimeType.Continue));
            return Play(true);
        }

        /// <summary>No clock follows the stop message.</summary>
        public MidiClockGenerator_C Stop()
        {
            Play(false);
            messages.OnNext(new SysRealtimeMessage(SysRealtimeType.Stop));
            return this;
        }

        /// <summary>Song position: the number of MIDI beats (sixteenth notes) from the start, 0..16383.</summary>
        public MidiClockGenerator_C Seek(int Beat_Position)
        {
            var position = Math.Clamp(Beat_Position, 0, 16383);
            messages.OnNext(new SysCommonMessage(SysCommonType.SongPositionPointer, position & 0x7F, position >> 7));
            return this;
        }

        public MidiClockGenerator_C Update(bool Generate_Clock, float BPM, out IObservable<ShortMessage> Output)
        {
            generate = Generate_Clock;
            bpm = BPM;
            Output = messages;
            return this;
        }

        public void Dispose()
        {
            lock (gate)
                disposed = true;
            Play(false);
        }

        private MidiClockGenerator_C Play(bool play)
        {
            lock (gate)
            {
                playing = play && !disposed;
                if (playing && thread == null)
                {
                    thread = new Thread(SendClock) { IsBackground = true, Name = "MIDI clock" };
                    thread.Start();
                }
            }
            return this;
        }

        /// <summary>Each clock is due a 24th of a beat after the last one, at the BPM of that moment.</summary>
        private void SendClock()
        {
            var clock = Stopwatch.StartNew();
            var due = 0.0;
            while (true)
            {
                lock (gate)
                {
                    if (!playing)
                    {
                        thread = null;
                        return;
                    }
                    var now = clock.Elapsed.TotalSeconds;
                    if (!generate || bpm <= 0)
                        due = now;
                    else if (now >= due)
                    {
                        messages.OnNext(new SysRealtimeMessage(SysRealtimeType.Clock));
                        due = Math.Max(due + 60.0 / (bpm * 24), now - 0.1);
                    }
                }
                Thread.Sleep(1);
            }
        }
    }
}
