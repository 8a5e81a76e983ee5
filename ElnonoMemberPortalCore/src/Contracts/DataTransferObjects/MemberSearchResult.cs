using System.Collections.Generic;

namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    /// <summary>
    /// The members found for a search term; SearchTerm and IsExtendedResult echo the request.
    /// </summary>
    public class MemberSearchResult
    {
        public List<Member> Members { get; set; }

        public string SearchTerm { get; set; }

        public bool IsExtendedResult { get; set; }

        public bool IsMoreAvailable { get; set; }
    }
}
