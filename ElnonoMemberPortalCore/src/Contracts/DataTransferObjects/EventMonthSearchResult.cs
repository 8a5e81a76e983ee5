/*
 * Holds the months that have events, each with per-category event counts.
 */
using System.Collections.Generic;

namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    public class EventMonthSearchResult
    {
        public List<EventMonth> Months { get; set; }
    }
}
