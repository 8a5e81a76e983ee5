using System;
using System.Collections.Generic;

namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    /// <summary>
    /// A news message; its Title is its identity and the key of its read mark.
    /// </summary>
    public class NewsMessage
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public List<string> Images { get; set; }

        public DateTime Date { get; set; }

        public string NewsCategory { get; set; }

        public string Author { get; set; }

        public bool IsRead { get; set; }
    }
}
