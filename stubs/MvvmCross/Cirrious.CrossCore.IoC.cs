// Stand-in for MvvmCross 3's Cirrious.CrossCore.IoC, written from its callers: a small container with constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Cirrious.CrossCore.Exceptions;

namespace Cirrious.CrossCore.IoC
{
    /// <summary>
    /// Maps an interface to a singleton, a lazily built singleton, or a type constructed on every resolve.
    /// Constructors get their parameters from the container.
    /// </summary>
    public class MvxSimpleIoCContainer
    {
        private readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();
        private readonly object _lock = new object();

        public static MvxSimpleIoCContainer Instance { get; private set; } = new MvxSimpleIoCContainer();

        /// <summary>
        /// Replaces the container with an empty one.
        /// </summary>
        public static MvxSimpleIoCContainer Initialize()
        {
            Instance = new MvxSimpleIoCContainer();
            return Instance;
        }

        public void RegisterSingleton(Type interfaceType, object theObject)
        {
            Register(interfaceType, () => theObject);
        }

        public void RegisterSingleton(Type interfaceType, Func<object> theConstructor)
        {
            var lazy = new Lazy<object>(theConstructor, LazyThreadSafetyMode.ExecutionAndPublication);
            Register(interfaceType, () => lazy.Value);
        }

        public void RegisterType(Type interfaceType, Type constructType)
        {
            Register(interfaceType, () => IocConstruct(constructType));
        }

        public bool CanResolve(Type type)
        {
            lock (_lock)
            {
                return _resolvers.ContainsKey(type);
            }
        }

        public bool TryResolve(Type type, out object resolved)
        {
            Func<object> resolver;
            lock (_lock)
            {
                _resolvers.TryGetValue(type, out resolver);
            }
            resolved = resolver == null ? null : resolver();
            return resolver != null;
        }

        public object Resolve(Type type)
        {
            object resolved;
            if (!TryResolve(type, out resolved))
            {
                throw new MvxException("Failed to resolve type {0}", type.FullName);
            }
            return resolved;
        }

        /// <summary>
        /// Uses the public constructor with the most parameters that the container can all resolve.
        /// </summary>
        public object IocConstruct(Type type)
        {
            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var parameters = constructor.GetParameters();
                var arguments = new object[parameters.Length];
                var complete = true;
                for (var i = 0; i < parameters.Length && complete; i++)
                {
                    complete = TryResolve(parameters[i].ParameterType, out arguments[i]);
                }
                if (complete)
                {
                    return constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null);
                }
            }
            throw new MvxException("Failed to construct {0}: no public constructor whose parameters can all be resolved", type.FullName);
        }

        private void Register(Type interfaceType, Func<object> resolver)
        {
            lock (_lock)
            {
                _resolvers[interfaceType] = resolver;
            }
        }
    }

    /// <summary>
    /// Present because the app's linker hints construct one; injects nothing.
    /// </summary>
    public class MvxPropertyInjector
    {
    }
}
