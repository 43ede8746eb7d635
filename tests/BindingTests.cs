/*
 * Checks that a binding between a VL channel and a virtual MIDI device moves values both ways.
 * Incoming Controller and NoteOn messages set channel values, channel changes go out as Controller
 * messages, and a value that came from MIDI is not sent back. A capturing logger factory collects
 * the binding's log text, and a Recorder watches the device's Output so each test can take what
 * was sent. Model builds the resolved binding and Bind creates a node and applies it. The node
 * keeps working after Update returns, driven by the input Subject and by writes to the channel.
 */
namespace Midi.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Reactive.Subjects;
    using _VL_IO_Midi_.IO.Midi;
    using Microsoft.Extensions.Logging;
    using Sanford.Multimedia.Midi;
    using VL.Core;
    using VL.Core.EditorAttributes;
    using VL.Core.Reactive;
    using VL.Lib.IO.Midi;
    using VL.Lib.Reactive;
    using Xunit;

    public class BindingTests
    {
        /// <summary>
        /// Every node in these tests is created under the current root context.
        /// </summary>
        static readonly NodeContext Root = NodeContext.CurrentRoot;

        /// <summary>Keeps the text of each entry logged through it.</summary>
        sealed class LogLines : ILoggerFactory, ILogger
        {
            /// <summary>
            /// Filled from whichever thread logs; the lock in Log guards the adds, and the tests
            /// read the list after the messages were pushed.
            /// </summary>
            public readonly List<string> Lines = new();
            /// <summary>
            /// Returns itself for every category, so all loggers write into the one Lines list.
            /// </summary>
            public ILogger CreateLogger(string categoryName) => this;
            public void AddProvider(ILoggerProvider provider) { }
            public void Dispose() { }
            public IDisposable BeginScope<TState>(TState state) => null;
            public bool IsEnabled(LogLevel logLevel) => true;
            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            {
                // Only the formatted text is kept; level, event id and scope are dropped, and
                // since IsEnabled is always true nothing is filtered out.
                lock (Lines) Lines.Add(formatter(state, exception));
            }
        }

        /// <summary>
        /// Builds a resolved binding for one message type and data1 number (controller or note) on
        /// the given channel; direction defaults to both ways and the remaining arguments are the
        /// same for every test.
        /// </summary>
        static ResolvedBindingModel_R Model(IChannel channel, ChannelMessageType type, int data1, BindingType direction = BindingType.SendAndReceive) =>
            ResolvedBindingModel_R.Create(Root, 0, type, data1, channel, direction, true, true, BindingModel_R.CreateDefault(), false);

        /// <summary>
        /// Creates a binding node and applies it at once, so the returned node already listens to
        /// the device input and watches the channel.
        /// </summary>
        static BindToMidi_Model_P Bind(MIDI_C midi, IChannel channel, ChannelMessageType type, int data1) =>
            BindToMidi_Model_P.Create(Root).Update(midi, channel, Model(channel, type, data1));

        [Fact]
        public void BindToMidiReceivesAndSendsWithoutEcho()
        {
            var log = new LogLines();
            // The binding logs through the global logger factory, so the capturing one is swapped
            // in here and the null factory is put back at the end.
            AppHost.Global.LoggerFactory = log;
            var input = new Subject<IMidiMessage>();
            var midi = MIDI_C.Create(Root, input, "Virtual");
            var rec = new Recorder<ChannelMessage>();
            rec.Watch(midi.Output);
            // Volume gets a 0..1 range through its Min and Max attributes.
            var volume = Channel.Create(0f, "Mixer/Volume", new MinAttribute(0), new MaxAttribute(1));
            var pan = Channel.Create(0f, "Mixer/Pan");
            var button = Channel.Create(false, "Mixer/Button");
            var volumeBinding = Bind(midi, volume, ChannelMessageType.Controller, 7);
            var panBinding = Bind(midi, pan, ChannelMessageType.Controller, 10);
            var buttonBinding = Bind(midi, button, ChannelMessageType.NoteOn, 60);
            // Controller 7 at 64 and NoteOn 60 at velocity 100 on channel 0 reach the volume and
            // button bindings; pan, bound to controller 10, gets nothing and stays 0.
            input.OnNext(new ChannelMessage(ChannelCommand.Controller, 0, 7, 64));
            input.OnNext(new ChannelMessage(ChannelCommand.NoteOn, 0, 60, 100));
            // 64 / 127 ≈ 0.503937, the same value named in the log line below, compared to 5
            // decimals.
            Assert.Equal(64 / 127f, volume.Value, 5);
            Assert.Equal((0f, true), (pan.Value, button.Value));
            // A second NoteOn on note 60, now with velocity 20, leaves the button false.
            input.OnNext(new ChannelMessage(ChannelCommand.NoteOn, 0, 60, 20));
            Assert.False(button.Value);
            // Nothing was echoed to the output for values that came in from MIDI; the log records
            // the volume send as blocked instead.
            Assert.Equal(new string[0], rec.Take());
            Assert.Contains(log.Lines, l => l.StartsWith("MIDIBinding: sent value 0.503937 for Controller 7 on Channel 0 on device Virtual (blocked) - Mixer/Volume"));
            // A change made on the channel side does go out: 0.25 × 127 = 31.75 is expected here
            // as controller 7 value 0x1F (31), status B0 for channel 0.
            volume.Value = 0.25f;
            Assert.Equal(new[] { "B0071F" }, rec.Take());
            AppHost.Global.LoggerFactory = Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory.Instance;
        }

        [Fact]
        public void BindToMidiPassesOnlyItsDirection()
        {
            var input = new Subject<IMidiMessage>();
            var midi = MIDI_C.Create(Root, input, "Virtual");
            var rec = new Recorder<ChannelMessage>();
            rec.Watch(midi.Output);
            var level = Channel.Create(0, "Level");
            // A Receive-only binding, so the channel change below must not reach the output.
            var node = BindToMidi_Model_P.Create(Root).Update(midi, level, Model(level, ChannelMessageType.Controller, 1, BindingType.Receive));
            level.Value = 100;
            Assert.Empty(rec.Take());
            // Updating the same node with a Send-only model switches direction in place: incoming
            // controller 1 no longer changes level, while a channel change is sent.
            node.Update(midi, level, Model(level, ChannelMessageType.Controller, 1, BindingType.Send));
            input.OnNext(new ChannelMessage(ChannelCommand.Controller, 0, 1, 5));
            Assert.Equal(100, level.Value);
            level.Value = 64;
            // 64 goes out as controller 1 with value 0x40 on channel 0.
            Assert.Equal(new[] { "B00140" }, rec.Take());
        }
    }
}
