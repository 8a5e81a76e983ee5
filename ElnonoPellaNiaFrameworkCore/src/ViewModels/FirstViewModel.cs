/*
 * MvvmCross view model exposing one bindable string, Hello, that starts with a fixed greeting.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Elnono.PellaNia.Framework.Core.ViewModels
{
    public class FirstViewModel 
        : MvxViewModel
    {
        private string _hello = "Hello MvvmCross";

        public string Hello
        {
            get { return _hello; }
            set
            {
                _hello = value; 
                // Raised on every set, even when the value is unchanged, so bound views update.
                RaisePropertyChanged(() => Hello);
            }
        }
    }
}
