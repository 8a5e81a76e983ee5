/*
 * Truncates text to at most maxLength characters and passes null through; e.g. "abcdef" with 4
 * gives "abcd".
 */
using System;

namespace Elnono.MemberPortal.Core.Extensions
{
    public static class StringExtensions
    {
        public static String Shorten(this String text, int maxLength)
        {
            if (text == null)
            {
                return null;
            }

            if (text.Length > maxLength)
            {
                text = text.Substring(0, maxLength);
            }

            return text;
        }
    }
}
