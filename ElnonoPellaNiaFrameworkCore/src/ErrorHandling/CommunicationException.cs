/*
 * Builds an app exception for a failed communication, recording the reason and mapping it to a
 * communication message key unless the caller passes its own key. The key is fixed at construction
 * time.
 */
using Elnono.PellaNia.Framework.Core.Provider;

namespace Elnono.PellaNia.Framework.Core.ErrorHandling {
  /// <summary>
  ///   Occurs when communiction fails.
  /// </summary>
  public class CommunicationException : AppException {
    public CommunicationException(CommunicationFailure reason, ResourceKey? resourceKey = null) {
      Failure = reason;

      // An explicit key wins; for example, passing Timeout with a custom key shows the custom
      // message while GetFailure still reports Timeout.
      if(resourceKey.HasValue)
        UserMessageResourceKey = resourceKey.Value;
      else {
        switch(Failure) {
          case CommunicationFailure.NoConnectionAvailable:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Communication_NoConnectionAvailable;
            break;
          case CommunicationFailure.ServiceNotAvailable:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Communication_ServiceNotAvailable;
            break;
          case CommunicationFailure.UnexpectedAnswerFromService:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Communication_UnexpectedAnswerFromService;
            break;
          case CommunicationFailure.Conflict:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Communication_Conflict;
            break;
          case CommunicationFailure.Timeout:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Communication_Timeout;
            break;
          case CommunicationFailure.NetworkIssue:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Communication_NetworkIssue;
            break;
          case CommunicationFailure.Unknown:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Communication_Unknown;
            break;
          // Any reason not matched above uses the general unknown-error key.
          default:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_UnknownError;
            break;
        }
      }
    }

    /// <summary>
    /// Has a public setter, but the message key is chosen only in the constructor, so reassigning
    /// Failure later leaves the message key for the old reason.
    /// </summary>
    public CommunicationFailure Failure { get; set; }

    public override string GetFailure() {
      return Failure.ToString();
    }
  }
}
