// Stand-in for MvvmCross 3's Cirrious.MvvmCross.Binding.BindingContext, written from its callers: the binding context a view
// owns, and fluent binding sets (CreateBindingSet, Bind, For, To, Apply).
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Bindings;
using Cirrious.MvvmCross.Binding.Droid.Target;

namespace Cirrious.MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; }
    }

    /// <summary>
    /// Holds a view's bindings; setting DataContext rebinds every binding to the new source.
    /// </summary>
    public interface IMvxBindingContext
    {
        object DataContext { get; set; }

        void RegisterBinding(object target, IMvxUpdateableBinding binding);

        void ClearAllBindings();
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<IMvxUpdateableBinding> _bindings = new List<IMvxUpdateableBinding>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public object DataContext
        {
            get { return _dataContext; }
            set
            {
                _dataContext = value;
                foreach (var binding in Snapshot())
                {
                    binding.DataContext = value;
                }
            }
        }

        public void RegisterBinding(object target, IMvxUpdateableBinding binding)
        {
            lock (_bindings)
            {
                _bindings.Add(binding);
            }
        }

        public void ClearAllBindings()
        {
            var all = Snapshot();
            lock (_bindings)
            {
                _bindings.Clear();
            }
            foreach (var binding in all)
            {
                binding.Dispose();
            }
        }

        private List<IMvxUpdateableBinding> Snapshot()
        {
            lock (_bindings)
            {
                return new List<IMvxUpdateableBinding>(_bindings);
            }
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TTarget, TSource> CreateBindingSet<TTarget, TSource>(this TTarget target)
            where TTarget : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TTarget, TSource>(target);
        }

        /// <summary>
        /// Binds target's `targetName` to `sourcePath` of the owner's DataContext and registers the binding in its context.
        /// </summary>
        internal static void AddBinding(this IMvxBindingContextOwner owner, object target, string targetName, string sourcePath,
            MvxBindingMode mode = MvxBindingMode.Default)
        {
            var binding = MvxAndroidTargetBindings.CreateBinding(owner.BindingContext.DataContext, target,
                new MvxBindingDescription(targetName, sourcePath, mode));
            if (binding != null)
            {
                owner.BindingContext.RegisterBinding(target, binding);
            }
        }
    }

    /// <summary>
    /// Collects binding descriptions; Apply() creates them all against the owner's binding context.
    /// </summary>
    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _owner;
        private readonly List<IMvxApplicable> _descriptions = new List<IMvxApplicable>();

        public MvxFluentBindingDescriptionSet(TOwningTarget owner)
        {
            _owner = owner;
        }

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget) where TChildTarget : class
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(_owner, childTarget);
            _descriptions.Add(description);
            return description;
        }

        public void Apply()
        {
            foreach (var description in _descriptions)
            {
                description.Apply();
            }
            _descriptions.Clear();
        }
    }

    internal interface IMvxApplicable
    {
        void Apply();
    }

    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxApplicable where TTarget : class
    {
        private readonly IMvxBindingContextOwner _owner;
        private readonly TTarget _target;
        private string _targetName;
        private string _sourcePath = "";

        public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target)
        {
            _owner = owner;
            _target = target;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName)
        {
            _targetName = targetPropertyName;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetProperty)
        {
            _targetName = MemberPath(targetProperty.Body);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePath)
        {
            _sourcePath = sourcePath;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty)
        {
            _sourcePath = MemberPath(sourceProperty.Body);
            return this;
        }

        void IMvxApplicable.Apply()
        {
            if (_target == null)
            {
                Mvx.Warning("Binding: no target for {0} {1}", _targetName, _sourcePath);
                return;
            }
            // With no For() this stub logs a warning and creates no binding. MvvmCross 3 instead
            // falls back to the default binding property registered for the target's type, such as
            // Text for a TextView.
            if (_targetName == null)
            {
                Mvx.Warning("Binding: no target property given (For) for {0} on {1}", _sourcePath, _target.GetType().Name);
                return;
            }
            _owner.AddBinding(_target, _targetName, _sourcePath);
        }

        /// <summary>
        /// vm => vm.Message.Title gives "Message.Title"; the parameter alone gives "".
        /// </summary>
        private static string MemberPath(Expression expression)
        {
            var names = new List<string>();
            while (true)
            {
                var unary = expression as UnaryExpression;
                if (unary != null)
                {
                    expression = unary.Operand;
                    continue;
                }
                var member = expression as MemberExpression;
                if (member == null)
                {
                    break;
                }
                names.Insert(0, member.Member.Name);
                expression = member.Expression;
            }
            if (!(expression is ParameterExpression))
            {
                // Indexed paths such as vm => vm.Items[0] reach this throw in the stub. MvvmCross
                // 3's expression parser accepts them and turns them into indexer segments of the
                // path.
                throw new ArgumentException("Binding expressions must be property paths like vm => vm.A.B");
            }
            return string.Join(".", names);
        }
    }
}
