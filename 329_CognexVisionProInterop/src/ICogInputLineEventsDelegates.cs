/*
 * Managed handler types that match the two input-line events, each taking the same int Overlap;
 * ComVisible(false) keeps them out of the COM type library.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop
{
	#pragma warning disable 1591

    [ComVisible(false)]
	public delegate void ICogInputLineEvents_HighToLowEventHandler([In] int Overlap);
    [ComVisible(false)]
	public delegate void ICogInputLineEvents_LowToHighEventHandler([In] int Overlap);

	#pragma warning restore 1591
}
