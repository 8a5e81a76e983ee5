using Cirrious.MvvmCross.ViewModels;

namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    /// <summary>
    /// A video; a change of its read mark is raised, so the list shows it at once.
    /// </summary>
    public class Video : MvxNotifyPropertyChanged
    {
        private bool _isRead;

        public string Id { get; set; }

        public string Title { get; set; }

        public string StreamUrl { get; set; }

        public bool IsRead
        {
            get { return _isRead; }
            set { _isRead = value; RaisePropertyChanged(() => IsRead); }
        }
    }
}
