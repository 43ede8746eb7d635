/*
 * Holds a resolved MIDI binding as an immutable record: the MIDI channel, message type and first
 * data value, the binding direction, a reactive channel with a flag saying whether it was found,
 * the binding model, and two flags. Create gives each call a fresh identity and __Create__ copies
 * every input onto the fields. CreateDefault builds one default instance through __CreateDefault__
 * and caches it. Split, Model_, Channel_ and IsDefault_ only read fields and return the same
 * instance. Changes go through __With__ and __WITH__, which return the instance itself when
 * nothing differs and otherwise a copy with the new values, so shown code writes fields only while
 * constructing or on a fresh copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Basics.Resources;
using VL.Lib.Basics.Video;
using VL.Lib.Collections;
using VL.Lib.IO;
using VL.Lib.Animation;
using VL.Core.Import;
using VL.Core.CompilerServices.Lifecycle;
using VL.Core.Reactive;
using VL.Lib.Reactive;
using VL.Lib.Basics.Imaging;
using _VL_Reactive_.Reactive.Binding_Ungeneric;
#pragma warning disable CS0169

namespace _VL_IO_Midi_.IO.Midi
{

/// <summary>
/// Pin group representing VL.IO.Midi.ResolvedBindingModel
/// </summary>
    [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="EUshfJsTgQuPUHwSPDaCZ3", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "ResolvedBindingModel")]
    [VL.Core.CompilerServices.NameAttribute ("ResolvedBindingModel")]
    [System.SerializableAttribute ()]
    public sealed class ResolvedBindingModel_R  : VL.Core.PatchedObject<ResolvedBindingModel_R> , System.IDisposable
    {
        /// <summary>
        /// Marks the default instance being built on the current thread. Because it is
        /// thread-static, a nested CreateDefault call on the same thread that reaches this type
        /// again sees it set and reports recursion instead of looping.
        /// </summary>
        [ThreadStaticAttribute()]
        static ResolvedBindingModel_R __instanceBeingConstructed__;
        
        
        /// <summary>
        /// Caches the default instance, filled by the first CreateDefault call and returned by
        /// later ones. Unlike the marker above, it is an ordinary static and is shared by all
        /// threads.
        /// </summary>
        static ResolvedBindingModel_R __DEFAULT__;
        
        /// <summary>
        /// Pin representing the IO attribute Got Created Via Node
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="RK6FQoxydcGPxN8KWzlfOz", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "Got Created Via Node")]
        public bool Got_Created_Via_Node;
        
        /// <summary>
        /// Pin representing the IO attribute Model
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="ONFuhFzOz6UMf9tihA6Qxs", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "Model")]
        public BindingModel_R Model;
        
        /// <summary>
        /// Pin representing the IO attribute Midi Channel
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="Kpfl12LS5qcLmH0r7yq68W", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "Midi Channel")]
        public int Midi_Channel;
        
        /// <summary>
        /// Pin representing the IO attribute Midi Message Type
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="Pjq9sXPeoEIN9WYVXrDi4L", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "Midi Message Type")]
        public VL.Lib.IO.Midi.ChannelMessageType Midi_Message_Type;
        
        /// <summary>
        /// Pin representing the IO attribute Midi Data1
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="EtO8GyQ3C0bMKNvydjWiwI", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "Midi Data1")]
        public int Midi_Data1;
        
        /// <summary>
        /// Pin representing the IO attribute Direction
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="O2DTmfkCIkbNE2fJ2ivGBo", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "Direction")]
        public VL.Core.Reactive.BindingType Direction;
        
        /// <summary>
        /// Pin representing the IO attribute Channel
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="PbWBpc9mznrNnMBGl5GfJG", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "Channel")]
        public VL.Lib.Reactive.IChannel Channel;
        
        /// <summary>
        /// Pin representing the IO attribute Channel Found
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="JaPhBHygcYNNX6EwdBb8M0", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "Channel Found")]
        public bool Channel_Found;
        
        /// <summary>
        /// Pin representing the IO attribute IsDefault
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="RwaqGG5oUo5QZqS22CstIe", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "IsDefault")]
        public bool IsDefault;
        
        /// <summary>
        /// Creates the pin group from the given pin values.
        /// </summary>
        [VL.Core.CompilerServices.CreateNewAttribute]
        [VL.AppServices.CompilerServices.ElementAttribute(PersistentId = "RcIgN47KAsDOz0n5sviaJu", Name = "Create", DocumentId="JzJFIntts4AMlaOlsmHyRh")]
        [return: VL.Core.Import.PinAttribute (IsState=true)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        static public ResolvedBindingModel_R Create ([VL.Core.Import.PinAttribute (Name="Node Context", Visibility=VL.Model.PinVisibility.Hidden)]VL.Core.NodeContext Node_Context, [VL.Core.Import.PinAttribute (Name="Midi Channel")]System.Int32 Midi_Channel_In, [VL.Core.Import.PinAttribute (Name="Midi Message Type")]VL.Lib.IO.Midi.ChannelMessageType Midi_Message_Type_In, [VL.Core.Import.PinAttribute (Name="Midi Data1")]System.Int32 Midi_Data1_In, [VL.Core.Import.PinAttribute (Name="Channel")]VL.Lib.Reactive.IChannel Channel_In, [VL.Core.Import.PinAttribute (Name="Direction")]VL.Core.Reactive.BindingType Direction_In, [VL.Core.Import.PinAttribute (Name="Channel Found")]System.Boolean Channel_Found_In, [VL.Core.Import.PinAttribute (Name="Got Created Via Node")]System.Boolean Got_Created_Via_Node_In, [VL.Core.Import.PinAttribute (Name="Model")]BindingModel_R Model_In, [VL.Core.Import.PinAttribute (Name="IsDefault")]System.Boolean IsDefault_In)
        {
            // The caller's context is replaced by one tagged with this type's document and element
            // ids and marked immutable, and that tagged context is what the constructor receives.
            Node_Context = Node_Context.WithDefinitionId("JzJFIntts4AMlaOlsmHyRh", "EUshfJsTgQuPUHwSPDaCZ3").WithIsImmutable(true);
            // Each call draws a new identity from PatchedObject.NewIdentity, so two Create calls
            // with equal inputs still produce distinct objects.
            ResolvedBindingModel_R node = new ResolvedBindingModel_R(Node_Context, PatchedObject.NewIdentity());
            // __Create__ writes all nine inputs onto the new node and returns that same node.
            return node.__Create__(Node_Context, Midi_Channel_In, Midi_Message_Type_In, Midi_Data1_In, Channel_In, Direction_In, Channel_Found_In, Got_Created_Via_Node_In, Model_In, IsDefault_In);
        }
        
        /// <summary>
        /// Defines how the <see cref="ResolvedBindingModel_R"/> pin group looks like when not connected to another node.
        /// </summary>
        [VL.Core.CompilerServices.CreateDefaultAttribute()]
        [return: VL.Core.Import.PinAttribute (IsState=true)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [VL.Core.Import.SmellAttribute(SymbolSmell.Internal)]
        [VL.AppServices.CompilerServices.ElementAttribute(Name = "CreateDefault")]
        static public ResolvedBindingModel_R CreateDefault()
        {
            // Holds the actual construction; the null-coalescing line at the end runs it only
            // while the cache is empty.
            ResolvedBindingModel_R __COMPUTE__()
            {
                // A non-null marker means this thread is already building the default, so the
                // nested request gets ReportRecursive's result for the half-built instance instead
                // of starting a second build.
                if (__instanceBeingConstructed__ != null)
                {
                    return VL.AppServices.CompilationHelper.ReportRecursive(__instanceBeingConstructed__);
                }
                
                try
                {
                    // The chained assignment stores the new instance both in the thread-static
                    // marker and in the local node before any field is set.
                    var node = __instanceBeingConstructed__ = new ResolvedBindingModel_R(VL.Core.NodeContext.CurrentRoot.WithDefinitionId("JzJFIntts4AMlaOlsmHyRh", "EUshfJsTgQuPUHwSPDaCZ3").WithIsImmutable(true), PatchedObject.NewIdentity());
                    return node.__CreateDefault__();
                }
                finally
                {
                    // Clearing the marker in finally also runs when __CreateDefault__ throws, so a
                    // later call on this thread is not taken for recursion.
                    __instanceBeingConstructed__ = null;
                }
            }
            // The first call computes and stores the default, and every later call returns that
            // stored object unchanged.
            return __DEFAULT__ ?? (__DEFAULT__ = __COMPUTE__());
        }
        
        /// <summary>
        /// Splits the pin group into its pins.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="LWGyoMCCO7wObftTUWNnmc", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "Split")]
        [return: VL.Core.Import.PinAttribute (Visibility=VL.Model.PinVisibility.Optional, IsState=true)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        public ResolvedBindingModel_R Split([VL.Core.Import.PinAttribute (Name="Midi Channel")]out System.Int32 Midi_Channel_Out, [VL.Core.Import.PinAttribute (Name="Midi Message Type")]out VL.Lib.IO.Midi.ChannelMessageType Midi_Message_Type_Out, [VL.Core.Import.PinAttribute (Name="Midi Data1")]out System.Int32 Midi_Data1_Out, [VL.Core.Import.PinAttribute (Name="Direction")]out VL.Core.Reactive.BindingType Direction_Out, [VL.Core.Import.PinAttribute (Name="Channel")]out VL.Lib.Reactive.IChannel Channel_Out, [VL.Core.Import.PinAttribute (Name="Got Created Via Node")]out System.Boolean Got_Created_Via_Node_Out, [VL.Core.Import.PinAttribute (Name="Model")]out BindingModel_R Model_Out)
        {
            // Split copies seven fields to its out pins and leaves out Channel_Found and
            // IsDefault, which are read through Channel_ and IsDefault_ instead.
            var midiChannel = Midi_Channel;
            var midiMessageType = Midi_Message_Type;
            var midiData1 = Midi_Data1;
            var direction = Direction;
            var channel = Channel;
            var gotCreatedViaNode = Got_Created_Via_Node;
            var model = Model;
            
            Midi_Channel_Out = midiChannel;
            Midi_Message_Type_Out = midiMessageType;
            Midi_Data1_Out = midiData1;
            Direction_Out = direction;
            Channel_Out = channel;
            Got_Created_Via_Node_Out = gotCreatedViaNode;
            Model_Out = model;
            
            // The instance comes back unchanged, so a caller can keep chaining calls on it.
            return this;
        }
        
        /// <summary>
        /// Pin representing the IO attribute Model
        /// </summary>
        [VL.Core.CompilerServices.NameAttribute("Model")]
        [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="AiLpR2SvrUaPhTBYgyLvmb", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "Model")]
        [return: VL.Core.Import.PinAttribute (Visibility=VL.Model.PinVisibility.Optional, IsState=true)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        public ResolvedBindingModel_R Model_([VL.Core.Import.PinAttribute (Name="Model")]out BindingModel_R Model_Out)
        {
            // The trailing underscore keeps the method apart from the field of the same name;
            // NameAttribute shows it as Model.
            var model = Model;
            
            Model_Out = model;
            
            return this;
        }
        
        /// <summary>
        /// Returns the channel and whether it was found.
        /// </summary>
        [VL.Core.CompilerServices.NameAttribute("Channel")]
        [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="RU0Z5lRFP56Oqx7mjFNRW3", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "Channel")]
        [return: VL.Core.Import.PinAttribute (IsState=true)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        public ResolvedBindingModel_R Channel_([VL.Core.Import.PinAttribute (Name="Channel Found")]out System.Boolean Channel_Found_Out, [VL.Core.Import.PinAttribute (Name="Channel")]out VL.Lib.Reactive.IChannel Channel_Out)
        {
            // Both values are read as stored by __Create__ or __WITH__; nothing here ties
            // Channel_Found to whether Channel is null.
            var channelFound = Channel_Found;
            var channel = Channel;
            
            Channel_Found_Out = channelFound;
            Channel_Out = channel;
            
            return this;
        }
        
        /// <summary>
        /// Pin representing the IO attribute IsDefault
        /// </summary>
        [VL.Core.CompilerServices.NameAttribute("IsDefault")]
        [VL.AppServices.CompilerServices.ElementAttribute (PersistentId ="UYuftsRfVv2MXICcqJAVFR", DocumentId ="JzJFIntts4AMlaOlsmHyRh", Name = "IsDefault")]
        [return: VL.Core.Import.PinAttribute (Visibility=VL.Model.PinVisibility.Optional, IsState=true)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        public ResolvedBindingModel_R IsDefault_([VL.Core.Import.PinAttribute (Name="IsDefault")]out System.Boolean IsDefault_Out)
        {
            // Returns the stored flag as is, with no computation.
            var isDefault = IsDefault;
            
            IsDefault_Out = isDefault;
            
            return this;
        }
        
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        public _VL_IO_Midi_.IO.Midi.ResolvedBindingModel_R __Create__([VL.Core.Import.PinAttribute (Name="Node Context", Visibility=VL.Model.PinVisibility.Hidden)]VL.Core.NodeContext Node_Context, [VL.Core.Import.PinAttribute (Name="Midi Channel")]System.Int32 Midi_Channel_In, [VL.Core.Import.PinAttribute (Name="Midi Message Type")]VL.Lib.IO.Midi.ChannelMessageType Midi_Message_Type_In, [VL.Core.Import.PinAttribute (Name="Midi Data1")]System.Int32 Midi_Data1_In, [VL.Core.Import.PinAttribute (Name="Channel")]VL.Lib.Reactive.IChannel Channel_In, [VL.Core.Import.PinAttribute (Name="Direction")]VL.Core.Reactive.BindingType Direction_In, [VL.Core.Import.PinAttribute (Name="Channel Found")]System.Boolean Channel_Found_In, [VL.Core.Import.PinAttribute (Name="Got Created Via Node")]System.Boolean Got_Created_Via_Node_In, [VL.Core.Import.PinAttribute (Name="Model")]BindingModel_R Model_In, [VL.Core.Import.PinAttribute (Name="IsDefault")]System.Boolean IsDefault_In)
        {
            // EnsureSufficientExecutionStack throws InsufficientExecutionStackException when
            // little stack is left, so deeply nested creation fails with that exception rather
            // than overflowing the stack.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            var __result__ = this;
            // Values are stored exactly as given, with no range check: a Midi_Channel of 20 or a
            // negative Midi_Data1 is kept unchanged.
            Midi_Channel = Midi_Channel_In;
            Midi_Message_Type = Midi_Message_Type_In;
            Midi_Data1 = Midi_Data1_In;
            Channel = Channel_In;
            Direction = Direction_In;
            Channel_Found = Channel_Found_In;
            Got_Created_Via_Node = Got_Created_Via_Node_In;
            Model = Model_In;
            IsDefault = IsDefault_In;
            return __result__;
        }
        
        [return: VL.Core.Import.PinAttribute(IsState = true)]
        [VL.Core.Import.SmellAttribute(SymbolSmell.Internal)]
        public _VL_IO_Midi_.IO.Midi.ResolvedBindingModel_R __CreateDefault__()
        {
            var __result__ = this;
            // Booleans become false, integers 0 and the two enums their zero value. Model and
            // Channel instead take their own types' CreateDefault results rather than being left
            // null.
            Got_Created_Via_Node = default;
            Model = BindingModel_R.CreateDefault();
            Midi_Channel = default;
            Midi_Message_Type = default;
            Midi_Data1 = default;
            Direction = default;
            // The channel default comes from the untyped channel operations, so the default
            // instance holds that object, not a channel found through any lookup.
            Channel = _VL_Reactive_.Reactive.Channel_Ungeneric._Operations_.CreateDefault();
            Channel_Found = default;
            IsDefault = default;
            return __result__;
        }
        
        /// <summary>
        /// Nothing is released here: Model and Channel stay referenced and are not disposed by this
        /// method.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// The explicit interface call wraps the public Dispose in the frame returned by
        /// MakeCurrentIfNone, and the using block disposes that frame once Dispose returns.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            using (var appHostFrame = __GetAppHost__().MakeCurrentIfNone())
                Dispose();
        }
        
        /// <summary>
        /// Leaves every field at its CLR default, including null for Model and Channel, and does
        /// not pass through Create, CreateDefault or the context-taking base constructor.
        /// </summary>
        public ResolvedBindingModel_R() {}
        
        #region PatchedObject
        /// <summary>
        /// Create and CreateDefault use this constructor; the fields stay at their CLR defaults
        /// until __Create__ or __CreateDefault__ fills them.
        /// </summary>
        public ResolvedBindingModel_R(NodeContext context, uint identity) : base(context, identity)
        {
        }
        
        /// <summary>
        /// Makes a shallow copy: Model and Channel references are shared with other rather than
        /// cloned, and __WITH__ overwrites all nine fields right after calling it.
        /// </summary>
        public ResolvedBindingModel_R(ResolvedBindingModel_R other) : base(other)
        {
            Got_Created_Via_Node = other.Got_Created_Via_Node;
            Model = other.Model;
            Midi_Channel = other.Midi_Channel;
            Midi_Message_Type = other.Midi_Message_Type;
            Midi_Data1 = other.Midi_Data1;
            Direction = other.Direction;
            Channel = other.Channel;
            Channel_Found = other.Channel_Found;
            IsDefault = other.IsDefault;
        }
        
        /// <summary>
        /// Each field is looked up in values under its exact field name, such as "Midi_Channel"
        /// rather than the pin name "Midi Channel", with the current field passed by ref. The nine
        /// results go to __WITH__ in the order of its parameters.
        /// </summary>
        protected override IVLObject __With__(System.Collections.Generic.IReadOnlyDictionary<string, object> values)
        {
            return __WITH__(VL.AppServices.CompilationHelper.GetValueOrExisting(values, "Got_Created_Via_Node", ref Got_Created_Via_Node), VL.AppServices.CompilationHelper.GetValueOrExisting(values, "Model", ref Model), VL.AppServices.CompilationHelper.GetValueOrExisting(values, "Midi_Channel", ref Midi_Channel), VL.AppServices.CompilationHelper.GetValueOrExisting(values, "Midi_Message_Type", ref Midi_Message_Type), VL.AppServices.CompilationHelper.GetValueOrExisting(values, "Midi_Data1", ref Midi_Data1), VL.AppServices.CompilationHelper.GetValueOrExisting(values, "Direction", ref Direction), VL.AppServices.CompilationHelper.GetValueOrExisting(values, "Channel", ref Channel), VL.AppServices.CompilationHelper.GetValueOrExisting(values, "Channel_Found", ref Channel_Found), VL.AppServices.CompilationHelper.GetValueOrExisting(values, "IsDefault", ref IsDefault));
        }
        
        internal ResolvedBindingModel_R __WITH__(System.Boolean Got_Created_Via_Node, BindingModel_R Model, System.Int32 Midi_Channel, VL.Lib.IO.Midi.ChannelMessageType Midi_Message_Type, System.Int32 Midi_Data1, VL.Core.Reactive.BindingType Direction, VL.Lib.Reactive.IChannel Channel, System.Boolean Channel_Found, System.Boolean IsDefault)
        {
            // If all nine arguments equal the current fields, the instance itself is returned and
            // no copy is made. Model and Channel are compared with object.Equals, which falls back
            // to reference identity unless their types override it, and the two enums use the
            // default comparer. For example, passing Midi_Channel 3 to an instance already holding
            // 3, with everything else equal, returns the same object, while passing 4 returns a
            // new one.
            var result = this;
            if (
                Got_Created_Via_Node == this.Got_Created_Via_Node &&
                object.Equals(Model, this.Model) &&
                Midi_Channel == this.Midi_Channel &&
                EqualityComparer<VL.Lib.IO.Midi.ChannelMessageType>.Default.Equals(Midi_Message_Type, this.Midi_Message_Type) &&
                Midi_Data1 == this.Midi_Data1 &&
                EqualityComparer<VL.Core.Reactive.BindingType>.Default.Equals(Direction, this.Direction) &&
                object.Equals(Channel, this.Channel) &&
                Channel_Found == this.Channel_Found &&
                IsDefault == this.IsDefault
                )
                return result;
            
            // Changes land on a copy and the original keeps its values, which preserves the
            // immutability the context was marked with in Create.
            result = new ResolvedBindingModel_R(this);
            result.Got_Created_Via_Node = Got_Created_Via_Node;
            result.Model = Model;
            result.Midi_Channel = Midi_Channel;
            result.Midi_Message_Type = Midi_Message_Type;
            result.Midi_Data1 = Midi_Data1;
            result.Direction = Direction;
            result.Channel = Channel;
            result.Channel_Found = Channel_Found;
            result.IsDefault = IsDefault;
            return result;
        }
        
        /// <summary>
        /// Keys are compared as case-sensitive field names, so "midi_channel" or the pin name "Midi
        /// Channel" match nothing.
        /// </summary>
        protected override object __ReadProperty__(string key)
        {
            if (key == "Got_Created_Via_Node")
                return Got_Created_Via_Node;
            if (key == "Model")
                return Model;
            if (key == "Midi_Channel")
                return Midi_Channel;
            if (key == "Midi_Message_Type")
                return Midi_Message_Type;
            if (key == "Midi_Data1")
                return Midi_Data1;
            if (key == "Direction")
                return Direction;
            if (key == "Channel")
                return Channel;
            if (key == "Channel_Found")
                return Channel_Found;
            if (key == "IsDefault")
                return IsDefault;
            // An unknown key returns null instead of throwing, so callers cannot tell a missing
            // key from a field that holds null.
            return default;
        }
        #endregion
    }
}
