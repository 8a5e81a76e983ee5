/*
 * Gives view models a status and a title that raise change notifications, plus an asynchronous
 * life cycle. The navigation bundle saved in InitFromBundle reaches InitializeAsync only once
 * Start runs, and Started lets other code await that startup. Close and ShowViewModel wrap the
 * synchronous MvvmCross calls in completed tasks, so overrides may do asynchronous work.
 */
namespace Elnono.PellaNia.Framework.Mvvm
{
    using System.Threading.Tasks;
    using Cirrious.MvvmCross.ViewModels;
    using Elnono.PellaNia.Framework.Core;

    /// <summary>
    /// Base of the app's view models. MvvmCross hands the navigation parameters to InitFromBundle,
    /// which sets the title; Start then runs InitializeAsync and StartAsync, whose failures go to
    /// the common exception handler.
    /// </summary>
    public class BaseViewModel : MvxViewModel
    {
        private ViewModelStatus _status;
        private string _title;
        private IMvxBundle _parameters;

        public ViewModelStatus Status
        {
            get { return _status; }
            set
            {
                // Setting the same status again is ignored, so neither PropertyChanged nor
                // OnStatusChanged fires; since Busy and Loading share a value, switching between
                // them also counts as no change.
                if (_status == value)
                    return;
                var oldStatus = _status;
                _status = value;
                RaisePropertyChanged(() => Status);
                // Runs after the field is set and the notification is raised, so an override
                // already reads the new value from Status.
                OnStatusChanged(oldStatus, value);
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        protected virtual void OnStatusChanged(ViewModelStatus oldStatus, ViewModelStatus newStatus)
        {
        }

        protected virtual void InitializeTitle(IMvxBundle parameters)
        {
        }

        protected virtual Task InitializeAsync(IMvxBundle parameters)
        {
            return Task.CompletedTask;
        }

        protected virtual Task StartAsync()
        {
            return Task.CompletedTask;
        }

        protected virtual Task CloseAsync()
        {
            Close(this);
            return Task.CompletedTask;
        }

        protected virtual Task ShowViewModelAsync<TViewModel>(object parameter = null) where TViewModel : IMvxViewModel
        {
            ShowViewModel<TViewModel>(parameter);
            return Task.CompletedTask;
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            // Kept because InitializeAsync runs only later, from Start; until InitFromBundle runs
            // the field is null.
            _parameters = parameters;
            InitializeTitle(parameters);
        }

        /// <summary>
        /// Completes when InitializeAsync and StartAsync have run, whether or not they failed.
        /// </summary>
        public Task Started { get; private set; } = Task.CompletedTask;

        public override void Start()
        {
            // The stored task lets awaiters such as the screen's tracking resume after both steps;
            // InitializeAsync must finish before StartAsync begins, and an exception in it skips
            // StartAsync.
            Started = Invoker.InvokeSafe(async () =>
            {
                await InitializeAsync(_parameters);
                await StartAsync();
            });
        }
    }
}
