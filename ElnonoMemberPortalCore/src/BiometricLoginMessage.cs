/*
 * Messenger message that carries a pin; the constructor sets Pin, and only subclasses can reassign
 * it.
 */
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Elnono.MemberPortal.Core
{
    public class BiometricLoginMessage : MvxMessage
    {
        public BiometricLoginMessage(object sender, string pin)
            : base(sender)
        {
            Pin = pin;
        }

        public string Pin { get; protected set; }
    }
}
