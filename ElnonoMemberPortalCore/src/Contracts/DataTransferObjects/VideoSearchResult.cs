/*
 * Wraps the videos returned by a search as one list.
 */
using System.Collections.Generic;

namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    public class VideoSearchResult
    {
        public List<Video> Videos { get; set; }
    }
}
