namespace VL.Lib.IO.Midi
{
    using Sanford.Multimedia.Midi;

    /// <summary>The kinds of channel message a binding can use, each standing for its channel command.</summary>
    public enum ChannelMessageType
    {
        NoteOff = ChannelCommand.NoteOff,
        NoteOn = ChannelCommand.NoteOn,
        PolyPressure = ChannelCommand.PolyPressure,
        Controller = ChannelCommand.Controller,
        ProgramChange = ChannelCommand.ProgramChange,
        ChannelPressure = ChannelCommand.ChannelPressure,
        PitchWheel = ChannelCommand.PitchWheel,
    }
}

namespace _VL_IO_Midi_.IO.Midi
{
    using System;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;
    using Microsoft.Extensions.Logging;
    using Sanford.Multimedia.Midi;
    using VL.Core;
    using VL.Core.Reactive;
    using VL.Lib.IO.Midi;
    using VL.Lib.Reactive;

    /// <summary>
    /// A MIDI connection: the messages that come in from a device, which the bindings listen on, and
    /// the messages that the bindings send to it.
    /// </summary>
    [VL.Core.CompilerServices.Name("MIDI")]
    public sealed class MIDI_C
    {
        private readonly ISubject<ChannelMessage> output = Subject.Synchronize(new Subject<ChannelMessage>());

        private MIDI_C(IObservable<IMidiMessage> input, string deviceName)
        {
            Input = input ?? Observable.Empty<IMidiMessage>();
            Device_Name = deviceName;
        }

        public static MIDI_C Create(NodeContext Node_Context, IObservable<IMidiMessage> Input, string Device_Name) => new MIDI_C(Input, Device_Name);

        public IObservable<IMidiMessage> Input { get; }
        public string Device_Name { get; }

        /// <summary>The messages the bindings send.</summary>
        public IObservable<ChannelMessage> Output => output;

        public void Send(ChannelMessage Message) => output.OnNext(Message);
    }

    [VL.Core.CompilerServices.Name("BindingModel")]
    public sealed record BindingModel_R
    {
        public static BindingModel_R CreateDefault() => new BindingModel_R();
    }

    /// <summary>A binding of a value channel to MIDI, whatever the channel's value type.</summary>
    public interface IMidiBinding_NonGeneric_I : IDisposable
    {
        void Update(MIDI_C Input, IChannel Channel, ResolvedBindingModel_R Model);
    }

    /// <summary>
    /// Binds a channel of T to MIDI: a matching channel message on the input sets the channel's value,
    /// and a value set on the channel goes out as the matching message, unless it only echoes the
    /// message just received. Each received or sent value is logged, "(blocked)" where it was not
    /// passed on.
    /// </summary>
    [VL.Core.CompilerServices.Name("MidiBinding (Generic)")]
    public sealed class MidiBinding_Generic_C<T> : IMidiBinding_NonGeneric_I
    {
        private const int MaximumData = 127;

        private static readonly (Func<int, int, IChannel, T> Receive, Func<T, int, IChannel, byte> Send) Mapping = typeof(T) switch
        {
            var t when t == typeof(float) => Of<float>((i, max, c) => { _Operations_.receiveMIDI_Float32(i, max, c, out var o); return o; }, (v, max, c) => { _Operations_.sendMIDI_Float32(v, max, c, out var o); return o; }),
            var t when t == typeof(int) => Of<int>((i, max, c) => { _Operations_.receiveMIDI_Integer32(i, max, c, out var o); return o; }, (v, max, c) => { _Operations_.sendMIDI_Integer32(v, max, c, out var o); return o; }),
            var t when t == typeof(byte) => Of<byte>((i, max, c) => { _Operations_.receiveMIDI_Byte(i, max, c, out var o); return o; }, (v, max, c) => { _Operations_.sendMIDI_Byte(v, max, c, out var o); return o; }),
            var t when t == typeof(bool) => Of<bool>((i, max, c) => { _Operations_.receiveMIDI_Boolean(i, max, c, out var o); return o; }, (v, max, c) => { _Operations_.sendMIDI_Boolean(v, max, c, out var o); return o; }),
            _ => throw new NotSupportedException($"MIDI bindings take float, int, byte or bool values, not {typeof(T)}."),
        };

