namespace Elnono.PellaNia.Framework.Mvvm
{
    /// <summary>
    /// What a view model is doing. The names that mean "ready for the user" share one value, and
    /// so do the names that mean "at work", so a guard testing one of them holds for all of them.
    /// </summary>
    public enum ViewModelStatus
    {
        None = 0,
        Default = None,
        Idle = None,
        Open = None,
        Success = None,
        Busy = 1,
        Loading = Busy,
        DataTransfer = Busy
    }
}
