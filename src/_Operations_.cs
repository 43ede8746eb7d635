/*
 * Converts between raw integer values received or sent as MIDI and the value types of VL channels
 * (float, int, byte and bool), in both directions. Each receive wrapper passes an int and its
 * maximum to optionallyMapOnReceive. That method resolves a min and a max from the channel's
 * attributes, falling back to the bounds stored for that wrapper. When both resolve, it maps and
 * clamps 0..maximum onto min..max; otherwise the input passes through unchanged. The send wrappers
 * run the reverse path through optionallyMapOnSend, mapping min..max onto 0..maximum before
 * narrowing to a byte. Only the public static fields at the end persist between calls.
 */
namespace _VL_IO_Midi_.IO.Midi
{
    using System;
    using System.Reactive;
    using System.Reactive.Subjects;
    using System.Reactive.Linq;
    using System.Reactive.Disposables;
    using Microsoft.Extensions.Logging;
    using VL.Core;
    
    
    /// <summary>
    /// All members are static. The public static fields at the bottom are the only shared state,
    /// and reassigning one changes every later call of the wrapper that reads it.
    /// </summary>
    public static class _Operations_
    {
        /// <summary>
        /// Maps an incoming raw value into the channel's value range. Channel min/max attributes
        /// win over the fallbacks, and a range is used only when both a min and a max resolve from
        /// either source.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="GVEH8mg7jLjNF5V18ivbcG", Name = "optionallyMapOnReceive")]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Internal)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        public static void optionallyMapOnReceive([VL.Core.Import.PinAttribute(Name = "Input")] int Input_In, [VL.Core.Import.PinAttribute(Name = "Input Maximum")] int Input_Maximum_In, [VL.Core.Import.PinAttribute(Name = "Channel")] VL.Lib.Reactive.IChannel Channel_In, [VL.Core.Import.PinAttribute(Name = "Fallback Min")] VL.Core.Optional<float> Fallback_Min_In, [VL.Core.Import.PinAttribute(Name = "Fallback Max")] VL.Core.Optional<float> Fallback_Max_In, [VL.Core.Import.PinAttribute(Name = "Output")] out float Output_Out)
        {
            // The int is widened to float so MapClamp and the pass-through branch both work in
            // float.
            float input = Input_In;
            // GetMin returns an Optional that is empty when the channel carries no min attribute;
            // GetMax below works the same way for the max.
            VL.Core.Optional<float> channelMin = VL.Core.EditorAttributes.AttributeHelpers.GetMin<float>(Channel_In);
            bool hasChannelMin = channelMin.HasValue;
            bool hasFallbackMin = Fallback_Min_In.HasValue;
            // A min is available if either the channel or the fallback supplies one; the same rule
            // is applied to the max below.
            bool hasMin;_CoreLibBasics_.Primitive.Boolean._Operations_.OR(hasChannelMin, hasFallbackMin, out hasMin);
            VL.Core.Optional<float> channelMax = VL.Core.EditorAttributes.AttributeHelpers.GetMax<float>(Channel_In);
            bool hasChannelMax = channelMax.HasValue;
            bool hasFallbackMax = Fallback_Max_In.HasValue;
            bool hasMax;_CoreLibBasics_.Primitive.Boolean._Operations_.OR(hasChannelMax, hasFallbackMax, out hasMax);
            // Both bounds are needed. A channel with only a min and no fallback max gets no
            // mapping at all.
            bool hasRange;_CoreLibBasics_.Primitive.Boolean._Operations_.AND(hasMin, hasMax, out hasRange);
            float inputMaximum = Input_Maximum_In;
            // The pass-through branch keeps the raw number, so a channel without bounds receives
            // 0..maximum as is.
            float output;if(hasRange)
            {
                // The channel's min is chosen when it has one, otherwise the fallback. Since
                // hasMin is true here, the chosen Optional holds a value, so the .Value read below
                // cannot hit an empty Optional.
                VL.Core.Optional<float> resolvedMin;_CoreLibBasics_.Control._Operations_.Switch_Boolean<VL.Core.Optional<float>>(hasChannelMin, Fallback_Min_In, channelMin, out resolvedMin);
                float min = resolvedMin.Value;
                VL.Core.Optional<float> resolvedMax;_CoreLibBasics_.Control._Operations_.Switch_Boolean<VL.Core.Optional<float>>(hasChannelMax, Fallback_Max_In, channelMax, out resolvedMax);
                float max = resolvedMax.Value;
                // Maps 0..inputMaximum onto min..max and clamps to that range. For example, input
                // 64 with inputMaximum 127 and range 0..1 gives 64/127 ≈ 0.504, and input 200 is
                // clamped to 1.
                float mapped;_CoreLibBasics_.Math.Ranges.Generic._Operations_.MapClamp<float, __AdaptiveImplementations__JzJFIntts4AMlaOlsmHyRh>(input, 0F, inputMaximum, min, max, out mapped);
                output = mapped;
            } else
            {
                // No range resolved, so the raw value is returned as a float, e.g. 64 stays 64.
                output = input;
            }
            Output_Out = output;
        }
        
