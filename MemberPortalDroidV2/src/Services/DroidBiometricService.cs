/*
 * Implements the biometric service as a stub on Android: both flags report false, and the enable,
 * remove and show calls do nothing.
 */
namespace MemberPortal.Droid.V2.Services
{
    using Elnono.MemberPortal.Core;

    public class DroidBiometricService : IBiometricService
    {
        public bool IsBiometricDeviceEnabled => false;

        public bool IsBiometricDeviceAvailable => false;

        public void EnableBiomentricLogin()
        {
        }

        public void RemoveBiomentricLogin()
        {
        }

        public void ShowBiomentricLogin()
        {
        }
    }
}
