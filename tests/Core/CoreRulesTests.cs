/*
 * Unit tests for core rules, each with a fresh CoreHost. They cover PIN validation, event-month
 * formatting, the data protector's encryption and key handling, and the PIN service's attempt
 * limit. They also cover the invoker and async commands, exception handling, and how the data
 * service and view models behave on empty or failing data. Parallel runs are disabled for the
 * assembly because the Mvx container is static, so tests running at once would overwrite each
 * other's registrations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.Messenger;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Models;
using Elnono.MemberPortal.Core.Services;
using Elnono.MemberPortal.Core.ViewModels;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Core.ErrorHandling;
using Elnono.PellaNia.Framework.Core.Http;
using Elnono.PellaNia.Framework.Core.Provider;
using Elnono.PellaNia.Framework.Mvvm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MemberPortal.Tests.Core
{
    public class CoreRulesTests
    {
        private readonly CoreHost _host = new CoreHost();

        /// <summary>
        /// Valid PINs have at least four digits; short PINs, non-digits, repeated digits and
        /// straight runs up or down, including 7890, are rejected.
        /// </summary>
        [Theory]
        [InlineData("4711", true)]
        [InlineData("81937", true)]
        [InlineData("123", false)]
        [InlineData("12a4", false)]
        [InlineData("5555", false)]
        [InlineData("2345", false)]
        [InlineData("7890", false)]
        [InlineData("6543", false)]
        public void PinValidatorRejectsShortNonNumericAndObviousPins(string pin, bool valid)
        {
            Assert.Equal(valid, PinValidator.IsValid(pin));
        }

        [Fact]
        public void DateFormatterWritesAndReadsEventMonths()
        {
            var march = new DateTime(2024, 3, 17);
            // Event months are written as the year, a dot and a two-digit month, with an optional
            // "|count" suffix; parsing gives the count back too.
            Assert.Equal("2024.03", march.AsEventMonth());
            Assert.Equal("2024.03|5", march.AsEventMonth(5));
            Assert.True(DateFormatter.ParsEventMonth("2024.03|5", out var year, out var month, out var count));
            Assert.Equal((2024, 3, 5), (year, month, count));
            Assert.False(DateFormatter.ParsEventMonth("März 2024", out year, out month));
            // Equality compares only the year-month part and ignores the count, but it is textual:
            // "2024.3" does not match "2024.03".
            Assert.True(DateFormatter.EqualsEventMonth("2024.03|5", "2024.03"));
            Assert.False(DateFormatter.EqualsEventMonth("2024.3", "2024.03"));
        }

        [Fact]
        public async Task DataProtectorRoundTripsWithItsKeyAndGivesEmptyTextOnFailure()
        {
            byte[] stored = null;
            var keys = Fake<IKeyProtector>.Create();
            keys.Answers["SaveKeyAsync"] = a => { stored = (byte[])a[0]; return Task.CompletedTask; };
            keys.Answers["LoadKeyAsync"] = a => Task.FromResult(stored);
            var protector = new DataProtector(keys.Object);

            var cipher = await protector.EncryptAsync("geheim ä");

            // The first encryption creates and saves a 32-byte key, the AES-256 size; the umlaut
            // checks that non-ASCII text survives the round trip.
            Assert.Equal(32, stored.Length);
            Assert.NotEqual("geheim ä", cipher);
            Assert.Equal("geheim ä", await protector.DecryptAsync(cipher));
            // Text that is not Base64 decrypts to an empty string instead of throwing; once the
            // stored key is replaced, the old cipher no longer gives the text back.
            Assert.Equal("", await protector.DecryptAsync("not base64!"));
            stored = new byte[32];
            Assert.NotEqual("geheim ä", await protector.DecryptAsync(cipher));
        }

        [Fact]
        public async Task EqualTextsGetDifferentCipherTextsAndTextsWrittenWithoutAnIvStillDecrypt()
        {
            var key = new byte[32];
            key[0] = 7;
            var keys = Fake<IKeyProtector>.Create();
            keys.Answers["LoadKeyAsync"] = a => Task.FromResult(key);
            var protector = new DataProtector(keys.Object);
            var aes = System.Security.Cryptography.Aes.Create();
            aes.Key = key;
            // Cipher text made by AES-CBC directly under the same key with a fixed IV and no IV
            // stored with it; the protector still decrypts such text.
            var written = Convert.ToBase64String(aes.EncryptCbc(System.Text.Encoding.UTF8.GetBytes("demo"), new byte[16]));

            var first = await protector.EncryptAsync("demo");

            // Two encryptions of the same text differ, so the cipher text is not fixed by the text
            // and key alone, yet each one decrypts.
            Assert.NotEqual(first, await protector.EncryptAsync("demo"));
            Assert.Equal("demo", await protector.DecryptAsync(first));
            Assert.Equal("demo", await protector.DecryptAsync(written));
        }

        [Fact]
        public async Task FirstEncryptionsAtOnceShareOneKeyAndAKeyThatCannotBeSavedFailsTheEncryption()
        {
            byte[] stored = null;
            var keys = Fake<IKeyProtector>.Create();
            keys.Answers["SaveKeyAsync"] = a => { stored = (byte[])a[0]; return Task.CompletedTask; };
            // The fake reads stored before its 50 ms delay, so both concurrent first calls find no
            // key when they start.
            keys.Answers["LoadKeyAsync"] = a => { var read = stored; return Task.Delay(50).ContinueWith(t => read); };
            var protector = new DataProtector(keys.Object);

            // If each call made and saved its own key, one of the two ciphers would not decrypt
            // under the key left in stored.
            var ciphers = await Task.WhenAll(protector.EncryptAsync("eins"), protector.EncryptAsync("zwei"));

            Assert.Equal("eins", await protector.DecryptAsync(ciphers[0]));
            Assert.Equal("zwei", await protector.DecryptAsync(ciphers[1]));
            stored = null;
            // With no key and a save that throws, the IOException reaches the caller instead of
            // letting the encryption proceed with an unsaved key.
            keys.Answers["SaveKeyAsync"] = a => throw new System.IO.IOException("disk full");
            await Assert.ThrowsAsync<System.IO.IOException>(() => protector.EncryptAsync("drei"));
        }

        [Fact]
        public void PinServiceGivesCredentialsForTheRightPinAndWipesThemAfterThreeWrongOnes()
        {
            var pins = Mvx.Resolve<IPinService>();
            var credentials = new WebCredentials { Username = "demo", Password = "demo" };
            // "1234" is an ascending run, so saving with it throws and leaves no PIN.
            Assert.Throws<ArgumentOutOfRangeException>(() => pins.SaveCredentials("1234", credentials));
            Assert.False(pins.IsPinAvailable);

            pins.SaveCredentials("4711", credentials);
            Assert.Equal("demo", pins.GetCredentials("4711").Username);
            // Each wrong PIN lowers RemainingAttempts from three; after two the count is 1 and the
            // PIN remains, while the third wipes the credentials from the vault, after which even
            // the right PIN gives null.
            Assert.Null(pins.GetCredentials("0000"));
            Assert.Null(pins.GetCredentials("0000"));
            Assert.Equal(1, pins.RemainingAttempts);
            Assert.True(pins.IsPinAvailable);
            Assert.Null(pins.GetCredentials("0000"));

            Assert.False(pins.IsPinAvailable);
            Assert.Empty(_host.Vault);
            Assert.Null(pins.GetCredentials("4711"));
        }

        [Fact]
        public async Task InvokerSendsFailuresToTheHandlerUnlessTheCustomHandlerTakesThem()
        {
            // InvokeSafe returns true on success and false on failure; a custom handler that
            // returns true takes the exception, so no dialog appears.
            Assert.True(await Invoker.InvokeSafe(() => Task.CompletedTask));
            Assert.False(await Invoker.InvokeSafe(() => throw new InvalidOperationException("boom"), ex => Task.FromResult(true)));
            Assert.Empty(_host.Dialogs.Calls);

            // Without a custom handler, an AggregateException wrapping an ordinary exception ends
            // in exactly one dialog with the generic unhandled message.
            Assert.False(await Invoker.InvokeSafe(() => Task.FromException(new AggregateException(new InvalidOperationException("boom")))));

            var shown = Assert.Single(_host.Dialogs.CallsTo("ShowAsync"));
            Assert.Equal(new UnhandledException().UserMessage, shown[0]);
        }

        [Fact]
        public async Task AnAsyncCommandRunsNoMoreThanItsParallelRunsAtOnce()
        {
            var run = new TaskCompletionSource<bool>();
            var calls = 0;
            // By default one run at a time is allowed; the third argument int.MaxValue lifts that
            // limit.
            var single = new InvokerCommandAsync(() => { calls++; return run.Task; });
            var unlimited = new InvokerCommandAsync(() => run.Task, null, int.MaxValue);

            var first = single.ExecuteAsync();
            var unlimitedRun = unlimited.ExecuteAsync();
            // While the first run waits on run.Task, the single command cannot execute, and a
            // second ExecuteAsync returns without calling the delegate, so calls stays 1.
            Assert.False(single.CanExecute(null));
            await single.ExecuteAsync();
            Assert.Equal(1, calls);
            Assert.True(unlimited.CanExecute(null));

            run.SetResult(true);
            await Task.WhenAll(first, unlimitedRun);
            // Once the task completes, the slot is free again.
            Assert.True(single.CanExecute(null));
        }

        [Fact]
        public async Task AuthenticationFailureWipesThePinAndSaysSo()
        {
            var pins = Mvx.Resolve<IPinService>();
            pins.SaveCredentials("4711", new WebCredentials { Username = "demo", Password = "demo" });

            // Missing credentials go through the handler, which removes the saved PIN and shows
            // the PIN-specific authentication message.
            await Hudaf.ExceptionHandler.HandleCommonExceptionsAsync(new AuthenticationException(AuthenticationFailure.MissingCredentials));

            Assert.False(pins.IsPinAvailable);
            var shown = Assert.Single(_host.Dialogs.CallsTo("ShowAsync"));
            Assert.Equal(MemberPortalResourceKeys.ErrorMessages_Authentication_Failed_With_Pin, shown[0]);
        }

        [Fact]
        public async Task AnUndecryptableNewsFileGivesAnEmptyList()
        {
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var files = new MvxFileStore(folder);
            files.WriteFile("news.dat", "garbage");
            var protector = Fake<IDataProtector>.Create();
            // Decryption yields an empty string for the garbled file and the server is
            // unreachable, yet GetNewsAsync still returns an empty list rather than null.
            protector.Answers["DecryptAsync"] = a => Task.FromResult("");
            var http = Fake<IHttpClient>.Create();
            http.Answers["GetAsync"] = a => throw new CommunicationException(CommunicationFailure.ServiceNotAvailable);
            var service = new DataService(http.Object, _host.Platform.Object, files, Mvx.Resolve<IMvxMessenger>(), protector.Object);

            var news = await service.GetNewsAsync();

            Assert.NotNull(news);
            Assert.Empty(news);
        }

        [Fact]
        public async Task AMemberEventOrEventSearchTheServerAnswersWithNothingGivesNull()
        {
            // The HTTP fake has no GetAsync answer, so each call yields a task of null, and the
            // service meets an empty answer for the member, the event and the search.
            _host.Platform.Answers["get_ServiceUrl"] = a => "http://127.0.0.1:5080";
            var http = Fake<IHttpClient>.Create();
            var service = new DataService(http.Object, _host.Platform.Object, Fake<IMvxFileStore>.Create().Object, Mvx.Resolve<IMvxMessenger>(), Fake<IDataProtector>.Create().Object);

            Assert.Null(await service.GetMemberAsync("m99"));
            Assert.Null(await service.GetEventAsync(99));
            Assert.Null(await service.SearchEventsAsync("2024.03"));
        }

        [Fact]
        public async Task VideoDetailsOfAResultWithoutAVideoListShowNoVideoAndNoError()
        {
            // The result's video list is left unset; the view model starts with no video and
            // raises no error dialog.
            _host.Data.Answers["SearchVideosAsync"] = a => Task.FromResult(new VideoSearchResult());
            var details = _host.Load<VideoDetailsViewModel>(new Dictionary<string, string> { { "Id", "2002" } });
            await details.Started;

            Assert.Null(details.Video);
            Assert.Empty(_host.Dialogs.CallsTo("ShowAsync"));
        }

        [Fact]
        public void EventCategoriesReadAsNamesAndNoneAsAll()
        {
            // With the flag set, None gives the core's Unknown text, while named categories give
            // their display names, such as "Messe" for Fair.
            Assert.Equal(Elnono.MemberPortal.Core.Resources.CoreResources.Enum_EventCategory_Unknown, EventCategory.None.ToTranslatedString(true));
            Assert.Equal("Poker", EventCategory.Poker.ToTranslatedString(true));
            Assert.Equal("Messe", EventCategory.Fair.ToTranslatedString());
        }
    }
}
