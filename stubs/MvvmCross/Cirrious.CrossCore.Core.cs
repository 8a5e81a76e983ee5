// Stand-in for MvvmCross 3's Cirrious.CrossCore.Core, written from its callers: main-thread dispatch and singletons.
using System;
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore.Core
{
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action);
    }

    /// <summary>
    /// The last constructed instance becomes Instance (MvvmCross 3 refuses a second one; tests here set up more than once).
    /// </summary>
    public abstract class MvxSingleton<TInterface> where TInterface : class
    {
        protected MvxSingleton()
        {
            Instance = this as TInterface;
        }

        public static TInterface Instance { get; private set; }
    }

    /// <summary>
    /// Base of the platform's dispatcher; constructing one makes it MvxSingleton&lt;IMvxMainThreadDispatcher&gt;.Instance.
    /// </summary>
    public abstract class MvxMainThreadDispatcher : MvxSingleton<IMvxMainThreadDispatcher>, IMvxMainThreadDispatcher
    {
        public abstract bool RequestMainThreadAction(Action action);

        /// <summary>
        /// Runs the action; an exception is traced as an error and swallowed, as MvvmCross does on the UI thread.
        /// </summary>
        protected static void ExceptionMaskedAction(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                Mvx.Trace(MvxTraceLevel.Error, "Exception masked during main thread action: {0}", exception);
            }
        }
    }

    public abstract class MvxMainThreadDispatchingObject
    {
        protected IMvxMainThreadDispatcher Dispatcher
        {
            get { return MvxSingleton<IMvxMainThreadDispatcher>.Instance; }
        }

        /// <summary>
        /// Without a dispatcher (no platform set up) the action runs at once on the calling thread.
        /// </summary>
        protected void InvokeOnMainThread(Action action)
        {
            var dispatcher = Dispatcher;
            if (dispatcher != null)
            {
                dispatcher.RequestMainThreadAction(action);
            }
            else
            {
                action();
            }
        }
    }

    public static class MvxObjectExtensions
    {
        public static void DisposeIfDisposable(this object thing)
        {
            var disposable = thing as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
