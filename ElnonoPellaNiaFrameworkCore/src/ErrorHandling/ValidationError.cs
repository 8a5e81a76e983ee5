/*
 * Pairs a field name with the validation failure found for it.
 */
namespace Elnono.PellaNia.Framework.Core.ErrorHandling
{
  public class ValidationError {
    public string Field { get; set; }

    public ValidationFailure Failure { get; set; }
  }
}
