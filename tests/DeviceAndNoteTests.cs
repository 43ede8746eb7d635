/*
 * Checks the device list nodes against virtual MIDI ports, and the note-tracking nodes against
 * hand-made NoteOn and NoteOff messages. Port names get a fresh Guid, so the checks depend only on
 * ports this test added, and a list node sees added and removed ports on its next Update.
 * NoteWatcher takes one message per Update. NotesState subscribes to a stream and reports on the
 * next Update whether anything arrived since the previous one.
 */
namespace Midi.Tests
{
    using System;
    using System.Linq;
    using System.Reactive.Subjects;
    using _VL_IO_Midi_.IO.Midi;
    using Sanford.Multimedia.Midi;
    using VirtualMidiPorts;
    using VL.Core;
    using Xunit;

    public class DeviceAndNoteTests
    {
        static readonly NodeContext Root = NodeContext.CurrentRoot;

        [Fact]
        public void DeviceListsFollowThePortsWithoutRefresh()
        {
            string first = "first " + Guid.NewGuid(), second = "second " + Guid.NewGuid();
            VirtualPorts.Add(first);
            var inputs = ListInputDevices_P.Create(Root).Update(out var inputNames);
            var outputs = ListOutputDevices_P.Create(Root).Update(out var outputNames);
            Assert.Contains(first, inputNames);
            Assert.Contains(first, outputNames);
            // The second port is added before the first is removed, and the same nodes are updated
            // rather than new ones, to show they pick up the change.
            VirtualPorts.Add(second);
            VirtualPorts.Remove(first);
            inputs.Update(out inputNames);
            outputs.Update(out outputNames);
            Assert.Contains(second, inputNames);
            Assert.DoesNotContain(first, inputNames);
            Assert.Contains(second, outputNames);
            Assert.DoesNotContain(first, outputNames);
            ListDevices_P.Create(Root).Update(out var allInputs, out var allOutputs);
            Assert.Contains(second, allInputs);
            Assert.Contains(second, allOutputs);
            // Removes the remaining port so it does not outlive the test.
            VirtualPorts.Remove(second);
        }

        /// <summary>
        /// All notes here are on MIDI channel 1.
        /// </summary>
        static ChannelMessage Note(ChannelCommand command, int note, int velocity) => new(command, 1, note, velocity);

        [Fact]
        public void NoteWatcherHoldsTheNotesThatAreOn()
        {
            var node = NoteWatcher_P.Create(Root).Update(Note(ChannelCommand.NoteOn, 60, 127), out var notes);
            node = node.Update(Note(ChannelCommand.NoteOn, 64, 127), out notes);
            // A second NoteOn for 64 replaces its velocity with 64/127, while 60 keeps 127/127 =
            // 1.
            node = node.Update(Note(ChannelCommand.NoteOn, 64, 64), out notes);
            Assert.Equal(new[] { (60, 1f), (64, 64 / 127f) }, notes.Select(n => (n.Note, n.Velocity)).OrderBy(n => n));
            // NoteOff removes note 60; further down, a NoteOn with velocity 0 also removes 64, so
            // it counts as a note off.
            node = node.Update(Note(ChannelCommand.NoteOff, 60, 0), out notes);
            Assert.Equal(new[] { 64 }, notes.Select(n => n.Note));
            node.Update(Note(ChannelCommand.NoteOn, 64, 0), out notes);
            Assert.Empty(notes);
        }

        [Fact]
        public void NotesStateGivesTheHeldNotesOfAStream()
        {
            var input = new Subject<IMidiMessage>();
            // Messages pushed between two Updates are reflected in the notes given by the second.
            var node = NotesState_P.Create(Root).Update(input, out var notes, out var onData);
            Assert.Empty(notes);
            input.OnNext(Note(ChannelCommand.NoteOn, 60, 127));
            input.OnNext(Note(ChannelCommand.NoteOn, 62, 127));
            input.OnNext(Note(ChannelCommand.NoteOff, 60, 0));
            node = node.Update(input, out notes, out onData);
            // onData is true once after messages arrived and false on the next Update with none;
            // 60 was turned off, so only channel 1 note 62 remains.
            Assert.True(onData);
            Assert.Equal(new[] { (1, 62) }, notes.Select(n => (n.Channel, n.Note)));
            node.Update(input, out notes, out onData);
            Assert.False(onData);
        }
    }
}
