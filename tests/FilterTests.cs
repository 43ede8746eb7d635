/*
 * Checks the message filter nodes. Each passes only the channel messages that match its key, drops
 * the rest along with non-channel messages, and keeps giving back the same Result observable when
 * its key or input stream changes. Check drives that sequence for any filter through an update
 * callback that stores the returned node, so every step goes through the same node.
 * ControllersState and MidiTimeCode are checked separately, since they give values on Update
 * instead of a stream.
 */
namespace Midi.Tests
{
    using System;
    using System.Linq;
    using System.Reactive.Subjects;
    using _VL_IO_Midi_.IO.Midi;
    using _VL_IO_Midi_.IO.Midi.MessageFilter;
    using Sanford.Multimedia.Midi;
    using VL.Core;
    using VL.Lib.Collections;
    using Xunit;

    public class FilterTests
    {
        static readonly NodeContext Root = NodeContext.CurrentRoot;

        /// <summary>
        /// Builds a VL Spread from the given items through the library's FromSequence operation,
        /// for keys that are lists.
        /// </summary>
        internal static Spread<T> Spread<T>(params T[] items)
        {
            _VL_Collections_.Collections.Spread._Operations_.FromSequence(items, out var spread);
            return spread;
        }

        /// <summary>
        /// Data2 defaults to 100; only the tests that read values set it.
        /// </summary>
        static ChannelMessage Cm(ChannelCommand command, int channel, int data1, int data2 = 100) => new(command, channel, data1, data2);

        /// <summary>
        /// Runs a filter as the host does: it passes <paramref name="match"/> and drops the rest for
        /// <paramref name="key"/>, then follows <paramref name="newKey"/> (that <paramref name="other"/>
        /// matches) and a new input stream, on the same Result observable.
        /// </summary>
        static void Check<TKey>(Func<IObservable<IMidiMessage>, TKey, IObservable<ChannelMessage>> update, TKey key, TKey newKey, ChannelMessage match, ChannelMessage other)
        {
            var input = new Subject<IMidiMessage>();
            var rec = new Recorder<ChannelMessage>();
            var result = update(input, key);
            rec.Watch(result);
            input.OnNext(match);
            input.OnNext(other);
            // A realtime Clock message is not a channel message and must never come out of the
            // filter.
            input.OnNext(new SysRealtimeMessage(SysRealtimeType.Clock));
            Assert.Equal(new[] { match }, rec.Messages);
            rec.Messages.Clear();
            // The same instance comes back, so the recorder stays attached across the key change
            // and keeps receiving.
            Assert.Same(result, update(input, newKey));
            input.OnNext(match);
            input.OnNext(other);
            // With the new key only other passes and match is dropped.
            Assert.Equal(new[] { other }, rec.Messages);
            rec.Messages.Clear();
            var input2 = new Subject<IMidiMessage>();
            Assert.Same(result, update(input2, newKey));
            // After the switch to input2 the old subject no longer feeds the result; only the
            // message pushed on input2 arrives.
            input.OnNext(other);
            input2.OnNext(other);
            Assert.Equal(new[] { other }, rec.Messages);
        }

        [Fact]
        public void ChannelMessageFilterPassesTheCommand()
        {
            var node = ChannelMessageFilter_P.Create(Root);
            // The lambda writes the node back, so each Update in Check goes through the node
            // returned by the previous one.
            Check((i, k) => { node = node.Update(i, k, out var r); return r; }, ChannelCommand.NoteOn, ChannelCommand.Controller,
                Cm(ChannelCommand.NoteOn, 0, 60), Cm(ChannelCommand.Controller, 0, 7));
        }

        [Fact]
        public void ChannelFilterPassesTheChannel()
        {
            var node = ChannelFilter_P.Create(Root);
            Check((i, k) => { node = node.Update(i, k, out var r); return r; }, 1, 2, Cm(ChannelCommand.NoteOn, 1, 60), Cm(ChannelCommand.NoteOn, 2, 60));
        }

        [Fact]
        public void ChannelsFilterPassesTheListedChannels()
        {
            var node = ChannelsFilter_P.Create(Root);
            // Channels 1 and 3 first, then only channel 2.
            Check((i, k) => { node = node.Update(i, k, out var r); return r; }, Spread(1, 3), Spread(2), Cm(ChannelCommand.Controller, 3, 1), Cm(ChannelCommand.Controller, 2, 1));
        }

