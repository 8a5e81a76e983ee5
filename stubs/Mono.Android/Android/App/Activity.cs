// Stand-in for Xamarin.Android's Android.App.Activity: the lifecycle methods that ActivityHost calls on the UI
// thread (OnCreate, OnStart, OnPostCreate, OnResume, OnPause, OnStop, OnRestart, OnDestroy), the content view
// inflated from the app's layout XML, the options menu, and the dialogs shown over it. Nothing is drawn.
namespace Android.App
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Views;

    public class Activity : ContextWrapper
    {
        private readonly List<Dialog> _dialogs = new List<Dialog>();
        private string _title;

        public Activity()
        {
            var attribute = GetType().GetCustomAttribute<ActivityAttribute>();
            Window = new Window(attribute != null ? attribute.WindowSoftInputMode : 0);
            _title = attribute?.Label ?? string.Empty;
        }

        public Intent Intent { get; set; }

        public string Title
        {
            get { return _title; }
            set { _title = value ?? string.Empty; }
        }

        public Window Window { get; }

        /// <summary>The view that last called RequestFocus.</summary>
        public View CurrentFocus { get; internal set; }

        public ScreenOrientation RequestedOrientation { get; set; }

        public Application Application
        {
            get { return Application.Current; }
        }

        public MenuInflater MenuInflater
        {
            get { return new MenuInflater(this); }
        }

        public LayoutInflater LayoutInflater
        {
            get { return LayoutInflater.From(this); }
        }

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed
        {
            get { return State == LifecycleState.Destroyed; }
        }

        /// <summary>For the device: the root of the view tree that SetContentView set.</summary>
        public View ContentView { get; private set; }

        /// <summary>For the device: the menu OnCreateOptionsMenu filled (null if it returned false).</summary>
        public IMenu OptionsMenu { get; private set; }

        /// <summary>For the device: the dialogs showing over this activity, oldest first.</summary>
        public IReadOnlyList<Dialog> Dialogs
        {
            get { return _dialogs.ToArray(); }
        }

        internal LifecycleState State { get; set; }

        public virtual void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.Inflate(layoutResID, null));
        }

        public virtual void SetContentView(View view)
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

        public void SetTitle(int titleId)
        {
            Title = GetString(titleId);
        }

        /// <summary>Runs the action now when called on the UI thread, else posts it there.</summary>
        public void RunOnUiThread(Action action)
        {
            Looper.MainLooper.RunOrPost(action);
        }

        /// <summary>Marks the activity finishing; ActivityHost pauses, stops and destroys it on the UI thread.</summary>
        public virtual void Finish()
        {
            if (IsFinishing)
            {
                return;
            }
            IsFinishing = true;
            Looper.MainLooper.Post(() => ActivityHost.Remove(this));
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        /// <summary>
        /// For the device (on the UI thread): a tap on the options menu item <paramref name="id"/>, or on the action
        /// bar's home button for Android.Resource.Id.Home. As on Android, an item with an action view that
        /// OnOptionsItemSelected does not handle expands it. False if there is no such item.
        /// </summary>
        public bool PerformMenuItem(int id)
        {
            var item = OptionsMenu?.FindItem(id) ?? (id == Android.Resource.Id.Home ? new MenuItem(this, id, null) : null);
            if (item == null)
            {
                return false;
            }
            if (!OnOptionsItemSelected(item) && item.ActionView != null)
            {
                item.ExpandActionView();
            }
            return true;
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        internal void AddDialog(Dialog dialog)
        {
            _dialogs.Add(dialog);
        }

        internal void RemoveDialog(Dialog dialog)
        {
            _dialogs.Remove(dialog);
        }

        internal void PerformCreate()
        {
            State = LifecycleState.Created;
            OnCreate(null);
            State = LifecycleState.Started;
            OnStart();
            OnPostCreate(null);
            State = LifecycleState.Resumed;
            OnResume();
            var menu = new Menu(this);
            OptionsMenu = OnCreateOptionsMenu(menu) ? menu : null;
        }

        internal void PerformRestartAndResume()
        {
            if (State == LifecycleState.Stopped)
            {
                OnRestart();
                State = LifecycleState.Started;
                OnStart();
            }
            if (State == LifecycleState.Started || State == LifecycleState.Paused)
            {
                State = LifecycleState.Resumed;
                OnResume();
            }
        }

        internal void PerformPause()
        {
            if (State == LifecycleState.Resumed)
            {
                State = LifecycleState.Paused;
                OnPause();
            }
        }

        internal void PerformStop()
        {
            PerformPause();
            if (State == LifecycleState.Paused || State == LifecycleState.Started)
            {
                State = LifecycleState.Stopped;
                OnStop();
            }
        }

        internal void PerformDestroy()
        {
            PerformStop();
            if (State != LifecycleState.Destroyed)
            {
                IsFinishing = true;
                foreach (var dialog in _dialogs.ToArray())
                {
                    dialog.Dismiss();
                }
                State = LifecycleState.Destroyed;
                OnDestroy();
            }
        }
    }

    internal enum LifecycleState
    {
        Initialized,
        Created,
        Started,
        Resumed,
        Paused,
        Stopped,
        Destroyed
    }
}
