/*
 * Event arguments holding an error message and a numeric code, both fixed at construction; the
 * constructor overwrites the field initializer, so Message returns whatever was passed, null
 * included.
 */
namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public class CogIOStreamErrorEventArgs : System.EventArgs
    {
        private string _message = "";
        private int _errorCode;

        public CogIOStreamErrorEventArgs(string message, int errorCode)
        {
            _message = message;
            _errorCode = errorCode;
        }

        public string Message { get { return _message; } }
        public int ErrorCode { get { return _errorCode; } }
    }
}
