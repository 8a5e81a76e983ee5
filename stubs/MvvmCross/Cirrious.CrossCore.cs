// Stand-in for MvvmCross 3's Cirrious.CrossCore.Mvx, written from its callers: the static entry to the IoC container and to trace.
using System;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore
{
    public static class Mvx
    {
        // Exactly one Resolve<T>: Hudaf uses it as a method group (new Lazy<T>(Mvx.Resolve<T>, ...)).
        public static T Resolve<T>() where T : class
        {
            return (T)MvxSimpleIoCContainer.Instance.Resolve(typeof(T));
        }

        public static bool TryResolve<T>(out T resolved) where T : class
        {
            object instance;
            var found = MvxSimpleIoCContainer.Instance.TryResolve(typeof(T), out instance);
            resolved = (T)instance;
            return found;
        }

        public static bool CanResolve<T>() where T : class
        {
            return MvxSimpleIoCContainer.Instance.CanResolve(typeof(T));
        }

        public static void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
        {
            MvxSimpleIoCContainer.Instance.RegisterSingleton(typeof(TInterface), theObject);
        }

        /// <summary>
        /// Lazy: the constructor runs once, on the first resolve.
        /// </summary>
        public static void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        {
            MvxSimpleIoCContainer.Instance.RegisterSingleton(typeof(TInterface), () => theConstructor());
        }

        public static void LazyConstructAndRegisterSingleton<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface
        {
            MvxSimpleIoCContainer.Instance.RegisterSingleton(typeof(TInterface), () => IocConstruct(typeof(TType)));
        }

        public static void ConstructAndRegisterSingleton<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface
        {
            MvxSimpleIoCContainer.Instance.RegisterSingleton(typeof(TInterface), IocConstruct(typeof(TType)));
        }

        /// <summary>
        /// A new TType is constructed on every resolve.
        /// </summary>
        public static void RegisterType<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface
        {
            MvxSimpleIoCContainer.Instance.RegisterType(typeof(TInterface), typeof(TType));
        }

        public static T IocConstruct<T>() where T : class
        {
            return (T)IocConstruct(typeof(T));
        }

        public static object IocConstruct(Type type)
        {
            return MvxSimpleIoCContainer.Instance.IocConstruct(type);
        }

        public static void Trace(string format, params object[] args)
        {
            Trace(MvxTraceLevel.Diagnostic, format, args);
        }

        public static void Warning(string format, params object[] args)
        {
            Trace(MvxTraceLevel.Warning, format, args);
        }

        public static void Error(string format, params object[] args)
        {
            Trace(MvxTraceLevel.Error, format, args);
        }

        /// <summary>
        /// Goes to the registered IMvxTrace with tag "mvx"; dropped when none is registered.
        /// </summary>
        public static void Trace(MvxTraceLevel level, string format, params object[] args)
        {
            IMvxTrace trace;
            if (TryResolve(out trace))
            {
                trace.Trace(level, "mvx", format, args);
            }
        }
    }
}
