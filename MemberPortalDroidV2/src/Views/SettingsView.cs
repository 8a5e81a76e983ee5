/*
 * Shows the settings screen and swaps two texts based on the view model's IsPinAvailable. A bound
 * trigger sets the hint and the button label to the reset strings when it is true and to the set
 * strings when it is false.
 */
namespace MemberPortal.Droid.V2.Views
{
    using Activities;
    using Android.App;
    using Cirrious.MvvmCross.Binding.BindingContext;
    using Elnono.MemberPortal.Core.ViewModels;
    using global::Android.OS;
    using global::Android.Widget;
    using Elnono.PellaNia.Framework.Droid.Mvvm;

    [Activity]
    public class SettingsView : MemberPortalActivity
    {
        private TextView _pinTextHint;
        private TextView _pinTextButton;

        private MvxFluentBindingDescriptionSet<SettingsView, SettingsViewModel> _set;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.SettingsView);

            _set = this.CreateBindingSet<SettingsView, SettingsViewModel>();

            // Both text views are looked up before the binding is applied, because the trigger
            // writes to them when it runs.
            _pinTextHint = FindViewById<TextView>(Resource.Id.text2);
            _pinTextButton = FindViewById<TextView>(Resource.Id.button);

            _set.BindTrigger(vm => vm.IsPinAvailable, isPinAvailable =>
            {
                _pinTextHint.Text = Application.Context.GetString(isPinAvailable ? Resource.String.ResetCustomerPin : Resource.String.SetCustomerPin);
                _pinTextButton.Text = Application.Context.GetString(isPinAvailable ? Resource.String.ResetButton : Resource.String.SetButton);
            });

            _set.Apply();
        }
    }
}
