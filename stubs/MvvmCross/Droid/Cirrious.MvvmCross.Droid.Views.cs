// Stand-in for MvvmCross 3's Cirrious.MvvmCross.Droid.Views, written from its callers: the presenter (view model request ->
// intent -> activity named after the view model) and the activity base that loads its view model and inflates bound layouts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Droid.Views
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    /// <summary>
    /// An activity that shows a view model (MvxActivity, or any activity implementing this).
    /// </summary>
    public interface IMvxAndroidView : IMvxBindingContextOwner
    {
        IMvxViewModel ViewModel { get; set; }
    }

    /// <summary>
    /// Shows a request by starting the activity named like the view model without "Model" (LoginViewModel -> LoginView, in
    /// any namespace); the intent carries the request. Closes a view model by finishing its activity.
    /// </summary>
    public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        protected Activity Activity
        {
            get { return Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity; }
        }

        public virtual void Show(MvxViewModelRequest request)
        {
            var intent = CreateIntentForRequest(request);
            if (intent != null)
            {
                Show(intent);
            }
        }

        /// <summary>
        /// Starts the intent from the top activity, or from the application context as a new task when none runs.
        /// </summary>
        protected virtual void Show(Intent intent)
        {
            var activity = Activity;
            if (activity != null)
            {
                activity.StartActivity(intent);
                return;
            }
            intent.AddFlags(ActivityFlags.NewTask);
            Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext.StartActivity(intent);
        }

        /// <summary>
        /// The intent for the view model's activity; null (with a warning) when the view model has no view.
        /// </summary>
        protected virtual Intent CreateIntentForRequest(MvxViewModelRequest request)
        {
            var viewType = MvxAndroidViewModelRequests.ViewTypeFor(request.ViewModelType);
            if (viewType == null)
            {
                Mvx.Warning("No view found for {0}: request ignored", request.ViewModelType.Name);
                return null;
            }
            var intent = new Intent((Context)Activity ?? Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext, viewType);
            intent.PutExtra(MvxAndroidViewModelRequests.ExtraKey, MvxAndroidViewModelRequests.Store(request));
            return intent;
        }

        public virtual void ChangePresentation(MvxPresentationHint hint)
        {
            var close = hint as MvxClosePresentationHint;
            if (close != null)
            {
                Close(close.ViewModelToClose);
                return;
            }
            Mvx.Warning("Hint ignored {0}", hint.GetType().Name);
        }

        private static void Close(IMvxViewModel viewModel)
        {
            var activity = MvxAndroidHost.RunningActivities.LastOrDefault(a => a is IMvxAndroidView && ((IMvxAndroidView)a).ViewModel == viewModel);
            if (activity == null)
            {
                Mvx.Warning("Close: no activity shows {0}", viewModel == null ? "null" : viewModel.GetType().Name);
                return;
            }
            activity.Finish();
        }
    }

    /// <summary>
    /// Requests travel in intents as an int extra keyed into this registry; views and view models are paired by name.
    /// </summary>
    public static class MvxAndroidViewModelRequests
    {
        internal const string ExtraKey = "MvxLaunchRequestKey";
        private static readonly Dictionary<int, MvxViewModelRequest> Requests = new Dictionary<int, MvxViewModelRequest>();
        private static int _nextKey;

        internal static int Store(MvxViewModelRequest request)
        {
            lock (Requests)
            {
                Requests[++_nextKey] = request;
                return _nextKey;
            }
        }

        /// <summary>
        /// The request the intent carries; without one, the default request for the view model named after the activity
        /// (LoginView -> LoginViewModel); null when there is no such view model.
        /// </summary>
        internal static MvxViewModelRequest RequestFor(Activity activity)
        {
            var key = activity.Intent == null ? -1 : activity.Intent.GetIntExtra(ExtraKey, -1);
            lock (Requests)
            {
                MvxViewModelRequest request;
                if (Requests.TryGetValue(key, out request))
                {
                    return request;
                }
            }
            var viewModelType = FindType(activity.GetType().Name + "Model", t => typeof(IMvxViewModel).IsAssignableFrom(t));
            return viewModelType == null ? null : MvxViewModelRequest.GetDefaultRequest(viewModelType);
        }

        /// <summary>
        /// Ensures the setup ran, then loads the view model for the activity's request through IMvxViewModelLoader
        /// (constructed by the container, Init with the request's parameters, Start).
        /// </summary>
        public static IMvxViewModel LoadViewModel(Activity activity)
        {
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(activity.ApplicationContext).EnsureInitialized();
            var request = RequestFor(activity);
            return request == null ? null : Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
        }

        internal static Type ViewTypeFor(Type viewModelType)
        {
            var name = viewModelType.Name;
            if (!name.EndsWith("Model", StringComparison.Ordinal))
            {
                return null;
            }
            return FindType(name.Substring(0, name.Length - "Model".Length), t => typeof(Activity).IsAssignableFrom(t));
        }

        /// <summary>
        /// A concrete type of that name, from the app's executable assembly first, then from every loaded assembly.
        /// </summary>
        private static Type FindType(string name, Func<Type, bool> fits)
        {
            IMvxAndroidGlobals globals;
            var assemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToList();
            if (Mvx.TryResolve(out globals))
            {
                assemblies.Remove(globals.ExecutableAssembly);
                assemblies.Insert(0, globals.ExecutableAssembly);
            }
            return assemblies
                .SelectMany(a => MvxAndroidSetupSingleton.ExceptionSafeGetTypes(a))
                .FirstOrDefault(t => t.Name == name && !t.IsAbstract && fits(t));
        }
    }

    /// <summary>
    /// Base of the app's activities: loads its view model in OnCreate (from the intent's request), owns an Android binding
    /// context whose DataContext is the view model, and SetContentView(int) inflates the layout with its bindings.
    /// </summary>
    public class MvxActivity : AppCompatActivity, IMvxAndroidView
    {
        public MvxActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set { DataContext = value; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            ViewModel = MvxAndroidViewModelRequests.LoadViewModel(this);
            base.OnCreate(bundle);
        }

        public override void SetContentView(int layoutResId)
        {
            SetContentView(((IMvxAndroidBindingContext)BindingContext).BindingInflate(layoutResId, null));
        }

        protected override void OnDestroy()
        {
            BindingContext.ClearAllBindings();
            base.OnDestroy();
        }
    }
}
