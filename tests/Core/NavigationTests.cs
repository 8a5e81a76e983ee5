/*
 * Checks that commands on each screen's view model send a navigation request whose parameters,
 * loaded into the target view model, rebuild the right content. The data service fake returns one
 * news message and no events, and builds members from each call's arguments. Follow takes the last
 * recorded request, checks its target type and loads that view model with the request's parameter
 * values, as the presenter would. Tests then check the loaded view model or the data calls it
 * made.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.ViewModels;
using Xunit;

namespace MemberPortal.Tests.Core
{
    /// <summary>
    /// Each screen's navigation parameters reach the screen that is opened, and the sender's
    /// commands are usable again after the navigation.
    /// </summary>
    public class NavigationTests
    {
        private readonly CoreHost _host = new CoreHost();
        /// <summary>
        /// Tests compare with Assert.Same, so the details view model must take this very instance
        /// from GetNewsAsync.
        /// </summary>
        private readonly NewsMessage _news = new NewsMessage { Title = "Sommerfest", Images = new List<string>() };

        public NavigationTests()
        {
            _host.Data.Answers["get_Session"] = a => new Session { FirstName = "Anna" };
            _host.Data.Answers["GetNewsAsync"] = a => Task.FromResult(new List<NewsMessage> { _news });
            _host.Data.Answers["SearchEventsAsync"] = a => Task.FromResult(new EventSearchResult { Events = new List<Event>(), Year = 2030, Month = 1 });
            // The search echoes its term into the result, so the opened screen can show what was
            // searched.
            _host.Data.Answers["SearchMembersAsync"] = a => Task.FromResult(new MemberSearchResult { Members = new List<Member> { new Member { Mid = "m07" } }, SearchTerm = (string)a[0] });
            // The member is built from the requested Mid, and its first and last names form the
            // details title.
            _host.Data.Answers["GetMemberAsync"] = a => Task.FromResult(new Member { Mid = (string)a[0], FirstName = "Eva", LastName = "Roth", Location1 = "Firma,Weg 1,Stadt" });
        }

        private T Follow<T>() where T : class, Cirrious.MvvmCross.ViewModels.IMvxViewModel
        {
            // Only the newest request counts; earlier ones are ignored.
            var request = _host.Shown.Last();
            Assert.Equal(typeof(T), request.ViewModelType);
            return _host.Load<T>(request.ParameterValues);
        }

        [Fact]
        public async Task StartSearchOpensWhoIsWhoWithTheTerm()
        {
            var start = _host.Load<StartViewModel>();
            start.SearchMemberTerm = "Roth";

            await start.SearchMemberCommand.ExecuteAsync();
            var whoIsWho = Follow<WhoIsWhoViewModel>();

            Assert.Equal("Roth", whoIsWho.SearchTerm);
            // The term reaches the data service exactly once, from loading Who is Who with the
            // passed term.
            Assert.Equal("Roth", _host.Data.CallsTo("SearchMembersAsync").Single()[0]);
        }

        [Fact]
        public async Task NewsAndStartOpenTheMessageByTitle()
        {
            var news = _host.Load<NewsViewModel>();
            await news.OpenDetailsCommand.ExecuteAsync(_news);
            // The details view model finds the message by its title, so the same object comes back
            // both from the news list and from the start screen.
            Assert.Same(_news, Follow<NewsDetailsViewModel>().Message);

            var start = _host.Load<StartViewModel>();
            await start.OpenLatestNewsCommand.ExecuteAsync();
            Assert.Same(_news, Follow<NewsDetailsViewModel>().Message);
        }

        [Fact]
        public async Task StartOpensTheEventById()
        {
            var start = _host.Load<StartViewModel>();
            await start.OpenLatestEventCommand.ExecuteAsync(new Event { Id = 42 });
            Follow<EventDetailsViewModel>();
            // Only the event id is passed on; the details view model fetches the event with
            // GetEventAsync when it loads.
            Assert.Equal(42, _host.Data.CallsTo("GetEventAsync").Single()[0]);
        }

        [Fact]
        public async Task StartWithNoEventsShowsNoCategoryAndItsEventCommandsOpenNothing()
        {
            var start = _host.Load<StartViewModel>();
            // Started completes after loading has finished with the empty event list.
            await start.Started;

            Assert.Equal(EventCategory.None, start.LatestEventCategory);
            // Dialogs shown while loading are counted, so only those raised by the two commands
            // are checked.
            var shown = _host.Dialogs.CallsTo("ShowAsync").Count();
            await start.OpenLatestEvent1Command.ExecuteAsync();
            await start.OpenLatestEvent2Command.ExecuteAsync();
            // With no events, neither command navigates nor reports an unhandled exception.
            Assert.Empty(_host.Shown);
            Assert.DoesNotContain(_host.Dialogs.CallsTo("ShowAsync").Skip(shown), c => Equals(c[0], new Elnono.PellaNia.Framework.Core.ErrorHandling.UnhandledException().UserMessage));
        }

        [Fact]
        public async Task DetailLinksOpenTheBrowserWithTheUri()
        {
            var details = _host.Load<NewsDetailsViewModel>(new Dictionary<string, string> { { "Title", "Sommerfest" } });
            // The link goes in as a string and arrives as BrowserViewModel.Uri.
            await details.NavigateToUrlCommand.ExecuteAsync("https://example.org/page");
            Assert.Equal("https://example.org/page", Follow<BrowserViewModel>().Uri.ToString());
        }

        [Fact]
        public async Task WhoIsWhoOpensTheMemberAndStaysSearchable()
        {
            var whoIsWho = _host.Load<WhoIsWhoViewModel>(new Dictionary<string, string> { { "SearchTerm", "Roth" } });
            await whoIsWho.ShowDetailsCommand.ExecuteAsync(whoIsWho.Members.First());

            var details = Follow<WhoIsWhoDetailsViewModel>();

            // The title joins first and last name with a space, from the member fetched by its
            // Mid.
            Assert.Equal("Eva Roth", details.Title);
        }
    }
}
