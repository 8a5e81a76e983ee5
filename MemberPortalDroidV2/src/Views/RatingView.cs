/*
 * Only inflates the rating layout when created, on top of the shared MemberPortalActivity
 * behaviour.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Droid.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Elnono.MemberPortal.Core.ViewModels;
using Android.Runtime;

using Android.Views;
using MemberPortal.Droid.V2.Activities;

namespace MemberPortal.Droid.V2.Views
{
    /// <summary>
    /// The window resizes for the soft keyboard, and the keyboard stays hidden when the screen
    /// opens.
    /// </summary>
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden)]
    public class RatingView : MemberPortalActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);


            SetContentView(Resource.Layout.RatingView);
        }
    }
}
