/*
 * Dialog that shows an intro panel and a PIN entry panel, both bound to a PinDialog view model.
 * The constructor inflates the layout. CreateBinding then finds each view and wires visibility and
 * validity triggers, text fields and click commands into one fluent binding set, which
 * ClearBinding disposes. The view lookups in CreateBinding only succeed after the constructor's
 * SetContentView has run.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.WeakSubscription;
using Cirrious.MvvmCross.Binding.BindingContext;
using Elnono.MemberPortal.Core.ViewModels;
using Elnono.PellaNia.Framework.Droid.Mvvm;
using Object = Java.Lang.Object;

namespace MemberPortal.Droid.V2.Controls
{
    public sealed class PinDialogControl : DialogControl
    {
        /// <summary>
        /// Held between CreateBinding and ClearBinding so the bindings stay alive and can be
        /// disposed together.
        /// </summary>
        private MvxFluentBindingDescriptionSet<PinDialogControl, PinDialog> _set;

        public PinDialogControl(Context context)
            : base(context)
        {
            this.SetContentView(Resource.Layout.PinDialogControl);
        }

        protected override void CreateBinding()
        {
            _set = this.CreateBindingSet<PinDialogControl, PinDialog>();
            // Exactly one of the two panels is visible at a time: the intro or the PIN entry.
            _set.BindTrigger(vm => vm.IsIntroVisible,b =>
            {                
                if (!b)
                {
                    FindViewById<LinearLayout>(Resource.Id.pin_intro).Visibility = ViewStates.Gone;
                    FindViewById<LinearLayout>(Resource.Id.pin_set).Visibility = ViewStates.Visible;
                }
                else
                {
                    FindViewById<LinearLayout>(Resource.Id.pin_intro).Visibility = ViewStates.Visible;
                    FindViewById<LinearLayout>(Resource.Id.pin_set).Visibility = ViewStates.Gone;
                }
            });
            // Skipping the intro runs SkipIntroCommand. The intro's done button closes the dialog
            // through the same CloseCommand as the PIN panel's close button.
            _set.Bind<TextView>(
                    FindViewById<TextView>(Resource.Id.action_cancel_intro))
                .For("Click")
                .To(vm => vm.SkipIntroCommand);
            _set.Bind<TextView>(
                    FindViewById<TextView>(Resource.Id.action_done_intro))
                .For("Click")
                .To(vm => vm.CloseCommand);
            // EditText text bindings in MvvmCross default to two-way, so typing updates Pin and
            // PinConfirm in the view model.
            _set.Bind<EditText>(
                    FindViewById<EditText>(Resource.Id.action_pin))
                .For(c => c.Text)
                .To(vm => vm.Pin);
            _set.Bind<EditText>(
                    FindViewById<EditText>(Resource.Id.action_pin_confirm))
                .For(c => c.Text)
                .To(vm => vm.PinConfirm);
            // When IsInvalid is true, both PIN fields get the invalid background; any false value
            // resets both, so a later valid state clears the highlight.
            _set.BindTrigger(vm => vm.IsInvalid,b =>{
                if (b)
                {
                    FindViewById<EditText>(Resource.Id.action_pin).SetBackgroundResource(Resource.Drawable.bg_invalid_edit_text);
                    FindViewById<EditText>(Resource.Id.action_pin_confirm).SetBackgroundResource(Resource.Drawable.bg_invalid_edit_text);
                }else{
                    FindViewById<EditText>(Resource.Id.action_pin).SetBackgroundResource(Resource.Drawable.bg_edit_text);
                    FindViewById<EditText>(Resource.Id.action_pin_confirm).SetBackgroundResource(Resource.Drawable.bg_edit_text);
                }
            });
            _set.Bind<TextView>(
                    FindViewById<TextView>(Resource.Id.action_pin_save))
                .For("Click")
                .To(vm => vm.SavePinCommand);
            _set.Bind<TextView>(
                    FindViewById<TextView>(Resource.Id.action_pin_close))
                .For("Click")
                .To(vm => vm.CloseCommand);
            // Shows the view model's InvalidMessage text beneath the fields.
            _set.Bind<TextView>(
                    FindViewById<TextView>(Resource.Id.action_notification))
                .For(c => c.Text)
                .To(vm => vm.InvalidMessage);
            // Nothing in the set takes effect until Apply runs.
            _set.Apply();
        }

        protected override void ClearBinding()
        {
            // DisposeIfDisposable tears down every binding in the set, and nulling the field drops
            // the reference to it.
            _set.DisposeIfDisposable();
            _set = null;
        }

    }
}
