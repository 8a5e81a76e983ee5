/*
 * Describes a stored file by its Path alone.
 */
namespace Elnono.PellaNia.Framework.Shared.Storage
{
    public interface IStorageFile
    {
        string Path { get; }
    }
}
