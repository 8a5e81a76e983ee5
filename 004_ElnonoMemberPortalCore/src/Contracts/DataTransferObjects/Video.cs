namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    public class Video
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string StreamUrl { get; set; }

        public bool IsRead { get; set; }
    }
}