        private readonly ILogger logger;
        private readonly object gate = new object();
        private MIDI_C input;
        private IChannel<T> channel;
        private ResolvedBindingModel_R model;
        private IDisposable subscriptions;
        private uint lastReceived = uint.MaxValue;

        private MidiBinding_Generic_C(NodeContext context) => logger = context.GetLogger();

        [VL.Core.CompilerServices.CreateNew]
        public static MidiBinding_Generic_C<T> Create(NodeContext Node_Context) => new MidiBinding_Generic_C<T>(Node_Context);

        public void Update(MIDI_C Input, IChannel Channel, ResolvedBindingModel_R Model)
        {
            model = Model;
            if (Input == input && Channel == channel)
                return;
            subscriptions?.Dispose();
            input = Input;
            channel = Channel as IChannel<T>;
            subscriptions = input == null || channel == null ? null : new CompositeDisposable(input.Input.OfType<ChannelMessage>().Subscribe(Receive), channel.Subscribe(Send));
        }

        public void Dispose() => subscriptions?.Dispose();

        private static (Func<int, int, IChannel, T>, Func<T, int, IChannel, byte>) Of<U>(Func<int, int, IChannel, U> receive, Func<U, int, IChannel, byte> send) =>
            ((i, max, c) => (T)(object)receive(i, max, c), (v, max, c) => send((U)(object)v, max, c));

        /// <summary>Program change and channel pressure carry their value in data 1; the other kinds in data 2, keyed by data 1 where a note or controller is named.</summary>
        private static bool ValueInData1(ChannelCommand command) => command is ChannelCommand.ProgramChange or ChannelCommand.ChannelPressure;

        private static bool KeyedByData1(ChannelCommand command) => !ValueInData1(command) && command != ChannelCommand.PitchWheel;

        private void Receive(ChannelMessage message)
        {
            var model = this.model;
            var command = (ChannelCommand)model.Midi_Message_Type;
            if (message.Command != command || message.MidiChannel != model.Midi_Channel || KeyedByData1(command) && message.Data1 != model.Midi_Data1)
                return;
            var value = Mapping.Receive(ValueInData1(command) ? message.Data1 : message.Data2, MaximumData, channel);
            var passOn = model.Direction is BindingType.Receive or BindingType.SendAndReceive;
            Log("received", value, model, passOn);
            if (!passOn)
                return;
            lock (gate)
            {
                // What setting the value would send back, packed to recognise the echo.
                MidiBinding_Generic._Operations_.pckForCompareOnly(Outgoing(value, model).GetBytes(), out lastReceived);
                channel.Value = value;
            }
        }

        private ChannelMessage Outgoing(T value, ResolvedBindingModel_R model)
        {
            var command = (ChannelCommand)model.Midi_Message_Type;
            var data = Mapping.Send(value, MaximumData, channel) & 0x7F;
            return ValueInData1(command) ? new ChannelMessage(command, model.Midi_Channel, data)
                : new ChannelMessage(command, model.Midi_Channel, KeyedByData1(command) ? model.Midi_Data1 : 0, data);
        }

        private void Send(T value)
        {
            var model = this.model;
            var message = Outgoing(value, model);
            MidiBinding_Generic._Operations_.pckForCompareOnly(message.GetBytes(), out var packed);
            bool passOn;
            lock (gate)
            {
                passOn = model.Direction is BindingType.Send or BindingType.SendAndReceive && packed != lastReceived;
                lastReceived = uint.MaxValue;
            }
            Log("sent", value, model, passOn);
            if (passOn)
                input.Send(message);
        }

        private void Log(string bindingType, T value, ResolvedBindingModel_R model, bool passedOn) =>
            MidiBinding_Generic._Operations_.Log_ChannelMessage(logger, bindingType, value, model.Midi_Data1, model.Midi_Channel, input.Device_Name, passedOn, channel);
    }
}
