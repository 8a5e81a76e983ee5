/*
 * Adapts WebView navigation for the member-portal activities. It reports page start, page finish
 * and load errors as plain events, decides which link taps the WebView may follow itself, and
 * answers HTTP authentication challenges with stored credentials. ShouldOverrideUrlLoading checks
 * a link in a fixed order: empty URLs, then the service URL, mailto links, document and media
 * files, and finally the hosting activity type. The first match wins. Link handling depends on the
 * activity passed to the constructor, because the news and event detail screens route links to
 * their view models.
 */
using Android.Graphics;
using Android.Net.Http;
using Android.Webkit;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Droid.Web;
using Elnono.MemberPortal.Core.Services;
using Elnono.MemberPortal.Core.ViewModels;
using Cirrious.CrossCore;
using Android.Content;
using System.Linq;
using MemberPortal.Droid.V2.Activities;

namespace MemberPortal.Droid.V2.Views
{
    public class CustomWebViewClient : WebViewClient
    {
        private readonly MemberPortalActivity _activity;
        private readonly IPlattformService _plattformService;

        public CustomWebViewClient(MemberPortalActivity activity)
        {
            _activity = activity;
            // The platform service is resolved once here and reused for the service URL checks and
            // for opening files outside the WebView.
            _plattformService = Mvx.Resolve<IPlattformService>();
        }

        public event System.EventHandler PageFinished;
        public event System.EventHandler PageStarted;
        public event System.EventHandler ReceivedError;

        public override void OnPageFinished(WebView view, string url)
        {

            PageFinished?.Invoke(this, System.EventArgs.Empty);
            base.OnPageFinished(view, url);
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            // Subscribers receive the URL as the sender, not this client.
            PageStarted?.Invoke(url, System.EventArgs.Empty);
            base.OnPageStarted(view, url, favicon);
        }


        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return base.ShouldOverrideUrlLoading(view, url);
            }
            // Returning true cancels the load, so any URL that is the service URL or a substring
            // of it is never opened inside the WebView.
            if (_plattformService.ServiceUrl.Contains(url))
            {
                return true;
            }
            if (url.StartsWith("mailto:"))
            {
                var email = new Intent(Intent.ActionSend);
                email.SetType("text/html");
                email.PutExtra(Intent.ExtraEmail, new[] { url.Substring("mailto:".Length) });
                _activity.StartActivity(email);
                return true;
            }
            // For .../report.pdf this yields pdf. The extension is matched exactly against the
            // lowercase list below, and matching files are handed to the platform service instead
            // of the WebView.
            var extension = MimeTypeMap.GetFileExtensionFromUrl(url);
            if (new[] { "doc", "docx", "xls", "xlsx", "ppt", "pptx", "pdf", "mp3", "ogg", "svg", "png", "jpg", "jpeg", "gif" }
                .Contains(extension))
            {
                _plattformService.NavigateToWebAsync(url);
                return true;
            }


            // Detail screens let their view model handle links. Any other activity falls back to
            // the base behaviour, which lets the WebView load the URL itself.
            if (_activity is NewsDetailsView)
            {
                var viewModel = (_activity as NewsDetailsView).ViewModel as NewsDetailsViewModel;
                viewModel?.NavigateToUrlCommand.Execute(url);
                return true;
            }

            if (_activity is EventDetailsView)
            {
                var viewModel = (_activity as EventDetailsView).ViewModel as EventDetailsViewModel;
                viewModel?.NavigateToUrlCommand.Execute(url);
                return true;
            }

            return base.ShouldOverrideUrlLoading(view, url);
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            base.OnReceivedSslError(view, handler, error);
        }

        public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
            Hudaf.Logger.LogError("CustomWebViewClient => OnReceivedError: ErrorCode= {0},Description={1}, FainlingUrl={2}",
                errorCode, description, failingUrl);
            // The error code is passed as the event sender.
            ReceivedError?.Invoke(errorCode, System.EventArgs.Empty);
            base.OnReceivedError(view, errorCode, description, failingUrl);
        }

        public override void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm)
        {
            var isMyServiceUrl = host == new System.Uri(_plattformService.ServiceUrl).Host;
            // A host matches a listed name exactly or as a subdomain. For example, a.proxy.example
            // matches but otherproxy.example does not, because the suffix check includes the
            // leading dot.
            var isGf = new[] { "portal.example", "proxy.example" }.Any(name => host == name || host.EndsWith("." + name));

            if (!string.IsNullOrEmpty(host) && (isMyServiceUrl || isGf))
            {
                var dataService = Mvx.Resolve<IDataService>();
                // Matching hosts are answered with the data service's stored username and
                // password; every other host gets the default handling.
                handler.Proceed(dataService.Credentials.Username, dataService.Credentials.Password);
                return;
            }

            base.OnReceivedHttpAuthRequest(view, handler, host, realm);
        }
    }
}
