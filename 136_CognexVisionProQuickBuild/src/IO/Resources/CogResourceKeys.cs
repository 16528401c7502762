#region Using directives

#endregion

namespace Cognex.VisionPro.QuickBuild.IO.Resources
{
#pragma warning disable 1591

    /// <summary>
    /// Holds no instance state, only public const string fields. Because C# copies const values
    /// into each referencing assembly at build time, editing a literal here takes effect elsewhere
    /// only after those assemblies are rebuilt. Renaming a field but keeping its literal leaves the
    /// runtime key unchanged.
    /// </summary>
    public class CogResourceKeys
    {
        // CogIO resources
        public const string RkHelpFile = "RkHelpFile";
        /// <summary>
        /// Each literal repeats its field name character for character, trailing spaces in the
        /// source included only outside the quotes. A maintainer adding a key should keep that
        /// pattern, so the field and the string it carries read the same.
        /// </summary>
        public const string RkUnableToChangeIOConfig  = "RkUnableToChangeIOConfig";
        public const string RkAlreadyExists  = "RkAlreadyExists";
        public const string RkInvalidSetting = "RkInvalidSetting";
        public const string RkCannotChangeToUndefined = "RkCannotChangeToUndefined";
        public const string RkCannotChangeIOConfig = "RkCannotChangeIOConfig";
        public const string RkDoesNotMatchConfig = "RkDoesNotMatchConfig";
        /// <summary>
        /// These two numbered keys are distinct strings from RkInvalidSetting above. A caller
        /// choosing between them selects a different entry, not a variant of the same one.
        /// </summary>
        public const string Rk8504InvalidSetting = "Rk8504InvalidSetting";
        public const string Rk8600InvalidSetting = "Rk8600InvalidSetting";

        // MCB specific
        public const string RkMCBIndexRange = "RkMCBIndexRange";
        /// <summary>
        /// The MCB keys share the RkMCB prefix, so each is a separate string from its general
        /// counterpart. For example, RkMCBAlreadyExists differs from RkAlreadyExists, and the two
        /// resolve independently.
        /// </summary>
        public const string RkMCBAlreadyExists = "RkMCBAlreadyExists";
        public const string RkMCBPulseWidthRange = "RkMCBPulseWidthRange";
        public const string RkMCBOpenFailed = "RkMCBOpenFailed";
        public const string RkMCBDeviceOpenWrite = "RkMCBDeviceOpenWrite";
        public const string RkMCBWriteError = "RkMCBWriteError";
        public const string RkMCBDeviceOpenSetValue = "RkMCBDeviceOpenSetValue";
        public const string RkMCBSetValueError = "RkMCBSetValueError";
        public const string RkMCBDeviceOpenGetValue = "RkMCBDeviceOpenGetValue";
        public const string RkMCBCannotSetValue = "RkMCBCannotSetValue";
        public const string RkMCBCannotGetValue = "RkMCBCannotGetValue";
        public const string RkMCBGetValueError = "RkMCBGetValueError";
        public const string RkMCBFaileReadInputLine = "RkMCBFaileReadInputLine";
        public const string RkMCBDeviceOpenWriteSyncPulse = "RkMCBDeviceOpenWriteSyncPulse";
        /// <summary>
        /// The suffixes 1 and 2 make two separate keys. Nothing in this class ties them together,
        /// so any pairing of the two messages is up to the caller.
        /// </summary>
        public const string RkMCBSetWriteSyncPulseError1 = "RkMCBSetWriteSyncPulseError1";
        public const string RkMCBSetWriteSyncPulseError2 = "RkMCBSetWriteSyncPulseError2";
        public const string RkMCBDeviceOpenHeartbeatError = "RkMCBDeviceOpenHeartbeatError";
        public const string RkMCBHeartbeatActive = "RkMCBHeartbeatActive";
        public const string RkMCBLineParamCk = "RkMCBLineParamCk";
        public const string RkMCBLineOutputCk = "RkMCBLineOutputCk";
        /// <summary>
        /// Like the pair above, these differ only by a trailing digit and remain independent keys.
        /// </summary>
        public const string RkMCBCannotOutLine1 = "RkMCBCannotOutLine1";
        public const string RkMCBCannotOutLine2 = "RkMCBCannotOutLine2";
        public const string RkMCBHWUpdateError  = "RkMCBHWUpdateError";
        /// <summary>
        /// The Min and Max keys are separate strings. A range check that reports either bound needs
        /// both entries to exist wherever the keys are resolved.
        /// </summary>
        public const string RkMCBLineIndexMin = "RkMCBLineIndexMin";
        public const string RkMCBLineIndexMax = "RkMCBLineIndexMax";
        public const string RkMCBPortUnrec = "RkMCBPortUnrec";
        public const string RkMCBiPortOutOfRange = "RkMCBiPortOutOfRange";
        public const string RkMCBSectionError = "RkMCBSectionError";
        public const string RkMCBCreateBoardNumError = "RkMCBCreateBoardNumError";
        public const string RkMCBHeartbeatRangeError = "RkMCBHeartbeatRangeError";

