// Stand-in for MvvmCross 3's Cirrious.MvvmCross.Platform.MvxSetup, written from what a platform setup needs: the start-up sequence.
using System;
using System.Linq;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Platform
{
    public abstract class MvxSetup
    {
        /// <summary>
        /// A fresh container, then trace, platform services, the view model loader, bootstrap actions (plugins),
        /// the app, the view dispatcher.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeIoC();
            InitializeFirstChance();
            InitializeDebugServices();
            InitializePlatformServices();
            InitializeViewModelFramework();
            PerformBootstrapActions();
            InitializeApp();
            InitializeViewDispatcher();
            InitializeLastChance();
        }

        protected virtual void InitializeIoC()
        {
            MvxSimpleIoCContainer.Initialize();
        }

        protected virtual void InitializeFirstChance()
        {
        }

        protected virtual void InitializeDebugServices()
        {
            Mvx.RegisterSingleton<IMvxTrace>(CreateDebugTrace());
        }

        protected abstract IMvxTrace CreateDebugTrace();

        protected virtual void InitializePlatformServices()
        {
        }

        protected virtual void InitializeViewModelFramework()
        {
            Mvx.RegisterSingleton<IMvxViewModelLoader>(new MvxDefaultViewModelLoader());
        }

        /// <summary>
        /// Constructs and runs every concrete IMvxBootstrapAction in the assembly of the concrete setup (e.g. plugin bootstraps).
        /// </summary>
        protected virtual void PerformBootstrapActions()
        {
            var actionTypes = GetType().Assembly.GetTypes()
                .Where(t => typeof(IMvxBootstrapAction).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
            foreach (var actionType in actionTypes)
            {
                ((IMvxBootstrapAction)Activator.CreateInstance(actionType)).Run();
            }
        }

        protected virtual void InitializeApp()
        {
            var app = CreateApp();
            app.Initialize();
            Mvx.RegisterSingleton<IMvxApplication>(app);
        }

        protected abstract IMvxApplication CreateApp();

        /// <summary>
        /// Registers the dispatcher as IMvxViewDispatcher and as IMvxMainThreadDispatcher.
        /// </summary>
        protected virtual void InitializeViewDispatcher()
        {
            var dispatcher = CreateViewDispatcher();
            Mvx.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
            Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(dispatcher);
        }

        protected abstract IMvxViewDispatcher CreateViewDispatcher();

        protected virtual void InitializeLastChance()
        {
        }
    }
}
