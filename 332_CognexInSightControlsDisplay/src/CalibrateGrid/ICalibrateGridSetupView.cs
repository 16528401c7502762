/*
 * Contract for the setup step view. Initialize wires it to the controller that gets its change
 * callbacks. The controller reads and writes grid spacing, type and unit index, pose count and
 * location mode, the lens distortion model, notes and movement flags, and supplies unit names
 * through ShowUnits. EditorBrowsable(Never) keeps this interface out of editor completion lists.
 */
using System.ComponentModel;
using Cognex.InSight.Internal;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ICalibrateGridSetupView : ICalibrateGridControlView
    {
        double GridSpacing { get; set; }
        bool GridUnitsEnabled { get; set; }
        SolmetorCalibrateGridType GridType { get; set; }
        int GridUnitIndex { get; set; }
        int NumberOfPoses { get; set; }
        bool MovementEnabled { get; set; }
        bool PoseLocationAutomatic { get; set; }
        SolmetorCalibrateDistortionModel LensDistortionModel { get; set; }
        string Notes { get; set; }
        /// <summary>
        /// A combination of SolmetorPoseLocationMovementFlags values.
        /// </summary>
        SolmetorPoseLocationMovementFlags PoseLocationMovementFlags { get; set; }
        void Initialize(ICalibrateGridSetupController controller);

        void ShowUnits(string[] units);
    }
}
