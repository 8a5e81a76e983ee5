// Stand-in for Xamarin.Android's Android.OS.Looper: the app's one UI thread. A dedicated thread runs posted work
// in order, with a SynchronizationContext that posts back to it, so `await` on the UI thread resumes there.
// The device posts its actions here and calls WaitForIdle after each command.
namespace Android.OS
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.ExceptionServices;
    using System.Threading;

    public sealed class Looper
    {
        private static readonly Lazy<Looper> Main = new Lazy<Looper>(() => new Looper());

        private readonly object _gate = new object();
        private readonly Queue<Action> _queue = new Queue<Action>();
        private readonly Thread _thread;
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private bool _running;
        private int _openWork;
        private TimeSpan _lastActivity;

        private Looper()
        {
            SynchronizationContext = new LooperSynchronizationContext(this);
            _thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            _thread.Start();
        }

        /// <summary>The UI thread; it starts on first use.</summary>
        public static Looper MainLooper
        {
            get { return Main.Value; }
        }

        /// <summary>The looper of the calling thread: MainLooper on the UI thread, else null.</summary>
        public static Looper MyLooper()
        {
            return Main.IsValueCreated && Main.Value.IsCurrentThread ? Main.Value : null;
        }

        public bool IsCurrentThread
        {
            get { return Thread.CurrentThread == _thread; }
        }

        /// <summary>Posts to this looper; installed on its thread.</summary>
        public SynchronizationContext SynchronizationContext { get; }

        /// <summary>
        /// Raised on the UI thread for an exception thrown by posted work (on a phone the app would crash). Without
        /// a handler the exception is written to standard error.
        /// </summary>
        public event Action<Exception> UnhandledException;

        public void Post(Action action)
        {
            lock (_gate)
            {
                _queue.Enqueue(action);
                _lastActivity = _clock.Elapsed;
                Monitor.PulseAll(_gate);
            }
        }

        /// <summary>
        /// Marks work running elsewhere that will post back (an HTTP request in flight): WaitForIdle does not
        /// return before the returned token is disposed.
        /// </summary>
        public IDisposable BeginWork()
        {
            lock (_gate)
            {
                _openWork++;
                _lastActivity = _clock.Elapsed;
            }
            return new WorkToken(this);
        }

        /// <summary>
        /// Returns true once the queue has been empty, nothing has run and no BeginWork token has been open for
        /// quietPeriod; false if that did not happen within max.
        /// </summary>
        public bool WaitForIdle(TimeSpan quietPeriod, TimeSpan max)
        {
            var deadline = _clock.Elapsed + max;
            lock (_gate)
            {
                while (true)
                {
                    var now = _clock.Elapsed;
                    var busy = _queue.Count > 0 || _running || _openWork > 0;
                    if (!busy && now - _lastActivity >= quietPeriod)
                    {
                        return true;
                    }
                    if (now >= deadline)
                    {
                        return false;
                    }
                    var wait = busy ? deadline - now : _lastActivity + quietPeriod - now;
                    if (wait > deadline - now)
                    {
                        wait = deadline - now;
                    }
                    Monitor.Wait(_gate, wait < TimeSpan.FromMilliseconds(1) ? TimeSpan.FromMilliseconds(1) : wait);
                }
            }
        }

        /// <summary>Runs inline on the UI thread, else posts.</summary>
        internal void RunOrPost(Action action)
        {
            if (IsCurrentThread)
            {
                action();
            }
            else
            {
                Post(action);
            }
        }

        private void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(SynchronizationContext);
            while (true)
            {
                Action action;
                lock (_gate)
                {
                    while (_queue.Count == 0)
                    {
                        Monitor.Wait(_gate);
                    }
                    action = _queue.Dequeue();
                    _running = true;
                }
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Report(ex);
                }
                finally
                {
                    lock (_gate)
                    {
                        _running = false;
                        _lastActivity = _clock.Elapsed;
                        Monitor.PulseAll(_gate);
                    }
                }
            }
        }

        private void Report(Exception ex)
        {
            var handler = UnhandledException;
            if (handler != null)
            {
                try
                {
                    handler(ex);
                    return;
                }
                catch (Exception inner)
                {
                    ex = inner;
                }
            }
            Console.Error.WriteLine("Unhandled exception on the UI thread: " + ex);
        }

        private void EndWork()
        {
            lock (_gate)
            {
                _openWork--;
                _lastActivity = _clock.Elapsed;
                Monitor.PulseAll(_gate);
            }
        }

        private sealed class WorkToken : IDisposable
        {
            private Looper _looper;

            public WorkToken(Looper looper)
            {
                _looper = looper;
            }

            public void Dispose()
            {
                Interlocked.Exchange(ref _looper, null)?.EndWork();
            }
        }

        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly Looper _looper;

            public LooperSynchronizationContext(Looper looper)
            {
                _looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _looper.Post(() => d(state));
            }

            /// <summary>Runs d on the UI thread and waits; an exception it throws reaches the caller.</summary>
            public override void Send(SendOrPostCallback d, object state)
            {
                if (_looper.IsCurrentThread)
                {
                    d(state);
                    return;
                }
                ExceptionDispatchInfo error = null;
                using (var done = new ManualResetEventSlim())
                {
                    _looper.Post(() =>
                    {
                        try
                        {
                            d(state);
                        }
                        catch (Exception ex)
                        {
                            error = ExceptionDispatchInfo.Capture(ex);
                        }
                        finally
                        {
                            done.Set();
                        }
                    });
                    done.Wait();
                }
                error?.Throw();
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
