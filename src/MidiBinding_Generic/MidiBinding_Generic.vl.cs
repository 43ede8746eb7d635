#pragma warning disable 1591

namespace _VL_IO_Midi_.IO.Midi.MidiBinding_Generic
{
    using System;
    
    
    /// <summary>
    /// Binding of a MIDI input (eg. controller or note) to a custom value range
    /// </summary>
    public static class _Operations_
    {
        /// <summary>
        /// Reads up to three bytes of a MIDI message and merges them into one unsigned number, so
        /// that two messages can be compared with a single equality test.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="LAMpEsEpLM0N4pLrp7pKIV", Name="pckForCompareOnly")]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        [VL.Core.Import.SmellAttribute(((VL.Core.SymbolSmell)(16)))]
        public static void pckForCompareOnly([VL.Core.Import.PinAttribute(Name="Input")] byte[] Input_In, [VL.Core.Import.PinAttribute(Name="Output")] out uint Output_Out)
        {
            // The two slot values, 16 and 8, go to LL together with the first and second byte. The
            // third byte is added unchanged.
            uint v = __slot_QLrWa3d1ixgLMTjjMrWF2r;
            uint s = __slot_PbvgyDzWoteNocgMzxCU59;
            byte[] d;
            _VL_Collections_.Collections.Mutable.MutableArray._Operations_.Decons<byte>(Input_In, out d);
            // ValueOrDefault yields 0 for any index past the end, so an empty or short array still
            // produces a number, with zeros for the missing bytes.
            byte f = VL.Core.CompilerServices.CollectionExtensions.ValueOrDefault<byte>(((System.Collections.Generic.IReadOnlyList<byte>)(d)), 0);
            byte g = VL.Core.CompilerServices.CollectionExtensions.ValueOrDefault<byte>(((System.Collections.Generic.IReadOnlyList<byte>)(d)), 1);
            byte a = VL.Core.CompilerServices.CollectionExtensions.ValueOrDefault<byte>(((System.Collections.Generic.IReadOnlyList<byte>)(d)), 2);
            short b;
            // A byte widened to Int16 is never negative, so the cast to uint that follows cannot
            // wrap around.
            _CoreLibBasics_.Primitive.Byte._Operations_.ToInt16(f, out b);
            uint h;
            _CoreLibBasics_.Primitive.Integer32_Unsigned._Operations_.LL(((uint)(b)), v, out h);
            uint i;
            _CoreLibBasics_.Primitive.Integer32_Unsigned._Operations_.LL(((uint)(g)), s, out i);
            uint j = a;
            uint k;
            // The three parts are summed with unsigned addition. The result only identifies a
            // message if the parts produced by LL do not overlap.
            _CoreLibBasics_.Primitive.Integer32_Unsigned._Operations_.OperatorPlus(h, i, out k);
            _CoreLibBasics_.Primitive.Integer32_Unsigned._Operations_.OperatorPlus(k, j, out k);
            uint l = k;
            Output_Out = l;
        }
        
