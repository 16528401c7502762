using System;
using System.Drawing;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Passive view of the calibration pane. ICalibrateController drives it.
    /// </summary>
    public interface ICalibrateControlView
    {
        // methods
        void UpdateGraph();
        void LoadCalibrationTypes(System.Collections.ArrayList types);
        void DisableAll();

        // "state" control
        bool Dirty { get; set; }
        bool Active { get; set; }
        // This property tells the view whether the active control automatically extracts or
        // requires a selected feature
        bool AutoExtract { get; set; }

        // interactive status
        string StatusMessage { get; set; }
        Color StatusColor { get; set; }
        CalibrationType Type { get; set; }
        CalibrationShape Shape { get; set; }
        CalibrationUnits Units { get; set; }
        double Dimension { get; set; }

        // constrained calibration status (e.g., not interactive)
        CalibrationType CalibratedType { get; set; }
        CalibrationShape CalibratedShape { get; set; }
        string CalibratedDimension { get; set; }
        string SelectPartText { get; set; }
        string Instructions { get; set; }
        // circle calibration data
        System.Drawing.Point CalibratedCircle { get; set; }
        int CalibratedRadius { get; set; }
        // line calibration data
        System.Drawing.Point CalibratedEdge1 { get; set; }
        System.Drawing.Point CalibratedEdge2 { get; set; }
        System.Drawing.Bitmap CalibratedImage { set; }

        //source image data
        int ImageHeight { get; set; }
        int ImageWidth { get; set; }

        // enabling/disabling controls
        bool TypeEnabled { get; set; }
        bool ShapeEnabled { get; set; }
        bool FindPartEnabled { get; set; }
        bool ClassicEnabled { get; set; }
        bool UnitsEnabled { get; set; }
        bool DimensionEnabled { get; set; }
        bool CalibrationEnabled { get; set; }

        // visible controls
        bool ClassicOrientation { get; set; }
        bool GraphEnabled { get; set; }
        bool OkCancelVisible { get; set; }

        /// <summary>
        /// Locks and unlocks the step while calibration is in progress.
        /// </summary>
        void LockStep();
        void UnlockStep();
    }

    // Defines the controller interface for the calibration view
    public interface ICalibrateController
    {
        /// <summary>
        /// This is called when the user clicks on "Select Part". 
        /// The controller disables all interactive controls and
        /// enables edit graphics on the filmstrip.
        /// </summary>
        void OnSelectPart();

        /// <summary>
        /// This is called when the user clicks on "Calibrate". 
        /// The controller uses the EasyBuilderSystem and filmstrip
        /// to create a new calibration.
        /// </summary>
        void OnCalibrate();

        /// <summary>
        /// This is called when the user changes the Active setting. 
        /// The controller uses the EasyBuilderSystem to change whether 
        /// the step is active.
        /// </summary>
        void OnActiveChanged();

        /// <summary>
        /// This is called when the user changes the type.  The controller
        /// applies the changes and adjusts the shape constraint accordingly
        /// </summary>
        void OnTypeChanged();

        /// <summary>
        /// This is called when the user changes the shape.  The controller
        /// applies the changes and if its a full chessboard, indicate that.
        /// </summary>
        void OnShapeChanged();

        /// <summary>
        /// This is called when the user changes the units
        /// </summary>
        void OnUnitChanged();

        /// <summary>
        /// This is called when the user changes the dimension
        /// </summary>
        void OnDimensionChanged();

        /// <summary>
        /// This is called from the EasyBuilder.  Under custom selection
        /// mode, the region in the image changed.
        /// </summary>
        void OnRegionChanged();
    }
}
