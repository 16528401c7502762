/*
 * Base contract for the setup, pose and results step views: a step label and disposal.
 */
namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
	public interface ICalibrateGridControlView
	{
        string Step { get; set; }
        void Dispose();
	}
}
