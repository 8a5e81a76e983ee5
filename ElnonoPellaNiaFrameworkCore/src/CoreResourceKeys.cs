/*
 * Holds the shared catalogue of error-message resource keys, one static ResourceKey per case,
 * grouped by area: authentication, communication, certificate, configuration, data, validation and
 * purchase. Every key sets the WinRT and Touch paths to the same string, "CoreErrorMessages/"
 * followed by the group and case, so both platforms need a matching entry under that same name.
 * The keys are read, not created, by callers. AppException uses ErrorMessages_UnknownError as its
 * fallback when a specific key yields no text. Static initializers run in textual order before
 * first use; since no key refers to another, reordering them has no effect.
 */
using Elnono.PellaNia.Framework.Core.Provider;

namespace Elnono.PellaNia.Framework.Core
{
    public static class CoreResourceKeys
    {
        #region Error Messages

        /// <summary>
        /// This is the fallback key that AppException.GetUserMessage tries when a specific key
        /// resolves to null or empty text. If it too is missing on a platform, users get the
        /// hard-coded German or English sentence instead.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_UnknownError = new ResourceKey
        {
            WinRT = "CoreErrorMessages/UnknownError",
            Touch = "CoreErrorMessages/UnknownError"
        };

        #region Authentication

        /// <summary>
        /// Authentication cases follow the Group_Case naming, so the resource entry for this key
        /// must be called "Authentication_InsufficientRights" inside the CoreErrorMessages section
        /// on both platforms.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Authentication_InsufficientRights = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Authentication_InsufficientRights",
            Touch = "CoreErrorMessages/Authentication_InsufficientRights"
        };

