/*
 * Adapts the IMessageDialogService contract for platform dialog services. Subclasses supply the
 * string-based ShowAsync and ShowConfirmDialogAsync overloads, and the ResourceKey overloads here
 * resolve each key through Core.Hudaf.Resources.GetString and forward the text to them. Custom
 * dialogs throw NotImplementedException unless a platform overrides them.
 */
using System;
using System.Threading.Tasks;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.PellaNia.Framework.Core.Services;

namespace Elnono.PellaNia.Framework.Shared.Services
{
    public abstract class BaseMessageDialogService: IMessageDialogService
    {
        public abstract Task ShowAsync(string message);

        public abstract Task ShowAsync(string title, string message);

        public abstract Task ShowConfirmDialogAsync(string title, string message, string yesLabel, string noLabel, Func<bool, Task> action);

        /// <summary>
        /// Virtual so a platform with its own dialog layouts can override it; the base version
        /// throws, so callers get an exception if no override exists.
        /// </summary>
        public virtual Task ShowCustomDialogAsync(CustomDialogKey key)
        {
            throw new NotImplementedException("To use custom dialogs => the platform needs a specific implementation");
        }

        public virtual Task ShowCustomConfirmDialogAsync(CustomDialogKey key, Func<bool, Task> action)
        {
            throw new NotImplementedException("To use custom dialogs => the platform needs a specific implementation");
        }

        #region Default Implementations

        /// <summary>
        /// Resolves the key to text before delegating, so subclasses only receive plain strings.
        /// </summary>
        public async Task ShowAsync(Core.Provider.ResourceKey resourceKey)
        {
            await ShowAsync(Core.Hudaf.Resources.GetString(resourceKey));
        }

        public async Task ShowConfirmDialogAsync(Core.Provider.ResourceKey title, Core.Provider.ResourceKey message, Core.Provider.ResourceKey yesLabel, Core.Provider.ResourceKey noLabel, Func<bool, Task> action)
        {
            await ShowConfirmDialogAsync(Core.Hudaf.Resources.GetString(title), Core.Hudaf.Resources.GetString(message), Core.Hudaf.Resources.GetString(yesLabel), Core.Hudaf.Resources.GetString(noLabel), action);
        }

        /// <summary>
        /// The message is passed through as given, for text built at runtime, while the title and
        /// button labels are still looked up by key.
        /// </summary>
        public async Task ShowConfirmDialogAsync(Core.Provider.ResourceKey title, string message, Core.Provider.ResourceKey yesLabel, Core.Provider.ResourceKey noLabel, Func<bool, Task> action)
        {
            await ShowConfirmDialogAsync(Core.Hudaf.Resources.GetString(title), message, Core.Hudaf.Resources.GetString(yesLabel), Core.Hudaf.Resources.GetString(noLabel), action);
        }


        #endregion
    }
}
