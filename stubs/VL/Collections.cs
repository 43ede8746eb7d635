// Stand-in for the core library's collections (VL.Lib.Collections, _VL_Collections_, the spread
// builders of VL.Core.Utils, VL.Core.CompilerServices.CollectionExtensions): an immutable Spread,
// the immutable dictionary's default and the operations this library calls on them.
namespace VL.Lib.Collections
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Linq;

    /// <summary>An immutable list.</summary>
    public sealed class Spread<T> : IReadOnlyList<T>
    {
        public static readonly Spread<T> Empty = new Spread<T>(ImmutableArray<T>.Empty);

        private readonly ImmutableArray<T> items;

        internal Spread(ImmutableArray<T> items) => this.items = items;

        public int Count => items.Length;
        public T this[int index] => items[index];
        public ImmutableArray<T> AsImmutableArray() => items;

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)items).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override bool Equals(object obj) => obj is Spread<T> other && items.SequenceEqual(other.items);
        public override int GetHashCode() => items.Aggregate(Count, (h, item) => h * 31 + (item?.GetHashCode() ?? 0));
    }
}

namespace VL.Core.Utils
{
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using VL.Lib.Collections;

    public static class CollectionBuilders
    {
        public static SpreadBuilder<T> GetBuilder<T>(Spread<T> previous, int capacity) => new SpreadBuilder<T>(previous, capacity);

        /// <summary>Builds a spread; when it holds the same items as the previous one, that one is handed back.</summary>
        public sealed class SpreadBuilder<T>
        {
            private readonly Spread<T> previous;
            private readonly ImmutableArray<T>.Builder items;

            internal SpreadBuilder(Spread<T> previous, int capacity)
            {
                this.previous = previous;
                items = ImmutableArray.CreateBuilder<T>(capacity);
            }

            public void Add(T item) => items.Add(item);

            public Spread<T> Commit()
            {
                var result = new Spread<T>(items.ToImmutable());
                return previous != null && previous.Equals(result) ? previous : result;
            }
        }
    }
}

namespace _VL_Collections_.Collections.Spread
{
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Linq;
    using VL.Lib.Collections;

    public static class _Operations_
    {
        public static Spread<T> CreateDefault<T>() => Spread<T>.Empty;

        public static void FromSequence<T>(IEnumerable<T> input, out Spread<T> result) => result = new Spread<T>(input.ToImmutableArray());

        public static void Contains<T>(IEnumerable<T> input, T item, out bool result) => result = input.Contains(item);

        /// <summary>The spread of the pin group's inputs.</summary>
        public static void Cons<T>(Spread<T> input, out Spread<T> result) => result = input ?? Spread<T>.Empty;
    }
}

namespace _VL_Collections_.Collections.Dictionary
{
    using System.Collections.Immutable;

    public static class _Operations_
    {
        public static ImmutableDictionary<TKey, TValue> CreateDefault<TKey, TValue>() => ImmutableDictionary<TKey, TValue>.Empty;
    }
}

namespace VL.Core.CompilerServices
{
    using System;
    using System.Collections.Generic;
    using VL.Lib.Collections;

    public static class CollectionExtensions
    {
        public static ReadOnlySpan<T> AsSpan<T>(this Spread<T> spread) => spread == null ? default : spread.AsImmutableArray().AsSpan();

        public static T ValueOrDefault<T>(this IReadOnlyList<T> list, int index) => list != null && index >= 0 && index < list.Count ? list[index] : default;
    }
}

namespace _VL_Collections_.Collections.Mutable.MutableArray
{
    public static class _Operations_
    {
        public static void Decons<T>(T[] input, out T[] output) => output = input;
    }
}
