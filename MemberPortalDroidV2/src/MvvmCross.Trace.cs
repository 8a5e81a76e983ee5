/*
 * Satisfies IMvxTrace with a sink that discards every message at every level. A FormatException
 * caught in the params overload is passed to the string overload, which also writes nothing.
 */
using System;
using Android.Util;
using Cirrious.CrossCore.Platform;

namespace MemberPortal.Droid.V2
{
    public class DebugTrace : IMvxTrace
    {
        public void Trace(MvxTraceLevel level, string tag, Func<string> message)
        {
        }

        public void Trace(MvxTraceLevel level, string tag, string message)
        {
        }

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            try
            {
            }
            catch (FormatException)
            {
                Trace(MvxTraceLevel.Error, tag, "Exception during trace of {0} {1}", level, message);
            }
        }
    }
}
