using System;
using Android.App;
using Android.OS;
using Android.Webkit;
using Cirrious.MvvmCross.Binding.BindingContext;
using Elnono.MemberPortal.Core.ViewModels;
using Elnono.PellaNia.Framework.Droid.Mvvm;
using MemberPortal.Droid.V2.Activities;

namespace MemberPortal.Droid.V2.Views
{
    /// <summary>
    /// The in-app browser: shows the view model's Uri in a web view and reports the page loads
    /// back to it, a failed one as content the web view cannot show (an unsupported scheme) or
    /// not; its back and refresh commands act on the web view.
    /// </summary>
    [Activity]
    public class BrowserView : MemberPortalActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.BrowserView);

            var viewModel = (BrowserViewModel)ViewModel;
            var webView = FindViewById<WebView>(Resource.Id.browserWebView);
            webView.Settings.JavaScriptEnabled = true;
            var client = new CustomWebViewClient(this);
            client.PageStarted += (s, e) => viewModel.ContentLoadingStartingAsync(new Uri((string)s));
            client.PageFinished += (s, e) => viewModel.ContentLoadingCompletedAsync();
            client.ReceivedError += (s, e) => viewModel.ContentLoadingFailedAsync((ClientError)s == ClientError.UnsupportedScheme);
            webView.SetWebViewClient(client);

            // Back leaves the browser once there is no earlier page.
            viewModel.GoBack += (s, e) =>
            {
                if (webView.CanGoBack())
                {
                    webView.GoBack();
                }
                else
                {
                    Finish();
                }
            };
            viewModel.Refresh += (s, e) => webView.Reload();

            var bindingSet = this.CreateBindingSet<BrowserView, BrowserViewModel>();
            bindingSet.BindTrigger(vm => vm.Uri, (Uri uri) =>
            {
                if (uri != null)
                {
                    webView.LoadUrl(uri.ToString());
                }
            }, false);
            bindingSet.Apply();
        }
    }
}
