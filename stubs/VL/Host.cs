// Stand-in for the host runtime (VL.Core, VL.AppServices, VL.Model): a plain version of the host's
// machinery that the emitted nodes call (PatchedObject, NodeContext, AppHost with its logger, the
// attributes and enums the compiler stamps on them), so that a program can create the nodes and
// update them; and the core library's logging operation (_VL_Logging_) on
// Microsoft.Extensions.Logging.
namespace VL.Core
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Threading;

    public interface IVLObject
    {
    }

    public abstract class PatchedObject : IVLObject
    {
        private static int lastIdentity;
        private readonly NodeContext context;

        protected PatchedObject()
        {
        }

        protected PatchedObject(NodeContext context, uint identity)
        {
            this.context = context;
        }

        protected PatchedObject(PatchedObject other)
        {
            context = other.context;
        }

        public static uint NewIdentity() => (uint)Interlocked.Increment(ref lastIdentity);

        protected NodeContext __GetContext__() => context ?? NodeContext.CurrentRoot;

        protected AppHost __GetAppHost__() => __GetContext__().AppHost;

        protected abstract IVLObject __With__(IReadOnlyDictionary<string, object> values);

        protected abstract object __ReadProperty__(string key);
    }

    public abstract class PatchedObject<TSelf> : PatchedObject where TSelf : PatchedObject<TSelf>
    {
        protected PatchedObject()
        {
        }

        protected PatchedObject(NodeContext context, uint identity) : base(context, identity)
        {
        }

        protected PatchedObject(PatchedObject other) : base(other)
        {
        }
    }

    /// <summary>
    /// Where a node instance sits: its app host, the path of element ids from the root, and whether
    /// the node's state must be treated as immutable.
    /// </summary>
    public sealed class NodeContext
    {
        private NodeContext(AppHost appHost, ImmutableList<string> path, bool isImmutable)
        {
            AppHost = appHost;
            Path = path;
            IsImmutable = isImmutable;
        }

        internal static NodeContext CreateRoot(AppHost appHost) => new NodeContext(appHost, ImmutableList<string>.Empty, false);

        /// <summary>The root context of the current app host.</summary>
        public static NodeContext CurrentRoot => AppHost.Current.RootContext;

        public AppHost AppHost { get; }
        public ImmutableList<string> Path { get; }
        public bool IsImmutable { get; }

        /// <summary>The ids of the node's definition are not kept by this stand-in.</summary>
        public NodeContext WithDefinitionId(string documentId, string persistentId) => this;

        public NodeContext CreateSubContext(string documentId, string persistentId) =>
            new NodeContext(AppHost, Path.Add($"{documentId}/{persistentId}"), IsImmutable);

        public NodeContext WithIsImmutable(bool isImmutable) => new NodeContext(AppHost, Path, isImmutable);

        /// <summary>The host's logger for the node at this context.</summary>
        public Microsoft.Extensions.Logging.ILogger GetLogger() => AppHost.LoggerFactory.CreateLogger(string.Join("/", Path));
    }

    /// <summary>The running application: it owns the root context and is current on the threads that run its nodes.</summary>
    public sealed class AppHost
    {
        [ThreadStatic]
        private static AppHost current;

        public AppHost()
        {
            RootContext = NodeContext.CreateRoot(this);
        }

        public static AppHost Global { get; } = new AppHost();

        /// <summary>The host made current on this thread, else the global one.</summary>
        public static AppHost Current => current ?? Global;

        public NodeContext RootContext { get; }

        public Microsoft.Extensions.Logging.ILoggerFactory LoggerFactory { get; set; } = Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory.Instance;

        public Frame MakeCurrentIfNone()
        {
            if (current != null)
                return default;
            current = this;
            return new Frame(true);
        }

        public readonly struct Frame : IDisposable
        {
            private readonly bool restore;

            internal Frame(bool restore) => this.restore = restore;

            public void Dispose()
            {
                if (restore)
                    current = null;
            }
        }
    }

    public static class EventBridge
    {
        /// <summary>The occurrences of the source's event of that name.</summary>
        public static IObservable<System.Reactive.EventPattern<TEventArgs>> FromEventPattern<TEventArgs>(object source, string eventName) =>
            System.Reactive.Linq.Observable.FromEventPattern<TEventArgs>(source, eventName);
    }

    public enum SymbolSmell
    {
        Default,
        Node,
        Internal,
        Hidden,
        Obsolete,
        Experimental,
        CreatorPatch,
        AdaptiveMember,
        Represent2D,
        Attachment,
        Component,
        Do,
        Hot,
    }
}

