using System;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary/>
    [Serializable]
    public class SolmetorCalibrationException : Exception
    {
        /// <summary/>
        public SolmetorCalibrationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary/>
        public SolmetorCalibrationException(string message)
            : base(message)
        {
        }

        /// <summary/>
        public SolmetorCalibrationException(): base(StringResources.GetString("CalibrateGrid.CalibrationFailed"))
        {
        }       
    }
    /// <summary/>
    public partial class SolmetorCalibrateGrid : IDisposable
    {
        /// <summary/>
        public struct NeighborInfo
        {
            /// <summary/>
            public short Index;
            /// <summary/>
            public short Distance;
            /// <summary/>
            public byte Angle;
        }

        /// <summary>
        /// This is the native calibrator handle that every engine call in this class is made on.
        /// </summary>
        unsafe cgrid_calibrator*    mCalibrator;
        double                      mImageOffsetX = 0;
        double                      mImageOffsetY = 0;

        static void ThrowExceptionIfFailed( int status )
        {
            // Any non-negative status counts as success, including positive values, and returns
            // without throwing. Only negative codes are treated as failures.
            if (status >= 0)
                return;

            // These codes have the top bit set, so as int they are negative and reach this switch
            // past the check above. The unchecked cast is needed because 0x80000C61 exceeds
            // int.MaxValue, and a checked constant conversion would not compile.
            const int kCgrcInvalidArg           = unchecked((int)0x80000C61);
            const int kCgrcModelFeatureNotFound = unchecked((int)0x80000C62);
            const int kCgrcUnsupportedGridType  = unchecked((int)0x80000C63);
            const int kCgrcInsufficientFeatures = unchecked((int)0x80000C64);
            const int kCgrcCalibrationFailed    = unchecked((int)0x80000C65);
            const int kCgrcFidNotFound          = unchecked((int)0x80000C66);
            const int kCgrcSpMarkNotFound       = unchecked((int)0x80000C67);
            const int kCgrcInaccurateCalibration= unchecked((int)0x80000C68);
            const int kCgrcMissingRequiredFeatures = unchecked((int)0x80000C69);

            // Codes for bad input (invalid argument, model feature not found, unsupported grid
            // type) become ArgumentException. The calibration failures become
            // SolmetorCalibrationException with a localized message.
            switch ( status )
            {
                // No message is passed here, so the framework's default ArgumentException text is
                // what the caller sees.
                case kCgrcInvalidArg:
                    throw new ArgumentException();

                case kCgrcModelFeatureNotFound:
                    throw new ArgumentException( StringResources.GetString("CalibrateGrid.FeatureNotFound") );

                case kCgrcUnsupportedGridType:
                    throw new ArgumentException( StringResources.GetString("CalibrateGrid.UnsupportedGridType") );

                case kCgrcInsufficientFeatures:
                    throw new SolmetorCalibrationException( StringResources.GetString("CalibrateGrid.InsufficientFeatures") );

                case kCgrcCalibrationFailed:
                    throw new SolmetorCalibrationException( StringResources.GetString("CalibrateGrid.CalibrationFailed") );

                case kCgrcFidNotFound:
                    throw new SolmetorCalibrationException( StringResources.GetString("CalibrateGrid.FiducialNotFound") );
                    
                case kCgrcSpMarkNotFound:
                    throw new SolmetorCalibrationException( StringResources.GetString("CalibrateGrid.SpacingMarkNotFound") );

                case kCgrcInaccurateCalibration:
                    throw new SolmetorCalibrationException( StringResources.GetString("CalibrateGrid.InaccurateCalibration"));
                    
                case kCgrcMissingRequiredFeatures:
                    throw new SolmetorCalibrationException( StringResources.GetString("CalibrateGrid.MissingRequiredFeatures"));

                // Any other negative code becomes a plain Exception whose message carries the
                // numeric status, so unlisted engine codes are still reported rather than ignored.
                default:
                    throw new Exception( global::Strings.CalibrateGrid.CalibrationFailedErrorCode(status) );
            }
        }

        /// <summary>adds the results of <see cref="FindFeatures"/> to the
        /// calibration workspace.</summary>
        /// <param name="poseNumber">zero-based index of current calibration
        /// pose</param>
        /// <exception cref="ArgumentException">if the requested poseNumber
        /// conflicts with the value of NumRotationPoses or
        /// NumTranslationPoses.</exception>
        public unsafe void AcceptFeatures( int poseNumber )
        {
            // This overload passes zero for x, y and angle. It behaves the same as the
            // four-argument overload called with 0, 0, 0, meaning no motion relative to the
            // initial pose.
            ThrowExceptionIfFailed( Module1.cgrid_calibrator_acceptFeatures( mCalibrator, poseNumber, 0, 0, 0 ) );
        }

        /// <summary>adds the results of <see cref="FindFeatures"/> to the
        /// calibration workspace.</summary>
        /// <param name="poseNumber">zero-based index of current calibration
        /// pose</param>
        /// <param name="poseX">the physical world x position of the feature
        /// relative to the initial pose.</param>
        /// <param name="poseY">the physical world y position of the feature
        /// relative to the initial pose.</param>
        /// <param name="poseAngle">the physical (rotational) angle of the
        /// feature relative to the initial pose.</param>
        /// <exception cref="ArgumentException">if the requested poseNumber
        /// conflicts with the value of NumRotationPoses or
        /// NumTranslationPoses.</exception>
        public unsafe void AcceptFeatures( int poseNumber, double poseX, double poseY, double poseAngle )
        {
            // The pose values go to the engine unchanged. Any negative status it returns is turned
            // into an exception, so a rejected pose never passes silently.
            ThrowExceptionIfFailed( Module1.cgrid_calibrator_acceptFeatures( mCalibrator, poseNumber, poseX, poseY, poseAngle ) );
        }

        /// <summary/>
        public void Dispose()
        {
            Dispose( true );
            // This stays after Dispose(true), so if cleanup throws, the object is still left
            // registered for finalization.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>Describes the motion of the grid relative to the vision
    /// system during calibration.</summary>
    [CLSCompliant( true )]
    [SuppressMessage("Microsoft.Usage", "CA2217:DoNotMarkEnumsWithFlags")]
    public enum SolmetorCalibrateGridMotion
    {
        /// <summary>rotation of the grid while moving it in two axes</summary>
        RotationAndTranslation = 0,
        /// <summary>the grid is only rotated for all calibration poses.  The
        /// grid is assumed to be in the center of the camera's field of view
        /// for all poses.</summary>
        RotationOnly = 1,
        /// <summary>the grid is only translated along one axis</summary>
        TranslationOnly1Axis = 2,
        /// <summary>the grid is only translated along two axes and is not
        /// rotated.</summary>
        TranslationOnly2Axes = 3,
        /// <summary/>
        Unknown = -1,
    }
    
    /// <summary>describes the type of calibration grid used for
    /// calibration.</summary>
    /// <remarks>RegularGridDot is assumed if FiducialNeighborhoodRadius is
    /// <c>0</c>, otherwise FiducialDotGrid if FiducialNeighborhoodRadius
    /// is positive.
    /// RegularCheckerboardGrid is assumed if FiducialNeighborhoodRadius
    /// is <c>0</c>, otherwise FiducialCheckerboardGrid if
    /// FiducialNeighborhoodRadius is positive.
    /// Use this enumeration to specify a calibration grid that can't be
    /// automatically determined by inspecting the FiducialNeighborhoodRadius
    /// member.</remarks>
    [CLSCompliant( true )]
    public enum SolmetorCalibrateGridType
    {
        /// <summary/>
        RegularDotGrid = 0,
        /// <summary/>
        FiducialDotGrid = 1,
        /// <summary/>
        RegularCheckerboardGrid = 2,
        /// <summary/>
        FiducialCheckerboardGrid = 3,
        /// <summary>the names 332's grid generator (Internal/SolmetorCalibrateGridGenerator.cs) draws: dots with
        /// and without the fiducial, the checkerboard with the fiducial and the plain one</summary>
        Clipped = FiducialDotGrid, FullDots = RegularDotGrid, Checkerboard = FiducialCheckerboardGrid, Checkerboard7x8 = RegularCheckerboardGrid,
    }
    /// <summary>unit of measure.  Used by SolmetorCalibrateGrid.SetGridType.
    /// </summary>
    [CLSCompliant( true )]
    public enum SolmetorCalibrateGridUnit
    {
        /// <summary/>
        Micron     = 0,
        /// <summary/>
        Millimeter = 1,
        /// <summary/>
        Centimeter = 2,
        /// <summary/>
        Inch       = 3,
        /// <summary>the names 332's grid generator gives; Pixels (drawn unscaled) is not in the sources: the next free value</summary>
        Cm = Centimeter, Mm = Millimeter, Pixels = 4,
    }
    /// <summary/>
    [CLSCompliant( true )]
    public enum SolmetorCalibrateDistortionModel
    {
        /// <summary/>
        e3Rad2TangPolyDistortion = 2,
        /// <summary/>
        e1ParamRadial            = 3,
    }
}
