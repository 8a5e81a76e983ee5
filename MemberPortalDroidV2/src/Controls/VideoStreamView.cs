/*
 * Plays a video from the address stored in Url and reports each started video to the analytics
 * service. Playback failures become a logged error plus a message dialog. Url must be set before
 * StartStream, which parses it, starts playback and tracks the title. StopStream ends playback
 * under the same error handling.
 */
using Android.Content;
using Android.Media;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Elnono.MemberPortal.Core.Services;
using Java.Net;
using Android.Net;
using System;
using Android.Runtime;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.PellaNia.Framework.Core;
using Elnono.MemberPortal.Core.Resources;

namespace MemberPortal.Droid.V2.Controls
{
    public class VideoStreamView : VideoView
    {
        public VideoStreamView(IntPtr javaReference, JniHandleOwnership transfer) 
            : base(javaReference, transfer)
        {
        }
        public VideoStreamView(Context context) : base(context)
        {

        }

        public VideoStreamView(Context context, IAttributeSet attrs) 
            : base(context, attrs)
        {

        }

        public VideoStreamView(Context context,IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            
        }

        /// <summary>
        /// StartStream reads this each time it is called.
        /// </summary>
        public string Url { get; set; }

        public void StartStream(string videoTitle)
        {
            try
            {
                // Any exception from parsing, starting or tracking lands in the catch, so the user
                // sees the error dialog even when only the analytics call failed.
                SetVideoURI(Android.Net.Uri.Parse(this.Url));
                Start();
                Mvx.Resolve<IAnalyticsService>().TrackVideoWasViewed(videoTitle);
            }
            catch (System.Exception ex)
            {
                Hudaf.Logger.LogError(ex, "VideoStreamView.StartStream");
                ShowErrorMessage();
            }
            
        }
        public void StopStream()
        {
            try
            {
                StopPlayback();
            }
            catch (System.Exception ex)
            {
                Hudaf.Logger.LogError(ex, "VideoStreamView.StopStream");
                ShowErrorMessage();
            }
            
        }
        /// <summary>
        /// It is static and dispatched to the main thread, so it can be called from any thread. The
        /// dialog is awaited inside the dispatched lambda, not by the caller.
        /// </summary>
        public static void ShowErrorMessage(){
            MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(async () =>
            {
                await Hudaf.MessageDialog.ShowAsync(CoreResources.View_Videos_CouldNotLoadVideo);
            });
        }
        
        
    }
    
}
