using System;
using System.Drawing.Imaging;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
   /// <summary>
   /// Thrown when a CILabCalibrationException exception is encountered
   /// </summary>
   [Serializable]
   public class SolmetorCalibrationException : Exception
   {
      /// <summary>
      /// Initializes a new instance of the SolmetorCalibrationException class.
      /// </summary>
      public SolmetorCalibrationException( string message, Exception innerException )
         : base( message, innerException )
      {
      }

      /// <summary>
      /// Initializes a new instance of the SolmetorCalibrationException class.
      /// </summary>
      public SolmetorCalibrationException( string message )
         : base( message )
      {
      }

      /// <summary>
      /// Initializes a new instance of the SolmetorCalibrationException class.
      /// </summary>
      public SolmetorCalibrationException()
         : base( StringResources.GetString( "CalibrateGrid.CalibrationFailed" ) )
      {
      }
   }

   /// <summary>
   /// Distortion models supported by CalibrateGrid Tool.
   /// </summary>
   [CLSCompliant( true )]
   public enum SolmetorCalibrateDistortionModel
   {
      /// <summary>Sine tangent law projection.</summary>
      eSineTanLawProjection = 1,
      /// <summary>3 rad, 2 tang polynomial distortion.</summary>
      e3Rad2TangPolyDistortion = 2,
      /// <summary>1 parameter radial distortion.</summary>
      e1ParamRadial = 3,
      /// <summary>value not in the sources: the next free one</summary>
      ThreeCoefficients = 4,
      /// <summary>value not in the sources: the next free one</summary>
      Wafer = 5,
      /// <summary>values not in the sources (332's setup control names them): the next free ones</summary>
      PerspectiveOnly = 6,
      RadialLensDistortion = 7,
   }

   /// <summary>
   /// Grid motion constraints supported by CalibrationGrid 
   /// </summary>
   [CLSCompliant( true )]
   public enum SolmetorCalibrateGridMotion
   {
      /// <summary>Unknown</summary>
      Unknown = -1,
      /// <summary>Rotation and translation motion constraint between poses
      /// </summary>
      RotationAndTranslation = 0,
      /// <summary>Rotation only motion constraint between poses</summary>
      RotationOnly = 1,
      /// <summary>One axis translation only motion constraint between poses
      /// </summary>
      TranslationOnly1Axis = 2,
      /// <summary>Two axis translation only motion constraint between poses
      /// </summary>
      TranslationOnly2Axes = 3,
      /// <summary>value not in the sources: the next free one</summary>
      None = 4
   }

   /// <summary>
   /// Grid types supported by CalibrateGrid
   /// </summary>
   [CLSCompliant( true )]
   public enum SolmetorCalibrateGridType
   {
      /// <summary>Dot grid.</summary>
      RegularDotGrid = 0,
      /// <summary>Dot grid with fiducials used to establish grid origin,
      /// axes direction and scale.</summary>
      FiducialDotGrid = 1,
      /// <summary>Checkerboard grid.</summary>
      RegularCheckerboardGrid = 2,
      /// <summary>Checkerboard grid with fiducials used to establish grid origin,
      /// axes direction and scale.</summary>
      FiducialCheckerboardGrid = 3,
      /// <summary>value not in the sources: the next free one</summary>
      LinearWithFiducials = 4,
      /// <summary>value not in the sources: the next free one</summary>
      LinearNoFiducials = 5,
      /// <summary>value not in the sources: the next free one</summary>
      VariableNoFiducials = 6,
      /// <summary>the names 332's grid generator (CalibrateGrid/SolmetorCalibrateGridGenerator.cs) gives these four</summary>
      Dot = RegularDotGrid, DotFiducial = FiducialDotGrid, Checkerboard = RegularCheckerboardGrid, CheckerboardFiducial = FiducialCheckerboardGrid,
      /// <summary>the names 332's setup control (CalibrateGrid/CalibrateGridSetupControl.cs) gives its four list entries, in their order:
      /// checkerboard with fiducial, checkerboard without, dots with fiducial, dots without</summary>
      ComplexWithSpacing = FiducialCheckerboardGrid, OutlineBlacksSimplePattern = RegularCheckerboardGrid, SimpleNoSpacing = FiducialDotGrid, DotGridWithSpacing = RegularDotGrid,
      /// <summary>values not in the sources (332's controller and printer name them): the next free ones</summary>
      Grid = 7, WorldOffset = 8, WorldOffsetRotation = 9
   }

   /// <summary>
   /// Calibration units 
   /// </summary>
   [CLSCompliant( true )]
   public enum SolmetorCalibrateGridUnit
   {
      /// <summary>Microns</summary>
      Micron = 0,
      /// <summary>Millimeters</summary>
      Millimeter = 1,
      /// <summary>Centimeters</summary>
      Centimeter = 2,
      /// <summary>Inches</summary>
      Inch = 3,
      /// <summary>Grid tiles (the grid generator's own unit: a length in tiles is not converted)</summary>
      Tile = 4
   }

   public partial class SolmetorCalibrateGrid : IDisposable
   {
      #region CvShapeFinder

      /// <summary>
      /// Neighbor information, the row, column in grid, and the physical displacement
      /// in calibLog units between neighbors.
      /// </summary>
      public struct NeighborInfo
      {
         public short        Index;     // Neighbor's feature index
         public short        Distance;  // Distance to neighbor
         public byte         Angle;     // Direction of neighbor relative to feature
      };
      #endregion CvShapeFinder

      unsafe private cgrid_calibrator* mCalibrator;
      private unsafe static void ThrowExceptionIfFailed( int status )
      {
         // Only negative statuses are failures; zero and positive values return without effect.
         if ( status < 0 )
         {
            // Each known native code maps to an exception type: bad input gives ArgumentException,
            // while a failed calibration gives SolmetorCalibrationException with a localized message.
            switch ( status )
            {
               case -2147480479:
                  // This code has no message text, so the caller gets the default
                  // ArgumentException message.
                  throw new ArgumentException();
               case -2147480478:
                  throw new ArgumentException( StringResources.GetString( "CalibrateGrid.FeatureNotFound" ) );
               case -2147480477:
                  throw new ArgumentException( StringResources.GetString( "CalibrateGrid.UnsupportedGridType" ) );
               case -2147480476:
                  throw new SolmetorCalibrationException( StringResources.GetString( "CalibrateGrid.InsufficientFeatures" ) );
               case -2147480475:
                  throw new SolmetorCalibrationException( StringResources.GetString( "CalibrateGrid.CalibrationFailed" ) );
               case -2147480474:
                  throw new SolmetorCalibrationException( StringResources.GetString( "CalibrateGrid.FiducialNotFound" ) );
               case -2147480473:
                  throw new SolmetorCalibrationException( StringResources.GetString( "CalibrateGrid.SpacingMarkNotFound" ) );
               case -2147480472:
                  throw new SolmetorCalibrationException( StringResources.GetString( "CalibrateGrid.InaccurateCalibration" ) );
               case -2147480471:
                  throw new SolmetorCalibrationException( StringResources.GetString( "CalibrateGrid.MissingRequiredFeatures" ) );
               default:
                  // Any other negative code is reported with its number, so codes missing from the
                  // table above still show up.
                  throw new Exception( global::Strings.CalibrateGrid.CalibrationFailedErrorCode( status ) );
            }
         }
      }

      private double mImageOffsetX = 0;
      private double mImageOffsetY = 0;
      /// <summary>
      /// Accept the extracted features for calibration. This function adds a pose and copies all
      /// the grid points extracted in Run(). Feature Extraction must be call prior to this function.
      /// @deprecated For backwards compatibility, it assumes the grid motion is translation only
      /// and use a default pose of {0.0, 0.0, 0.0}.
      /// </summary>
      /// <param name="poseNumber">Pose number associated with Feature to be accepted for calibration</param>
      public unsafe void AcceptFeatures( int poseNumber )
      {
         // The pose is fixed at zero X, Y and angle, which only fits grid motion that is
         // translation only.
         ThrowExceptionIfFailed( Module1.cgrid_calibrator_acceptFeatures( mCalibrator, poseNumber, 0.0, 0.0, 0.0 ) );
      }

      /// <summary>
      /// Accept the extracted features for calibration. This function adds a pose and copies all
      /// the grid points extracted in Run(). Feature Extraction must be call prior to this function.
      /// </summary>
      /// <param name="poseNumber">Pose number associated with Feature to be accepted for calibration</param>
      /// <param name="poseX">X coordinate of the pose.  Coordinate space must be consistent between
      /// calls to this function for a given instance of the calibrator object.</param>
      /// <param name="poseY">Y coordinate of the pose.  Coordinate space must be consistent between
      /// calls to this function for a given instance of the calibrator object.</param>
      /// <param name="poseAngle">Angle of the pose in degrees.  Angle space must be consistent between
      /// calls to this function for a given instance of the calibrator object.</param>
      public unsafe void AcceptFeatures( int poseNumber, double poseX, double poseY, double poseAngle )
      {
         // Pose values are passed to the native calibrator unchanged, so units and axes must match
         // those of earlier calls on this instance.
         ThrowExceptionIfFailed( Module1.cgrid_calibrator_acceptFeatures( mCalibrator, poseNumber, poseX, poseY, poseAngle ) );
      }

      /// <summary>
      /// Dispose associated resources
      /// </summary>
      public void Dispose() 
      {
         Dispose( true );
         // Suppressing finalization relies on Dispose(true) having released the native calibrator.
         GC.SuppressFinalize( this );
      }
   }
}
