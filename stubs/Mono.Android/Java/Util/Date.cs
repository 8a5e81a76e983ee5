// Stand-in for Xamarin.Android's Java.Util.Date: a point in time, kept as a System.DateTimeOffset.
namespace Java.Util
{
    using System;

    public sealed class Date
    {
        internal Date(DateTimeOffset value)
        {
            Value = value;
        }

        internal DateTimeOffset Value { get; }
    }
}
