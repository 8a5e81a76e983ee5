// Stand-in for MvvmCross 3's File plugin (Cirrious.MvvmCross.Plugins.File), written from its callers: text files under one root folder.
using System;
using System.IO;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.File
{
    public interface IMvxFileStore
    {
        bool Exists(string path);
        bool TryReadTextFile(string path, out string contents);
        void WriteFile(string path, string contents);
        void DeleteFile(string path);
    }

    /// <summary>
    /// Paths are relative to the root folder; folders are created when a file is written.
    /// </summary>
    public class MvxFileStore : IMvxFileStore
    {
        /// <summary>
        /// The root the File plugin uses; the Android setup points it at the app's data folder.
        /// </summary>
        public static string DefaultRoot = Path.Combine(AppContext.BaseDirectory, "appdata", "files");

        private readonly string _root;

        public MvxFileStore(string root)
        {
            _root = root;
        }

        public bool Exists(string path)
        {
            return System.IO.File.Exists(FullPath(path));
        }

        public bool TryReadTextFile(string path, out string contents)
        {
            var fullPath = FullPath(path);
            if (!System.IO.File.Exists(fullPath))
            {
                contents = null;
                return false;
            }
            contents = System.IO.File.ReadAllText(fullPath);
            return true;
        }

        public void WriteFile(string path, string contents)
        {
            var fullPath = FullPath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            System.IO.File.WriteAllText(fullPath, contents);
        }

        public void DeleteFile(string path)
        {
            System.IO.File.Delete(FullPath(path));
        }

        private string FullPath(string path)
        {
            return Path.Combine(_root, path);
        }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        /// <summary>
        /// Registers IMvxFileStore as a lazy singleton on MvxFileStore.DefaultRoot (read at first resolve).
        /// </summary>
        public void EnsureLoaded()
        {
            if (!Mvx.CanResolve<IMvxFileStore>())
            {
                Mvx.RegisterSingleton<IMvxFileStore>(() => new MvxFileStore(MvxFileStore.DefaultRoot));
            }
        }
    }
}
