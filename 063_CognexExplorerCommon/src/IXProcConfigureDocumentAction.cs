namespace Cognex.Explorer.Common
{
    /// <summary>
    /// Defines an operation to be executed out-of-process and displayed in an image displayed inside the Vision Studio concrete adapter service
    /// </summary>
    public interface IXProcConfigureDocumentAction : ITargetAction
    {
        /// <summary>
        /// An implementation of IEntryPoint
        /// </summary>
        string EntryPoint { get;  }

        /// <summary>
        /// True if this action should be launched in a 32 bit process.
        /// </summary>
        bool Is32Bit { get; }
        
        // this is needed to start the control process with the proper image
        string ConfigurationId { get; } // used with getting content to display

        /// <summary>
        /// The background document name used to derive which adapter will be invoked for use with image configuration control
        /// This is used to associate the .adapter file with the image so that the appropriate control is started in the Explorer host process.
        /// </summary>
        string DocumentName { get; }
    }
}
