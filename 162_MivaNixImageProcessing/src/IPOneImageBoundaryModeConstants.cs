using Cognex.Rbbt;
using MivaNix.Meta;
using MivaNix.Implementation;
using MivaNix.ImageProcessing.Implementation;

namespace MivaNix.ImageProcessing
{
	// Summary:
	//     Specifies the value of the outside border.  This value will be used to display
	//     borders outside the image.
	public enum IPOneImageBoundaryModeConstants
	{
		/// <summary>
		/// Starts at 1, so Reflected is 2. A default 0 is not a named member.
		/// </summary>
		Clipped = 1,
		Reflected
	}
}
