// Stand-in for Xamarin.Android's Java.Net.UnknownHostException: what the Org.Apache.Http stand-in throws when
// System.Net.Http cannot reach the host.
namespace Java.Net
{
    using System;

    public class UnknownHostException : Exception
    {
        public UnknownHostException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
