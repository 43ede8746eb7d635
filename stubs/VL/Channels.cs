// Stand-in for the host's value channels (VL.Lib.Reactive.IChannel, the Channel operations of
// _VL_Reactive_, VL.Core.Optional and the Min/Max attributes that VL.Core.EditorAttributes reads):
// a channel holds a value, tells its subscribers of each value set, and carries a path and
// attributes.
namespace VL.Core
{
    /// <summary>A value or none.</summary>
    public readonly struct Optional<T>
    {
        private readonly T value;

        public Optional(T value)
        {
            this.value = value;
            HasValue = true;
        }

        public bool HasValue { get; }

        public T Value => HasValue ? value : throw new System.InvalidOperationException("The optional has no value.");
    }
}

namespace VL.Core.EditorAttributes
{
    using System;
    using System.Linq;
    using VL.Lib.Reactive;

    [AttributeUsage(AttributeTargets.All)]
    public sealed class MinAttribute : Attribute
    {
        public MinAttribute(double value) => Value = value;
        public double Value { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class MaxAttribute : Attribute
    {
        public MaxAttribute(double value) => Value = value;
        public double Value { get; }
    }

    public static class AttributeHelpers
    {
        public static Optional<T> GetMin<T>(IChannel channel) => Get<T, MinAttribute>(channel, a => a.Value);

        public static Optional<T> GetMax<T>(IChannel channel) => Get<T, MaxAttribute>(channel, a => a.Value);

        private static Optional<T> Get<T, TAttribute>(IChannel channel, Func<TAttribute, double> value) =>
            channel?.Attributes.OfType<TAttribute>().Select(a => new Optional<T>((T)Convert.ChangeType(value(a), typeof(T)))).FirstOrDefault() ?? default;
    }
}

namespace VL.Lib.Reactive
{
    using System;
    using System.Collections.Generic;
    using System.Reactive.Subjects;

    public interface IChannel
    {
        Type ClrTypeOfValues { get; }
        string Path { get; }
        IReadOnlyList<Attribute> Attributes { get; }
    }

    public interface IChannel<T> : IChannel, IObservable<T>
    {
        T Value { get; set; }
    }

    /// <summary>How the host makes a channel.</summary>
    public static class Channel
    {
        public static IChannel<T> Create<T>(T value, string path = null, params Attribute[] attributes) => new Channel<T>(value, path, attributes);
    }

    internal sealed class Channel<T> : IChannel<T>
    {
        private readonly Subject<T> values = new Subject<T>();
        private T value;

        internal Channel(T value, string path, IReadOnlyList<Attribute> attributes)
        {
            this.value = value;
            Path = path;
            Attributes = attributes;
        }

        public Type ClrTypeOfValues => typeof(T);
        public string Path { get; }
        public IReadOnlyList<Attribute> Attributes { get; }

        public T Value
        {
            get => value;
            set
            {
                this.value = value;
                values.OnNext(value);
            }
        }

        public IDisposable Subscribe(IObserver<T> observer) => values.Subscribe(observer);
    }
}

namespace _VL_Reactive_.Reactive.Channel_Ungeneric
{
    using System;
    using VL.Lib.Reactive;

    public static class _Operations_
    {
        /// <summary>A channel of objects that holds nothing.</summary>
        public static IChannel CreateDefault() => VL.Lib.Reactive.Channel.Create<object>(null);

        public static void ClrTypeOfValues(IChannel input, out IChannel output, out Type type)
        {
            output = input;
            type = input?.ClrTypeOfValues;
        }

        public static void Path(IChannel input, out IChannel output, out string path)
        {
            output = input;
            path = input?.Path;
        }
    }
}
