/*
 * Validation failure codes with Unknown as the zero default, then IsRequired, TooLong and
 * TooShort.
 */
namespace Elnono.PellaNia.Framework.Core.ErrorHandling
{
    public enum ValidationFailure
    {
        Unknown,
        IsRequired,
        TooLong,
        TooShort,
    }
}
