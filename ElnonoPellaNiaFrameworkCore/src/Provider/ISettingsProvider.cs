/*
 * Saves, loads and removes string values under string keys.
 */
namespace Elnono.PellaNia.Framework.Core.Provider
{
    public interface ISettingsProvider
    {
        void Save(string key, string value);

        string Load(string key);

        void Remove(string key);
    }
}
