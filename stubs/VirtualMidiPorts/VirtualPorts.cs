// Stand-in for the machine's MIDI devices, which these machines lack: virtual ports, each both an
// input and an output. Their names come from the environment variable MIDI_PORTS (names separated
// by ';'); Add and Remove change the set while running and raise Changed, as plugging a device in
// or out would.
namespace VirtualMidiPorts
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class VirtualPorts
    {
        private static readonly object gate = new object();
        private static readonly List<string> names =
            (Environment.GetEnvironmentVariable("MIDI_PORTS") ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();

        /// <summary>Raised after the set of ports changed.</summary>
        public static event Action Changed;

        public static IReadOnlyList<string> Names
        {
            get
            {
                lock (gate)
                    return names.ToArray();
            }
        }

        public static void Add(string name)
        {
            lock (gate)
                names.Add(name);
            Changed?.Invoke();
        }

        public static void Remove(string name)
        {
            lock (gate)
                if (!names.Remove(name))
                    return;
            Changed?.Invoke();
        }
    }
}