        /// <summary>
        /// Float channel receive path. Both fallback bounds come from the static fields, so a
        /// channel without min/max attributes can still be mapped using those stored bounds.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="BwSyHyXXGtPOrQa1sKBHAO", Name = "receiveMIDI (Float32)")]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Internal)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        [VL.Core.CompilerServices.NameAttribute("receiveMIDI (Float32)")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static void receiveMIDI_Float32([VL.Core.Import.PinAttribute(Name = "Input")] int Input_In, [VL.Core.Import.PinAttribute(Name = "Input Maximum")] int Input_Maximum_In, [VL.Core.Import.PinAttribute(Name = "Channel")] VL.Lib.Reactive.IChannel Channel_In, [VL.Core.Import.PinAttribute(Name = "Output")] out float Output_Out)
        {
            // These fields are read on each call, so changing them affects every later receive
            // through this wrapper.
            VL.Core.Optional<float> fallbackMin = __v_TuavMHycLBEMsDtdfo9nYE;
            VL.Core.Optional<float> fallbackMax = __v_Ep5ruIQho4lOoyXJSA1K39;
            optionallyMapOnReceive(Input_In, Input_Maximum_In, Channel_In, fallbackMin, fallbackMax, out float mapped);
            Output_Out = mapped;
        }
        
        /// <summary>
        /// Int channel receive path. It passes only a fallback min, so the max has to come from the
        /// channel unless the default Optional reports a value.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="V7l5uPQWeNzMc0316J9Hxg", Name = "receiveMIDI (Integer32)")]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Internal)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        [VL.Core.CompilerServices.NameAttribute("receiveMIDI (Integer32)")]
        public static void receiveMIDI_Integer32([VL.Core.Import.PinAttribute(Name = "Input")] int Input_In, [VL.Core.Import.PinAttribute(Name = "Input Maximum")] int Input_Maximum_In, [VL.Core.Import.PinAttribute(Name = "Channel")] VL.Lib.Reactive.IChannel Channel_In, [VL.Core.Import.PinAttribute(Name = "Output")] out int Output_Out)
        {
            VL.Core.Optional<float> fallbackMin = __v_Hpn48meoepCQVceCZFFFm0;
            // The default argument leaves the fallback max at the Optional type's default value.
            optionallyMapOnReceive(Input_In, Input_Maximum_In, Channel_In, fallbackMin, default, out float mapped);
            // The mapped float is converted back to int. In the pass-through case the value was an
            // int already, so it returns unchanged.
            _CoreLibBasics_.Primitive.Float32._Operations_.ToInt32(mapped, out int mappedInteger);
            Output_Out = mappedInteger;
        }
        
