using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using System.Security.Permissions;
using Cognex.VisionPro.MiroDor.Exceptions;
using Cognex.VisionPro.Implementation;
using System.Resources;

namespace Cognex.VisionPro.MiroDor.Implementation.Resources
{
    /// <summary>
    ///  Resource Keys for the resource strings used by the MiroDor tools.
    /// </summary>
    public class CogMiroDorResourceKeys
    {
	/// <summary>
	/// Carries no state; every key is a static field, so instances are never needed to look up a
	/// resource string.
	/// </summary>
	public CogMiroDorResourceKeys()
	{
	}

        /// <summary>
        ///  The key for the non-standard error message for this tool.
        /// </summary>
        public static string RkInternalToolError = "RkInternalToolError";

        /// <summary>
        ///  The key for the non-standard error message for this tool, which has the inner exception already written into it.
        /// </summary>
        public static string RkInternalToolErrorNoException_1 = "RkInternalToolErrorNoException_1";
    }
}
