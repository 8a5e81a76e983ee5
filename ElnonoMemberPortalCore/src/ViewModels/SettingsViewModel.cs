using Cirrious.MvvmCross.ViewModels;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Core.Provider;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Services;
using System;
using System.Threading.Tasks;

namespace Elnono.MemberPortal.Core.ViewModels
{
    public class SettingsViewModel : MemberPortalViewModel
    {
        private readonly INotificationProvider _notificationProvider;
        private readonly ISettingsProvider _settings;
        private readonly IAnalyticsService _analytics;

        /// <summary>
        /// Is TouchID available on this device.
        /// </summary>
        /// <value><c>true</c> if TouchID is available on this device; otherwise, <c>false</c>.</value>
        public bool IsBiometricDeviceAvailable
        {
            get { return BiometricService.IsBiometricDeviceAvailable; }
        }

        /// <summary>
        /// Is TouchID activated by the user.
        /// </summary>
        /// <value><c>true</c> if TouchID is activate by the user; otherwise, <c>false</c>.</value>
        public bool IsBiometricDeviceEnabled
        {
            get { return BiometricService.IsBiometricDeviceEnabled; }
        }

        /// <summary>
        /// Is a pin created for the app.
        /// </summary>
        /// <value><c>true</c> if a pin has been created; otherwise, <c>false</c>.</value>
        public bool IsPinAvailable
        {
            get { return PinService.IsPinAvailable; }
        }

        /// <summary>
        /// Is notification enabled for this app.
        /// </summary>
        public bool IsNotificateEnabled 
        { 
            get { return _notificationProvider.IsEnabled; }
            set 
            {
                // The setter returns at once; the change runs in the background, and Status goes
                // back to Idle when it finishes, after InvokeSafe has run.
                Status = ViewModelStatus.Busy;
                Task.Run(async () => {
                    // The getter keeps reading the provider, so the bound value only changes when
                    // ChangeNotificationStatusAsync raises the property change.
                    await Invoker.InvokeSafe<bool>(async (newValue) => await ChangeNotificationStatusAsync(newValue), value);
                    Status = ViewModelStatus.Idle;
                }).ConfigureAwait(false);
                
            }
        }

        /// <summary>
        /// Is analytics enabled.
        /// </summary>
        public bool IsAnalyticsEnabled
        {
            get { return _analytics.IsEnabled; }
            set {
                if (value)
                {
                    _analytics.EnableAnalytics();
                }
                else
                {
                    _analytics.DisableAnalytics();
                }
                RaisePropertyChanged("IsAnalyticsEnabled");
            }
        }

        /// <summary>
        /// Delete the current pin indentification settings.
        /// </summary>
        /// <remarks>
        /// Biomentric login is also disabed.
        /// </remarks>
        public InvokerCommand DeletePinCommand { get; private set; }

        public InvokerCommandAsync CreatePinCommand { get; private set; }

        public InvokerCommand EnableOrDisableBiomentricLoginCommand { get; private set; }

        public InvokerCommand EnableOrDisableAppAnalyticsCommand { get; private set; }

        public InvokerCommandAsync CreateOrDeletePinCommand { get; private set; }   

        public SettingsViewModel(INotificationProvider notificationProvider, ISettingsProvider settingsProvider, IAnalyticsService analyticsService)
        {
            _notificationProvider = notificationProvider;
            _settings = settingsProvider;
            _analytics = analyticsService;

            DeletePinCommand = new InvokerCommand (DeletePin,
                () => IsPinAvailable);

            // Unlike the other commands, this one is created with int.MaxValue as its third
            // argument.
            CreatePinCommand = new InvokerCommandAsync(CreatePinAsync,
                                                       () => !IsPinAvailable,
                                                       int.MaxValue);

            EnableOrDisableBiomentricLoginCommand = new InvokerCommand(EnableOrDisableBiomentricLogin);
            EnableOrDisableAppAnalyticsCommand = new InvokerCommand(EnableOrDisableAppAnalytics);
            CreateOrDeletePinCommand = new InvokerCommandAsync(DeleteOrCreatePin);
        }

        /// <summary>
        /// Enables the or disable biomentric login.
        /// </summary>
        private void EnableOrDisableBiomentricLogin ()
        {
            // Biometric login is only switched on when a pin exists; without a pin the toggle does
            // nothing, and the property change restores the view.
            if (IsBiometricDeviceEnabled)
            {
                BiometricService.RemoveBiomentricLogin();
            }
            else if (IsPinAvailable)
            {
                BiometricService.EnableBiomentricLogin();
            }
            RaisePropertyChanged(() => IsBiometricDeviceEnabled);
        }

        /// <summary>
        /// Toggles app analytics.
        /// </summary>
        private void EnableOrDisableAppAnalytics ()
        {
            IsAnalyticsEnabled = !IsAnalyticsEnabled;
        }

        /// <summary>
        /// Deleting runs on a worker task, while creating shows the pin dialog directly.
        /// </summary>
        private async Task DeleteOrCreatePin()
        {
            if (IsPinAvailable)
            {
                await Task.Run(() => DeletePin());  
            }
            else 
            {
                await CreatePinAsync();
            }
        }

        protected override void InitializeTitle(IMvxBundle parameters)
        {
            Title = Resources.CoreResources.View_Settings_Header;
        }

        /// <summary>
        /// Open a dialog so the user can create a pin.
        /// </summary>
        private async Task CreatePinAsync()
        {
            Hudaf.Logger.LogMethod(this, "CreatePinAsync");
            // The dialog result is not checked, so the pin state is refreshed even if the user
            // closes the dialog without saving.
            await Hudaf.MessageDialog.ShowCustomDialogAsync(MemberPortalCustomDialogKeys.Pin);

            HandlePinChanged();
        }

        /// <summary>
        /// Deletes the pin.
        /// </summary>
        private void DeletePin()
        {
            Hudaf.Logger.LogMethod(this, "DeletePin");
            // Removing the pin also removes biometric login, because biometric login is only
            // enabled while a pin is available.
            PinService.RemoveCredentials();
            BiometricService.RemoveBiomentricLogin();

            HandlePinChanged();
        }

        /// <summary>
        /// Change the notification status.
        /// </summary>
        /// <param name="value">If set to <c>true</c> enable, otherwise <c>false</c> disable the sending of notification.</param>
        private async Task ChangeNotificationStatusAsync(bool value)
        {
            try
            {
                if (value)
                {
                    await _notificationProvider.EnableAsync();
                }
                else
                {
                    await _notificationProvider.DisableAsync();
                }
            }
            finally
            {
                RaisePropertyChanged(() => IsNotificateEnabled);
            }
        }

        /// <summary>
        /// Handles the pin changed.
        /// </summary>
        private void HandlePinChanged ()
        {
            RaisePropertyChanged(() => IsPinAvailable);
            CreatePinCommand.RaiseCanExecuteChanged();
            DeletePinCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsBiometricDeviceEnabled);
        }
    }
}
