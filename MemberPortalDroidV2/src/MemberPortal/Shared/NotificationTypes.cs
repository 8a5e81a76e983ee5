using System;

namespace MemberPortal.Shared
{
    public static class NotificationTypes
    {
        /// <summary>
        /// Reads the type a push message names, ignoring case; a message without a type is a
        /// Default one, and a type the app does not know is Invalid.
        /// </summary>
        public static NotificationType GetNotificationTyp(string messageType)
        {
            if (string.IsNullOrEmpty(messageType))
                return NotificationType.Default;

            NotificationType type;
            if (Enum.TryParse(messageType, true, out type) && type != NotificationType.Invalid && Enum.IsDefined(typeof(NotificationType), type))
                return type;

            return NotificationType.Invalid;
        }
    }
}
