// Stand-in for the core library's reactive nodes (VL.Lib.Reactive, _VL_Reactive_): ToObservable,
// ToObservable (Sequence), ToObservable (Switch), HoldLatest, ForEach, ForEach (Keep), Select,
// OfType, the EventPattern and Observable operations, doing their work on System.Reactive.
namespace VL.Lib.Reactive
{
    using System;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;

    /// <summary>State of ToObservable: one subject that the node hands out every frame.</summary>
    public sealed class ToObservable<T> : IDisposable
    {
        internal readonly Subject<T> Subject = new Subject<T>();

        public void Dispose() => Subject.Dispose();
    }

    public sealed class ToObservableSequence<T> : IDisposable
    {
        internal readonly Subject<T> Subject = new Subject<T>();

        public void Dispose() => Subject.Dispose();
    }

    /// <summary>State of ToObservable (Switch): its output follows the newest source it was handed with switch on.</summary>
    public sealed class ToObservableSwitch<T> : IDisposable
    {
        internal readonly BehaviorSubject<IObservable<T>> Sources = new BehaviorSubject<IObservable<T>>(Observable.Never<T>());
        internal readonly IObservable<T> Output;

        internal ToObservableSwitch() => Output = Sources.Switch();

        public void Dispose() => Sources.Dispose();
    }

    /// <summary>
    /// State of ForEach (Keep): each subscription to its output gets a state from the create
    /// function, and each input is mapped by the update function to the next state and an output,
    /// which is passed on when the update function's keep flag is true.
    /// </summary>
    public abstract class ForEachBase<TState, TIn, TOut> : IDisposable
    {
        private IObservable<TIn> source;
        private IObservable<TOut> output = Observable.Empty<TOut>();
        private Func<TState> create;
        private Func<TState, TIn, Tuple<TState, TOut, bool>> update;

        internal IObservable<TOut> Update(IObservable<TIn> source, bool reset, Func<TState> create, Func<TState, TIn, Tuple<TState, TOut, bool>> update)
        {
            this.create = create;
            this.update = update;
            if (reset || !ReferenceEquals(source, this.source))
            {
                this.source = source;
                output = source == null ? Observable.Empty<TOut>() : Observable.Create<TOut>(observer =>
                {
                    var state = this.create();
                    return source.Subscribe(input =>
                    {
                        var next = this.update(state, input);
                        state = next.Item1;
                        if (next.Item3)
                            observer.OnNext(next.Item2);
                    }, observer.OnError, observer.OnCompleted);
                });
            }
            return output;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>State of ForEach: ForEach (Keep) that passes on every output.</summary>
    public sealed class ForEach<TState, TIn, TOut> : ForEachBase<TState, TIn, TOut>
    {
    }

    public sealed class ForEachKeep<TState, TIn, TOut> : ForEachBase<TState, TIn, TOut>
    {
    }

    /// <summary>State of HoldLatest: the latest value of its source, which may arrive on any thread.</summary>
    public sealed class HoldLatest<T> : IDisposable
    {
        private readonly object gate = new object();
        private readonly T initial;
        private T latest;
        private bool onData;
        private IObservable<T> source;
        private IDisposable subscription;

        internal HoldLatest(T initial)
        {
            this.initial = latest = initial;
        }

        internal void Update(IObservable<T> newSource, bool reset)
        {
            if (reset)
                Set(initial, false);
            if (ReferenceEquals(newSource, source))
                return;
            subscription?.Dispose();
            source = newSource;
            subscription = newSource?.Subscribe(value => Set(value, true));
        }

        internal (T Latest, bool OnData) Read()
        {
            lock (gate)
            {
                var result = (latest, onData);
                onData = false;
                return result;
            }
        }

        private void Set(T value, bool arrived)
        {
            lock (gate)
            {
                latest = value;
                onData |= arrived;
            }
        }

        public void Dispose() => subscription?.Dispose();
    }
}

namespace _VL_Reactive_.Reactive.ToObservable
{
    using System;
    using VL.Core;
    using VL.Lib.Reactive;

    public static class _Operations_
    {
        public static void Create_H<T>(NodeContext nodeContext, out ToObservable<T> state) => state = new ToObservable<T>();

