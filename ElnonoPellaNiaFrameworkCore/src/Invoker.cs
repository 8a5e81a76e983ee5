/*
 * Wraps delegate calls so that a failure either becomes a false result or is retried. The
 * InvokeSafe overloads await an async delegate and the InvokeSafeAction overloads run a
 * synchronous one. Both return true on success; on an exception they first offer it to an optional
 * custom handler, pass it to Hudaf.ExceptionHandler.HandleCommonExceptionsAsync only when no
 * handler claimed it, and then return false. Each InvokeRepeatOnException overload that takes
 * arguments binds them into a closure and forwards to the parameterless version, which retries
 * with a pause and rethrows when it gives up. No state is kept between calls.
 */
namespace Elnono.PellaNia.Framework.Core
{
    using System;
    using System.Threading.Tasks;

    public class Invoker
    {
        /// <summary>
        /// Returns true only when the task from action completes without throwing. On a failure the
        /// result is false even if a handler dealt with the exception, so callers can't tell
        /// handled from unhandled failures by the return value.
        /// </summary>
        public static async Task<bool> InvokeSafe(Func<Task> action, Func<Exception, Task<bool>> customErrorHandlingAction = null)
        {
            // Holds the caught exception so the handlers run after the catch block has exited,
            // outside the try.
            Exception ex = null;

            try
            {
                // Awaiting inside the try catches exceptions the returned task faults with later,
                // not just ones thrown before the task is returned.
                await action();
                return true;
            }
            catch (Exception e)
            {
                ex = e;
            }

            var innerExceptionHandled = customErrorHandlingAction == null ? false : await customErrorHandlingAction(ex);

            // Reached when there is no custom handler or when it returned false.
            if(!innerExceptionHandled)
                await Hudaf.ExceptionHandler.HandleCommonExceptionsAsync(ex);

            return false;
        }

        /// <summary>
        /// Same flow as the parameterless overload, with p1 passed through to callback unchanged.
        /// </summary>
        public static async Task<bool> InvokeSafe<T>(Func<T, Task> callback, T p1, Func<Exception, Task<bool>> customErrorHandlingAction = null)
        {
            Exception ex = null;

            try
            {
                await callback(p1);
                return true;
            }
            catch (Exception e)
            {
                ex = e;
            }

            var innerExceptionHandled = customErrorHandlingAction == null ? false : await customErrorHandlingAction(ex);

            if(!innerExceptionHandled)
                await Hudaf.ExceptionHandler.HandleCommonExceptionsAsync(ex);

            return false;
        }

        /// <summary>
        /// Same flow, with p1 and p2 passed to action in that order.
        /// </summary>
        public static async Task<bool> InvokeSafe<T1, T2>(Func<T1, T2, Task> action, T1 p1, T2 p2, Func<Exception, Task<bool>> customErrorHandlingAction = null)
        {
            Exception ex = null;

            try
            {
                await action(p1, p2);
                return true;
            }
            catch (Exception e)
            {
                ex = e;
            }

            var innerExceptionHandled = customErrorHandlingAction == null ? false : await customErrorHandlingAction(ex);

            if(!innerExceptionHandled)
                await Hudaf.ExceptionHandler.HandleCommonExceptionsAsync(ex);

            return false;
        }

        /// <summary>
        /// Same flow, with three arguments passed to callback in order.
        /// </summary>
        public static async Task<bool> InvokeSafe<T1, T2, T3>(Func<T1, T2, T3, Task> callback, T1 p1, T2 p2, T3 p3, Func<Exception, Task<bool>> customErrorHandlingAction = null)
        {
            Exception ex = null;

            try
            {
                await callback(p1, p2, p3);
                return true;
            }
            catch (Exception e)
            {
                ex = e;
            }

            var innerExceptionHandled = customErrorHandlingAction == null ? false : await customErrorHandlingAction(ex);

            if(!innerExceptionHandled)
                await Hudaf.ExceptionHandler.HandleCommonExceptionsAsync(ex);

            return false;
        }


        /// <summary>
        /// Synchronous counterpart of InvokeSafe. The action runs on the calling thread, and the
        /// method awaits only the error handlers.
        /// </summary>
        public static async Task<bool> InvokeSafeAction(Action action, Func<Exception, Task<bool>> customErrorHandlingAction = null)
        {
            Exception ex = null;

            // A null action yields false without invoking either handler, so this case is not
            // reported anywhere.
            if (action == null)
                return false;

            try
            {
                // Only exceptions raised before action returns are caught. Work the delegate
                // starts and leaves running is not observed.
                action();
                return true;
            }
            catch (Exception e)
            {
                ex = e;
            }

            // Identical claim rule as InvokeSafe: true from the custom handler suppresses the
            // common handler, but the result is still false.
            var innerExceptionHandled = (customErrorHandlingAction == null) ? false : await customErrorHandlingAction(ex);

            if(!innerExceptionHandled)
                await Hudaf.ExceptionHandler.HandleCommonExceptionsAsync(ex);

            return false;
        }

        /// <summary>
        /// One-argument form. The same null check and handler order apply.
        /// </summary>
        public static async Task<bool> InvokeSafeAction<T1>(Action<T1> action, T1 p1, Func<Exception, Task<bool>> customErrorHandlingAction = null)
        {
            Exception ex = null;

            if (action == null)
                return false;

            try
            {
                action(p1);
                return true;
            }
            catch (Exception e)
            {
                ex = e;
            }

            var innerExceptionHandled = (customErrorHandlingAction == null) ? false : await customErrorHandlingAction(ex);

            if(!innerExceptionHandled)
                await Hudaf.ExceptionHandler.HandleCommonExceptionsAsync(ex);

            return false;
        }

