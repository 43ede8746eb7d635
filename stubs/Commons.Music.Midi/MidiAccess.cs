// Stand-in for the MIDI toolkit Commons.Music.Midi: the default MIDI access and its port listing,
// over the virtual ports of stubs/VirtualMidiPorts.
namespace Commons.Music.Midi
{
    using System.Collections.Generic;
    using System.Linq;
    using VirtualMidiPorts;

    public interface IMidiPortDetails
    {
        string Id { get; }
        string Name { get; }
    }

    public interface IMidiAccess
    {
        IEnumerable<IMidiPortDetails> Inputs { get; }
        IEnumerable<IMidiPortDetails> Outputs { get; }
    }

    public static class MidiAccessManager
    {
        public static IMidiAccess Default { get; } = new VirtualMidiAccess();

        private sealed class VirtualMidiAccess : IMidiAccess
        {
            public IEnumerable<IMidiPortDetails> Inputs => Ports("in");
            public IEnumerable<IMidiPortDetails> Outputs => Ports("out");

            /// <summary>
            /// Lists the virtual ports with ids made of the kind and index, unlike the library's
            /// default access, which lists the system's MIDI ports.
            /// </summary>
            private static IEnumerable<IMidiPortDetails> Ports(string kind) =>
                VirtualPorts.Names.Select((name, i) => (IMidiPortDetails)new PortDetails($"{kind}{i}", name)).ToArray();
        }

        private sealed record PortDetails(string Id, string Name) : IMidiPortDetails;
    }
}
