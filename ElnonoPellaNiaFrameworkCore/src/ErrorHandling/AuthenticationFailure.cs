namespace Elnono.PellaNia.Framework.Core.ErrorHandling
{
    /// <summary>
    /// Unknown is the default value of this enum.
    /// </summary>
    public enum AuthenticationFailure
    {
        Unknown,
        MissingProxyCredentials,
        MissingCredentials,
        InsufficientRights,
        ForbiddenRequest,
        // The same failures under the names the platform clients use.
        ProxyMissingCredentials = MissingProxyCredentials,
        ProxyAuthenticationFailed = MissingProxyCredentials,
        LoginFailed = MissingCredentials,
        LoggedInButNoAuthorization = ForbiddenRequest
    }
}
