// Stand-in for MvvmCross 3's Cirrious.MvvmCross.Binding basics, written from its callers: binding modes, the target binding
// contract, the registry of custom target bindings, and ElementAt on a plain IEnumerable.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cirrious.MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }

    public class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }
}

namespace Cirrious.MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// One bound property of one target: the binding engine pushes source values in through SetValue; two-way targets
    /// raise ValueChanged after SubscribeToEvents.
    /// </summary>
    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }

        MvxBindingMode DefaultMode { get; }

        void SetValue(object value);

        void SubscribeToEvents();

        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }
}

namespace Cirrious.MvvmCross.Binding.Bindings.Target.Construction
{
    using Cirrious.MvvmCross.Binding.Bindings.Target;

    public interface IMvxTargetBindingFactoryRegistry
    {
        /// <summary>
        /// Registers a factory for the target name on targets of type targetType (and its subclasses).
        /// </summary>
        void RegisterCustomBindingFactory(Type targetType, string targetName, Func<object, IMvxTargetBinding> factory);

        /// <summary>
        /// The most specific registered factory for the target's type and name makes the binding; false when none fits.
        /// </summary>
        bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
    }

    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly List<Tuple<Type, string, Func<object, IMvxTargetBinding>>> _factories =
            new List<Tuple<Type, string, Func<object, IMvxTargetBinding>>>();

        public void RegisterCustomBindingFactory(Type targetType, string targetName, Func<object, IMvxTargetBinding> factory)
        {
            _factories.Add(Tuple.Create(targetType, targetName, factory));
        }

        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            Tuple<Type, string, Func<object, IMvxTargetBinding>> best = null;
            foreach (var factory in _factories)
            {
                if (factory.Item2 == targetName && factory.Item1.IsInstanceOfType(target)
                    && (best == null || best.Item1.IsAssignableFrom(factory.Item1)))
                {
                    best = factory;
                }
            }
            binding = best == null ? null : best.Item3(target);
            return binding != null;
        }
    }

    public static class MvxTargetBindingFactoryRegistryExtensions
    {
        /// <summary>
        /// Registers `factory` for binding target `customName` on views of type TView, e.g.
        /// registry.RegisterCustomBindingFactory&lt;SwitchCompat&gt;("Checked", view => new SwitchCompatTargetBinding(view)).
        /// Custom factories are consulted before the built-in targets.
        /// </summary>
        public static void RegisterCustomBindingFactory<TView>(this IMvxTargetBindingFactoryRegistry registry, string customName,
            Func<TView, IMvxTargetBinding> factory) where TView : class
        {
            registry.RegisterCustomBindingFactory(typeof(TView), customName, target => factory((TView)target));
        }
    }
}

namespace Cirrious.MvvmCross.Binding.ExtensionMethods
{
    public static class MvxEnumerableExtensions
    {
        public static object ElementAt(this IEnumerable items, int position)
        {
            var list = items as IList;
            if (list != null)
            {
                return list[position];
            }
            var index = 0;
            foreach (var item in items)
            {
                if (index++ == position)
                {
                    return item;
                }
            }
            throw new ArgumentOutOfRangeException("position");
        }

        public static int Count(this IEnumerable items)
        {
            var collection = items as ICollection;
            if (collection != null)
            {
                return collection.Count;
            }
            var count = 0;
            foreach (var item in items)
            {
                count++;
            }
            return count;
        }
    }
}
