// Stand-in for MvvmCross 3's Cirrious.MvvmCross.Binding.Droid.Target, written from its callers: the base of the app's custom
// target bindings and the built-in targets the layouts use (Text, Checked, Rating, Click, Visible, Hidden, Enabled, any settable property).
using System;
using System.Reflection;
using System.Windows.Input;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Bindings;
using Cirrious.MvvmCross.Binding.Bindings.Target;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;

namespace Cirrious.MvvmCross.Binding.Droid.Target
{
    /// <summary>
    /// Base of Android target bindings: SetValue runs SetValueImpl on the UI thread; FireValueChanged reports a change
    /// made on the view (ignored while the binding itself is setting the view).
    /// </summary>
    public abstract class MvxAndroidTargetBinding : IMvxTargetBinding
    {
        private bool _isUpdatingTarget;

        protected MvxAndroidTargetBinding(object target)
        {
            Target = target;
        }

        protected object Target { get; private set; }

        public abstract Type TargetType { get; }

        public virtual MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.OneWay; }
        }

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        /// <summary>
        /// Unlike MvvmCross 3, whose target bindings convert the incoming value to the target type
        /// before SetValueImpl, this stub passes the value through unchanged. Only MvxFullBinding's
        /// MakeSafe call converts it, so a caller of SetValue that skips that step can make the
        /// casts in SetValueImpl throw.
        /// </summary>
        public virtual void SetValue(object value)
        {
            MvxAndroidHost.Run(() =>
            {
                var target = Target;
                if (target == null)
                {
                    return;
                }
                _isUpdatingTarget = true;
                try
                {
                    SetValueImpl(target, value);
                }
                finally
                {
                    _isUpdatingTarget = false;
                }
            });
        }

        protected abstract void SetValueImpl(object target, object value);

        public virtual void SubscribeToEvents()
        {
        }

        protected void FireValueChanged(object newValue)
        {
            var handler = ValueChanged;
            if (!_isUpdatingTarget && handler != null)
            {
                handler(this, new MvxTargetChangedEventArgs(newValue));
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                Target = null;
            }
        }
    }

    /// <summary>
    /// Chooses the target binding for a name: the app's registered factories first, then the built-in view targets,
    /// then any public settable property of that name on the target (one-way).
    /// </summary>
    internal static class MvxAndroidTargetBindings
    {
        public static IMvxUpdateableBinding CreateBinding(object source, object target, MvxBindingDescription description)
        {
            var targetBinding = CreateTargetBinding(target, description.TargetName);
            if (targetBinding == null)
            {
                Mvx.Warning("Binding: {0} has no bindable target {1}", target.GetType().Name, description.TargetName);
                return null;
            }
            return new MvxFullBinding(source, description.SourcePath, targetBinding, description.Mode);
        }

        private static IMvxTargetBinding CreateTargetBinding(object target, string name)
        {
            IMvxTargetBindingFactoryRegistry registry;
            IMvxTargetBinding binding;
            if (Mvx.TryResolve(out registry) && registry.TryCreateBinding(target, name, out binding))
            {
                return binding;
            }
            var view = target as View;
            if (view != null)
            {
                // Only these seven names are built in here. MvvmCross 3's Android binding setup
                // registers more view targets than these, and any other name falls through to the
                // settable-property lookup below or gives no binding.
                switch (name)
                {
                    case "Text":
                        if (view is TextView)
                        {
                            return new MvxTextViewTextTargetBinding((TextView)view);
                        }
                        break;
                    case "Checked":
                        if (view is CompoundButton)
                        {
                            return new MvxCompoundButtonCheckedTargetBinding((CompoundButton)view);
                        }
                        break;
                    case "Rating":
                        if (view is RatingBar)
                        {
                            return new MvxRatingBarRatingTargetBinding((RatingBar)view);
                        }
                        break;
                    case "Click":
                        return new MvxViewClickTargetBinding(view);
                    case "Visible":
                        return new MvxViewVisibleTargetBinding(view, false);
                    case "Hidden":
                        return new MvxViewVisibleTargetBinding(view, true);
                    case "Enabled":
                        return new MvxViewEnabledTargetBinding(view);
                }
            }
            var property = MvxSourcePathObserver.FindProperty(target.GetType(), name);
            return property != null && property.CanWrite ? new MvxPropertyTargetBinding(target, property) : null;
        }
    }

    /// <summary>
    /// Text of any TextView; two-way on an EditText (TextChanged).
    /// </summary>
    internal class MvxTextViewTextTargetBinding : MvxAndroidTargetBinding
    {
        public MvxTextViewTextTargetBinding(TextView view) : base(view)
        {
        }

        public override Type TargetType
        {
            get { return typeof(string); }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return Target is EditText ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay; }
        }

        public override void SubscribeToEvents()
        {
            ((TextView)Target).TextChanged += OnTextChanged;
        }

        private void OnTextChanged(object sender, EventArgs args)
        {
            var view = Target as TextView;
            if (view != null)
            {
                FireValueChanged(view.Text);
            }
        }

        protected override void SetValueImpl(object target, object value)
        {
            var view = (TextView)target;
            var text = (string)value ?? "";
            if (view.Text != text)
            {
                view.Text = text;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            var view = Target as TextView;
            if (isDisposing && view != null)
            {
                view.TextChanged -= OnTextChanged;
            }
            base.Dispose(isDisposing);
        }
    }

    /// <summary>
    /// Checked of a CheckBox, Switch or other CompoundButton, two-way (CheckedChange).
    /// </summary>
    internal class MvxCompoundButtonCheckedTargetBinding : MvxAndroidTargetBinding
    {
        public MvxCompoundButtonCheckedTargetBinding(CompoundButton view) : base(view)
        {
        }

        public override Type TargetType
        {
            get { return typeof(bool); }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.TwoWay; }
        }

        public override void SubscribeToEvents()
        {
            ((CompoundButton)Target).CheckedChange += OnCheckedChange;
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs args)
        {
            var view = Target as CompoundButton;
            if (view != null)
            {
                FireValueChanged(view.Checked);
            }
        }

        protected override void SetValueImpl(object target, object value)
        {
            var view = (CompoundButton)target;
            if (view.Checked != (bool)value)
            {
                view.Checked = (bool)value;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            var view = Target as CompoundButton;
            if (isDisposing && view != null)
            {
                view.CheckedChange -= OnCheckedChange;
            }
            base.Dispose(isDisposing);
        }
    }

    /// <summary>
    /// Rating of a RatingBar, two-way (RatingBarChange); the source property gets the stars converted to its type.
    /// </summary>
    internal class MvxRatingBarRatingTargetBinding : MvxAndroidTargetBinding
    {
        public MvxRatingBarRatingTargetBinding(RatingBar view) : base(view)
        {
        }

        public override Type TargetType
        {
            get { return typeof(float); }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.TwoWay; }
        }

        public override void SubscribeToEvents()
        {
            ((RatingBar)Target).RatingBarChange += OnRatingBarChange;
        }

        private void OnRatingBarChange(object sender, RatingBar.RatingBarChangeEventArgs args)
        {
            FireValueChanged(args.Rating);
        }

        protected override void SetValueImpl(object target, object value)
        {
            ((RatingBar)target).Rating = (float)value;
        }

        protected override void Dispose(bool isDisposing)
        {
            var view = Target as RatingBar;
            if (isDisposing && view != null)
            {
                view.RatingBarChange -= OnRatingBarChange;
            }
            base.Dispose(isDisposing);
        }
    }

    /// <summary>
    /// Click runs the bound command when it can execute; the view is enabled while the command can execute.
    /// </summary>
    internal class MvxViewClickTargetBinding : MvxAndroidTargetBinding
    {
        private ICommand _command;

        public MvxViewClickTargetBinding(View view) : base(view)
        {
            view.Click += OnClick;
        }

        public override Type TargetType
        {
            get { return typeof(ICommand); }
        }

        private void OnClick(object sender, EventArgs args)
        {
            var command = _command;
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }

        protected override void SetValueImpl(object target, object value)
        {
            if (_command != null)
            {
                _command.CanExecuteChanged -= OnCanExecuteChanged;
            }
            _command = value as ICommand;
            if (_command != null)
            {
                _command.CanExecuteChanged += OnCanExecuteChanged;
            }
            UpdateEnabled();
        }

        private void OnCanExecuteChanged(object sender, EventArgs args)
        {
            MvxAndroidHost.Run(UpdateEnabled);
        }

        private void UpdateEnabled()
        {
            var view = Target as View;
            if (view != null)
            {
                view.Enabled = _command != null && _command.CanExecute(null);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            var view = Target as View;
            if (isDisposing && view != null)
            {
                view.Click -= OnClick;
                if (_command != null)
                {
                    _command.CanExecuteChanged -= OnCanExecuteChanged;
                }
            }
            base.Dispose(isDisposing);
        }
    }

    /// <summary>
    /// Visible: a true value (see MvxValueConversion.ToBoolean) shows the view, otherwise Gone; Hidden the other way round.
    /// </summary>
    internal class MvxViewVisibleTargetBinding : MvxAndroidTargetBinding
    {
        private readonly bool _hidden;

        public MvxViewVisibleTargetBinding(View view, bool hidden) : base(view)
        {
            _hidden = hidden;
        }

        public override Type TargetType
        {
            get { return typeof(bool); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            ((View)target).Visibility = (bool)value != _hidden ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    internal class MvxViewEnabledTargetBinding : MvxAndroidTargetBinding
    {
        public MvxViewEnabledTargetBinding(View view) : base(view)
        {
        }

        public override Type TargetType
        {
            get { return typeof(bool); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            ((View)target).Enabled = (bool)value;
        }
    }

    /// <summary>
    /// Any public settable property, e.g. MvxListView.ItemsSource / ItemClick, a custom view's Url, a trigger's Value.
    /// </summary>
    internal class MvxPropertyTargetBinding : MvxAndroidTargetBinding
    {
        private readonly PropertyInfo _property;

        public MvxPropertyTargetBinding(object target, PropertyInfo property) : base(target)
        {
            _property = property;
        }

        public override Type TargetType
        {
            get { return _property.PropertyType; }
        }

        protected override void SetValueImpl(object target, object value)
        {
            try
            {
                _property.SetValue(target, value, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (ArgumentException)
            {
                Mvx.Warning("Binding: cannot set {0}.{1} to {2}", target.GetType().Name, _property.Name, value);
            }
        }
    }
}
