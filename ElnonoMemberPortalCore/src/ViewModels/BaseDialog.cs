/*
 * Base for dialog view models that lets subclasses tell listeners, through Closed, that the dialog
 * is done.
 */
using System;
using Cirrious.MvvmCross.ViewModels;

namespace Elnono.MemberPortal.Core.ViewModels
{
    public class BaseDialog: MvxNotifyPropertyChanged
    {
        public event EventHandler<EventArgs> Closed;

        protected void Close()
        {
            // The handler is copied before the null check, so an unsubscribe in between cannot
            // cause a null call.
            var eventHandler = Closed;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
        }
    }
}
