/*
 * Rendering path of the display: software drawing or DirectDraw, internal to the assembly.
 */
namespace Cognex.InSight.Controls.Display
{
	enum SolmetorDisplayDrawingMode
	{
		Software,
		DirectDraw,
	}
}