namespace VL.Model
{
    public enum PinVisibility
    {
        Visible,
        Optional,
        Hidden,
        OnlyInspector,
    }
}

namespace VL.Core.Import
{
    using System;

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SmellAttribute : Attribute
    {
        public SmellAttribute(SymbolSmell smell) => Smell = smell;
        public SymbolSmell Smell { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class CategoryAttribute : Attribute
    {
        public CategoryAttribute(string category) => Category = category;
        public string Category { get; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class PinAttribute : Attribute
    {
        public string Name { get; set; }
        public VL.Model.PinVisibility Visibility { get; set; }
        public bool IsState { get; set; }
    }
}

namespace VL.Core.CompilerServices
{
    using System;

    [AttributeUsage(AttributeTargets.All)]
    public sealed class NameAttribute : Attribute
    {
        public NameAttribute(string name) => Name = name;
        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CreateNewAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CreateDefaultAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ShowCategoryAttribute : Attribute
    {
        public ShowCategoryAttribute(bool show) => Show = show;
        public bool Show { get; }
    }
}

namespace VL.AppServices.CompilerServices
{
    using System;

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ElementAttribute : Attribute
    {
        public string DocumentId { get; set; }
        public string PersistentId { get; set; }
        public string Name { get; set; }
        public bool IsManaged { get; set; }
        public bool IsAutoGenerated { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class SerializedDefaultValueAttribute : Attribute
    {
        public SerializedDefaultValueAttribute(string value, bool isDefault = false) => Value = value;
        public string Value { get; }
    }
}

namespace VL.AppServices
{
    using System;
    using System.Collections.Generic;

    /// <summary>Helpers that the emitted code calls.</summary>
    public static class CompilationHelper
    {
        /// <summary>A state that the host kept as object, handed back as its own type.</summary>
        public static T Restore<T>(object state, VL.Core.NodeContext nodeContext) => (T)state;

        /// <summary>A value serialized in the document: an enum value from its name, an optional from its value, else a value from its invariant text.</summary>
        public static T Deserialize<T>(string value, bool isDefault, string documentId, string persistentId) => (T)Deserialize(value, typeof(T));

        private static object Deserialize(string value, Type type) =>
            type.IsEnum ? Enum.Parse(type, value)
            : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(VL.Core.Optional<>) ? Activator.CreateInstance(type, Deserialize(value, type.GetGenericArguments()[0]))
            : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>A default construction re-entered itself: the instance being built stands for the result.</summary>
        public static T ReportRecursive<T>(T instanceBeingConstructed)
        {
            Console.Error.WriteLine($"Recursive default construction of {typeof(T).Name}.");
            return instanceBeingConstructed;
        }

        /// <summary>Disposes a node's state; a failure is reported and does not stop the caller.</summary>
        public static void ShieldedDisposeForManagedFields(object field)
        {
            try
            {
                (field as IDisposable)?.Dispose();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }

        public static T GetValueOrExisting<T>(this IReadOnlyDictionary<string, object> values, string key, ref T existing) =>
            values.TryGetValue(key, out var value) && value is T t ? t : existing;
    }
}

namespace VL.Core.Reactive
{
    /// <summary>Which way a binding passes values.</summary>
    public enum BindingType
    {
        None,
        Send,
        Receive,
        SendAndReceive,
    }
}

namespace _VL_Logging_.System.Logging.ILogger
{
    using global::Microsoft.Extensions.Logging;
    using global::System.Linq;

    public static class _Operations_
    {
        /// <summary>One structured entry: the template's holes are filled in order by the arguments.</summary>
        public static void Log(global::Microsoft.Extensions.Logging.ILogger logger, string message, LogLevel logLevel, global::VL.Lib.Collections.Spread<object> arguments,
            global::System.Exception exception, EventId eventId) => logger.Log(logLevel, eventId, exception, message, arguments.ToArray());
    }
}