        /// <summary>Hands out the same observable every frame; when send is true, the value goes to its subscribers now.</summary>
        public static void Update_H<T>(ToObservable<T> state, T value, bool send, out ToObservable<T> stateOut, out IObservable<T> result)
        {
            if (send)
                state.Subject.OnNext(value);
            stateOut = state;
            result = state.Subject;
        }
    }
}

namespace _VL_Reactive_.Reactive.ToObservable_Sequence
{
    using System;
    using System.Collections.Generic;
    using VL.Core;
    using VL.Lib.Reactive;

    public static class _Operations_
    {
        public static void Create_H<T>(NodeContext nodeContext, out ToObservableSequence<T> state) => state = new ToObservableSequence<T>();

        /// <summary>Hands out the same observable every frame; when send is true, each item goes to its subscribers now.</summary>
        public static void Update_H<T>(ToObservableSequence<T> state, IEnumerable<T> values, bool send, out ToObservableSequence<T> stateOut, out IObservable<T> result)
        {
            if (send)
                foreach (var value in values)
                    state.Subject.OnNext(value);
            stateOut = state;
            result = state.Subject;
        }
    }
}

namespace _VL_Reactive_.Reactive.HoldLatest
{
    using System;
    using VL.Core;
    using VL.Lib.Reactive;

    public static class _Operations_
    {
        public static void Create_H<T>(NodeContext nodeContext, T initial, out HoldLatest<T> state) => state = new HoldLatest<T>(initial);

        public static void Update_H<T>(HoldLatest<T> state, IObservable<T> source, bool reset, out HoldLatest<T> stateOut)
        {
            state.Update(source, reset);
            stateOut = state;
        }

        /// <summary>The latest value, and whether one arrived since the last read.</summary>
        public static void GetData_H<T>(HoldLatest<T> state, out HoldLatest<T> stateOut, out T latest, out bool onData)
        {
            (latest, onData) = state.Read();
            stateOut = state;
        }
    }
}

namespace _VL_Reactive_.Reactive
{
    using System;
    using System.Reactive.Linq;
    using Rx = System.Reactive.Linq.Observable;
    using VL.Core;

    /// <summary>Select: the source mapped through the selector of the latest frame, rebuilt when the source changes.</summary>
    public sealed class Select_P<TSourceObservable, TSource, TResult> where TSourceObservable : IObservable<TSource>
    {
        private IObservable<TSource> source;
        private IObservable<TResult> result = Rx.Empty<TResult>();
        private Func<TSource, int, TResult> selector;

        public static Select_P<TSourceObservable, TSource, TResult> Create<AdM>(NodeContext nodeContext) where AdM : struct => new();

        public static Select_P<TSourceObservable, TSource, TResult> CreateDefault<AdM>() where AdM : struct => new();

        public Select_P<TSourceObservable, TSource, TResult> Update<AdM>(TSourceObservable source, Func<TSource, int, TResult> selector, out IObservable<TResult> result, out bool changed)
            where AdM : struct
        {
            this.selector = selector;
            changed = !ReferenceEquals(source, this.source);
            if (changed)
            {
                this.source = source;
                this.result = source == null ? Rx.Empty<TResult>() : source.Select((x, i) => this.selector(x, i));
            }
            result = this.result;
            return this;
        }
    }
}

namespace _VL_Reactive_.Reactive.ToObservable_Switch
{
    using System;
    using VL.Core;
    using VL.Lib.Reactive;

    public static class _Operations_
    {
        public static void Create<T>(NodeContext nodeContext, out ToObservableSwitch<T> state) => state = new ToObservableSwitch<T>();

        /// <summary>Hands out the same observable every frame; with switch on, it follows the given source from now on.</summary>
        public static void Update<T>(ToObservableSwitch<T> state, IObservable<T> source, bool @switch, out ToObservableSwitch<T> stateOut, out IObservable<T> result)
        {
            if (@switch)
                state.Sources.OnNext(source ?? System.Reactive.Linq.Observable.Never<T>());
            stateOut = state;
            result = state.Output;
        }
    }
}

namespace _VL_Reactive_.Reactive.ForEach
{
    using System;
    using VL.Core;
    using VL.Lib.Reactive;

