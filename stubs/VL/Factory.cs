// Stand-in for the host's type factory (VL.Core.IVLFactory, IVLTypeInfo, the _System_Reflection_
// operations) and its cache of built outputs (VL.AppServices.CompilerServices.Intrinsics): types
// are found by their [Name], closed over type arguments and created through their [CreateNew]
// method.
namespace VL.Core
{
    using System;
    using System.Collections.Generic;

    public interface IVLFactory
    {
        Type GetTypeByName(string name);
        IVLTypeInfo GetTypeInfo(Type type);
    }

    public interface IVLTypeInfo
    {
        Type ClrType { get; }
        IVLTypeInfo MakeGenericType(IReadOnlyList<IVLTypeInfo> arguments);
        object CreateInstance(NodeContext context, IReadOnlyDictionary<string, object> values = null);
    }
}

namespace _System_Reflection_.System.Reflection.IVLFactory
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Reflection;
    using global::VL.Core;
    using global::VL.Core.CompilerServices;

    public static class _Operations_
    {
        private static readonly Factory factory = new Factory();

        public static global::VL.Core.IVLFactory CreateDefault_H() => factory;

        public static void GetTypeByName(global::VL.Core.IVLFactory input, string name, out global::VL.Core.IVLFactory output, out Type type)
        {
            output = input;
            type = input.GetTypeByName(name);
        }

        public static void GetTypeInfo(global::VL.Core.IVLFactory input, Type type, out global::VL.Core.IVLFactory output, out IVLTypeInfo typeInfo)
        {
            output = input;
            typeInfo = input.GetTypeInfo(type);
        }

        private sealed class Factory : global::VL.Core.IVLFactory
        {
            public Type GetTypeByName(string name) => AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.GetCustomAttribute<NameAttribute>(false)?.Name == name);

            public IVLTypeInfo GetTypeInfo(Type type) => type == null ? null : new TypeInfo(type);
        }

        private sealed record TypeInfo(Type ClrType) : IVLTypeInfo
        {
            public IVLTypeInfo MakeGenericType(IReadOnlyList<IVLTypeInfo> arguments) =>
                new TypeInfo(ClrType.MakeGenericType(arguments.Select(a => a.ClrType).ToArray()));

            /// <summary>Calls the type's static method marked [CreateNew] with the context.</summary>
            public object CreateInstance(global::VL.Core.NodeContext context, IReadOnlyDictionary<string, object> values = null) =>
                ClrType.GetMethods(BindingFlags.Public | BindingFlags.Static).Single(m => m.IsDefined(typeof(CreateNewAttribute))).Invoke(null, new object[] { context });
        }
    }
}

namespace _System_Reflection_.System.Reflection.NodeContext
{
    public static class _Operations_
    {
        public static global::VL.Core.NodeContext CreateDefault_H() => global::VL.Core.NodeContext.CurrentRoot;
    }
}

namespace VL.AppServices.CompilerServices.Intrinsics
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>Keeps outputs built from inputs until the inputs change; disposes the outputs it drops.</summary>
    public sealed class CacheManager<TInputs, TOutputs> : IDisposable
    {
        private TInputs inputs;
        private bool hasInputs;

        public CacheManager(TOutputs outputs) => Outputs = outputs;

        public TOutputs Outputs { get; private set; }
        public object State { get; private set; }

        public bool InputsChanged(TInputs inputs) => !hasInputs || !EqualityComparer<TInputs>.Default.Equals(inputs, this.inputs);

        public void DisposeOutputs()
        {
            if (Outputs is ITuple outputs)
                for (var i = 0; i < outputs.Length; i++)
                    (outputs[i] as IDisposable)?.Dispose();
        }

        public CacheManager<TInputs, TOutputs> Update(TInputs inputs, bool isImmutable, bool inputsSeen, object state, TOutputs outputs)
        {
            State = state;
            Outputs = outputs;
            return Update(inputs, isImmutable, inputsSeen);
        }

        public CacheManager<TInputs, TOutputs> Update(TInputs inputs, bool isImmutable, bool inputsSeen)
        {
            this.inputs = inputs;
            hasInputs = true;
            return this;
        }

        public void Dispose() => DisposeOutputs();
    }
}
