using Elnono.PellaNia.Framework.Core.Diagnostics;
using System.Runtime.CompilerServices;

namespace Elnono.MemberPortal.Core.Extensions
{
    /// <summary>
    /// Provides a set of static methods to use with the <see cref="ILogger"/> interface.
    /// </summary>
    public static class LoggerExtension
    {
        /// <summary>
        /// Create instance of a specified type.
        /// </summary>
        /// <param name="logger">The <see cref="ILogger"/> implementation.</param>
        /// <param name="caller">The caller instance.</param>
        public static void LogCtor(this ILogger logger, object caller)
        {
            // Logs the runtime type name of the caller, so a derived class logs its own name
            // rather than the base class name.
            logger.LogVerbose("Creating instance of '{0}'", caller.GetType().Name);
        }

        /// <summary>
        /// Creates an entry into a specified method.
        /// </summary>
        /// <param name="logger">The <see cref="ILogger"/> implementation.</param>
        /// <param name="caller">The caller instance.</param>
        /// <param name="method">The name of the executing method.</param>
        public static void LogMethod(this ILogger logger, object caller, [CallerMemberName]string method = "")
        {
            logger.LogVerbose("Enter method '{0}.{1}'", caller.GetType().Name, method);
        }
    }
}
