/*
 * Base for app exceptions: a subclass supplies GetFailure and sets UserMessageResourceKey.
 * UserMessage resolves that key through Hudaf.Resources, falling back first to the unknown-error
 * key and then to fixed text.
 */
using System.Globalization;
using Elnono.PellaNia.Framework.Core.Provider;

namespace Elnono.PellaNia.Framework.Core.ErrorHandling
{
    /// <summary>
    /// Base class for all exceptions which are used within the PellaNia to notify the UI about an exceptional state has been occurred.
    /// </summary>
    public abstract class AppException : System.Exception
    {
        public abstract string GetFailure();

        public ResourceKey UserMessageResourceKey { get; protected set; }

        /// <summary>
        /// The user message.
        /// </summary>
        public virtual string UserMessage
        {
            get { return GetUserMessage(UserMessageResourceKey); }
        }

        protected virtual string GetUserMessage(ResourceKey key)
        {
            // An empty string counts as missing, just like null, and moves on to the fallback.
            var message = Hudaf.Resources.GetString(key);
            if (!string.IsNullOrEmpty(message))
                return message;

            Hudaf.Logger.LogWarning("AppException.GetDefaultUserMessage => Key: '{0}', Message is null or empty -> try to get default message '{1}':", key, CoreResourceKeys.ErrorMessages_UnknownError);
            message = Hudaf.Resources.GetString(CoreResourceKeys.ErrorMessages_UnknownError);
            if (!string.IsNullOrEmpty(message))
                return message;

            // Only the language part counts: "de-AT" and "de-CH" both give "de" and the German
            // text; every other language gets English.
            var culture = CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
            switch (culture)
            {
                case "de":
                    return "Ein unerwarteter Fehler ist aufgetreten. Wir tun unser Bestes um die App schnellstmöglich zu aktualisieren.";
                default:
                    return "An unexpected error occured. We will do our very best to fix it in the next update.";

            }
        }
    }
}
