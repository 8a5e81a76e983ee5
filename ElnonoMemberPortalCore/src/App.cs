/*
 * Sets up the MvvmCross application. It registers the pin service as a lazily built singleton and
 * opens on the login view model.
 */
using Cirrious.MvvmCross.ViewModels;
using Elnono.MemberPortal.Contracts.Services;
using Cirrious.CrossCore;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Services;

namespace Elnono.MemberPortal.Core
{
    public class App : MvxApplication
    {
        /// <summary>
        /// Initialize never assigns this session, so it is null until some other code sets it.
        /// </summary>
        public Session CurrentSession { get; set; }

        public override void Initialize()
        {
            Mvx.LazyConstructAndRegisterSingleton<IPinService, PinService>();

            RegisterAppStart<ViewModels.LoginViewModel>();
        }
    }
}