        // CogIO internal resources
        public const string RkInvalidDeviceTypeName = "RkInvalidDeviceTypeName";
        /// <summary>
        /// These keys are declared public like the rest, even though the group comment above calls
        /// them internal. Visibility here is the same for every constant.
        /// </summary>
        public const string RkDeviceTypeFromDeviceName = "RkDeviceTypeFromDeviceName";
        public const string RkAddDiscreteDeviceAlreadyExists = "RkAddDiscreteDeviceAlreadyExists";
        public const string RkAddDiscreteDeviceInvalid = "RkAddDiscreteDeviceInvalid";
        /// <summary>
        /// The numbered pair is two distinct keys, parallel to the numbered MCB pairs.
        /// </summary>
        public const string RkDeviceDoesNotExist1 = "RkDeviceDoesNotExist1";
        public const string RkDeviceDoesNotExist2 = "RkDeviceDoesNotExist2";
        public const string RkInvalidDeviceName = "RkInvalidDeviceName";
        public const string RkDeviceNameEmpty = "RkDeviceNameEmpty";
        public const string RkDeviceIndex0 = "RkDeviceIndex0";
        public const string RkIsNotBiLine = "RkIsNotBiLine";
        public const string RkIsNotConfigured = "RkIsNotConfigured";
        /// <summary>
        /// These are separate lower-bound and upper-bound keys for pulse width, distinct from
        /// RkMCBPulseWidthRange in the MCB group.
        /// </summary>
        public const string RkPulseWidthMin = "RkPulseWidthMin";
        public const string RkPulseWidthMax = "RkPulseWidthMax";
        public const string RkMissingFrameGrabber = "RkMissingFrameGrabber";
        public const string RkIsNotDistinguished = "RkIsNotDistinguished";
        public const string RkDoesNotPresentFrameGrabber = "RkDoesNotPresentFrameGrabber";
        public const string RkIsNotConfigAsInput = "RkIsNotConfigAsInput";
        public const string RkIsNotConfigAsOutput = "RkIsNotConfigAsOutput";
        public const string RkLineIsNotEnabled = "RkLineIsNotEnabled";
        public const string RkDeviceIsAlreadyOpen = "RkDeviceIsAlreadyOpen";
        public const string RkDeviceIsNotAvailable = "RkDeviceIsNotAvailable";
        public const string RkDeviceIsNotOpen = "RkDeviceIsNotOpen";
        public const string RkOutputLineIsNotFound = "RkOutputLineIsNotFound";
        public const string RkLineNumberMin = "RkLineNumberMin";        
        public const string RkEmptyProperty = "RkEmptyProperty";  
        public const string RkIndexIsOutOfRange = "RkIndexIsOutOfRange";  
        public const string RkElementAlreadyExists = "RkElementAlreadyExists";
        public const string RkNotContainElement = "RkNotContainElement";
        public const string RkFoundIllegalDevice = "RkFoundIllegalDevice";
        public const string RkFoundInvalidDeviceIndex = "RkFoundInvalidDeviceIndex";
        public const string RkInvalidBoardNumber = "RkInvalidBoardNumber";
        public const string RkCogIOInfoIndexExists = "RkCogIOInfoIndexExists";
        public const string RkCannotFindCogIODiscreteInfo = "RkCannotFindCogIODiscreteInfo";
        public const string RkInvalidPortNumber = "RkInvalidPortNumber";
        public const string RkInvalidDeviceInfo = "RkInvalidDeviceInfo";
        public const string RkInvalidLineNumber = "RkInvalidLineNumber";

