/*
 * Shows one event's details as generated HTML in a WebView configured for JavaScript, DOM storage
 * and a zoomed-out wide layout. Its links go through CustomWebViewClient to the view model's
 * navigation command.
 */
using Android.App;
using Android.OS;
using Android.Webkit;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Droid.Views;
using Elnono.MemberPortal.Core.ViewModels;
using MemberPortal.Droid.V2.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Shared;
using Elnono.PellaNia.Framework.Droid.Mvvm;
using MemberPortal.Droid.V2.Activities;

namespace MemberPortal.Droid.V2.Views
{
    [Activity()]
    internal class EventDetailsView : MemberPortalActivity
    {


        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);
            SetContentView(Resource.Layout.EventDetailsView);
            var webView = FindViewById<WebView>(Resource.Id.eventDetailWebView);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.LoadsImagesAutomatically = true;
            webView.Settings.DomStorageEnabled = true;
            webView.Settings.LoadWithOverviewMode = true;
            webView.Settings.UseWideViewPort = true;
            webView.ClearCache(false);
            webView.SetWebViewClient(new CustomWebViewClient(this));
            // On APIs newer than JellyBeanMr2, text is scaled to 150 percent and the initial scale
            // is requested at 1 percent. Older APIs fall back to the smallest text size setting.
            if (Android.OS.Build.VERSION.SdkInt > Android.OS.BuildVersionCodes.JellyBeanMr2)
            {
                webView.Settings.TextZoom = 150;
                webView.SetInitialScale(1);
            }
            else
            {
                webView.Settings.SetTextSize(WebSettings.TextSize.Smallest);
            }

            var bindingSet = this.CreateBindingSet<EventDetailsView, EventDetailsViewModel>();
            bindingSet.BindTrigger(vm => vm.Event, (Event @event) =>
            {
                // A null event leaves the current page untouched.
                if (@event == null) return;

                var html = HtmlGenerator.GetEventDetailsHtml(@event);
                // The asset base URL lets relative references in the generated HTML resolve to
                // files bundled in the app's assets.
                webView.LoadDataWithBaseURL("file:///android_asset/", html, "text/html", "utf-8", null);

            }, false);
            bindingSet.Apply();
        }


    }
}
