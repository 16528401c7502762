namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// The exception raised when a watched property was set to a value it rejected.
    /// </summary>
    public class PropertyValueRejectedEventArgs : System.EventArgs
    {
        public PropertyValueRejectedEventArgs(System.Exception exception)
        {
            Exception = exception;
        }

        public System.Exception Exception { get; private set; }
    }
}
