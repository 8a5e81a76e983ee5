/*
 * Notification provider contract: asynchronous initialize, enable and disable, plus its current
 * enabled state.
 */
using System.Threading.Tasks;

namespace Elnono.MemberPortal.Core.Services
{
    public interface INotificationProvider
    {
        bool IsEnabled { get; }

        Task EnableAsync();

        Task DisableAsync();

        Task InitializeAsync();
    }
}
