using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Elnono.MemberPortal.Core.ViewModels;

namespace MemberPortal.Droid.V2.Controls
{
    /// <summary>
    /// A dialog bound to a dialog view model. Setting DataContext makes the bindings anew, and the
    /// dialog counts as closed when its view model says it is.
    /// </summary>
    public abstract class DialogControl : Dialog, IMvxBindingContextOwner
    {
        private readonly TaskCompletionSource<bool> _closed = new TaskCompletionSource<bool>();

        protected DialogControl(Context context)
            : base(context)
        {
            BindingContext = new MvxAndroidBindingContext(context);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set
            {
                var oldDialog = BindingContext.DataContext as BaseDialog;
                if (oldDialog != null)
                {
                    oldDialog.Closed -= OnDialogClosed;
                    ClearBinding();
                }
                BindingContext.DataContext = value;
                var dialog = value as BaseDialog;
                if (dialog != null)
                {
                    dialog.Closed += OnDialogClosed;
                }
                CreateBinding();
            }
        }

        protected virtual void CreateBinding()
        {
        }

        protected virtual void ClearBinding()
        {
        }

        public Task WaitForCloseAsync()
        {
            return _closed.Task;
        }

        /// <summary>
        /// Inflates a layout whose views are bound in its XML against DataContext.
        /// </summary>
        protected void SetBoundContentView(int layoutResId)
        {
            SetContentView(((IMvxAndroidBindingContext)BindingContext).BindingInflate(layoutResId, null));
        }

        private void OnDialogClosed(object sender, EventArgs e)
        {
            ((BaseDialog)sender).Closed -= OnDialogClosed;
            _closed.TrySetResult(true);
        }
    }
}
