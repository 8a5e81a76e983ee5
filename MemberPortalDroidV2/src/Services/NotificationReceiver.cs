/*
 * Reads the int extra "notificationTyp" from the tapped notification's intent and casts it to
 * NotificationType. When the extra is absent, the value is Default. News and Videos each open
 * their own view model through the MvvmCross view dispatcher. Any other value shows nothing,
 * including Default and Invalid.
 */
using Android.App;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Elnono.MemberPortal.Core.ViewModels;
using MemberPortal.Shared;

namespace MemberPortal.Droid.V2.Services
{
    /// <summary>
    /// Receives the tap on a push notification and opens the screen for its type.
    /// </summary>
    [BroadcastReceiver]
    public class NotificationReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            switch ((NotificationType)intent.GetIntExtra("notificationTyp", (int)NotificationType.Default))
            {
                case NotificationType.News:
                    Show(typeof(NewsViewModel));
                    break;
                case NotificationType.Videos:
                    Show(typeof(VideosViewModel));
                    break;
            }
        }

        private static void Show(System.Type viewModelType)
        {
            // A default request carries no parameters, so the screen opens in its plain starting
            // state.
            Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(MvxViewModelRequest.GetDefaultRequest(viewModelType));
        }
    }
}
