// Stand-in for MvvmCross 3's Cirrious.MvvmCross.Binding.Droid.Views, written from its callers: MvxListView (ItemsSource,
// ItemClick, local:MvxItemTemplate) and MvxAdapter, whose rows are item templates bound to their item
// (or, without a template, the item's text).
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.ExtensionMethods;

namespace Cirrious.MvvmCross.Binding.Droid.Views
{
    /// <summary>
    /// A ListView with an MvxAdapter. ItemsSource and ItemTemplateId go to the current adapter, and move over to an
    /// adapter assigned later; ItemClick runs its command with the tapped item.
    /// </summary>
    public class MvxListView : ListView
    {
        public MvxListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Adapter = new MvxAdapter(context);
            base.ItemClick += OnItemClick;
        }

        public new MvxAdapter Adapter
        {
            get { return base.Adapter as MvxAdapter; }
            set
            {
                var existing = Adapter;
                if (existing == value)
                {
                    return;
                }
                if (existing != null && value != null)
                {
                    value.ItemTemplateId = existing.ItemTemplateId;
                    value.ItemsSource = existing.ItemsSource;
                }
                base.Adapter = value;
            }
        }

        public IEnumerable ItemsSource
        {
            get { return Adapter.ItemsSource; }
            set { Adapter.ItemsSource = value; }
        }

        public int ItemTemplateId
        {
            get { return Adapter.ItemTemplateId; }
            set { Adapter.ItemTemplateId = value; }
        }

        public new ICommand ItemClick { get; set; }

        private void OnItemClick(object sender, AdapterView.ItemClickEventArgs args)
        {
            var command = ItemClick;
            var item = Adapter.GetRawItem(args.Position);
            if (command != null && command.CanExecute(item))
            {
                command.Execute(item);
            }
        }
    }

    /// <summary>
    /// Rows are built by GetBindableView: the item template inflated with a child binding context whose DataContext is the
    /// item; a recycled row of the same template gets the new item as its DataContext.
    /// </summary>
    public class MvxAdapter : BaseAdapter
    {
        private readonly ConditionalWeakTable<View, RowInfo> _rows = new ConditionalWeakTable<View, RowInfo>();
        private IEnumerable _itemsSource;

        public MvxAdapter(Context context) : this(context, MvxAndroidBindingContext.Current)
        {
        }

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext;
        }

        protected Context Context { get; private set; }

        protected IMvxAndroidBindingContext BindingContext { get; private set; }

        public int ItemTemplateId { get; set; }

        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (_itemsSource == value)
                {
                    return;
                }
                var oldCollection = _itemsSource as INotifyCollectionChanged;
                if (oldCollection != null)
                {
                    oldCollection.CollectionChanged -= OnItemsSourceCollectionChanged;
                }
                _itemsSource = value;
                var newCollection = _itemsSource as INotifyCollectionChanged;
                if (newCollection != null)
                {
                    newCollection.CollectionChanged += OnItemsSourceCollectionChanged;
                }
                NotifyDataSetChanged();
            }
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            MvxAndroidHost.Run(NotifyDataSetChanged);
        }

        public override int Count
        {
            get { return _itemsSource == null ? 0 : _itemsSource.Count(); }
        }

        public object this[int position]
        {
            get { return GetRawItem(position); }
        }

        public virtual object GetRawItem(int position)
        {
            return _itemsSource.ElementAt(position);
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // This stub always gives null here, unlike MvvmCross, whose MvxAdapter wraps the raw
            // item in a Java container object; callers that need the item must use GetRawItem or
            // the indexer instead.
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetBindableView(convertView, GetRawItem(position), ItemTemplateId);
        }

        protected virtual View GetBindableView(View convertView, object dataContext, int templateId)
        {
            // With template id 0 this stub builds a new TextView on every call and ignores
            // convertView, whereas MvvmCross reuses the recycled simple row and only resets its
            // text.
            if (templateId == 0)
            {
                // No template: MvvmCross shows the item's ToString() in a plain text row.
                return new TextView(Context) { Text = Convert.ToString(dataContext) };
            }
            RowInfo row;
            if (convertView != null && _rows.TryGetValue(convertView, out row))
            {
                if (row.TemplateId == templateId)
                {
                    row.Context.DataContext = dataContext;
                    return convertView;
                }
                // The recycled row is dropped: its bindings go with it.
                row.Context.ClearAllBindings();
                _rows.Remove(convertView);
            }
            var rowContext = new MvxAndroidBindingContext(Context, dataContext);
            var view = rowContext.BindingInflate(templateId, null);
            _rows.Add(view, new RowInfo { Context = rowContext, TemplateId = templateId });
            return view;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ItemsSource = null;
                foreach (var row in _rows)
                {
                    row.Value.Context.ClearAllBindings();
                }
                _rows.Clear();
            }
            base.Dispose(disposing);
        }

        private class RowInfo
        {
            public MvxAndroidBindingContext Context;
            public int TemplateId;
        }
    }
}
