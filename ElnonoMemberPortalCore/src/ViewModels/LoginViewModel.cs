/*
 * Drives the login screen, which offers two modes. With a stored PIN, the PIN is exchanged through
 * PinService for saved credentials. Otherwise the user name and password are entered, and the
 * account may be prefixed before calling DataService.LoginAsync. Every input change and status
 * change re-evaluates LoginCommand, because LoginCanExecute depends on Status, IsPinAvailable and
 * the entered fields. Messenger notifications about PIN changes and biometric logins feed into the
 * same state and the same LoginAsync path. After a successful login the view navigates to
 * StartViewModel and the entered secrets are cleared.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Contracts;
using Elnono.MemberPortal.Contracts.Configuration;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Contracts.Resources;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Messages;
using Elnono.MemberPortal.Core.Resources;
using Elnono.MemberPortal.Core.Services;

namespace Elnono.MemberPortal.Core.ViewModels
{
    public class LoginViewModel : MemberPortalViewModel
    {
        private readonly IPlattformService _plattformService;

        private string _pin;
        private string _userName;
        private string _password;

        private bool _loginFailed;
        private string _loginFailedMessage;

        /// <summary>
        /// Kept as fields so the messenger subscriptions stay referenced for as long as this view
        /// model lives.
        /// </summary>
        private MvxSubscriptionToken _pinChangedMessageToken;
        private MvxSubscriptionToken _biometricLoginMessageToken;

        /// <summary>
        /// Each of the three input setters also clears any earlier failure message, so editing a
        /// field hides the last error. They call LoginCommand, which the constructor creates before
        /// anything else can set them.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                RaisePropertyChanged(() => UserName);
                LoginCommand.RaiseCanExecuteChanged();

                LoginFailed = false;
                LoginFailedMessage = null;
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged(() => Password);
                LoginCommand.RaiseCanExecuteChanged();

                LoginFailed = false;
                LoginFailedMessage = null;
            }
        }

        public string Pin
        {
            get { return _pin; }
            set
            {
                _pin = value;
                RaisePropertyChanged(() => Pin);
                LoginCommand.RaiseCanExecuteChanged();

                LoginFailed = false;
                LoginFailedMessage = null;
            }
        }

        /// <summary>
        /// Read live from PinService with no backing field, so a change must be announced by hand,
        /// as OnPinChangedMessage, DeletePinAsync and LoginAsync do.
        /// </summary>
        public bool IsPinAvailable
        {
            get
            {
                return PinService.IsPinAvailable;
            }
        }

        public bool IsBiometricDeviceEnabled
        {
            get
            {
                return BiometricService.IsBiometricDeviceEnabled;
            }
        }

        public bool LoginFailed
        {
            get { return _loginFailed; }
            set
            {
                _loginFailed = value;
                RaisePropertyChanged(() => LoginFailed);
            }
        }

        public string LoginFailedMessage
        {
            get { return _loginFailedMessage; }
            set
            {
                _loginFailedMessage = value;
                RaisePropertyChanged(() => LoginFailedMessage);
            }
        }

        #region Commands

        public InvokerCommandAsync LoginCommand { get; private set; }

        public InvokerCommandAsync DeletePinCommand { get; private set; }

        public InvokerCommandAsync OpenCareerWebPageCommand { get; private set; }

        public InvokerCommand ShowBiometricLoginCommand { get; private set; }

        #endregion

        #region Constructors

        public LoginViewModel(IPlattformService plattformService)
        {
            _plattformService = plattformService;

            // LoginCommand is created before the subscriptions below, so a message handler that
            // sets Pin never sees a null command.
            LoginCommand = new InvokerCommandAsync(LoginAsync, LoginCanExecute);
            DeletePinCommand = new InvokerCommandAsync(DeletePinAsync);
            OpenCareerWebPageCommand = new InvokerCommandAsync(OpenCareerWebPageAsync);
            ShowBiometricLoginCommand = new InvokerCommand(ShowBiometricLogin);

            _pinChangedMessageToken = Messenger.Subscribe<PinChangedMessage>(OnPinChangedMessage);
            _biometricLoginMessageToken = Messenger.Subscribe<BiometricLoginMessage>(OnBiometricLoginMessage);
        }

        /// <summary>
        /// The PIN may have been added or removed elsewhere, so the PIN-or-password mode and the
        /// login button state are refreshed.
        /// </summary>
        private void OnPinChangedMessage(PinChangedMessage msg)
        {
            RaisePropertyChanged(() => IsPinAvailable);
            LoginCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Takes the PIN delivered by the biometric login and calls LoginAsync directly, not
        /// through the command. LoginCanExecute is therefore not consulted on this path.
        /// </summary>
        private async void OnBiometricLoginMessage(BiometricLoginMessage msg)
        {
            await Invoker.InvokeSafe(async () =>
            {
                Pin = msg.Pin;
                await LoginAsync();
            });
        }

        #endregion

        #region Initialize

        protected override void InitializeTitle(IMvxBundle parameters)
        {
            Title = CoreResources.View_Login_Header;
        }

        protected override async Task InitializeAsync(IMvxBundle parameters)
        {
            Hudaf.Logger.LogMethod(this);
            await base.InitializeAsync(parameters);
        }

        #endregion

        #region Delete PIN

        private async Task DeletePinAsync()
        {
            Hudaf.Logger.LogMethod(this);

            // Get title and message from resources
            var title = CoreResources.Dialog_DeletePinConfirmation_Header;
            var message = CoreResources.Dialog_DeletePinConfirmation_Message;
            var confirmYesText = CoreResources.Dialog_DeletePinConfirmation_Command_Yes;
            var confirmNoText = CoreResources.Dialog_DeletePinConfirmation_Command_No;

            // The callback runs with the user's choice. Only a confirmation removes the stored
            // credentials and switches the screen back to user name and password.
            await Hudaf.MessageDialog.ShowConfirmDialogAsync(title, message, confirmYesText, confirmNoText, confirmation =>
            {
                if (confirmation)
                {
                    PinService.RemoveCredentials();

                    RaisePropertyChanged(() => IsPinAvailable);
                    LoginCommand.RaiseCanExecuteChanged();
                }

                // The dialog callback must return a task, and there is no further asynchronous
                // work here.
                return Task.FromResult<object>(null);
            });
        }

        #endregion

        #region Open Career Web Page

        private async Task OpenCareerWebPageAsync()
        {
            await _plattformService.NavigateToWebAsync("https://www.careers.example/employer/");
        }

        #endregion

        #region Biometric Login

        private void ShowBiometricLogin()
        {
            BiometricService.ShowBiomentricLogin();
        }

        #endregion

        #region Login

        protected override void OnStatusChanged(ViewModelStatus oldStatus, ViewModelStatus newStatus)
        {
            base.OnStatusChanged(oldStatus, newStatus);
            // LoginCanExecute returns false unless Status is None, so every status change must
            // re-query the command.
            LoginCommand.RaiseCanExecuteChanged();
        }

        private bool LoginCanExecute()
        {
            Hudaf.Logger.LogMethod(this);

            if (Status != ViewModelStatus.None) return false;

            // In PIN mode at least four characters are needed: "123" keeps the button disabled,
            // while "1234" enables it.
            if (IsPinAvailable)
                return !string.IsNullOrWhiteSpace(Pin) && Pin.Length > 3;

            // In password mode both fields must contain something other than whitespace, and their
            // length does not matter.
            return !string.IsNullOrWhiteSpace(UserName) && !string.IsNullOrWhiteSpace(Password);
        }

        private async Task LoginAsync()
        {
            Hudaf.Logger.LogMethod(this);

            // Setting Loading makes LoginCanExecute return false, so the button is disabled while
            // the request runs. The finally block restores None.
            Status = ViewModelStatus.Loading;
            LoginCommand.RaiseCanExecuteChanged();

            try
            {
                if (IsPinAvailable)
                {
                    var credentials = PinService.GetCredentials(Pin);

                    if (credentials == null)
                    {
                        LoginFailed = true;
                        // IsPinAvailable is read again because the failed GetCredentials call may
                        // have removed the PIN. In that case the "deleted" text is shown instead
                        // of the remaining-attempts count. Returning here still runs the finally
                        // block, which re-announces IsPinAvailable so the view can switch modes.
                        LoginFailedMessage = IsPinAvailable ? $"Falscher PIN. Noch {PinService.RemainingAttempts} Versuch(e)." : "PIN wurde gelöscht.";
                        return;
                    }

                    await DataService.LoginAsync(credentials.Username, credentials.Password);
                }
                else
                {
                    var adAccount = UserName;
                    // Accounts other than the two listed names and those already containing the
                    // "elnono1\" prefix get that prefix, e.g. "jdoe" becomes "elnono1\jdoe".
                    if (!string.Equals(adAccount, "appdomain\\portal-app", StringComparison.OrdinalIgnoreCase) &&
                        !string.Equals(adAccount, "demo", StringComparison.OrdinalIgnoreCase) &&
                        !adAccount.Contains("elnono1\\"))
                    {
                        adAccount = $"elnono1\\{UserName}";
                    }

                    await DataService.LoginAsync(adAccount, Password);
                }

                Hudaf.Logger.LogInformation("User logged in successfully.");

                // This is reached only when DataService.LoginAsync returns without throwing. An
                // exception skips the navigation and the clearing below, but the finally block
                // still resets Status.
                await ShowViewModelAsync<StartViewModel>();

                // The presentation hint is sent after the start view has been requested.
                ChangePresentation(new RemoveCurrentViewFromBackstackHint());

                // Clear login for security reasons
                UserName = string.Empty;
                // Going through the setters also resets LoginFailed and LoginFailedMessage and
                // re-evaluates the command.
                Password = string.Empty;
                Pin = string.Empty;
            }
            finally
            {
                Status = ViewModelStatus.None;
                RaisePropertyChanged(() => IsPinAvailable);
                LoginCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion
    }
}
