namespace Midi.Tests
{
    using System;
    using System.Collections.Generic;
    using Sanford.Multimedia.Midi;

    /// <summary>Collects what an output stream sends, as the bytes of each message.</summary>
    sealed class Recorder<T> where T : IMidiMessage
    {
        public readonly List<T> Messages = new();
        private IObservable<T> source;

        /// <summary>Subscribes to the stream a node handed out this frame (once per stream).</summary>
        public void Watch(IObservable<T> stream)
        {
            if (ReferenceEquals(stream, source))
                return;
            source = stream;
            stream.Subscribe(m => { lock (Messages) Messages.Add(m); });
        }

        public List<string> Take()
        {
            lock (Messages)
            {
                var result = Messages.ConvertAll(m => Convert.ToHexString(m.GetBytes()));
                Messages.Clear();
                return result;
            }
        }
    }
}
