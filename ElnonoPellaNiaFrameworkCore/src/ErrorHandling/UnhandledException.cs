using Cirrious.CrossCore.Exceptions;

namespace Elnono.PellaNia.Framework.Core.ErrorHandling {
  /// <summary>
  /// Occurs when a not catchable unknown exception occured
  /// </summary>
  public class UnhandledException : AppException {
    public UnhandledException() {
      UserMessageResourceKey = CoreResourceKeys.ErrorMessages_UnknownError;
    }

    /// <summary>
    /// Has no failure code, so callers must handle a null result.
    /// </summary>
    public override string GetFailure() {
      return null;
    }
  }
}
