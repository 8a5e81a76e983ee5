/*
 * Builds an MvvmCross IoC container for each test, holding the core's own exception handler,
 * messenger and PIN service, with recording fakes for the platform services. Settings and
 * credentials are kept in plain dictionaries, so tests can read what the core stored. Navigation
 * requests are collected by ViewDispatcher instead of opening views. Tests load view models
 * through Load, which uses the same loader as the presenter, and read Shown to follow navigation.
 */
using System.Collections.Generic;
using Cirrious.CrossCore;
using Cirrious.CrossCore.IoC;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Elnono.MemberPortal.Core;
using Elnono.MemberPortal.Core.Handler;
using Elnono.MemberPortal.Core.Services;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.PellaNia.Framework.Core.ErrorHandling;
using Elnono.PellaNia.Framework.Core.Http;
using Elnono.PellaNia.Framework.Core.Provider;
using Elnono.PellaNia.Framework.Core.Services;

namespace MemberPortal.Tests.Core
{
    /// <summary>
    /// A fresh container with the core's own services and recording doubles for the platform.
    /// </summary>
    public class CoreHost
    {
        public Dictionary<string, string> Settings { get; } = new Dictionary<string, string>();
        public Dictionary<string, WebCredentials> Vault { get; } = new Dictionary<string, WebCredentials>();
        public Fake<IMessageDialogService> Dialogs { get; } = Fake<IMessageDialogService>.Create();
        public ViewDispatcher Dispatcher { get; } = new ViewDispatcher();
        public Fake<IDataService> Data { get; } = Fake<IDataService>.Create();
        public Fake<IPlattformService> Platform { get; } = Fake<IPlattformService>.Create();

        public CoreHost()
        {
            MvxSimpleIoCContainer.Initialize();
            Hudaf.UseSingletons = false;
            var settings = Fake<ISettingsProvider>.Create();
            // Load gives null for a key that was never saved, Save overwrites, and Remove forgets.
            settings.Answers["Load"] = a => Settings.TryGetValue((string)a[0], out var v) ? v : null;
            settings.Answers["Save"] = a => Settings[(string)a[0]] = (string)a[1];
            settings.Answers["Remove"] = a => Settings.Remove((string)a[0]);
            // SaveCredentials always reports success, and credentials live in Vault under the
            // first argument, so a test can check that Vault was emptied.
            Platform.Answers["SaveCredentials"] = a => { Vault[(string)a[0]] = (WebCredentials)a[1]; return true; };
            Platform.Answers["GetCredentials"] = a => Vault.TryGetValue((string)a[0], out var c) ? c : null;
            Platform.Answers["RemoveCredentials"] = a => Vault.Remove((string)a[0]);
            var resources = Fake<IResourcesProvider>.Create();
            // Each resource text is its key's ToString result, so no resource files are needed.
            resources.Answers["GetString"] = a => ((ResourceKey)a[0]).ToString();
            Mvx.RegisterSingleton(settings.Object);
            Mvx.RegisterSingleton(resources.Object);
            Mvx.RegisterSingleton(Fake<ILoggingService>.Create().Object);
            Mvx.RegisterSingleton(Dialogs.Object);
            Mvx.RegisterSingleton<IMvxViewDispatcher>(Dispatcher);
            Mvx.RegisterSingleton(Data.Object);
            Mvx.RegisterSingleton(Platform.Object);
            Mvx.RegisterSingleton(Fake<INotificationProvider>.Create().Object);
            Mvx.RegisterSingleton(Fake<IBiometricService>.Create().Object);
            Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            Mvx.RegisterSingleton<IExceptionHandler>(new MemberPortalExceptionHandler());
            // PinService is built lazily on the first resolve, by which time the settings,
            // platform and other services above are registered.
            Mvx.LazyConstructAndRegisterSingleton<IPinService, PinService>();
        }

        public List<MvxViewModelRequest> Shown => Dispatcher.Requests;

        /// <summary>
        /// Loads a view model as the presenter does: constructed by the container, given its bundle, started.
        /// </summary>
        public T Load<T>(IDictionary<string, string> parameters = null) where T : class, IMvxViewModel
        {
            return (T)new MvxDefaultViewModelLoader().LoadViewModel(new MvxViewModelRequest(typeof(T), new MvxBundle(parameters), null, null), null);
        }
    }

    /// <summary>
    /// Runs main-thread work at once and keeps the navigation requests.
    /// </summary>
    public class ViewDispatcher : Cirrious.CrossCore.Core.MvxMainThreadDispatcher, IMvxViewDispatcher
    {
        public List<MvxViewModelRequest> Requests { get; } = new List<MvxViewModelRequest>();

        /// <summary>
        /// Running the action inline makes main-thread work synchronous, so a test sees its effects
        /// as soon as the call returns.
        /// </summary>
        public override bool RequestMainThreadAction(System.Action action)
        {
            action();
            return true;
        }

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            // Nothing is shown; the request is only recorded so that Shown can return it.
            Requests.Add(request);
            return true;
        }

        public bool ChangePresentation(MvxPresentationHint hint) => true;
    }
}
