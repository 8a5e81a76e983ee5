/*
 * Wraps the news messages returned by a search as one list.
 */
using System.Collections.Generic;

namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    public class NewsMessageSearchResult
    {
        public List<NewsMessage> Messages { get; set; }
    }
}
