/*
 * Kinds of notification failure that NotificationException maps to user messages.
 */
namespace Elnono.MemberPortal.Core.ErrorHandling
{
    public enum NotificationFailure
    {
        UnableToOpenChannel,
        NoNetworkConnectivity
    }
}
