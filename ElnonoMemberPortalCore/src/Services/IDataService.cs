/*
 * Asynchronous data access contract for the member portal: login, member search and lookup,
 * videos, news, events and event months, marking items as read, rating, and clearing the video
 * cache. It also exposes the current credentials, the session and a settable stored event month.
 */
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Core.Http;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.ErrorHandling;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Messages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elnono.MemberPortal.Core.Services
{
    public interface IDataService
    {
        WebCredentials Credentials { get; }
        Session Session { get; }
        string StoredEventMonth { get; set; }

        Task LoginAsync(string userName, string password);

        Task<Member> GetMemberAsync(string mid);
        /// <summary>
        /// extendedResult defaults to false, so callers get the standard result unless they ask for
        /// more.
        /// </summary>
        Task<MemberSearchResult> SearchMembersAsync(string searchTerm, bool extendedResult = false);
        Task<MemberSearchResult> GetLastMemberSearchResultAsync();
        Task<VideoSearchResult> SearchVideosAsync();
        Task<List<NewsMessage>> GetNewsAsync(bool forceFresh = false);
        /// <summary>
        /// MarkAsReadAsync is overloaded, once for news messages and once for videos.
        /// </summary>
        Task MarkAsReadAsync(NewsMessage newsMessage);
        Task<EventSearchResult> SearchEventsAsync(String month, bool autoNext = false);
        Task<EventMonthSearchResult> SearchEventMonthsAsync();
        Task<Event> GetEventAsync(int id);

        Task RateAsync(byte value, string description);
        Task MarkAsReadAsync(Video video);

        Task ClearVideosCache();
    }
}