        /// <summary>
        /// Two-argument form. The same null check and handler order apply.
        /// </summary>
        public static async Task<bool> InvokeSafeAction<T1, T2>(Action<T1, T2> action, T1 p1, T2 p2, Func<Exception, Task<bool>> customErrorHandlingAction = null)
        {
            Exception ex = null;

            if (action == null)
                return false;

            try
            {
                action(p1, p2);
                return true;
            }
            catch (Exception e)
            {
                ex = e;
            }

            var innerExceptionHandled = (customErrorHandlingAction == null) ? false : await customErrorHandlingAction(ex);

            if(!innerExceptionHandled)
                await Hudaf.ExceptionHandler.HandleCommonExceptionsAsync(ex);

            return false;
        }

        /// <summary>
        /// Three-argument form. The same null check and handler order apply.
        /// </summary>
        public static async Task<bool> InvokeSafeAction<T1, T2, T3>(Action<T1, T2, T3> action, T1 p1, T2 p2, T3 p3, Func<Exception, Task<bool>> customErrorHandlingAction = null)
        {
            Exception ex = null;

            if (action == null)
                return false;

            try
            {
                action(p1, p2, p3);
                return true;
            }
            catch (Exception e)
            {
                ex = e;
            }

            var innerExceptionHandled = (customErrorHandlingAction == null) ? false : await customErrorHandlingAction(ex);

            if(!innerExceptionHandled)
                await Hudaf.ExceptionHandler.HandleCommonExceptionsAsync(ex);

            return false;
        }

        /// <summary>
        /// Runs callback until it succeeds, up to numberOfTries times, waiting pauseBetweenTries
        /// after each retried failure. It returns nothing on success and rethrows the last failure
        /// otherwise.
        /// </summary>
        public static async Task InvokeRepeatOnException(Func<Task> callback,
                                                         int numberOfTries,
                                                         TimeSpan pauseBetweenTries,
                                                         Func<Exception, bool> evaluation = null)
        {
            // With numberOfTries of zero or less the loop body never runs. In that case callback
            // is never called and the method completes normally.
            for (int i = 0; i < numberOfTries; i++)
            {
                // Try numbers in the log are 1-based, so i=0 logs try #1.
                Hudaf.Logger.LogVerbose("InvokeRepeatOnException: Try #{0}...", i+1);
                try
                {

                    await callback();
                    Hudaf.Logger.LogVerbose("InvokeRepeatOnException: Success on try #{0}!", i+1);
                    break;
                }
                catch (Exception ex)
                {
                    if (i >= numberOfTries - 1 || (evaluation != null && !evaluation(ex)))
                    {
                        // A bare throw keeps the original exception and its stack trace for the
                        // caller.
                        throw;
                    }
                }
                // Only reached after a failure that will be retried, since success breaks out and
                // a final failure rethrows. Therefore no pause follows the last try.
                await Task.Delay(pauseBetweenTries);
            }
        }

        /// <summary>
        /// Adapts a one-argument callback to the retry loop. The closure captures param1, so every
        /// try receives the same value; if it is a reference type, changes made by an earlier try
        /// are visible to later ones.
        /// </summary>
        public static async Task InvokeRepeatOnException<T1>(Func<T1, Task> callback,
                                                             T1 param1,
                                                             int numberOfTries,
                                                             TimeSpan pauseBetweenTries,
                                                             Func<Exception, bool> evaluation = null)
        {
            await InvokeRepeatOnException(() => callback(param1),
                                          numberOfTries,
                                          pauseBetweenTries,
                                          evaluation);
        }
        /// <summary>
        /// Two-argument adapter. Both values are captured once and reused on every try.
        /// </summary>
        public static async Task InvokeRepeatOnException<T1, T2>(Func<T1, T2, Task> callback,
                                                                 T1 param1,
                                                                 T2 param2,
                                                                 int numberOfTries,
                                                                 TimeSpan pauseBetweenTries,
                                                                 Func<Exception, bool> evaluation = null)
        {
            await InvokeRepeatOnException(() => callback(param1, param2),
                                          numberOfTries,
                                          pauseBetweenTries,
                                          evaluation);
        }

        /// <summary>
        /// Three-argument adapter that forwards to the same retry loop, with count, pause and
        /// evaluation unchanged.
        /// </summary>
        public static async Task InvokeRepeatOnException<T1, T2, T3>(Func<T1, T2, T3, Task> callback,
                                                                     T1 param1,
                                                                     T2 param2,
                                                                     T3 param3,
                                                                     int numberOfTries,
                                                                     TimeSpan pauseBetweenTries,
                                                                     Func<Exception, bool> evaluation = null)
        {
            await InvokeRepeatOnException(() => callback(param1, param2, param3),
                                          numberOfTries,
                                          pauseBetweenTries,
                                          evaluation);
        }
        /// <summary>
        /// Four-argument adapter. The arguments are fixed for all tries, and the rethrow rules are
        /// those of the parameterless overload.
        /// </summary>
        public static async Task InvokeRepeatOnException<T1, T2, T3, T4>(Func<T1, T2, T3, T4, Task> callback,
                                                                         T1 param1,
                                                                         T2 param2,
                                                                         T3 param3,
                                                                         T4 param4,
                                                                         int numberOfTries,
                                                                         TimeSpan pauseBetweenTries,
                                                                         Func<Exception, bool> evaluation = null)
        {
            await InvokeRepeatOnException(() => callback(param1, param2, param3, param4),
                                          numberOfTries,
                                          pauseBetweenTries,
                                          evaluation);
        }
    }
}