        /// <summary>
        /// Inverse of optionallyMapOnReceive. A value in the channel's min..max range is mapped and
        /// clamped into 0..Output_Maximum_In, with the same rules for choosing between channel and
        /// fallback bounds.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="Q92fnOorysqQNrAuG5NW3k", Name = "optionallyMapOnSend")]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Internal)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        public static void optionallyMapOnSend([VL.Core.Import.PinAttribute(Name = "Input")] float Input_In, [VL.Core.Import.PinAttribute(Name = "Output Maximum")] int Output_Maximum_In, [VL.Core.Import.PinAttribute(Name = "Channel")] VL.Lib.Reactive.IChannel Channel_In, [VL.Core.Import.PinAttribute(Name = "Fallback Min")] VL.Core.Optional<float> Fallback_Min_In, [VL.Core.Import.PinAttribute(Name = "Fallback Max")] VL.Core.Optional<float> Fallback_Max_In, [VL.Core.Import.PinAttribute(Name = "Output")] out float Output_Out)
        {
            VL.Core.Optional<float> channelMin = VL.Core.EditorAttributes.AttributeHelpers.GetMin<float>(Channel_In);
            bool hasChannelMin = channelMin.HasValue;
            bool hasFallbackMin = Fallback_Min_In.HasValue;
            bool hasMin;_CoreLibBasics_.Primitive.Boolean._Operations_.OR(hasChannelMin, hasFallbackMin, out hasMin);
            VL.Core.Optional<float> channelMax = VL.Core.EditorAttributes.AttributeHelpers.GetMax<float>(Channel_In);
            bool hasChannelMax = channelMax.HasValue;
            bool hasFallbackMax = Fallback_Max_In.HasValue;
            bool hasMax;_CoreLibBasics_.Primitive.Boolean._Operations_.OR(hasChannelMax, hasFallbackMax, out hasMax);
            bool hasRange;_CoreLibBasics_.Primitive.Boolean._Operations_.AND(hasMin, hasMax, out hasRange);
            // Widened to float because it serves as the upper output bound of the float MapClamp.
            float outputMaximum = Output_Maximum_In;
            float output;if(hasRange)
            {
                // Prefers the channel's bound over the fallback, as on the receive side. hasRange
                // guarantees that both .Value reads find a value.
                VL.Core.Optional<float> resolvedMin;_CoreLibBasics_.Control._Operations_.Switch_Boolean<VL.Core.Optional<float>>(hasChannelMin, Fallback_Min_In, channelMin, out resolvedMin);
                float min = resolvedMin.Value;
                VL.Core.Optional<float> resolvedMax;_CoreLibBasics_.Control._Operations_.Switch_Boolean<VL.Core.Optional<float>>(hasChannelMax, Fallback_Max_In, channelMax, out resolvedMax);
                float max = resolvedMax.Value;
                // The argument order is the reverse of the receive side: min..max is the source
                // range and 0..outputMaximum the target. For example, 0.5 in 0..1 with
                // outputMaximum 127 gives 63.5, and values outside min..max are clamped to 0 or
                // 127.
                float mapped;_CoreLibBasics_.Math.Ranges.Generic._Operations_.MapClamp<float, __AdaptiveImplementations__JzJFIntts4AMlaOlsmHyRh>(Input_In, min, max, 0F, outputMaximum, out mapped);
                output = mapped;
            } else
            {
                // With no range, the channel value is sent unscaled and only narrowed to a byte by
                // the caller.
                output = Input_In;
            }
            Output_Out = output;
        }
        
        /// <summary>
        /// Float channel send path with both fallback bounds, ending in a byte for the outgoing
        /// message.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="HZ6BveDsleeLNyoLdQcP7o", Name = "sendMIDI (Float32)")]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Internal)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        [VL.Core.CompilerServices.NameAttribute("sendMIDI (Float32)")]
        public static void sendMIDI_Float32([VL.Core.Import.PinAttribute(Name = "Input")] float Input_In, [VL.Core.Import.PinAttribute(Name = "Output Maximum")] int Output_Maximum_In, [VL.Core.Import.PinAttribute(Name = "Channel")] VL.Lib.Reactive.IChannel Channel_In, [VL.Core.Import.PinAttribute(Name = "Output")] out byte Output_Out)
        {
            VL.Core.Optional<float> fallbackMin = __v_Qu3uYjd1aAeN6RCKPc7pgT;
            VL.Core.Optional<float> fallbackMax = __v_DX3rvxGCNKxOc0duJvOxOn;
            optionallyMapOnSend(Input_In, Output_Maximum_In, Channel_In, fallbackMin, fallbackMax, out float mapped);
            // The float result is narrowed to a byte, the type every send wrapper returns.
            _CoreLibBasics_.Primitive.Float32._Operations_.ToByte(mapped, out byte mappedByte);
            Output_Out = mappedByte;
        }
        
        /// <summary>
        /// Int channel send path. The int is widened to float first because optionallyMapOnSend
        /// works only in float.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="FKIUfdDSOR2LzdVTH9JTTW", Name = "sendMIDI (Integer32)")]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Internal)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        [VL.Core.CompilerServices.NameAttribute("sendMIDI (Integer32)")]
        public static void sendMIDI_Integer32([VL.Core.Import.PinAttribute(Name = "Input")] int Input_In, [VL.Core.Import.PinAttribute(Name = "Output Maximum")] int Output_Maximum_In, [VL.Core.Import.PinAttribute(Name = "Channel")] VL.Lib.Reactive.IChannel Channel_In, [VL.Core.Import.PinAttribute(Name = "Output")] out byte Output_Out)
        {
            _CoreLibBasics_.Primitive.Integer32._Operations_.ToFloat32(Input_In, out float inputAsFloat);
            VL.Core.Optional<float> fallbackMin = __v_VBncp810B00PB2ftje3X9x;
            // As on the int receive path, only a fallback min is given, so a mapping needs a max
            // from the channel.
            optionallyMapOnSend(inputAsFloat, Output_Maximum_In, Channel_In, fallbackMin, default, out float mapped);
            _CoreLibBasics_.Primitive.Float32._Operations_.ToByte(mapped, out byte mappedByte);
            Output_Out = mappedByte;
        }
        
