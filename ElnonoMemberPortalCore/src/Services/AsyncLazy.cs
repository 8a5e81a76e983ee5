/*
 * Runs the factory as a task only on first access and caches that task, so every await of the
 * instance shares one run and its result or fault.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Elnono.MemberPortal.Core.Services
{
    public class AsyncLazy<T> : Lazy<Task<T>>
    {
        public AsyncLazy(Func<T> valueFactory) :
            base(() => Task.Factory.StartNew(valueFactory))
        {
        }

        public AsyncLazy(Func<Task<T>> taskFactory) :
            base(() => Task.Factory.StartNew(taskFactory).Unwrap())
        {
        }

        public TaskAwaiter<T> GetAwaiter()
        {
            return Value.GetAwaiter();
        }
    }
}
