namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    /// <summary>
    /// A member of the Who is Who; the locations read "Firm,Street,Town".
    /// </summary>
    public class Member
    {
        public string Mid { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string Mobile { get; set; }

        public string Location1 { get; set; }

        public string Location2 { get; set; }

        public string Image { get; set; }
    }
}
