/*
 * Looks up a string by ResourceKey, with an overload taking params arguments.
 */
namespace Elnono.PellaNia.Framework.Core.Provider
{
    public interface IResourcesProvider
    {
        string GetString(ResourceKey key);
        string GetString(ResourceKey key, params object[] args);
    }
}
