/*
 * Drives a member search screen: a search term is checked for allowed characters and then passed
 * to the data service, and the returned result feeds the member list, every derived flag and the
 * error message. Initialization runs a search for a term passed as a navigation parameter, or else
 * restores the last stored result, or else opens the search box. Each search sets the status to
 * busy while it runs, which disables all four commands through their can-execute checks. The
 * status returns to default even when the search throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Resources;

namespace Elnono.MemberPortal.Core.ViewModels
{
    public class WhoIsWhoViewModel : MemberPortalViewModel
    {
        private string _searchTerm;
        private string _lastSearchTerm;
        private bool _isSearchTermInvalid;
        private bool _isSearchBoxVisible;
        private MemberSearchResult _searchResult;

        public IList<Member> Members
        {
            // Null until a result has been set, so the view gets no list at all, rather than an
            // empty one, before the first search.
            get { return _searchResult != null ? _searchResult.Members : null; }
        }

        public bool IsSearchExecuted
        {
            get { return _searchResult != null; }
        }

        public bool IsResultEmpty
        {
            get
            {
                // True only for a normal search that found nothing, which keeps the search box
                // open. An extended search that found nothing is reported by IsExtendedResultEmpty
                // instead.
                return !IsSearchTermInvalid &&
                       IsSearchExecuted &&
                       !_searchResult.IsExtendedResult &&
                       !_searchResult.Members.Any();
            }
        }

        public bool IsExtendedResultEmpty
        {
            get
            {
                return !IsSearchTermInvalid &&
                       IsSearchExecuted &&
                       _searchResult.IsExtendedResult &&
                       !_searchResult.Members.Any();
            }
        }

        public bool IsMoreAvailable
        {
            get { return !IsSearchTermInvalid && IsSearchExecuted && _searchResult.IsMoreAvailable; }
        }

        public string SearchTerm
        {
            get { return _searchTerm; }
            set
            {
                _searchTerm = value;
                RaisePropertyChanged(() => SearchTerm);
                // Each change re-evaluates the search commands, which need at least three
                // characters after trimming: " ab " keeps them disabled and "abc" enables them.
                RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Holds the term of the result being shown and is set only from a result, while SearchTerm
        /// also follows user input.
        /// </summary>
        public string LastSearchTerm
        {
            get { return _lastSearchTerm; }
            private set
            {
                _lastSearchTerm = value;
                RaisePropertyChanged(() => LastSearchTerm);
            }
        }

        public bool IsSearchBoxVisible
        {
            get { return _isSearchBoxVisible; }
            private set
            {
                _isSearchBoxVisible = value;
                RaisePropertyChanged(() => IsSearchBoxVisible);
            }
        }

        public bool IsSearchTermInvalid
        {
            get { return _isSearchTermInvalid; }
            private set
            {
                _isSearchTermInvalid = value;
                RaisePropertyChanged(() => IsSearchTermInvalid);
            }
        }

        public string ErrorMessage
        {
            get
            {
                // No message is shown before any search. An invalid term takes precedence over the
                // empty-result text, which is formatted with the current SearchTerm.
                if (!IsSearchExecuted) return null;

                if (IsSearchTermInvalid)
                {
                    return CoreResources.View_WhoIsWho_Label_SearchTermIsInvalid;
                }
                if (IsResultEmpty || IsExtendedResultEmpty)
                {
                    return string.Format(CoreResources.View_WhoIsWho_Label_ResultIsEmpty, SearchTerm);
                }
                return null;
            }
        }

        public InvokerCommandAsync SearchCommand { get; private set; }
        public InvokerCommand ToggleSearchBoxCommand { get; private set; }
        public InvokerCommandAsync ExtendedSearchCommand { get; private set; }
        public InvokerCommandAsync<Member> ShowDetailsCommand { get; private set; }

        public WhoIsWhoViewModel()
        {
            // Every can-execute check reads Status, so the commands are disabled while a search
            // runs and re-enabled only after RaiseCanExecuteChanged is called.
            ToggleSearchBoxCommand = new InvokerCommand(ToggleSearchBox, () => Status == ViewModelStatus.Default);
            ShowDetailsCommand = new InvokerCommandAsync<Member>(ShowDetailsAsync, val => Status == ViewModelStatus.Default);
            SearchCommand =
                new InvokerCommandAsync(SearchAsync,
                    () =>
                        !string.IsNullOrEmpty(SearchTerm) && SearchTerm.Trim().Length >= 3 &&
                        Status == ViewModelStatus.Default);
            ExtendedSearchCommand =
                new InvokerCommandAsync(ExtendedSearchAsync,
                    () =>
                        !string.IsNullOrEmpty(SearchTerm) && SearchTerm.Trim().Length >= 3 &&
                        Status == ViewModelStatus.Default);
        }

        protected override void InitializeTitle(IMvxBundle parameters)
        {
            Title = CoreResources.View_WhoIsWho_Header;
        }

        protected override async Task InitializeAsync(IMvxBundle parameters)
        {
            Hudaf.Logger.LogMethod(this);

            string searchTerm;
            if (parameters.Data.TryGetValue("SearchTerm", out searchTerm))
            {
                // The data is cleared after reading, so the term is not taken from this bundle
                // again.
                parameters.Data.Clear();
                SearchTerm = searchTerm;
                // A blank passed term is still stored in SearchTerm but starts no search; a stored
                // last result, if there is one, then replaces it.
                if (!string.IsNullOrWhiteSpace(SearchTerm))
                {
                    await ExecuteSearchAsync(false);
                    return;
                }
            }
            var lastResult = await DataService.GetLastMemberSearchResultAsync();
            if (lastResult != null)
            {
                UpdateSearchResult(lastResult);
                return;
            }
            // With no usable passed term and no stored result, the search box opens so the user
            // can enter a term.
            IsSearchBoxVisible = true;
        }

        private void ToggleSearchBox()
        {
            Hudaf.Logger.LogMethod(this);

            IsSearchBoxVisible = !IsSearchBoxVisible;
        }

        private async Task SearchAsync()
        {
            Hudaf.Logger.LogMethod(this);

            await ExecuteSearchAsync(false);
        }

        private async Task ExtendedSearchAsync()
        {
            Hudaf.Logger.LogMethod(this);

            await ExecuteSearchAsync(true);
        }

        private async Task ShowDetailsAsync(Member member)
        {
            Hudaf.Logger.LogMethod(this);

            // Members without an Mid open no details view.
            if (!string.IsNullOrEmpty(member.Mid))
            {
                await ShowViewModelAsync<WhoIsWhoDetailsViewModel>(new
                                                                   {
                                                                       mid = member.Mid
                                                                   });
            }
        }

        private async Task ExecuteSearchAsync(bool extendedResult)
        {
            Hudaf.Logger.LogMethod(this);

            Status = ViewModelStatus.Busy;
            try
            {
                // Status is already busy here, so the refresh turns every command off while the
                // service call is awaited.
                RaiseCanExecuteChanged();
                IsSearchTermInvalid = HasInvalidCharacters(SearchTerm);
                // An invalid term skips the data service and uses an empty placeholder result with
                // nothing more available, so the flags and the error message behave as they do
                // after a real search.
                _searchResult = IsSearchTermInvalid
                                    ? new MemberSearchResult
                                      {
                                          IsExtendedResult = extendedResult,
                                          IsMoreAvailable = false,
                                          Members = new List<Member>(),
                                          SearchTerm = SearchTerm
                                      }
                                    : await DataService.SearchMembersAsync(SearchTerm, extendedResult);
                UpdateSearchResult(_searchResult);
            }
            finally
            {
                // Runs on success and failure alike, so a failed search never leaves the commands
                // disabled.
                Status = ViewModelStatus.Default;
                RaiseCanExecuteChanged();
            }
        }

        private void RaiseCanExecuteChanged()
        {
            Hudaf.Logger.LogMethod(this);

            // Marshalled to the main thread because it is also called from setters and after
            // awaits that may complete elsewhere; all four commands are refreshed because each
            // reads Status.
            Dispatcher.RequestMainThreadAction(
                () =>
                {
                    SearchCommand.RaiseCanExecuteChanged();
                    ShowDetailsCommand.RaiseCanExecuteChanged();
                    ExtendedSearchCommand.RaiseCanExecuteChanged();
                    ToggleSearchBoxCommand.RaiseCanExecuteChanged();
                });
        }

        private void UpdateSearchResult(MemberSearchResult result)
        {
            Hudaf.Logger.LogMethod(this);

            if (result == null)
                return;

            _searchResult = result;
            LastSearchTerm = result.SearchTerm;
            // Copying the result's term into SearchTerm means a restored last result also restores
            // the text in the search box.
            SearchTerm = result.SearchTerm;
            // The box stays open after an empty or invalid search so the user can retry. It closes
            // when members were found or when an extended search came back empty.
            IsSearchBoxVisible = IsResultEmpty || IsSearchTermInvalid;
            // The derived properties have no setters of their own, so each one is announced here
            // after the result changes.
            RaisePropertyChanged(() => Members);
            RaisePropertyChanged(() => IsSearchExecuted);
            RaisePropertyChanged(() => IsResultEmpty);
            RaisePropertyChanged(() => IsExtendedResultEmpty);
            RaisePropertyChanged(() => IsMoreAvailable);
            RaisePropertyChanged(() => IsSearchTermInvalid);
            RaisePropertyChanged(() => ErrorMessage);
            RaiseCanExecuteChanged();
        }

        private bool HasInvalidCharacters(string term)
        {
            Hudaf.Logger.LogMethod(this);

            // A null or empty term counts as valid here.
            if (string.IsNullOrEmpty(term))
                return false;

            // A term is valid only when the first run of letters, digits, umlauts, ß and
            // whitespace covers all of it. For "Müller Hans" the match length equals the term
            // length; for "a.b" the match is "a", length 1 against 3, so the term is invalid.
            var match = new Regex("[A-Za-z0-9äÄöÖüÜß\\s]+").Match(term);
            return (match.Length != term.Length);
        }
    }
}