        public static readonly ResourceKey ErrorMessages_Authentication_MissingCredentials = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Authentication_MissingCredentials",
            Touch = "CoreErrorMessages/Authentication_MissingCredentials"
        };

        /// <summary>
        /// Separate from MissingCredentials so that a proxy login failure can show its own message
        /// rather than the general one.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Authentication_MissingProxyCredentials = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Authentication_MissingProxyCredentials",
            Touch = "CoreErrorMessages/Authentication_MissingProxyCredentials"
        };

        public static readonly ResourceKey ErrorMessages_Authentication_ForbiddenRequest = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Authentication_ForbiddenRequest",
            Touch = "CoreErrorMessages/Authentication_ForbiddenRequest"
        };

        /// <summary>
        /// The Unknown key closes the authentication group and serves as its catch-all when no more
        /// specific case fits.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Authentication_Unknown = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Authentication_Unknown",
            Touch = "CoreErrorMessages/Authentication_Unknown"
        };

        #endregion

        #region Communication

        /// <summary>
        /// Communication keys describe transport failures. Only WinRT and Touch are set, so a path
        /// change must be made on both properties or the platforms will look up different entries.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Communication_NoConnectionAvailable = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Communication_NoConnectionAvailable",
            Touch = "CoreErrorMessages/Communication_NoConnectionAvailable"
        };

        public static readonly ResourceKey ErrorMessages_Communication_ServiceNotAvailable = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Communication_ServiceNotAvailable",
            Touch = "CoreErrorMessages/Communication_ServiceNotAvailable"
        };

        public static readonly ResourceKey ErrorMessages_Communication_UnexpectedAnswerFromService = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Communication_UnexpectedAnswerFromService",
            Touch = "CoreErrorMessages/Communication_UnexpectedAnswerFromService"
        };

        public static readonly ResourceKey ErrorMessages_Communication_Conflict = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Communication_Conflict",
            Touch = "CoreErrorMessages/Communication_Conflict"
        };

        /// <summary>
        /// Timeout has its own entry, so a timed-out call can show text distinct from a general
        /// network issue.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Communication_Timeout = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Communication_Timeout",
            Touch = "CoreErrorMessages/Communication_Timeout"
        };

        /// <summary>
        /// Catch-all for the communication group.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Communication_Unknown = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Communication_Unknown",
            Touch = "CoreErrorMessages/Communication_Unknown"
        };

        /// <summary>
        /// NetworkIssue is declared after the group's Unknown key, so position in this list does
        /// not mark which key is the catch-all; only the name does.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Communication_NetworkIssue = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Communication_NetworkIssue",
            Touch = "CoreErrorMessages/Communication_NetworkIssue"
        };

        #endregion

        #region Certificate

        /// <summary>
        /// Certificate keys share the same path scheme; a misspelled path simply finds no text and
        /// triggers AppException's fallback rather than failing loudly.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Certificate_NotFound = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Certificate_NotFound",
            Touch = "CoreErrorMessages/Certificate_NotFound"
        };

        public static readonly ResourceKey ErrorMessages_Certificate_UnableToImport = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Certificate_UnableToImport",
            Touch = "CoreErrorMessages/Certificate_UnableToImport"
        };


        /// <summary>
        /// Catch-all for the certificate group.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Certificate_Unknown = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Certificate_Unknown",
            Touch = "CoreErrorMessages/Certificate_Unknown"
        };

        #endregion

        #region Configuration

        /// <summary>
        /// Configuration keys cover settings the user or app supplies, kept apart from the
        /// authentication keys even where credentials are involved.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Configuration_CredentialsNotValid = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Configuration_CredentialsNotValid",
            Touch = "CoreErrorMessages/Configuration_CredentialsNotValid"
        };

        /// <summary>
        /// Distinct from CredentialsNotValid so a failure with preset credentials can be told apart
        /// from one with user-entered ones.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Configuration_DefaultCredentialsNotValid = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Configuration_DefaultCredentialsNotValid",
            Touch = "CoreErrorMessages/Configuration_DefaultCredentialsNotValid"
        };

        public static readonly ResourceKey ErrorMessages_Configuration_InvalidProxy = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Configuration_InvalidProxy",
            Touch = "CoreErrorMessages/Configuration_InvalidProxy"
        };

        /// <summary>
        /// Invalid service address, paired with InvalidProxy above for the two connection settings.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Configuration_InvalidServiceUrl = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Configuration_InvalidServiceUrl",
            Touch = "CoreErrorMessages/Configuration_InvalidServiceUrl"
        };

        /// <summary>
        /// Catch-all for the configuration group.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Configuration_Unknown = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Configuration_Unknown",
            Touch = "CoreErrorMessages/Configuration_Unknown"
        };

        #endregion

        #region Data

        /// <summary>
        /// The data group has no Unknown key, so a caller needing a generic data message must use
        /// ErrorMessages_UnknownError.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Data_DataIsExpired = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Data_DataIsExpired",
            Touch = "CoreErrorMessages/Data_DataIsExpired"
        };

        /// <summary>
        /// Same path scheme as the rest: the resource name equals the field name without the
        /// ErrorMessages_ prefix.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Data_DataNotFound = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Data_DataNotFound",
            Touch = "CoreErrorMessages/Data_DataNotFound"
        };

        #endregion

        #region Validation

        /// <summary>
        /// Validation keys hold no field name or limit of their own; any such detail must come from
        /// the resource text or the caller.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Validation_IsRequired = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Validation_IsRequired",
            Touch = "CoreErrorMessages/Validation_IsRequired"
        };

        public static readonly ResourceKey ErrorMessages_Validation_TooLong = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Validation_TooLong",
            Touch = "CoreErrorMessages/Validation_TooLong"
        };


        /// <summary>
        /// Counterpart of TooLong; both are plain keys, so the two messages can only differ through
        /// their resource text.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Validation_TooShort = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Validation_TooShort",
            Touch = "CoreErrorMessages/Validation_TooShort"
        };

        /// <summary>
        /// Catch-all for the validation group.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Validation_Unknown = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Validation_Unknown",
            Touch = "CoreErrorMessages/Validation_Unknown"
        };

        #endregion

        #region Purchase

        /// <summary>
        /// Purchase keys are the only group to use a _Common entry instead of _Unknown.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Purchase_ProductNotFound = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Purchase_ProductNotFound",
            Touch = "CoreErrorMessages/Purchase_ProductNotFound"
        };

        /// <summary>
        /// General purchase failure, used where ProductNotFound does not apply.
        /// </summary>
        public static readonly ResourceKey ErrorMessages_Purchase_Common = new ResourceKey
        {
            WinRT = "CoreErrorMessages/Purchase_Common",
            Touch = "CoreErrorMessages/Purchase_Common"
        };

        #endregion

        #endregion
    }
}