        /// <summary>
        /// Byte channel receive path. It follows the same fallback rules as the int variant and
        /// differs only in the final narrowing.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="M044MduKDyxPJY13zkyv8E", Name = "receiveMIDI (Byte)")]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Internal)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        [VL.Core.CompilerServices.NameAttribute("receiveMIDI (Byte)")]
        public static void receiveMIDI_Byte([VL.Core.Import.PinAttribute(Name = "Input")] int Input_In, [VL.Core.Import.PinAttribute(Name = "Input Maximum")] int Input_Maximum_In, [VL.Core.Import.PinAttribute(Name = "Channel")] VL.Lib.Reactive.IChannel Channel_In, [VL.Core.Import.PinAttribute(Name = "Output")] out byte Output_Out)
        {
            VL.Core.Optional<float> fallbackMin = __v_G2sgl8F5bXFLK5sMGi8bqV;
            // The fallback max is the default Optional, so the range depends on the channel's max
            // attribute.
            optionallyMapOnReceive(Input_In, Input_Maximum_In, Channel_In, fallbackMin, default, out float mapped);
            // The float result becomes a byte. The clamped mapping keeps the value inside min..max
            // when a range resolved.
            _CoreLibBasics_.Primitive.Float32._Operations_.ToByte(mapped, out byte mappedByte);
            Output_Out = mappedByte;
        }
        
        /// <summary>
        /// Byte channel send path. The byte is widened to float so it can go through the shared
        /// send mapping.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="FmjtJuB0x2COnEsKQNTEtz", Name = "sendMIDI (Byte)")]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Internal)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        [VL.Core.CompilerServices.NameAttribute("sendMIDI (Byte)")]
        public static void sendMIDI_Byte([VL.Core.Import.PinAttribute(Name = "Input")] byte Input_In, [VL.Core.Import.PinAttribute(Name = "Output Maximum")] int Output_Maximum_In, [VL.Core.Import.PinAttribute(Name = "Channel")] VL.Lib.Reactive.IChannel Channel_In, [VL.Core.Import.PinAttribute(Name = "Output")] out byte Output_Out)
        {
            _CoreLibBasics_.Primitive.Byte._Operations_.ToFloat32(Input_In, out float inputAsFloat);
            VL.Core.Optional<float> fallbackMin = __v_UYlC3CW64FdPcGiYG7W2Ib;
            // Only a fallback min is supplied here too, so scaling happens when the channel
            // provides a max.
            optionallyMapOnSend(inputAsFloat, Output_Maximum_In, Channel_In, fallbackMin, default, out float mapped);
            _CoreLibBasics_.Primitive.Float32._Operations_.ToByte(mapped, out byte mappedByte);
            Output_Out = mappedByte;
        }
        
        /// <summary>
        /// Bool channel receive path. It maps the raw value into a range and then thresholds the
        /// result, so a raw value counts as on once it maps above the threshold field.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="LDwkHgOCCPSMoah4KD5C9x", Name = "receiveMIDI (Boolean)")]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Internal)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        [VL.Core.CompilerServices.NameAttribute("receiveMIDI (Boolean)")]
        public static void receiveMIDI_Boolean([VL.Core.Import.PinAttribute(Name = "Input")] int Input_In, [VL.Core.Import.PinAttribute(Name = "Input Maximum")] int Input_Maximum_In, [VL.Core.Import.PinAttribute(Name = "Channel")] VL.Lib.Reactive.IChannel Channel_In, [VL.Core.Import.PinAttribute(Name = "Output")] out bool Output_Out)
        {
            VL.Core.Optional<float> fallbackMin = __v_TSqIPEeIs0eMHi6MUnhOO8;
            VL.Core.Optional<float> fallbackMax = __v_Igty3iZVd7fLJmwfm0jpvH;
            optionallyMapOnReceive(Input_In, Input_Maximum_In, Channel_In, fallbackMin, fallbackMax, out float mapped);
            // Read from a shared static field on each call, so changing it shifts the on/off point
            // for every boolean receive.
            float threshold = __slot_Ghp5J0hOlomOmHDb5g5V7L;
            // The comparison is strict. With inputMaximum 127 and a resolved range of 0..1, raw 64
            // maps to ≈0.504 and gives true, while 63 maps to ≈0.496 and gives false.
            _CoreLibBasics_.Primitive.Float32._Operations_.OperatorGreater(mapped, threshold, out bool aboveThreshold);
            Output_Out = aboveThreshold;
        }
        