        /// <summary>
        /// Writes one structured log entry per received binding value. The argument order must
        /// match the numbered holes in the message template.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="HHpVd0vmX1WL5hDYRN2STZ", Name="Log (ChannelMessage)")]
        [VL.Core.CompilerServices.ShowCategoryAttribute(false)]
        [VL.Core.CompilerServices.NameAttribute("Log (ChannelMessage)")]
        [VL.Core.Import.SmellAttribute(((VL.Core.SymbolSmell)(16)))]
        public static void Log_ChannelMessage([VL.Core.Import.PinAttribute(Name="Logger")] Microsoft.Extensions.Logging.ILogger Logger_In, [VL.Core.Import.PinAttribute(Name="Binding Type")] string Binding_Type_In, [VL.Core.Import.PinAttribute(Name="Value")] object Value_In, [VL.Core.Import.PinAttribute(Name="Controller")] object Controller_In, [VL.Core.Import.PinAttribute(Name="Channel")] object Channel_In, [VL.Core.Import.PinAttribute(Name="Device")] object Device_In, [VL.Core.Import.PinAttribute(Name="Ok")] bool Ok_In, [VL.Core.Import.PinAttribute(Name="Path")] VL.Lib.Reactive.IChannel Path_In)
        {
            string v = __slot_NI78K2tO6iGQGhExy0NgoP;
            string s = __slot_OgXsazzvjP8QdGJMdNF1H9;
            Microsoft.Extensions.Logging.ILogger d = Logger_In;
            object f = Binding_Type_In;
            object g = Value_In;
            object a = Controller_In;
            object b = Channel_In;
            object h = Device_In;
            bool i = Ok_In;
            string j = "";
            string k;
            // Ok picks either "(blocked)" or an empty string, so the log line only carries a
            // marker when the two differ.
            _CoreLibBasics_.Control._Operations_.Switch_Boolean<string>(i, s, j, out k);
            VL.Lib.Reactive.IChannel l;
            string m;
            // Only the path string of the channel goes into the log. The channel returned
            // alongside it is not used.
            _VL_Reactive_.Reactive.Channel_Ungeneric._Operations_.Path(Path_In, out l, out m);
            // The capacity of 7 matches the seven values added below, in template order: binding
            // type, value, controller, channel, device, blocked text, path.
            VL.Core.Utils.CollectionBuilders.SpreadBuilder<object> n = VL.Core.Utils.CollectionBuilders.GetBuilder<object>(((VL.Lib.Collections.Spread<object>)(default(VL.Lib.Collections.Spread<object>))), 7);
            n.Add(f);
            n.Add(g);
            n.Add(a);
            n.Add(b);
            n.Add(h);
            n.Add(k);
            n.Add(m);
            VL.Lib.Collections.Spread<object> o;
            _VL_Collections_.Collections.Spread._Operations_.Cons<object>(n.Commit(), out o);
            Microsoft.Extensions.Logging.LogLevel p = __v_BebafyI5zZ2Ot3wXpLuXxh;
            System.Exception q = default(System.Exception);
            // The entry is logged at the configured level, Information by default, with no
            // exception and a default event id.
            _VL_Logging_.System.Logging.ILogger._Operations_.Log(d, v, p, o, q, default(Microsoft.Extensions.Logging.EventId));
        }
        
        /// <summary>
        /// Constant passed to LL together with the first byte.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="QLrWa3d1ixgLMTjjMrWF2r", Name="__slot_QLrWa3d1ixgLMTjjMrWF2r", IsAutoGenerated=true)]
        public static uint __slot_QLrWa3d1ixgLMTjjMrWF2r = 16;
        
        /// <summary>
        /// Constant passed to LL together with the second byte.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="PbvgyDzWoteNocgMzxCU59", Name="__slot_PbvgyDzWoteNocgMzxCU59", IsAutoGenerated=true)]
        public static uint __slot_PbvgyDzWoteNocgMzxCU59 = 8;
        
        /// <summary>
        /// Message template shared by every log entry. Its holes are filled by position from the
        /// spread built in Log (ChannelMessage).
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="NI78K2tO6iGQGhExy0NgoP", Name="__slot_NI78K2tO6iGQGhExy0NgoP", IsAutoGenerated=true)]
        public static string __slot_NI78K2tO6iGQGhExy0NgoP = "MIDIBinding: {0} value {1} for Controller {2} on Channel {3} on device {4} {blocked" +
"} - {5}";
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="OgXsazzvjP8QdGJMdNF1H9", Name="__slot_OgXsazzvjP8QdGJMdNF1H9", IsAutoGenerated=true)]
        public static string __slot_OgXsazzvjP8QdGJMdNF1H9 = "(blocked)";
        
        /// <summary>
        /// Logging level used for every binding entry, read from the serialized setting.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="JzJFIntts4AMlaOlsmHyRh", PersistentId="BebafyI5zZ2Ot3wXpLuXxh", Name="Log Level", IsAutoGenerated=true)]
        public static Microsoft.Extensions.Logging.LogLevel __v_BebafyI5zZ2Ot3wXpLuXxh = VL.AppServices.CompilationHelper.Deserialize<Microsoft.Extensions.Logging.LogLevel>("Information", false, "JzJFIntts4AMlaOlsmHyRh", "BebafyI5zZ2Ot3wXpLuXxh");
    }
}
