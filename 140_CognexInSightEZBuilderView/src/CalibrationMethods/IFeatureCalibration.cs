/*
 * Commands and settings for a feature-based calibration: feature selection per axis, auto-extract,
 * OK and cancel handlers, orientation, units, X and Y dimensions, an active flag and a Disposed
 * event.
 */
using System;
using Cognex.InSight.Controls.Display.Internal;
using DisplayEasyBldr = Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public interface IFeatureCalibration
    {
        // commands
        void SelectFeatures(bool yaxis);
        void OnAutoExtractChanged();
        void OnOk();
        void OnCancel();

        // updated status
        // just in case control gets updated
        bool ClassicOrientation { get; set; }
        DisplayEasyBldr.CalibrationUnits Units { get; set; }
        double Dimension { get; set; }
        double YDimension { get; set; }

        void OnCalibrate();

        bool Active { get; set; }

        // Raised when target goes away
        event EventHandler Disposed;
    }
}
