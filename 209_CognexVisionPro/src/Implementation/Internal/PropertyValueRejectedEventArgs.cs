namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// Encapsulates the information in the exception that is raised when setting a property to an invalid value.
    /// </summary>
    public class PropertyValueRejectedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructs a new instance of the class containing the specified exception.
        /// </summary>
        public PropertyValueRejectedEventArgs(System.Exception exception)
        {
            // Stored as given. A null exception is accepted and returned unchanged by Exception
            // and by the public field.
            mException = exception;
        }
        /// <summary>
        /// Gets the exception that was raised.
        /// </summary>
        public System.Exception Exception
        {
            get
            {
                return mException;
            }
        }
        /// <summary>
        /// Stores the exception being thrown.
        /// </summary>
        public readonly System.Exception mException;
    }
}
