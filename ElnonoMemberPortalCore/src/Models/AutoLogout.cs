/*
 * Measures inactivity between Start and Stop through a stored UTC file time and forces a new login
 * when the gap reaches a limit.
 */
using System;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Elnono.PellaNia.Framework.Core;
using static Elnono.PellaNia.Framework.Core.Hudaf;

namespace Elnono.MemberPortal.Core.Models
{
	public class AutoLogout
	{
		public static void Start()
		{
			var now = DateTime.Now;

			Settings.Save("AutoLogoutDate", now.ToFileTimeUtc().ToString());
		}

		public static void Stop()
		{
			Stop(TimeSpan.FromMinutes(60));
		}

		public static void Stop(TimeSpan maxInactivity)
		{
			var now = DateTime.Now;
			var startString = Settings.Load("AutoLogoutDate");
			// The key is removed before any check, so each Start is consumed by one Stop. A
			// missing or non-numeric value returns without action.
			Settings.Remove("AutoLogoutDate");

			if (startString == null)
			{
				return;
			}
			long startLong;
			if (!long.TryParse(startString, out startLong))
			{
				return;
			}

			var start = DateTime.FromFileTimeUtc(startLong);
			var timeinactive = now.ToUniversalTime() - start;

			// With the default 60 minutes, a Stop 75 minutes after Start sends ForceLoginHint, and
			// one after 59 minutes does nothing.
			if (timeinactive >= maxInactivity)
			{
				var dispatcher = Mvx.Resolve<IMvxViewDispatcher>();
				dispatcher.ChangePresentation(new ForceLoginHint());
			}
		}
	}
}
