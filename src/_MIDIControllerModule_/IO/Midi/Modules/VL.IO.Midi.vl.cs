/*
 * Declares the VL patch classes for a MIDI controller module: a root application object with no
 * state, a Lock (SlowSwitch) component that stores an initial flag, a time span and a timestamp,
 * and a FromChannel node that turns a channel into an observable that starts with the channel's
 * current value when one is assigned. Every class is built the same way. A static Create stamps
 * the node context and calls the instance's __Create__, while a static CreateDefault builds from
 * the current root context behind a per-thread recursion guard. When a context is immutable, a
 * change to state yields a copy instead of a mutation. A struct of adaptive implementations and a
 * static lookup class give generic code concrete CreateDefault and NE operations for the types
 * used here.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using VL.Lib.Collections;
using VL.Lib.Reactive;
using VL.Core;
using CV = VL.Core.CompilerServices;
using _MIDIControllerModule_.IO.Midi.Modules;

namespace _MIDIControllerModule_.IO.Midi.Modules
{
    /// <summary>
    /// Root patch with no fields. Every method returns the same instance, so Update, copying, With
    /// and Dispose have nothing to carry, compare or release.
    /// </summary>
    [System.Serializable]
    [VL.Core.Import.CategoryAttribute("IO.Midi.Modules")]
    [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "A9sQVSdevS6YmgjXTUJvYB", Name = "MIDIControllerModuleApplication")]
    [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Attachment)]
    [VL.Core.CompilerServices.NameAttribute("MIDIControllerModuleApplication")]
    public sealed class MIDIControllerModuleApplication_P : VL.Core.PatchedObject<MIDIControllerModuleApplication_P>, IDisposable
    {
        /// <summary>
        /// Per-thread marker for the instance CreateDefault is building. While it is non-null, a
        /// nested CreateDefault on the same thread counts as recursion.
        /// </summary>
        [System.ThreadStaticAttribute]
        private static MIDIControllerModuleApplication_P __instanceBeingConstructed__ = default;
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "F4CiIuwbKLVQCMVruCdLWc", Name = "Update")]
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Do)]
        public MIDIControllerModuleApplication_P Update()
        {
            // There is no state to advance, so Update returns this and the state output stays
            // bound to the same object.
            var @__instance__ = this;
            return @__instance__;
        }
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Do)]
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        public MIDIControllerModuleApplication_P __Create__([VL.Core.Import.PinAttribute(Name = "Node Context", Visibility = VL.Model.PinVisibility.Optional)] VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when the stack is close to exhausted, so
            // deeply nested creation fails with a catchable exception instead of a stack overflow.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            var @__instance__ = this;
            return @__instance__;
        }
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Do)]
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        public MIDIControllerModuleApplication_P __CreateDefault__()
        {
            var @__instance__ = this;
            return @__instance__;
        }
        [VL.Core.CompilerServices.CreateNewAttribute]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "CPjqaGO113jPocorJ7hdE9", Name = "Create")]
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Do)]
        public static MIDIControllerModuleApplication_P Create([VL.Core.Import.PinAttribute(Name = "Node Context", Visibility = VL.Model.PinVisibility.Optional)] VL.Core.NodeContext Node_Context)
        {
            // The context is stamped with this definition's ids before the constructor stores it,
            // so the new instance carries them from the start.
            Node_Context = Node_Context.WithDefinitionId("Jynpo0iYAYaNdMJ3Fwpxdi", "A9sQVSdevS6YmgjXTUJvYB");
            // NewIdentity supplies a fresh identity for each call. The cast to uint matches the
            // constructor's parameter.
            var @__instance__ = new MIDIControllerModuleApplication_P(Node_Context, (uint) VL.Core.PatchedObject.NewIdentity());
            return @__instance__.__Create__(Node_Context);
        }
        [VL.Core.CompilerServices.CreateDefaultAttribute]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [VL.AppServices.CompilerServices.ElementAttribute(Name = "CreateDefault")]
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Do)]
        public static MIDIControllerModuleApplication_P CreateDefault()
        {
            // A re-entrant call on the same thread gets the half-built instance passed to
            // ReportRecursive, and no second object is constructed.
            if (__instanceBeingConstructed__ != null) return VL.AppServices.CompilationHelper.ReportRecursive(__instanceBeingConstructed__);
            try
            {
                // The instance is assigned to the marker inside the expression, before
                // __CreateDefault__ runs, so any CreateDefault reached from there sees it and
                // takes the recursion branch.
                return (__instanceBeingConstructed__ = new MIDIControllerModuleApplication_P(VL.Core.NodeContext.CurrentRoot.WithDefinitionId("Jynpo0iYAYaNdMJ3Fwpxdi", "A9sQVSdevS6YmgjXTUJvYB"), (uint) VL.Core.PatchedObject.NewIdentity())).__CreateDefault__();
            }
            finally
            {
                // Clearing in finally also runs when construction throws, so later calls on this
                // thread are not mistaken for recursion.
                __instanceBeingConstructed__ = null;
            }
        }
        public void Dispose()
        {
        }
        /// <summary>
        /// Calls made through IDisposable first make the app host current if none is, then run the
        /// public Dispose. A direct call to Dispose skips that step.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            using var __appHostFrame__ = __GetAppHost__().MakeCurrentIfNone();
            Dispose();
        }
        public MIDIControllerModuleApplication_P()
        {
        }
        public MIDIControllerModuleApplication_P(VL.Core.NodeContext context, uint identity) : base(context, identity)
        {
        }
        public MIDIControllerModuleApplication_P(MIDIControllerModuleApplication_P other) : base(other)
        {
        }
        /// <summary>
        /// The values dictionary is ignored because the class has no properties to overwrite.
        /// </summary>
        protected override VL.Core.IVLObject __With__(System.Collections.Generic.IReadOnlyDictionary<string, object> values)
        {
            return __WITH__();
        }
        internal MIDIControllerModuleApplication_P __WITH__()
        {
            var @__instance__ = this;
            return @__instance__;
        }
        /// <summary>
        /// With no fields to expose, every key yields null.
        /// </summary>
        protected override object __ReadProperty__(string key)
        {
            return null;
        }
    }
}

namespace _MIDIControllerModule_.IO.Midi.Modules.MidiControllerBinding
{
    [System.Serializable]
    [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "GJ2vva0AN2XCgLdwZnriIV", Name = "Lock (SlowSwitch)")]
    [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Component)]
    [VL.Core.CompilerServices.NameAttribute("Lock (SlowSwitch)")]
    public sealed partial class Lock_SlowSwitch_C<T> : VL.Core.PatchedObject<Lock_SlowSwitch_C<T>>, System.IDisposable
    {
        /// <summary>
        /// Lock (SlowSwitch) component, declared partial and built with a mutable context, so its
        /// fields change in place. The thread-static field below is its recursion marker for
        /// CreateDefault, working as in the application class.
        /// </summary>
        [System.ThreadStaticAttribute]
        private static Lock_SlowSwitch_C<T> __instanceBeingConstructed__ = default;
        /// <summary>
        /// Holds the Switch Lazyness span given to Create. The copy constructor, __With__ and
        /// __ReadProperty__ carry it along under this exact name.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "F1DeWJSo9U4Nvs3LDphH2i", Name = "__slot_F1DeWJSo9U4Nvs3LDphH2i", IsAutoGenerated = true)]
        public System.TimeSpan __slot_F1DeWJSo9U4Nvs3LDphH2i = default;
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "O7xt4cuqaePM8rnWaPaHf4", Name = "__slot_O7xt4cuqaePM8rnWaPaHf4", IsAutoGenerated = true)]
        public static string __slot_O7xt4cuqaePM8rnWaPaHf4 = "We can enter no matter the time. If we don't switch";
        /// <summary>
        /// Reset to default(DateTime), which is DateTime.MinValue, whenever __Create__ runs.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "I0OIqnMHOQLL71GJdKSJYR", Name = "t")]
        public System.DateTime t = default;
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "TUlI9vlTjbcLJee8D1G2wJ", Name = "__slot_TUlI9vlTjbcLJee8D1G2wJ", IsAutoGenerated = true)]
        public static bool __slot_TUlI9vlTjbcLJee8D1G2wJ = true;
        /// <summary>
        /// Starts as the Initial Flag value passed to Create.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "HdsUVHQX1T5MNETuLGwAAE", Name = "x")]
        public T x = default;
        [VL.Core.CompilerServices.CreateNewAttribute]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "Tz1jgaHkF4aPQ3NESAO0C4", Name = "Create")]
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Component)]
        public static Lock_SlowSwitch_C<T> Create<AdM>([VL.Core.Import.PinAttribute(Name = "Node Context", Visibility = VL.Model.PinVisibility.Optional)] VL.Core.NodeContext Node_Context, [VL.Core.Import.PinAttribute(Name = "Initial Flag")] T Initial_Flag_In, [VL.Core.Import.PinAttribute(Name = "Switch Lazyness")] System.TimeSpan Switch_Lazyness_In) where AdM : struct, _CoreLibBasics_.Primitive.IAdaptiveCreateDefault<T>
        {
            // WithIsImmutable(false) marks the context mutable, in line with __WITH__ below, which
            // always writes into this instance.
            Node_Context = Node_Context.WithDefinitionId("Jynpo0iYAYaNdMJ3Fwpxdi", "GJ2vva0AN2XCgLdwZnriIV").WithIsImmutable(false);
            var @__instance__ = new Lock_SlowSwitch_C<T>(Node_Context, (uint) VL.Core.PatchedObject.NewIdentity());
            // AdM must be a struct that implements IAdaptiveCreateDefault<T>, and it is passed
            // through unchanged as the type argument.
            return @__instance__.__Create__<AdM>(Node_Context, Initial_Flag_In, Switch_Lazyness_In);
        }
        [VL.Core.CompilerServices.CreateDefaultAttribute]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [VL.AppServices.CompilerServices.ElementAttribute(Name = "CreateDefault")]
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Do)]
        public static Lock_SlowSwitch_C<T> CreateDefault<AdM>() where AdM : struct, _CoreLibBasics_.Primitive.IAdaptiveCreateDefault<T>
        {
            if (__instanceBeingConstructed__ != null) return VL.AppServices.CompilationHelper.ReportRecursive(__instanceBeingConstructed__);
            try
            {
                // Same guarded pattern as the application class, with the mutable flag set on the
                // root context.
                return (__instanceBeingConstructed__ = new Lock_SlowSwitch_C<T>(VL.Core.NodeContext.CurrentRoot.WithDefinitionId("Jynpo0iYAYaNdMJ3Fwpxdi", "GJ2vva0AN2XCgLdwZnriIV").WithIsImmutable(false), (uint) VL.Core.PatchedObject.NewIdentity())).__CreateDefault__<AdM>();
            }
            finally
            {
                __instanceBeingConstructed__ = null;
            }
        }
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Component)]
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        public Lock_SlowSwitch_C<T> __Create__<AdM>([VL.Core.Import.PinAttribute(Name = "Node Context", Visibility = VL.Model.PinVisibility.Optional)] VL.Core.NodeContext Node_Context, [VL.Core.Import.PinAttribute(Name = "Initial Flag")] T Initial_Flag_In, [VL.Core.Import.PinAttribute(Name = "Switch Lazyness")] System.TimeSpan Switch_Lazyness_In) where AdM : struct, _CoreLibBasics_.Primitive.IAdaptiveCreateDefault<T>
        {
            // Stack check first, so a too-deep nesting throws before any field is written.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            var @__instance__ = this;
            // Fields are set in declaration order from the pins. For example, Create(ctx, true,
            // TimeSpan.FromMilliseconds(200)) gives a slot of 200 ms, t of DateTime.MinValue and x
            // of true.
            @__instance__.__slot_F1DeWJSo9U4Nvs3LDphH2i = Switch_Lazyness_In;
            @__instance__.t = default(System.DateTime);
            @__instance__.x = Initial_Flag_In;
            return @__instance__;
        }
        public void Dispose()
        {
        }
        void System.IDisposable.Dispose()
        {
            using var __appHostFrame__ = __GetAppHost__().MakeCurrentIfNone();
            Dispose();
        }
        public Lock_SlowSwitch_C()
        {
        }
        public Lock_SlowSwitch_C(VL.Core.NodeContext context, uint identity) : base(context, identity)
        {
        }
        /// <summary>
        /// Copies the three instance fields. The static fields are shared by all instances of the
        /// same T and are not copied.
        /// </summary>
        public Lock_SlowSwitch_C(Lock_SlowSwitch_C<T> other) : base(other)
        {
            this.__slot_F1DeWJSo9U4Nvs3LDphH2i = other.__slot_F1DeWJSo9U4Nvs3LDphH2i;
            this.t = other.t;
            this.x = other.x;
        }
        protected override VL.Core.IVLObject __With__(System.Collections.Generic.IReadOnlyDictionary<string, object> values)
        {
            // GetValueOrExisting falls back to the current value for any missing key. For example,
            // values holding only "x" = false change x and leave the span and t as they are.
            return __WITH__(__slot_F1DeWJSo9U4Nvs3LDphH2i: VL.AppServices.CompilationHelper.GetValueOrExisting(values, "__slot_F1DeWJSo9U4Nvs3LDphH2i", this.__slot_F1DeWJSo9U4Nvs3LDphH2i), t: VL.AppServices.CompilationHelper.GetValueOrExisting(values, "t", this.t), x: VL.AppServices.CompilationHelper.GetValueOrExisting(values, "x", this.x));
        }
        /// <summary>
        /// Writes into this and returns it, without the immutability check that
        /// FromChannel_ToEagerObservable_P.__WITH__ makes.
        /// </summary>
        internal Lock_SlowSwitch_C<T> __WITH__(System.TimeSpan __slot_F1DeWJSo9U4Nvs3LDphH2i, System.DateTime t, T x)
        {
            var @__instance__ = this;
            @__instance__.__slot_F1DeWJSo9U4Nvs3LDphH2i = __slot_F1DeWJSo9U4Nvs3LDphH2i;
            @__instance__.t = t;
            @__instance__.x = x;
            return @__instance__;
        }
        /// <summary>
        /// Exposes the three instance fields by their exact names. Other keys, the static fields
        /// among them, yield null.
        /// </summary>
        protected override object __ReadProperty__(string key)
        {
            if (key == "__slot_F1DeWJSo9U4Nvs3LDphH2i") return __slot_F1DeWJSo9U4Nvs3LDphH2i;
            if (key == "t") return t;
            if (key == "x") return x;
            return null;
        }
    }

    /// <summary>
    /// Converts an IChannel&lt;T&gt; into an IObservable&lt;T&gt;. It recomputes the observable
    /// only when the channel passed to Update changes and otherwise returns the cached one, so
    /// subscribers keep the same stream across frames.
    /// </summary>
    [System.Serializable]
    [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "P0ICncIhz1qNgUAld7nZW5", Name = "FromChannel (ToEagerObservable)")]
    [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Attachment)]
    [VL.Core.CompilerServices.NameAttribute("FromChannel (ToEagerObservable)")]
    public sealed class FromChannel_ToEagerObservable_P<T> : VL.Core.PatchedObject<FromChannel_ToEagerObservable_P<T>>, System.IDisposable
    {
        [System.ThreadStaticAttribute]
        private static FromChannel_ToEagerObservable_P<T> __instanceBeingConstructed__ = default;
        /// <summary>
        /// Cache keyed by a one-element tuple of the input channel, holding a one-element tuple of
        /// the output observable. It is null until the first Update builds it, and Dispose releases
        /// it.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "MdqGI4hfkKzOS9jTOsPdCi", Name = "Cache", IsManaged = true, IsAutoGenerated = true)]
        public VL.AppServices.CompilerServices.Intrinsics.CacheManager<System.ValueTuple<VL.Lib.Reactive.IChannel<T>>, System.ValueTuple<System.IObservable<T>>> __cache_MdqGI4hfkKzOS9jTOsPdCi = default;
        [VL.Core.CompilerServices.CreateNewAttribute]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "DZ7jwShZ8HiP3z6Y0ZWIEk", Name = "Create")]
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Do)]
        public static FromChannel_ToEagerObservable_P<T> Create([VL.Core.Import.PinAttribute(Name = "Node Context", Visibility = VL.Model.PinVisibility.Optional)] VL.Core.NodeContext Node_Context)
        {
            Node_Context = Node_Context.WithDefinitionId("Jynpo0iYAYaNdMJ3Fwpxdi", "P0ICncIhz1qNgUAld7nZW5");
            var @__instance__ = new FromChannel_ToEagerObservable_P<T>(Node_Context, (uint) VL.Core.PatchedObject.NewIdentity());
            return @__instance__.__Create__(Node_Context);
        }
        [VL.Core.CompilerServices.CreateDefaultAttribute]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [VL.AppServices.CompilerServices.ElementAttribute(Name = "CreateDefault")]
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Do)]
        public static FromChannel_ToEagerObservable_P<T> CreateDefault()
        {
            if (__instanceBeingConstructed__ != null) return VL.AppServices.CompilationHelper.ReportRecursive(__instanceBeingConstructed__);
            try
            {
                return (__instanceBeingConstructed__ = new FromChannel_ToEagerObservable_P<T>(VL.Core.NodeContext.CurrentRoot.WithDefinitionId("Jynpo0iYAYaNdMJ3Fwpxdi", "P0ICncIhz1qNgUAld7nZW5"), (uint) VL.Core.PatchedObject.NewIdentity())).__CreateDefault__();
            }
            finally
            {
                __instanceBeingConstructed__ = null;
            }
        }
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "Jynpo0iYAYaNdMJ3Fwpxdi", PersistentId = "MZsuNHWuVK5OZpzJ7w6db9", Name = "Update")]
        [return: VL.Core.Import.PinAttribute(Name = "State Output", IsState = true)]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Do)]
        public FromChannel_ToEagerObservable_P<T> Update([VL.Core.Import.PinAttribute(Name = "Input")] VL.Lib.Reactive.IChannel<T> Input_In, [VL.Core.Import.PinAttribute(Name = "Output")] out System.IObservable<T> Output_Out)
        {
            // The context is read once here to get IsImmutable for the cache update. The check
            // near the end reads it again.
            var ctx = this.__GetContext__();
            var Input = Input_In;
            var cache = __cache_MdqGI4hfkKzOS9jTOsPdCi;
            // A new cache starts with a default observable as its output, so outputs holds a value
            // before the first computation.
            if (cache == null) cache = new VL.AppServices.CompilerServices.Intrinsics.CacheManager<System.ValueTuple<VL.Lib.Reactive.IChannel<T>>, System.ValueTuple<System.IObservable<T>>>(System.ValueTuple.Create(_VL_Reactive_.Reactive.Observable._Operations_.CreateDefault<T>()));
            var inputs = System.ValueTuple.Create(Input);
            var outputs = cache.Outputs;
            System.IObservable<T> Output = default(System.IObservable<T>);
            FromChannel_ToEagerObservable_P<T> picked = default;
            // The observable is rebuilt only when InputsChanged reports a different channel.
            // Passing the same channel each frame reuses the previous result.
            if (cache.InputsChanged(inputs))
            {
                // Splits the channel into its value stream and the value it currently holds.
                _VL_Reactive_.Reactive.Channel._Operations_.Value<T>(Input, out var output, out var initialValue);
                {
                    // IsAssigned decides whether the current value is prepended to the stream.
                    _CoreLibBasics_.Primitive.Object._Operations_.IsAssigned(initialValue, out var __hasValue__, out _);
                    System.IObservable<T> result;
                    if (__hasValue__)
                    {
                        // The current value is wrapped in a one-element sequence and StartWith
                        // emits it ahead of the channel's stream. For example, if the channel
                        // holds 5 and later receives 7, a subscriber gets 5 and then 7.
                        _VL_Collections_.Collections.Sequence._Operations_.FromValue<T>(initialValue, out var outputSequence);
                        _VL_Reactive_.Reactive.Observable._Operations_.StartWith<T>(output, outputSequence, out var r);
                        result = r;
                    }
                    else
                    {
                        // Without an assigned value, subscribers see only values pushed after they
                        // subscribe.
                        result = output;
                    }
                    outputs = System.ValueTuple.Create(result);
                }
                // The four-argument call stores the new outputs and returns the cache to keep,
                // which may be a new object.
                cache = cache.Update(inputs, ctx.IsImmutable, false, null, outputs);
            }
            else
            {
                // Unchanged inputs: the outputs already held are kept, and the returned cache is
                // not used.
                cache.Update(inputs, ctx.IsImmutable, false);
            }
            Output = outputs.Item1;
            Output_Out = Output;
            picked = this;
            // In an immutable context the node stays the same object only if the cache object is
            // unchanged. Otherwise a copy carrying the new cache is returned and this instance
            // keeps the old one. A mutable context stores the cache in place.
            if (this.__GetContext__().IsImmutable) picked = object.Equals(cache, this.__cache_MdqGI4hfkKzOS9jTOsPdCi) ? this : new FromChannel_ToEagerObservable_P<T>(this) { __cache_MdqGI4hfkKzOS9jTOsPdCi = cache };
            else this.__cache_MdqGI4hfkKzOS9jTOsPdCi = cache;
            return picked;
        }
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Do)]
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        public FromChannel_ToEagerObservable_P<T> __Create__([VL.Core.Import.PinAttribute(Name = "Node Context", Visibility = VL.Model.PinVisibility.Optional)] VL.Core.NodeContext Node_Context)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            var @__instance__ = this;
            // Clearing the cache makes the first Update build a fresh one, even after __Create__
            // is called again on an existing instance.
            @__instance__.__cache_MdqGI4hfkKzOS9jTOsPdCi = null;
            return @__instance__;
        }
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Do)]
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        public FromChannel_ToEagerObservable_P<T> __CreateDefault__()
        {
            var @__instance__ = this;
            @__instance__.__cache_MdqGI4hfkKzOS9jTOsPdCi = null;
            return @__instance__;
        }
        public void Dispose()
        {
            try
            {
            }
            finally
            {
                // The cache is handed to ShieldedDisposeForManagedFields from the finally block,
                // which is where the release happens.
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(__cache_MdqGI4hfkKzOS9jTOsPdCi);
            }
        }
        void System.IDisposable.Dispose()
        {
            using var __appHostFrame__ = __GetAppHost__().MakeCurrentIfNone();
            Dispose();
        }
        public FromChannel_ToEagerObservable_P()
        {
        }
        public FromChannel_ToEagerObservable_P(VL.Core.NodeContext context, uint identity) : base(context, identity)
        {
        }
        /// <summary>
        /// Copies share the same cache reference, so a copy and its source hold one cache object
        /// between them.
        /// </summary>
        public FromChannel_ToEagerObservable_P(FromChannel_ToEagerObservable_P<T> other) : base(other)
        {
            this.__cache_MdqGI4hfkKzOS9jTOsPdCi = other.__cache_MdqGI4hfkKzOS9jTOsPdCi;
        }
        protected override VL.Core.IVLObject __With__(System.Collections.Generic.IReadOnlyDictionary<string, object> values)
        {
            return __WITH__(__cache_MdqGI4hfkKzOS9jTOsPdCi: VL.AppServices.CompilationHelper.GetValueOrExisting(values, "__cache_MdqGI4hfkKzOS9jTOsPdCi", this.__cache_MdqGI4hfkKzOS9jTOsPdCi));
        }
        internal FromChannel_ToEagerObservable_P<T> __WITH__(VL.AppServices.CompilerServices.Intrinsics.CacheManager<System.ValueTuple<VL.Lib.Reactive.IChannel<T>>, System.ValueTuple<System.IObservable<T>>> __cache_MdqGI4hfkKzOS9jTOsPdCi)
        {
            var @__instance__ = this;
            // Same rule as in Update: in an immutable context only a different cache object gives
            // a copy, and a mutable context assigns it in place.
            if (this.__GetContext__().IsImmutable) @__instance__ = object.Equals(__cache_MdqGI4hfkKzOS9jTOsPdCi, this.__cache_MdqGI4hfkKzOS9jTOsPdCi) ? @__instance__ : new FromChannel_ToEagerObservable_P<T>(this) { __cache_MdqGI4hfkKzOS9jTOsPdCi = __cache_MdqGI4hfkKzOS9jTOsPdCi };
            else this.__cache_MdqGI4hfkKzOS9jTOsPdCi = __cache_MdqGI4hfkKzOS9jTOsPdCi;
            return @__instance__;
        }
        protected override object __ReadProperty__(string key)
        {
            // Only the cache field is readable by name. Other keys yield null.
            if (key == "__cache_MdqGI4hfkKzOS9jTOsPdCi") return __cache_MdqGI4hfkKzOS9jTOsPdCi;
            return null;
        }
    }
}

namespace _MIDIControllerModule_
{
    /// <summary>
    /// Concrete operations for the interfaces used as generic constraints, such as AdM in
    /// Lock_SlowSwitch_C. Each method forwards to a library operation for one fixed type.
    /// </summary>
    public struct __AdaptiveImplementations__Jynpo0iYAYaNdMJ3Fwpxdi : _CoreLibBasics_.Primitive.IAdaptiveCreateDefault<System.IObservable<Spread<MidiControllerBindingModel_R>>>, _CoreLibBasics_.Primitive.IAdaptiveCreateDefault<Spread<MidiControllerBindingModel_R>>, _CoreLibBasics_.Primitive.IAdaptiveCreateDefault<System.IObservable<Sanford.Multimedia.Midi.ChannelMessage>>, _CoreLibBasics_.Math.IAdaptiveNE<System.Int32>, _CoreLibBasics_.Primitive.IAdaptiveCreateDefault<System.Int32>
    {
        public static void CreateDefault(out System.IObservable<Spread<MidiControllerBindingModel_R>> Output_Out)
        {
            // The default for an observable of binding-model spreads comes from the reactive
            // library's CreateDefault.
            Output_Out = _VL_Reactive_.Reactive.Observable._Operations_.CreateDefault<Spread<MidiControllerBindingModel_R>>();
        }

        public static void CreateDefault(out Spread<MidiControllerBindingModel_R> Output_Out)
        {
            // The default spread of binding models comes from the collections library's Spread
            // CreateDefault.
            Output_Out = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<MidiControllerBindingModel_R>();
        }

        public static void CreateDefault(out System.IObservable<Sanford.Multimedia.Midi.ChannelMessage> Output_Out)
        {
            Output_Out = _VL_Reactive_.Reactive.Observable._Operations_.CreateDefault<Sanford.Multimedia.Midi.ChannelMessage>();
        }

        public static void NE(System.Int32 Input_In, System.Int32 Input_2_In, out System.Boolean Result_Out)
        {
            // Result is true when the two Int32 inputs differ, for example 3 and 4 give true and 3
            // and 3 give false.
            _CoreLibBasics_.Primitive.Integer32._Operations_.NE(Input_In, Input_2_In, out Result_Out);
        }

        public static void CreateDefault(out System.Int32 Output_Out)
        {
            // The Int32 default comes from the generic CreateDefault, not from a literal.
            _CoreLibBasics_.Primitive._Operations_.CreateDefault_Generic<System.Int32>(out Output_Out);
        }
    }

    /// <summary>
    /// One CreateDefault overload per node type, told apart by the type of the out parameter. Each
    /// overload calls that type's static CreateDefault.
    /// </summary>
    public static class __AdaptiveNodeLookup__Jynpo0iYAYaNdMJ3Fwpxdi
    {
        public static void CreateDefault(out _MIDIControllerModule_.IO.Midi.Modules.MidiControllerModule_C Output_Out)
        {
            Output_Out = _MIDIControllerModule_.IO.Midi.Modules.MidiControllerModule_C.CreateDefault();
        }

        public static void CreateDefault(out _MIDIControllerModule_.IO.Midi.Modules.MidiControllerBinding_C Output_Out)
        {
            Output_Out = _MIDIControllerModule_.IO.Midi.Modules.MidiControllerBinding_C.CreateDefault();
        }

        public static void CreateDefault<T, AdM>(out _MIDIControllerModule_.IO.Midi.Modules.MidiControllerBinding.Lock_SlowSwitch_C<T> Output_Out) where AdM : struct, _CoreLibBasics_.Primitive.IAdaptiveCreateDefault<T>
        {
            // The generic overloads pass AdM on as the type argument to CreateDefault<AdM>, under
            // the same struct constraint.
            Output_Out = _MIDIControllerModule_.IO.Midi.Modules.MidiControllerBinding.Lock_SlowSwitch_C<T>.CreateDefault<AdM>();
        }

        public static void CreateDefault<T, AdM>(out _MIDIControllerModule_.IO.Midi.Modules.MidiControllerBinding.Lock_EnsureValue_C<T> Output_Out) where AdM : struct, _CoreLibBasics_.Primitive.IAdaptiveCreateDefault<T>
        {
            // The same forwarding for Lock_EnsureValue_C<T>, with an identical constraint on AdM.
            Output_Out = _MIDIControllerModule_.IO.Midi.Modules.MidiControllerBinding.Lock_EnsureValue_C<T>.CreateDefault<AdM>();
        }

        public static void CreateDefault(out _MIDIControllerModule_.IO.Midi.Modules.MidiControllerBindingModel_R Output_Out)
        {
            Output_Out = _MIDIControllerModule_.IO.Midi.Modules.MidiControllerBindingModel_R.CreateDefault();
        }
    }
}
