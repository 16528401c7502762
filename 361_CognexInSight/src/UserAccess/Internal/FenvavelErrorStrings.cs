using System.Linq;
using System.Runtime.InteropServices;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// User Access Strings for FENVAVEL error messages
    /// </summary>
    [ComVisible(false)]
    public static class FenvavelErrorStrings
    {
        /// <summary>
        /// Converts error strings into more user-friendly strings
        /// </summary>
        /// <param name="errorMessage">The error message to attempt to translate</param>
        /// <param name="genericError">A generic error message</param>
        /// <returns>string containing the FENVAVEL error message</returns>
        public static string GetFenvavelErrorMessage(string errorMessage, string genericError)
        {
            int result;
            // A semicolon or a purely numeric message is taken as a coded directory-server error
            // and handed to the formatter; anything else is treated as free text. A null message
            // throws here.
            if (errorMessage.Any(c => c == ';') || int.TryParse(errorMessage, out result))
            {
                return FENVAVELExceptionFormatter.FormatMessage(errorMessage);
            }
            // The caller's generic text wins when given; only an empty or null one falls back to
            // the resource format wrapping the raw message.
            return string.IsNullOrEmpty(genericError) ? string.Format(Resources.InSight.FENVAVELGenericError, errorMessage) : genericError;
        }
    }
}
