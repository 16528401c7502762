using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    /// <summary>
    /// None calibration method will reset the current calibration and go
    /// back to pixel values only.
    /// </summary>
    public interface INoneCalibration
    {
        /// <summary>
        /// Orientation to use after the reset.
        /// </summary>
        bool ClassicOrientation { get; set; }
    }
}
