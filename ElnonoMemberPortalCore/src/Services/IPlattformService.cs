/*
 * Platform service contract: the service URL, opening web pages, maps and phone calls, sending
 * mail to any number of recipients, and saving, reading or removing credentials under a string
 * key.
 */
using Elnono.PellaNia.Framework.Core.Http;
using System.Threading.Tasks;

namespace Elnono.MemberPortal.Core.Services
{
    public interface IPlattformService
    {
        string ServiceUrl { get; }

        Task NavigateToWebAsync(string uri);

        Task NavigateToMapAsync(string address);

        Task CallPhoneNumberAsync(string phoneNumber, string display = null);

        bool SaveCredentials(string key, WebCredentials credentials);

        bool RemoveCredentials(string key);

        WebCredentials GetCredentials(string key);

        Task SendMailAsync(string subject, string body, params string[] recipients);
    }
}
