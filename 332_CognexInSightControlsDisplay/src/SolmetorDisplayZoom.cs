/*
 * COM-visible display zoom modes: none, fit, fill, or custom.
 */
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Display
{
    [ComVisible(true)]
    [Guid("A54D3FBE-6A3B-4CD6-9231-B47A4A072730")]
    public enum SolmetorDisplayZoom
	{
		None,
		Fit,
		Fill,
		Custom,
	}
}
