// Stand-in for the core library's basic nodes (_CoreLibBasics_): Changed, TogEdge, HardwareChanged
// (on the virtual MIDI ports of stubs/VirtualMidiPorts), the Switch, primitive and path
// operations this library calls, and VL.Lib.IO.Path.
namespace _CoreLibBasics_.Control
{
    using global::System.Collections.Generic;
    using VL.Core;

    /// <summary>Changed: whether the value differs from the one of the last Update.</summary>
    public sealed class Changed_P<T>
    {
        private readonly bool firstIsChange;
        private bool hasValue;
        private T last;

        private Changed_P(bool firstIsChange) => this.firstIsChange = firstIsChange;

        /// <summary>With <paramref name="firstUpdateIsChange"/> the first Update counts as a change.</summary>
        public static Changed_P<T> Create<AdM>(NodeContext nodeContext, bool firstUpdateIsChange) where AdM : struct => new(firstUpdateIsChange);

        public static Changed_P<T> CreateDefault<AdM>() where AdM : struct => new(true);

        public Changed_P<T> Update(T value, out bool changed, out bool unchanged)
        {
            changed = hasValue ? !EqualityComparer<T>.Default.Equals(value, last) : firstIsChange;
            unchanged = !changed;
            hasValue = true;
            last = value;
            return this;
        }
    }

    /// <summary>TogEdge: the rising and falling edges of a boolean.</summary>
    public sealed class TogEdge_P
    {
        private bool last;

        public static TogEdge_P Create(NodeContext nodeContext) => new();

        public static TogEdge_P CreateDefault() => new();

        public TogEdge_P Update(bool value, out bool up, out bool down)
        {
            up = value && !last;
            down = !value && last;
            last = value;
            return this;
        }
    }

    public static class _Operations_
    {
        /// <summary>Input when the condition is false, Input 2 when it is true.</summary>
        public static void Switch_Boolean<T>(bool condition, T input, T input2, out T result) => result = condition ? input2 : input;

        /// <summary>The input at the index, the index clamped to the inputs.</summary>
        public static void Switch<T, AdM>(int index, global::VL.Lib.Collections.Spread<T> inputs, out T result) where AdM : struct =>
            result = inputs[global::System.Math.Clamp(index, 0, inputs.Count - 1)];
    }
}

namespace _CoreLibBasics_.Primitive.Boolean
{
    public static class _Operations_
    {
        public static void AND(bool input, bool input2, out bool output) => output = input && input2;

        public static void OR(bool input, bool input2, out bool output) => output = input || input2;

        public static void ToFloat32(bool input, out float output) => output = input ? 1 : 0;
    }
}

namespace _CoreLibBasics_.Primitive.Integer32
{
    public static class _Operations_
    {
        public static void OperatorEquals(int input, int input2, out bool result) => result = input == input2;

        public static void ToFloat32(int input, out float output) => output = input;

        public static void ToByte(int input, out byte output) => output = (byte)input;
    }
}

namespace _CoreLibBasics_.Primitive.Object
{
    public static class _Operations_
    {
        public static void IsAssigned(object input, out bool isAssigned, out bool isNotAssigned) => isNotAssigned = !(isAssigned = input != null);

        public static void HardCast<T>(object input, out T output) => output = (T)input;
    }
}

namespace _CoreLibBasics_.System.Windows
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Management;
    using global::System.Reactive.Linq;
    using VirtualMidiPorts;

    public static class _Operations_
    {
        private static readonly IObservable<IReadOnlyList<ManagementBaseObject>> hardwareChanged =
            Observable.FromEvent(handler => VirtualPorts.Changed += handler, handler => VirtualPorts.Changed -= handler)
                .Select(_ => (IReadOnlyList<ManagementBaseObject>)Array.Empty<ManagementBaseObject>());

        /// <summary>Emits on each change of the machine's devices (here, of the virtual MIDI ports).</summary>
        public static void HardwareChanged(out IObservable<IReadOnlyList<ManagementBaseObject>> result) => result = hardwareChanged;
    }
}

namespace _CoreLibBasics_.Primitive.Float32
{
    using global::System;

    public static class _Operations_
    {
        public static void OperatorDivide(float input, float input2, out float output) => output = input / input2;

        public static void OperatorMultiply(float input, float input2, out float output) => output = input * input2;

        public static void Round(float input, out int output) => output = (int)MathF.Round(input);

        public static void OperatorGreater(float input, float input2, out bool result) => result = input > input2;

        public static void ToByte(float input, out byte output) => output = (byte)input;

        public static void ToInt32(float input, out int output) => output = (int)input;
    }
}

namespace _CoreLibBasics_.IO.Path
{
    public static class _Operations_
    {
        public static void FileExists(global::VL.Lib.IO.Path input, out bool exists) => exists = input != null && global::System.IO.File.Exists(input.Value);

        public static void ToString(global::VL.Lib.IO.Path input, out string result) => result = input?.Value;
    }
}

namespace VL.Lib.IO
{
    /// <summary>A file or folder path; two paths with the same text are equal.</summary>
    public sealed record Path(string Value)
    {
        public override string ToString() => Value;
    }
}

namespace _CoreLibBasics_.Math.Ranges.Generic
{
    using global::System.Numerics;

    public static class _Operations_
    {
        /// <summary>The input mapped from the input range to the output range, clamped to the output range.</summary>
        public static void MapClamp<T, AdM>(T input, T inputMinimum, T inputMaximum, T outputMinimum, T outputMaximum, out T output)
            where T : INumber<T> where AdM : struct
        {
            var ratio = T.Clamp((input - inputMinimum) / (inputMaximum - inputMinimum), T.Zero, T.One);
            output = outputMinimum + ratio * (outputMaximum - outputMinimum);
        }
    }
}

namespace _CoreLibBasics_.Primitive.Byte
{
    public static class _Operations_
    {
        public static void ToFloat32(byte input, out float output) => output = input;

        public static void ToInt16(byte input, out short output) => output = input;
    }
}

namespace _CoreLibBasics_.Primitive.Integer32_Unsigned
{
    public static class _Operations_
    {
        /// <summary>Shift left.</summary>
        public static void LL(uint input, uint shift, out uint output) => output = input << (int)shift;

        public static void OperatorPlus(uint input, uint input2, out uint output) => output = input + input2;
    }
}
