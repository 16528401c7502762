namespace Cognex.Telvaren.Services
{
    /// <summary>
    /// Only Allow and ManualRestartRequired let an update go ahead; every later value is a
    /// rejection reason.
    /// </summary>
    public enum FirmwareUpdateValidType
    {
        /// <summary>
        /// The firmware update image is valid and it's okay to allow the update to proceed
        /// </summary>
        Allow = 0,
                
        /// <summary>
        /// The firmware update image is valid, but it will require a restart to complete.
        /// </summary>
        ManualRestartRequired,
        
        /// <summary>
		/// Identified the firmware image as invalid, since it is not the expected version of software.
        /// </summary>
		InvalidProduct,
		
        /// <summary>
        /// Indicates that the firmware image is corrupt
        /// </summary>
        InvalidFUP,
        
        /// <summary>
        /// The firmware update was for a global component, and the diagnostics run subsequent to the update found errors.
        /// </summary>
        InvalidSystem,

        /// <summary>
        /// The firmware update image that we're checking has a version string that differs from the software we're checking
        /// against and has been determined to be an invalid version.
        /// </summary>
        IncompatibleVersion,

        /// <summary>
        /// The firmware update image that we're checking has a model that differs from the software that we're checking against.
        /// </summary>
        IncompatibleModel,

        /// <summary>
        /// CheckForInvalidFiles library method determined that the current installation or the image update contains inappropriate files.
        /// </summary>
        InvalidFiles
    }
}
