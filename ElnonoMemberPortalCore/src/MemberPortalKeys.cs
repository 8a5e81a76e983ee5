/*
 * Holds shared lookup keys as static readonly instances. Dialog keys each wrap a single string.
 * Resource keys give each user message a separate lookup string per platform: WinRT, Droid and,
 * for the authentication messages, Touch. Callers pass these shared instances instead of building
 * their own.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.ViewModels;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Core.Provider;
using Elnono.PellaNia.Framework.Core.Services;
using Elnono.PellaNia.Framework.Mvvm;
using Newtonsoft.Json;
using Elnono.MemberPortal.Contracts.Serializers;

namespace Elnono.MemberPortal.Core
{
    /// <summary>
    /// Each field wraps one dialog key string; the class itself is not static, but every member is.
    /// </summary>
    public class MemberPortalCustomDialogKeys
    {
        public static readonly CustomDialogKey Pin = new CustomDialogKey { Key = "Pin" };
        public static readonly CustomDialogKey WriteMail = new CustomDialogKey { Key = "WriteMail" };
        public static readonly CustomDialogKey PinFirstTime = new CustomDialogKey { Key = "PinFirstTime" };
        public static readonly CustomDialogKey LeaveAppForNavigation = new CustomDialogKey { Key = "LeaveAppForNavigation" };
    }

    public static class MemberPortalResourceKeys
    {
        public static readonly ResourceKey ErrorMessages_Notification_UnableToOpenChannel = new ResourceKey
        {
            WinRT = "/CoreMessages/ErrorNotificationUnableToOpenChannel",
            Droid = "Core_UserMessage_ErrorNotificationUnableToOpenChannel"
        };

        /// <summary>
        /// Unlike the two authentication keys below, the notification keys set no Touch string.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Notification_NoNetworkConnectivity = new ResourceKey
        {
            WinRT = "/CoreMessages/ErrorNotificationNoNetworkConnectivity",
            Droid = "Core_UserMessage_ErrorNotificationNoNetworkConnectivity"
        };

        public static readonly ResourceKey ErrorMessages_Authentication_Failed = new ResourceKey
        {
            WinRT = "/CoreMessages/ErrorAuthenticationFailed",
            Droid = "Core_UserMessage_ErrorAuthenticationFailed",
            Touch = "CoreUserMessageErrorAuthenticationFailed"
        };

        /// <summary>
        /// A separate key from ErrorMessages_Authentication_Failed, so the pin variant of the
        /// failure can carry its own text on every platform.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Authentication_Failed_With_Pin = new ResourceKey
        {
            WinRT = "/CoreMessages/ErrorAuthenticationFailedWithPin",
            Droid = "Core_UserMessage_ErrorAuthenticationFailedWithPin",
            Touch = "CoreUserMessageErrorAuthenticationFailedWithPin"
        };
    }
}
