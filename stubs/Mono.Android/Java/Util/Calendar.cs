// Stand-in for Xamarin.Android's Java.Util.Calendar: the current time in a zone, moved by Add; hands on to System.DateTimeOffset.
namespace Java.Util
{
    using System;

    public enum CalendarField
    {
        Year = 1
    }

    public class Calendar
    {
        private DateTimeOffset _value;

        private Calendar(DateTimeOffset value)
        {
            _value = value;
        }

        public Date Time
        {
            get { return new Date(_value); }
        }

        public static Calendar GetInstance(TimeZone zone)
        {
            return new Calendar(TimeZoneInfo.ConvertTime(DateTimeOffset.Now, zone.Info));
        }

        public void Add(CalendarField field, int amount)
        {
            if (field != CalendarField.Year)
            {
                throw new NotSupportedException("Calendar field " + field);
            }

            _value = _value.AddYears(amount);
        }
    }
}
