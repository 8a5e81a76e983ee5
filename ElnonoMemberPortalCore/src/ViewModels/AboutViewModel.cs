/*
 * View model for the About screen; it only sets its title from the core resources.
 */
using Elnono.MemberPortal.Core.Resources;

namespace Elnono.MemberPortal.Core.ViewModels
{
    public class AboutViewModel : MemberPortalViewModel
    {
        protected override void InitializeTitle(Cirrious.MvvmCross.ViewModels.IMvxBundle parameters)
        {
            Title = CoreResources.View_About_Header;
        }
    }
}
