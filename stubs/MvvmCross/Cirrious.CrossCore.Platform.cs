// Stand-in for MvvmCross 3's Cirrious.CrossCore.Platform, written from its callers: the trace sink and bootstrap actions.
using System;

namespace Cirrious.CrossCore.Platform
{
    public enum MvxTraceLevel
    {
        Diagnostic,
        Warning,
        Error
    }

    public interface IMvxTrace
    {
        void Trace(MvxTraceLevel level, string tag, Func<string> message);
        void Trace(MvxTraceLevel level, string tag, string message);
        void Trace(MvxTraceLevel level, string tag, string message, params object[] args);
    }

    /// <summary>
    /// Setup constructs and runs every concrete implementation found in the app's assembly.
    /// </summary>
    public interface IMvxBootstrapAction
    {
        void Run();
    }
}
