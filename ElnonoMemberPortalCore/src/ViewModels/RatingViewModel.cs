/*
 * Collects a 1 to 5 star rating with optional text and sends both through DataService.RateAsync.
 * Setting Value refreshes its description and the save command's enabled state. After a save that
 * does not throw, JustRated becomes true.
 */
using System;
using System.Linq.Expressions;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Resources;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;

namespace Elnono.MemberPortal.Core.ViewModels
{
    public class RatingViewModel : MemberPortalViewModel
    {
        byte _value;
        string _description;
        bool _justRated;

        public string ValueDescription
        {
            get
            {
                // Values 1 to 5 map to localized star texts. Zero (nothing chosen) and anything
                // above 5 give an empty string; for example, Value 7 shows nothing.
                switch (Value)
                {
                    case 1: return CoreResources.Enum_Rating_1Stars;
                    case 2: return CoreResources.Enum_Rating_2Stars;
                    case 3: return CoreResources.Enum_Rating_3Stars;
                    case 4: return CoreResources.Enum_Rating_4Stars;
                    case 5: return CoreResources.Enum_Rating_5Stars;
                    default: return string.Empty;
                }
            }
        }

        public byte Value
        {
            get { return _value; }
            // RaiseCanExecuteChanged makes the view re-check the Value > 0 predicate, so the save
            // button follows each change.
            set { _value = value; RaisePropertyChanged(() => Value); RaisePropertyChanged(() => ValueDescription); SaveCommand.RaiseCanExecuteChanged(); }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; RaisePropertyChanged(() => Description); }
        }

        public bool JustRated
        {
            get { return _justRated; }
            private set { _justRated = value; RaisePropertyChanged(() => JustRated); }
        }

        public InvokerCommandAsync SaveCommand { get; private set; }

        public RatingViewModel()
        {
            // Saving is enabled once any non-zero value is chosen; the predicate does not reject
            // values above 5.
            SaveCommand = this.CreateCommand(SaveAsync, () => Value > 0);
        }

        protected override void InitializeTitle(IMvxBundle parameters)
        {
            Title = CoreResources.View_Rating_Header;
        }

        private async Task SaveAsync()
        {
            // If RateAsync throws, JustRated stays false.
            await DataService.RateAsync(Value, Description);
            JustRated = true;
        }
    }
}
