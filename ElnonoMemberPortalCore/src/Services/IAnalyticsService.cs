using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.MemberPortal.Core.ViewModels;
using Elnono.MemberPortal.Contracts.DataTransferObjects;

namespace Elnono.MemberPortal.Core.Services
{
    /// <summary>
    /// Interface for a simple analystics service.
    /// </summary>
    public interface IAnalyticsService
    {
        /// <summary>
        /// Gets if the analytics is enabled on the device.
        /// </summary>
        bool IsEnabled { get; }

        /// <summary>
        /// Track a view.
        /// </summary>
        /// <typeparam name="TViewModel">the view model this view uses</typeparam>
        /// <param name="viewModel">the view model instance to track</param>
        void TrackViewStart<TViewModel>(TViewModel viewModel) where TViewModel : MemberPortalViewModel;

        /// <summary>
        /// Videos are tracked by title only.
        /// </summary>
        void TrackVideoWasViewed(string videoTitle);

        /// <summary>
        /// Unlike videos, news is tracked by passing the whole message object.
        /// </summary>
        void TrackNewsWasViewed(NewsMessage news);

        /// <summary>
        /// Enables the analytics for this device.
        /// </summary>
        void EnableAnalytics();

        /// <summary>
        /// Disables the analytics for this device.
        /// </summary>
        void DisableAnalytics();
    }
}
