/*
 * Builds an app exception for a failed data operation, recording the reason and picking a message
 * key unless the caller supplies one.
 */
using Elnono.PellaNia.Framework.Core.Provider;

namespace Elnono.PellaNia.Framework.Core.ErrorHandling {
  /// <summary>
  ///  Occurs when an operation related to data fails.
  /// </summary>
  public class DataException : AppException {
    public DataException(DataFailure reason, ResourceKey? resourceKey = null) {
      Failure = reason;

      if(resourceKey.HasValue) {
        UserMessageResourceKey = resourceKey.Value;
      }
      else {
        switch(Failure) {
          case DataFailure.DataIsExpired:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Data_DataIsExpired;
            break;
          case DataFailure.DataNotFound:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Data_DataNotFound;
            break;
          // Only expired and missing data get specific messages; every other reason uses the
          // general unknown-error key.
          default:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_UnknownError;
            break;
        }
      }
    }

    /// <summary>
    /// Setting this later does not change the chosen message key.
    /// </summary>
    public DataFailure Failure { get; set; }


    public override string GetFailure() {
      return Failure.ToString();
    }
  }
}
