namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    /// <summary>
    /// Application-wide numeric constants.
    /// </summary>
    public static class NumericConstants
    {
        /// <summary>
        /// Conveyor belt frutrum top side length in mm.
        /// </summary>
        public static readonly int CONVEYOR_BELT_FRUSTUM_TOP_SIDE_LENGTH = 40;

        /// <summary>
        /// Maximum number of field calibration sensors.
        /// </summary>
        public static readonly int NUM_SENSORS_MAX = 8;

        /// <summary>
        /// Application preferences file revision.
        /// </summary>
        public static readonly int APPLICATION_PREFERENCES_FILE_REVISION = 3;

        /// <summary>
        /// 80%.
        /// </summary>
        public static readonly double CALIBRATION_PLANE_COVERAGE_THRESHOLD = 0.8;


        /// <summary>
        /// Field units conversion factor: feet-per-minute to millimeters-per-second.
        /// </summary>
        public static readonly double FT_PER_MIN__TO__MM_PER_SECOND_MULTIPLIER = 5.08;

        /// <summary>
        /// Field units conversion factor: inch-to-millimeter.
        /// </summary>
        public static readonly double INCH__TO__MM_MULTIPLIER = 25.4;

        /// <summary>
        /// Distance between first frustum center and last frustum center for one sensor, in mm.
        /// </summary>
        public static readonly double DISTANCE_BETWEEN_FIRST_AND_LAST_FRUSTRUMS_FOR_ONE_SENSOR_MM = 100;
    }
}
