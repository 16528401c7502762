using Cognex.VisionPro.Interop;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// Defines the shared groups; Misc is 1 and the hidden Undefined is 0.
	/// </summary>
	public enum CogFAs_Global
	{
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		cogFA_Undefined,
		cogFA_Misc
	}
}
