/*
 * Plain data for one calendar event: its title, description, start and end times, location and
 * category.
 */
using System;

namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    public class Event
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public string Location { get; set; }

        public EventCategory Category { get; set; }
    }
}
