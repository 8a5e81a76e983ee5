/*
 * Shows the login screen as an activity that is kept out of history and starts with the soft
 * keyboard hidden. OnCreate inflates the layout, hooks the done button and binds a trigger on the
 * view model's login failure message. OnPostCreate runs later and wires the editor action of both
 * text fields to the login command. It also focuses the PIN field and shows the keyboard when a
 * PIN is available. The button click only hides the keyboard, and OnDestroy removes the handlers
 * and clears the fields.
 */
using Android.Views;
using Android.Views.InputMethods;
using Elnono.PellaNia.Framework.Droid.Mvvm;

namespace MemberPortal.Droid.V2.Views
{
    using Activities;
    using Android.App;
    using Android.OS;
    using Android.Widget;
    using Cirrious.MvvmCross.Binding.BindingContext;
    using Elnono.MemberPortal.Core.ViewModels;
    using System;

    [Activity(WindowSoftInputMode = SoftInput.StateHidden, NoHistory = true)]
    public class LoginView : MemberPortalActivity
    {
        private Button _loginButton;
        private EditText _editTextPin;
        private EditText _editTextPassword;
        MvxFluentBindingDescriptionSet<LoginView, LoginViewModel> _set;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.LoginView);
            _loginButton = FindViewById<Button>(Resource.Id.button_done);
            // If the button is missing, the method returns before any binding is made, so the
            // failure trigger is never created.
            if (_loginButton == null)
            {
                return;
            }

            _loginButton.Click += LoginButtonOnClick;

            _set = this.CreateBindingSet<LoginView, LoginViewModel>();
            // A null or empty message leaves the screen as it is; a non-empty one hides the
            // keyboard and moves focus back to the first field.
            _set.BindTrigger(vm => vm.LoginFailedMessage, s =>
            {
                if (!string.IsNullOrEmpty(s))
                {
                    // Fixes bug WEBM4-782
                    HideSoftKeyboard();
                    TextView usernameEditText = FindViewById<TextView>(Resource.Id.edit1);
                    usernameEditText.RequestFocus();
                }
            }, false);
            _set.Apply();
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);

            var viewModel = ViewModel as LoginViewModel;
            if (viewModel == null)
            {
                return;
            }
            
            _editTextPin = FindViewById<EditText>(Resource.Id.edit1);
            _editTextPin.EditorAction += OnEditorActionHandleLogin;
            _editTextPassword = FindViewById<EditText>(Resource.Id.edit2);
            _editTextPassword.EditorAction += OnEditorActionHandleLogin;

            if (viewModel.IsPinAvailable)
            {
                _editTextPin.RequestFocus();
                // Show softkeyboard explicitly
                Window.SetSoftInputMode(SoftInput.StateVisible);
            }
        }

        /// <summary>
        /// The view model is checked on each key action, and Handled is set only after the command
        /// has run, so without a LoginViewModel the event stays unhandled.
        /// </summary>
        private void OnEditorActionHandleLogin(object s, TextView.EditorActionEventArgs e)
        {
            var viewModel = ViewModel as LoginViewModel;
            if (viewModel == null)
            {
                return;
            }

            //always do login - ignore the return code!!
            viewModel.LoginCommand.Execute(null);
            e.Handled = true;
        }

        private void LoginButtonOnClick(object sender, EventArgs eventArgs)
        {
            // Fixes bug WEBM4-782
            HideSoftKeyboard();
        }

        private void HideSoftKeyboard()
        {
            InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
            // Nothing is hidden when no view has focus, because the window token comes from the
            // focused view.
            if (CurrentFocus != null && imm != null)
            {
                imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _loginButton.Click -= LoginButtonOnClick;
            _loginButton = null;
            _editTextPin.EditorAction -= OnEditorActionHandleLogin;
            _editTextPin = null;
            _editTextPassword.EditorAction -= OnEditorActionHandleLogin;
            _editTextPassword = null;
        }
    }
}
