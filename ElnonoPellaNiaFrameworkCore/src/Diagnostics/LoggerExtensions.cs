/*
 * Replaces a string with its hash code text, keeping the raw value out of logs.
 */
namespace Elnono.PellaNia.Framework.Core.Diagnostics
{
    public static class LoggerExtensions
    {
        public static string ToPrivateData(this string arg)
        {
            return arg.GetHashCode().ToString();
        }
    }
}
