// Stand-in for MvvmCross 3's Cirrious.MvvmCross.Binding.Droid.BindingContext, written from its callers: a binding context that
// inflates a layout and binds the local:MvxBind attributes of its views against its DataContext.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Bindings;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace Cirrious.MvvmCross.Binding.Droid.BindingContext
{
    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        /// <summary>
        /// Inflates the layout (attached to parent when it is not null) and binds every local:MvxBind in it to DataContext.
        /// </summary>
        View BindingInflate(int resourceId, ViewGroup parent);
    }

    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        [ThreadStatic]
        private static MvxAndroidBindingContext _current;

        static MvxAndroidBindingContext()
        {
            MvxLayoutInflation.EnsureHooked();
        }

        private readonly Context _droidContext;

        public MvxAndroidBindingContext(Context droidContext, object dataContext = null) : base(dataContext)
        {
            _droidContext = droidContext;
        }

        /// <summary>
        /// The context inflating on this thread, if any (MvxListView/MvxAdapter made during inflation take it).
        /// </summary>
        internal static MvxAndroidBindingContext Current
        {
            get { return _current; }
        }

        public View BindingInflate(int resourceId, ViewGroup parent)
        {
            var previous = _current;
            _current = this;
            try
            {
                return LayoutInflater.From(_droidContext).Inflate(resourceId, parent);
            }
            finally
            {
                _current = previous;
            }
        }

        internal void BindView(View view, string bindText)
        {
            foreach (var description in MvxBindingDescription.Parse(bindText))
            {
                var binding = MvxAndroidTargetBindings.CreateBinding(DataContext, view, description);
                if (binding != null)
                {
                    RegisterBinding(view, binding);
                }
            }
        }
    }
}
