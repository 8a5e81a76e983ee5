/*
 * Binds news list rows. The first item of the list gets the NewsListHighlight layout, and every
 * other item gets NewsListItem.
 */
using Android.Views;
using Newtonsoft.Json;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Android.Content;
using Cirrious.MvvmCross.Binding.ExtensionMethods;

namespace MemberPortal.Droid.V2.Views
{
    public class NewsViewAdapter : MvxAdapter
    {
        public NewsViewAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext) { }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            // The first element is compared by reference with the row's data context. For items a,
            // b and c, only a is highlighted.
            if (ItemsSource != null && ItemsSource.ElementAt(0) == dataContext)
            {
                return base.GetBindableView(convertView, dataContext, Resource.Layout.NewsListHighlight);
            }
            return base.GetBindableView(convertView, dataContext, Resource.Layout.NewsListItem);
        }
    }
}
