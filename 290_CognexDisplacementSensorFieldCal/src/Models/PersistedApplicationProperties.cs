using System;


namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    /// <summary>
    /// Struct class to hold all data about the field calibration app that has to be stored
    /// </summary>
    [Serializable()]
    public class PersistedApplicationProperties
    {
        #region AutoConfigurationTimeOut
        /// <summary>
        /// Getter and setter methods of the underlying AutoConfigurationTimeOut property
        /// </summary>
        public string Current_TimeoutInSeconds
        {
            // The value is kept as a string like every other setting in this class, so the text is
            // parsed to a number wherever it is used, and an empty or non-numeric value has to be
            // handled at that point.
            set;
            get;
        }
        #endregion

        #region CalibrationAccuracyLevel
        /// <summary>
        /// Getter and setter methods of the underlying value of CalibrationAccuracyLevel property 
        /// </summary>
        public string Current_CalibrationAccuracyLevel
        {
            // The text is expected to match one of the accuracy level strings in StringConstants
            // (Minimum, Typical or Maximum), so renaming those constants also changes which saved
            // values still match.
            get;
            set;
        }
        #endregion

        #region SetupDetectionSensitivity
        /// <summary>
        /// Getter and setter methods of the underlying value of SetupDetectionSensitivity property 
        /// </summary>
        public string Current_SetupDetectionSensitivity
        {
            get;
            set;
        }
        #endregion

        #region SetupEncoderRateMotionThreshold
        /// <summary>
        /// Getter and setter methods of the underlying value of SetupEncoderRateMotionThreshold property 
        /// </summary>
        public string Current_SetupEncoderRateMotionThreshold
        {
            get;
            set;
        }
        #endregion

        #region SetupEncoderCountTolerance
        /// <summary>
        /// Getter and setter methods of the underlying value of SetupEncoderCountTolerance property 
        /// </summary>
        public string Current_SetupEncoderCountTolerance
        {
            get;
            set;
        }
        #endregion

        #region SetupEncoderRateTolerance
        /// <summary>
        /// Getter and setter methods of the underlying value of SetupEncoderRateTolerance property 
        /// </summary>
        public string Current_SetupEncoderRateTolerance
        {
            get;
            set;
        }
        #endregion

        #region SetupExposureScalar
        /// <summary>
        /// Getter and setter methods of the underlying value of SetupExposureScalar property 
        /// </summary>
        public string Current_SetupExposureScalar
        {
            get;
            set;
        }
        #endregion

        #region CalculatedExposureScalar
        /// <summary>
        /// Getter and setter methods of the underlying value of CalculatedExposureScalar property 
        /// </summary>
        public string Current_CalculatedExposureScalar
        {
            get;
            set;
        }
        #endregion

        #region SetupGuardHeightScalar
        /// <summary>
        /// Getter and setter methods of the underlying value of SetupGuardHeightScalar property 
        /// </summary>
        public string Current_SetupGuardHeightScalar
        {
            get;
            set;
        }
        #endregion

        #region SetupMeasuringField
        /// <summary>
        /// Getter and setter methods of the underlying value of SetupMeasuringField property 
        /// </summary>
        public string Current_SetupMeasuringField
        {
            get;
            set;
        }
        #endregion

        #region CalibrationPlaneCoverageThreshold 
        /// <summary>
        /// Getter and setter methods of the underlying value of CalibrationPlaneCoverageThreshold property 
        /// </summary>
        public string Current_CalibrationPlaneCoverageThreshold
        {
            get;
            set;
        }
        #endregion

        #region EnableParallelProcessing
        /// <summary>
        /// Getter and setter methods of the underlying value of EnableParallelProcessing property 
        /// </summary>
        public string Current_EnableParallelProcessing
        {
            // A flag stored as text, so a reader has to parse something like "True" or "False" and
            // choose what to do with null or any other text.
            get;
            set;
        }
        #endregion

    }
}
