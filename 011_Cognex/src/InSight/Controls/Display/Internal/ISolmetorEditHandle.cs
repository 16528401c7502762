/*
 * A handle paints itself, hit-tests a mouse location, reports its own location in image
 * coordinates and picks a cursor. Adjust receives the mouse location where the drag began as well
 * as the current one, so each call can measure from the start point.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    [global::CoverageExclude]
	internal interface ISolmetorEditHandle
	{
		void Paint(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context);

		void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context);

		bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context);

		System.Windows.Forms.Cursor GetMouseCursor(ISolmetorDisplayContext context);

		SolmetorImageLocation GetLocation(ISolmetorDisplayContext context);

		void MouseAdjustStart();

		void MouseAdjustStop();

		string CurrentAdjustmentString { get; }

		Cognex.InSight.Graphic.SolmetorEditFlags KeyboardEditMode { get; }
	}
}
