/*
 * Gives static access to five services resolved from the MvvmCross Mvx container: message dialogs,
 * exception handling, settings, logging and resources. The static constructor wraps each one in a
 * Lazy and sets UseSingletons to true, so each property resolves its service on first read and
 * reuses it afterwards. With UseSingletons false, every read calls Mvx.Resolve again, and any
 * cached instance stays untouched.
 */
using System;
using System.Threading;
using Cirrious.CrossCore;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.PellaNia.Framework.Core.ErrorHandling;
using Elnono.PellaNia.Framework.Core.Provider;
using Elnono.PellaNia.Framework.Core.Services;

namespace Elnono.PellaNia.Framework.Core
{
    public class Hudaf
    {
        private static readonly Lazy<IMessageDialogService> MessageDialogInstance;
        private static readonly Lazy<IExceptionHandler> ExceptionHandlerInstance;
        private static readonly Lazy<ISettingsProvider> SettingsInstance;
        private static readonly Lazy<ILoggingService> LoggerInstance;
        private static readonly Lazy<IResourcesProvider> ResourceInstance;


        /// <summary>
        /// Checked on every property read, so it can be changed at any time; switching back to true
        /// returns the instance cached earlier, if one exists.
        /// </summary>
        public static bool UseSingletons { get; set; }


        static Hudaf()
        {
            MessageDialogInstance = GetLazyInstance<IMessageDialogService>();
            ExceptionHandlerInstance = GetLazyInstance<IExceptionHandler>();
            SettingsInstance = GetLazyInstance<ISettingsProvider>();
            LoggerInstance = GetLazyInstance<ILoggingService>();
            ResourceInstance = GetLazyInstance<IResourcesProvider>();

            // The static constructor runs before any static member is used, so a later assignment
            // to UseSingletons is never overwritten here.
            UseSingletons = true;
        }


        private static Lazy<T> GetLazyInstance<T>() where T : class
        {
            // ExecutionAndPublication lets only one thread run Mvx.Resolve; if it throws, Lazy
            // caches that exception, so the service must be registered before the first read or
            // every later read fails.
            return new Lazy<T>(Mvx.Resolve<T>, LazyThreadSafetyMode.ExecutionAndPublication);
        }


        public static IMessageDialogService MessageDialog
        {
            get
            {
                if (!UseSingletons)
                {
                    return Mvx.Resolve<IMessageDialogService>();
                }

                return MessageDialogInstance.Value;
            }
        }

        public static IExceptionHandler ExceptionHandler
        {
            get
            {
                if (!UseSingletons)
                {
                    return Mvx.Resolve<IExceptionHandler>();
                }

                return ExceptionHandlerInstance.Value;
            }
        }

        public static ISettingsProvider Settings
        {
            get
            {
                if (!UseSingletons)
                {
                    return Mvx.Resolve<ISettingsProvider>();
                }

                return SettingsInstance.Value;
            }
        }

        public static ILoggingService Logger
        {
            get
            {
                if (!UseSingletons)
                {
                    return Mvx.Resolve<ILoggingService>();
                }

                return LoggerInstance.Value;
            }
        }

        public static IResourcesProvider Resources
        {
            get
            {
                if (!UseSingletons)
                {
                    return Mvx.Resolve<IResourcesProvider>();
                }

                return ResourceInstance.Value;
            }
        } 
    }
}
