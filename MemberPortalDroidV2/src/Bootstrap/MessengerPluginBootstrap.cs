/*
 * Registers the MvvmCross Messenger plugin's loader during bootstrap.
 */
using Cirrious.CrossCore.Plugins;

namespace MemberPortal.Droid.V2.Bootstrap
{
    public class MessengerPluginBootstrap
     : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.Messenger.PluginLoader>
    {
    }
}
