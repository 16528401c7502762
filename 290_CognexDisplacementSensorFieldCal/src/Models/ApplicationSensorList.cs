using System;
using Cognex.FieldCalibrationApplication.Core;
using System.Windows;

namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    /// <summary>
    /// Process-wide holder for the known sensor list, read from the sensors file once on first
    /// access.
    /// </summary>
    class ApplicationSensorList
    {
        private static volatile ApplicationSensorList instance;
        private static Object syncRoot = new Object();
        /// <summary>
        /// Static and shared by the single instance; stays null if loading fails, and
        /// GetDynamicSensor then throws.
        /// </summary>
        private static SensorList mSensorList;

        public static ApplicationSensorList Instance
        {
            get
            {
                // Double-checked locking: the volatile field and second null check ensure that
                // only one thread creates the instance and loads the file.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            ApplicationSensorList newInstance = new ApplicationSensorList();
                            // The return value is ignored, so Instance is published even when the
                            // load failed and SensorList is null.
                            newInstance.LoadApplicationSensors();
                            instance = newInstance;
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns false when the file yields no list or reading throws; a thrown error is also
        /// shown in a message box, while a null result is not.
        /// </summary>
        public bool LoadApplicationSensors()
        {
            bool bRtnValue = true;

            try
            {
                mSensorList = Utility.LoadApplicationSensorsFromFile();
                if (mSensorList == null)
                {
                    bRtnValue = false;
                }
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message, "Sensors File Error");
                bRtnValue = false;
            }

            return bRtnValue;
        }

        /// <summary>
        /// Gets the dynamic sensor model for the specified sensor model string.  The sensor model string must exactly
        /// match the sensor model string used when the sensor calibration file was created.
        /// </summary>
        /// <param name="sensorModel">The sensor model as wherein a calibration file was created with.</param>
        /// <returns>Returns null if the sensor model cannot be found.</returns>
        public static DynamicSensor GetDynamicSensor(string sensorModel)
        {
            return mSensorList.GetSensorFromString(sensorModel);
        }

        /// <summary>
        /// Reports only whether the file exists at the configured path, not whether it parses.
        /// </summary>
        public static bool HasSensorsFile() 
        {
            return Utility.FileExists(Models.SystemConfig.Instance.ApplicationSensorsFile_FilePath);
        }

        public SensorList SensorList
        {
            get
            {
                return mSensorList;
            }
        }
    }
}
