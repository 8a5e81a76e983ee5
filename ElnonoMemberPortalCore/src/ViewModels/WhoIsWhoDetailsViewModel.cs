/*
 * Shows one member's details and offers mail, phone, mobile and map actions for that member.
 * InitializeAsync loads the member named by the "mid" navigation parameter, sets the title to the
 * full name and builds two display strings from the raw location fields with FormatLocation. The
 * commands read Member when they run, so they need a loaded member. Mail and navigation first ask
 * for confirmation through a custom dialog and act only on a positive answer. Navigation turns a
 * location into a map query with CleanUpAdress, not FormatLocation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elnono.PellaNia.Framework.Core;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.PellaNia.Framework.Core.Services;
using Elnono.MemberPortal.Core.Services;
using Elnono.MemberPortal.Core.Models;
using Elnono.PellaNia.Framework.Mvvm;
using Cirrious.MvvmCross.ViewModels;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using System.Text;
using Elnono.MemberPortal.Core.Resources;

namespace Elnono.MemberPortal.Core.ViewModels
{
	public class WhoIsWhoDetailsViewModel : MemberPortalViewModel
	{
		private readonly IPlattformService _plattformService;
		private readonly IMessageDialogService _messageDialogService;

		private Member _member;

		private string _formattedLocation1;
		private string _formattedLocation2;

		public Member Member
		{
			get
			{
				return _member;
			}
			set
			{
				_member = value;
				RaisePropertyChanged(() => Member);
			}
		}

		public string FormattedLocation1
		{
			get { return _formattedLocation1; }
			private set
			{
				_formattedLocation1 = value;
				RaisePropertyChanged(() => FormattedLocation1);
			}
		}

		public string FormattedLocation2
		{
			get { return _formattedLocation2; }
			private set
			{
				_formattedLocation2 = value;
				RaisePropertyChanged(() => FormattedLocation2);
			}
		}

		public InvokerCommandAsync SendMailCommand { get; private set; }

		public InvokerCommandAsync CallMobileCommand { get; private set; }

		public InvokerCommandAsync CallPhoneCommand { get; private set; }

		public InvokerCommandAsync NavigateToLocation1Command { get; private set; }

		public InvokerCommandAsync NavigateToLocation2Command { get; private set; }

		public WhoIsWhoDetailsViewModel(IPlattformService plattformService, IMessageDialogService messageDialogService)
		{
			_plattformService = plattformService;
			_messageDialogService = messageDialogService;
			// Each lambda reads Member at execution time, so no command may run before
			// InitializeAsync has set a non-null Member.
			SendMailCommand = new InvokerCommandAsync(() => SendMailAsync(Member.Email));
			CallPhoneCommand = new InvokerCommandAsync(() => CallAsync(Member.Phone));
			CallMobileCommand = new InvokerCommandAsync(() => CallAsync(Member.Mobile));
			NavigateToLocation1Command = new InvokerCommandAsync(() => NavigateAsync(Member.Location1));
			NavigateToLocation2Command = new InvokerCommandAsync(() => NavigateAsync(Member.Location2));
		}

		private async Task SendMailAsync(string recipient)
		{
			await _messageDialogService
					.ShowCustomConfirmDialogAsync(MemberPortalCustomDialogKeys.WriteMail, async r =>
				{
					if (r)
					{
						// Runs only when the user confirms; the recipient is passed as a
						// one-element array.
						await _plattformService.SendMailAsync("AB_bot - Kontaktanfrage", CoreResources.Mail_Body, new[] { recipient });
					}
				});
		}

		protected override void InitializeTitle(IMvxBundle parameters)
		{
			Hudaf.Logger.LogMethod(this, "InitializeTitle");
			// Stays empty until InitializeAsync sets the member's name, and remains empty if no
			// member is loaded.
			Title = string.Empty;
		}

		protected override async Task InitializeAsync(IMvxBundle parameters)
		{
			Hudaf.Logger.LogMethod(this, "InitializeAsync");
			string value;
			// Without the "mid" key, or if the service returns null, Member, the title and both
			// locations stay unset.
			if (parameters.Data.TryGetValue("mid", out value))
			{
				Member = await DataService.GetMemberAsync(value);
				if (Member != null)
				{
					Title = Member.FirstName + " " + Member.LastName;
					FormattedLocation1 = FormatLocation(Member.Location1);
					FormattedLocation2 = FormatLocation(Member.Location2);
				}
			}
		}

		private async Task CallAsync(string phoneNumber)
		{
			// Null or empty numbers do nothing, so for a member lacking a phone or mobile number
			// the matching command has no effect.
			if (phoneNumber == null || phoneNumber.Length <= 0) return;

			string displayName = string.Format("{0} {1}", Member.FirstName, Member.LastName);

			await _plattformService.CallPhoneNumberAsync(phoneNumber, displayName);
		}

		/// <summary>
		/// Splits on commas and keeps at most the first three parts. It drops any part that equals
		/// one of the listed tokens ignoring case, without trimming, so " kd" stays. The kept parts
		/// are joined with semicolons; for example "kd,Street 5,Town,Extra" gives "Street 5;Town".
		/// If all of the first three parts are dropped, the builder is empty and Remove throws; the
		/// catch logs this and returns an empty string.
		/// </summary>
		internal string CleanUpAdress(string adress)
		{
			if (string.IsNullOrEmpty(adress))
				return null;
			try
			{
				if (adress.Length > 0)
				{
					char delimiter = ',';
					string[] splittedAdress = adress.Split(delimiter);
					// only rebuild the address if it has any element
					if (splittedAdress != null && splittedAdress.Any())
					{
						StringBuilder newAdress = new StringBuilder();
						for (int i = 0; i < splittedAdress.Count(); i++)
						{
							// newAdress.Append is blocked after the 3rd Element
							if (i < 3)
							{
								string itemToCheck = splittedAdress[i];
								if (!string.Equals(itemToCheck, "kd", StringComparison.OrdinalIgnoreCase) &&
								    !string.Equals(itemToCheck, "fe", StringComparison.OrdinalIgnoreCase) &&
								    !string.Equals(itemToCheck, "bzn", StringComparison.OrdinalIgnoreCase) &&
								    !string.Equals(itemToCheck, "elnono", StringComparison.OrdinalIgnoreCase) &&
								    !string.Equals(itemToCheck, "vw", StringComparison.OrdinalIgnoreCase))
								{
									newAdress.Append(itemToCheck);
									newAdress.Append(";");
								}
							}

						}
						// Remove strips the semicolon appended after the last kept part.
						return newAdress.ToString().Remove((newAdress.Length - 1), 1);
					}
					return adress;
				}
				return null;
			}
			catch (Exception ex)
			{
				Hudaf.Logger.LogError(ex, "CleanUpAdress");
			}
			return "";
		}

		private async Task NavigateAsync(string adress)
		{
			string formatedLocation = CleanUpAdress(adress);
			// Null or empty output from CleanUpAdress, including its error result, ends here
			// without showing a dialog.
			if (string.IsNullOrEmpty(formatedLocation)) return;

			await Hudaf.MessageDialog
				.ShowCustomConfirmDialogAsync(MemberPortalCustomDialogKeys.LeaveAppForNavigation, async userDecision =>
				{
					if (userDecision)
					{
						await _plattformService.NavigateToMapAsync(formatedLocation);
					}
				});
		}

		/// <summary>
		/// Turns "firm,part1,...,partN" into display lines. The first part is replaced by "N&amp;W"
		/// when it equals "ElnoNo", and the last part has no trailing newline. For example,
		/// "ElnoNo,Building A,Street 5,Town" becomes "N&amp;W - Building A", "Street 5", "Town" on
		/// three lines. A value without a comma yields an empty string.
		/// </summary>
		private string FormatLocation(string location)
		{
			Hudaf.Logger.LogMethod(this, "FormatLocation");
			// Null, empty or whitespace-only input is returned unchanged.
			if (string.IsNullOrWhiteSpace(location)) return location;

			string display = string.Empty;
			string[] loc = location.Split(',');
			string firm = loc[0].Trim();
			if (firm.Equals("ElnoNo", StringComparison.OrdinalIgnoreCase))
			{
				firm = "N&W";
			}

			// With exactly two parts, index 1 adds no newline. For example, "ElnoNo,Building A"
			// gives "N&W - Building A".
			for (int index = 1; index < loc.Length; index++)
			{
				if (index == 1)
				{
					display = string.Format("{0} - {1}{2}", firm, loc[1].Trim(), loc.Length > 2 ? Environment.NewLine : string.Empty);
				}
				else if (index == (loc.Length - 1))
				{
					display += loc[index].Trim();
				}
				else
				{
					display = display + loc[index].Trim() + Environment.NewLine;
				}
			}
			return display;
		}
	}
}
