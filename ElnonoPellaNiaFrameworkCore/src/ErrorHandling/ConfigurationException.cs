/*
 * Builds an app exception for an invalid configuration, recording the reason and picking a
 * configuration message key from it unless the caller supplies one.
 */
using Elnono.PellaNia.Framework.Core.Provider;

namespace Elnono.PellaNia.Framework.Core.ErrorHandling {
  /// <summary>
  ///   Occurs when a configuration was invalid.
  /// </summary>
  public class ConfigurationException : AppException
  {
    public ConfigurationException(ConfigurationFailure reason, ResourceKey? resourceKey = null) {
      Failure = reason;

      // A supplied key overrides the switch entirely.
      if(resourceKey.HasValue)
        UserMessageResourceKey = resourceKey.Value;
      else {
        switch(Failure) {
          case ConfigurationFailure.CredentialsNotValid:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Configuration_CredentialsNotValid;
            break;
          case ConfigurationFailure.DefaultCredentialsNotValid:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Configuration_DefaultCredentialsNotValid;
            break;
          case ConfigurationFailure.InvalidProxy:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Configuration_InvalidProxy;
            break;
          case ConfigurationFailure.InvalidServiceUrl:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Configuration_InvalidServiceUrl;
            break;
          case ConfigurationFailure.Unknown:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_Configuration_Unknown;
            break;
          // Any reason not matched above uses the general unknown-error key.
          default:
            UserMessageResourceKey = CoreResourceKeys.ErrorMessages_UnknownError;
            break;
        }
      }
    }

    /// <summary>
    /// Settable after construction, but the message key is not recomputed, so a changed Failure and
    /// the shown message can disagree.
    /// </summary>
    public ConfigurationFailure Failure { get; set; }

    /// <summary>
    /// Returns the enum member name, such as InvalidProxy, for reporting.
    /// </summary>
    public override string GetFailure() {
      return Failure.ToString();
    }
  }
}
