/*
 * PIN service contract: saves, retrieves or removes credentials by PIN, and reports PIN
 * availability and remaining attempts.
 */
using Elnono.PellaNia.Framework.Core.Http;

namespace Elnono.MemberPortal.Core.Services
{
    public interface IPinService
    {
        bool IsPinAvailable { get; }

        int RemainingAttempts { get; }

        WebCredentials GetCredentials(string pin);

        void SaveCredentials(string pin, WebCredentials credentials);

        void RemoveCredentials();
    }
}
