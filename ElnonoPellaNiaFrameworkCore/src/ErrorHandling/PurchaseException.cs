/*
 * Builds an app exception for a failed in-app purchase, recording the reason.
 */
using Elnono.PellaNia.Framework.Core.Provider;
using Elnono.PellaNia.Framework.Core.ViewModels.Base;

namespace Elnono.PellaNia.Framework.Core.ErrorHandling {
  /// <summary>
  ///   Occurs if inapp purchase failed.
  /// </summary>
  public class PurchaseException : AppException {
    public PurchaseException(PurchaseFailure failure, ResourceKey? resourceKey = null) {
      Failure = failure;
      // The reason never selects the message: without an explicit key, every purchase failure
      // shows the same common purchase message.
      UserMessageResourceKey = resourceKey.HasValue ? resourceKey.Value : CoreResourceKeys.ErrorMessages_Purchase_Common;
    }

    public PurchaseFailure Failure { get; private set; }

    public override string GetFailure() {
      return Failure.ToString();
    }
  }
}