        /// <summary>
        /// Bool channel send path. The byte returned is either 0 or Output_Maximum_In, chosen by
        /// the input flag.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="DRcQ7rSZfxzML6yymviqbU", Name = "sendMIDI (Boolean)")]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Internal)]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        [VL.Core.CompilerServices.NameAttribute("sendMIDI (Boolean)")]
        public static void sendMIDI_Boolean([VL.Core.Import.PinAttribute(Name = "Input")] bool Input_In, [VL.Core.Import.PinAttribute(Name = "Output Maximum")] int Output_Maximum_In, [VL.Core.Import.PinAttribute(Name = "Channel")] VL.Lib.Reactive.IChannel Channel_In, [VL.Core.Import.PinAttribute(Name = "Output")] out byte Output_Out)
        {
            // The flag is converted to float so it can be passed to the shared send mapping.
            _CoreLibBasics_.Primitive.Boolean._Operations_.ToFloat32(Input_In, out float inputAsFloat);
            VL.Core.Optional<float> fallbackMin = __v_SVb2QKM8DGpMhLz7aQS5ih;
            optionallyMapOnSend(inputAsFloat, Output_Maximum_In, Channel_In, fallbackMin, default, out float mapped);
            // Convert.ToInt32 on a bool yields 0 for false and 1 for true, which is the index into
            // the two-element spread below.
            int index = System.Convert.ToInt32(Input_In);
            // The builder is created with a capacity of two, for the off and on values.
            VL.Core.Utils.CollectionBuilders.SpreadBuilder<int> builder = VL.Core.Utils.CollectionBuilders.GetBuilder<int>(default, 2);
            // Index 0, selected for false, is the off value.
            builder.Add(0);
            // Index 1, selected for true, is the full output maximum, e.g. true with
            // Output_Maximum_In 127 gives 127.
            builder.Add(Output_Maximum_In);
            VL.Lib.Collections.Spread<int> offOnValues = builder.Commit();
            // Selects the element at the bool-derived index, so only positions 0 and 1 are ever
            // requested.
            _CoreLibBasics_.Control._Operations_.Switch<int, __AdaptiveImplementations__JzJFIntts4AMlaOlsmHyRh>(index, offOnValues, out int selected);
            // The selected int is narrowed to the byte that is sent.
            _CoreLibBasics_.Primitive.Integer32._Operations_.ToByte(selected, out byte selectedByte);
            Output_Out = selectedByte;
        }

        
        /// <summary>
        /// Fallback min for receiveMIDI (Float32), deserialized once from the stored text "0" when
        /// the class initializes. The similar fields below each belong to one wrapper and are read
        /// on every call.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="TuavMHycLBEMsDtdfo9nYE", Name = "Fallback Min", IsAutoGenerated = true)]
        public static VL.Core.Optional<float> __v_TuavMHycLBEMsDtdfo9nYE = VL.AppServices.CompilationHelper.Deserialize<VL.Core.Optional<float>>("0", false, "JzJFIntts4AMlaOlsmHyRh", "TuavMHycLBEMsDtdfo9nYE");
        
