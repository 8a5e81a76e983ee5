/*
 * Builds an app exception for a failed certificate operation, recording the reason and picking the
 * message key from it unless the caller supplies one.
 */
using Elnono.PellaNia.Framework.Core.Provider;

namespace Elnono.PellaNia.Framework.Core.ErrorHandling
{
  /// <summary>
  ///  Occurs when an operation related to a certificate fails.
  /// </summary>
  public class CertificateException : AppException
  {
    public CertificateException(CertificateFailure reason, ResourceKey? resourceKey = null) {
      Failure = reason;

      if(resourceKey.HasValue) {
        UserMessageResourceKey = resourceKey.Value;
      }
      else {
        switch(Failure) {
          case CertificateFailure.UnableToImport:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Certificate_UnableToImport;
            break;

          case CertificateFailure.NotFound:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Certificate_NotFound;
            break;

          // Unlike the other failure mappings, unmatched reasons here use the certificate-specific
          // unknown key rather than the general unknown-error key.
          default:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Certificate_Unknown;
            break;
        }
      }
    }

    public CertificateFailure Failure { get; private set; }

    /// <summary>
    /// Returns the enum member name, for example NotFound.
    /// </summary>
    public override string GetFailure() {
      return Failure.ToString();
    }
  }
}
