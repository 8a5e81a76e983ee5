/*
 * Binds each event list row. It always inflates the EventsListItem layout and ignores the template
 * id passed in by the caller, so every event row looks the same.
 */
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Newtonsoft.Json;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Android.Content;

namespace MemberPortal.Droid.V2.Views
{
    public class EventsViewAdapter : MvxAdapter
    {
        public EventsViewAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext) { }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            return base.GetBindableView(convertView, dataContext, Resource.Layout.EventsListItem);
        }
    }
}
