/*
 * Registers the MvvmCross File plugin's loader during bootstrap.
 */
using Cirrious.CrossCore.Plugins;

namespace MemberPortal.Droid.V2.Bootstrap
{
    public class FilePluginBootstrap
     : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.File.PluginLoader>
    {
    }
}
