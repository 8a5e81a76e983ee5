/*
 * Groups three string properties, Touch, WinRT and Droid, into a value type whose default leaves
 * all three null.
 */
namespace Elnono.PellaNia.Framework.Core.Provider
{
    public struct ResourceKey
    {
        public string Touch { get; set; }
        public string WinRT { get; set; }
        public string Droid { get; set; }
    }
}
