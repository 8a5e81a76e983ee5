/*
 * Wraps a file path set once at construction and exposes it read-only.
 */
namespace Elnono.PellaNia.Framework.Shared.Storage
{
    public class StorageFile : IStorageFile
    {
        private string _path;
        public string Path {
            get { return _path; }
        }

        /// <summary>
        /// Stores the path as given, unchecked.
        /// </summary>
        public StorageFile(string path)
        {
            _path = path;
        }
    }
}
