namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    /// <summary>
    /// The logged-in user as the member portal service returns it from Login.
    /// </summary>
    public class Session
    {
        public string FirstName { get; set; }

        public string Image { get; set; }
    }
}
