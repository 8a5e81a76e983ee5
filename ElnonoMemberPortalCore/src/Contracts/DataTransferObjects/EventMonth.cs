using System.Collections.Generic;

namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    /// <summary>
    /// A month that has events, with the number of events per category.
    /// </summary>
    public class EventMonth
    {
        public int Year { get; set; }

        public int Month { get; set; }

        public Dictionary<EventCategory, int> Count { get; set; }
    }
}
