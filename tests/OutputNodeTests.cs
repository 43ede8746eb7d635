/*
 * Checks the nodes that turn values into outgoing MIDI messages, the Monitor node that turns
 * incoming ones into text, and the static message operations. It also checks that every generated
 * node type copies and reads its state fields by name. Output nodes are pushed with Update, and a
 * Recorder takes what their Result stream emitted since the last take. The expected hex strings
 * are the message bytes: status with channel, then the data bytes. The last test walks the
 * assembly by reflection instead of exercising one node.
 */
namespace Midi.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Subjects;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using _VL_IO_Midi_.IO.Midi;
    using Sanford.Multimedia.Midi;
    using VL.Core;
    using Xunit;
    using Ops = _VL_IO_Midi_.IO.Midi.Messages._Operations_;

    public class OutputNodeTests
    {
        static readonly NodeContext Root = NodeContext.CurrentRoot;

        [Fact]
        public void ControllerOutSendsOnChangeAndOnSend()
        {
            var rec = new Recorder<ChannelMessage>();
            var node = ControllerOut_P.Create(Root).Update(0.5f, 1, 7, false, true, out var result);
            rec.Watch(result);
            // An unchanged value with the fourth argument false sends nothing.
            node = node.Update(0.5f, 1, 7, false, true, out result);
            Assert.Empty(rec.Take());
            node = node.Update(0.25f, 1, 7, false, true, out result);
            // 0.25 × 127 = 31.75 is expected as 0x20 (32) on controller 7, status B1 for channel
            // 1.
            Assert.Equal(new[] { "B10720" }, rec.Take());
            // With the fourth argument true the same value is sent again.
            node = node.Update(0.25f, 1, 7, true, true, out result);
            Assert.Equal(new[] { "B10720" }, rec.Take());
            // With the fifth argument false even a changed value is not sent.
            node.Update(0.75f, 1, 7, false, false, out result);
            Assert.Empty(rec.Take());
        }

        [Fact]
        public void ControllerOutIntegerSendsOnChangeAndOnSend()
        {
            var rec = new Recorder<ChannelMessage>();
            var node = ControllerOut_Integer_P.Create(Root).Update(64, 0, 1, false, true, out var result);
            rec.Watch(result);
            node = node.Update(64, 0, 1, false, true, out result);
            Assert.Empty(rec.Take());
            // 300 is beyond the 7-bit range and goes out as 0x7F; the change sends once and the
            // fourth argument sends again, giving two equal messages.
            node = node.Update(300, 0, 1, false, true, out result);
            node.Update(300, 0, 1, true, true, out result);
            Assert.Equal(new[] { "B0017F", "B0017F" }, rec.Take());
        }

        [Fact]
        public void ControllersOutSendsEachControllerWhileSendIsOn()
        {
            var rec = new Recorder<ChannelMessage>();
            var list = new[] { MidiController_R.Create(Root, 0, 1, 0f), MidiController_R.Create(Root, 2, 74, 1f) };
            var node = ControllersOut_P.Create(Root).Update(list, false, out var result);
            rec.Watch(result);
            // While the flag is true every listed controller is sent: 0 as 0x00 on controller 1,
            // channel 0, and 1 as 0x7F on controller 74 (0x4A), channel 2.
            node = node.Update(list, true, out result);
            Assert.Equal(new[] { "B00100", "B24A7F" }, rec.Take());
            // With the flag false nothing is sent for the same list.
            node.Update(list, false, out result);
            Assert.Empty(rec.Take());
        }

        [Fact]
        public void PitchBendOutSendsTheCentreForZero()
        {
            var rec = new Recorder<ShortMessage>();
            var node = PitchBendOut_P.Create(Root).Update(0.5f, 2, false, true, out var result);
            rec.Watch(result);
            // 0 is the centre of the bend range, sent as status E2 (channel 2) with LSB 0x00 and
            // MSB 0x40, the 14-bit value 8192.
            node.Update(0f, 2, false, true, out result);
            Assert.Equal(new[] { "E20040" }, rec.Take());
        }

        [Fact]
        public void NoteOutSendsNoteOnOnRiseAndItsNoteOffOnFall()
        {
            var rec = new Recorder<ChannelMessage>();
            var node = NoteOut_P.Create(Root).Update(false, 60, 1f, 0, out var result);
            rec.Watch(result);
            // On the rising edge NoteOn 60 (0x3C) goes out with velocity 1 scaled to 0x7F.
            node = node.Update(true, 60, 1f, 0, out result);
            Assert.Equal(new[] { "903C7F" }, rec.Take());
            // Changing the note while held sends nothing.
            node = node.Update(true, 64, 1f, 0, out result);
            Assert.Empty(rec.Take());
            // The falling edge sends the NoteOff of the note that was started, 60, not the current
            // 64.
            node.Update(false, 64, 1f, 0, out result);
            Assert.Equal(new[] { "803C00" }, rec.Take());
        }

        [Fact]
        public void MonitorShowsTheLastMessageOfEachKind()
        {
            var input = new Subject<IMidiMessage>();
            // Each output is the text of the last message of its kind, and empty before any
            // message.
            var node = Monitor_P.Create(Root).Update(input, out var channel, out var common, out var realtime, out var sysEx);
            Assert.Equal(new[] { "", "", "", "" }, new[] { channel, common, realtime, sysEx });
            input.OnNext(new ChannelMessage(ChannelCommand.NoteOn, 0, 60, 100));
            input.OnNext(new ChannelMessage(ChannelCommand.Controller, 3, 7, 64));
            input.OnNext(new SysCommonMessage(SysCommonType.MidiTimeCode, 0x12));
            input.OnNext(new SysRealtimeMessage(SysRealtimeType.Clock));
            input.OnNext(new SysExMessage(new byte[] { 0xF0, 0x7E, 0xF7 }));
            node.Update(input, out channel, out common, out realtime, out sysEx);
            // The Controller message came after the NoteOn, so it is the one shown.
            Assert.Equal("Controller Channel: 3 Data1: 7 Data2: 64", channel);
            // Data1 0x12 is shown in decimal as 18.
            Assert.Equal("MidiTimeCode Data1: 18 Data2: 0", common);
            Assert.Equal("Clock", realtime);
            Assert.Equal("SysEx F0 7E F7", sysEx);
        }

        [Fact]
        public void MessagesClampAndMatchTheirNotes()
        {
            // Values above 1 and below 0 clamp to 127 and 0.
            Ops.Controller(0, 1, 1.5f, out var high);
            Ops.Controller(0, 1, -1f, out var low);
            Assert.Equal((127, 0), (high.Data2, low.Data2));
            // Pitch bend clamps the same way to the 14-bit extremes: both data bytes 0x7F going
            // up, both 0 going down.
            Ops.PitchBend(0, 2f, out var up);
            Ops.PitchBend(0, -2f, out var down);
            Assert.Equal(new[] { 0x7F, 0x7F, 0, 0 }, new[] { up.Data1, up.Data2, down.Data1, down.Data2 });
            Ops.NoteOn(5, 61, 0.5f, out var on);
            // Builds the NoteOff matching a NoteOn, keeping its channel 5 and note 61.
            Ops.NoteOff_NoteOn(on, out var off);
            Assert.Equal((ChannelCommand.NoteOff, 5, 61), (off.Command, off.MidiChannel, off.Data1));
        }

        [Fact]
        public void NodesTakeAndGiveTheirStateByFieldName()
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var missed = new List<string>();
            // Every concrete, non-generic PatchedObject subclass in the assembly of Monitor_P is
            // checked.
            foreach (var type in typeof(Monitor_P).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(PatchedObject)) && !t.IsAbstract && !t.ContainsGenericParameters))
            {
                var with = type.GetMethod("__With__", flags);
                var read = type.GetMethod("__ReadProperty__", flags);
                // Only public instance fields whose type is a concrete, non-array class other than
                // string, so a value can be made for them and compared by reference.
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.FieldType.IsClass && !f.FieldType.IsAbstract && !f.FieldType.IsArray && f.FieldType != typeof(string)))
                {
                    // GetUninitializedObject creates the node and the field value without running
                    // any constructor.
                    var node = RuntimeHelpers.GetUninitializedObject(type);
                    var value = RuntimeHelpers.GetUninitializedObject(field.FieldType);
                    // __With__ gets a dictionary keyed by field name and returns the changed node;
                    // both the field and __ReadProperty__ with that name must then give back the
                    // very same object.
                    var changed = with.Invoke(node, new object[] { new Dictionary<string, object> { [field.Name] = value } });
                    if (field.GetValue(changed) != value || read.Invoke(changed, new object[] { field.Name }) != value)
                        missed.Add($"{type.Name}.{field.Name}");
                }
            }
            // Misses are collected first, so one failure lists every type and field that did not
            // round-trip.
            Assert.Empty(missed);
        }
    }
}
