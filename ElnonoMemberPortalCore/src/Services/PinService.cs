/*
 * Keeps a login behind a PIN. The PIN and the web credentials go to IPlattformService under two
 * keys, while the availability flag and the remaining attempts are kept as text in Settings.
 * GetCredentials checks the flag, the attempts and the PIN before returning the stored
 * credentials, and SaveCredentials validates and stores a new PIN. Each change is announced with a
 * PinChangedMessage.
 */
using System;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Messages;
using Elnono.MemberPortal.Core.Models;
using Cirrious.MvvmCross.Plugins.Messenger;
using Elnono.PellaNia.Framework.Core.Http;
using Elnono.PellaNia.Framework.Core;
using static Elnono.PellaNia.Framework.Core.Hudaf;

namespace Elnono.MemberPortal.Core.Services
{
    public class PinService : IPinService
    {
        // ReSharper disable InconsistentNaming
        private const int ConfigDefaultRemainingAttemps = 3;
        /// <summary>
        /// Keys shared by the platform credential store (PIN and credentials) and Settings (flag
        /// and attempts). Renaming them strands values already stored.
        /// </summary>
        private const string ConfigKeyPin = "PinService_Pin";
        private const string ConfigKeyCredentials = "PinService_Credentials";
        private const string ConfigKeyIsPinAvailable = "PinService_IsPinAvailable";
        private const string ConfigKeyRemainingAttempts = "PinService_RemainingAttempts";
        // ReSharper restore InconsistentNaming

        private readonly IPlattformService _platformService;
		private readonly IMvxMessenger _messenger;

        public bool IsPinAvailable
        {
            // Only the exact text "1" counts as available. The setter writes "1" or removes the
            // key, and never stores a false value.
            get { return String.Equals(Settings.Load(ConfigKeyIsPinAvailable), "1"); }
            private set
            {
                if (value)
                {
                    Settings.Save(ConfigKeyIsPinAvailable,"1");
                }
                else
                {
                    Settings.Remove(ConfigKeyIsPinAvailable);
                }
            }
        }

        public int RemainingAttempts
        {
            get
            {
                int result;
                // A missing or non-numeric value reads as 0, which GetCredentials treats as no
                // attempts left.
                if (!Int32.TryParse(Settings.Load(ConfigKeyRemainingAttempts), out result))
                {
                    return 0;
                }
                return result;
            }
            private set { Settings.Save(ConfigKeyRemainingAttempts, value.ToString()); }
        }

    	public PinService(IPlattformService platformService, IMvxMessenger messenger)
        {
            _platformService = platformService;
			_messenger = messenger;
        }

        public WebCredentials GetCredentials(string pin)
        {
            Logger.LogMethod(this);

            //Is PIN available?
            if (!IsPinAvailable)
            {
                return null;
            }

            //Has the user remaining attemps
            if (RemainingAttempts < 1)
            {
                return null;
            }

            //Verify PIN
            var storedPin = _platformService.GetCredentials(ConfigKeyPin);
            
            //Store is broken. The user has to relogin
            if (storedPin == null)
            {
                ClearPasswordVault();
                return null;
            }

            //Validate the PIN. Otherwise decrease attempts and 
            //Remove pin immediatly if there is only one attemt left or publish a remaining attemps message
            if (!String.Equals(storedPin.Password, pin))
            {
                // With the default of 3, a first wrong PIN lowers the count to 2 and a second to
                // 1, each time publishing RemainingAttempts. A third wrong PIN finds 1 and clears
                // the PIN login instead.
                if (RemainingAttempts > 1)
                {
                    RemainingAttempts--;
					_messenger.Publish(new PinChangedMessage(this, PinChangedMessageType.RemainingAttempts));
                }
                else
                {
                    ClearPasswordVault();
                }
                return null;
            }

            //Get credentials
            var storedCredentials = _platformService.GetCredentials(ConfigKeyCredentials);

            //Store is broken. Clear the stored PIN and User has to relogin
            if (storedCredentials == null)
            {
                ClearPasswordVault();
                return null;
            }

            // A correct PIN restores the full count, so only wrong entries in a row lead to
            // removal.
            RemainingAttempts = ConfigDefaultRemainingAttemps;
            return storedCredentials;
        }

        public void SaveCredentials(string pin, WebCredentials credentials)
        {
            Logger.LogMethod(this);

            if (!PinValidator.IsValid(pin))
            {
                // An invalid PIN throws before anything is written, so earlier stored credentials
                // stay as they were.
                throw new ArgumentOutOfRangeException();
            }

            _platformService.SaveCredentials(ConfigKeyPin, new WebCredentials { Username = "PIN", Password = pin });
            _platformService.SaveCredentials(ConfigKeyCredentials, credentials);
            // The flag and the attempt count are set only after both store entries were saved
            // without throwing.
            IsPinAvailable = true;
            RemainingAttempts = ConfigDefaultRemainingAttemps;
            _messenger.Publish(new PinChangedMessage(this, PinChangedMessageType.Created));
        }

        public void RemoveCredentials()
        {
            Logger.LogMethod(this);
            ClearPasswordVault();
        }

        private void ClearPasswordVault()
        {
            Logger.LogMethod(this);

            // Settings are reset before the store entries are removed, so even if a removal
            // throws, GetCredentials already returns null.
            RemainingAttempts = 0;
            IsPinAvailable = false;

            _platformService.RemoveCredentials(ConfigKeyPin);
            _platformService.RemoveCredentials(ConfigKeyCredentials);

            // Published on every clear, including those caused by a wrong PIN or a broken store.
            _messenger.Publish(new PinChangedMessage(this, PinChangedMessageType.Removed));
        }
    }
}
