using System.Threading.Tasks;

namespace Elnono.PellaNia.Framework.Core.ErrorHandling {
  /// <summary>
  ///   Class to take exception handling out of view models
  /// </summary>
  public class BaseExceptionHandler : IExceptionHandler {
    /// <summary>
    ///   Handles all exceptions:
    ///   * All AppExceptions are brought on the way to the user
    ///   * All other exceptions will result in an 'Unknown UnhandledException' message.
    /// </summary>
    public virtual async Task HandleCommonExceptionsAsync(System.Exception exception) {
      // Only the first inner exception of an aggregate is examined; any further inner exceptions
      // are ignored.
      var aggregate = exception as System.AggregateException;
      if(aggregate != null)
        exception = exception.InnerException;

      // Non-AppExceptions go to HandleOtherExceptionsAsync, AppExceptions to
      // HandleAppExceptionsAsync; either override returning true stops all further logging and the
      // dialog.
      var appException = exception as AppException;
      if(appException == null) {
        var success = await HandleOtherExceptionsAsync(exception);
        if(success)
          return;

        // unknown exceptions are critical in the result, because it's not handled by
        // app exception handling.
        Hudaf.Logger.LogCritical(exception, "Unknown exception was not handled by app.");

        // Replaced so the user sees the generic unknown-error text rather than details of the
        // original exception.
        appException = new UnhandledException();
      }
      else {
        var success = await HandleAppExceptionsAsync(appException);
        if(success)
          return;

        // if an AppException is thrown it's not HandleCritical to the Caller
        Hudaf.Logger.LogVerbose("AppException '{0}' was not handled by viewmodel.", appException);
      }

      // Reached only when no override handled the exception, so the user always gets exactly one
      // dialog per unhandled error.
      await Hudaf.MessageDialog.ShowAsync(appException.UserMessage);
    }

    /// <summary>
    /// Default handles nothing; override and return true to suppress the dialog for an
    /// AppException.
    /// </summary>
    protected virtual Task<bool> HandleAppExceptionsAsync(AppException exception) {
      return Task.FromResult(false);
    }

    protected virtual Task<bool> HandleOtherExceptionsAsync(System.Exception exception) {
      return Task.FromResult(false);
    }
  }
}