        /// <summary>
        /// These keys end in "Exception" but are plain strings, not types. They name message
        /// entries only, and removing one breaks no type reference.
        /// </summary>
        public const string RkCogIOUnmatchedIndexException = "RkCogIOUnmatchedIndexException";
        public const string RkCogIOIllegalChangeException = "RkCogIOIllegalChangeException";
        public const string RkCogIOUndefinedIOConfigurationException = "RkCogIOUndefinedIOConfigurationException";
        public const string RkCogIOOpenFailureException = "RkCogIOOpenFailureException";
        public const string RkCogIOCloseFailureException = "RkCogIOCloseFailureException";
        public const string RkCogIOMissingFrameGrabberException = "RkCogIOMissingFrameGrabberException";
        public const string RkCogIOInvalidFrameGrabberTypeException = "RkCogIOInvalidFrameGrabberTypeException";
        public const string RkCogIOInvalidLineTypeException = "RkCogIOInvalidLineTypeException";
        public const string RkCogIOWriteFailureException = "RkCogIOWriteFailureException";
        public const string RkCogIOHeartbeatAlreadyRunningException = "RkCogIOHeartbeatAlreadyRunningException";
        public const string RkCogIOHeartbeatNotRunningException = "RkCogIOHeartbeatNotRunningException";


        /// <summary>
        /// This is the only key in its group. It stands between the CogIO exception keys and the
        /// TCP keys with no group comment of its own.
        /// </summary>
        public const string RkIOHandlerStreamQueueOverflow = "RkIOHandlerStreamQueueOverflow";

        /// <summary>
        /// The TCP keys carry an RkTCP prefix. RkTCPDeviceNotOpen, RkTCPDeviceIsNotOpen and
        /// RkDeviceIsNotOpen are three different strings, so a caller must pick the exact one whose
        /// entry it means to resolve.
        /// </summary>
        public const string RkTCPFailedClose = "RkTCPFailedClose";
        public const string RkTCPNoClients = "RkTCPNoClients";
        public const string RkTCPIllegalTimeout  = "RkTCPIllegalTimeout";
        public const string RkTCPIllegalHostChange = "RkTCPIllegalHostChange";
        public const string RkTCPIllegalPortNumberChange = "RkTCPIllegalPortNumberChange";
        public const string RkTCPIllegalPortNumber = "RkTCPIllegalPortNumber" ;
        public const string RkTCPIllegalMaxPortNumber = "RkTCPIllegalMaxPortNumber";
        public const string RkTCPOpenFailure  = "RkTCPOpenFailure";
        public const string RkTCPDeviceNotOpen = "RkTCPDeviceNotOpen";
        public const string RkTCPDeviceIsNotOpen = "RkTCPDeviceIsNotOpen";
        public const string RkTCPFailedToCreateSocket = "RkTCPFailedToCreateSocket";
        public const string RkTCPClientErrorMessage = "RkTCPClientErrorMessage";
        public const string RkTCPServerErrorMessage = "RkTCPServerErrorMessage";
        /// <summary>
        /// This is the last constant in the class. New keys added after it still need a literal
        /// that matches the field name to keep the pattern used throughout.
        /// </summary>
        public const string RkTCPFailedToConnect = "RkTCPFailedToConnect";

    } // end of class CogResourceKeys
#pragma warning restore 1591

} // end of namespace Cognex.VisionPro.QuickBuild.IO.Resources
