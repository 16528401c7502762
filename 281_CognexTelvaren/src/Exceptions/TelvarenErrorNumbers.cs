namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// Error codes reported by Telvaren exceptions.
    /// </summary>
    public enum TelvarenErrorNumbers {
        /// <summary>
        /// Communication error occurred while connected to the camera.
        /// </summary>
        CommunicationException = unchecked((int)0x80040000),

        /// <summary>
        /// The username or password were invalid.
        /// </summary>
        InvalidLogonException = unchecked((int)0x80040001),

        /// <summary>
        /// A camera file was not found.
        /// </summary>
        FileNotFoundException = unchecked((int)0x80040006),

        /// <summary>
        /// Failed to open, read, or write a camera file.
        /// </summary>
        FileOperationFailedException = unchecked((int)0x80040007),

        /// <summary>
        /// Communication error occurred while connected to the camera.
        /// </summary>
        NotConnectedException = unchecked((int)0x80040008),

        /// <summary>
        /// Address could not be parsed because its contents are invalid.
        /// </summary>
        InvalidAddressException = unchecked((int)0x80041000),

        /// <summary>
        /// An error occurred while serializing/deserializing the Telvaren camera parameters file.
        /// </summary>
        SerializationTypeException = unchecked((int)0x80041001),

        /// <summary>
        /// An error occurred while loading one the Telvaren camera parameters file.
        /// </summary>
        ConfigurationException = unchecked((int)0x80041002),

        /// <summary>
        /// An error occurred while processing the command
        /// </summary>
        CommandFailedException = unchecked((int)0x80041003),

        /// <summary>
        /// The camera doesn't support the requested service.
        /// </summary>
        ServiceNotSupportedException = unchecked((int)0x80041004),

        /// <summary>
        /// A camera system could not be created because the camera return an invalid name; 
        /// </summary>
        SystemNotRecognizedException = unchecked((int)0x80041005),

        /// <summary>
        /// Target drive of a operation was not found or was not a USB pen drive.
        /// </summary>
        USBDriveNotFoundException = unchecked((int)0x80041006),

        /// <summary>
        /// Indicates that a user exceeded the number of allowed connections.
        /// </summary>
        LimitExceededException = unchecked((int)0x80041007)
    }
}
