/*
 * Exception for notification failures that records which NotificationFailure occurred and picks
 * the resource key for the user-facing message, either the key passed in or one mapped from the
 * failure.
 */
using Elnono.PellaNia.Framework.Core.ErrorHandling;
using Elnono.PellaNia.Framework.Core.Provider;
using Elnono.PellaNia.Framework.Core;

namespace Elnono.MemberPortal.Core.ErrorHandling
{
    public class NotificationException : AppException
    {
        public NotificationFailure Failure { get; private set; }

        public NotificationException(NotificationFailure failure, ResourceKey? resourceKey = null)
        {
            Failure = failure;

            // An explicitly supplied key takes precedence over the mapping from the failure.
            if (resourceKey != null)
            {
                UserMessageResourceKey = resourceKey.Value;
            }
            else
            {
                // Each known failure maps to its own message key; any other value, such as an
                // integer cast to the enum, falls back to the shared unknown-error key.
                switch (Failure)
                {
                    case NotificationFailure.UnableToOpenChannel:
                        UserMessageResourceKey = MemberPortalResourceKeys.ErrorMessages_Notification_UnableToOpenChannel;
                        break;
                    case NotificationFailure.NoNetworkConnectivity:
                        UserMessageResourceKey = MemberPortalResourceKeys.ErrorMessages_Notification_NoNetworkConnectivity;
                        break;
                    default:
                        UserMessageResourceKey = CoreResourceKeys.ErrorMessages_UnknownError;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets a specific failure string which can be used for analytical purpose.
        /// </summary>
        /// <returns>The failure string which identifies the error.</returns>
        public override string GetFailure()
        {
            // Yields the enum member name, e.g. "NoNetworkConnectivity"; an undefined value yields
            // its number as text.
            return Failure.ToString();
        }
    }
}
