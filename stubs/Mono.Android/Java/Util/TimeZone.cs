// Stand-in for Xamarin.Android's Java.Util.TimeZone: the default zone, handing on to System.TimeZoneInfo.Local.
namespace Java.Util
{
    using System;

    public sealed class TimeZone
    {
        private TimeZone(TimeZoneInfo info)
        {
            Info = info;
        }

        public static TimeZone Default
        {
            get { return new TimeZone(TimeZoneInfo.Local); }
        }

        internal TimeZoneInfo Info { get; }
    }
}
