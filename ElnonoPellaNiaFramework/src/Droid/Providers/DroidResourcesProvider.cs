/*
 * Turns a ResourceKey into display text on Android. It chooses between strongly typed .resx
 * classes in this assembly and the app's Android string resources. Core error keys and keys
 * starting with "Domain_" go to the .resx class for the device language, and fall back to the
 * neutral class if that one is missing. All other keys are looked up by name as Android string
 * resources. When nothing matches or a lookup throws, the key's Droid text is returned, so the
 * caller still gets a visible value.
 */
namespace Elnono.PellaNia.Framework.Droid.Providers
{
    using System;
    using System.Resources;
    using Elnono.PellaNia.Framework.Core;
    using Elnono.PellaNia.Framework.Core.Provider;
    using global::Android.Content;
    using Cirrious.CrossCore;
    using Cirrious.CrossCore.Droid;

    /// <summary>
    /// Resource provider for Xamarin.Android implementation.
    /// Reads resource strings from localized .resx files.
    /// </summary>
    public class DroidResourcesProvider : IResourcesProvider
    {
        private const string StringResNamespace = "Elnono.PellaNia.Framework.Droid.Strings.CoreErrorMessages";

        public string GetString(ResourceKey key)
        {
            try
            {
                var appContext = Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;
                
                // ResourceKey from .resx? Else it's an .xml
                if (string.IsNullOrEmpty(key.Droid) && !string.IsNullOrEmpty(key.WinRT) && key.WinRT.StartsWith("CoreErrorMessages/"))
                {
                    // Example: an empty Droid key with WinRT "CoreErrorMessages/Data_DataNotFound"
                    // is answered from the .resx class using the name "Data_DataNotFound".
                    return GetResxString(StringResNamespace, key.WinRT);
                }
                
                // ResourceKey from .resx and key contains key-information?
                if (key.Droid.StartsWith("Domain_") || key.Droid.StartsWith("CoreErrorMessages/"))
                {
                    // A key with no entry, or no .resx class, gives the key's Droid text.
                    return GetResxString(StringResNamespace, key.Droid) ?? key.Droid;
                }

                // GetIdentifier returns 0 when the package has no string resource with this name.
                // That case falls through to the logged fallback below.
                var id = appContext.Resources.GetIdentifier(key.Droid, "string", appContext.PackageName);
                if (id != 0)
                {
                    return appContext.Resources.GetString(id);
                }

                Hudaf.Logger.LogError("DroidResourcesProvider No Id found for Resource-Key: {0}", key);
                return key.Droid;
            }
            catch (Exception ex)
            {
                Hudaf.Logger.LogError("DroidResourcesProvider Can not GetString with key {0}: {1}", key, ex);
            }

            // This is also reached when key.Droid is null, because the StartsWith check above then
            // throws. The result in that case is null.
            return key.Droid;
        }

        private static string GetResxString(string resFileNamespace, string key)
        {
            // With a German device locale the type looked up is the CoreErrorMessages_de class.
            // Type.GetType with no assembly name searches only the calling assembly and the core
            // library.
            var resxType = Type.GetType(string.Format("{0}_{1}", resFileNamespace, GetCulturePrefix()));
            if (resxType == null)
            {
                resxType = Type.GetType(StringResNamespace);
                if (resxType == null)
                {
                    Hudaf.Logger.LogError("DroidResourcesProvider: GetResxString - res-file '{0}' couldn not be loaded. For key '{1}' null was returned!", resFileNamespace, key);
                    return null;
                }
            }

            // ResourceManager(Type) takes its base name and assembly from the type. GetString
            // without a culture argument uses the thread's current UI culture.
            var resources = new ResourceManager(resxType);
            // Example: "CoreErrorMessages/Certificate_NotFound" becomes "Certificate_NotFound",
            // while "Domain_Yes" passes through unchanged.
            var neededKeyDroid = key.Replace("CoreErrorMessages/", "");
            return resources.GetString(neededKeyDroid);
        }

        private static string GetCulturePrefix()
        {
            var appContext = Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;
            // Locale.Language gives the lowercase language code, for example "de", which becomes
            // the class-name suffix.
            var lang = appContext.Resources.Configuration.Locale.Language;
            
            // For Detailed information about Cultureinfos: http://msdn.microsoft.com/de-de/library/system.globalization.cultureinfo(v=vs.110).aspx
            return lang;
        }

        /// <summary>
        /// Placeholders such as {0} are filled from args. If the lookup returns null, string.Format
        /// throws ArgumentNullException.
        /// </summary>
        public string GetString(ResourceKey key, params object[] args)
        {
            return string.Format(this.GetString(key), args);
        }
    }
}
