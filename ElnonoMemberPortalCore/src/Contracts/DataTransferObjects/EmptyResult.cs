namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    /// <summary>
    /// The empty answer of calls that return nothing, such as Rate.
    /// </summary>
    public class EmptyResult
    {
    }
}
