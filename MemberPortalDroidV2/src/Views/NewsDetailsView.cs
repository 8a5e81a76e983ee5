/*
 * Shows a news message in a WebView, with an image pager that can take its place. Loading takes
 * two steps: when the view model's Message arrives, the WebView first loads a remote smoke-test
 * page, and when that page finishes, the client's PageFinished event swaps in HTML generated from
 * the message. Page script calls the bridge's ShowUrl to show the pager, and a quick tap on the
 * pager or the back button hides it again. SetPagerViewVisible keeps the action bar, orientation
 * and both views' visibility in step.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Android.Content.PM;
using Android.Views;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Droid.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.PellaNia.Framework.Droid.Mvvm;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.ViewModels;
using MemberPortal.Droid.V2.Extensions;
using Elnono.MemberPortal.Shared;
using MemberPortal.Droid.V2.Activities;
using System;

namespace MemberPortal.Droid.V2.Views
{
    /// <summary>
    /// Orientation and screen-size changes do not recreate the activity, so the loaded page and
    /// pager state survive rotation once the pager unlocks orientation.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class NewsDetailsView : MemberPortalActivity
    {
        private WebView _webView;
        private BindableViewPager _pagerView;
        private DateTime _moveStartTime;
        private TouchPoint _movePoint;
        private CustomWebViewClient _client;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.NewsDetailsView);
            _pagerView = FindViewById<BindableViewPager>(Resource.Id.NewsDetailsWebViewPager);
            _pagerView.Touch += PagerViewOnTouch;

            _webView = FindViewById<WebView>(Resource.Id.NewsDetailsWebView);
            // Page script reaches this object under the name Android; its exported ShowUrl method
            // opens the pager.
            _webView.AddJavascriptInterface(new JavaScriptObject(), "Android");

            _webView.Settings.JavaScriptEnabled = true;
            _webView.Settings.UseWideViewPort = true;
            _webView.Settings.LoadsImagesAutomatically = true;
            _webView.Settings.DomStorageEnabled = true;
            _webView.Settings.LoadWithOverviewMode = true;
            // The client is kept in a field so OnDestroy can detach the PageFinished handler.
            _client = new CustomWebViewClient(this);
            _client.PageFinished += ClientOnPageFinished;
            _webView.SetWebViewClient(_client);
            _webView.ClearCache(false);


            if (Android.OS.Build.VERSION.SdkInt > Android.OS.BuildVersionCodes.JellyBeanMr2)
            {
                _webView.Settings.TextZoom = 150;
            }
            else
            {
                _webView.Settings.SetTextSize(WebSettings.TextSize.Smallest);
            }



            var bindingSet = this.CreateBindingSet<NewsDetailsView, NewsDetailsViewModel>();
            bindingSet.BindTrigger(vm => vm.Message, (NewsMessage message) =>
            {
                if (message == null) return;
                // Hack: Wird benötigt damit mobile_login in js einen css hinzufügen kann - Type/Class muss der "aktuelle" sein
                _webView.LoadUrl("https://portal.example/api/memberportal/smoketest");
            }, false);
            bindingSet.Apply();


        }

        private void ClientOnPageFinished(object sender, System.EventArgs eventArgs)
        {
            // Only a finished page whose URL ends in smoketest, in any letter case, triggers the
            // swap, so other pages finishing do not reload the content.
            if(! _webView.Url.EndsWith("smoketest", System.StringComparison.InvariantCultureIgnoreCase))
                return;

            var html = HtmlGenerator.GetNewsDetailsHtml(((NewsDetailsViewModel)ViewModel).Message);
            _webView.LoadDataWithBaseURL("file:///android_asset/", html, "text/html", "utf-8", null);
        }

        protected override void OnDestroy()
        {
            // Handlers are removed before base.OnDestroy so neither the pager nor the client calls
            // back into this activity.
            _pagerView.Touch -= PagerViewOnTouch;
            _client.PageFinished -= ClientOnPageFinished;
            _webView = null;
            _client = null;
            base.OnDestroy();
        }

        private void PagerViewOnTouch(object sender, View.TouchEventArgs touchEventArgs)
        {

            MotionEventActions action = touchEventArgs.Event.Action;
            switch (action)
            {
                case MotionEventActions.Down:
                    {
                        // Down records when and where the touch started, in raw screen
                        // coordinates.
                        _moveStartTime = System.DateTime.Now;
                        _movePoint = new TouchPoint(touchEventArgs.Event.RawX, touchEventArgs.Event.RawY);
                    }
                    break;
                case MotionEventActions.Up:
                    {
                        var point = new TouchPoint(touchEventArgs.Event.RawX, touchEventArgs.Event.RawY);
                        // An up counts as a tap if it comes within 200 ms of the down and less
                        // than 50 units away. For example, lifting after 120 ms and 10 px away
                        // hides the pager, but lifting after 300 ms does not. Clearing the start
                        // point keeps a later up without a new down from counting.
                        if ((DateTime.Now - _moveStartTime).TotalMilliseconds < 200 && _movePoint != null &&
                            Math.Abs(_movePoint.GetDistanceFrom(point)) < 50)
                        {
                            SetPagerViewVisible(false);
                            _movePoint = null;
                        }
                    }
                    break;
                case MotionEventActions.Move:
                    {
                    }
                    break;
            }
            // Every event is still forwarded, so the pager keeps its own swiping.
            _pagerView.OnTouchEvent(touchEventArgs.Event);
        }


        public override void OnBackPressed()
        {
            // Back first closes a visible pager and only leaves the activity once the pager is
            // hidden.
            if (_pagerView.Visibility == ViewStates.Visible)
            {
                SetPagerViewVisible(false);
                return;
            }
            base.OnBackPressed();
        }


        public void SetPagerViewVisible(bool setVisible)
        {
            if (setVisible)
            {
                // The visible pager gets the full screen and free rotation; hiding it restores the
                // action bar and locks portrait.
                SupportActionBar.Hide();
                RequestedOrientation = ScreenOrientation.Unspecified;
            }
            else
            {
                SupportActionBar.Show();
                RequestedOrientation = ScreenOrientation.Portrait;
            }
            _pagerView.Visibility = setVisible ? ViewStates.Visible : ViewStates.Invisible;
            _webView.Visibility = setVisible ? ViewStates.Invisible : ViewStates.Visible;
        }
    }


    public class JavaScriptObject : Java.Lang.Object
    {
        [Java.Interop.Export]
        [JavascriptInterface]
        public void ShowUrl(string url)
        {
            var activity = Cirrious.CrossCore.Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity
                as NewsDetailsView;
            // Bridge calls arrive off the UI thread, so the change is posted to it. It only
            // happens when the top activity is a NewsDetailsView.
            activity?.RunOnUiThread(() => { activity.SetPagerViewVisible(true);});

            
        }
    }


}