    public static class _Operations_
    {
        public static void Create_H<TState, TIn, TOut>(NodeContext nodeContext, out ForEach<TState, TIn, TOut> state) => state = new ForEach<TState, TIn, TOut>();

        /// <summary>The output is built anew when the source changes or on reset; the latest functions are the ones called.</summary>
        public static void Update_H<TState, TIn, TOut>(ForEach<TState, TIn, TOut> state, IObservable<TIn> source, bool reset, Func<TState> create,
            Func<TState, TIn, Tuple<TState, TOut>> update, out ForEach<TState, TIn, TOut> stateOut, out IObservable<TOut> result)
        {
            result = state.Update(source, reset, create, (s, input) =>
            {
                var next = update(s, input);
                return Tuple.Create(next.Item1, next.Item2, true);
            });
            stateOut = state;
        }
    }
}

namespace _VL_Reactive_.Reactive.ForEach_Keep
{
    using System;
    using VL.Core;
    using VL.Lib.Reactive;

    public static class _Operations_
    {
        public static void Create_H<TState, TIn, TOut>(NodeContext nodeContext, out ForEachKeep<TState, TIn, TOut> state) => state = new ForEachKeep<TState, TIn, TOut>();

        /// <summary>As ForEach, passing on an output only when the update function's keep flag is true.</summary>
        public static void Update_H<TState, TIn, TOut>(ForEachKeep<TState, TIn, TOut> state, IObservable<TIn> source, bool reset, Func<TState> create,
            Func<TState, TIn, Tuple<TState, TOut, bool>> update, out ForEachKeep<TState, TIn, TOut> stateOut, out IObservable<TOut> result)
        {
            result = state.Update(source, reset, create, update);
            stateOut = state;
        }
    }
}

namespace _VL_Reactive_.Reactive.EventPattern
{
    public static class _Operations_
    {
        public static void EventArgs<TSender, TEventArgs>(System.Reactive.EventPattern<TSender, TEventArgs> input, out TEventArgs eventArgs) => eventArgs = input.EventArgs;
    }
}

namespace _VL_Reactive_.Reactive.Observable
{
    using System;
    using System.Reactive.Linq;
    using Rx = System.Reactive.Linq.Observable;

    public static class _Operations_
    {
        /// <summary>An observable that sends nothing.</summary>
        public static IObservable<T> CreateDefault<T>() => Rx.Empty<T>();

        public static void OfType<TResult>(IObservable<object> input, out IObservable<TResult> result) => result = input.OfType<TResult>();

        public static void Where<T>(IObservable<T> input, Func<T, bool> predicate, out IObservable<T> result) => result = input.Where(predicate);

        public static void Select<TSource, TResult>(IObservable<TSource> input, Func<TSource, int, TResult> selector, out IObservable<TResult> result) => result = input.Select(selector);
    }
}

namespace _VL_Reactive_.Reactive
{
    using System;
    using System.Reactive.Linq;
    using Rx = System.Reactive.Linq.Observable;
    using VL.Core;

    /// <summary>OfType: the items of the source of the given type, rebuilt when the source changes.</summary>
    public sealed class OfType_P<TSourceObservable, TResult> where TSourceObservable : IObservable<object>
    {
        private IObservable<object> source;
        private IObservable<TResult> result = Rx.Empty<TResult>();

        public static OfType_P<TSourceObservable, TResult> Create<AdM>(NodeContext nodeContext) where AdM : struct => new();

        public static OfType_P<TSourceObservable, TResult> CreateDefault<AdM>() where AdM : struct => new();

        public OfType_P<TSourceObservable, TResult> Update<AdM>(TSourceObservable source, out IObservable<TResult> result, out bool changed) where AdM : struct
        {
            changed = !ReferenceEquals(source, this.source);
            if (changed)
            {
                this.source = source;
                this.result = source == null ? Rx.Empty<TResult>() : source.OfType<TResult>();
            }
            result = this.result;
            return this;
        }
    }
}
