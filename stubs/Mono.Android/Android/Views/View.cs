// Stand-in for Xamarin.Android's Android.Views.View and ViewGroup: views keep their state (id, visibility,
// enabled, content description, background, focus) and raise Click and Touch when the device acts on them
// (PerformClick, DispatchTouchEvent). Nothing is drawn.
namespace Android.Views
{
    using System;
    using System.Collections.Generic;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.OS;
    using Android.Runtime;
    using Android.Util;

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler Click;

        public event EventHandler<TouchEventArgs> Touch;

        public Context Context { get; }

        public int Id { get; set; } = NoId;

        public ViewGroup Parent { get; internal set; }

        public ViewStates Visibility { get; set; }

        public bool Enabled { get; set; } = true;

        public string ContentDescription { get; set; }

        /// <summary>For the device: the drawable SetBackgroundResource set (0 if none).</summary>
        public int BackgroundResourceId { get; private set; }

        /// <summary>For the device: the colour SetBackgroundColor set.</summary>
        public Color? BackgroundColor { get; private set; }

        public bool IsFocused
        {
            get { return (Context as Activity)?.CurrentFocus == this; }
        }

        /// <summary>
        /// Always the same shared token; Android returns null while the view is not attached to a
        /// window.
        /// </summary>
        public IBinder WindowToken
        {
            get { return Android.OS.WindowToken.Instance; }
        }

        public void SetBackgroundResource(int resid)
        {
            BackgroundResourceId = resid;
            BackgroundColor = null;
        }

        public void SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
            BackgroundResourceId = 0;
        }

        /// <summary>
        /// Unlike Android, focusability and the visibility of the parents are not checked: any
        /// visible, enabled view in an Activity takes focus.
        /// </summary>
        public bool RequestFocus()
        {
            var activity = Context as Activity;
            if (activity == null || Visibility != ViewStates.Visible || !Enabled)
            {
                return false;
            }
            activity.CurrentFocus = this;
            return true;
        }

        /// <summary>For the device (UI thread): a tap. Raises Click; a disabled view ignores the tap and returns false.</summary>
        public virtual bool PerformClick()
        {
            if (!Enabled)
            {
                return false;
            }
            var handler = Click;
            handler?.Invoke(this, EventArgs.Empty);
            return handler != null;
        }

        /// <summary>For the device (UI thread): raises Touch; unless a handler handled it, OnTouchEvent gets the event.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            var handler = Touch;
            if (handler != null)
            {
                var args = new TouchEventArgs(true, e);
                handler(this, args);
                if (args.Handled)
                {
                    return true;
                }
            }
            return OnTouchEvent(e);
        }

        /// <summary>
        /// Returns false for every view; Android's default handles press and click for a clickable
        /// view and returns true, so here a touch never raises Click.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        /// <summary>
        /// Android returns null for NoId, but here NoId matches the first view whose Id was never
        /// set.
        /// </summary>
        public View FindViewById(int id)
        {
            return FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewTraversal(id);
        }

        internal virtual View FindViewTraversal(int id)
        {
            return id == Id ? this : null;
        }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ChildCount
        {
            get { return _children.Count; }
        }

        public View GetChildAt(int index)
        {
            return index >= 0 && index < _children.Count ? _children[index] : null;
        }

        public virtual void AddView(View child)
        {
            // Android throws IllegalStateException when the child already has a parent; this stub
            // moves it instead.
            child.Parent?.RemoveView(child);
            _children.Add(child);
            child.Parent = this;
        }

        public virtual void RemoveView(View view)
        {
            if (_children.Remove(view))
            {
                view.Parent = null;
            }
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in _children)
            {
                child.Parent = null;
            }
            _children.Clear();
        }

        internal override View FindViewTraversal(int id)
        {
            if (id == Id)
            {
                return this;
            }
            foreach (var child in _children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        private MotionEvent()
        {
        }

        public MotionEventActions Action { get; private set; }

        public float RawX { get; private set; }

        public float RawY { get; private set; }

        /// <summary>For the device: a touch at (x, y) on the screen.</summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent { Action = action, RawX = x, RawY = y };
        }
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2
    }

    [Flags]
    public enum SoftInput
    {
        StateHidden = 2,
        StateVisible = 4,
        AdjustResize = 0x10
    }

    public sealed class Window : Java.Lang.Object
    {
        internal Window(SoftInput softInputMode)
        {
            SoftInputMode = softInputMode;
        }

        /// <summary>For the device: the keyboard mode (StateVisible when the app asks for the keyboard).</summary>
        public SoftInput SoftInputMode { get; private set; }

        public void SetSoftInputMode(SoftInput mode)
        {
            SoftInputMode = mode;
        }
    }
}
