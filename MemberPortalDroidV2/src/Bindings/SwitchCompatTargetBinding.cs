/*
 * Binds a SwitchCompat's checked state both ways to a bool view-model property. Source values are
 * written to Checked in SetValueImpl. User toggles raise CheckedChange, and OnCheckedChanged
 * forwards them to the binding as the new value. SubscribeToEvents attaches that handler and
 * Dispose detaches it, so the two must stay matched or the switch keeps a reference to a disposed
 * binding.
 */
using System;
using Android.Support.V7.Widget;
using Android.Widget;
using SwitchCompat = Android.Support.V7.Widget.SwitchCompat;
using Cirrious.MvvmCross.Binding.Droid.Target;

namespace MemberPortal.Droid.V2.Bindings
{
    public class SwitchCompatTargetBinding : MvxAndroidTargetBinding
    {
        protected SwitchCompat SwitchCompat
        {
            get { return (SwitchCompat)Target; }
        }

        public SwitchCompatTargetBinding(SwitchCompat target) : base(target)
        {
        }

        public override void SubscribeToEvents()
        {
            SwitchCompat.CheckedChange += OnCheckedChanged;
        }

        private void OnCheckedChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // If Target is null or no longer a SwitchCompat, nothing is pushed to the source.
            var switchCompat = Target as SwitchCompat;
            if (switchCompat == null)
                return;

            this.FireValueChanged(switchCompat.Checked);
        }

        protected override void SetValueImpl(object target, object value)
        {
            var switchCompat = target as SwitchCompat;
            if (switchCompat == null)
                return;

            // The value must be a boxed bool, and TargetType tells the binder to convert the
            // source to bool before it arrives here.
            switchCompat.Checked = (bool) value;
        }

        public override Type TargetType
        {
            get { return typeof(bool); }
        }

        public override Cirrious.MvvmCross.Binding.MvxBindingMode DefaultMode
        {
            get { return Cirrious.MvvmCross.Binding.MvxBindingMode.TwoWay; }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                var switchCompat = Target as SwitchCompat;
                if (switchCompat != null)
                {
                    switchCompat.CheckedChange -= OnCheckedChanged;
                }
            }
            base.Dispose(isDisposing);
        }
    }
}
