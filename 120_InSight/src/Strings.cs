/// <summary>
/// Gives each calibration message a static method that returns the localized text for a fixed
/// "CalibrateGrid." resource id through StringResources. All of them except
/// CalibrationFailedErrorCode return the text as stored. CalibrationFailedErrorCode passes its
/// argument as format item {0}, so a status code such as -2147480400 is placed into that message
/// using the current culture.
/// </summary>
internal class Strings
{
   public class CalibrateGrid
   {
      public static string FeatureNotFound()
      {
         return StringResources.GetString( "CalibrateGrid.FeatureNotFound" );
      }

      public static string CalibrationFailed()
      {
         return StringResources.GetString( "CalibrateGrid.CalibrationFailed" );
      }

      public static string FiducialNotFound()
      {
         return StringResources.GetString( "CalibrateGrid.FiducialNotFound" );
      }

      public static string MissingRequiredFeatures()
      {
         return StringResources.GetString( "CalibrateGrid.MissingRequiredFeatures" );
      }

      public static string SpacingMarkNotFound()
      {
         return StringResources.GetString( "CalibrateGrid.SpacingMarkNotFound" );
      }

      public static string UnsupportedGridType()
      {
         return StringResources.GetString( "CalibrateGrid.UnsupportedGridType" );
      }

      public static string CalibrationFailedErrorCode( object arg0 )
      {
         return StringResources.GetString( "CalibrateGrid.CalibrationFailedErrorCode", new object[] { arg0 } );
      }

      public static string InaccurateCalibration()
      {
         return StringResources.GetString( "CalibrateGrid.InaccurateCalibration" );
      }

      public static string InsufficientFeatures()
      {
         return StringResources.GetString( "CalibrateGrid.InsufficientFeatures" );
      }
   }
}
