/*
 * Wraps one string Key in a value type; the default leaves it null.
 */
namespace Elnono.PellaNia.Framework.Core.Services
{
    public struct CustomDialogKey
    {
        public string Key { get; set; }
    }
}
