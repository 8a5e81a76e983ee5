// Stand-in for MvvmCross 3's Cirrious.CrossCore.Exceptions, written from its callers: the exception MvvmCross throws.
using System;

namespace Cirrious.CrossCore.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException(string messageFormat, params object[] messageFormatArguments)
            : base(string.Format(messageFormat, messageFormatArguments))
        {
        }
    }
}
