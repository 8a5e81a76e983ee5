/*
 * Configures MvvmCross for Android. It builds the shared App, the extended view presenter and a
 * debug trace. It registers the platform implementations of the core service interfaces in the IoC
 * container, then adds custom binding targets for layouts. MvvmCross calls these overrides during
 * initialization, which LauncherActivity triggers before the app starts. After that, core code
 * resolves the interfaces registered here through Mvx.Resolve.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using Elnono.MemberPortal.Core;
using Elnono.MemberPortal.Core.Handler;
using Elnono.MemberPortal.Core.Services;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.PellaNia.Framework.Core.ErrorHandling;
using Elnono.PellaNia.Framework.Core.Http;
using Elnono.PellaNia.Framework.Core.Provider;
using Elnono.PellaNia.Framework.Core.Services;
using Elnono.PellaNia.Framework.Droid.Providers;
using Elnono.PellaNia.Framework.Shared.Services;
using MemberPortal.Droid.V2.Bindings;
using MemberPortal.Droid.V2.Services;

namespace MemberPortal.Droid.V2
{
    /// <summary>
    /// Sets the app up on Android: the core App, the presenter, and the platform services that
    /// the core resolves.
    /// </summary>
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context applicationContext)
            : base(applicationContext)
        {
        }

        protected override IMvxApplication CreateApp()
        {
            return new App();
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new DroidExtendedViewPresenter();
        }

        protected override IMvxTrace CreateDebugTrace()
        {
            return new DebugTrace();
        }

        protected override void InitializePlatformServices()
        {
            // The base services are registered first. Each lazy registration below builds its
            // class only when the interface is first resolved. That class's constructor parameters
            // are resolved from the container at that point, and every later resolve returns the
            // same instance.
            base.InitializePlatformServices();
            Mvx.LazyConstructAndRegisterSingleton<IMessageDialogService, DroidExtendedMessageDialogService>();
            Mvx.LazyConstructAndRegisterSingleton<IResourcesProvider, DroidResourcesProvider>();
            Mvx.LazyConstructAndRegisterSingleton<ISettingsProvider, DroidSettingsProvider>();
            Mvx.RegisterSingleton<ILoggingService>(() => new DefaultLoggingService());
            Mvx.LazyConstructAndRegisterSingleton<IExceptionHandler, MemberPortalExceptionHandler>();
            Mvx.LazyConstructAndRegisterSingleton<IPlattformService, DroidPlattformService>();
            Mvx.LazyConstructAndRegisterSingleton<IKeyProtector, DroidKeyProtector>();
            Mvx.LazyConstructAndRegisterSingleton<IDataProtector, DataProtector>();
            Mvx.LazyConstructAndRegisterSingleton<IDataService, DataService>();
            Mvx.LazyConstructAndRegisterSingleton<IHttpClient, DroidNativeHttpClient>();
            Mvx.LazyConstructAndRegisterSingleton<INotificationProvider, DroidNotificationProvider>();
            Mvx.LazyConstructAndRegisterSingleton<IBiometricService, DroidBiometricService>();
            // The factory resolves ISettingsProvider from the registration above. It also calls
            // Initialize with the application context before handing out the analytics service, so
            // callers never get an uninitialized one.
            Mvx.RegisterSingleton<IAnalyticsService>(() =>
            {
                var analytics = new DroidFirebaseAnalyticsService(Mvx.Resolve<ISettingsProvider>());
                analytics.Initialize(ApplicationContext);
                return analytics;
            });
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            // The base call registers the default target factories. The lines below then add named
            // bindings for specific view types.
            base.FillTargetFactories(registry);
            registry.RegisterCustomBindingFactory<LinearLayout>("EventShapeBackground", view => new EventShapeBackgroundTargetBinding(view));
            registry.RegisterCustomBindingFactory<SwitchCompat>("Checked", view => new SwitchCompatTargetBinding(view));
            // A bool bound to TextColor picks one of two colors. For example, true paints the text
            // light gray and false paints it black.
            registry.RegisterCustomBindingFactory<TextView>("TextColor", view => new TextViewTextColorTargetBinding(view)
            {
                TrueColor = Android.Graphics.Color.LightGray,
                FalseColor = Android.Graphics.Color.Black
            });
        }
    }
}
