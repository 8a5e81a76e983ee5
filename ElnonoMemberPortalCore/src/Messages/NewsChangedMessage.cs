/*
 * Messenger payload that carries a list of NewsMessage objects from a sender to subscribers. The
 * list is set in the constructor, and only subclasses can replace it.
 */
using System.Collections.Generic;
using Cirrious.MvvmCross.Plugins.Messenger;
using Elnono.MemberPortal.Contracts.DataTransferObjects;

namespace Elnono.MemberPortal.Core.Messages
{
    public class NewsChangedMessage : MvxMessage
    {
        public List<NewsMessage> NewsMessages { get; protected set; }

        public NewsChangedMessage(object sender, List<NewsMessage> newsMessages)
            : base(sender)
        {
            NewsMessages = newsMessages;
        }
    }
}
