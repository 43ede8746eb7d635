/*
 * Checks MidiPlayer against a small MIDI file written with NAudio, and MidiClockOut against real
 * time. The player test polls Update with play on until all four notes came out and the position
 * reached the end, then seeks. The clock test lets the node run for half a second and compares the
 * count of clock messages with the BPM. Both depend on wall-clock time, so they wait with Sleep
 * and accept a range rather than exact timing.
 */
namespace Midi.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using _VL_IO_Midi_.IO.Midi;
    using NAudio.Midi;
    using Sanford.Multimedia.Midi;
    using VL.Core;
    using Xunit;
    using Path = VL.Lib.IO.Path;

    public class PlayerAndClockTests
    {
        static readonly NodeContext Root = NodeContext.CurrentRoot;

        /// <summary>Two notes, 3/4 time, 600 BPM and from tick 480 on 1200 BPM; 480 ticks a quarter note.</summary>
        static string WriteMidiFile()
        {
            // A format 1 file whose events all go on the one added track 0.
            var events = new MidiEventCollection(1, 480);
            events.AddTrack();
            events.AddEvent(new TempoEvent(100000, 0), 0);
            // Numerator 3 and denominator exponent 2, which is 3/4.
            events.AddEvent(new TimeSignatureEvent(0, 3, 2, 24, 8), 0);
            events.AddEvent(new NoteOnEvent(0, 1, 60, 100, 240), 0);
            events.AddEvent(new NoteEvent(240, 1, MidiCommandCode.NoteOff, 60, 0), 0);
            events.AddEvent(new TempoEvent(50000, 480), 0);
            events.AddEvent(new NoteOnEvent(480, 2, 64, 90, 240), 0);
            events.AddEvent(new NoteEvent(720, 2, MidiCommandCode.NoteOff, 64, 0), 0);
            events.AddEvent(new MetaEvent(MetaEventType.EndTrack, 0, 960), 0);
            // A fresh temp path per run; the play test deletes its file at the end.
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), $"player-{Guid.NewGuid()}.mid");
            MidiFile.Export(path, events);
            return path;
        }

        [Fact]
        public void MidiPlayerLoadsPlaysAndSeeksAFile()
        {
            var file = new Path(WriteMidiFile());
            var rec = new Recorder<ChannelMessage>();
            var node = MidiPlayer_P.Create(Root).Update(file, false, false, 0, false, out var messages, out var bpm, out var tempos, out var signatures, out var length, out var position);
            rec.Watch(messages);
            // Length is in ticks, up to the end-of-track event at 960.
            Assert.Equal(960, length);
            Assert.Equal(new[] { new TempoInfo_R(0, 100000), new TempoInfo_R(480, 50000) }, tempos);
            Assert.Equal(new[] { new TimeSignatureInfo_R(0, 3, 4) }, signatures);
            // Before playing, bpm reads 120 and position is 0.
            Assert.Equal((120f, 0f), (bpm, position));
            var clock = Stopwatch.StartNew();
            // Polls until four messages and the end are reached, or until 10 seconds pass, after
            // which the asserts below decide.
            while ((rec.Messages.Count < 4 || position < 1) && clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                node = node.Update(file, false, true, 0, false, out messages, out bpm, out tempos, out signatures, out length, out position);
                Thread.Sleep(10);
            }
            // NAudio channels 1 and 2 come out as MIDI channels 0 and 1: note 60 (0x3C) velocity
            // 100 (0x64) as 90 and 80, note 64 (0x40) velocity 90 (0x5A) as 91 and 81.
            Assert.Equal(new[] { "903C64", "803C00", "91405A", "814000" }, rec.Take());
            node = node.Update(file, false, true, 0, false, out messages, out bpm, out tempos, out signatures, out length, out position);
            // At the end the bpm is the later tempo, 1200, and the position is the fraction 1.
            Assert.Equal((1200f, 1f), (bpm, position));
            // Stopped, with the last flag on, the position is set to 0.5, half of the file.
            node = node.Update(file, false, false, 0.5f, true, out messages, out bpm, out tempos, out signatures, out length, out position);
            Assert.Equal(0.5f, position);
            File.Delete(file.Value);
        }

        [Fact]
        public void MidiPlayerLeavesAMissingFileUnloaded()
        {
            // A missing path gives length 0, the 120 default bpm and no tempos, even with both
            // flags on.
            MidiPlayer_P.Create(Root).Update(new Path("/no/such/file.mid"), true, true, 0, false, out _, out var bpm, out var tempos, out _, out var length, out _);
            Assert.Equal((0, 120f), (length, bpm));
            Assert.Empty(tempos);
        }

        [Fact]
        public void MidiClockOutSendsTransportAndClockAtTheBpm()
        {
            var rec = new Recorder<ShortMessage>();
            // At 600 BPM and 24 clocks per quarter note the node should send 600 × 24 / 60 = 240
            // clock messages a second.
            var node = MidiClockOut_P.Create(Root).Update(false, false, false, 0, true, 600, out var messages);
            rec.Watch(messages);
            // The first argument true starts the clock; sending begins with Continue (FB) and ends
            // with Stop (FC) once it is set false again.
            node = node.Update(true, false, false, 0, true, 600, out messages);
            var clock = Stopwatch.StartNew();
            Thread.Sleep(500);
            node = node.Update(false, false, false, 0, true, 600, out messages);
            var seconds = clock.Elapsed.TotalSeconds;
            var sent = rec.Take();
            Assert.Equal(("FB", "FC"), (sent[0], sent[^1]));
            var clocks = sent.Count(m => m == "F8");
            // Accepts 120 to 360 clocks per measured second, because Sleep and scheduling make the
            // timing loose.
            Assert.InRange(clocks / seconds, 600 * 24 / 60 * 0.5, 600 * 24 / 60 * 1.5);
            Thread.Sleep(50);
            // No messages arrive after the stop.
            Assert.Empty(rec.Take());
            // This call is expected to send Start (FA) and Song Position F2 48 01, which splits
            // 200 into the 7-bit bytes 72 and 1 (72 + 1 × 128).
            node = node.Update(false, true, true, 200, false, 600, out messages);
            Thread.Sleep(50);
            node.Update(true, false, false, 0, false, 600, out messages);
            // Clock messages are filtered out so only the transport messages are compared; the
            // first argument true sends Continue (FB).
            Assert.Equal(new[] { "FA", "F24801", "FB" }, rec.Take().Where(m => m != "F8"));
            // Sets the first argument back to false before the test ends.
            node.Update(false, false, false, 0, false, 600, out messages);
        }
    }
}
