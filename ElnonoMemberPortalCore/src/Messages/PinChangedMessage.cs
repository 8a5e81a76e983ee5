/*
 * Messenger payload naming what changed about the PIN; PinService publishes it with Created,
 * RemainingAttempts or Removed.
 */
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Elnono.MemberPortal.Core.Messages
{
    public class PinChangedMessage : MvxMessage
    {
        public PinChangedMessageType Type { get; protected set; }

        public PinChangedMessage(object sender, PinChangedMessageType type)
            : base(sender)
        {
            Type = type;
        }
    }
}
