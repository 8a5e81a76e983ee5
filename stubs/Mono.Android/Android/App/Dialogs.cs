// Stand-in for Xamarin.Android's Android.App.Dialog and AlertDialog: a dialog keeps its content view (inflated
// from the app's layout XML) or its title, message and buttons, and is listed in its activity's Dialogs while it
// shows. The device presses AlertDialog buttons with PerformButton and cancels with ActivityHost.PressBack.
namespace Android.App
{
    using System;
    using Android.Content;
    using Android.OS;
    using Android.Views;

    public class Dialog : Java.Lang.Object
    {
        private bool _created;

        public Dialog(Context context)
        {
            if (!Looper.MainLooper.IsCurrentThread)
            {
                // As on Android, where a dialog needs the looper of the thread that creates it.
                throw new InvalidOperationException("Can't create handler inside thread that has not called Looper.prepare(): dialogs belong to the UI thread");
            }
            Context = context;
        }

        public Dialog(Context context, int themeResId) : this(context)
        {
        }

        public event EventHandler CancelEvent;

        public event EventHandler DismissEvent;

        public Context Context { get; }

        public bool IsShowing { get; private set; }

        /// <summary>For the device: the view SetContentView set.</summary>
        public View ContentView { get; private set; }

        /// <summary>For the device: whether Back may cancel the dialog.</summary>
        public bool Cancelable { get; private set; } = true;

        public void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.From(Context).Inflate(layoutResID, null));
        }

        public void SetContentView(View view)
        {
            ContentView = view;
        }

        public View FindViewById(int id)
        {
            return ContentView?.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public void SetCancelable(bool flag)
        {
            Cancelable = flag;
        }

        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        public virtual void Show()
        {
            if (IsShowing)
            {
                return;
            }
            var activity = Context as Activity;
            if (activity == null || activity.IsDestroyed)
            {
                throw new InvalidOperationException("Unable to add window -- token is not valid; is your activity running?");
            }
            if (!_created)
            {
                _created = true;
                OnCreate(null);
            }
            IsShowing = true;
            activity.AddDialog(this);
            OnStart();
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
            {
                return;
            }
            IsShowing = false;
            (Context as Activity)?.RemoveDialog(this);
            OnStop();
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }
    }

    public class AlertDialog : Dialog
    {
        private EventHandler<DialogClickEventArgs> _positive;
        private EventHandler<DialogClickEventArgs> _negative;

        private AlertDialog(Context context) : base(context)
        {
        }

        public string Title { get; private set; }

        public string Message { get; private set; }

        /// <summary>Null when the dialog has no positive button.</summary>
        public string PositiveButtonText { get; private set; }

        /// <summary>Null when the dialog has no negative button.</summary>
        public string NegativeButtonText { get; private set; }

        /// <summary>
        /// For the device (UI thread): taps the positive or negative button, which runs its handler and dismisses
        /// the dialog. False if the dialog has no such button.
        /// </summary>
        public bool PerformButton(bool positive)
        {
            var text = positive ? PositiveButtonText : NegativeButtonText;
            if (text == null || !IsShowing)
            {
                return false;
            }
            var handler = positive ? _positive : _negative;
            handler?.Invoke(this, new DialogClickEventArgs(positive ? -1 : -2));
            Dismiss();
            return true;
        }

        public class Builder
        {
            private readonly Context _context;
            private string _title;
            private string _message;
            private string _positiveText;
            private string _negativeText;
            private EventHandler<DialogClickEventArgs> _positive;
            private EventHandler<DialogClickEventArgs> _negative;

            public Builder(Context context)
            {
                _context = context;
            }

            public Builder SetTitle(string title)
            {
                _title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _message = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _positiveText = text ?? string.Empty;
                _positive = handler;
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _negativeText = text ?? string.Empty;
                _negative = handler;
                return this;
            }

            public AlertDialog Create()
            {
                return new AlertDialog(_context)
                {
                    Title = _title,
                    Message = _message,
                    PositiveButtonText = _positiveText,
                    NegativeButtonText = _negativeText,
                    _positive = _positive,
                    _negative = _negative
                };
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}
