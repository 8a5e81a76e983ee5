// Stand-in for Xamarin.Android's lists in Android.Widget: a ListView builds one row view per adapter position
// (GetView, re-using the previous row at that position) whenever its adapter is set or reports a change; the rows
// are its children, so the device can print them, and PerformItemClick raises ItemClick.
namespace Android.Widget
{
    using System;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;

    public interface IListAdapter : IJavaObject
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        internal event Action DataSetChanged;

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged()
        {
            DataSetChanged?.Invoke();
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position)
        {
            return this[position] as Java.Lang.Object;
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        protected bool RaiseItemClick(View view, int position, long id)
        {
            var handler = ItemClick;
            handler?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return handler != null;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }

    public class ListView : AdapterView
    {
        private IListAdapter _adapter;
        private bool _layoutPending;

        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>Setting it (or a change the adapter reports) rebuilds the rows on the UI thread.</summary>
        public IListAdapter Adapter
        {
            get { return _adapter; }
            set
            {
                if (_adapter is BaseAdapter)
                {
                    ((BaseAdapter)_adapter).DataSetChanged -= RequestLayout;
                }
                _adapter = value;
                if (_adapter is BaseAdapter)
                {
                    ((BaseAdapter)_adapter).DataSetChanged += RequestLayout;
                }
                RequestLayout();
            }
        }

        /// <summary>For the device (UI thread): a tap on row <paramref name="position"/>; false if no handler or no such row.</summary>
        public bool PerformItemClick(int position)
        {
            if (!Enabled || _adapter == null || position < 0 || position >= _adapter.Count)
            {
                return false;
            }
            return RaiseItemClick(GetChildAt(position), position, _adapter.GetItemId(position));
        }

        private void RequestLayout()
        {
            if (_layoutPending)
            {
                return;
            }
            _layoutPending = true;
            Looper.MainLooper.Post(LayoutRows);
        }

        private void LayoutRows()
        {
            _layoutPending = false;
            var old = new View[ChildCount];
            for (var i = 0; i < old.Length; i++)
            {
                old[i] = GetChildAt(i);
            }
            RemoveAllViews();
            var count = _adapter?.Count ?? 0;
            for (var position = 0; position < count; position++)
            {
                // Row i is offered the old row at the same position; Android passes any scrapped
                // row of the same view type and builds only the rows on screen.
                var row = _adapter.GetView(position, position < old.Length ? old[position] : null, this);
                if (row != null)
                {
                    // Rows are ordinary children, so child i is row i; Android's AdapterView
                    // throws on AddView.
                    AddView(row);
                }
            }
        }
    }
}