        /// <summary>
        /// Fallback max for receiveMIDI (Float32), deserialized from the stored text "1".
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="Ep5ruIQho4lOoyXJSA1K39", Name = "Fallback Max", IsAutoGenerated = true)]
        public static VL.Core.Optional<float> __v_Ep5ruIQho4lOoyXJSA1K39 = VL.AppServices.CompilationHelper.Deserialize<VL.Core.Optional<float>>("1", false, "JzJFIntts4AMlaOlsmHyRh", "Ep5ruIQho4lOoyXJSA1K39");
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="Hpn48meoepCQVceCZFFFm0", Name = "Fallback Min", IsAutoGenerated = true)]
        public static VL.Core.Optional<float> __v_Hpn48meoepCQVceCZFFFm0 = VL.AppServices.CompilationHelper.Deserialize<VL.Core.Optional<float>>("0", false, "JzJFIntts4AMlaOlsmHyRh", "Hpn48meoepCQVceCZFFFm0");
        
        /// <summary>
        /// Fallback min for sendMIDI (Float32). It pairs with the next field to give that wrapper
        /// both bounds.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="Qu3uYjd1aAeN6RCKPc7pgT", Name = "Fallback Min", IsAutoGenerated = true)]
        public static VL.Core.Optional<float> __v_Qu3uYjd1aAeN6RCKPc7pgT = VL.AppServices.CompilationHelper.Deserialize<VL.Core.Optional<float>>("0", false, "JzJFIntts4AMlaOlsmHyRh", "Qu3uYjd1aAeN6RCKPc7pgT");
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="DX3rvxGCNKxOc0duJvOxOn", Name = "Fallback Max", IsAutoGenerated = true)]
        public static VL.Core.Optional<float> __v_DX3rvxGCNKxOc0duJvOxOn = VL.AppServices.CompilationHelper.Deserialize<VL.Core.Optional<float>>("1", false, "JzJFIntts4AMlaOlsmHyRh", "DX3rvxGCNKxOc0duJvOxOn");
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="VBncp810B00PB2ftje3X9x", Name = "Fallback Min", IsAutoGenerated = true)]
        public static VL.Core.Optional<float> __v_VBncp810B00PB2ftje3X9x = VL.AppServices.CompilationHelper.Deserialize<VL.Core.Optional<float>>("0", false, "JzJFIntts4AMlaOlsmHyRh", "VBncp810B00PB2ftje3X9x");
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="G2sgl8F5bXFLK5sMGi8bqV", Name = "Fallback Min", IsAutoGenerated = true)]
        public static VL.Core.Optional<float> __v_G2sgl8F5bXFLK5sMGi8bqV = VL.AppServices.CompilationHelper.Deserialize<VL.Core.Optional<float>>("0", false, "JzJFIntts4AMlaOlsmHyRh", "G2sgl8F5bXFLK5sMGi8bqV");
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="UYlC3CW64FdPcGiYG7W2Ib", Name = "Fallback Min", IsAutoGenerated = true)]
        public static VL.Core.Optional<float> __v_UYlC3CW64FdPcGiYG7W2Ib = VL.AppServices.CompilationHelper.Deserialize<VL.Core.Optional<float>>("0", false, "JzJFIntts4AMlaOlsmHyRh", "UYlC3CW64FdPcGiYG7W2Ib");
        
        /// <summary>
        /// Threshold for receiveMIDI (Boolean), 0.5. A mapped value must be strictly greater than
        /// this to count as true.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="Ghp5J0hOlomOmHDb5g5V7L", Name = "__slot_Ghp5J0hOlomOmHDb5g5V7L", IsAutoGenerated = true)]
        public static float __slot_Ghp5J0hOlomOmHDb5g5V7L = 5E-1F;
        
        /// <summary>
        /// Fallback min for receiveMIDI (Boolean). Together with the next field it gives that
        /// wrapper a full range even when the channel carries no attributes.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="TSqIPEeIs0eMHi6MUnhOO8", Name = "Fallback Min", IsAutoGenerated = true)]
        public static VL.Core.Optional<float> __v_TSqIPEeIs0eMHi6MUnhOO8 = VL.AppServices.CompilationHelper.Deserialize<VL.Core.Optional<float>>("0", false, "JzJFIntts4AMlaOlsmHyRh", "TSqIPEeIs0eMHi6MUnhOO8");
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="Igty3iZVd7fLJmwfm0jpvH", Name = "Fallback Max", IsAutoGenerated = true)]
        public static VL.Core.Optional<float> __v_Igty3iZVd7fLJmwfm0jpvH = VL.AppServices.CompilationHelper.Deserialize<VL.Core.Optional<float>>("1", false, "JzJFIntts4AMlaOlsmHyRh", "Igty3iZVd7fLJmwfm0jpvH");
        
        /// <summary>
        /// Fallback min for sendMIDI (Boolean). It only feeds the shared send mapping, while the
        /// byte that wrapper returns comes from the off/on spread.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="SVb2QKM8DGpMhLz7aQS5ih", Name = "Fallback Min", IsAutoGenerated = true)]
        public static VL.Core.Optional<float> __v_SVb2QKM8DGpMhLz7aQS5ih = VL.AppServices.CompilationHelper.Deserialize<VL.Core.Optional<float>>("0", false, "JzJFIntts4AMlaOlsmHyRh", "SVb2QKM8DGpMhLz7aQS5ih");

    }
}
