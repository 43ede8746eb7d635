/*
 * Filters a stream of MIDI messages down to note-on and note-off channel messages for one chosen
 * note number, as a stateful VL node. Create or CreateDefault builds the node, then Update is
 * called each frame with the incoming observable and the note. Two change detectors tell Update
 * whether either input differs from the last call. Only then is a new OfType/Where chain built;
 * otherwise the previous chain in Result is reused. The chain and the rebuild flag then go through
 * a ToObservable switch, whose output is what the Result pin returns. In an immutable context, any
 * state change yields a copy of the node instead of mutating it.
 */
using System;
using System.Collections.Generic;
using VL.Core;
using VL.Core.Import;
using VL.Core.CompilerServices;
using VL.Model;

#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 169

namespace _VL_IO_Midi_.IO.Midi.MessageFilter
{
    [Serializable]
    [VL.AppServices.CompilerServices.Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "KE0cpZZktUeLchXbOgcYsm", Name = "Note")]
    [Name("Note")]
    [Smell(SymbolSmell.Hidden)]
    public sealed partial class Note_P : VL.Core.PatchedObject<Note_P>, System.IDisposable
    {
        /// <summary>
        /// Per-thread marker that is non-null only while CreateDefault is building an instance on
        /// that thread, so a nested CreateDefault call on the same thread can be detected.
        /// </summary>
        [System.ThreadStatic]
        private static _VL_IO_Midi_.IO.Midi.MessageFilter.Note_P __instanceBeingConstructed__;

        /// <summary>
        /// Stamps the node context with this definition's ids, builds an instance with a fresh
        /// identity, and lets __Create__ set up the change detectors, the switch and the initial
        /// Result.
        /// </summary>
        [CreateNew()]
        [VL.AppServices.CompilerServices.Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "Q3xADquNlwZQN7YIziVXye", Name = "Create")]
        [ShowCategory(true)]
        [Smell(SymbolSmell.Hidden)]
        [return: Pin(IsState = true)]
        public static Note_P Create
        (
            [Pin(Visibility = PinVisibility.Hidden, Name = ("Node Context"))] NodeContext Node_Context
        )
        {
            Node_Context = Node_Context.WithDefinitionId("JzJFIntts4AMlaOlsmHyRh", "KE0cpZZktUeLchXbOgcYsm");
            var instance = new Note_P(Node_Context, NewIdentity());
            return instance.__Create__(Node_Context);
        }

        [CreateDefault()]
        [VL.AppServices.CompilerServices.Element(Name = "CreateDefault")]
        [ShowCategory(true)]
        [Smell(SymbolSmell.Hidden)]
        [return: Pin(IsState = true)]
        public static Note_P CreateDefault()
        {
            // A re-entrant call during default construction reports recursion and returns that
            // result instead of constructing again.
            if(__instanceBeingConstructed__ != null) return VL.AppServices.CompilationHelper.ReportRecursive<Note_P>(__instanceBeingConstructed__);
            try
            {
                var instance = new Note_P(VL.Core.NodeContext.CurrentRoot.WithDefinitionId("JzJFIntts4AMlaOlsmHyRh", "KE0cpZZktUeLchXbOgcYsm"), NewIdentity());
                __instanceBeingConstructed__ = instance;
                return instance.__CreateDefault__();
            }
            finally
            {
                // Cleared in finally so that an exception during construction does not leave the
                // guard set and make every later call on this thread look recursive.
                __instanceBeingConstructed__ = null;
            }
        }

        /// <summary>
        /// Returns this node, or a modified copy when the context is immutable; callers must keep
        /// using the returned instance as the new state.
        /// </summary>
        [VL.AppServices.CompilerServices.Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "LvHmfZn76ROQPAvwf2XZee", Name = "Update")]
        [ShowCategory(true)]
        [Smell(SymbolSmell.Hidden)]
        [return: Pin(IsState = true)]
        public Note_P Update
        (
            [Pin(Name = ("Value"))] IObservable<global::Sanford.Multimedia.Midi.IMidiMessage> Value_In
            ,
            [Pin(Name = ("Note"))] int Note_In
            ,
            [Pin(Name = ("Result"))] out IObservable<global::Sanford.Multimedia.Midi.ChannelMessage> Result_Out
        )
        {
            var previousResult = Result;
            var previousChangedValue = __p_TjSfUxpjWVJPowFnBlBw8E;
            bool valueChanged;
            bool valueUnchanged;
            // Each change detector is updated every call, even when the other input already forces
            // a rebuild, so both always hold the latest input.
            _CoreLibBasics_.Control.Changed_P<IObservable<global::Sanford.Multimedia.Midi.IMidiMessage>> changedValue = previousChangedValue.Update(Value_In, out valueChanged, out valueUnchanged);
            bool noteChanged;
            bool noteUnchanged;
            _CoreLibBasics_.Control.Changed_P<int> changedNote = __p_JQp3TkHDWcMPEbkciB9uzK.Update(Note_In, out noteChanged, out noteUnchanged);
            bool rebuild;
            // A new filter chain is needed when either the message source or the note number
            // differs from the previous call.
            _CoreLibBasics_.Primitive.Boolean._Operations_.OR(valueChanged, noteChanged, out rebuild);
            // Assigning to IObservable<object> relies on IObservable's covariance, so OfType below
            // can take the stream without a cast.
            IObservable<object> untypedMessages = Value_In;
            IObservable<global::Sanford.Multimedia.Midi.ChannelMessage> newResult;
            if(rebuild)
            {
                IObservable<global::Sanford.Multimedia.Midi.ChannelMessage> channelMessages;
                // Keeps only ChannelMessage items; other IMidiMessage kinds never reach the
                // predicate.
                _VL_Reactive_.Reactive.Observable._Operations_.OfType<global::Sanford.Multimedia.Midi.ChannelMessage>(untypedMessages, out channelMessages);
                // The note number is captured when the chain is built, so a chain compares against
                // the note that was current when it was built, not a later one.
                // A message passes only when its command is note-on or note-off and its first data
                // byte equals the chosen note; for note 60, a note-on with Data1 60 passes and a
                // note-on with Data1 61 is dropped.
                Func<global::Sanford.Multimedia.Midi.ChannelMessage, Boolean> predicate = (message) =>
                {
                    // The predicate runs whenever the source emits, which may be outside a frame,
                    // so it makes this node's app host current if none is for the duration of the
                    // check.
                    using(global::VL.Core.AppHost.Frame frame = base.__GetAppHost__().MakeCurrentIfNone()) {
                        var noteOn = __slot_SNSZgGSQ7IQQUR4BD3pRyy;
                        var noteOff = __slot_ChNDYPfl2QtNx1rVns2FQD;
                        global::Sanford.Multimedia.Midi.ChannelCommand command;
                        _VL_IO_Midi_.IO.Midi.Messages.ChannelMessage._Operations_.Command(message, out command);
                        // Commands are compared against the two static slots, read on each call
                        // rather than captured when the chain is built.
                        var isNoteOn = command == noteOn;
                        var isNoteOff = command == noteOff;
                        bool isNoteCommand;
                        _CoreLibBasics_.Primitive.Boolean._Operations_.OR(isNoteOn, isNoteOff, out isNoteCommand);
                        int note;
                        _VL_IO_Midi_.IO.Midi.Messages.ChannelMessage._Operations_.Data1(message, out note);
                        bool isChosenNote;
                        // With Note_In 60, a note-off whose Data1 is 60 passes, while a controller
                        // message whose Data1 is 60 fails the command test and is dropped.
                        _CoreLibBasics_.Primitive.Integer32._Operations_.OperatorEquals(note, Note_In, out isChosenNote);
                        bool passes;
                        _CoreLibBasics_.Primitive.Boolean._Operations_.AND(isNoteCommand, isChosenNote, out passes);
                        return passes;
                    }
                };
                IObservable<global::Sanford.Multimedia.Midi.ChannelMessage> filtered;
                _VL_Reactive_.Reactive.Observable._Operations_.Where<global::Sanford.Multimedia.Midi.ChannelMessage>(channelMessages, predicate, out filtered);
                newResult = filtered;
            }
            else
            {
                // With no input change, the same chain object is kept, so Result stays equal to
                // its old value and no copy is forced by it alone.
                newResult = previousResult;
            }
            var observableSwitch = __p_H6QgIxsu6RPMtzUMc3FDOo;
            IObservable<global::Sanford.Multimedia.Midi.ChannelMessage> switchOutput;
            // The switch receives the chain together with the rebuild flag; the pin outputs the
            // switch's observable, not the chain stored in Result.
            _VL_Reactive_.Reactive.ToObservable_Switch._Operations_.Update<global::Sanford.Multimedia.Midi.ChannelMessage>(observableSwitch, newResult, rebuild, out observableSwitch, out switchOutput);

            Result_Out = switchOutput;
            var instance = this;
            if(__GetContext__().IsImmutable)
            {
            	// A copy is made only when at least one of the four state values differs by
            	// object.Equals; when all match, the existing instance is returned unchanged.
            	if (object.Equals(changedValue, __p_TjSfUxpjWVJPowFnBlBw8E) &&object.Equals(changedNote, __p_JQp3TkHDWcMPEbkciB9uzK) &&object.Equals(newResult, Result) &&object.Equals(observableSwitch, __p_H6QgIxsu6RPMtzUMc3FDOo)) { } else {
            		instance = new Note_P(this);
            		instance.__p_TjSfUxpjWVJPowFnBlBw8E = changedValue; instance.__p_JQp3TkHDWcMPEbkciB9uzK = changedNote; instance.Result = newResult; instance.__p_H6QgIxsu6RPMtzUMc3FDOo = observableSwitch;
            	}
            }
            else
            {
            	__p_TjSfUxpjWVJPowFnBlBw8E = changedValue; __p_JQp3TkHDWcMPEbkciB9uzK = changedNote; Result = newResult; __p_H6QgIxsu6RPMtzUMc3FDOo = observableSwitch;
            }
            return instance;
        }

        /// <summary>
        /// Creates both change detectors and the switch, each under its own sub-context, stores
        /// them, then gives Result a default observable so it is never unset before the first
        /// Update.
        /// </summary>
        [Smell(SymbolSmell.Hidden)]
        [return: Pin(IsState = true)]
        public Note_P __Create__
        (
            [Pin(Visibility = PinVisibility.Hidden, Name = ("Node Context"))] NodeContext Node_Context
        )
        {
            // Throws instead of overflowing the stack when node construction nests too deeply.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            var changedValue = __p_TjSfUxpjWVJPowFnBlBw8E;
            changedValue = _CoreLibBasics_.Control.Changed_P<IObservable<global::Sanford.Multimedia.Midi.IMidiMessage>>.Create<_VL_IO_Midi_.__AdaptiveImplementations__JzJFIntts4AMlaOlsmHyRh>(Node_Context.CreateSubContext("JzJFIntts4AMlaOlsmHyRh", "TjVmJzryOJHCahPrIlHf5A"), true);
            var changedNote = __p_JQp3TkHDWcMPEbkciB9uzK;
            changedNote = _CoreLibBasics_.Control.Changed_P<int>.Create<_VL_IO_Midi_.__AdaptiveImplementations__JzJFIntts4AMlaOlsmHyRh>(Node_Context.CreateSubContext("JzJFIntts4AMlaOlsmHyRh", "JQz5IeSUZlRZAlygfS2viD"), true);
            var observableSwitch = __p_H6QgIxsu6RPMtzUMc3FDOo;
            _VL_Reactive_.Reactive.ToObservable_Switch._Operations_.Create<global::Sanford.Multimedia.Midi.ChannelMessage>(Node_Context.CreateSubContext("JzJFIntts4AMlaOlsmHyRh", "H6LcUvcp3ZXBjyCEe2BZLy"), out observableSwitch);
            __p_TjSfUxpjWVJPowFnBlBw8E = changedValue;
            __p_JQp3TkHDWcMPEbkciB9uzK = changedNote;
            __p_H6QgIxsu6RPMtzUMc3FDOo = observableSwitch;
            Result = _VL_Reactive_.Reactive.Observable._Operations_.CreateDefault<global::Sanford.Multimedia.Midi.ChannelMessage>();
            return this;
        }

        /// <summary>
        /// Builds default state without a node context; unlike __Create__, the switch field is left
        /// at its default value here.
        /// </summary>
        [Smell(SymbolSmell.Hidden)]
        [return: Pin(IsState = true)]
        public Note_P __CreateDefault__
        (
        )
        {
            this.Result = _VL_Reactive_.Reactive.Observable._Operations_.CreateDefault<global::Sanford.Multimedia.Midi.ChannelMessage>();
            this.__p_TjSfUxpjWVJPowFnBlBw8E = _CoreLibBasics_.Control.Changed_P<IObservable<global::Sanford.Multimedia.Midi.IMidiMessage>>.CreateDefault<_VL_IO_Midi_.__AdaptiveImplementations__JzJFIntts4AMlaOlsmHyRh>();
            this.__p_JQp3TkHDWcMPEbkciB9uzK = _CoreLibBasics_.Control.Changed_P<int>.CreateDefault<_VL_IO_Midi_.__AdaptiveImplementations__JzJFIntts4AMlaOlsmHyRh>();
            // Update passes this field into the switch's Update, so an instance from CreateDefault
            // starts Update with a switch that was never created.
            this.__p_H6QgIxsu6RPMtzUMc3FDOo = default;
            return this;
        }

        /// <summary>
        /// Disposes the three managed fields in the reverse of the order __Create__ creates them;
        /// Result is not disposed here.
        /// </summary>
        public void Dispose()
        {
            try
            {
                
            }
            finally
            {
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(__p_H6QgIxsu6RPMtzUMc3FDOo);
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(__p_JQp3TkHDWcMPEbkciB9uzK);
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(__p_TjSfUxpjWVJPowFnBlBw8E);
            }
        }

        /// <summary>
        /// The interface entry point makes the app host current if none is before running the
        /// disposal.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            using(global::VL.Core.AppHost.Frame frame = base.__GetAppHost__().MakeCurrentIfNone()) {
                this.Dispose();
            }
        }

        #region Constructors

        public Note_P()
	    {
	    }
        
        public Note_P(VL.Core.NodeContext context, uint identity)
			: base(context, identity)
        {
        }

        /// <summary>
        /// Assigns all four fields from other; Update and __WITH__ use this to make a copy they can
        /// change while other stays as it was.
        /// </summary>
        public Note_P(_VL_IO_Midi_.IO.Midi.MessageFilter.Note_P other)
            : base(other)
        {
            Result = other.Result;
            __p_TjSfUxpjWVJPowFnBlBw8E = other.__p_TjSfUxpjWVJPowFnBlBw8E;
            __p_JQp3TkHDWcMPEbkciB9uzK = other.__p_JQp3TkHDWcMPEbkciB9uzK;
            __p_H6QgIxsu6RPMtzUMc3FDOo = other.__p_H6QgIxsu6RPMtzUMc3FDOo;
         }
        #endregion
        
        /// <summary>
        /// Takes each field from the dictionary by its field name, falling back to the current
        /// value, then applies them through __WITH__.
        /// </summary>
        protected override IVLObject __With__(IReadOnlyDictionary<string, object> values)
        {
            return __WITH__(
                VL.AppServices.CompilationHelper.GetValueOrExisting<IObservable<global::Sanford.Multimedia.Midi.ChannelMessage>>(values, "Result", ref Result),
                VL.AppServices.CompilationHelper.GetValueOrExisting<_CoreLibBasics_.Control.Changed_P<IObservable<global::Sanford.Multimedia.Midi.IMidiMessage>>>(values, "__p_TjSfUxpjWVJPowFnBlBw8E", ref __p_TjSfUxpjWVJPowFnBlBw8E),
                VL.AppServices.CompilationHelper.GetValueOrExisting<_CoreLibBasics_.Control.Changed_P<int>>(values, "__p_JQp3TkHDWcMPEbkciB9uzK", ref __p_JQp3TkHDWcMPEbkciB9uzK),
                VL.AppServices.CompilationHelper.GetValueOrExisting<VL.Lib.Reactive.ToObservableSwitch<global::Sanford.Multimedia.Midi.ChannelMessage>>(values, "__p_H6QgIxsu6RPMtzUMc3FDOo", ref __p_H6QgIxsu6RPMtzUMc3FDOo)
            );
        }

        /// <summary>
        /// Applies a full set of field values with the same rule as Update: copy only when
        /// something differs in an immutable context, mutate in place otherwise.
        /// </summary>
        internal Note_P __WITH__
        (
                    IObservable<global::Sanford.Multimedia.Midi.ChannelMessage> Result,
            _CoreLibBasics_.Control.Changed_P<IObservable<global::Sanford.Multimedia.Midi.IMidiMessage>> __p_TjSfUxpjWVJPowFnBlBw8E,
            _CoreLibBasics_.Control.Changed_P<int> __p_JQp3TkHDWcMPEbkciB9uzK,
            VL.Lib.Reactive.ToObservableSwitch<global::Sanford.Multimedia.Midi.ChannelMessage> __p_H6QgIxsu6RPMtzUMc3FDOo
        )
        {
            var instance = this;
            if(__GetContext__().IsImmutable)
            {
            	if (object.Equals(Result, this.Result) &&object.Equals(__p_TjSfUxpjWVJPowFnBlBw8E, this.__p_TjSfUxpjWVJPowFnBlBw8E) &&object.Equals(__p_JQp3TkHDWcMPEbkciB9uzK, this.__p_JQp3TkHDWcMPEbkciB9uzK) &&object.Equals(__p_H6QgIxsu6RPMtzUMc3FDOo, this.__p_H6QgIxsu6RPMtzUMc3FDOo)) { } else {
            		instance = new Note_P(this);
            		instance.Result = Result; instance.__p_TjSfUxpjWVJPowFnBlBw8E = __p_TjSfUxpjWVJPowFnBlBw8E; instance.__p_JQp3TkHDWcMPEbkciB9uzK = __p_JQp3TkHDWcMPEbkciB9uzK; instance.__p_H6QgIxsu6RPMtzUMc3FDOo = __p_H6QgIxsu6RPMtzUMc3FDOo;
            	}
            }
            else
            {
            	this.Result = Result; this.__p_TjSfUxpjWVJPowFnBlBw8E = __p_TjSfUxpjWVJPowFnBlBw8E; this.__p_JQp3TkHDWcMPEbkciB9uzK = __p_JQp3TkHDWcMPEbkciB9uzK; this.__p_H6QgIxsu6RPMtzUMc3FDOo = __p_H6QgIxsu6RPMtzUMc3FDOo;
            }
            return instance;
        }

        /// <summary>
        /// Looks up a field by the same names used in __With__; any other key yields null.
        /// </summary>
        protected override object __ReadProperty__(string key)
        {
            if(key == "Result")
            {
                return Result;
            }
            if(key == "__p_TjSfUxpjWVJPowFnBlBw8E")
            {
                return __p_TjSfUxpjWVJPowFnBlBw8E;
            }
            if(key == "__p_JQp3TkHDWcMPEbkciB9uzK")
            {
                return __p_JQp3TkHDWcMPEbkciB9uzK;
            }
            if(key == "__p_H6QgIxsu6RPMtzUMc3FDOo")
            {
                return __p_H6QgIxsu6RPMtzUMc3FDOo;
            }
            return default;
        }
        
        #region Fields & Pins
        /// <summary>
        /// Note-on command value, deserialized from its name once when the type is initialized and
        /// read by the filter predicate.
        /// </summary>
        [VL.AppServices.CompilerServices.Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "SNSZgGSQ7IQQUR4BD3pRyy", Name = "__slot_SNSZgGSQ7IQQUR4BD3pRyy", IsAutoGenerated = true)]
        public static global::Sanford.Multimedia.Midi.ChannelCommand __slot_SNSZgGSQ7IQQUR4BD3pRyy = VL.AppServices.CompilationHelper.Deserialize<global::Sanford.Multimedia.Midi.ChannelCommand>("NoteOn", false,"JzJFIntts4AMlaOlsmHyRh","SNSZgGSQ7IQQUR4BD3pRyy");
        /// <summary>
        /// Note-off command value, read by the filter predicate alongside the note-on slot.
        /// </summary>
        [VL.AppServices.CompilerServices.Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "ChNDYPfl2QtNx1rVns2FQD", Name = "__slot_ChNDYPfl2QtNx1rVns2FQD", IsAutoGenerated = true)]
        public static global::Sanford.Multimedia.Midi.ChannelCommand __slot_ChNDYPfl2QtNx1rVns2FQD = VL.AppServices.CompilationHelper.Deserialize<global::Sanford.Multimedia.Midi.ChannelCommand>("NoteOff", false,"JzJFIntts4AMlaOlsmHyRh","ChNDYPfl2QtNx1rVns2FQD");
        /// <summary>
        /// Change detector for the message source; its changed flag forces a new filter chain.
        /// </summary>
        [VL.AppServices.CompilerServices.Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "TjVmJzryOJHCahPrIlHf5A", Name = "Changed", IsManaged = true, IsAutoGenerated = true)]
        public _CoreLibBasics_.Control.Changed_P<IObservable<global::Sanford.Multimedia.Midi.IMidiMessage>> __p_TjSfUxpjWVJPowFnBlBw8E;
        /// <summary>
        /// Change detector for the note number; a new note forces a new chain, since each chain
        /// keeps the note it was built with.
        /// </summary>
        [VL.AppServices.CompilerServices.Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "JQz5IeSUZlRZAlygfS2viD", Name = "Changed", IsManaged = true, IsAutoGenerated = true)]
        public _CoreLibBasics_.Control.Changed_P<int> __p_JQp3TkHDWcMPEbkciB9uzK;
        /// <summary>
        /// Last built filter chain, before the switch; Update reuses it when neither input changed.
        /// </summary>
        [VL.AppServices.CompilerServices.Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "QwpZQRALOlUOhOYkks6Baj", Name = "Result")]
        public IObservable<global::Sanford.Multimedia.Midi.ChannelMessage> Result;
        /// <summary>
        /// Switch that turns the current chain and rebuild flag into the observable given out on
        /// the Result pin.
        /// </summary>
        [VL.AppServices.CompilerServices.Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "H6LcUvcp3ZXBjyCEe2BZLy", Name = "ToObservable (Switch)", IsManaged = true, IsAutoGenerated = true)]
        public VL.Lib.Reactive.ToObservableSwitch<global::Sanford.Multimedia.Midi.ChannelMessage> __p_H6QgIxsu6RPMtzUMc3FDOo;
        #endregion
    }
}
