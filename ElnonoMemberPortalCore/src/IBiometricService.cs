namespace Elnono.MemberPortal.Core
{
    /// <summary>
    /// Allows to communicate with the biometric device.
    /// </summary>
    public interface IBiometricService
    {
        /// <summary>
        /// Enabled and available are separate flags; callers check both before offering biometric
        /// sign-in.
        /// </summary>
        bool IsBiometricDeviceEnabled { get; }
        bool IsBiometricDeviceAvailable { get; }

        void EnableBiomentricLogin();

        void RemoveBiomentricLogin();

        void ShowBiomentricLogin();
    }
}
