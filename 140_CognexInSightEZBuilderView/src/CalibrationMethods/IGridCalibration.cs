using System;
namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    /// <summary>
    /// Grid calibration. The edit graphics can be turned on or off, and a change is reported.
    /// </summary>
    public interface IGridCalibration
    {
        bool Active { get; set; }

        void OnCalibrate();

        // Raised when target goes away
        event EventHandler Disposed;

        // Indicates whether the image's edit graphics should be enabled or not.
        bool EditGraphicsEnabled { get; }
        event EventHandler EditGraphicsEnabledChanged;
    }
}
