/*
 * Turns a Play toggle, Restart and Seek triggers and a tempo into a stream of MIDI short messages
 * by driving a clock generator node each frame. Create or CreateDefault builds the instance and
 * its two held nodes, an edge detector on Play and the clock generator. Update is then called
 * repeatedly: it reads both held nodes, applies transport commands in a fixed order, and writes
 * the updated nodes back. In an immutable node context the writes go to a copy, so callers must
 * keep the returned object. Dispose releases both held nodes.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using _CoreLibBasics_.Control;
using VL.AppServices;
using VL.AppServices.CompilerServices;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Core.Import;
using VL.Model;
using Sanford.Multimedia.Midi;

namespace _VL_IO_Midi_.IO.Midi {
    [Serializable]
    [Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "MDvhxP34DzfQDF7R6rAyE6", Name = "MidiClockOut")]
    [Name("MidiClockOut")]
    [Smell(SymbolSmell.Internal)]
    public sealed class MidiClockOut_P : PatchedObject<MidiClockOut_P>, IDisposable {
        [CreateNew()]
        [Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "OyOgSMl1jdTQLeicO97cuX", Name = "Create")]
        [ShowCategory(true)]
        [Smell(SymbolSmell.Internal)]
        [return: Pin(IsState = true)]
        public static MidiClockOut_P Create([Pin(Name = "Node Context", Visibility = PinVisibility.Hidden)]NodeContext Node_Context) {
            // The context is tagged with this definition's ids before construction, so the
            // sub-contexts created in __Create__ are derived from it.
            Node_Context = Node_Context.WithDefinitionId("JzJFIntts4AMlaOlsmHyRh", "MDvhxP34DzfQDF7R6rAyE6");
            var nodeInstance = new MidiClockOut_P(Node_Context, NewIdentity());
            return nodeInstance.__Create__(Node_Context);
        } 
    
        [CreateDefault()]
        [Element(Name = "CreateDefault")]
        [ShowCategory(true)]
        [Smell(SymbolSmell.Internal)]
        [return: Pin(IsState = true)]
        public static MidiClockOut_P CreateDefault() {
            // A second CreateDefault on the same thread while one is still running means a default
            // instance depends on itself, so the recursion is reported through the helper instead
            // of recursing without end.
            if (__instanceBeingConstructed__ is object) 
                return CompilationHelper.ReportRecursive<MidiClockOut_P>(__instanceBeingConstructed__);
            try {
                return (__instanceBeingConstructed__ = new MidiClockOut_P(NodeContext.CurrentRoot.WithDefinitionId("JzJFIntts4AMlaOlsmHyRh", "MDvhxP34DzfQDF7R6rAyE6"), NewIdentity())).__CreateDefault__();
            } finally { 
                // Cleared in finally so that a throwing construction does not leave the guard set,
                // which would make every later call on this thread look recursive.
                __instanceBeingConstructed__ = default;
            }
        } 
    
        /// <summary>
        /// ThreadStatic so that constructions running on different threads do not trip each other's
        /// recursion guard.
        /// </summary>
        [ThreadStatic()]
        private static MidiClockOut_P __instanceBeingConstructed__;
    
        [Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "JZ3pc7e38xwP0fVucpky5n", Name = "Update")]
        [ShowCategory(true)]
        [Smell(SymbolSmell.Internal)]
        [return: Pin(IsState = true)]
        public MidiClockOut_P Update(
                [SerializedDefaultValue("False", false)] [Pin(Name = "Play")] bool Play_In,
                [SerializedDefaultValue("False", false)] [Pin(Name = "Restart")] bool Restart_In,
                [SerializedDefaultValue("False", false)] [Pin(Name = "Seek")] bool Seek_In,
                [Pin(Name = "Seek Beat Position")] int Seek_Beat_Position_In,
                [SerializedDefaultValue("True", false)] [Pin(Name = "Generate Clock Signal")] bool Generate_Clock_Signal_In,
                [SerializedDefaultValue("120", false)] [Pin(Name = "BPM")] float BPM_In,
            
                [Pin(Name = "Midi Messages")] out IObservable<ShortMessage> Midi_Messages_Out
            ) {
            var togEdge = this.__p_I8FJaMnvUziND4MVD4oiKA;
            var clockGenerator = this.__p_CIOWGyi7iJGLPxfvxXw2er;
            // The edge detector turns the level of Play into flags that are set only on the frame
            // where Play changes. Continue and Stop therefore fire once per change, not on every
            // frame Play is held.
            togEdge = togEdge.Update(Play_In, out var playStarted, out var playStopped);
            if (playStarted) {
                clockGenerator = clockGenerator.Continue();
            }
            if (playStopped) {
                clockGenerator = clockGenerator.Stop();
            }
            // Restart and Seek are applied after the Play edges, and Seek after Restart. On a
            // frame where Play rises and Restart and Seek are all set, the calls run in the order
            // Continue, Start, Seek.
            if (Restart_In) {
                clockGenerator = clockGenerator.Start();
            }
            if (Seek_In) {
                clockGenerator = clockGenerator.Seek(Seek_Beat_Position_In);
            }
            // Runs every frame whatever the transport flags are, with the current BPM and the
            // clock-signal switch, and yields the message stream passed to the out pin.
            clockGenerator = clockGenerator.Update(Generate_Clock_Signal_In, BPM_In, out var midiMessages);
            Midi_Messages_Out = midiMessages;
    
            var __result__ = this;
            // In an immutable context this instance is left untouched. A copy is made only when
            // either held node reference changed, so a frame with no change returns this same
            // object.
            if (this.__GetContext__().IsImmutable)
                {
                __result__ = this;
                if (!object.Equals(togEdge, this.__p_I8FJaMnvUziND4MVD4oiKA) || !object.Equals(clockGenerator, this.__p_CIOWGyi7iJGLPxfvxXw2er)) {
                    __result__ = new MidiClockOut_P(this);
                    __result__.__p_I8FJaMnvUziND4MVD4oiKA = togEdge;
                    __result__.__p_CIOWGyi7iJGLPxfvxXw2er = clockGenerator;
                }
            } 
            else 
            {
                this.__p_I8FJaMnvUziND4MVD4oiKA = togEdge;
                this.__p_CIOWGyi7iJGLPxfvxXw2er = clockGenerator;
            }
            return __result__;
        }
        [Smell(SymbolSmell.Internal)]
        [return: Pin(IsState = true)]
        public MidiClockOut_P __Create__([Pin(Name = "Node Context", Visibility = PinVisibility.Hidden)]NodeContext Node_Context) {
            // Guards against overflowing the stack when node creation nests deeply.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            var nodeContext = Node_Context;
            var clockGenerator = this.__p_CIOWGyi7iJGLPxfvxXw2er;
            // Each held node gets its own sub-context keyed by an element id, the same ids that
            // appear on the field attributes below.
            clockGenerator = MidiClockGenerator_C.Create(nodeContext.CreateSubContext("JzJFIntts4AMlaOlsmHyRh", "CIETDod1iJLCQangsLq8hj"));
            var togEdge = this.__p_I8FJaMnvUziND4MVD4oiKA;
            togEdge = TogEdge_P.Create(nodeContext.CreateSubContext("JzJFIntts4AMlaOlsmHyRh", "I8XLnCjtNqbWA8DQU5ttPE"));
    
            var __result__ = this;
            this.__p_CIOWGyi7iJGLPxfvxXw2er = clockGenerator;
            this.__p_I8FJaMnvUziND4MVD4oiKA = togEdge;
            return __result__;
        }
        [Smell(SymbolSmell.Internal)]
        [return: Pin(IsState = true)]
        public MidiClockOut_P __CreateDefault__() {
            var __result__ = this;
            // The default path builds both held nodes from their own defaults, without
            // sub-contexts from this instance.
            __p_I8FJaMnvUziND4MVD4oiKA = (TogEdge_P.CreateDefault());
            __p_CIOWGyi7iJGLPxfvxXw2er = (MidiClockGenerator_C.CreateDefault());
            return __result__;
        }
    
        public void Dispose() {
            try {
            }
            finally{
                // The held nodes are disposed in field order, edge detector first, inside the
                // finally of an otherwise empty try.
                CompilationHelper.ShieldedDisposeForManagedFields(__p_I8FJaMnvUziND4MVD4oiKA);
                CompilationHelper.ShieldedDisposeForManagedFields(__p_CIOWGyi7iJGLPxfvxXw2er);
            }
        }
        void IDisposable.Dispose() {
            // Makes this instance's app host current when no host is current, so disposal through
            // the interface runs within the host context.
            using var __hostAppFrame__ = __GetAppHost__().MakeCurrentIfNone();
            Dispose();
        }
    
    
        public MidiClockOut_P() {
        }
    
        public MidiClockOut_P(NodeContext context, uint identity) : base(context, identity) {
        }
    
        /// <summary>
        /// The copy shares the held node references rather than cloning them. The immutable paths
        /// then overwrite those fields on the copy.
        /// </summary>
        public MidiClockOut_P(MidiClockOut_P other) : base(other) {
            __p_I8FJaMnvUziND4MVD4oiKA = other.__p_I8FJaMnvUziND4MVD4oiKA;
            __p_CIOWGyi7iJGLPxfvxXw2er = other.__p_CIOWGyi7iJGLPxfvxXw2er;
        }
        
        /// <summary>
        /// Looks up replacement values by field name and keeps the current field for any key that
        /// is missing, then applies them with the same copy-or-mutate rule as Update.
        /// </summary>
        protected override IVLObject __With__(IReadOnlyDictionary<string, object> values) {
            return __WITH__(CompilationHelper.GetValueOrExisting<TogEdge_P>(values, "__p_I8FJaMnvUziND4MVD4oiKA", ref __p_I8FJaMnvUziND4MVD4oiKA), CompilationHelper.GetValueOrExisting<MidiClockGenerator_C>(values, "__p_CIOWGyi7iJGLPxfvxXw2er", ref __p_CIOWGyi7iJGLPxfvxXw2er));
        }
        
        /// <summary>
        /// The same copy-or-mutate rule as the end of Update: mutate in a mutable context,
        /// otherwise copy only when a reference differs.
        /// </summary>
        internal MidiClockOut_P __WITH__(TogEdge_P togEdge, MidiClockGenerator_C clockGenerator) {
    
            var __result__ = this;
            if (this.__GetContext__().IsImmutable)
                {
                __result__ = this;
                if (!object.Equals(togEdge, this.__p_I8FJaMnvUziND4MVD4oiKA) || !object.Equals(clockGenerator, this.__p_CIOWGyi7iJGLPxfvxXw2er)) {
                    __result__ = new MidiClockOut_P(this);
                    __result__.__p_I8FJaMnvUziND4MVD4oiKA = togEdge;
                    __result__.__p_CIOWGyi7iJGLPxfvxXw2er = clockGenerator;
                }
            } 
            else 
            {
                this.__p_I8FJaMnvUziND4MVD4oiKA = togEdge;
                this.__p_CIOWGyi7iJGLPxfvxXw2er = clockGenerator;
            }
            return __result__;
        }
    
    	/// <summary>
    	/// Keys other than the two field names return null rather than throwing.
    	/// </summary>
    	protected override object __ReadProperty__(string key) {
            if (key == "__p_I8FJaMnvUziND4MVD4oiKA") {
                return __p_I8FJaMnvUziND4MVD4oiKA;
            }
            if (key == "__p_CIOWGyi7iJGLPxfvxXw2er") {
                return __p_CIOWGyi7iJGLPxfvxXw2er;
            }
            return null;
        }
    
        /// <summary>
        /// State kept between Update calls: the edge detector that watches the Play input.
        /// </summary>
        [Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "I8XLnCjtNqbWA8DQU5ttPE", Name = "TogEdge", IsManaged = true, IsAutoGenerated = true)]
        public TogEdge_P __p_I8FJaMnvUziND4MVD4oiKA;
        /// <summary>
        /// The clock generator whose transport state and tempo Update drives and whose messages it
        /// exposes.
        /// </summary>
        [Element(DocumentId = "JzJFIntts4AMlaOlsmHyRh", PersistentId = "CIETDod1iJLCQangsLq8hj", Name = "MidiClockGenerator", IsManaged = true, IsAutoGenerated = true)]
        public MidiClockGenerator_C __p_CIOWGyi7iJGLPxfvxXw2er;
    }
}
