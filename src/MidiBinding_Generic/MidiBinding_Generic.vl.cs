/*
 * Helpers for a MIDI binding. pckForCompareOnly folds the first three bytes of a message into one
 * unsigned integer so messages can be compared as a single value, and Log_ChannelMessage writes
 * one log entry about a channel message. Both methods read public static slot fields for their
 * constants (16 and 8, the log template, the "(blocked)" text and the log level), so reassigning
 * any of these fields changes every later call.
 */
#pragma warning disable 1591

namespace _VL_IO_Midi_.IO.Midi.MidiBinding_Generic
{
    using System;
    
    
    /// <summary>
    /// Binding of a MIDI input (eg. controller or note) to a custom value range
    /// </summary>
    public static class _Operations_
    {
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="LAMpEsEpLM0N4pLrp7pKIV", Name="pckForCompareOnly")]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        [VL.Core.Import.SmellAttribute(((VL.Core.SymbolSmell)(16)))]
        public static void pckForCompareOnly([VL.Core.Import.PinAttribute(Name="Input")] byte[] Input_In, [VL.Core.Import.PinAttribute(Name="Output")] out uint Output_Out)
        {
            // The two slot values (16 and 8) are passed to LL, one with the first byte and one
            // with the second; the third byte goes into the sum unchanged.
            uint firstShift = __slot_QLrWa3d1ixgLMTjjMrWF2r;
            uint secondShift = __slot_PbvgyDzWoteNocgMzxCU59;
            byte[] bytes;
            _VL_Collections_.Collections.Mutable.MutableArray._Operations_.Decons<byte>(Input_In, out bytes);
            // Bytes are taken by index 0, 1 and 2 through ValueOrDefault; any bytes after index 2
            // play no part in the result.
            byte firstByte = VL.Core.CompilerServices.CollectionExtensions.ValueOrDefault<byte>(((System.Collections.Generic.IReadOnlyList<byte>)(bytes)), 0);
            byte secondByte = VL.Core.CompilerServices.CollectionExtensions.ValueOrDefault<byte>(((System.Collections.Generic.IReadOnlyList<byte>)(bytes)), 1);
            byte thirdByte = VL.Core.CompilerServices.CollectionExtensions.ValueOrDefault<byte>(((System.Collections.Generic.IReadOnlyList<byte>)(bytes)), 2);
            short firstByteInt16;
            // A byte widened to Int16 lies in 0..255, so the cast to uint that follows keeps the
            // same value.
            _CoreLibBasics_.Primitive.Byte._Operations_.ToInt16(firstByte, out firstByteInt16);
            uint firstPart;
            _CoreLibBasics_.Primitive.Integer32_Unsigned._Operations_.LL(((uint)(firstByteInt16)), firstShift, out firstPart);
            uint secondPart;
            _CoreLibBasics_.Primitive.Integer32_Unsigned._Operations_.LL(((uint)(secondByte)), secondShift, out secondPart);
            uint thirdPart = thirdByte;
            uint sum;
            // The two LL results and the third byte are added in two steps, with sum reused as the
            // running total that becomes Output.
            _CoreLibBasics_.Primitive.Integer32_Unsigned._Operations_.OperatorPlus(firstPart, secondPart, out sum);
            _CoreLibBasics_.Primitive.Integer32_Unsigned._Operations_.OperatorPlus(sum, thirdPart, out sum);
            Output_Out = sum;
        }
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="HHpVd0vmX1WL5hDYRN2STZ", Name="Log (ChannelMessage)")]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        [VL.Core.CompilerServices.NameAttribute("Log (ChannelMessage)")]
        [VL.Core.Import.SmellAttribute(((VL.Core.SymbolSmell)(16)))]
        public static void Log_ChannelMessage([VL.Core.Import.PinAttribute(Name="Logger")] Microsoft.Extensions.Logging.ILogger Logger_In, [VL.Core.Import.PinAttribute(Name="Binding Type")] string Binding_Type_In, [VL.Core.Import.PinAttribute(Name="Value")] object Value_In, [VL.Core.Import.PinAttribute(Name="Controller")] object Controller_In, [VL.Core.Import.PinAttribute(Name="Channel")] object Channel_In, [VL.Core.Import.PinAttribute(Name="Device")] object Device_In, [VL.Core.Import.PinAttribute(Name="Ok")] bool Ok_In, [VL.Core.Import.PinAttribute(Name="Path")] VL.Lib.Reactive.IChannel Path_In)
        {
            // Both strings come from the static slots, so the template and the marker text are the
            // same for every call.
            string template = __slot_NI78K2tO6iGQGhExy0NgoP;
            string blockedText = __slot_OgXsazzvjP8QdGJMdNF1H9;
            string blockedMarker;
            // Ok selects between the "(blocked)" text and an empty string, so the log line carries
            // the marker in only one of the two states.
            _CoreLibBasics_.Control._Operations_.Switch_Boolean<string>(Ok_In, blockedText, "", out blockedMarker);
            VL.Lib.Reactive.IChannel pathChannel;
            string path;
            // Only the path string is used; the channel returned alongside it is ignored.
            _VL_Reactive_.Reactive.Channel_Ungeneric._Operations_.Path(Path_In, out pathChannel, out path);
            // The capacity of 7 matches the seven arguments added below, in the order the template
            // expects them.
            VL.Core.Utils.CollectionBuilders.SpreadBuilder<object> builder = VL.Core.Utils.CollectionBuilders.GetBuilder<object>(default(VL.Lib.Collections.Spread<object>), 7);
            builder.Add(Binding_Type_In);
            builder.Add(Value_In);
            builder.Add(Controller_In);
            builder.Add(Channel_In);
            builder.Add(Device_In);
            builder.Add(blockedMarker);
            builder.Add(path);
            VL.Lib.Collections.Spread<object> arguments;
            _VL_Collections_.Collections.Spread._Operations_.Cons<object>(builder.Commit(), out arguments);
            Microsoft.Extensions.Logging.LogLevel logLevel = __v_BebafyI5zZ2Ot3wXpLuXxh;
            // The entry is logged at the static log level with no exception and a default event
            // id.
            _VL_Logging_.System.Logging.ILogger._Operations_.Log(Logger_In, template, logLevel, arguments, default(System.Exception), default(Microsoft.Extensions.Logging.EventId));
        }
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="QLrWa3d1ixgLMTjjMrWF2r", Name="__slot_QLrWa3d1ixgLMTjjMrWF2r", IsAutoGenerated=true)]
        public static uint __slot_QLrWa3d1ixgLMTjjMrWF2r = 16;
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="PbvgyDzWoteNocgMzxCU59", Name="__slot_PbvgyDzWoteNocgMzxCU59", IsAutoGenerated=true)]
        public static uint __slot_PbvgyDzWoteNocgMzxCU59 = 8;
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="NI78K2tO6iGQGhExy0NgoP", Name="__slot_NI78K2tO6iGQGhExy0NgoP", IsAutoGenerated=true)]
        public static string __slot_NI78K2tO6iGQGhExy0NgoP = "MIDIBinding: {0} value {1} for Controller {2} on Channel {3} on device {4} {blocked" +
"} - {5}";
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="OgXsazzvjP8QdGJMdNF1H9", Name="__slot_OgXsazzvjP8QdGJMdNF1H9", IsAutoGenerated=true)]
        public static string __slot_OgXsazzvjP8QdGJMdNF1H9 = "(blocked)";
        
        /// <summary>
        /// The level is deserialized once from "Information" when the static fields are
        /// initialized; assigning this field changes the level for every later log call.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="BebafyI5zZ2Ot3wXpLuXxh", Name="Log Level", IsAutoGenerated=true)]
        public static Microsoft.Extensions.Logging.LogLevel __v_BebafyI5zZ2Ot3wXpLuXxh = VL.AppServices.CompilationHelper.Deserialize<Microsoft.Extensions.Logging.LogLevel>("Information", false, "JzJFIntts4AMlaOlsmHyRh", "BebafyI5zZ2Ot3wXpLuXxh");
    }
}