        [Fact]
        public void ControllersPassesTheListedControllers()
        {
            var node = Controllers_P.Create(Root);
            Check((i, k) => { node = node.Update(i, k, out var r); return r; }, Spread(7), Spread(10), Cm(ChannelCommand.Controller, 0, 7), Cm(ChannelCommand.Controller, 0, 10));
            var input = new Subject<IMidiMessage>();
            var rec = new Recorder<ChannelMessage>();
            node = node.Update(input, Spread(7), out var result);
            rec.Watch(result);
            // A NoteOn with data1 7 is dropped although 7 is a listed controller, so the command
            // is checked as well as the number.
            input.OnNext(Cm(ChannelCommand.NoteOn, 0, 7));
            Assert.Empty(rec.Messages);
        }

        [Fact]
        public void NotePassesNoteOnAndOffOfTheNote()
        {
            var node = Note_P.Create(Root);
            // Notes 60 then 61; other is a NoteOff, so note-off messages of the chosen note pass
            // too.
            Check((i, k) => { node = node.Update(i, k, out var r); return r; }, 60, 61, Cm(ChannelCommand.NoteOn, 0, 60), Cm(ChannelCommand.NoteOff, 0, 61));
        }

        [Fact]
        public void ControllersStateHoldsTheLatestValueOfEachListedController()
        {
            var input = new Subject<IMidiMessage>();
            // One value per listed controller, in list order, each 0 before any message.
            var node = ControllersState_P.Create(Root).Update(input, Spread(7, 10), out var values, out var onData);
            Assert.Equal(new[] { 0f, 0f }, values);
            Assert.False(onData);
            input.OnNext(Cm(ChannelCommand.Controller, 0, 7, 127));
            // Controller 11 is not listed and changes nothing; the later 7 at 64 replaces 127,
            // giving 64/127 for 7 and 0 for 10.
            input.OnNext(Cm(ChannelCommand.Controller, 0, 11, 127));
            input.OnNext(Cm(ChannelCommand.Controller, 0, 7, 64));
            node = node.Update(input, Spread(7, 10), out values, out onData);
            Assert.Equal(new[] { 64 / 127f, 0f }, values);
            // onData is true on the first Update after messages arrived and false on the next one
            // with none.
            Assert.True(onData);
            node.Update(input, Spread(7, 10), out values, out onData);
            Assert.False(onData);
        }

        [Fact]
        public void MidiTimeCodeReadsQuarterFramesAndFullFrames()
        {
            var input = new Subject<IMidiMessage>();
            var node = MidiTimeCode_P.Create(Root).Update(input, out var time, out var frames);
            Assert.Equal((0d, 0), (time, frames));
            // 01:02:03 frame 4 at 25 fps: pieces 0..7 of frames, seconds, minutes, hours and rate
            foreach (var (piece, nibble) in new[] { 4, 0, 3, 0, 2, 0, 1, 1 << 1 }.Select((n, i) => (i, n)))
                input.OnNext(new SysCommonMessage(SysCommonType.MidiTimeCode, piece << 4 | nibble));
            // Time is in seconds: 3600 + 120 + 3 = 3723, plus 4/25 = 0.16 for the frame; frames
            // gives 4.
            node = node.Update(input, out time, out frames);
            Assert.Equal(3723 + 4 / 25d, time, 9);
            Assert.Equal(4, frames);
            // 02:00:10 frame 15 at 30 fps, then an incomplete set of quarter frames that changes nothing
            input.OnNext(new SysExMessage(new byte[] { 0xF0, 0x7F, 0x7F, 0x01, 0x01, 3 << 5 | 2, 0, 10, 15, 0xF7 }));
            // Quarter frames 0 to 3 alone do not complete a set, so the full-frame time must stay.
            for (var piece = 0; piece < 4; piece++)
                input.OnNext(new SysCommonMessage(SysCommonType.MidiTimeCode, piece << 4));
            node.Update(input, out time, out frames);
            // 2 h 0 min 10 s = 7210 s, and frame 15 of 30 adds 0.5.
            Assert.Equal((7210.5, 15), (time, frames));
        }
    }
}
