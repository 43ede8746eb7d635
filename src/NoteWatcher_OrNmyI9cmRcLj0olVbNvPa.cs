/*
 * Keeps track of the notes currently held, in an immutable dictionary keyed by each channel
 * message's Data1 value. Create or CreateDefault must run first, because they fill the dictionary
 * field. After that, each Update call handles one message: a note-on adds or replaces an entry and
 * a note-off removes one, and the remaining entries are output as a spread. If the node context is
 * immutable, a change yields a new instance built with the copy constructor; otherwise the field
 * is overwritten in place, and __WITH__ follows the same rule.
 */
using System;
using System.Collections.Generic;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Collections;
using VL.Lib.IO.Midi;
namespace _VL_IO_Midi_.IO.Midi
{
    [Serializable]
    [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 410703u, DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "OrNmyI9cmRcLj0olVbNvPa", Name = "NoteWatcher")]
    [VL.Core.CompilerServices.NameAttribute("NoteWatcher")]
    [VL.Core.CompilerServices.SmellAttribute((VL.Core.SymbolSmell)8)]
    public sealed class NoteWatcher_OrNmyI9cmRcLj0olVbNvPa : PatchedObject, IDisposable
    {
        [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 410708u, DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "D7cAV7jf4qoMlfnDgzcQ3l", Name = "Note Dictionary")]
        public global::System.Collections.Immutable.ImmutableDictionary<int, MidiNote_R> Note_Dictionary;

        [CreateNew]
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "FFaiUSyRDDqPk5vj78WJKX", Name = "Create")]
        [VL.Core.CompilerServices.SmellAttribute((VL.Core.SymbolSmell)12)]
        [return: global::VL.Core.CompilerServices.PinAttribute("Output", (VL.Model.PinVisibility)0, true, (VL.Model.PinGroupKind)0, 0)]
        public static NoteWatcher_OrNmyI9cmRcLj0olVbNvPa Create([global::VL.Core.CompilerServices.PinAttribute("Node Context", (VL.Model.PinVisibility)2, false, (VL.Model.PinGroupKind)0, 0)] NodeContext Node_Context)
        {
            // The instance gets a fresh identity and is then initialized by __Create__; without
            // that step Note_Dictionary stays null and Update fails on SetItem.
            var __result__ = new NoteWatcher_OrNmyI9cmRcLj0olVbNvPa(Node_Context, NewIdentity());
            return __result__.__Create__(Node_Context);
        }

        [CreateDefault]
        [VL.AppServices.CompilerServices.ElementAttribute(Name = "CreateDefault")]
        [VL.Core.CompilerServices.SmellAttribute((VL.Core.SymbolSmell)12)]
        [return: global::VL.Core.CompilerServices.PinAttribute("Output", (VL.Model.PinVisibility)0, true, (VL.Model.PinGroupKind)0, 0)]
        public static NoteWatcher_OrNmyI9cmRcLj0olVbNvPa CreateDefault()
        {
            var __result__ = new NoteWatcher_OrNmyI9cmRcLj0olVbNvPa(NodeContext.Default, NewIdentity());
            return __result__.__CreateDefault__();
        }

        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "RqG9TM6LmjqNJ849xfnHjO", Name = "Update")]
        [VL.Core.CompilerServices.SmellAttribute((VL.Core.SymbolSmell)12)]
        [return: global::VL.Core.CompilerServices.PinAttribute("Output", (VL.Model.PinVisibility)0, true, (VL.Model.PinGroupKind)0, 0)]
        public NoteWatcher_OrNmyI9cmRcLj0olVbNvPa Update([global::VL.Core.CompilerServices.PinAttribute("Note Message", (VL.Model.PinVisibility)0, false, (VL.Model.PinGroupKind)0, 0)] Sanford.Multimedia.Midi.ChannelMessage Note_Message_In, [global::VL.Core.CompilerServices.PinAttribute("Notes", (VL.Model.PinVisibility)0, false, (VL.Model.PinGroupKind)0, 0)] out Spread<MidiNote_R> Notes_Out)
        {
            var @__context__ = __GetContext__();
            var Note_Dictionary = this.Note_Dictionary;
            // Data1 is read before the message type is known; it serves only as the dictionary
            // key.
            int Index_83E3F792 = Note_Message_In.Data1;
            MessageUtils.IsNoteOnOrOff(Note_Message_In, out var IsNoteOn_0BCF8722, out var IsNoteOff_59E24A8F);
            global::System.Collections.Immutable.ImmutableDictionary<int, MidiNote_R> dicout;
            if (IsNoteOn_0BCF8722)
            {
                int Channel_68E08AC0 = Note_Message_In.MidiChannel;
                // Velocity comes from Data2, converted from the MIDI integer to a float before the
                // note is built.
                float Velocity_B0241F28 = MessageUtils.MidiIntToFloat(Note_Message_In.Data2);
                MidiNote_R noteout = MidiNote_R.Create(@__context__.CreateSubContext("JzJFIntts4AMlaOlsmHyRh", "SPSMNVEmS3DM3agstrKCDg", 410726u), Channel_68E08AC0, Index_83E3F792, Velocity_B0241F28);
                // SetItem returns a new dictionary and leaves Note_Dictionary unchanged, which
                // lets the equality check further down detect the change.
                dicout = Note_Dictionary.SetItem(Index_83E3F792, noteout);
            }
            else
            {
                // Keeping the same reference when there is no note-on lets an unrelated message
                // pass through without creating a copy.
                dicout = Note_Dictionary;
            }

            var dicout2 = dicout;
            // The note-off test runs on dicout, after the note-on step, so a message with both
            // flags set removes the entry it just added. For example, with key 60 held, a note-off
            // with Data1 60 yields an empty dictionary, while a note-off for a key that is not
            // present returns the same instance.
            if (IsNoteOff_59E24A8F)
            {
                dicout2 = dicout.Remove(Index_83E3F792);
            }

            // ImmutableDictionary does not promise an enumeration order, so the notes in the
            // spread follow hash order, not arrival order.
            _VL_Collections_.Collections.Spread._Operations_.FromSequence<MidiNote_R>(dicout2.Values, out var notes);
            Notes_Out = notes;
            var __result__ = this;
            if (__GetContext__().IsImmutable)
            {
                // ImmutableDictionary does not override Equals, so this compares references: an
                // unchanged dictionary returns this, and any add or remove returns a copy with the
                // new dictionary.
                __result__ = EqualityComparer<global::System.Collections.Immutable.ImmutableDictionary<int, MidiNote_R>>.Default.Equals(dicout2, Note_Dictionary) ? __result__ : new NoteWatcher_OrNmyI9cmRcLj0olVbNvPa(this)
                {
                    Note_Dictionary = dicout2
                };
            }
            else
            {
                // In a mutable context the same object is updated and returned.
                this.Note_Dictionary = dicout2;
            }

            return __result__;
        }

        [VL.Core.CompilerServices.SmellAttribute((VL.Core.SymbolSmell)12)]
        [return: global::VL.Core.CompilerServices.PinAttribute("Output", (VL.Model.PinVisibility)0, true, (VL.Model.PinGroupKind)0, 0)]
        public NoteWatcher_OrNmyI9cmRcLj0olVbNvPa __Create__([global::VL.Core.CompilerServices.PinAttribute("Node Context", (VL.Model.PinVisibility)2, false, (VL.Model.PinGroupKind)0, 0)] NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when the stack is close to its limit,
            // rather than risking an overflow during deep creation.
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            var __result__ = this;
            Note_Dictionary = _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<int, MidiNote_R>();
            return __result__;
        }

        [VL.Core.CompilerServices.SmellAttribute((VL.Core.SymbolSmell)12)]
        [return: global::VL.Core.CompilerServices.PinAttribute("Output", (VL.Model.PinVisibility)0, true, (VL.Model.PinGroupKind)0, 0)]
        public NoteWatcher_OrNmyI9cmRcLj0olVbNvPa __CreateDefault__()
        {
            var _x_ = NodeContext.Default;
            var __result__ = this;
            // Sets up the same empty dictionary that __Create__ does, so both creation paths start
            // out with no notes.
            Note_Dictionary = _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<int, MidiNote_R>();
            return __result__;
        }

        public void Dispose()
        {
            // Only fetches the context; the class releases nothing of its own.
            _ = __GetContext__();
        }

        void IDisposable.Dispose()
        {
            // Makes this object's service registry current for the duration of Dispose if none is
            // current, and restores the previous state when the using scope ends.
            using var _ = __GetServiceRegistry__().MakeCurrentIfNone();
            Dispose();
        }

        public NoteWatcher_OrNmyI9cmRcLj0olVbNvPa()
        {
        }

        public NoteWatcher_OrNmyI9cmRcLj0olVbNvPa(NodeContext context, uint identity) : base(context, identity)
        {
        }

        public NoteWatcher_OrNmyI9cmRcLj0olVbNvPa(NoteWatcher_OrNmyI9cmRcLj0olVbNvPa other) : base(other)
        {
            // Both instances share the dictionary reference, and its contents cannot change in
            // place.
            Note_Dictionary = other.Note_Dictionary;
        }

        protected override IVLObject __With__(global::System.Collections.Generic.IReadOnlyDictionary<string, object> values)
        {
            // Hands the value looked up under "Note_Dictionary" to __WITH__, which chooses between
            // returning a copy and updating in place.
            return __WITH__(VL.AppServices.CompilationHelper.GetValueOrExisting(values, "Note_Dictionary", ref Note_Dictionary));
        }

        internal NoteWatcher_OrNmyI9cmRcLj0olVbNvPa __WITH__(global::System.Collections.Immutable.ImmutableDictionary<int, MidiNote_R> Note_Dictionary)
        {
            var __result__ = this;
            if (__GetContext__().IsImmutable)
            {
                // Uses the same reference comparison as Update, so passing in the current
                // dictionary returns this instance unchanged.
                __result__ = EqualityComparer<global::System.Collections.Immutable.ImmutableDictionary<int, MidiNote_R>>.Default.Equals(Note_Dictionary, this.Note_Dictionary) ? __result__ : new NoteWatcher_OrNmyI9cmRcLj0olVbNvPa(this)
                {
                    Note_Dictionary = Note_Dictionary
                };
            }
            else
            {
                this.Note_Dictionary = Note_Dictionary;
            }

            return __result__;
        }
    }
}
