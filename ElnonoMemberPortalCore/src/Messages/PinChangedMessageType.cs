/*
 * Distinguishes what changed about the PIN: created, removed, or remaining attempts.
 */
namespace Elnono.MemberPortal.Core.Messages
{
    public enum PinChangedMessageType
    {
        Created,
        Removed,
        RemainingAttempts
    }
}
