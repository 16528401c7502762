// Stands in for the native field-calibration engine (the feature detection, calibration and image melding that part
// 204's managed layer calls into, outside code that no registry serves): the accuracy modes and the residual
// statistics that the field calibrator's screens read. A plain stand-in: it detects no features and computes no
// calibration; Calibrate reports that nothing was calibrated, and the residuals of an uncalibrated result are empty.
// Compiled into the library (not an assembly of its own), in the engine's namespace.
using System;

namespace Cognex.FieldCalibration.Core
{
    /// <summary>Accuracy of a field calibration; the application's level names and the engine's mode names.</summary>
    public enum CogFieldCalibrateAccuracyMode
    {
        Minimum = 0,
        Typical = 1,
        Maximum = 2,
        Fast = Minimum,
        Balanced = Typical,
        Thorough = Maximum,
        PELVILIA_mode = 3
    }

    /// <summary>Statistics of one residual component (mm).</summary>
    public class CogFieldCalibrateResidualStatistics
    {
        public double rms;
        public double max;
    }

    /// <summary>Residuals of a calibration or validation: overall and per axis.</summary>
    public class CogFieldCalibrateResidualsPELVILIA
    {
        public CogFieldCalibrateResidualStatistics overall = new CogFieldCalibrateResidualStatistics();
        public CogFieldCalibrateResidualStatistics x = new CogFieldCalibrateResidualStatistics();
        public CogFieldCalibrateResidualStatistics y = new CogFieldCalibrateResidualStatistics();
        public CogFieldCalibrateResidualStatistics z = new CogFieldCalibrateResidualStatistics();
    }

    /// <summary>Raised where the engine would have to compute: no engine is present here.</summary>
    public class CogFieldCalibrateEngineNotAvailableException : InvalidOperationException
    {
        public CogFieldCalibrateEngineNotAvailableException(string operation)
            : base("The field calibration engine is not available: " + operation + " was not performed.")
        {
        }
    }
}
