namespace Elnono.PellaNia.Framework.Core.ErrorHandling
{
    /// <summary>
    /// Unknown is the default value of this enum.
    /// </summary>
    public enum ConfigurationFailure
    {
        Unknown,
        InvalidServiceUrl,
        InvalidProxy,
        CredentialsNotValid,
        DefaultCredentialsNotValid,
        // The same failures under the names the platform clients use.
        InvalidServiceUri = InvalidServiceUrl,
        InvalidConfiguration = InvalidServiceUrl
    }
}
