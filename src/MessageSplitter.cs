/*
 * Splits one observable of MIDI messages into four observables, one for each message class, using
 * OfType. MessageSplitter holds the last input stream it saw and the four filtered streams built
 * from it. Update compares each new input with that stream by reference and rebuilds the filters
 * only when it differs, so callers get the same stream objects frame after frame while their input
 * stays the same. Until a different input arrives, all four outputs are empty streams.
 */
namespace VL.Lib.IO.Midi
{
    using System;
    using System.Reactive.Linq;
    using Sanford.Multimedia.Midi;

    /// <summary>One stream of MIDI messages split into its channel, common, realtime and sys-ex messages.</summary>
    public sealed class MessageSplitter
    {
        /// <summary>
        /// Starts out null, so a first Update with a null stream matches it: nothing is rebuilt,
        /// and the four Empty streams below are handed out.
        /// </summary>
        internal IObservable<IMidiMessage> Input;
        internal IObservable<ChannelMessage> ChannelMessages = Observable.Empty<ChannelMessage>();
        internal IObservable<SysCommonMessage> CommonMessages = Observable.Empty<SysCommonMessage>();
        internal IObservable<SysRealtimeMessage> RealtimeMessages = Observable.Empty<SysRealtimeMessage>();
        internal IObservable<SysExMessage> SysExMessages = Observable.Empty<SysExMessage>();
    }
}

namespace _VL_IO_Midi_.IO.Midi.MessageFilter.MessageSplitter
{
    using System;
    using System.Reactive.Linq;
    using Sanford.Multimedia.Midi;
    using Splitter = VL.Lib.IO.Midi.MessageSplitter;

    public static class _Operations_
    {
        public static Splitter CreateDefault() => new Splitter();

        /// <summary>The four streams are built anew when the input stream changes, and stay the same otherwise.</summary>
        public static void Update(Splitter Input, IObservable<IMidiMessage> Messages, out Splitter Output, out IObservable<ChannelMessage> Channel_Messages,
            out IObservable<SysCommonMessage> Common_Messages, out IObservable<SysRealtimeMessage> Realtime_Messages, out IObservable<SysExMessage> SysEx_Messages)
        {
            // This is a reference comparison: a new stream object that carries the same messages
            // still rebuilds all four filters.
            if (!ReferenceEquals(Messages, Input.Input))
            {
                // A null stream that follows a non-null one is filtered as an empty stream, but
                // Input keeps the null, so a later null matches and causes no rebuild.
                var messages = Messages ?? Observable.Empty<IMidiMessage>();
                Input.Input = Messages;
                Input.ChannelMessages = messages.OfType<ChannelMessage>();
                Input.CommonMessages = messages.OfType<SysCommonMessage>();
                Input.RealtimeMessages = messages.OfType<SysRealtimeMessage>();
                Input.SysExMessages = messages.OfType<SysExMessage>();
            }
            // The same instance is handed on, changed in place, so the host's state and Output
            // stay one object.
            Output = Input;
            Channel_Messages = Input.ChannelMessages;
            Common_Messages = Input.CommonMessages;
            Realtime_Messages = Input.RealtimeMessages;
            SysEx_Messages = Input.SysExMessages;
        }
    }
}
