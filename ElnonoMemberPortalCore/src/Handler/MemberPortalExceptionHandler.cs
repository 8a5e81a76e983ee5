/*
 * Passes app exceptions to the framework handler, except authentication failures. Those wipe any
 * PIN login held by IPinService and show a message chosen by whether a PIN existed.
 */
using System;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Elnono.PellaNia.Framework.Core.ErrorHandling;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Services;
using Elnono.PellaNia.Framework.Core;
using static Elnono.PellaNia.Framework.Core.Hudaf;

namespace Elnono.MemberPortal.Core.Handler
{
    public class MemberPortalExceptionHandler : BaseExceptionHandler
    {
        protected override async Task<bool> HandleAppExceptionsAsync(AppException exception)
        {
            Logger.LogMethod(this);

            if (!(exception is AuthenticationException))
            {
                return await base.HandleAppExceptionsAsync(exception);
            }

            var isPinAvailable = false;

            IPinService pinservice;
            // With no IPinService registered, isPinAvailable stays false. If reading the flag
            // throws, it also stays false; if only the removal throws, it keeps the value read.
            // Either way the error is only logged and the dialog is still shown.
            if (Mvx.TryResolve(out pinservice))
            {
                try
                {
                    // Read before RemoveCredentials, because clearing the credentials also resets
                    // IsPinAvailable to false.
                    isPinAvailable = pinservice.IsPinAvailable;
                    pinservice.RemoveCredentials();
                }
                catch (Exception ex)
                {
                    Logger.LogInformation("Unable to remove credentials: {0}", ex.Message);
                }
            }

            if (isPinAvailable)
            {
                await MessageDialog.ShowAsync(MemberPortalResourceKeys.ErrorMessages_Authentication_Failed_With_Pin);
            }
            else
            {
                await MessageDialog.ShowAsync(MemberPortalResourceKeys.ErrorMessages_Authentication_Failed);
            }

            // Returns true for every authentication exception, after the dialog has been awaited.
            return true;
        }

    }
}
