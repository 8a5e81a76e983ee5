/*
 * Names two certificate failure cases: UnableToImport is 0 and NotFound is 1.
 */
namespace Elnono.PellaNia.Framework.Core.ErrorHandling
{
    public enum CertificateFailure
    {
        UnableToImport,
        NotFound
    }
}
