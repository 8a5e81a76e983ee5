/*
 * Communication failure codes with seven distinct values, Unknown (0) through NetworkIssue (6),
 * followed by aliases.
 */
namespace Elnono.PellaNia.Framework.Core.ErrorHandling
{
    public enum CommunicationFailure
    {
        Unknown,
        ServiceNotAvailable,
        UnexpectedAnswerFromService,
        NoConnectionAvailable,
        Conflict,
        Timeout,
        NetworkIssue,
        // The same failures under the names the platform clients use.
        NoConnectionFound = NoConnectionAvailable,
        /// <summary>
        /// Aliases share the underlying value, so NoConnection equals NoConnectionAvailable (3),
        /// and ToString on a shared value may return any of its names.
        /// </summary>
        NoConnection = NoConnectionAvailable,
        ParsingServerResponseFailure = UnexpectedAnswerFromService,
        InvalidResponse = UnexpectedAnswerFromService,
        ServerNotFound = ServiceNotAvailable,
        RestClientRequestFailed = NetworkIssue,
        HeaderMissing = Conflict
    }
}
