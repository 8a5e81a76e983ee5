/*
 * Declares asynchronous dialog calls: plain messages given as text or a ResourceKey, custom
 * dialogs chosen by CustomDialogKey, and confirm dialogs whose title, message and button labels
 * come as text or a ResourceKey.
 */
using System;
using System.Threading.Tasks;
using Elnono.PellaNia.Framework.Core.Provider;

namespace Elnono.PellaNia.Framework.Core.Services
{
    public interface IMessageDialogService
    {
        Task ShowAsync(string message);

        Task ShowAsync(ResourceKey resourceKey);

        Task ShowAsync(string title, string message);
        
        Task ShowCustomDialogAsync(CustomDialogKey key);

        /// <summary>
        /// The confirm calls take a callback that receives a bool and returns a Task for
        /// asynchronous follow-up work.
        /// </summary>
        Task ShowCustomConfirmDialogAsync(CustomDialogKey key, Func<bool, Task> action);

        Task ShowConfirmDialogAsync(string title, string message, string yesLabel, string noLabel, Func<bool, Task> action);

        Task ShowConfirmDialogAsync(ResourceKey title, ResourceKey message, ResourceKey yesLabel, ResourceKey noLabel, Func<bool, Task> action);

        Task ShowConfirmDialogAsync(ResourceKey title, string message, ResourceKey yesLabel, ResourceKey noLabel, Func<bool, Task> action);
    }
}
