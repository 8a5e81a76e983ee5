/*
 * Opens the browser, maps, phone dialer and mail client through Android intents, and stores
 * credentials in a private preferences file named after the package. Each credential key maps to
 * two entries: key_1 holds the encrypted user name and key_2 the encrypted password. Both go
 * through the injected data protector, and the code blocks on its tasks with Result. The intent
 * methods start their activity right away and return an already completed task.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid;
using Cirrious.MvvmCross.Droid.Platform;
using Elnono.PellaNia.Framework.Core.Http;
using Elnono.MemberPortal.Core.Services;

namespace MemberPortal.Droid.V2.Services
{
    public class DroidPlattformService : MvxAndroidTask, IPlattformService
    {
        public const string ConfigServiceUrl = "https://portal.example/memberapp";

        private readonly IDataProtector _dataProtector;
        private readonly ISharedPreferences _preferences;

        /// <summary>
        /// The setting MEMBERPORTAL_SERVICE_URL points the app at another service; ConfigServiceUrl is the default.
        /// </summary>
        public string ServiceUrl { get { return System.Environment.GetEnvironmentVariable("MEMBERPORTAL_SERVICE_URL") ?? ConfigServiceUrl; } }

        public DroidPlattformService(IDataProtector dataProtector)
        {
            _dataProtector = dataProtector;

            // The preferences file name is the package name followed by ".SecureStorage".
            _preferences = Application.Context.GetSharedPreferences(Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext.PackageName + ".SecureStorage", FileCreationMode.Private);
        }
        
        public Task NavigateToWebAsync(string uri)
        {
            var intent = new Intent(Intent.ActionView, Uri.Parse(uri));
            StartActivity(intent);

            return Task.FromResult<object>(null);
        }

        public Task NavigateToMapAsync(string address)
        {
            // Semicolons in the address become plus signs, so "Main St 1;Town" becomes
            // "geo:?q=Main St 1+Town".
            var correctedAddress = address.Replace(';', '+');
            var formatedUrl = "geo:?q=" + correctedAddress;
            var intent = new Intent(Intent.ActionView, Uri.Parse(formatedUrl));
            StartActivity(intent);

            return Task.FromResult<object>(null);
        }

        public Task CallPhoneNumberAsync(string phoneNumber, string display = null)
        {
            var formatedNumber = "tel:" + phoneNumber;
            // ActionDial opens the dialer with the number filled in, and the user still has to
            // place the call.
            var intent = new Intent(Intent.ActionDial, Uri.Parse(formatedNumber));
            StartActivity(intent);
             
            return Task.FromResult<object>(null);
        }

        public bool SaveCredentials(string key, WebCredentials credentials)
        {
            var creds = _preferences.Edit();

            // Result blocks until each encryption completes, so both values are encrypted before
            // they are written.
            creds.PutString(key + "_1", _dataProtector.EncryptAsync(credentials.Username).Result);
            creds.PutString(key + "_2", _dataProtector.EncryptAsync(credentials.Password).Result);

            // Commit writes synchronously, and the method returns true whatever Commit reports.
            creds.Commit();

            return true;
        }

        public bool RemoveCredentials(string key)
        {
            var creds = _preferences.Edit();

            creds.Remove(key + "_1");
            creds.Remove(key + "_2");

            creds.Commit();

            return true;
        }

        public WebCredentials GetCredentials(string key)
        {
            // Missing entries come back as empty strings and are passed to DecryptAsync unchanged,
            // so the result for an unsaved key depends on the protector.
            var encryptedUsername = _preferences.GetString(key + "_1", string.Empty);
            var encryptedPassword = _preferences.GetString(key + "_2", string.Empty);

            return new WebCredentials
            {
                Username = _dataProtector.DecryptAsync(encryptedUsername).Result,
                Password = _dataProtector.DecryptAsync(encryptedPassword).Result
            };
        }

        public Task SendMailAsync(string subject, string body, params string[] recipients)
        {
            Intent intent = new Intent(Intent.ActionSend);
            // The message/rfc822 type limits the chooser to apps that handle mail messages.
            intent.SetType("message/rfc822");
            intent.PutExtra(Intent.ExtraEmail, recipients);
            intent.PutExtra(Intent.ExtraSubject, subject);
            // The body extra is added only when it contains non-whitespace text.
            if (!string.IsNullOrWhiteSpace(body))
                intent.PutExtra(Intent.ExtraText, body);
			
            // The mail activity is started in a new task.
            intent.AddFlags(ActivityFlags.NewTask);

            StartActivity(intent);

            return Task.FromResult<object>(null);
        }
    }
}
