// Stand-in for MvvmCross 3's Cirrious.MvvmCross.Droid.Platform, written from its callers: the Android setup (globals, top
// activity, file store root, UI-thread dispatcher and presenter, custom target bindings), its process-wide singleton, and
// MvxAndroidTask.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Droid;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Binding.Droid;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Droid.Platform
{
    /// <summary>
    /// Base of the app's Setup. Registers IMvxAndroidGlobals (this), IMvxAndroidCurrentTopActivity, the presenter
    /// (IMvxAndroidViewPresenter / IMvxViewPresenter) and the UI-thread view dispatcher, points the file store at
    /// Application.DataDir/files, and offers the target binding registry to FillTargetFactories.
    /// </summary>
    public abstract class MvxAndroidSetup : MvxSetup, IMvxAndroidGlobals
    {
        private readonly Context _applicationContext;

        protected MvxAndroidSetup(Context applicationContext)
        {
            _applicationContext = applicationContext;
        }

        /// <summary>
        /// The setup that ran Initialize last (MvxAndroidSetupSingleton leaves it alone).
        /// </summary>
        internal static MvxAndroidSetup Current { get; private set; }

        public Context ApplicationContext
        {
            get { return _applicationContext; }
        }

        public virtual string ExecutableNamespace
        {
            get { return GetType().Namespace; }
        }

        public virtual Assembly ExecutableAssembly
        {
            get { return GetType().Assembly; }
        }

        public override void Initialize()
        {
            Current = this;
            base.Initialize();
        }

        protected override void InitializeIoC()
        {
            base.InitializeIoC();
            Mvx.RegisterSingleton<IMvxAndroidGlobals>(this);
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidCurrentTopActivity());
            MvxFileStore.DefaultRoot = Path.Combine(Application.DataDir, "files");
        }

        protected override IMvxViewDispatcher CreateViewDispatcher()
        {
            var presenter = CreateViewPresenter();
            Mvx.RegisterSingleton<IMvxAndroidViewPresenter>(presenter);
            Mvx.RegisterSingleton<IMvxViewPresenter>(presenter);
            return new MvxAndroidViewDispatcher(presenter);
        }

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new MvxAndroidViewPresenter();
        }

        protected override void InitializeLastChance()
        {
            MvxLayoutInflation.EnsureHooked();
            var registry = new MvxTargetBindingFactoryRegistry();
            Mvx.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(registry);
            FillTargetFactories(registry);
            base.InitializeLastChance();
        }

        /// <summary>
        /// Override to register the app's custom target bindings:
        /// registry.RegisterCustomBindingFactory&lt;TView&gt;("Name", view => new MyTargetBinding(view)).
        /// </summary>
        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }
    }

    /// <summary>
    /// Creates and initializes the app's setup once per process: the one concrete MvxAndroidSetup subclass in the loaded
    /// assemblies (the one named Setup if there are several), constructed with the application context.
    /// Start the app with MvxAndroidSetupSingleton.EnsureSingletonAvailable(context).EnsureInitialized() and then
    /// Mvx.Resolve&lt;IMvxAppStart&gt;().Start(). Nothing happens when a setup was already initialized.
    /// </summary>
    public class MvxAndroidSetupSingleton
    {
        private static readonly object Lock = new object();
        private static MvxAndroidSetupSingleton _instance;
        private readonly Context _applicationContext;

        private MvxAndroidSetupSingleton(Context applicationContext)
        {
            _applicationContext = applicationContext;
        }

        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            lock (Lock)
            {
                return _instance ?? (_instance = new MvxAndroidSetupSingleton(applicationContext));
            }
        }

        public void EnsureInitialized()
        {
            lock (Lock)
            {
                if (MvxAndroidSetup.Current != null)
                {
                    return;
                }
                var setup = (MvxAndroidSetup)Activator.CreateInstance(FindSetupType(), _applicationContext);
                setup.Initialize();
            }
        }

        private static Type FindSetupType()
        {
            var candidates = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a => ExceptionSafeGetTypes(a))
                .Where(t => typeof(MvxAndroidSetup).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(new[] { typeof(Context) }) != null)
                .ToList();
            var setupType = candidates.FirstOrDefault(t => t.Name == "Setup") ?? candidates.FirstOrDefault();
            if (setupType == null)
            {
                throw new InvalidOperationException("No MvxAndroidSetup subclass with a (Context) constructor found in the loaded assemblies");
            }
            return setupType;
        }

        internal static Type[] ExceptionSafeGetTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                return exception.Types.Where(t => t != null).ToArray();
            }
        }
    }

    /// <summary>
    /// Runs actions on the host's UI thread: at once when already on it, else posted.
    /// </summary>
    public class MvxAndroidMainThreadDispatcher : MvxMainThreadDispatcher
    {
        public override bool RequestMainThreadAction(Action action)
        {
            MvxAndroidHost.Run(() => ExceptionMaskedAction(action));
            return true;
        }
    }

    public class MvxAndroidViewDispatcher : MvxAndroidMainThreadDispatcher, IMvxViewDispatcher
    {
        private readonly IMvxAndroidViewPresenter _presenter;

        public MvxAndroidViewDispatcher(IMvxAndroidViewPresenter presenter)
        {
            _presenter = presenter;
        }

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            return RequestMainThreadAction(() => _presenter.Show(request));
        }

        public bool ChangePresentation(MvxPresentationHint hint)
        {
            return RequestMainThreadAction(() => _presenter.ChangePresentation(hint));
        }
    }

    /// <summary>
    /// Base of platform services that start activities (browser, dialer, mail...).
    /// </summary>
    public class MvxAndroidTask
    {
        /// <summary>
        /// Starts the intent on the UI thread from the top activity, or from the application context as a new task
        /// when no activity runs.
        /// </summary>
        protected void StartActivity(Intent intent)
        {
            MvxAndroidHost.Run(() =>
            {
                var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                if (activity != null)
                {
                    activity.StartActivity(intent);
                    return;
                }
                intent.AddFlags(ActivityFlags.NewTask);
                Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext.StartActivity(intent);
            });
        }
    }
}
