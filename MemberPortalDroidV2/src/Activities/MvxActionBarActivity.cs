using System;
using Cirrious.MvvmCross.Droid.Views;

namespace MemberPortal.Droid.V2.Activities
{
    /// <summary>
    /// An MvvmCross activity with the support action bar that tells when it is stopped.
    /// </summary>
    public class MvxActionBarActivity : MvxActivity
    {
        public event EventHandler StopCalled;

        protected override void OnStop()
        {
            base.OnStop();
            StopCalled?.Invoke(this, EventArgs.Empty);
        }
    }
}
