/*
 * Builds an app exception for a failed authentication, storing the failure reason and choosing the
 * resource key for the user-facing message. An explicit key passed by the caller wins; otherwise
 * the reason picks a matching authentication message key.
 */
using Elnono.PellaNia.Framework.Core.Provider;

namespace Elnono.PellaNia.Framework.Core.ErrorHandling {
  /// <summary>
  ///   Occurs when authentication failed.
  /// </summary>
  public class AuthenticationException : AppException {
    public AuthenticationException(AuthenticationFailure reason, ResourceKey? resourceKey = null) {
      Failure = reason;

      // A supplied key overrides the reason-based choice, so callers can show a custom message
      // while still reporting the standard failure reason.
      if(resourceKey.HasValue)
        UserMessageResourceKey = resourceKey.Value;
      else {
        switch(Failure) {
          case AuthenticationFailure.InsufficientRights:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Authentication_InsufficientRights;
            break;
          case AuthenticationFailure.MissingCredentials:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Authentication_MissingCredentials;
            break;
          case AuthenticationFailure.MissingProxyCredentials:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Authentication_MissingProxyCredentials;
            break;
          case AuthenticationFailure.ForbiddenRequest:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Authentication_ForbiddenRequest;
            break;
          case AuthenticationFailure.Unknown:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Authentication_Unknown;
            break;
          // Any reason not matched above falls to the general unknown-error key, not the
          // authentication-specific Unknown key.
          default:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_UnknownError;
            break;
        }
      }
    }

    public AuthenticationFailure Failure { get; private set; }

    public override string GetFailure() {
      return Failure.ToString();
    }
  }
}
