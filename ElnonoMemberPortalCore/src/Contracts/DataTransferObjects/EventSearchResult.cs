using System.Collections.Generic;

namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    /// <summary>
    /// The events of one month. Year and Month name the month returned, which with AutoNext can
    /// be a later one than SearchedYear and SearchedMonth, the month asked for.
    /// </summary>
    public class EventSearchResult
    {
        public IList<Event> Events { get; set; }

        public int Year { get; set; }

        public int Month { get; set; }

        public int SearchedYear { get; set; }

        public int SearchedMonth { get; set; }

        public bool IsAutoNext { get; set; }
    }
}
