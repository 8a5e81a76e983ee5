using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Services;
using System;
using Elnono.MemberPortal.Core.Resources;
using Elnono.MemberPortal.Core.Extensions;

namespace Elnono.MemberPortal.Core.ViewModels
{
    public class PinDialog : BaseDialog
    {
        private const string ConfigSettingsKey = "PinDialog.WasVisible";
        private readonly IDataService _dataService;
        private readonly IPinService _pinService;
        private string _pin;
        private string _pinConfirm;
        private bool _showIntro;
        private bool _isInvalid;
        private string _invalidMessage;

        /// <summary>
        /// Indicates that the popup is visible for the first time. This property will always be set at the same time as the IsIntroVisible property.
        /// </summary>
        public bool IsFirstTimeVisible { get; private set; }

        /// <summary>
        /// The pin.
        /// </summary>
        public string Pin
        {
            get { return _pin; }
            // Any edit clears the previous error and re-evaluates whether saving is allowed.
            set
            {
                _pin = value;
                RaisePropertyChanged(() => Pin);
                this.IsInvalid = false;
                this.InvalidMessage = null;
                SavePinCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The pin confirmation to check if the pins are matching.
        /// </summary>
        public string PinConfirm
        {
            get { return _pinConfirm; }
            set
            {
                _pinConfirm = value;
                RaisePropertyChanged(() => PinConfirm);
                this.IsInvalid = false;
                this.InvalidMessage = null;
                SavePinCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Indicates if the intro text should be visible.
        /// </summary>
        public bool IsIntroVisible
        {
            get { return _showIntro; }
            private set
            {
                _showIntro = value;
                RaisePropertyChanged(() => IsIntroVisible);
            }
        }

        /// <summary>
        /// Indicates that the pin are not accepted.
        /// </summary>
        public bool IsInvalid 
        {
            get { return _isInvalid; }
            set
            {
                _isInvalid = value;
                RaisePropertyChanged(() => IsInvalid);
            }
        }

        /// <summary>
        /// Why the pin were not accepted.
        /// </summary>
        public string InvalidMessage 
        {
            get { return _invalidMessage; }
            set
            {
                _invalidMessage = value;
                RaisePropertyChanged(() => InvalidMessage);
            }
        }

        /// <summary>
        /// Called when the user skip the intro.
        /// </summary>
        public InvokerCommand SkipIntroCommand { get; private set; }

        /// <summary>
        /// Save the current pin.
        /// </summary>
        public InvokerCommand SavePinCommand { get; private set; }

        /// <summary>
        /// Close the dialog without changing anything.
        /// </summary>
        public InvokerCommand CloseCommand { get; private set; }

        public PinDialog(IDataService dataService, IPinService pinService)
        {
            _dataService = dataService;
            _pinService = pinService;

            this.SkipIntroCommand  = new InvokerCommand(this.SkipIntro);
            // Saving needs both fields filled and a pin of at least four characters; "123" keeps
            // the command disabled.
            this.SavePinCommand    = new InvokerCommand(this.SavePin, () => !String.IsNullOrWhiteSpace(Pin) && !String.IsNullOrWhiteSpace(PinConfirm) && Pin.Length > 3);
            this.CloseCommand      = new InvokerCommand(this.Close);

            // The flag is written on the first construction, so the intro is only shown once per
            // stored settings, even if the dialog is closed without saving.
            this.IsFirstTimeVisible = !Hudaf.Settings.LoadAsBool(ConfigSettingsKey, false);
            if (this.IsFirstTimeVisible)
            {
                Hudaf.Settings.SaveAsBool(ConfigSettingsKey, true);
            }

            this.IsIntroVisible = this.IsFirstTimeVisible;
        }

        /// <summary>
        /// Saves the pin.
        /// </summary>
        private void SavePin ()
        {
            Hudaf.Logger.LogMethod(this, "SavePin");
            // Mismatched entries are reported without calling the pin service, and the dialog
            // stays open.
            if (!String.Equals(Pin, PinConfirm))
            {
                this.InvalidMessage = CoreResources.Dialog_CreatePin_Label_PinNotEqual;
                this.IsInvalid = true;
                return;
            }

            // Any exception from storing the credentials is shown as an insecure pin, and the
            // dialog stays open so the user can choose another.
            try
            {
                _pinService.SaveCredentials(Pin, _dataService.Credentials);
            }
            catch (Exception) 
            {
                this.IsInvalid = true;
                this.InvalidMessage = CoreResources.Dialog_CreatePin_Label_PinIsNotSecure;
                return;
            }
            
            // The dialog only closes after the credentials were stored without an exception.
            Close();
        }

        /// <summary>
        /// Skips the intro.
        /// </summary>
        private void SkipIntro ()
        {
            IsIntroVisible = false;
        }
    }
}
