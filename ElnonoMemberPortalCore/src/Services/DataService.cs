/*
 * Fetches member-portal data (login session, members, videos, news, events, ratings) from the
 * portal API over one shared HTTP client, and rewrites relative image and file paths into absolute
 * URLs under the service URL. Each result kind has its own in-memory cache guarded by its own
 * semaphore, so a call can return a stored result when its search parameters match. News and
 * read-bookmarks are also kept in local files, encrypted through the data protector. LoginAsync
 * sets the credentials that later requests use, and it clears the news, event and member caches.
 * Marking an item as read adds an entry to the lazily loaded bookmark list and rewrites that
 * list's file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.Messenger;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Core.Http;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Messages;
using Elnono.MemberPortal.Core.Models;
using Newtonsoft.Json;

namespace Elnono.MemberPortal.Core.Services
{
	public class DataService : IDataService
	{
		private const string ConfigNewsFile = "news.dat";
		private const string ConfigBookmarkFile = "bookmark.dat";

		/// <summary>
		/// Holds news titles and "VIDEO:&lt;id&gt;" entries. Readers and the MarkAsReadAsync
		/// overloads share one list instance, which is changed in place.
		/// </summary>
		private readonly AsyncLazy<List<string>> _lazyBookmarkSet;

		private readonly IHttpClient _httpClient;
		private readonly IPlattformService _plattformService;
		private readonly IMvxFileStore _fileStore;
		private readonly IMvxMessenger _messenger;
		private readonly IDataProtector _dataProtector;

		/// <summary>
		/// Null until GetNewsAsync first loads the news file, and set back to null by LoginAsync so
		/// the next call loads it again.
		/// </summary>
		private List<NewsMessage> _newsList;
		private EventSearchResult _lastEventSearchResult;
		private MemberSearchResult _lastMemberSearchResult;
		private VideoSearchResult _lastVideoSearchResult;

		public Session Session { get; private set; }

		public string StoredEventMonth { get; set; }

		public WebCredentials Credentials { get; private set; }

		public DataService(
			IHttpClient httpClient,
			IPlattformService plattformService,
			IMvxFileStore fileStore,
			IMvxMessenger messenger,
			IDataProtector dataProtector)
		{
			Hudaf.Logger.LogCtor(this);

			// The bookmark file is only decrypted when the set is first awaited, and
			// SaveBookmarkAsync relies on that by checking IsValueCreated.
			_lazyBookmarkSet = new AsyncLazy<List<string>>(async () => await LoadBookmarkAsync());

			_httpClient = httpClient;
			_plattformService = plattformService;
			// The timeout is set on the injected client, so it applies to every request made
			// through it, login included.
			_httpClient.Timeout = new TimeSpan(0, 0, 0, 30);

			_fileStore = fileStore;
			_messenger = messenger;
			_dataProtector = dataProtector;
		}

		/// <summary>
		/// The credentials are stored on the shared client, so every later API call runs as this
		/// user. A non-blank image name such as "a.jpg" becomes ServiceUrl + "/images/a.jpg".
		/// </summary>
		public async Task LoginAsync(string username, string password)
		{
			Hudaf.Logger.LogMethod(this);

			Credentials = new WebCredentials
			{
				Username = username,
				Password = password
			};

			_httpClient.Credentials = Credentials;

			var uri = CreateApiUri("Login");
			Session = await _httpClient.GetAsync<Session>(uri);

			if (Session != null && !string.IsNullOrWhiteSpace(Session.Image))
			{
				Session.Image = _plattformService.ServiceUrl + "/images/" + Session.Image;
			}

			// Cached results of the previous session are dropped so the next calls fetch them
			// again.
			_newsList = null;
			_lastEventSearchResult = null;
			_lastMemberSearchResult = null;
		}

		private readonly SemaphoreSlim _lastMemberSearchResultSemaphore = new SemaphoreSlim(1);
		/// <summary>
		/// A cache hit needs an ordinal, case-sensitive match of the term (two nulls also match)
		/// and the same extendedResult flag. Otherwise the fetched result replaces the cache even
		/// when it is null, and every member's Image gets the "/images/" prefix, even an empty one.
		/// </summary>
		public async Task<MemberSearchResult> SearchMembersAsync(string searchTerm, bool extendedResult = false)
		{
			Hudaf.Logger.LogMethod(this);

			await _lastMemberSearchResultSemaphore.WaitAsync();
			try
			{
				// if we have a cached version with same searchterm and extendedResult flag, then we are ready here
				if (
					(_lastMemberSearchResult != null) &&
					(string.Equals(searchTerm, _lastMemberSearchResult.SearchTerm)) &&
					(_lastMemberSearchResult.IsExtendedResult == extendedResult))
				{
					return _lastMemberSearchResult;
				}

				// A null or whitespace term is left out of the query string by CreateApiUri.
				var uri = CreateApiUri(
					"SearchMembers",
					new Dictionary<string, string>
					{
						{ "SearchTerm", searchTerm },
						{ "ExtendedResult", extendedResult.ToString() }
					});

				_lastMemberSearchResult = await _httpClient.GetAsync<MemberSearchResult>(uri);

				if (_lastMemberSearchResult == null)
				{
					return null;
				}

				foreach (var m in _lastMemberSearchResult.Members)
				{
					m.Image = _plattformService.ServiceUrl + "/images/" + m.Image;
				}

				return _lastMemberSearchResult;
			}
			finally
			{
				_lastMemberSearchResultSemaphore.Release();
			}
		}

		/// <summary>
		/// Waits for any running member search to finish, then returns its stored result, which can
		/// be null.
		/// </summary>
		public async Task<MemberSearchResult> GetLastMemberSearchResultAsync()
		{
			Hudaf.Logger.LogMethod(this);

			await _lastMemberSearchResultSemaphore.WaitAsync();
			try
			{
				return _lastMemberSearchResult;
			}
			finally
			{
				_lastMemberSearchResultSemaphore.Release();
			}
		}

		private readonly SemaphoreSlim _lastVideoSearchResultSemaphore = new SemaphoreSlim(1);
		/// <summary>
		/// The cache has no key, so any non-null result is reused until ClearVideosCache runs. A
		/// null response is stored as null, so the next call asks the server again.
		/// </summary>
		public async Task<VideoSearchResult> SearchVideosAsync()
		{
			Hudaf.Logger.LogMethod(this);

			await _lastVideoSearchResultSemaphore.WaitAsync();
			try
			{
				// if we have a cached version, then we are ready here
				if (_lastVideoSearchResult != null)
				{
					return _lastVideoSearchResult;
				}

				var uri = CreateApiUri("SearchVideos");

				_lastVideoSearchResult = await _httpClient.GetAsync<VideoSearchResult>(uri);

				if (_lastVideoSearchResult != null && _lastVideoSearchResult.Videos != null)
				{
					var bookmarkSet = await _lazyBookmarkSet;
					foreach (var video in _lastVideoSearchResult.Videos)
					{
						// Uses the same "VIDEO:" + Id format that MarkAsReadAsync(Video) writes.
						video.IsRead = bookmarkSet.Contains("VIDEO:" + video.Id);
					}

				}

				return _lastVideoSearchResult;
			}
			finally
			{
				_lastVideoSearchResultSemaphore.Release();
			}
		}

		/// <summary>
		/// Makes the next SearchVideosAsync fetch from the server and re-apply the bookmark flags.
		/// </summary>
		public async Task ClearVideosCache()
		{
			Hudaf.Logger.LogMethod(this);

			await _lastVideoSearchResultSemaphore.WaitAsync();
			try
			{
				_lastVideoSearchResult = null;
			}
			finally
			{
				_lastVideoSearchResultSemaphore.Release();
			}
		}

		/// <summary>
		/// The lookup in the last search is case-insensitive. The semaphore is released before the
		/// HTTP fallback, and a member fetched that way is not added to the cache.
		/// </summary>
		public async Task<Member> GetMemberAsync(string mid)
		{
			Hudaf.Logger.LogMethod(this);

			await _lastMemberSearchResultSemaphore.WaitAsync();
			try
			{
				if (_lastMemberSearchResult != null)
				{
					var cachedMember = _lastMemberSearchResult.Members.FirstOrDefault(m => string.Equals(mid, m.Mid, StringComparison.OrdinalIgnoreCase));
					if (cachedMember != null)
					{
						return cachedMember;
					}
				}
			}
			finally
			{
				_lastMemberSearchResultSemaphore.Release();
			}

			var member = await _httpClient.GetAsync<Member>(CreateApiUri("GetMember", new Dictionary<string, string> { { "Mid", mid } }));
			if (member != null)
			{
				member.Image = _plattformService.ServiceUrl + "/images/" + member.Image;
			}
			return member;
		}

		/// <summary>
		/// The in-memory list is replaced before serializing, so it stays current even if
		/// encryption or the file write fails; such errors are only logged.
		/// </summary>
		private async Task SaveNewsMessageToFileAsync(List<NewsMessage> messages)
		{
			try
			{
				_newsList = messages;

				await Task.Run(
					async () =>
					{
						var json = JsonConvert.SerializeObject(messages);
						var encryptedJson = await _dataProtector.EncryptAsync(json);
						_fileStore.WriteFile(ConfigNewsFile, encryptedJson);
					});
			}
			catch (Exception ex)
			{
				Hudaf.Logger.LogError(ex, "Error on serialze or encrypt or on store the file locally");
			}
		}

		/// <summary>
		/// A missing or unreadable file, a JSON "null", or any decrypt or parse failure all yield
		/// an empty list.
		/// </summary>
		private async Task<List<NewsMessage>> LoadNewsMessageFromFileAsync()
		{
			try
			{
				return await Task.Run(
					async () =>
					{
						string data;

						if (!_fileStore.Exists(ConfigNewsFile)
							|| !_fileStore.TryReadTextFile(ConfigNewsFile, out data))
						{
							return new List<NewsMessage>();
						}

						var json = await _dataProtector.DecryptAsync(data);
						return JsonConvert.DeserializeObject<List<NewsMessage>>(json) ?? new List<NewsMessage>();
					});
			}
			catch (Exception ex)
			{
				Hudaf.Logger.LogError(ex, "Error on serialze or encrypt or on store the file locally");
			}

			return new List<NewsMessage>();
		}

		/// <summary>
		/// Absolute portal image links in descriptions are pointed at imageUrl, and IsRead comes
		/// from a bookmark matching the title. The list is saved before NewsChangedMessage is
		/// published, so listeners see the stored state.
		/// </summary>
		private async Task RefreshNewsFromServerAsync()
		{
			var uri = CreateApiUri("SearchNews");
			try
			{
				var result = await _httpClient.GetAsync<NewsMessageSearchResult>(uri);
				var imageUrl = _plattformService.ServiceUrl + "/images/fileadmin/img/";

				var bookmarkSet = await _lazyBookmarkSet;
				foreach (var newsMessage in result.Messages)
				{
					newsMessage.Images = newsMessage.Images
						.Select(image => _plattformService.ServiceUrl + "/images/" + image)
						.ToList();
					newsMessage.IsRead = bookmarkSet.Contains(newsMessage.Title);
					newsMessage.Description = newsMessage.Description?.Replace("https://portal.example/intranet/fileadmin/img/", imageUrl);
				}
				await SaveNewsMessageToFileAsync(result.Messages);

				_messenger.Publish(new NewsChangedMessage(this, result.Messages));
			}
			catch (Exception)
			{
				//failed if app is offline and local news are shown
				throw;
			}
		}

		private readonly SemaphoreSlim _lastNewsListSemaphore = new SemaphoreSlim(1);
		/// <summary>
		/// On the first call the news comes from the local file. With forceFresh the server refresh
		/// is awaited inside the lock, so the returned list holds the server data. Otherwise the
		/// refresh starts in the background without being awaited, and the local copy is returned
		/// right away.
		/// </summary>
		public async Task<List<NewsMessage>> GetNewsAsync(bool forceFresh = false)
		{
			Hudaf.Logger.LogMethod(this);

			await _lastNewsListSemaphore.WaitAsync();

			try
			{
				if (_newsList == null)
				{
					_newsList = await LoadNewsMessageFromFileAsync();
				}

				if (forceFresh)
				{
					await RefreshNewsFromServerAsync();
				}
				else
				{
					// This task runs outside the semaphore and is not awaited. When it finishes,
					// it replaces _newsList and announces the change through the messenger.
					Task.Run(() => RefreshNewsFromServerAsync());
				}
			}
			finally
			{
				_lastNewsListSemaphore.Release();
			}

			return _newsList;
		}

		/// <summary>
		/// Asks for January of the current year through December of the next year, e.g. if the
		/// current year is Y, the range is Y/1 to (Y+1)/12.
		/// </summary>
		public async Task<EventMonthSearchResult> SearchEventMonthsAsync()
		{
			Hudaf.Logger.LogMethod(this);

			var uri = CreateApiUri(
				"SearchEventMonths",
				new Dictionary<string, string>
				{
					{ "YearStart", DateTime.Now.Year.ToString() },
					{ "MonthStart", "1" },
					{ "YearEnd", (DateTime.Now.Year + 1).ToString() },
					{ "MonthEnd", "12" }
				});

			return await _httpClient.GetAsync<EventMonthSearchResult>(uri);
		}

		private readonly SemaphoreSlim _lastEventSearchResultSemaphore = new SemaphoreSlim(1);
		/// <summary>
		/// An unparsable month throws before the lock is taken. The cache key is the parsed year,
		/// the month and autoNext, and a null response is stored and returned as null.
		/// </summary>
		public async Task<EventSearchResult> SearchEventsAsync(string month, bool autoNext = false)
		{
			Hudaf.Logger.LogMethod(this);

			int eventMonth, eventYear;
			if (!DateFormatter.ParsEventMonth(month, out eventYear, out eventMonth))
			{
				throw new ArgumentException("month string is invalid");
			}

			await _lastEventSearchResultSemaphore.WaitAsync();

			try
			{
				// if we have a cached version with same Year and Month and IsAutoNext flag, then we are ready here
				if (_lastEventSearchResult != null &&
					eventMonth == _lastEventSearchResult.SearchedMonth &&
					eventYear == _lastEventSearchResult.SearchedYear &&
					autoNext == _lastEventSearchResult.IsAutoNext)
				{
					return _lastEventSearchResult;
				}

				var uri = CreateApiUri(
					"SearchEvents",
					new Dictionary<string, string>
					{
						{ "Year", eventYear.ToString() },
						{ "Month", eventMonth.ToString() },
						{ "AutoNext", autoNext.ToString() }
					});

				_lastEventSearchResult = await _httpClient.GetAsync<EventSearchResult>(uri);

				if (_lastEventSearchResult == null)
				{
					return null;
				}

				foreach (var e in _lastEventSearchResult.Events)
				{
					EditEventDescription(e);
				}

				return _lastEventSearchResult;
			}
			finally
			{
				_lastEventSearchResultSemaphore.Release();
			}
		}

		/// <summary>
		/// Turns both relative forms, e.g. src="fileadmin/x.png" and
		/// src="../intranet/fileadmin/x.png", into src="&lt;ServiceUrl&gt;/images/fileadmin/x.png".
		/// It also replaces every "file:" with "&lt;ServiceUrl&gt;/file/".
		/// </summary>
		private void EditEventDescription(Event @event)
		{
			@event.Description = @event.Description.Replace(
				"src=\"fileadmin/",
				string.Format("src=\"{0}/images/fileadmin/", _plattformService.ServiceUrl));

			@event.Description = @event.Description.Replace(
				"src=\"../intranet/fileadmin/",
				string.Format("src=\"{0}/images/fileadmin/", _plattformService.ServiceUrl));

			@event.Description = @event.Description.Replace(
				"file:",
				string.Format("{0}/file/", _plattformService.ServiceUrl));
		}

		/// <summary>
		/// Checks the last event search by Id first, then falls back to the API. A fetched event
		/// gets the same description rewrite but is not cached.
		/// </summary>
		public async Task<Event> GetEventAsync(int id)
		{
			await _lastEventSearchResultSemaphore.WaitAsync();
			try
			{
				if (_lastEventSearchResult != null)
				{
					var cachedEvent = _lastEventSearchResult.Events.FirstOrDefault(e => e.Id == id);
					if (cachedEvent != null)
					{
						return cachedEvent;
					}
				}
			}
			finally
			{
				_lastEventSearchResultSemaphore.Release();
			}

			var uri = CreateApiUri("GetEvent", new Dictionary<string, string> { { "Id", id.ToString() } });

			var @event = await _httpClient.GetAsync<Event>(uri);

			if (@event != null)
			{
				EditEventDescription(@event);
			}

			return @event;
		}

		/// <summary>
		/// The rating is sent as query parameters of a GET request, and a blank description is left
		/// out of the URI.
		/// </summary>
		public async Task RateAsync(byte value, string description)
		{
			var uri = CreateApiUri(
				"Rate",
				new Dictionary<string, string>
				{
					{ "Value", value.ToString() },
					{ "Description", description }
				});

			await _httpClient.GetAsync<EmptyResult>(uri);
		}

		/// <summary>
		/// Builds ServiceUrl + "/api/memberportal/" + method. Parameters with null or whitespace
		/// values are skipped, and the first one kept gets "?". Values are URL-encoded but keys are
		/// not, e.g. SearchTerm "a b" and ExtendedResult "False" give
		/// ".../SearchMembers?SearchTerm=a+b&amp;ExtendedResult=False".
		/// </summary>
		private Uri CreateApiUri(string method, Dictionary<string, string> parameters = null)
		{
			var sb = new StringBuilder();
			sb.Append(_plattformService.ServiceUrl);

			sb.Append("/api/memberportal/");
			sb.Append(method);

			if (parameters != null && parameters.Count > 0)
			{
				var first = true;

				foreach (var kvp in parameters)
				{
					if (!string.IsNullOrWhiteSpace(kvp.Value))
					{
						sb.Append(first ? "?" : "&");
						sb.Append(kvp.Key);
						sb.Append("=");
						sb.Append(WebUtility.UrlEncode(kvp.Value));

						first = false;
					}
				}
			}

			return new Uri(sb.ToString());
		}

		/// <summary>
		/// A missing or unreadable file starts an empty set, and a JSON "null" also gives an empty
		/// list.
		/// </summary>
		private async Task<List<string>> LoadBookmarkAsync()
		{
			string data;
			if (!_fileStore.Exists(ConfigBookmarkFile) ||
				!_fileStore.TryReadTextFile(ConfigBookmarkFile, out data))
			{
				return new List<string>();
			}

			var json = await _dataProtector.DecryptAsync(data);
			return JsonConvert.DeserializeObject<List<string>>(json) ?? new List<string>();
		}

		/// <summary>
		/// Writes the whole set each time, encrypted the same way as the news file.
		/// </summary>
		private async Task SaveBookmarkAsync()
		{
			// cache was never used, so nothing changed there
			if (!_lazyBookmarkSet.IsValueCreated)
			{
				return;
			}

			// wait for cache is warm
			var bookmarkSet = await _lazyBookmarkSet;

			// save it
			var json = JsonConvert.SerializeObject(bookmarkSet);
			var encryptedJson = await _dataProtector.EncryptAsync(json);
			_fileStore.WriteFile(ConfigBookmarkFile, encryptedJson);
		}

		/// <summary>
		/// IsRead is set through the main-thread dispatcher, while the bookmark is keyed by the
		/// title. News items that share a title therefore share read state after reload, and an
		/// already-present title skips the file write.
		/// </summary>
		public async Task MarkAsReadAsync(NewsMessage newsMessage)
		{
			// let's make this global with loaded news compenent for the overview
			Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() => newsMessage.IsRead = true);

			// wait for cache is warm
			var bookmarkSet = await _lazyBookmarkSet;

			// if item in bookmark, then thats it
			if (bookmarkSet.Contains(newsMessage.Title))
			{
				return;
			}

			// then add it to the memory cache
			bookmarkSet.Add(newsMessage.Title);

			// and persist
			await SaveBookmarkAsync();
		}

		/// <summary>
		/// The "VIDEO:" prefix keeps video ids apart from news titles in the same bookmark list.
		/// </summary>
		public async Task MarkAsReadAsync(Video video)
		{
			// let's make this global with loaded news compenent for the overview
			Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() => video.IsRead = true);

			var entry = "VIDEO:" + video.Id;

			// wait for cache is warm
			var bookmarkSet = await _lazyBookmarkSet;

			// if item in bookmark, then thats it
			if (bookmarkSet.Contains(entry))
			{
				return;
			}

			// then add it to the memory cache
			bookmarkSet.Add(entry);

			// and persist
			await SaveBookmarkAsync();
		}
	}
}
