/*
 * Stores string settings as key/value pairs in the app's default Android shared preferences. Every
 * write or removal opens an editor and commits it immediately. Loading a key that was never stored
 * returns an empty string.
 */
namespace Elnono.PellaNia.Framework.Droid.Providers
{
    using System;
    using Elnono.PellaNia.Framework.Core;
    using Elnono.PellaNia.Framework.Core.Provider;
    using global::Android.Content;
    using global::Android.Preferences;
    using Cirrious.CrossCore;
    using Cirrious.CrossCore.Droid;

    /// <summary>
    /// Persistes Settings in the app's property store.
    /// </summary>
    /// <remarks>Old DroidSettingsService</remarks>
    public class DroidSettingsProvider : ISettingsProvider
    {
        /// <summary>
        /// Resolved when the provider is constructed, so IMvxAndroidGlobals must already be
        /// registered with Mvx by then.
        /// </summary>
        private readonly ISharedPreferences _sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext);

        /// <summary>
        /// Save does not check the key. Commit writes synchronously before returning.
        /// </summary>
        public void Save(string key, string value)
        {
            var editor = this._sharedPreferences.Edit();
            editor.PutString(key, value);
            editor.Commit();
        }

        public string Load(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                Hudaf.Logger.LogWarning("DroidSettingsProvider: Tried to load settings for a null key.");
                throw new ArgumentException("Key must have a value", "key");
            }

            // An empty string is both the default for a missing key and a value that can be
            // stored, so this call cannot tell the two apart.
            return this._sharedPreferences.GetString(key, string.Empty);
        }

        public void Remove(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                Hudaf.Logger.LogWarning("DroidSettingsProvider: Tried to load settings for a null key.");
                throw new ArgumentException("Key must have a value", "key");
            }

            var editor = this._sharedPreferences.Edit();
            // Removing a key that is not present does nothing; the editor opened above is dropped
            // without a commit.
            if (!this._sharedPreferences.Contains(key))
            {
                return;
            }

            editor.Remove(key);
            editor.Commit();
        }
    }
}
