using System.Collections.Generic;

namespace Elnono.PellaNia.Framework.Core.ErrorHandling
{
  /// <summary>
  ///   Occures when a mode, command or something else fails because of validation problems
  /// </summary>
  public class ValidationException : AppException
  {
    /// <summary>
    /// Always uses the generic validation message; field details live only in Errors.
    /// </summary>
    public ValidationException() {
      UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Validation_Unknown;
    }

    /// <summary>
    /// Not set by the constructor, so it stays null until the thrower assigns it.
    /// </summary>
    public IList<ValidationError> Errors { get; set; }

    public override string GetFailure() {
      return null;
    }
  }
}
