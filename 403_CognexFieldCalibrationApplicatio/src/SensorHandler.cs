/*
 * Holds the specifications of each sensor model and derives scan geometry from them. A
 * DynamicSensor built with no arguments marks every value as unset (empty strings,
 * SensorFamily.None, -1), and SensorHandler's getters throw SensorHandlerInvalidModelException
 * when they meet such a value, so a missing spec is caught at the point of use. SensorList finds a
 * sensor by testing whether a given string contains a listed model name. The calculations chain
 * through the getters: CalculateXScaleFromDetectionHeight picks a path by family, and the DS1000
 * path uses CalculateFoVFromDetectionHeight, which reads both GetFoV and GetZDetectionZone.
 */
namespace Cognex.FieldCalibrationApplication.Core
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml.Serialization;
    using Cognex.FieldCalibration.Core;

    /// <summary>
    /// A negative value in any of these four sizes means it is not set, and GetChassisDimensions
    /// throws for it.
    /// </summary>
    public struct ChassisDimensions
    {
        public double LaserHeight;
        public double CameraHeight;
        public double Length;
        public double Width;

        public ChassisDimensions(double laserHeight, double cameraHeight, double length, double width)
        {
            LaserHeight = laserHeight;
            CameraHeight = cameraHeight;
            Length = length;
            Width = width;
        }
    }

    /// <summary>
    /// Field of view at the two ends of the detection zone; CalculateFoVFromDetectionHeight
    /// interpolates between them by height.
    /// </summary>
    public struct FieldOfView
    {
        public double NearFOV;
        public double FarFOV;

        public FieldOfView(double nearFOV, double farFOV)
        {
            NearFOV = nearFOV;
            FarFOV = farFOV;
        }
    }

    /// <summary>
    /// GetZ reads clearance and measurement range, and GetZDetectionZone reads base minimum and
    /// height maximum. Each getter rejects negative values.
    /// </summary>
    public struct ZSpecifications
    {
        public double ZClearance;
        public double ZMeasurementRange;
        public double ZBaseMin;
        public double ZHeightMax;

        public ZSpecifications(double zClearance, double zMeasurementRange, double zBaseMin, double zHeightMax)
        {
            ZClearance = zClearance;
            ZMeasurementRange = zMeasurementRange;
            ZBaseMin = zBaseMin;
            ZHeightMax = zHeightMax;
        }
    }

    public class DynamicSensor
    {
        private string mSensorModel;

        private SensorFamily mSensorFamily;
        private bool mPeakSupport;
        private ChassisDimensions mChassisDimensions;

        private int mMaxEncoderCount;

        private FieldOfView mFieldOfView;
        private List<FrustumModel> mFrustumModels;

        private int mMaxImageLength;
        private int mMaxStepsPerLine;

        private ZSpecifications mZSpecifications;

        private double mDefaultExposure;
        private int mDefaultDetectionSensitivity;
        private int mTargetGreyValue;

        private string mLaserToLensImageURI;
        private string mLensToLaserImageURI;

        /// <summary>
        /// Every value starts as an unset marker rather than a usable default, so a sensor that is
        /// only partly filled in fails in SensorHandler instead of producing numbers from zeros.
        /// </summary>
        public DynamicSensor()
        {
            mSensorModel = "";

            mSensorFamily = SensorFamily.None;
            mPeakSupport = false;
            mChassisDimensions = new ChassisDimensions(-1.0, -1.0, -1.0, -1.0);

            mMaxEncoderCount = -1;

            mFieldOfView = new FieldOfView(-1.0, -1.0);
            // The list starts empty, and GetFrustumDescriptors throws until at least one model is
            // added.
            mFrustumModels = new List<FrustumModel>();

            mMaxImageLength = -1;
            mMaxStepsPerLine = -1;

            mZSpecifications = new ZSpecifications(-1.0, -1.0, -1.0, -1.0);

            mDefaultExposure = -1.0;
            mDefaultDetectionSensitivity = -1;
            mTargetGreyValue = -1;

            mLaserToLensImageURI = "";
            mLensToLaserImageURI = "";
        }

        /// <summary>
        /// Stores the arguments as given without checking them. The frustum list is kept by
        /// reference, so later changes to the caller's list show up in this sensor.
        /// </summary>
        public DynamicSensor(
            string sensorModel, SensorFamily sensorFamily, bool peakSupport,
            ChassisDimensions chassisDimensions, int maxEncoderCount, FieldOfView fieldOfView,
            List<FrustumModel> frustumModels,
            int maxImageLength, int maxStepsPerLine,
            ZSpecifications zSpecifications,
            double defaultExposure, int defaultDetectionSensitivity, int targetGreyValue,
            string laserToLensImageURI, string lensToLaserImageURI)
        {
            mSensorModel = sensorModel;

            mSensorFamily = sensorFamily;
            mPeakSupport = peakSupport;
            mChassisDimensions = chassisDimensions;

            mMaxEncoderCount = maxEncoderCount;

            mFieldOfView = fieldOfView;
            mFrustumModels = frustumModels;

            mMaxImageLength = maxImageLength;
            mMaxStepsPerLine = maxStepsPerLine;

            mZSpecifications = zSpecifications;

            mDefaultExposure = defaultExposure;
            mDefaultDetectionSensitivity = defaultDetectionSensitivity;
            mTargetGreyValue = targetGreyValue;
            
            mLaserToLensImageURI = laserToLensImageURI;
            mLensToLaserImageURI = lensToLaserImageURI;
        }

        public string SensorModel
        {
            get => mSensorModel;
            set => mSensorModel = value;
        }

        public SensorFamily SensorFamily
        {
            get => mSensorFamily;
            set => mSensorFamily = value;
        }

        public bool PeakSupport
        {
            get => mPeakSupport;
            set => mPeakSupport = value;
        }

        public ChassisDimensions ChassisDimensions
        {
            get => mChassisDimensions;
            set => mChassisDimensions = value;
        }

        public int MaxEncoderCount
        {
            get => mMaxEncoderCount;
            set => mMaxEncoderCount = value;
        }

        public FieldOfView FieldOfView
        {
            get => mFieldOfView;
            set => mFieldOfView = value;
        }

        public List<FrustumModel> FrustumModels
        {
            get => mFrustumModels;
            set => mFrustumModels = value;
        }

        public int MaxImageLength
        {
            get => mMaxImageLength;
            set => mMaxImageLength = value;
        }

        public int MaxStepsPerLine
        {
            get => mMaxStepsPerLine;
            set => mMaxStepsPerLine = value;
        }
        
        public ZSpecifications ZSpecifications
        {
            get => mZSpecifications;
            set => mZSpecifications = value;
        }

        public double DefaultExposure
        {
            get => mDefaultExposure;
            set => mDefaultExposure = value;
        }

        public int DefaultDetectionSensitivity
        {
            get => mDefaultDetectionSensitivity;
            set => mDefaultDetectionSensitivity = value;
        }

        public int TargetGreyValue
        {
            get => mTargetGreyValue;
            set => mTargetGreyValue = value;
        }

        public string LaserToLensImageURI
        {
            get => mLaserToLensImageURI;
            set => mLaserToLensImageURI = value;
        }

        public string LensToLaserImageURI
        {
            get => mLensToLaserImageURI;
            set => mLensToLaserImageURI = value;
        }
    };

    [Serializable]
    public class SensorList
    {
        /// <summary>
        /// This field is null until it is assigned, because the constructor does not create it.
        /// Lookups on a SensorList that was never filled throw NullReferenceException.
        /// </summary>
        public List<DynamicSensor> List_DynamicSensor;

        public SensorList() { }

        /// <summary>
        /// Returns the first sensor whose model name is a substring of str, or null if none
        /// matches. List order decides ties: with "DS11" listed before "DS1101", the string
        /// "DS1101-A" matches "DS11". An entry with an empty model matches any string.
        /// </summary>
        public DynamicSensor GetSensorFromString(string str)
        {
            return List_DynamicSensor.Find(x => str.Contains(x.SensorModel));
        }
    }

    public static class SensorHandler
    {
        /// <summary>
        /// Rejects the empty model that the parameterless constructor leaves behind.
        /// </summary>
        public static string GetSensorModel(DynamicSensor sensor)
        {
            if (sensor.SensorModel == "")
            {
                throw new SensorHandlerInvalidModelException();
            }
            return sensor.SensorModel;
        }

        /// <summary>
        /// Uses the same first-substring match as SensorList.GetSensorFromString, but returns
        /// "Unknown" instead of null when nothing matches.
        /// </summary>
        public static string ParseSensorModel(SensorList sensorList, string sensorName)
        {
            DynamicSensor sensor = sensorList.List_DynamicSensor.Find(x => sensorName.Contains(x.SensorModel));
            if (sensor == null)
            {
                return "Unknown";
            }

            return sensor.SensorModel;
        }

        /// <summary>
        /// A null sensor is treated like an unset family. As a result, GetSensorFamilyFromString
        /// throws when no listed model occurs in the string.
        /// </summary>
        public static SensorFamily GetSensorFamily(DynamicSensor sensor)
        {
            if (sensor == null || sensor.SensorFamily == SensorFamily.None)
            {
                throw new SensorHandlerInvalidModelException();
            }
            return sensor.SensorFamily;
        }

        public static SensorFamily GetSensorFamilyFromString(SensorList sensorList, string str)
        {
            return GetSensorFamily(sensorList.GetSensorFromString(str));
        }

        /// <summary>
        /// Has no unset check; an unfilled sensor reports false.
        /// </summary>
        public static bool SupportsPeakMode(DynamicSensor sensor)
        {
            return sensor.PeakSupport;
        }

        public static void GetChassisDimensions(DynamicSensor sensor, out double laserHeight, out double cameraHeight, out double length, out double width)
        {
            ChassisDimensions chassisDimensions = sensor.ChassisDimensions;
            // Zero passes this check; only a negative size counts as unset.
            if (chassisDimensions.LaserHeight < 0.0 ||
                chassisDimensions.CameraHeight < 0.0 ||
                chassisDimensions.Length < 0.0 ||
                chassisDimensions.Width < 0.0)
            {
                throw new SensorHandlerInvalidModelException();
            }

            laserHeight = chassisDimensions.LaserHeight;
            cameraHeight = chassisDimensions.CameraHeight;
            length = chassisDimensions.Length;
            width = chassisDimensions.Width;
        }

        public static int GetEncoderCountMax(DynamicSensor sensor)
        {
            // Zero is accepted; only -1 or another negative value is rejected.
            if (sensor.MaxEncoderCount < 0)
            {
                throw new SensorHandlerInvalidModelException();
            }

            return sensor.MaxEncoderCount;
        }

        public static void GetFoV(DynamicSensor sensor, out double nearFoV, out double farFoV)
        {
            FieldOfView fov = sensor.FieldOfView;
            if (fov.NearFOV < 0.0 ||
                fov.FarFOV < 0.0)
            {
                throw new SensorHandlerInvalidModelException();
            }

            nearFoV = fov.NearFOV;
            farFoV = fov.FarFOV;
        }

        public static List<CogFieldCalibrateFrustumDescriptor> GetFrustumDescriptors(DynamicSensor sensor)
        {
            List<CogFieldCalibrateFrustumDescriptor> frustDescs = new List<CogFieldCalibrateFrustumDescriptor>();
            // Fails on an empty list, so callers such as CalculateXScaleFromFrustum can rely on
            // there being a first descriptor.
            if (sensor.FrustumModels.Count <= 0)
            {
                throw new SensorHandlerInvalidModelException();
            }

            // Descriptors come out in the same order as the frustum models.
            foreach (FrustumModel fm in sensor.FrustumModels)
            {
                frustDescs.Add(FrustumHandler.GetFrustumDescriptor(fm));
            }

            return frustDescs;
        }

        public static int GetImageLengthMax(DynamicSensor sensor)
        {
            // Negative values mark an unset maximum and throw.
            if (sensor.MaxImageLength < 0)
            {
                throw new SensorHandlerInvalidModelException();
            }

            return sensor.MaxImageLength;
        }

        public static int GetStepsPerLineMax(DynamicSensor sensor)
        {
            // Negative values mark an unset maximum and throw.
            if (sensor.MaxStepsPerLine < 0)
            {
                throw new SensorHandlerInvalidModelException();
            }

            return sensor.MaxStepsPerLine;
        }

        public static void GetZRange(DynamicSensor sensor, double frustHeight, out double zMin, out double zMax)
        {
            double zBaseMin = 0.0;
            double zHeightMax = 0.0;
            double zClearanceMax = 0.0;
            double zMeasRange = 0.0;
            // These calls throw if the detection-zone specs or the clearance specs are negative.
            // They do this before any result is written.
            GetZDetectionZone(sensor, out zBaseMin, out zHeightMax);
            CalculateZDetectionHeightFromClearance(sensor, frustHeight);
            GetZ(sensor, out zClearanceMax, out zMeasRange);
            
            // For example, clearance 50, measurement range 100 and frustHeight 20 give zMax 150
            // and zMin 70.
            zMax = zClearanceMax + zMeasRange;
            zMin = zClearanceMax + frustHeight;
        }

        public static void GetZ(DynamicSensor sensor, out double zClearance, out double zMeasurementRange)
        {
            ZSpecifications zSpecifications = sensor.ZSpecifications;
            if (zSpecifications.ZClearance < 0.0 ||
                zSpecifications.ZMeasurementRange < 0.0)
            {
                throw new SensorHandlerInvalidModelException();
            }

            zClearance = zSpecifications.ZClearance;
            zMeasurementRange = zSpecifications.ZMeasurementRange;
        }

        public static void GetZDetectionZone(DynamicSensor sensor, out double zBaseMin, out double zHeightMax)
        {
            ZSpecifications zSpecifications = sensor.ZSpecifications;
            if (zSpecifications.ZBaseMin < 0.0 ||
                zSpecifications.ZHeightMax < 0.0)
            {
                throw new SensorHandlerInvalidModelException();
            }

            zBaseMin = zSpecifications.ZBaseMin;
            zHeightMax = zSpecifications.ZHeightMax;
        }

        public static double CalculateFoVFromDetectionHeight(DynamicSensor sensor, double zDetectionHeight)
        {
            /*
             *	query sensor for member values
             */
            double nearFoV;
            double farFoV;
            GetFoV(sensor, out nearFoV, out farFoV);

            double zBaseMin;
            double zHeightMax;
            GetZDetectionZone(sensor, out zBaseMin, out zHeightMax);

            // This is a linear interpolation from farFoV at zBaseMin down to nearFoV at zBaseMin +
            // zHeightMax. For example, near 100, far 200, base 10, height 50 and zDetectionHeight
            // 35 give 200 - 100 * 25 / 50 = 150.
            return farFoV - ((farFoV - nearFoV) * (zDetectionHeight - zBaseMin) / zHeightMax);
        }

        /// <summary>
        /// The speed is one x-scale step per line. For example, 1000 lines per second with an
        /// xScale of 0.5 gives 500.
        /// </summary>
        public static double CalculateMaxMotionSpeedFromLineFrequency(DynamicSensor sensor, double lineFrequency, double numTopsideLengthPixels = 60.0)
        {
            double xScale = CalculateXScaleFromFrustum(sensor, numTopsideLengthPixels);
            return lineFrequency * xScale;
        }

        public static double CalculateXScaleFromDetectionHeight(DynamicSensor sensor, double zDetectionHeight, int imageWidth)
        {
            Trace.WriteLine("Calculating xScale w/ zDetectionHeight " + zDetectionHeight + ", imageWidth " + imageWidth);

            double xScale;
            // DS900 uses the far field of view at every height. DS1000 uses the field of view
            // interpolated at zDetectionHeight. Any other family throws. For example, a farFoV of
            // 200 over an imageWidth of 1000 gives an xScale of 0.2.
            switch (GetSensorFamily(sensor))
            {
                case SensorFamily.DS900:
                    double nearFoV;
                    double farFoV;
                    GetFoV(sensor, out nearFoV, out farFoV);
                    
                    xScale = farFoV / imageWidth;
                    Trace.WriteLine("\tfarFoV " + farFoV + " -> xScale " + xScale);
                    break;
                case SensorFamily.DS1000:
                    double fov = CalculateFoVFromDetectionHeight(sensor, zDetectionHeight);
                    xScale = fov / imageWidth;
                    Trace.WriteLine("\tfov " + fov + " -> xScale " + xScale);
                    break;
                default:
                    throw new SensorHandlerInvalidModelException();
            }
            return xScale;
        }

        public static double CalculateXScaleFromFrustum(DynamicSensor sensor, double numTopsidePixels = 60.0)
        {
            Trace.WriteLine("Calculating minimum xScale from frustum (model " + sensor.SensorModel + ", numTopsidePixels " + numTopsidePixels + ")");

            // Only the first frustum model is used. GetFrustumDescriptors throws on an empty list
            // before First could fail. For example, a topSideLength of 30 over 60 pixels gives an
            // xScale of 0.5.
            CogFieldCalibrateFrustumDescriptor frustTemplate = GetFrustumDescriptors(sensor).First();
            double xScale = (frustTemplate.topSideLength / numTopsidePixels);
            Trace.WriteLine("\ttopsideLength " + frustTemplate.topSideLength + " -> xScale " + xScale);

            return xScale;
        }

        public static double CalculateZDetectionHeightFromClearance(DynamicSensor sensor, double zClearanceDistance)
        {
            double zClearance, zMeasRange, zBaseMin, zHeightMax;
            GetZ(sensor, out zClearance, out zMeasRange);
            GetZDetectionZone(sensor, out zBaseMin, out zHeightMax);

            // Clamps the distance into the range from zClearance to zClearance + zMeasRange, so
            // that distances outside what the sensor measures map to the ends of the detection
            // zone.
            zClearanceDistance = zClearanceDistance < zClearance ? (zClearance) : zClearanceDistance;
            zClearanceDistance = zClearanceDistance > (zClearance + zMeasRange) ? (zClearance + zMeasRange) : zClearanceDistance;

            // A distance equal to the clearance maps to the top of the zone (zBaseMin +
            // zHeightMax), and each unit further away lowers the height by one. For example, with
            // clearance 50, range 100, base 10 and height 80, a distance of 120 gives 10 + 80 - 70
            // = 20, and a distance of 30 is clamped to 50, giving 90.
            return zBaseMin + zHeightMax - (zClearanceDistance - zClearance);
        }
    }

    public class SensorHandlerInvalidModelException : Exception { }
}
