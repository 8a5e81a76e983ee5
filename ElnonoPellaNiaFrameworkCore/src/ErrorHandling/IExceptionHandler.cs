/*
 * Declares one asynchronous handler that receives an exception and returns a Task.
 */
using System;
using System.Threading.Tasks;

namespace Elnono.PellaNia.Framework.Core.ErrorHandling
{
    public interface IExceptionHandler
    {
        Task HandleCommonExceptionsAsync(Exception exception);
    }
}
