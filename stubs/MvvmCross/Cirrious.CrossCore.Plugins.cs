// Stand-in for MvvmCross 3's Cirrious.CrossCore.Plugins, written from its callers: bootstrap actions that load a plugin.
using System.Reflection;
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore.Plugins
{
    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    /// <summary>
    /// Loads the plugin through its loader's static Instance field, as every MvvmCross 3 PluginLoader has one.
    /// </summary>
    public class MvxPluginBootstrapAction<TPluginLoader> : IMvxBootstrapAction
        where TPluginLoader : IMvxPluginLoader
    {
        public virtual void Run()
        {
            var instance = typeof(TPluginLoader).GetField("Instance", BindingFlags.Public | BindingFlags.Static);
            ((IMvxPluginLoader)instance.GetValue(null)).EnsureLoaded();
        }
    }
}
