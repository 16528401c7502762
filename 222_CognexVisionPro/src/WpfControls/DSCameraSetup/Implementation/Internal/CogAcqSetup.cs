/*
 * Mirrors a line-scan 3D profile camera's acquisition, detection-zone, scaling, encoder and
 * field-calibration settings as notifying properties. Most setters also write to the acquisition
 * FIFO, but only while Status is Ready and GhostMode is false. InitFromAcqFifo copies the given
 * FIFO, decides ghost and read-only mode, starts four background threads, assigns AcqFifo, and
 * loads camera values while Status is still Initializing, so the load does not write back. The
 * acquisition thread queues completed images, the processor thread keeps a bounded range-image
 * list, the update thread concatenates that list for display, and the property thread polls
 * encoder data. FIFO calls run under mSyncObject, and notifications go to the constructor's
 * dispatcher.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Cognex.VisionPro.FGGigE.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
  /// <summary>
  /// Background threads and the UI thread share many of these fields. The FIFO, the range-image
  /// list, status, pending counts and error flags are read and written under mSyncObject. The
  /// range-image queue is a ConcurrentQueue that ResetImageCache replaces as a whole, and
  /// mIntensityImageToProcess is handed between threads without a lock.
  /// </summary>
  public class CogAcqSetup : NotificationObject
  {
    #region Model specific constraints

    #region Feature Limits
    /// <summary>
    /// Limits that every camera family in mFeatureLimitsMapping shares. Each family entry below
    /// reuses these four entries, so ExpectedMotionSpeed, YHeight, ExpectedYScale and
    /// DistancePerCycle have the same minimum and maximum whichever family is connected.
    /// </summary>
    private static Dictionary<string, FeatureTypeAndLimits> sharedFeatureLimits =
        new Dictionary<string, FeatureTypeAndLimits>() {
                                             {"ExpectedMotionSpeed", new FeatureTypeAndLimits()
                                                 {featureType = typeof(Double), featureMin = 0.01, featureMax = 250000.0}
                                             },
                                             {"YHeight", new FeatureTypeAndLimits(){featureType = typeof(Int32), featureMin = 1, featureMax = 32767}},
                                             {"ExpectedYScale", new FeatureTypeAndLimits(){featureType = typeof(Double), featureMin = 0.001, featureMax = 100.0}},
                                             {"DistancePerCycle", new FeatureTypeAndLimits(){featureType = typeof(Double), featureMin = 0.000001, featureMax = 100.0}}
                                         };
    /// <summary>
    /// Per-family limits, keyed by the camera family reported by the connected camera.
    /// InitFromAcqFifo indexes this table with CameraFamily, so a family that is not listed makes
    /// that lookup throw KeyNotFoundException. The three families listed differ only in
    /// StepsPerLine (maximum 16383 for the first, 32767 for the other two) and in the ExposureTime
    /// range (0.001 to 1000 for the first, 0.005 to 25 for the others).
    /// </summary>
    private Dictionary<CogProfileCameraFamilyConstants, Dictionary<string, FeatureTypeAndLimits>> mFeatureLimitsMapping =
        new Dictionary<CogProfileCameraFamilyConstants, Dictionary<string, FeatureTypeAndLimits>>() {
                                                {CogProfileCameraFamilyConstants.DS1100, 
                                                    new Dictionary<string, FeatureTypeAndLimits>() {
                                                        {"ExpectedMotionSpeed", sharedFeatureLimits["ExpectedMotionSpeed"]},
                                                        {"YHeight", sharedFeatureLimits["YHeight"]},
                                                        {"ExpectedYScale", sharedFeatureLimits["ExpectedYScale"]},
                                                        {"DistancePerCycle", sharedFeatureLimits["DistancePerCycle"]},
                                                        {"StepsPerLine", new FeatureTypeAndLimits(){featureType = typeof(Int32), featureMin = 1, featureMax = 16383}},
                                                        {"ExposureTime", new FeatureTypeAndLimits(){featureType = typeof(Double), featureMin = 0.001, featureMax = 1000}}
                                                    }
                                                },
                                                {CogProfileCameraFamilyConstants.DS1200, 
                                                    new Dictionary<string, FeatureTypeAndLimits>() {
                                                        {"ExpectedMotionSpeed", sharedFeatureLimits["ExpectedMotionSpeed"]},
                                                        {"YHeight", sharedFeatureLimits["YHeight"]},
                                                        {"ExpectedYScale", sharedFeatureLimits["ExpectedYScale"]},
                                                        {"DistancePerCycle", sharedFeatureLimits["DistancePerCycle"]},
                                                        {"StepsPerLine", new FeatureTypeAndLimits(){featureType = typeof(Int32), featureMin = 1, featureMax = 32767}},
                                                        {"ExposureTime", new FeatureTypeAndLimits(){featureType = typeof(Double), featureMin = 0.005, featureMax = 25}}
                                                    }
                                                },
                                                {CogProfileCameraFamilyConstants.DS1300, 
                                                    new Dictionary<string, FeatureTypeAndLimits>() {
                                                        {"ExpectedMotionSpeed", sharedFeatureLimits["ExpectedMotionSpeed"]},
                                                        {"YHeight", sharedFeatureLimits["YHeight"]},
                                                        {"ExpectedYScale", sharedFeatureLimits["ExpectedYScale"]},
                                                        {"DistancePerCycle", sharedFeatureLimits["DistancePerCycle"]},
                                                        {"StepsPerLine", new FeatureTypeAndLimits(){featureType = typeof(Int32), featureMin = 1, featureMax = 32767}},
                                                        {"ExposureTime", new FeatureTypeAndLimits(){featureType = typeof(Double), featureMin = 0.005, featureMax = 25}}
                                                    }
                                                },
                                              };

    private CogProfileCameraFamilyConstants mModelFamily;

    /// <summary>
    /// Set once per connection in InitFromAcqFifo from the camera's profile parameters. It selects
    /// the row of the limits table and decides which laser mode entries SetLaserModeItems offers.
    /// </summary>
    public CogProfileCameraFamilyConstants CameraFamily
    {
      get
      {
        return mModelFamily;
      }
      set
      {
        if (value == mModelFamily)
          return;
        mModelFamily = value;
        RaisePropertyChanged(() => CameraFamily);
      }
    }
    #endregion
    #endregion

    #region Wrapper getters and setters
    #region Common Features

    #region Status
    private CogAcqFifoStatusContants mStatus;

    /// <summary>
    /// Starts at NotConnected. InitFromAcqFifo moves it to Initializing while the camera values are
    /// loaded and then to Ready. Most setters test for Ready before touching the FIFO, so during
    /// the Initializing phase the loaded values update only the local fields and are not sent back
    /// to the camera.
    /// </summary>
    public CogAcqFifoStatusContants Status
    {
      get
      {
        return mStatus;
      }

      private set
      {
        // The comparison and the assignment run under mSyncObject because AcquisitionThread reads
        // Status inside the same lock. The notification and the recalculation of the
        // detection-zone height run after the lock is released.
        lock (mSyncObject)
        {
          if (mStatus == value) return;
          mStatus = value;
          if (value == CogAcqFifoStatusContants.Ready)
          {
            //Should not even be here, but just in case.
            ResetMeasurementLocked();
          }
        }
        RaisePropertyChanged(() => Status);
        // CalculateDetectionZoneMaximumHeight returns 0 unless Status is Ready, so the change to
        // Ready is what first produces a real maximum height and, with EnableZScale off, an
        // automatic Z scale.
        UpdateDetectionZoneMaximumHeight();
      }
    }
    #endregion
    #region Y Scale Selection
    private bool mYScaleInputVisible;

    /// <summary>
    /// Written only by UpdateYScaleProperties. Together with YScaleOutputVisible it encodes three
    /// states: neither view shown, input only, or output only.
    /// </summary>
    public bool YScaleInputVisible
    {
      get { return mYScaleInputVisible; }
      set
      {
        if (mYScaleInputVisible == value) return;
        mYScaleInputVisible = value;
        RaisePropertyChanged(() => YScaleInputVisible);
      }
    }

    private bool mYScaleOutputVisible;

    public bool YScaleOutputVisible
    {
      get { return mYScaleOutputVisible; }
      set
      {
        if (mYScaleOutputVisible == value) return;
        mYScaleOutputVisible = value;
        RaisePropertyChanged(() => YScaleOutputVisible);
      }
    }
    #endregion
    #region Field Calibration
    /// <summary>
    /// With field calibration on, both Y scale views are hidden. Without it, Freerun motion shows
    /// the input view, because UpdateTimeDependentProperties then uses ExpectedYScale as YScale.
    /// Every other motion input shows the output view, which displays the distance per line
    /// measured from the encoder. Called from MotionInput, UpdateMotionInput, UseFieldCalibration
    /// and LoadSettingsFromCamera.
    /// </summary>
    private void UpdateYScaleProperties()
    {
      if (UseFieldCalibration)
      {
        YScaleInputVisible = false;
        YScaleOutputVisible = false;
        return;
      }

      if (MotionInput == CogMotionInputConstants.Freerun)
      {
        YScaleInputVisible = true;
        YScaleOutputVisible = false;
        return;
      }

      YScaleInputVisible = false;
      YScaleOutputVisible = true;
    }

    /// <summary>
    /// Holds the user's request only. Whether the FIFO actually uses field calibration also depends
    /// on mFieldCalibrationFileSuccess and mAcqFifoSensorIndex, as combined in
    /// UpdateUseFieldCalOnFifo.
    /// </summary>
    private bool mUseFieldCalibration;

    /// <summary>
    /// Sends the effective field-calibration flag to the FIFO. It is true only when the user asked
    /// for calibration, the last calibration file load succeeded, and the FIFO reported a sensor
    /// index of 0 or more; in every other case false is sent. Nothing happens unless Status is
    /// Ready and GhostMode is false. FieldCalibrationFile calls this again after each load, so a
    /// file that loads successfully later can switch calibration on.
    /// </summary>
    public void UpdateUseFieldCalOnFifo()
    {
      if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
      {
        lock (mSyncObject)
        {
          if (mUseFieldCalibration)
          {
            // We need to know the Serial number of a 3D sensor on our acqFifo if we're using FieldCalibration
            if (mFieldCalibrationFileSuccess && mAcqFifoSensorIndex > -1)
            {
              AcqFifo.OwnedFieldCalibrationParams.UseFieldCalibration = true;
            }
            else
            {
              AcqFifo.OwnedFieldCalibrationParams.UseFieldCalibration = false;
            }
          }
          else if (!mUseFieldCalibration)
          {
            AcqFifo.OwnedFieldCalibrationParams.UseFieldCalibration = false;
          }
        }
      }
    }

    public bool UseFieldCalibration
    {
      get
      {
        return mUseFieldCalibration;
      }

      set
      {
        if (mUseFieldCalibration == value)
          return;
        // The backing field changes before the FIFO call, so even if that call fails the property
        // keeps the new value.
        mUseFieldCalibration = value;
        try
        {
          UpdateUseFieldCalOnFifo();
        }
        catch { } // In case we are running in read-only mode there is no acqFifo on which to set UseFieldCalibration.

        RaisePropertyChanged(() => UseFieldCalibration);
        // Enabling calibration also forces AutoCorrectPixelRowOrder on, and that setter resets the
        // encoder and clears the images as well. The Y scale visibility and IsMotionSpeedEnabled
        // are refreshed because both depend on this flag. ResetEncoder and ClearImage then discard
        // the encoder count and the stored strips, so the display starts again under the new
        // setting.
        if (mUseFieldCalibration)
        {
          AutoCorrectPixelRowOrder = true;
        }
        UpdateYScaleProperties();
        ResetEncoder();
        ClearImage();

        RaisePropertyChanged(() => IsMotionSpeedEnabled);
      }
    }

    private bool mUseDefaultScales;

    /// <summary>
    /// Written to the FIFO only while Ready and not in ghost mode. LoadSettingsFromCamera assigns
    /// true on each load and does not read the value back from the camera.
    /// </summary>
    public bool UseDefaultScales
    {
      get
      {
        return mUseDefaultScales;
      }

      set
      {
        if (mUseDefaultScales == value)
          return;
        mUseDefaultScales = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedFieldCalibrationParams.UseDefaultScales = value;
          }
        }
        RaisePropertyChanged(() => UseDefaultScales);
      }
    }

    /// <summary>
    /// Copied from the FIFO after each file assignment made while Ready. It stays false until a
    /// load reports success, which keeps UpdateUseFieldCalOnFifo from enabling calibration.
    /// </summary>
    private bool mFieldCalibrationFileSuccess = false;

    private string mFieldCalibrationFile = "";

    public string FieldCalibrationFile
    {
      get
      {
        return mFieldCalibrationFile;
      }

      // This setter has no equality check, unlike the others. Every assignment, including the one
      // in LoadSettingsFromCamera, sends the path again, re-reads the success flag and sensor
      // index, notifies, and resets the encoder and the stored images. An exception from the
      // FIFO's file assignment is swallowed; the success flag read afterwards records the outcome.
      set
      {
        mFieldCalibrationFile = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            try
            {
              AcqFifo.OwnedFieldCalibrationParams.FieldCalibrationFile = mFieldCalibrationFile;
            }
            catch { }
            mFieldCalibrationFileSuccess = AcqFifo.OwnedFieldCalibrationParams.FieldCalibrationFileSuccess;
            mAcqFifoSensorIndex = AcqFifo.OwnedFieldCalibrationParams.AcqFifoSensorIndex;
            UpdateUseFieldCalOnFifo();
          }
        }
        RaisePropertyChanged(() => FieldCalibrationFile);
        ResetEncoder();
        ClearImage();
      }
    }

    private double mFieldCalibrationXScale;

    public double FieldCalibrationXScale
    {
      get
      {
        return mFieldCalibrationXScale;
      }

      // IsNear ignores changes within the tolerance of the double extension. An accepted change
      // goes to the FIFO when connected, and the encoder count and stored strips are discarded
      // because they were built with the old scale. The Y and Z calibration scale setters below
      // follow the same sequence.
      set
      {
        if (value.IsNear(mFieldCalibrationXScale))
          return;
        mFieldCalibrationXScale = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedFieldCalibrationParams.FieldCalibrationXScale = value;
          }
        }
        RaisePropertyChanged(() => FieldCalibrationXScale);
        ResetEncoder();
        ClearImage();
      }
    }

    private double mFieldCalibrationYScale;

    public double FieldCalibrationYScale
    {
      get
      {
        return mFieldCalibrationYScale;
      }

      set
      {
        if (value.IsNear(mFieldCalibrationYScale))
          return;
        mFieldCalibrationYScale = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedFieldCalibrationParams.FieldCalibrationYScale = value;
          }
        }
        RaisePropertyChanged(() => FieldCalibrationYScale);
        ResetEncoder();
        ClearImage();
      }
    }

    private double mFieldCalibrationZScale;
    public double FieldCalibrationZScale
    {
      get
      {
        return mFieldCalibrationZScale;
      }

      set
      {
        if (value.IsNear(mFieldCalibrationZScale))
          return;
        mFieldCalibrationZScale = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedFieldCalibrationParams.FieldCalibrationZScale = value;
          }
        }
        RaisePropertyChanged(() => FieldCalibrationZScale);
        ResetEncoder();
        ClearImage();
      }
    }

    /// <summary>
    /// -1 means no sensor index is known. The value is refreshed from the FIFO only when
    /// FieldCalibrationFile is assigned while Ready, and UpdateUseFieldCalOnFifo requires it to be
    /// greater than -1 before enabling calibration.
    /// </summary>
    private int mAcqFifoSensorIndex = -1;

    private int mFieldCalibrationSpace3DSensorIndex;

    public int FieldCalibrationSpace3DSensorIndex
    {
      get
      {
        return mFieldCalibrationSpace3DSensorIndex;
      }

      // Like the calibration scales, a change of sensor index invalidates the encoder count and
      // the stored strips, so both are reset after the FIFO is updated.
      set
      {
        if (mFieldCalibrationSpace3DSensorIndex == value)
          return;
        mFieldCalibrationSpace3DSensorIndex = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedFieldCalibrationParams.FieldCalibrationSpace3DSensorIndex = value;
          }
        }
        RaisePropertyChanged(() => FieldCalibrationSpace3DSensorIndex);
        ResetEncoder();
        ClearImage();
      }
    }

    private CogFieldCalibrationSpaceConstants mFieldCalibrationSpace3D =
        CogFieldCalibrationSpaceConstants.Sensor3D;

    /// <summary>
    /// Besides the FIFO, this value picks the space-name suffix that RenderSpaceName searches for
    /// when DeSkewImage chooses its output space: _Phys3D, _YLockedToMotion3D, or _Sensor3D for
    /// anything else.
    /// </summary>
    public CogFieldCalibrationSpaceConstants FieldCalibrationSpace3D
    {
      get
      {
        return mFieldCalibrationSpace3D;
      }

      set
      {
        if (mFieldCalibrationSpace3D == value)
          return;
        mFieldCalibrationSpace3D = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedFieldCalibrationParams.FieldCalibrationSpace3D = value;
          }
        }
        RaisePropertyChanged(() => FieldCalibrationSpace3D);
        ResetEncoder();
        ClearImage();
      }
    }
    #endregion
    #region Discontinuity Threshold
    private bool mZContinuityThresholdEnable;
    public bool ZContinuityThresholdEnable
    {
      get { return mZContinuityThresholdEnable; }
      // Both discontinuity settings go to the range-image parameters. LoadSettingsFromCamera
      // assigns the threshold value before the enable flag.
      set
      {
        if (value == mZContinuityThresholdEnable)
          return;
        mZContinuityThresholdEnable = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedRangeImageParams.ZContinuityThresholdEnable = value;
          }
        }
        RaisePropertyChanged(() => ZContinuityThresholdEnable);
      }
    }

    private double mZContinuityThreshold;
    public double ZContinuityThreshold
    {
      get { return mZContinuityThreshold; }
      set
      {
        if (value.IsNear(mZContinuityThreshold))
          return;
        mZContinuityThreshold = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedRangeImageParams.ZContinuityThreshold = value;
          }
        }
        RaisePropertyChanged(() => ZContinuityThreshold);
      }
    }
    #endregion
    #region Binarization
    private int mBinarizationThreshold;

    public int BinarizationThreshold
    {
      get
      {
        return mBinarizationThreshold;
      }
      // The value is passed to the FIFO without a range check here; any limits are the camera's
      // concern.
      set
      {
        if (value == mBinarizationThreshold)
          return;
        mBinarizationThreshold = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.BinarizationThreshold = value;
          }
        }

        RaisePropertyChanged(() => BinarizationThreshold);
      }
    }

    private int mMinimumBinarizationLineWidth;

    public int MinimumBinarizationLineWidth
    {
      get
      {
        return mMinimumBinarizationLineWidth;
      }
      set
      {
        if (value == mMinimumBinarizationLineWidth)
          return;
        // Values outside 1 to 5 are dropped silently: the field keeps its previous value, nothing
        // is sent, and no notification is raised.
        if (value < 1 || value > 5)
          return;
        mMinimumBinarizationLineWidth = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.MinimumBinarizationLineWidth = value;
          }
        }
        RaisePropertyChanged(() => MinimumBinarizationLineWidth);
      }
    }

    private CogProfileCameraPeakDetectionModeConstants mPeakDetectionMode;

    public CogProfileCameraPeakDetectionModeConstants PeakDetectionMode
    {
      get
      {
        return mPeakDetectionMode;
      }
      set
      {
        if (value == mPeakDetectionMode)
          return;
        mPeakDetectionMode = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.PeakDetectionMode = value;
          }
        }
        RaisePropertyChanged(() => PeakDetectionMode);
      }
    }
    #endregion
    #region Exposure Time
    private MinMaxDoubleProperty mExposureTime;

    public MinMaxDoubleProperty ExposureTime
    {
      get
      {
        return mExposureTime;
      }
      // mExposureTime is created in InitFromAcqFifo from the family's limits, so this setter must
      // not run before a connection. ValueWillChange decides whether the incoming value counts as
      // a change, and the FIFO then receives the stored Value rather than the raw input.
      set
      {
        if (!mExposureTime.ValueWillChange(value))
          return;
        mExposureTime.Value = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedExposureParams.Exposure = mExposureTime.Value;
          }
        }
        RaisePropertyChanged(() => ExposureTime);
      }
    }
    #endregion
    #region Contrast
    private double mContrast;

    public double Contrast
    {
      get
      {
        return mContrast;
      }
      set
      {
        // Changes within IsNear tolerance are ignored. Otherwise the contrast goes to the FIFO's
        // contrast parameters while connected.
        if (value.IsNear(mContrast))
          return;
        mContrast = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedContrastParams.Contrast = mContrast;
          }
        }
        RaisePropertyChanged(() => Contrast);
      }
    }
    #endregion
    #region Detection Sensitivity
    private double mDetectionSensitivity;

    public double DetectionSensitivity
    {
      get
      {
        return mDetectionSensitivity;
      }
      set
      {
        // Example of the conversion below: a stored 0.375 with DetectionSensitivityMax 200 sends
        // 75. The cast truncates, so 0.374 gives 74.8 and sends 74. LoadSettingsFromCamera
        // performs the reverse division, so 75 read back becomes 0.375.
        if (value.IsNear(mDetectionSensitivity))
          return;
        mDetectionSensitivity = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            // DetectionSensitivity is repurposed to a value between 0 and 1, so we must convert it
            // back to the camera's range.
            int newPropertyValue = (int)(AcqFifo.OwnedProfileCameraParams.DetectionSensitivityMax * mDetectionSensitivity);
            AcqFifo.OwnedProfileCameraParams.DetectionSensitivity = newPropertyValue;
          }
        }
        RaisePropertyChanged(() => DetectionSensitivity);
      }
    }
    #endregion
    #region Binning
    private bool mBinning;

    public bool Binning
    {
      get
      {
        return mBinning;
      }
      set
      {
        // Sent to the profile camera parameters while connected; no other property depends on it
        // in this class.
        if (mBinning == value)
          return;
        mBinning = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.Binning = value;
          }
        }
        RaisePropertyChanged(() => Binning);
      }
    }
    #endregion
    #region Detection Zones
    private bool mZone1Enabled;

    public bool Zone1Enabled
    {
      get
      {
        return mZone1Enabled;
      }

      set
      {
        // After the enable flag reaches the FIFO, UpdateZoneValues repairs any zone that no longer
        // fits inside the working section and returns the base and height properties it changed.
        // Those notifications are raised after Zone1Enabled's own, so bindings see the new flag
        // first. Zone2Enabled and LinkDetectionZones use the same sequence.
        if (value == mZone1Enabled)
          return;
        mZone1Enabled = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.ZDetectionEnable = value;
          }
        }
        IEnumerable<Expression<Func<double>>> valuesUpdated = UpdateZoneValues();
        RaisePropertyChanged(() => Zone1Enabled);
        foreach (var expression in valuesUpdated)
        {
          RaisePropertyChanged(expression);
        }
        UpdateDetectionZoneMaximumHeight();
        // Keep ZOffset at the bottom of the detection range unless it was explicitly set.
        if (!EnableZOffset)
          ZOffset = DetectionBottom;
      }
    }

    private double mZDetectionBase;

    public double ZDetectionBase
    {
      get
      {
        return mZDetectionBase;
      }
      set
      {
        if (value.IsNear(mZDetectionBase))
          return;
        mZDetectionBase = value;
        // Sent only while zone 1 is enabled; with zone 1 off, only the local field changes. Moving
        // the base moves the top of the zone, so the maximum height is recalculated, and unless
        // EnableZOffset is set the Z offset follows the new bottom.
        if (Status == CogAcqFifoStatusContants.Ready && Zone1Enabled && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.ZDetectionBase = value;
          }
        }
        RaisePropertyChanged(() => ZDetectionBase);
        UpdateDetectionZoneMaximumHeight();
        // Keep ZOffset at the bottom of the detection range unless it was explicitly set.
        if (!EnableZOffset)
          ZOffset = DetectionBottom;
      }
    }

    private double mZDetectionHeight;

    public double ZDetectionHeight
    {
      get
      {
        return mZDetectionHeight;
      }
      set
      {
        // Clamping value to absolute minimum
        if (value.IsNear(mZDetectionHeight))
          return;
        // The local value is clamped to at least 1, and the value sent to the FIFO is also capped
        // at ZDetectionHeightMax. For example, with a maximum of 80, setting 120 stores 120 here
        // but sends 80, and setting 0.4 stores and sends 1. The IsNear check compares the
        // unclamped input with the stored value.
        mZDetectionHeight = Math.Max(value, 1);
        if (Status == CogAcqFifoStatusContants.Ready && Zone1Enabled && GhostMode == false)
        {
          lock (mSyncObject)
          {
            double newPropertyValue = Math.Max(Math.Min(AcqFifo.OwnedProfileCameraParams.ZDetectionHeightMax, value), 1);
            AcqFifo.OwnedProfileCameraParams.ZDetectionHeight = newPropertyValue;
          }
        }
        RaisePropertyChanged(() => ZDetectionHeight);
        UpdateDetectionZoneMaximumHeight();
      }
    }

    private int mZDetectionSampling;

    public int ZDetectionSampling
    {
      get
      {
        return mZDetectionSampling;
      }
      set
      {
        if (mZDetectionSampling == value)
          return;
        mZDetectionSampling = value;
        // Sent only while zone 1 is enabled, matching the base and height of zone 1.
        if (Status == CogAcqFifoStatusContants.Ready && Zone1Enabled && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.ZDetectionSampling = value;
          }
        }
        RaisePropertyChanged(() => ZDetectionSampling);
      }
    }

    private bool mZone2Enabled;

    public bool Zone2Enabled
    {
      get
      {
        return mZone2Enabled;
      }
      set
      {
        if (value == mZone2Enabled)
          return;
        // Same sequence as Zone1Enabled: the flag is sent, UpdateZoneValues may repair the layout,
        // changed values are notified, and ZOffset follows DetectionBottom unless EnableZOffset is
        // set.
        mZone2Enabled = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.ZDetectionEnable2 = value;
          }
        }
        IEnumerable<Expression<Func<double>>> valuesUpdated = UpdateZoneValues();
        RaisePropertyChanged(() => Zone2Enabled);
        foreach (var expression in valuesUpdated)
        {
          RaisePropertyChanged(expression);
        }
        UpdateDetectionZoneMaximumHeight();
        // Keep ZOffset at the bottom of the detection range unless it was explicitly set.
        if (!EnableZOffset)
          ZOffset = DetectionBottom;
      }
    }

    private double mZDetectionBase2;

    public double ZDetectionBase2
    {
      get
      {
        return mZDetectionBase2;
      }
      set
      {
        if (value.IsNear(mZDetectionBase2))
          return;
        mZDetectionBase2 = value;
        // Sent only while zone 2 is enabled. Because DetectionBottom prefers zone 1, this base
        // becomes the automatic Z offset only when zone 1 is off.
        if (Status == CogAcqFifoStatusContants.Ready && Zone2Enabled && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.ZDetectionBase2 = value;
          }
        }
        RaisePropertyChanged(() => ZDetectionBase2);
        UpdateDetectionZoneMaximumHeight();
        // Keep ZOffset at the bottom of the detection range unless it was explicitly set.
        if (!EnableZOffset)
          ZOffset = DetectionBottom;
      }
    }

    private double mZDetectionHeight2;

    public double ZDetectionHeight2
    {
      get
      {
        return mZDetectionHeight2;
      }
      set
      {
        // Clamping value to absolute minimum
        if (value.IsNear(mZDetectionHeight2))
          return;
        // Same clamping as ZDetectionHeight: at least 1 locally, and at most ZDetectionHeightMax
        // in the value sent to the FIFO.
        mZDetectionHeight2 = Math.Max(value, 1);
        if (Status == CogAcqFifoStatusContants.Ready && Zone2Enabled && GhostMode == false)
        {
          lock (mSyncObject)
          {
            double newPropertyValue = Math.Max(Math.Min(AcqFifo.OwnedProfileCameraParams.ZDetectionHeightMax, value), 1);
            AcqFifo.OwnedProfileCameraParams.ZDetectionHeight2 = newPropertyValue;
          }
        }
        RaisePropertyChanged(() => ZDetectionHeight2);
        UpdateDetectionZoneMaximumHeight();
      }
    }

    private int mZDetectionSampling2;

    public int ZDetectionSampling2
    {
      get
      {
        return mZDetectionSampling2;
      }
      set
      {
        if (mZDetectionSampling2 == value)
          return;
        mZDetectionSampling2 = value;
        if (Status == CogAcqFifoStatusContants.Ready && Zone2Enabled && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.ZDetectionSampling2 = value;
          }
        }

        RaisePropertyChanged(() => ZDetectionSampling2);
      }
    }

    private bool mLinkDetectionZones;

    public bool LinkDetectionZones
    {
      get
      {
        return mLinkDetectionZones;
      }
      set
      {
        if (value == mLinkDetectionZones)
          return;
        // With linking on, the code treats the zone 2 base as measured from the top of zone 1.
        // That is why UpdateZoneValues, CalculateDetectionZoneMaximumHeight and
        // IsZoneSettingsInvalid add z1Base + z1Height in front of it when zones are linked.
        mLinkDetectionZones = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.LinkDetectionZones = value;
          }
        }
        IEnumerable<Expression<Func<double>>> valuesUpdated = UpdateZoneValues();
        RaisePropertyChanged(() => LinkDetectionZones);
        foreach (var expression in valuesUpdated)
        {
          RaisePropertyChanged(expression);
        }
        UpdateDetectionZoneMaximumHeight();
      }
    }

    private bool mBridgeDetectionZones;

    public bool BridgeDetectionZones
    {
      get
      {
        return mBridgeDetectionZones;
      }
      set
      {
        if (value == mBridgeDetectionZones)
          return;
        // Sent to the FIFO while connected. None of the zone-validation or height calculations in
        // this class read it.
        mBridgeDetectionZones = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.BridgeDetectionZones = value;
          }
        }
        RaisePropertyChanged(() => BridgeDetectionZones);
      }
    }

    /// <summary>
    /// Reads the zone layout from the FIFO, not from the local fields. Any enabled zone whose span
    /// leaves WorkingSectionBase to WorkingSectionBase + WorkingSectionHeight is reset; the FIFO is
    /// then read again, and every base or height that now differs is copied into its backing field.
    /// Writing the backing fields directly avoids re-entering the setters, which would send the
    /// values back. The returned expressions let callers raise notifications after their own. In
    /// ghost mode, or when not Ready, an empty list is returned.
    /// </summary>
    private IEnumerable<Expression<Func<double>>> UpdateZoneValues()
    {
      List<Expression<Func<double>>> changedValues = new List<Expression<Func<double>>>();
      if (Status != CogAcqFifoStatusContants.Ready || GhostMode)
        return changedValues;
      double minZ = WorkingSectionBase;
      double maxZ = WorkingSectionBase + WorkingSectionHeight;
      double z1Base;
      double z1Height;
      double z2Base;
      double z2Height;
      bool zone1Enable;
      bool zone2Enable;
      bool linkZones;
      lock (mSyncObject)
      {
        z1Base = AcqFifo.OwnedProfileCameraParams.ZDetectionBase;
        z1Height = AcqFifo.OwnedProfileCameraParams.ZDetectionHeight;
        z2Base = AcqFifo.OwnedProfileCameraParams.ZDetectionBase2;
        z2Height = AcqFifo.OwnedProfileCameraParams.ZDetectionHeight2;
        zone1Enable = AcqFifo.OwnedProfileCameraParams.ZDetectionEnable;

        zone2Enable = AcqFifo.OwnedProfileCameraParams.ZDetectionEnable2;
        linkZones = AcqFifo.OwnedProfileCameraParams.LinkDetectionZones;
      }
      if (zone1Enable && !zone2Enable)
      {
        // Single zone 1 example: a working section with base 20 and height 100 gives maxZ 120. A
        // zone with base 10 (below 20), or one with base 90 and height 40 (top 130), is reset to
        // base 20 and height 100.
        if (z1Base + z1Height > maxZ || z1Base < minZ)
        {
          // Reset the zone to the whole working section so that it is valid.
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.ZDetectionBase = minZ;
            AcqFifo.OwnedProfileCameraParams.ZDetectionHeight = WorkingSectionHeight;
          }
        }
      }
      else if (zone2Enable && !zone1Enable)
      {
        if (z2Base + z2Height > maxZ || z2Base < minZ)
        {
          // Reset the zone to the whole working section so that it is valid.
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.ZDetectionBase2 = minZ;
            AcqFifo.OwnedProfileCameraParams.ZDetectionHeight2 = WorkingSectionHeight;
          }
        }
      }
      else if (zone1Enable && zone2Enable)
      {
        // With both zones on, the top is z2Base + z2Height, with zone 1's top added in front when
        // the zones are linked. For example, linked zones with z1Base 30, z1Height 20, z2Base 10
        // and z2Height 15 reach 75. Only zone 1's base is checked against minZ.
        if ((linkZones ? z2Base + z1Base + z1Height : z2Base) + z2Height > maxZ || z1Base < minZ)
        {
          if (linkZones)
          {
            // Spread both zones over the working section, each part taking 20% of its height.
            lock (mSyncObject)
            {
              // For a working section with base 20 and height 100, this call receives 40, 20, 20,
              // 20: the first value is offset from the base, and the other three are plain 20%
              // portions of the height.
              AcqFifo.OwnedProfileCameraParams.Set2ZDetectionZones(minZ + (WorkingSectionHeight * 0.200d), WorkingSectionHeight * 0.200d, WorkingSectionHeight * 0.200d, WorkingSectionHeight * 0.200d);
            }
          }
          else
          {
            lock (mSyncObject)
            {
              // Set the zones while linked so that the combination is always valid, then unlink them again.
              AcqFifo.OwnedProfileCameraParams.LinkDetectionZones = true;
              AcqFifo.OwnedProfileCameraParams.Set2ZDetectionZones(minZ + (WorkingSectionHeight * 0.200d), WorkingSectionHeight * 0.200d, WorkingSectionHeight * 0.200d, WorkingSectionHeight * 0.200d);
              AcqFifo.OwnedProfileCameraParams.LinkDetectionZones = false;
            }
          }
        }
      }
      // Update using the properties that may have changed above.
      lock (mSyncObject)
      {
        z1Base = AcqFifo.OwnedProfileCameraParams.ZDetectionBase;
        z1Height = AcqFifo.OwnedProfileCameraParams.ZDetectionHeight;
        z2Base = AcqFifo.OwnedProfileCameraParams.ZDetectionBase2;
        z2Height = AcqFifo.OwnedProfileCameraParams.ZDetectionHeight2;
      }
      // Each value that moved is written to its backing field and its expression recorded; values
      // that did not move produce no notification.
      if (!mZDetectionHeight.IsNear(z1Height))
      {
        mZDetectionHeight = z1Height;
        changedValues.Add(() => ZDetectionHeight);
      }
      if (!mZDetectionBase.IsNear(z1Base))
      {
        mZDetectionBase = z1Base;
        changedValues.Add(() => ZDetectionBase);
      }
      if (!mZDetectionHeight2.IsNear(z2Height))
      {
        mZDetectionHeight2 = z2Height;
        changedValues.Add(() => ZDetectionHeight2);
      }
      if (!mZDetectionBase2.IsNear(z2Base))
      {
        mZDetectionBase2 = z2Base;
        changedValues.Add(() => ZDetectionBase2);
      }

      return changedValues;
    }

    private double mDetectionZoneMaximumHeight;

    public double DetectionZoneMaximumHeight
    {
      get { return mDetectionZoneMaximumHeight; }
      // When EnableZScale is off, ZScale follows this value through CalculateAutoZScale. Any
      // change to a zone, the offset, the link flag or the status that moves the maximum therefore
      // also rescales Z.
      private set
      {
        if (mDetectionZoneMaximumHeight.IsNear(value))
          return;
        mDetectionZoneMaximumHeight = value;
        if (!EnableZScale)
          ZScale = CalculateAutoZScale();
        RaisePropertyChanged(() => DetectionZoneMaximumHeight);
      }
    }

    private void UpdateDetectionZoneMaximumHeight()
    {
      DetectionZoneMaximumHeight = CalculateDetectionZoneMaximumHeight();
    }

    /// <summary>
    /// Takes the top of the active zone layout from the local fields. Zone 1 alone uses its own
    /// top. Zone 2 alone, or both zones unlinked, use zone 2's top. Both zones linked add zone 1's
    /// top to zone 2's. With no zone enabled, the camera's ZDetectionHeightMax is used. Padding is
    /// then added and ZOffset subtracted. Example: zone 1 only, base 10, height 40 gives 50; 5% is
    /// 2.5, raised to the floor of 5; with ZOffset 10 the result is 50 + 5 - 10 = 45.
    /// </summary>
    private double CalculateDetectionZoneMaximumHeight()
    {
      if (Status != CogAcqFifoStatusContants.Ready || GhostMode)
        return 0;
      double detectionZoneMaximumHeight;
      if (Zone1Enabled && !Zone2Enabled)
        detectionZoneMaximumHeight = ZDetectionBase + ZDetectionHeight;
      else if (!Zone1Enabled && Zone2Enabled)
        detectionZoneMaximumHeight = ZDetectionBase2 + ZDetectionHeight2;
      else if (!Zone1Enabled && !Zone2Enabled)
      {
        double maxHeight;
        lock (mSyncObject)
        {
          maxHeight = AcqFifo.OwnedProfileCameraParams.ZDetectionHeightMax;
        }
        detectionZoneMaximumHeight = maxHeight;
      }
      else if (LinkDetectionZones)
        detectionZoneMaximumHeight = ZDetectionBase + ZDetectionHeight + ZDetectionBase2 + ZDetectionHeight2;
      else
        detectionZoneMaximumHeight = ZDetectionBase2 + ZDetectionHeight2;

      // Add some padding: 5% of the maximum z value, but no less than 5 and no more than 10.
      double percentOfMaxZ = Math.Min(Math.Max(detectionZoneMaximumHeight * .05, 5), 10);
      // A top of 300 would be padded by 10, not 15, because of the cap. The result can be negative
      // when ZOffset lies above the padded top.
      return (detectionZoneMaximumHeight + percentOfMaxZ - ZOffset);
    }

    private CogProfileCameraLaserDetectionModeConstants mLaserDetectionMode;

    public CogProfileCameraLaserDetectionModeConstants LaserDetectionMode
    {
      get
      {
        return mLaserDetectionMode;
      }

      set
      {
        // Sent to the profile camera parameters while connected; loaded from the camera in
        // LoadSettingsFromCamera.
        if (value == mLaserDetectionMode)
          return;
        mLaserDetectionMode = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.LaserDetectionMode = value;
          }
        }
        RaisePropertyChanged(() => LaserDetectionMode);
      }
    }
    #endregion
    #region High Dynamic Range
    private bool mHighDynamicRange;

    public bool HighDynamicRange
    {
      get
      {
        return mHighDynamicRange;
      }
      set
      {
        // Sent to the profile camera parameters while connected; no other property in this class
        // depends on it.
        if (mHighDynamicRange == value)
          return;
        mHighDynamicRange = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.HighDynamicRange = value;
          }
        }
        RaisePropertyChanged(() => HighDynamicRange);
      }
    }
    #endregion

    #endregion
    #region Image display
    ICogImage mLast3DImage;

    /// <summary>
    /// Set only by UpdateImage to the concatenated range image. DeSkewImage reads it as the image
    /// to stitch and casts it to CogImage16Range.
    /// </summary>
    public ICogImage Last3DImage
    {
      get
      {
        return mLast3DImage;
      }
      private set
      {
        if (mLast3DImage == value) return;
        mLast3DImage = value;
        RaisePropertyChanged(() => Last3DImage);
      }
    }

    private Cog3DRangeImageGraphic mLast3DImageGraphic;

    /// <summary>
    /// Built by DeSkewImage or Refresh3DImage. Refresh3DImage sets it to null first, so bindings
    /// see the old graphic removed before a new one is assigned.
    /// </summary>
    public Cog3DRangeImageGraphic Last3DImageGraphic
    {
      get
      {
        return mLast3DImageGraphic;
      }
      private set
      {
        if (mLast3DImageGraphic == value) return;
        mLast3DImageGraphic = value;
        RaisePropertyChanged(() => Last3DImageGraphic);
      }
    }

    /// <summary>
    /// Range-image strips in arrival order, guarded by mSyncObject. ProcessImage appends and trims
    /// the list, UpdateImage concatenates it, DeSkewImage and XPixelToMM read coordinate data from
    /// it, and ClearImage and ShutDown empty it.
    /// </summary>
    readonly List<CogImage16Range> mRangeImageList = new List<CogImage16Range>();

    private ICogImage mLastImage;

    /// <summary>
    /// What the main view shows: the latest intensity image in RecentOnly mode, the concatenated
    /// range image otherwise, or the stitched result after DeSkewImage. It is null after
    /// ClearImage.
    /// </summary>
    public ICogImage LastImage
    {
      get
      {
        return mLastImage;
      }
      private set
      {
        if (mLastImage == value) return;
        mLastImage = value;
        RaisePropertyChanged(() => LastImage);
      }
    }

    #region ImageMode
    private CogImageModeConstants mImageMode;

    public CogImageModeConstants ImageMode
    {
      get
      {
        return mImageMode;
      }
      set
      {
        // When connected, the speed measurement restarts, and UpdateInnerCameraMode flushes the
        // FIFO and reconfigures camera mode and trigger model. The display then switches to the
        // cached image of the new kind (range for Waterfall and RangeWithGrey, intensity
        // otherwise), and TriggerEnabled is re-synced with AcquisitionEnabled.
        if (mImageMode == value)
          return;
        mImageMode = value;

        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          ResetMeasurementLocked();
          UpdateInnerCameraMode();
        }
        ICogImage lastImage = (mImageMode == CogImageModeConstants.Waterfall || mImageMode == CogImageModeConstants.RangeWithGrey) ? mLastRangeImage : mLastIntensityImage;
        LastImage = lastImage;

        RaisePropertyChanged(() => ImageMode);
        UpdateInnerTriggerEnabled();
      }
    }

    #endregion
    #region Enable Graphics

    private bool mEnableGraphics = true;

    public bool EnableGraphics
    {
      get { return mEnableGraphics; }
      set
      {
        // In RecentOnly mode this chooses between the graphics and the plain intensity camera
        // modes, and ProcessImage uses it to decide whether to keep colour or grey images.
        // UpdateInnerCameraMode is re-run so the change reaches the camera.
        if (mEnableGraphics == value) return;

        mEnableGraphics = value;

        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          UpdateInnerCameraMode();
        }
        RaisePropertyChanged(() => EnableGraphics);
      }
    }
    #endregion
    #region X Scale

    private double mXScale;

    /// <summary>
    /// Overwritten with YScale whenever EnableXScale is false: by YScale's setter on every encoder
    /// poll, and once by EnableXScale's setter when it is switched off.
    /// </summary>
    public double XScale
    {
      get
      {
        return mXScale;
      }
      set
      {
        if (mXScale.IsNear(value))
          return;
        mXScale = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedRangeImageParams.XScale = value;
          }
        }
        RaisePropertyChanged(() => XScale);
      }
    }

    private double mXScaleMin;

    /// <summary>
    /// Bounds read from the camera in LoadSettingsFromCamera (0 and 1000 in ghost mode). They are
    /// exposed for binding, and the XScale setter does not enforce them.
    /// </summary>
    public double XScaleMin
    {
      get
      {
        return mXScaleMin;
      }
      private set
      {
        if (mXScaleMin.IsNear(value))
          return;
        mXScaleMin = value;
        RaisePropertyChanged(() => XScaleMin);
      }
    }

    private double mXScaleMax;

    public double XScaleMax
    {
      get
      {
        return mXScaleMax;
      }
      private set
      {
        if (mXScaleMax.IsNear(value))
          return;
        mXScaleMax = value;
        RaisePropertyChanged(() => XScaleMax);
      }
    }
    #endregion
    #region Y Height

    private MinMaxIntProperty mYHeight;

    /// <summary>
    /// Holds the full ROI height that was read before SetWizardSpecificSettingsOnCamera shrank the
    /// camera ROI to RANGE_IMAGE_PORTION_HEIGHT lines. ProcessImage divides it by the strip height
    /// to decide how many strips make one displayed image. It is never written to the FIFO.
    /// </summary>
    public MinMaxIntProperty YHeight
    {
      get
      {
        return mYHeight;
      }
      set
      {
        if (!mYHeight.ValueWillChange(value))
          return;
        mYHeight.Value = value;
        RaisePropertyChanged(() => YHeight);
        RaisePropertyChanged(() => YHeightMM);
      }
    }

    /// <summary>
    /// YHeight in lines times the current YScale: 1000 lines at 0.25 gives 250. It reads 0 when no
    /// FIFO is assigned, and it is re-notified whenever YHeight, YScale or the displayed range
    /// image changes.
    /// </summary>
    public double YHeightMM
    {
      get
      {
        return YPixelDistanceToMM((int)mYHeight);
      }
    }
    #endregion
    #region Motion Input

    private CogMotionInputConstants mMotionInput;

    public CogMotionInputConstants MotionInput
    {
      get
      {
        return mMotionInput;
      }
      // The Y scale visibility and IsMotionSpeedEnabled are refreshed even when the value is
      // unchanged, because UpdateMotionInput returns early only for its own work.
      set
      {
        UpdateMotionInput(value, true);
        UpdateYScaleProperties();
        RaisePropertyChanged(() => IsMotionSpeedEnabled);
      }
    }

    /// <summary>
    /// externalCall is true only for changes made through the public property. Those changes are
    /// written to the FIFO and followed by an encoder refresh. SynchronizeEncoderProperties passes
    /// false, so the camera's value is adopted without being echoed back. Either way, an actual
    /// change restarts the speed measurement, flushes the FIFO and empties the image queue, and
    /// calls ResetEncoder. The same externalCall pattern applies to the other encoder Update
    /// methods below.
    /// </summary>
    private void UpdateMotionInput(CogMotionInputConstants value, bool externalCall = false)
    {
      if (mMotionInput == value)
        return;
      mMotionInput = value;

      ResetMeasurementLocked();
      if (externalCall && Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
      {
        lock (mSyncObject)
        {
          if (AcqFifo.OwnedLineScanParams.MotionInput != value)
            AcqFifo.OwnedLineScanParams.MotionInput = value;
        }
        UpdateEncoderSettings();
      }
      ResetImageCache();
      ResetEncoder();
      RaisePropertyChanged(() => MotionInput);
      UpdateYScaleProperties();
    }

    /// <summary>
    /// False with no motion input, false for Freerun with field calibration, and true for Freerun
    /// without calibration and for every other motion input.
    /// </summary>
    public bool IsMotionSpeedEnabled
    {
      get
      {
        if (MotionInput == CogMotionInputConstants.None)
        {
          return false;
        }
        else if (MotionInput == CogMotionInputConstants.Freerun)
        {
          if (!UseFieldCalibration)
            return true;
          return false;
        }
        return true;
      }
    }
    #endregion
    #region Use Single Channel

    private bool mUseSingleChannel;

    public bool UseSingleChannel
    {
      get
      {
        return mUseSingleChannel;
      }
      set
      {
        UpdateUseSingleChannel(value, true);
      }
    }

    /// <summary>
    /// Same adopt-or-push pattern as UpdateMotionInput. Any real change resets the encoder, but the
    /// image cache is left alone.
    /// </summary>
    private void UpdateUseSingleChannel(bool value, bool externalCall = false)
    {
      if (mUseSingleChannel == value)
        return;
      mUseSingleChannel = value;

      if (externalCall && Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
      {
        lock (mSyncObject)
        {
          AcqFifo.OwnedLineScanParams.UseSingleChannel = value;
        }
        UpdateEncoderSettings();
      }

      ResetEncoder();
      RaisePropertyChanged(() => UseSingleChannel);
    }
    #endregion
    #region Steps Per Line

    private MinMaxIntProperty mStepsPerLine;

    public MinMaxIntProperty StepsPerLine
    {
      get
      {
        return mStepsPerLine;
      }
      set
      {
        UpdateStepsPerLine(value, true);
      }
    }

    /// <summary>
    /// The value sent to the FIFO is the stored, limit-checked one, passed as the first argument of
    /// SetStepsPerLine with 0 as the second. Only the first value is read back in
    /// SynchronizeEncoderProperties.
    /// </summary>
    private void UpdateStepsPerLine(int value, bool externalCall = false)
    {
      if (!mStepsPerLine.ValueWillChange(value))
        return;
      mStepsPerLine.Value = value;

      if (externalCall && Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
      {
        lock (mSyncObject)
        {
          AcqFifo.OwnedLineScanParams.SetStepsPerLine(mStepsPerLine.Value, 0);
        }
        UpdateEncoderSettings();
      }
      RaisePropertyChanged(() => StepsPerLine);
    }
    #endregion
    #region Encoder Resolution

    private CogEncoderResolutionConstants mEncoderResolution;

    public CogEncoderResolutionConstants EncoderResolution
    {
      get
      {
        return mEncoderResolution;
      }
      set
      {
        UpdateEncoderResolution(value, true);
      }
    }

    /// <summary>
    /// The FIFO is only written when its current resolution differs. A real change resets the
    /// encoder count regardless of where it came from.
    /// </summary>
    private void UpdateEncoderResolution(CogEncoderResolutionConstants value, bool externalCall = false)
    {
      if (mEncoderResolution == value)
        return;
      mEncoderResolution = value;

      if (externalCall && Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
      {
        lock (mSyncObject)
        {
          if (AcqFifo.OwnedLineScanParams.EncoderResolution != value)
            AcqFifo.OwnedLineScanParams.EncoderResolution = value;
        }
        UpdateEncoderSettings();
      }

      ResetEncoder();
      RaisePropertyChanged(() => EncoderResolution);
    }
    #endregion
    #region Distance Per Cycle

    private MinMaxDoubleProperty mDistancePerCycle;

    public MinMaxDoubleProperty DistancePerCycle
    {
      get
      {
        return mDistancePerCycle;
      }
      set
      {
        UpdateDistancePerCycle(value, true);
      }
    }

    /// <summary>
    /// The FIFO value is clamped into the camera's DistancePerCycleMin to DistancePerCycleMax. With
    /// a camera range of 0.001 to 10, a request of 25 sends 10, while the local property keeps the
    /// value mDistancePerCycle accepted.
    /// </summary>
    private void UpdateDistancePerCycle(double value, bool externalCall = false)
    {
      if (!mDistancePerCycle.ValueWillChange(value))
        return;
      mDistancePerCycle.Value = value;

      if (externalCall && Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
      {
        lock (mSyncObject)
        {
          var trimmedDistancePerCycle = Math.Min(Math.Max(AcqFifo.OwnedLineScanParams.DistancePerCycleMin, mDistancePerCycle.Value), AcqFifo.OwnedLineScanParams.DistancePerCycleMax);
          if (!AcqFifo.OwnedLineScanParams.DistancePerCycle.IsNear(value))
            AcqFifo.OwnedLineScanParams.DistancePerCycle = trimmedDistancePerCycle;
        }
        UpdateEncoderSettings();
      }
      RaisePropertyChanged(() => DistancePerCycle);
    }
    #endregion
    #region Expected Y Scale

    private MinMaxDoubleProperty mExpectedYScale;

    public MinMaxDoubleProperty ExpectedYScale
    {
      get
      {
        return mExpectedYScale;
      }
      set
      {
        UpdateExpectedYScale(value, true);
      }
    }

    /// <summary>
    /// Sent to the FIFO as ExpectedDistancePerLine. In Freerun, UpdateTimeDependentProperties uses
    /// it as the displayed YScale.
    /// </summary>
    private void UpdateExpectedYScale(double value, bool externalCall = false)
    {
      if (!mExpectedYScale.ValueWillChange(value))
        return;
      mExpectedYScale.Value = value;

      if (externalCall && Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
      {
        lock (mSyncObject)
        {
          AcqFifo.OwnedLineScanParams.ExpectedDistancePerLine = mExpectedYScale.Value;
        }
        UpdateEncoderSettings();
      }
      RaisePropertyChanged(() => ExpectedYScale);
    }
    #endregion
    #region Expected Motion Speed

    private MinMaxDoubleProperty mExpectedMotionSpeed;

    public MinMaxDoubleProperty ExpectedMotionSpeed
    {
      get
      {
        return mExpectedMotionSpeed;
      }
      set
      {
        UpdateExpectedMotionSpeed(value, true);
      }
    }

    /// <summary>
    /// Public, unlike the other Update methods. External callers get externalCall = false by
    /// default, which updates only the local value and leaves the FIFO untouched.
    /// </summary>
    public void UpdateExpectedMotionSpeed(double value, bool externalCall = false)
    {
      if (!mExpectedMotionSpeed.ValueWillChange(value))
        return;
      mExpectedMotionSpeed.Value = value;

      if (externalCall && Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
      {
        lock (mSyncObject)
        {
          AcqFifo.OwnedLineScanParams.ExpectedMotionSpeed = mExpectedMotionSpeed.Value;
        }
        UpdateEncoderSettings();
      }
      RaisePropertyChanged(() => ExpectedMotionSpeed);
    }
    #endregion

    #region Properties that Auto Update (Except for Z scale)

    #region Y Scale

    private double mYScale;

    public double YScale
    {
      get
      {
        return mYScale;
      }
      // Fed by UpdateTimeDependentProperties on every successful encoder poll. When EnableXScale
      // is off, XScale copies it, and YHeightMM is re-notified because it is derived from it.
      private set
      {
        if (mYScale.IsNear(value))
          return;
        mYScale = value;
        if (!EnableXScale)
          XScale = YScale;
        RaisePropertyChanged(() => YScale);
        RaisePropertyChanged(() => YHeightMM);

      }
    }

    /// <summary>
    /// Returns 0 when no FIFO is assigned; otherwise the result is a plain product, for example 200
    /// lines at 0.25 gives 50.
    /// </summary>
    private double YPixelDistanceToMM(double pixelDistance)
    {
      lock (mSyncObject)
      {
        if (AcqFifo == null)
          return 0.0;
        return mYScale * pixelDistance;
      }
    }
    #endregion
    #region Encoder Count

    private int mEncoderCount;

    /// <summary>
    /// Updated from each successful poll and set to 0 by ResetEncoder. ResetMeasurementLocked
    /// snapshots it as the baseline for the frequency measurement.
    /// </summary>
    public int EncoderCount
    {
      get
      {
        return mEncoderCount;
      }
      private set
      {
        if (mEncoderCount == value)
          return;
        mEncoderCount = value;
        RaisePropertyChanged(() => EncoderCount);
      }
    }
    #endregion
    #region Maximum Line Frequency

    private double mMaximumLineFrequency;

    /// <summary>
    /// This and the following read-only values mirror the last successful encoder poll and are set
    /// only by UpdateTimeDependentProperties.
    /// </summary>
    public double MaximumLineFrequency
    {
      get
      {
        return mMaximumLineFrequency;
      }
      private set
      {
        if (mMaximumLineFrequency.IsNear(value))
          return;
        mMaximumLineFrequency = value;
        RaisePropertyChanged(() => MaximumLineFrequency);
      }
    }
    #endregion
    #region  Measured Encoder Frequency

    private double mMeasuredEncoderFrequency;

    /// <summary>
    /// Changes only with no motion input, and only after a measurement window longer than 500 ms
    /// has elapsed; otherwise it keeps its last value.
    /// </summary>
    public double MeasuredEncoderFrequency
    {
      get
      {
        return mMeasuredEncoderFrequency;
      }
      private set
      {
        if (mMeasuredEncoderFrequency.IsNear(value))
          return;
        mMeasuredEncoderFrequency = value;
        RaisePropertyChanged(() => MeasuredEncoderFrequency);
      }
    }
    #endregion
    #region Motion Speed

    private double mMotionSpeed;

    /// <summary>
    /// Computed from line frequency and distance per line with no motion input; with any other
    /// input it echoes ExpectedMotionSpeed.
    /// </summary>
    public double MotionSpeed
    {
      get
      {
        return mMotionSpeed;
      }
      private set
      {
        if (mMotionSpeed.IsNear(value))
          return;
        mMotionSpeed = value;
        RaisePropertyChanged(() => MotionSpeed);
      }
    }
    #endregion
    #region Line Frequency

    private double mLineFrequency;

    public double LineFrequency
    {
      get
      {
        return mLineFrequency;
      }
      private set
      {
        if (mLineFrequency.IsNear(value))
          return;
        mLineFrequency = value;
        RaisePropertyChanged(() => LineFrequency);
      }
    }
    #endregion
    #region Maximum Motion Speed

    private double mMaximumMotionSpeed;

    public double MaximumMotionSpeed
    {
      get
      {
        return mMaximumMotionSpeed;
      }
      private set
      {
        if (mMaximumMotionSpeed.IsNear(value))
          return;
        mMaximumMotionSpeed = value;
        RaisePropertyChanged(() => MaximumMotionSpeed);
      }
    }
    #endregion
    #endregion
    #region Profile Repeatability

    #region Acquire Direction

    private CogProfileCameraDirectionConstants mAcquireDirection;

    public CogProfileCameraDirectionConstants AcquireDirection
    {
      get
      {
        return mAcquireDirection;
      }
      set
      {
        // Besides the FIFO, UpdateImage and DeSkewImage use the direction. With Negative and
        // AutoCorrectPixelRowOrder on, strips are concatenated in reverse, and the last strip
        // becomes the de-skew reference. A change discards the stored strips and the encoder
        // count.
        if (mAcquireDirection == value)
          return;
        mAcquireDirection = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedLineScanParams.ProfileCameraAcquireDirection = mAcquireDirection;
          }
        }
        ResetEncoder();
        ClearImage();
        RaisePropertyChanged(() => AcquireDirection);
      }
    }
    #endregion
    #region Encoder Direction

    private CogProfileCameraDirectionConstants mEncoderDirection;

    public CogProfileCameraDirectionConstants EncoderDirection
    {
      get
      {
        return mEncoderDirection;
      }
      set
      {
        // The FIFO is written only when its current direction differs. Stored images and the
        // encoder count are discarded either way, because earlier strips no longer match the new
        // direction.
        if (mEncoderDirection == value)
          return;
        mEncoderDirection = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            if (AcqFifo.OwnedLineScanParams.ProfileCameraPositiveEncoderDirection != value)
              AcqFifo.OwnedLineScanParams.ProfileCameraPositiveEncoderDirection = mEncoderDirection;
          }
        }
        ResetEncoder();
        ClearImage();
        RaisePropertyChanged(() => EncoderDirection);
      }
    }
    #endregion
    #region Z Offset

    private double mZOffset;

    public double ZOffset
    {
      get
      {
        return mZOffset;
      }
      set
      {
        // ZOffset is subtracted in CalculateDetectionZoneMaximumHeight, so a change recalculates
        // the maximum height and, when automatic, the Z scale. While EnableZOffset is false,
        // changes to zone enables and bases, WorkingSectionBase, and EnableZOffset itself keep
        // overwriting this value with DetectionBottom.
        if (mZOffset.IsNear(value))
          return;
        mZOffset = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedRangeImageParams.ZOffset = value;
          }
        }
        RaisePropertyChanged(() => ZOffset);
        UpdateDetectionZoneMaximumHeight();
      }
    }

    private double mZOffsetMin;

    /// <summary>
    /// Bounds from the camera's range-image parameters, or 0 and 1000 in ghost mode; the ZOffset
    /// setter does not enforce them.
    /// </summary>
    public double ZOffsetMin
    {
      get
      {
        return mZOffsetMin;
      }
      private set
      {
        if (mZOffsetMin.IsNear(value))
          return;
        mZOffsetMin = value;
        RaisePropertyChanged(() => ZOffsetMin);
      }
    }

    private double mZOffsetMax;

    public double ZOffsetMax
    {
      get
      {
        return mZOffsetMax;
      }
      private set
      {
        if (mZOffsetMax.IsNear(value))
          return;
        mZOffsetMax = value;
        RaisePropertyChanged(() => ZOffsetMax);
      }
    }
    #endregion
    #region Z Scale

    private double mZScale;

    /// <summary>
    /// Written by the user while EnableZScale is on, or by CalculateAutoZScale while it is off;
    /// either way it is sent to the range-image parameters when connected.
    /// </summary>
    public double ZScale
    {
      get
      {
        return mZScale;
      }
      set
      {
        if (mZScale.IsNear(value))
          return;
        mZScale = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedRangeImageParams.ZScale = value;
          }
        }
        RaisePropertyChanged(() => ZScale);
      }
    }

    private double mZScaleMin;

    public double ZScaleMin
    {
      get
      {
        return mZScaleMin;
      }
      private set
      {
        if (mZScaleMin.IsNear(value))
          return;
        mZScaleMin = value;
        RaisePropertyChanged(() => ZScaleMin);
      }
    }

    private double mZScaleMax;

    public double ZScaleMax
    {
      get
      {
        return mZScaleMax;
      }
      private set
      {
        if (mZScaleMax.IsNear(value))
          return;
        mZScaleMax = value;
        RaisePropertyChanged(() => ZScaleMax);
      }
    }
    #endregion
    #region ZDetection Sampling Max

    private int mZDetectionSamplingMax;

    /// <summary>
    /// The camera's upper bound for zone sampling, or 1000 in ghost mode; exposed for binding only.
    /// </summary>
    public int ZDetectionSamplingMax
    {
      get
      {
        return mZDetectionSamplingMax;
      }
      private set
      {
        if (mZDetectionSamplingMax == value)
          return;
        mZDetectionSamplingMax = value;
        RaisePropertyChanged(() => ZDetectionSamplingMax);
      }
    }
    #endregion
    #region First Pixel Location

    private double mFirstPixelLocation;

    /// <summary>
    /// AutoSizeX sets it to minus half the working-section width. Its bounds are plus and minus
    /// FirstPixelLocationRange from the camera, or plus and minus 1000000 in ghost mode.
    /// </summary>
    public double FirstPixelLocation
    {
      get
      {
        return mFirstPixelLocation;
      }
      set
      {
        if (mFirstPixelLocation.IsNear(value))
          return;
        mFirstPixelLocation = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedRangeImageParams.FirstPixelLocation = value;
          }
        }
        RaisePropertyChanged(() => FirstPixelLocation);
      }
    }

    private double mFirstPixelLocationMin;

    public double FirstPixelLocationMin
    {
      get
      {
        return mFirstPixelLocationMin;
      }
      private set
      {
        if (mFirstPixelLocationMin.IsNear(value))
          return;
        mFirstPixelLocationMin = value;
        RaisePropertyChanged(() => FirstPixelLocationMin);
      }
    }

    private double mFirstPixelLocationMax;

    public double FirstPixelLocationMax
    {
      get
      {
        return mFirstPixelLocationMax;
      }
      private set
      {
        if (mFirstPixelLocationMax.IsNear(value))
          return;
        mFirstPixelLocationMax = value;
        RaisePropertyChanged(() => FirstPixelLocationMax);
      }
    }
    #endregion
    #endregion

    #region Empirical Data
    #region Working Section
    #region Base

    private double mWorkingSectionBase;

    /// <summary>
    /// Set by the AcqFifo setter to CPZOriginDist minus CPWorkingSectionFarDist. It is the lower
    /// bound for zone validation and the fallback for DetectionBottom, which is why a change also
    /// moves ZOffset when EnableZOffset is off.
    /// </summary>
    public double WorkingSectionBase
    {
      get
      {
        return mWorkingSectionBase;
      }
      private set
      {
        if (mWorkingSectionBase.IsNear(value))
          return;
        mWorkingSectionBase = value;
        RaisePropertyChanged(() => WorkingSectionBase);
        if (!EnableZOffset)
          ZOffset = DetectionBottom;
      }
    }
    #endregion
    #region Height

    /// <summary>
    /// Starts at 1.0 before any connection. UpdateZoneValues and the zone reset in InitFromAcqFifo
    /// use it as the full height of a reset zone.
    /// </summary>
    private double mWorkingSectionHeight = 1.0;

    public double WorkingSectionHeight
    {
      get
      {
        return mWorkingSectionHeight;
      }
      private set
      {
        if (mWorkingSectionHeight.IsNear(value))
          return;
        mWorkingSectionHeight = value;
        RaisePropertyChanged(() => WorkingSectionHeight);
      }
    }
    #endregion
    #region Max Width

    /// <summary>
    /// Taken from CPWorkingSectionFarWidth. AutoSizeX divides it by XScale to get the ROI width in
    /// pixels.
    /// </summary>
    private double mWorkingSectionMaxWidth = 1.0;

    public double WorkingSectionMaxWidth
    {
      get
      {
        return mWorkingSectionMaxWidth;
      }
      private set
      {
        if (mWorkingSectionMaxWidth.IsNear(value))
          return;
        mWorkingSectionMaxWidth = value;
        RaisePropertyChanged(() => WorkingSectionMaxWidth);
      }
    }
    #endregion
    #endregion
    #endregion
    #endregion

    #region Thread methodes

    #region General Utilities and Helpers
    // We update the encoder count and distance per line in every 100ms, but during data acquisition, the line frequency might be much faster
    // In this case we need to force the UI to update so the following constant are used to cap the number of UI updates per second.
    private const int REFRESH_INTERVAL = 100;
    /// <summary>
    /// 5 ms: the sleep of the image processor loop, the step by which UpdateQueueWarnings counts
    /// down its warning timers, and the pause after an intensity image before a manual acquisition
    /// is restarted.
    /// </summary>
    private const int IMAGE_PROCESSION_INTERVAL = 5;

    /// <summary>
    /// The dispatcher of the thread that constructed the instance. RoutToUI sends work to it, and
    /// Shutdowning compares the current thread with its thread.
    /// </summary>
    private readonly Dispatcher mDispatcher;

    /// <summary>
    /// Routs the action to the UI thread, or executes immediately if noop doesn't owns the UI thread.
    /// </summary>
    /// <param name="operation">The actoin to be executed.</param>
    private void RoutToUI(Action operation)
    {
      // Shutdowning is evaluated inside the routed delegate, so it is judged on the thread where
      // the delegate finally runs. On the dispatcher thread that means mShutDownCalled; on any
      // other thread it means whether that thread is still registered in mAliveThreads.
      mDispatcher.Rout(() =>
        {
          if (!Shutdowning)
            operation();
        });
    }

    /// <summary>
    /// The current generation of background threads. ShutdownBackgroundThreads removes them from
    /// mAliveThreads and nulls these fields, and that removal is what makes their loops exit.
    /// </summary>
    private Thread mPropertyUpdateThread;
    private Thread mAcquisitionThread;
    private Thread mImageProcessorThread;
    private Thread mImageUpdateThread;
    /// <summary>
    /// Static, so thread names keep counting across instances; it is incremented after each
    /// generation is started.
    /// </summary>
    private static int mThreadCounter;

    /// <summary>
    /// The user may or may not have read permission, we don't know. So we create the background threads only after connecting to
    /// the FG. The background threads will be repeatedly "destroyed" (rather be cancelled by exiting the thread method) and "recreated"
    /// for each new FG/fifo. This prevents potential UI freezes due to transition in read/write access state.
    /// </summary>
    private void StartBackgroundThreads()
    {
      // In ghost mode no threads are started, so no images are acquired and no encoder polling
      // happens.
      if (GhostMode)
        return;
      lock (mSyncObject)
      {
        //Order does matter. Acquisition starts, then property update, then the 2 image related ones.
        //While we cannot guarantee the start order when they are actually running, this will prevent a
        //situation that the image preprocessor is started but no image is coming since the acquisition thread
        //has not been started yet, for example.

        mAcquisitionThread = new Thread(AcquisitionThread)
        {
          Name = string.Format("Wizard - Acquisition Thread #{0}", mThreadCounter),
          IsBackground = true,
          Priority = ThreadPriority.AboveNormal
        };
        // Each thread is registered in mAliveThreads under the lock before Start, so its first
        // Shutdowning check, which needs the same lock, already finds it registered.
        mAliveThreads.Add(mAcquisitionThread);
        mAcquisitionThread.Start();

        mPropertyUpdateThread = new Thread(PropertyUpdateThread)
        {
          Name = string.Format("Wizard - Property Update Thread #{0}", mThreadCounter),
          IsBackground = true,
        };
        mAliveThreads.Add(mPropertyUpdateThread);
        mPropertyUpdateThread.Start();

        mImageProcessorThread = new Thread(ImageProcessorThread)
        {
          Name = string.Format("Wizard - Image Processor Thread #{0}", mThreadCounter),
          IsBackground = true
        };
        mAliveThreads.Add(mImageProcessorThread);
        mImageProcessorThread.Start();

        mImageUpdateThread = new Thread(ImageUpdateThread)
        {
          Name = string.Format("Wizard - Image Update Thread #{0}", mThreadCounter),
          IsBackground = true
        };
        mAliveThreads.Add(mImageUpdateThread);
        mImageUpdateThread.Start();
      }
      mThreadCounter++;
    }

    /// <summary>
    /// Nothing is joined or aborted here. A removed thread ends at its next Shutdowning check,
    /// which can be up to one sleep or wait interval later.
    /// </summary>
    private void ShutdownBackgroundThreads()
    {
      lock (mSyncObject)
      {
        if (mAcquisitionThread != null)
        {
          mAliveThreads.Remove(mAcquisitionThread);
          mAcquisitionThread = null;
        }
        if (mPropertyUpdateThread != null)
        {
          mAliveThreads.Remove(mPropertyUpdateThread);
          mPropertyUpdateThread = null;
        }
        if (mImageProcessorThread != null)
        {
          mAliveThreads.Remove(mImageProcessorThread);
          mImageProcessorThread = null;
        }
        if (mImageUpdateThread != null)
        {
          mAliveThreads.Remove(mImageUpdateThread);
          mImageUpdateThread = null;
        }
      }
    }

    /// <summary>
    /// The dispatcher thread reports this instance's shutdown flag. Any other thread reports true
    /// once ShutdownBackgroundThreads has removed it from mAliveThreads, and also when it was never
    /// registered.
    /// </summary>
    private bool Shutdowning
    {
      get
      {
        var isUIThread = mDispatcher.Thread == Thread.CurrentThread;
        lock (mSyncObject)
        {
          if (isUIThread)
            return mShutDownCalled;
          return !mAliveThreads.Contains(Thread.CurrentThread);
        }
      }
    }
    #endregion

    /// <summary>
    /// The single lock for FIFO calls, the strip list, status, error flags and pending counts.
    /// Monitor locks are re-entrant, which the many nested locks rely on, for example the AcqFifo
    /// getter called inside an already locked block.
    /// </summary>
    private readonly object mSyncObject = new object();
    private readonly List<Thread> mAliveThreads = new List<Thread>();
    /// <summary>
    /// Signalled by the FIFO's Complete event and by the one-shot Flushed handler;
    /// AcquisitionThread waits on it.
    /// </summary>
    private readonly AutoResetEvent mAcqCompletedEvent = new AutoResetEvent(false);

    /// <summary>
    /// Baseline count and elapsed time for MeasureEncoderFrequencyLocked; ResetMeasurementLocked
    /// resets both.
    /// </summary>
    private int mLastMeasuredEncoderCount;
    private readonly Stopwatch mUpdateStopwatch = new Stopwatch();

    #region Shutdown and restart
    private bool mShutDownCalled;

    /// <summary>
    /// Idempotent through mShutDownCalled. The acquisition thread reference is taken before
    /// ShutdownBackgroundThreads nulls the field, and that thread is joined before the trigger is
    /// disabled and the FIFO flushed, so it has left its loop before these calls. The other threads
    /// are not joined. Clearing AcqFifo afterwards is what allows InitFromAcqFifo to be called
    /// again.
    /// </summary>
    public void ShutDown()
    {
      lock (mSyncObject)
      {
        if (mShutDownCalled)
          return;
        mShutDownCalled = true;
      }
      Thread acquisitionThread = mAcquisitionThread;
      ShutdownBackgroundThreads();
      if (AcqFifo != null && GhostMode == false)
      {
        acquisitionThread.Join();
        lock (mSyncObject)
        {
          AcqFifo.OwnedTriggerParams.TriggerEnabled = false;
          AcqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.Manual;
          AcqFifo.Flush();
        }
      }
      AcqFifo = null;
      lock (mSyncObject)
      {
        mRangeImageList.Clear();
      }
    }
    #endregion

    /// <summary>
    /// Passed as the second argument of GetInternal during the Z mapping sweep in the AcqFifo
    /// setter.
    /// </summary>
    private const int GET_INTERNAL_TRIGGER_DELAY = 7028;

    private ICogAcqFifo mAcqFifo;

    private ICogAcqFifo AcqFifo
    {
      get
      {
        lock (mSyncObject)
        {
          return mAcqFifo;
        }
      }
      set
      {
        // Make sure we update the values of the properties that will be read FROM the camera at
        // the same time we update whether or not the imagefifo is null so there is no chance that
        // another thread will query the empiricalData or acqFifo (for property registration) during the acqFifo being null.
        bool notProfileCamera = false;
        double z0ToWorkingSectionBase = 0;
        double workingSectionHeight = 0;
        double workingSectionWidth = 0;
        bool updatedLinearMapping = false;
        lock (mSyncObject)
        {
          // Assigning the same FIFO does nothing, including no notifications.
          if (mAcqFifo == value)
          {
            return;
          }
          // The previous FIFO's handlers are detached, so it can no longer signal
          // mAcqCompletedEvent.
          if (mAcqFifo != null)
          {
            mAcqFifo.Complete -= AcqFifoComplete;
            mAcqFifo.Flushed -= AcqFifoFlushed;
          }
          mAcqFifo = value;
          #region Ensures that we are connecting to a 1100+ GigE profiler
          // A FIFO without profile camera parameters is refused. The exception is thrown only
          // after the lock is released and the rest of the setter has seen a null FIFO, so AcqFifo
          // is null when the exception surfaces.
          if (mAcqFifo != null && mAcqFifo.OwnedProfileCameraParams == null)
          {
            mAcqFifo = null;
            notProfileCamera = true;
          }
          #endregion

          #region Sets up fifo properties for incoming images and grabbing empirical data _only_ when running in non-localization mode (GhostMode == false).
          if (GhostMode == false)
          {
            if (mAcqFifo != null)
            {
              mAcqFifo.Complete += AcqFifoComplete;
            }
            if (mAcqFifo != null)
            {
              // Working-section geometry from the camera's custom features, parsed with the
              // invariant culture. For example, CPZOriginDist 300, far distance 250 and near
              // distance 150 give a base of 50 and a height of 100.
              z0ToWorkingSectionBase = double.Parse(GetCustomPorpertyLocked("CPZOriginDist"), CultureInfo.InvariantCulture) -
                                       double.Parse(GetCustomPorpertyLocked("CPWorkingSectionFarDist"), CultureInfo.InvariantCulture);
              workingSectionHeight = double.Parse(GetCustomPorpertyLocked("CPWorkingSectionFarDist"), CultureInfo.InvariantCulture) -
                                     double.Parse(GetCustomPorpertyLocked("CPWorkingSectionNearDist"), CultureInfo.InvariantCulture);
              workingSectionWidth = double.Parse(GetCustomPorpertyLocked("CPWorkingSectionFarWidth"), CultureInfo.InvariantCulture);
            }
            if (mAcqFifo != null)
            {
              // We want to grab information from the camera at the same time that we set the acqFifo's complete event.
              if (Z_MAPPING_CACHE.ContainsKey(mAcqFifo.FrameGrabber.SerialNumber) == false)
              {
                // The sweep runs once per frame grabber serial number; later connections to the
                // same device reuse the cached mapping. The original zone settings are saved
                // first, because the sweep forces zone 1 on and zone 2 off.
                bool origZone1Enable = mAcqFifo.OwnedProfileCameraParams.ZDetectionEnable;
                bool origZone2Enable = mAcqFifo.OwnedProfileCameraParams.ZDetectionEnable2;
                double origZone1Base = mAcqFifo.OwnedProfileCameraParams.ZDetectionBase;
                double origZone1Height = mAcqFifo.OwnedProfileCameraParams.ZDetectionHeight;
                mAcqFifo.OwnedProfileCameraParams.ZDetectionEnable2 = false;
                mAcqFifo.OwnedProfileCameraParams.ZDetectionEnable = true;
                var newLinearMap = new Dictionary<double, double>();
                mAcqFifo.OwnedProfileCameraParams.ZDetectionBase = z0ToWorkingSectionBase;
                // maxZHeight caps each sweep height. baseZeroValue is the base as read back after
                // being set, and it is added to every map key.
                double maxZHeight = mAcqFifo.OwnedProfileCameraParams.ZDetectionHeightMax;
                double baseZeroValue = mAcqFifo.OwnedProfileCameraParams.ZDetectionBase;
                double keyTime = 5;
                // For each key height, the zone height is set, the FIFO is prepared, and
                // GetInternal is called with secondsToCompleteImage starting at keyTime. Whatever
                // that ref argument holds afterwards is stored under the absolute zone top (height
                // plus base). keyTime runs 5, 30, 55 and so on, and the bool result is not used.
                foreach (var indexedKeyHeight in GetKeyHeightPoints(workingSectionHeight))
                {
                  mAcqFifo.OwnedProfileCameraParams.ZDetectionHeight = Math.Min(maxZHeight, indexedKeyHeight);
                  mAcqFifo.Prepare(); // Prepare the FIFO to apply the new zone band settings.
                  lock (mSyncObject)
                  {
                    double secondsToCompleteImage = keyTime;
                    bool result = this.AcqFifo.GetInternal(ref secondsToCompleteImage, GET_INTERNAL_TRIGGER_DELAY);
                    newLinearMap[indexedKeyHeight + baseZeroValue] = secondsToCompleteImage;
                    keyTime += 25;
                  }
                }
                // Insert an extrapolated value at zero: 2 * (first sample) - (2nd sample).
                if (newLinearMap.ContainsKey(baseZeroValue + 1) && newLinearMap.ContainsKey(baseZeroValue + 2))
                {
                  // For example, samples of 40 at base+1 and 55 at base+2 give 25 at the base. A
                  // working section under 2 high yields no second sample, so no zero point is
                  // added.
                  newLinearMap[baseZeroValue] = 2d * newLinearMap[baseZeroValue + 1] - newLinearMap[baseZeroValue + 2];
                }
                mZMapping = new CogLinearInterpolationMapping(newLinearMap);
                // Reset to the original setting.
                if (origZone1Enable == false && origZone2Enable == false)
                {
                  // Four restore cases follow: neither zone, zone 1 only, zone 2 only, and both.
                  // Zone 1's base and height are restored in each case, and the enable flags are
                  // set back to their saved values.
                  mAcqFifo.OwnedProfileCameraParams.ZDetectionBase = origZone1Base;
                  mAcqFifo.OwnedProfileCameraParams.ZDetectionHeight = origZone1Height;
                  mAcqFifo.OwnedProfileCameraParams.ZDetectionEnable = false;
                }
                else if (origZone1Enable && origZone2Enable == false)
                {
                  mAcqFifo.OwnedProfileCameraParams.ZDetectionBase = origZone1Base;
                  mAcqFifo.OwnedProfileCameraParams.ZDetectionHeight = origZone1Height;
                }
                else if (origZone1Enable == false)
                {
                  mAcqFifo.OwnedProfileCameraParams.ZDetectionBase = origZone1Base;
                  mAcqFifo.OwnedProfileCameraParams.ZDetectionHeight = origZone1Height;
                  mAcqFifo.OwnedProfileCameraParams.ZDetectionEnable = false;
                  mAcqFifo.OwnedProfileCameraParams.ZDetectionEnable2 = true;
                }
                else
                {
                  mAcqFifo.OwnedProfileCameraParams.ZDetectionHeight = origZone1Height;
                  mAcqFifo.OwnedProfileCameraParams.ZDetectionBase = origZone1Base;
                  mAcqFifo.OwnedProfileCameraParams.ZDetectionEnable2 = true;
                }
                // TryAdd leaves an entry that another instance added for the same serial in place;
                // this instance keeps the mapping it just built.
                Z_MAPPING_CACHE.TryAdd(mAcqFifo.FrameGrabber.SerialNumber, mZMapping);
              }
              else
              {
                mZMapping = Z_MAPPING_CACHE[mAcqFifo.FrameGrabber.SerialNumber];
              }
              updatedLinearMapping = true;
            }
          }
          #endregion
        }

        #region Query data from fifo (for ReadOnly mode)
        // Runs outside the lock. EnableZOffset comes from the FIFO's user data (default true), and
        // assigning WorkingSectionBase can move ZOffset through that setter. Ghost mode has no
        // camera geometry, so a span of -1000000 to 1000000 is used instead.
        if (mAcqFifo != null)
        {
          EnableZOffset = FetchUserDataLocked<bool>(mAcqFifo.UserData, "EnableZOffset", true);
          if (GhostMode == false)
          {
            WorkingSectionBase = z0ToWorkingSectionBase;
            WorkingSectionHeight = workingSectionHeight;
            WorkingSectionMaxWidth = workingSectionWidth;
          }
          else
          {
            WorkingSectionBase = -1000000;
            WorkingSectionHeight = 2000000;
            WorkingSectionMaxWidth = 1000000;
          }
        }
        #endregion

        if (notProfileCamera)
          throw new InvalidOperationException("The selected camera is not a DS 1100 series camera.");

        #region Raise notification events to update UI bindings
        // The notifications go out after the working-section values are in place, so bindings that
        // react to AcqFifo see them.
        RaisePropertyChanged(() => AcqFifo);
        RaisePropertyChanged(() => this.YHeightMM);
        if (updatedLinearMapping)
          RaisePropertyChanged(() => ZMapping);
        #endregion
      }
    }

    /// <summary>
    /// Wait a short period for the queue() to be completely flushed.
    /// </summary>
    private void AcqFifoFlushed(object sender, EventArgs e)
    {
      lock (mSyncObject)
      {
        if (mAcqFifo != null)
        {
          // The handler removes itself, so each subscription made by ResetEncoder fires once; it
          // then wakes AcquisitionThread.
          mAcqFifo.Flushed -= AcqFifoFlushed;
        }
      }
      mAcqCompletedEvent.Set();
    }

    private void AcqFifoComplete(object sender, CogCompleteEventArgs e)
    {
      // Each completed acquisition wakes AcquisitionThread. The AutoResetEvent collapses several
      // completions into one wake-up, and the thread then drains every completed image reported by
      // the FIFO state.
      mAcqCompletedEvent.Set();
    }

    /// <summary>
    /// 100 ms: one slice of the completion wait in AcquisitionThread.
    /// </summary>
    private static readonly TimeSpan ACQUISITION_TIME_OUT = new TimeSpan(0, 0, 0, 0, REFRESH_INTERVAL);

    /// <summary>
    /// While not Ready, or with acquisition disabled, the loop sleeps 100 ms. Otherwise it waits
    /// for a completion signal in 100 ms slices. It then drains the completed images under the
    /// lock, records errors and the pending count, sends range images to mImageQueue and the last
    /// intensity image to mIntensityImageToProcess, and re-arms manual acquisitions. Exceptions are
    /// logged and the loop goes on; it ends only when Shutdowning is seen.
    /// </summary>
    private void AcquisitionThread()
    {
      while (true)
      {
        try
        {
          // Exit or Sleep if not aquiring
          bool trySleep;
          lock (mSyncObject)
          {
            if (Shutdowning)
              break;
            trySleep = Status != CogAcqFifoStatusContants.Ready || AcquisitionEnabled == false;
          }
          if (trySleep)
          {
            // Do nothing when we are not online or data acquisition is stopped
            Thread.Sleep(REFRESH_INTERVAL);
            continue;
          }

          bool ready = false;
          int timerCounter = 0;

          // Wait for complete
          while (ready == false)
          {
            ready = mAcqCompletedEvent.WaitOne(ACQUISITION_TIME_OUT);
            timerCounter++;

            lock (mSyncObject)
            {
              if (this.AcqFifo == null || this.Shutdowning)
              {
                break;
              }
              // Example: the eleventh 100 ms timeout makes 1100 ms, which exceeds 1000 and
              // restarts acquisition when the trigger model is Manual; the counter then starts
              // again from zero.
              int totalIntervalMS = timerCounter * ACQUISITION_TIME_OUT.Milliseconds;
              // Restart acquisition periodically in software mode as device for some reason may stop triggering.
              if (totalIntervalMS > 1000 && AcqFifo.OwnedTriggerParams.TriggerModel == CogAcqTriggerModelConstants.Manual)
              {
                AcqFifo.StartAcquire();
                timerCounter = 0;
              }
            }
          }

          List<ICogImage> images = new List<ICogImage>();
          int completedImageCount = 0;

          // Image retrieving, exit or return to sleep if not acquiring.
          lock (mSyncObject)
          {
            // Bail if status changed
            if (Shutdowning || Status != CogAcqFifoStatusContants.Ready || !AcquisitionEnabled)
            {
              if (AcqFifo != null)
              {
                // Flush the whole FIFO once the acquisition stoppped to avoid image backlog.
                AcqFifo.Flush();
              }
              // continue inside the lock statement releases the lock before the next iteration.
              continue;
            }

            //This while loop attempts to empty the queue and all of its completed acquisitions so that
            //we will not keep duplicate images in the FIFO. When grabbing empty images, we want to be sure
            //to be grabbing the most recent ones.
            try
            {
              if (AcqFifo != null)
              {
                int incompletedImageCount;
                bool endOfScan;
                // Only the completed count is used. CompleteAcquire is then called that many
                // times, with -1 as its first argument.
                AcqFifo.GetFifoState(out incompletedImageCount, out completedImageCount, out endOfScan);
              }

              if (completedImageCount > 0 && AcqFifo != null)
              {
                for (int i = 0; i < completedImageCount; i++)
                {
                  int busyStatus;
                  int fetchStatus;

                  ICogImage image = AcqFifo.CompleteAcquire(-1, out busyStatus, out fetchStatus);
                  if (image != null)
                  {
                    images.Add(image);
                    mAcqError = false;
                  }
                  else
                  {
                    // A null image sets mAcqError and a warning text, which UpdateQueueWarnings
                    // keeps visible for a while. The next non-null image clears mAcqError.
                    WarningText = "Warning: CompleteAcquire produced no image.";
                    mAcqError = true;
                  }
                }
              }
            }
            catch (Exception exception)
            {
              WarningText = "Warning: " + exception.Message;
              mAcqError = true;
            }
            // The number of completed images that were waiting, which UpdateQueueWarnings compares
            // with HW_IMAGE_QUEUE_SIZE.
            mPendingImages = completedImageCount;
          } // <- sync object

          // Prepare for next iteration
          mIntensityImageToProcess = images.LastOrDefault(img => img is CogImage24PlanarColor || img is CogImage8Grey);

          // mIntensityImageToProcess, set just above, becomes null when the batch holds no colour
          // or grey image. Range images beyond the free room in the queue are dropped: with 300
          // queued and a cap of 320, at most 20 of this batch are enqueued.
          int currentImageQueueSize = mImageQueue.Count;
          // Concurrent, no lock needed
          foreach (var image in images.OfType<CogImage16Range>().Take(SW_IMAGE_QUEUE_SIZE - currentImageQueueSize))
            mImageQueue.Enqueue(image);

          if (mIntensityImageToProcess != null) //Intensity
          {
            Thread.Sleep(IMAGE_PROCESSION_INTERVAL);  // Otherwise the intensity image flashes
            lock (mSyncObject)
            {
              // Intensity modes use a manual trigger, so every handled intensity image is followed
              // by a new StartAcquire.
              if (AcqFifo.OwnedTriggerParams.TriggerModel == CogAcqTriggerModelConstants.Manual)
              {
                AcqFifo.StartAcquire();
              }
            }
          }
        }
        catch (Exception ex)
        {
          ex.Log();
        }
      }
    }

    /// <summary>
    /// Sample heights for the Z mapping sweep: 1; 2 if the section is at least 2 high; then values
    /// from 3 upward in steps of a tenth of the height while below it; and finally the full height
    /// if it is at least 3. A height of 50 gives 1, 2, 3, 8, 13 and so on up to 48, then 50. A
    /// height of 2.5 gives only 1 and 2.
    /// </summary>
    private IEnumerable<double> GetKeyHeightPoints(double workingSectionHeight)
    {
      // at Z Detection Height = 0, there should **NOT** be any results, hence we start from 1.
      yield return 1;
      if (workingSectionHeight >= 2)
        yield return 2;
      for (double keyHeight = 3; keyHeight < workingSectionHeight; keyHeight += workingSectionHeight / 10)
      {
        yield return keyHeight;
      }
      if (workingSectionHeight >= 3)
        yield return workingSectionHeight; // = Working section height
    }

    /// <summary>
    /// Starts a new frequency-measurement window: the current EncoderCount becomes the baseline,
    /// and the stopwatch restarts under the lock. Called when Status becomes Ready, on image-mode
    /// and motion-input changes, from ResetEncoder, when PropertyUpdateThread starts, and after
    /// each measurement.
    /// </summary>
    private void ResetMeasurementLocked()
    {
      mLastMeasuredEncoderCount = EncoderCount;
      lock (mSyncObject)
      {
        mUpdateStopwatch.Restart();
      }
    }

    /// <summary>
    /// Flushes the ACQ FIFO (on the FG side), and store the flushed images in a queue locally.
    /// </summary>
    private void ResetImageCache()
    {
      if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        lock (mSyncObject)
          AcqFifo.Flush();
      // Replacing the queue instead of draining it discards every range image not yet processed.
      // If the processor thread counted the old queue, its TryDequeue calls on the new one fail
      // and add null entries, which ProcessImage's type filters skip.
      mImageQueue = new ConcurrentQueue<ICogImage>();
    }

    /// <summary>
    /// Query device status and decide what to do on UI.
    /// </summary>
    private bool ProcessTimeElapse(EncoderStatus encoderStatus)
    {
      // Runs on the dispatcher through RoutToUI. It returns false during shutdown, which makes
      // PropertyUpdateThread stop.
      if (Shutdowning)
        return false;
      UpdateTimeDependentProperties(encoderStatus);
      return true;
    }


    #region Encoder Status Query Process

    /// <summary>
    /// 500 ms: the minimum window before MeasureEncoderFrequencyLocked produces a reading.
    /// </summary>
    private static readonly TimeSpan MOTION_MEASUREMENT_INTERVAL = new TimeSpan(0, 0, 0, 0, 500);

    /// <summary>
    /// Consecutive successful polls; any failure resets it to 0.
    /// </summary>
    private long mSuccesfulQueries;
    // The network error warning is only cleared after this many consecutive successful queries.
    private const int NBR_OF_SUCCESSFUL_QUERIES_TO_CLEAR_WARNING = 30;
    /// <summary>
    /// Remaining display times for the hardware and software queue warnings. The software timer is
    /// also used to keep acquisition errors visible.
    /// </summary>
    private System.TimeSpan mDisplayHwWarningRemainingTime;
    private System.TimeSpan mDisplaySwWarningRemainingTime;
    /// <summary>
    /// Extra wait in milliseconds after a failed poll, on top of the regular 100 ms.
    /// </summary>
    private const int NETWORK_ERROR_DELAY_INTERVAR = 300;

    /// <summary>
    /// Reads one encoder snapshot under the lock; any exception marks the snapshot unsuccessful
    /// instead of propagating. The network-error flag is set on every failure and cleared only once
    /// more than 30 consecutive polls have succeeded, that is on the 31st, so an unstable
    /// connection keeps the warning up. UpdateEncoderSettings also calls this on the caller's own
    /// thread.
    /// </summary>
    private EncoderStatus QueryEncoderStatus()
    {
      EncoderStatus encoderStatus = new EncoderStatus();
      bool previouslySucceeded;
      lock (mSyncObject)
      {
        try
        {
          encoderStatus.DistancePerLine = AcqFifo.OwnedLineScanParams.DistancePerLine;
          encoderStatus.CycleTimeUSec = double.Parse(GetCustomPorpertyLocked("CPCycleTimeUSec"), CultureInfo.InvariantCulture);
          encoderStatus.EncoderCount = AcqFifo.OwnedLineScanParams.CurrentEncoderCount;
          TimeSpan timeElapse = mUpdateStopwatch.Elapsed;
          encoderStatus.MaximumLineFrequency = AcqFifo.OwnedLineScanParams.MaximumLineFrequency;
          encoderStatus.MaximumMotionSpeed = AcqFifo.OwnedLineScanParams.MaximumMotionSpeed;
          encoderStatus.LineFrequency = AcqFifo.OwnedLineScanParams.LineFrequency;
          // MeasureEncoderFrequencyLocked can restart the measurement window as a side effect. It
          // is called once per poll, with the elapsed time read just before the other values.
          encoderStatus.MeasuredEncoderFrequency = MeasureEncoderFrequencyLocked(encoderStatus.EncoderCount, timeElapse);
          encoderStatus.QuerySuccessful = true;
        }
        // When the application closes an exception can be thrown as we are querying the network and the camera has been removed.
        catch (Exception)
        {
          encoderStatus.QuerySuccessful = false;
        }
      }

      previouslySucceeded = false;
      bool clearWarning = false;
      lock (mSyncObject)
      {
        //Remove network error symbol when we have exceeded the number of times we would need to have a succesful query.
        if (encoderStatus.QuerySuccessful == true)
        {
          mSuccesfulQueries++;
          if (mSuccesfulQueries > NBR_OF_SUCCESSFUL_QUERIES_TO_CLEAR_WARNING)
            clearWarning = true;
        }
        else
        {
          mSuccesfulQueries = 0;
          previouslySucceeded = true;//If we've failed then clear the count and remember that we haven't been succesful NBR_OF_SUCCESSFUL_QUERIES_TO_CLEAR_WARNING time in a row.
        }
      }

      // previouslySucceeded is true exactly when this poll failed.
      if (previouslySucceeded)
      {
        ImageFifoStatus |= ImageFifoStatus.NetworkError;
      }
      else if (clearWarning)
      {
        //Using AND and Clearing bits
        ImageFifoStatus &= ~ImageFifoStatus.NetworkError;
      }

      return encoderStatus;
    }
    #endregion

    /// <summary>
    /// Polls every 100 ms, plus another 300 ms after a failed poll, and applies successful
    /// snapshots on the dispatcher. The loop ends when Shutdowning is seen or when isRunning is
    /// still false after RoutToUI returns. It therefore keeps running only if the routed delegate
    /// has completed by then.
    /// </summary>
    private void PropertyUpdateThread()
    {
      ResetMeasurementLocked();
      while (true)
      {
        if (Shutdowning)
          break;

        Thread.Sleep(REFRESH_INTERVAL);

        try
        {
          bool isRunning = false;
          EncoderStatus encoderStatus = this.QueryEncoderStatus();
          if (encoderStatus.QuerySuccessful)
          {
            RoutToUI(() => isRunning = ProcessTimeElapse(encoderStatus));
          }
          else
          {
            // In case of network errors waiting REFRESH_INTERVAL does not work
            Thread.Sleep(NETWORK_ERROR_DELAY_INTERVAR);
            continue;
          }
          if (isRunning == false)
            break;
        }
        catch (Exception ex)
        {
          ex.Log();
        }
      }
    }

    /// <summary>
    /// Carries range images from AcquisitionThread to ImageProcessorThread. The producer caps it at
    /// SW_IMAGE_QUEUE_SIZE, and ResetImageCache replaces it with an empty queue.
    /// </summary>
    ConcurrentQueue<ICogImage> mImageQueue = new ConcurrentQueue<ICogImage>();
    ICogImage mIntensityImageToProcess;
    /// <summary>
    /// Latest image of each kind, kept so ImageMode and Refresh3DImage can use it without waiting
    /// for a new acquisition.
    /// </summary>
    private ICogImage mLastIntensityImage;
    private ICogImage mLastRangeImage;

    /// <summary>
    /// Every 5 ms, updates the queue warnings and then takes either the items present in the queue
    /// at the start of the pass (range modes) or the current intensity image, and hands them to
    /// ProcessImage. The same intensity image is handed over on every pass until AcquisitionThread
    /// replaces it.
    /// </summary>
    private void ImageProcessorThread()
    {
      while (true)
      {
        if (Shutdowning)
          break;

        Thread.Sleep(IMAGE_PROCESSION_INTERVAL);

        try
        {
          //Warning and imageFifoStatus queue size changes
          UpdateQueueWarnings();

          //Copy a snapshot of two queues
          List<ICogImage> nextImages = new List<ICogImage>();

          if (ImageMode == CogImageModeConstants.Waterfall || ImageMode == CogImageModeConstants.RangeWithGrey)
          {
            //Normally this should be only one image, but under some console busy circumstance, we need to do this.
            int howManyInList = mImageQueue.Count;

            for (int i = 0; i < howManyInList; i++)
            {
              ICogImage img;
              mImageQueue.TryDequeue(out img);
              nextImages.Add(img);
            }
          }
          else
          {
            nextImages.Add(mIntensityImageToProcess);
          }

          ProcessImage(nextImages);
        }
        catch (Exception ex)
        {
          ex.Log();
        }
      }
    }

    /// <summary>
    /// Sets and clears ImageFifoStatus flags with hysteresis and a minimum display time. With 32
    /// hardware slots, the flag is set at 32 or more pending images. After its 10 s display time
    /// has run down, it is cleared only at 28 or fewer (90% is 28.8). Each call subtracts 5 ms, so
    /// the 10 s timer needs about 2000 calls.
    /// </summary>
    private void UpdateQueueWarnings()
    {
      // Acquisition errors are kept on screen for a while so that they can be seen.
      int pendingImages;
      TimeSpan stopInterval = new TimeSpan(0, 0, 0, 0, IMAGE_PROCESSION_INTERVAL);
      bool acqError = false;
      lock (mSyncObject)
      {
        pendingImages = mPendingImages;
        acqError = mAcqError;
      }

      // These logic make sure that a "network error / queue full" warning will not flash too fast to be seen.
      if (acqError)
      {
        //When there's acq errors we want to show the error message for a longer duration
        ImageFifoStatus |= ImageFifoStatus.AcqError;
        // Re-notifying WarningText makes bindings re-read the message stored by AcquisitionThread.
        // The getter may replace it with a localized network or queue warning.
        this.RaisePropertyChanged(() => WarningText);

        mDisplaySwWarningRemainingTime = new TimeSpan(0, 0, 0, 0, 500);
      }
      else if (!acqError)
      {
        if (mDisplaySwWarningRemainingTime > TimeSpan.Zero)
          mDisplaySwWarningRemainingTime -= stopInterval;

        if (mDisplaySwWarningRemainingTime <= TimeSpan.Zero)
        {
          WarningText = "";
          ImageFifoStatus &= ~ImageFifoStatus.AcqError;
        }
      }

      if (pendingImages <= HW_IMAGE_QUEUE_SIZE * 0.90)
      {
        if (mDisplayHwWarningRemainingTime > TimeSpan.Zero)
          mDisplayHwWarningRemainingTime -= stopInterval;

        if (mDisplayHwWarningRemainingTime <= TimeSpan.Zero)
        {
          ImageFifoStatus &= ~ImageFifoStatus.HardwareQueueFull;
        }
      }
      if (pendingImages >= HW_IMAGE_QUEUE_SIZE)
      {
        ImageFifoStatus |= ImageFifoStatus.HardwareQueueFull;
        mDisplayHwWarningRemainingTime = WARNING_DISPLAY_MIN_TIME;
      }

      // this queue contains results, so it costs the host a lot more resource.
      if (ImageMode != CogImageModeConstants.RecentOnly)
      {
        // With 320 software slots, the flag is set at 319 or more queued images and cleared at 288
        // or fewer. This branch counts down the same timer as the acquisition-error branch above,
        // so outside RecentOnly that timer can lose 10 ms per call.
        if (mImageQueue.Count <= SW_IMAGE_QUEUE_SIZE * 0.90)
        {
          if (mDisplaySwWarningRemainingTime > TimeSpan.Zero)
            mDisplaySwWarningRemainingTime -= stopInterval;

          if (mDisplaySwWarningRemainingTime <= TimeSpan.Zero)
          {
            ImageFifoStatus &= ~ImageFifoStatus.SoftwareQueueFull;
          }
        }
        if (mImageQueue.Count >= SW_IMAGE_QUEUE_SIZE - 1)
        {
          ImageFifoStatus |= ImageFifoStatus.SoftwareQueueFull;
          mDisplaySwWarningRemainingTime = WARNING_DISPLAY_MIN_TIME;
        }
      }
    }

    /// <summary>
    /// Every 100 ms, while acquisition is enabled, routes UpdateImage to the dispatcher, so the
    /// concatenation runs on the UI thread at most about ten times a second.
    /// </summary>
    private void ImageUpdateThread()
    {
      while (true)
      {
        if (Shutdowning)
          break;

        Thread.Sleep(REFRESH_INTERVAL);
        try
        {
          if (AcquisitionEnabled == false)
            continue;//Stop updating UI when the data acquisition is stopped by user.
          RoutToUI(UpdateImage);

        }
        catch (Exception ex)
        {
          ex.Log();
        }
      }
    }

    /// <summary>
    /// Refreshes the displayed image from the latest intensity image or the concatenated range images.
    /// </summary>
    private void UpdateImage()
    {
      if (ImageMode == CogImageModeConstants.RecentOnly)
      {
        // Update UI, but make sure aquireImage method was called at least once, if not then return.
        if (mLastIntensityImage != null)
        {
          LastImage = mLastIntensityImage;
          IntensityImageHeight = LastImage.Height;// The scene Y size unit is pixel, however it changes from image to image
        }
      }
      else
      {
        CogImage16Range temp;

        lock (mSyncObject)
        {
          if (mRangeImageList.Any() == false)//make sure there's image in queue to show
            return;

          //copy range images for latest concatenation
          List<CogImage16Range> allImagesForConcat;
          // With Negative direction and row-order correction, a reversed copy is concatenated, so
          // the live list keeps arrival order for ProcessImage's trimming; otherwise the live list
          // is used directly inside the lock. In both cases the newest strip in arrival order is
          // passed as the argument.
          if (AcquireDirection == CogProfileCameraDirectionConstants.Negative && AutoCorrectPixelRowOrder)
          {
            allImagesForConcat = new List<CogImage16Range>(mRangeImageList);
            allImagesForConcat.Reverse();
          }
          else
          {
            allImagesForConcat = mRangeImageList;
          }

          temp = allImagesForConcat.ConcatenateCopyRegion(mRangeImageList.Last());
        }
        // Cached so ImageMode and Refresh3DImage can reuse it; DeSkewImage works from Last3DImage,
        // which is set to the same image.
        mLastRangeImage = temp;

        Last3DImage = temp;
        LastImage = temp;
        RaisePropertyChanged(() => this.YHeightMM);
      }
    }
    #endregion

    #region Updating Acq Setup Variables Read From Camera on Connect

    /// <summary>
    /// Reads the camera state in one locked block, then assigns every property outside the lock.
    /// InitFromAcqFifo calls this while Status is Initializing, so the setters update the local
    /// fields and notify without writing back to the FIFO. Ghost mode skips the camera's ranges and
    /// field-calibration values, keeps the defaults declared here (for example 0 to 1000 for X
    /// scale), and divides DetectionSensitivity by 1000.
    /// </summary>
    private void LoadSettingsFromCamera()
    {
      double minimumExposure;
      double exposure;
      double contrast;
      double detectionSensitivity;
      double z1Height;
      double z1Base;
      bool highDynamicRange;
      double xScaleMin = 0;
      double xScaleMax = 1000;
      double xScale;
      double zOffsetMin = 0;
      double zOffsetMax = 1000;
      double zOffset;
      double zScaleMin = 0;
      double zScaleMax = 1000;
      double zScale;
      bool binning;
      int zDetectionSamplingMax = 1000;
      int zDetectionSampling;
      double firstPixelLocationMin = -1000000;
      double firstPixelLocationMax = 1000000;
      double firstPixelLocation;
      CogProfileCameraDirectionConstants acquireDirection;
      CogProfileCameraDirectionConstants encoderDirection;
      CogAcqLaserModeConstants laserMode;
      bool detectionZoneEnable1, detectionZoneEnable2;
      double z2Height;
      double z2Base;
      int zDetectionSampling2;
      bool bridgeDetectionZones, linkZones;
      CogProfileCameraLaserDetectionModeConstants laserDetectionMode;
      int startAcqOnEncoder, endAcqOnEncoder;
      bool autoAlignY;
      int originX, width;
      bool showGraphicsInWizard, enableXScale, enableZScale, enableZOffset;
      bool continueToOutputThreshold = false;
      double continueToOutputThresholdValue = 100;
      int minimumBinarizationThreshold = 127;
      int minimumBinarizationLineWidth = 2;
      CogProfileCameraPeakDetectionModeConstants peakDetectionMode;
      bool useFieldCalIfAvail = false;
      int fieldCalSpace3DSensorIndex = 0;
      CogFieldCalibrationSpaceConstants fieldCalSpace = CogFieldCalibrationSpaceConstants.Sensor3D;
      string fieldCalFile = string.Empty;
      double fieldCalXScale = 1.0, fieldCalYScale = 1.0, fieldCalZScale = 1.0;

      bool useDefaultScales = true;

      //Note: do not talk to CogAcqFifo on UI thread. One possible reason: STA exit.
      lock (mSyncObject)
      {
        minimumExposure = AcqFifo.OwnedExposureParams.MinExposure;
        exposure = AcqFifo.OwnedExposureParams.Exposure;
        contrast = AcqFifo.OwnedContrastParams.Contrast;

        if (this.GhostMode == false)
          detectionSensitivity = (double)AcqFifo.OwnedProfileCameraParams.DetectionSensitivity /
              AcqFifo.OwnedProfileCameraParams.DetectionSensitivityMax;
        else
          detectionSensitivity = AcqFifo.OwnedProfileCameraParams.DetectionSensitivity / 1000.0;

        z1Height = AcqFifo.OwnedProfileCameraParams.ZDetectionHeight;
        z1Base = AcqFifo.OwnedProfileCameraParams.ZDetectionBase;
        highDynamicRange = AcqFifo.OwnedProfileCameraParams.HighDynamicRange;
        if (this.GhostMode == false)
        {
          xScaleMin = AcqFifo.OwnedRangeImageParams.XScaleMin;
          xScaleMax = AcqFifo.OwnedRangeImageParams.XScaleMax;
        }
        xScale = AcqFifo.OwnedRangeImageParams.XScale;

        if (this.GhostMode == false)
        {
          zOffsetMin = AcqFifo.OwnedRangeImageParams.ZOffsetMin;
          zOffsetMax = AcqFifo.OwnedRangeImageParams.ZOffsetMax;
        }
        zOffset = AcqFifo.OwnedRangeImageParams.ZOffset;

        if (this.GhostMode == false)
        {
          zScaleMin = AcqFifo.OwnedRangeImageParams.ZScaleMin;
          zScaleMax = AcqFifo.OwnedRangeImageParams.ZScaleMax;
        }
        zScale = AcqFifo.OwnedRangeImageParams.ZScale;
        binning = AcqFifo.OwnedProfileCameraParams.Binning;
        if (this.GhostMode == false)
          zDetectionSamplingMax = AcqFifo.OwnedProfileCameraParams.ZDetectionSamplingMax;
        zDetectionSampling = AcqFifo.OwnedProfileCameraParams.ZDetectionSampling;

        if (this.GhostMode == false)
        {
          firstPixelLocationMin = -AcqFifo.OwnedRangeImageParams.FirstPixelLocationRange;
          firstPixelLocationMax = AcqFifo.OwnedRangeImageParams.FirstPixelLocationRange;
        }

        firstPixelLocation = AcqFifo.OwnedRangeImageParams.FirstPixelLocation;
        acquireDirection = AcqFifo.OwnedLineScanParams.ProfileCameraAcquireDirection;
        encoderDirection = AcqFifo.OwnedLineScanParams.ProfileCameraPositiveEncoderDirection;
        laserMode = AcqFifo.OwnedProfileCameraParams.LaserMode;
        detectionZoneEnable1 = AcqFifo.OwnedProfileCameraParams.ZDetectionEnable;
        detectionZoneEnable2 = AcqFifo.OwnedProfileCameraParams.ZDetectionEnable2;
        z2Height = AcqFifo.OwnedProfileCameraParams.ZDetectionHeight2;
        z2Base = AcqFifo.OwnedProfileCameraParams.ZDetectionBase2;
        zDetectionSampling2 = AcqFifo.OwnedProfileCameraParams.ZDetectionSampling2;
        bridgeDetectionZones = AcqFifo.OwnedProfileCameraParams.BridgeDetectionZones;
        linkZones = AcqFifo.OwnedProfileCameraParams.LinkDetectionZones;
        laserDetectionMode = AcqFifo.OwnedProfileCameraParams.LaserDetectionMode;
        peakDetectionMode = AcqFifo.OwnedProfileCameraParams.PeakDetectionMode;
        startAcqOnEncoder = AcqFifo.OwnedLineScanParams.StartAcqOnEncoderCount;
        endAcqOnEncoder = AcqFifo.OwnedLineScanParams.EndAcqOnEncoderCount;
        autoAlignY = AcqFifo.OwnedRangeImageParams.AutoCorrectPixelRowOrder;
        continueToOutputThreshold = AcqFifo.OwnedRangeImageParams.ZContinuityThresholdEnable;
        continueToOutputThresholdValue = AcqFifo.OwnedRangeImageParams.ZContinuityThreshold;
        minimumBinarizationThreshold = AcqFifo.OwnedProfileCameraParams.BinarizationThreshold;
        minimumBinarizationLineWidth = AcqFifo.OwnedProfileCameraParams.MinimumBinarizationLineWidth;
        if (this.GhostMode == false)
        {
          useFieldCalIfAvail = AcqFifo.OwnedFieldCalibrationParams.UseFieldCalibration;
          fieldCalSpace3DSensorIndex = AcqFifo.OwnedFieldCalibrationParams.FieldCalibrationSpace3DSensorIndex;
          fieldCalSpace = AcqFifo.OwnedFieldCalibrationParams.FieldCalibrationSpace3D;
          fieldCalXScale = AcqFifo.OwnedFieldCalibrationParams.FieldCalibrationXScale;
          fieldCalYScale = AcqFifo.OwnedFieldCalibrationParams.FieldCalibrationYScale;
          fieldCalZScale = AcqFifo.OwnedFieldCalibrationParams.FieldCalibrationZScale;
          fieldCalFile = AcqFifo.OwnedFieldCalibrationParams.FieldCalibrationFile;
        }

        int tempX, tempY, tempWidth, tempHeight;
        AcqFifo.OwnedROIParams.GetROIXYWidthHeight(out tempX, out tempY, out tempWidth, out tempHeight);

        originX = tempX;
        width = tempWidth;

        //wizard specific, from file settings
        showGraphicsInWizard = FetchUserDataLocked(AcqFifo.UserData, "ShowGraphicsInWizard", true);
        enableXScale = FetchUserDataLocked(AcqFifo.UserData, "EnableXScale", true);
        enableZScale = FetchUserDataLocked(AcqFifo.UserData, "EnableZScale", true);
        enableZOffset = FetchUserDataLocked(AcqFifo.UserData, "EnableZOffset", true);
      }

      //Data transfer
      ExposureTime = exposure;
      Contrast = contrast;
      DetectionSensitivity = detectionSensitivity;
      // Zone bases and heights are assigned before the enable flags. Because Status is not Ready
      // here, UpdateZoneValues returns an empty list, so the enable setters do not repair zones
      // during the load.
      ZDetectionHeight = z1Height;
      ZDetectionBase = z1Base;
      HighDynamicRange = highDynamicRange;
      XScaleMin = xScaleMin;
      XScaleMax = xScaleMax;
      XScale = xScale;
      ZOffsetMin = zOffsetMin;
      ZOffsetMax = zOffsetMax;
      ZOffset = zOffset;
      ZScaleMin = zScaleMin;
      ZScaleMax = zScaleMax;
      ZScale = zScale;
      Binning = binning;
      ZDetectionSamplingMax = zDetectionSamplingMax;
      ZDetectionSampling = zDetectionSampling;
      FirstPixelLocationMin = firstPixelLocationMin;
      FirstPixelLocationMax = firstPixelLocationMax;
      FirstPixelLocation = firstPixelLocation;
      AcquireDirection = acquireDirection;
      EncoderDirection = encoderDirection;
      LaserMode = laserMode;
      Zone1Enabled = detectionZoneEnable1;
      Zone2Enabled = detectionZoneEnable2;
      ZDetectionHeight2 = z2Height;
      ZDetectionBase2 = z2Base;
      ZDetectionSampling2 = zDetectionSampling2;
      BridgeDetectionZones = bridgeDetectionZones;
      LinkDetectionZones = linkZones;
      LaserDetectionMode = laserDetectionMode;
      StartAcqOnEncoderCount = startAcqOnEncoder;
      EndAcqOnEncoderCount = endAcqOnEncoder;
      AutoCorrectPixelRowOrder = autoAlignY;
      OriginX = originX;
      WidthX = width;
      //Wizard specific
      EnableGraphics = showGraphicsInWizard;
      EnableXScale = enableXScale;
      EnableZScale = enableZScale;
      // This reads the same user-data key that the AcqFifo setter already applied to
      // EnableZOffset, so the assignment keeps that value.
      EnableZOffset = enableZOffset;
      UpdateYScaleProperties();
      ZContinuityThreshold = continueToOutputThresholdValue;
      ZContinuityThresholdEnable = continueToOutputThreshold;

      PeakDetectionMode = peakDetectionMode;
      BinarizationThreshold = minimumBinarizationThreshold;
      MinimumBinarizationLineWidth = minimumBinarizationLineWidth;

      // FieldCalibrationFile is assigned before UseFieldCalibration. With Status not Ready,
      // neither reaches the FIFO, and mFieldCalibrationFileSuccess keeps its previous value.
      FieldCalibrationFile = fieldCalFile;
      UseFieldCalibration = useFieldCalIfAvail;
      FieldCalibrationSpace3DSensorIndex = fieldCalSpace3DSensorIndex;
      FieldCalibrationSpace3D = fieldCalSpace;
      FieldCalibrationXScale = fieldCalXScale;
      FieldCalibrationYScale = fieldCalYScale;
      FieldCalibrationZScale = fieldCalZScale;
      // useDefaultScales is never read from the camera, so this assigns true on each load.
      UseDefaultScales = useDefaultScales;

      // Encoder-related values are adopted last, through the Update methods with externalCall
      // false.
      SynchronizeEncoderProperties();
    }

    /// <summary>
    /// Returns defaultValue when the key yields null; otherwise the value is cast, so a stored
    /// value of another type throws InvalidCastException.
    /// </summary>
    private T FetchUserDataLocked<T>(CogDictionary userData, string key, T defaultValue)
    {
      object value = userData[key];
      if (value == null)
        return defaultValue;
      return (T)value;
    }
    #endregion

    #region Updating Camera Features For Wizard on Connect (Light Weight Method)
    #region Constructors
    /// <summary>
    /// Created on first use by the AcqFifoFactory property and used to copy the FIFO passed to
    /// InitFromAcqFifo.
    /// </summary>
    CogAcqFifoFactory mAcqFifoFactory;
    #endregion
    #region Fields
    #region image mode and multi vendor
    bool mGhostMode;

    /// <summary>
    /// Offline usage with License from other vendors (including 2D only), there will be some restrictions.
    /// (1) empirical data are all fail to obtain from controller
    /// (2) no communication with the controller
    /// Thus the bulk is completely disabled, and we may provide an own GUI as well.
    /// </summary>
    public bool GhostMode
    {
      get { return mGhostMode; }
      // Set only in InitFromAcqFifo. It becomes true when the FIFO or its copy has no frame
      // grabber, when reading CPZOriginDist fails, or when the user declines to discard invalid
      // zone settings.
      private set
      {
        if (mGhostMode == value) return;
        mGhostMode = value;
        RaisePropertyChanged(() => GhostMode);
      }
    }
    #endregion
    #endregion
    #region Empirical Data Globalization
    /// <summary>
    /// The camera ROI height, in lines, that the wizard sets. Each range strip is this tall, so
    /// ProcessImage keeps YHeight divided by 10 strips, for example 100 strips for a YHeight of
    /// 1000.
    /// </summary>
    private const int RANGE_IMAGE_PORTION_HEIGHT = 10;

    /// <summary>
    /// First stores in properties the values the wizard is about to change: the full ROI height
    /// into YHeight, the pixel format, IgnoreTooFastEncoder and the camera mode. Outside ghost mode
    /// it then reconfigures the camera: a 10-line ROI, skew removal off, too-fast encoder ignored,
    /// trigger on, a 2 s timeout, an intensity camera mode chosen from the ShowGraphicsInWizard
    /// user data, RangeTwo output and a manual trigger.
    /// </summary>
    private void SetWizardSpecificSettingsOnCamera()
    {
      int tempX, tempY, tempWidth, tempHeight;
      lock (mSyncObject)
      {
        AcqFifo.OwnedROIParams.GetROIXYWidthHeight(out tempX, out tempY, out tempWidth, out tempHeight);
        // Region height specifies the target processing height, in lines.
        if (this.GhostMode == false)
          AcqFifo.OwnedROIParams.SetROIXYWidthHeight(tempX, tempY, tempWidth, RANGE_IMAGE_PORTION_HEIGHT);
      }

      YHeight = tempHeight;

      CogImagePixelFormatConstants outputPixelFormat;
      bool validateEncoderSpeed;
      var cameraMode = CogAcqCameraModeConstants.RangeOnly;
      lock (mSyncObject)
      {
        outputPixelFormat = AcqFifo.OutputPixelFormat;
        validateEncoderSpeed = AcqFifo.OwnedLineScanParams.IgnoreTooFastEncoder;
        //Note: the ghost mode settings will be fails to be read!
        if (AcqFifo.OwnedFieldCalibrationParams != null)
          cameraMode = AcqFifo.OwnedProfileCameraParams.CameraMode;
      }

      OutputPixelFormat = outputPixelFormat;
      IgnoreTooFastEncoder = validateEncoderSpeed;
      // The captured camera mode goes through CameraMode's setter, which switches ImageMode to
      // Waterfall or RangeWithGrey unless ImageMode is RecentOnly.
      CameraMode = cameraMode;

      if (this.GhostMode == false)
      {
        lock (mSyncObject)
        {
          if (AcqFifo.OwnedFieldCalibrationParams != null)
            AcqFifo.OwnedFieldCalibrationParams.RemoveSkewFromRangeImage = false;
          AcqFifo.OwnedLineScanParams.IgnoreTooFastEncoder = true;//high speed case
          AcqFifo.OwnedTriggerParams.TriggerEnabled = true;
          AcqFifo.TimeoutEnabled = true;
          AcqFifo.Timeout = 2e3; //2 second
          AcqFifo.OwnedProfileCameraParams.CameraMode = FetchUserDataLocked(AcqFifo.UserData, "ShowGraphicsInWizard", true) ? CogAcqCameraModeConstants.IntensityWithGraphics : CogAcqCameraModeConstants.IntensityOnly;

          AcqFifo.OutputPixelFormat = CogImagePixelFormatConstants.RangeTwo;

          AcqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.Manual;
        }
      }
    }
    #endregion

    #region MultiRangeImages
    /// <summary>
    /// Process the given image into display
    /// </summary>
    private void ProcessImage(List<ICogImage> nextImages)
    {
      // No new image came. Exit.
      if (nextImages.Any() == false)
        return;
      // RecentOnly keeps the newest colour image when graphics are on and the newest grey image
      // when they are off; null entries and images of the other type are ignored. If none matches,
      // the previous intensity image stays.
      if (ImageMode == CogImageModeConstants.RecentOnly && EnableGraphics)
      {
        //Store for next LinesScan operation to process
        var lastImage = nextImages.LastOrDefault(img => img is CogImage24PlanarColor);
        if (lastImage != null)
        {
          mLastIntensityImage = lastImage;
        }
      }
      else if (ImageMode == CogImageModeConstants.RecentOnly && !EnableGraphics)
      {
        var lastImage = nextImages.LastOrDefault(img => img is CogImage8Grey);
        if (lastImage != null)
        {
          mLastIntensityImage = lastImage;
        }
      }
      else if (ImageMode == CogImageModeConstants.Waterfall || ImageMode == CogImageModeConstants.RangeWithGrey)
      {
        List<CogImage16Range> newImages = nextImages.OfType<CogImage16Range>().ToList();
        if (newImages.Any() == false)
          return;
        lock (mSyncObject)
        {
          mRangeImageList.AddRange(newImages);
          // Trims the list to the strips that fit into YHeight, oldest first. A YHeight of 1000
          // with 10-line strips keeps the newest 100, and a strip taller than YHeight still keeps
          // one. The integer division means a YHeight of 1005 also keeps 100.
          int rangeMapSize = Math.Max((int)YHeight / (int)mRangeImageList.Last().Height, 1);
          if (mRangeImageList.Count > rangeMapSize)
            mRangeImageList.RemoveRange(0, mRangeImageList.Count - rangeMapSize);
        }
      }
    }

    /// <summary>
    /// Returns the first child name under the path "^", null for a null tree, and throws
    /// ArgumentException when there are no children.
    /// </summary>
    private string GetFirstSpace(Cog3DCoordinateSpaceTree tree)
    {
      if (tree != null)
      {
        List<string> childNames = tree.ChildNames("^", CogSpaceTreePathnameConstants.Relative);
        if (childNames.Count > 0)
          return childNames[0];
        throw new ArgumentException("no Sensor3D");
      }
      return null;
    }

    /// <summary>
    /// In the halves camera mode, splits the image into a left range half and a right grey half,
    /// stored under "Range" and "Grey". For a width of 2000 both halves are 1000 wide, and with an
    /// odd width of 2001 the last column is dropped. Other modes and null input return null.
    /// </summary>
    private PellaRioDataContainer splitImage(CogImage16Range inputImageRange)
    {
      PellaRioDataContainer container = new PellaRioDataContainer();
      if (mCameraMode == CogAcqCameraModeConstants.RangeGreyInLeftRightHalves && inputImageRange != null)
      {
        int halfWidth = inputImageRange.Width / 2;
        int height = inputImageRange.Height;
        CogRectangle rangeRegion = new CogRectangle();
        rangeRegion.SelectedSpaceName = "#";
        rangeRegion.SetXYWidthHeight(0, 0, halfWidth, height);
        CogRectangle greyRegion = new CogRectangle();
        greyRegion.SelectedSpaceName = "#";
        greyRegion.SetXYWidthHeight(halfWidth, 0, halfWidth, height);
        CogImage16Grey pixelData = inputImageRange.GetPixelData();
        CogCopyRegion copyRegion = new CogCopyRegion();
        copyRegion.SpaceTreeMode = CogCopyRegionSpaceTreeModeConstants.Preserve;
        bool isFilled, isClipped;
        ICogRegion destinationRegion;
        ICogImage rangeHalf = copyRegion.Execute(inputImageRange, rangeRegion, null, out isFilled, out isClipped, out destinationRegion);
        // The grey half is cut from the range image's pixel data, and it takes the range half's
        // pixel-from-root transform, so both halves share coordinates.
        ICogImage greyHalf = copyRegion.Execute(pixelData, greyRegion, null, out isFilled, out isClipped, out destinationRegion);
        greyHalf.PixelFromRootTransform = rangeHalf.PixelFromRootTransform;
        container.Add("Range", rangeHalf as IPellaRioData);
        container.Add("Grey", greyHalf as IPellaRioData);
        return container;
      }
      return null;
    }

    /// <summary>
    /// Searches all descendants of the tree's first space for the first name that contains the
    /// suffix for the selected calibration space. It returns null when none matches; DeSkewImage
    /// then falls back to Sensor3D.
    /// </summary>
    private string RenderSpaceName(CogImage16Range image)
    {
      if (image == null)
        return null;
      Cog3DCoordinateSpaceTree tree = image.CoordinateSpaceTree3D;
      string firstSpace = GetFirstSpace(tree);
      List<string> childNames = tree.AllChildNames(firstSpace, CogSpaceTreePathnameConstants.Relative, true);
      string spaceSuffix = "_Sensor3D";
      if (FieldCalibrationSpace3D == CogFieldCalibrationSpaceConstants.Phys3D)
        spaceSuffix = "_Phys3D";
      else if (FieldCalibrationSpace3D == CogFieldCalibrationSpaceConstants.YLockedToMotion3D)
        spaceSuffix = "_YLockedToMotion3D";
      for (int i = 0; i < childNames.Count; i++)
      {
        if (childNames[i].Contains(spaceSuffix))
          return childNames[i];
      }
      return null;
    }

    /// <summary>
    /// Stitches the current display image into a de-skewed range image (range plus grey in the
    /// halves mode) under mSyncObject. The reference strip is the first, or the last with Negative
    /// direction and row-order correction. Its coordinate tree is assigned to the display image,
    /// its render space picks the output space, and its pixel-from-root transform sets the output
    /// scales. The result's tree is rebuilt, and the new graphic and LastImage are published;
    /// exceptions are shown in a message box.
    /// </summary>
    internal void DeSkewImage()
    {
      lock (mSyncObject)
      {
        if (mRangeImageList.Any() == false)
          return;
        int referenceIndex = 0;
        ICogImage lastImage = Last3DImage;
        if (AcquireDirection == CogProfileCameraDirectionConstants.Negative && AutoCorrectPixelRowOrder)
          referenceIndex = mRangeImageList.Count - 1;
        Cog3DVisionDataStitch stitch = new Cog3DVisionDataStitch();
        PellaRioDataContainer inputData = new PellaRioDataContainer();
        (lastImage as CogImage16Range).CoordinateSpaceTree3D = mRangeImageList[referenceIndex].CoordinateSpaceTree3D;
        if (mCameraMode == CogAcqCameraModeConstants.RangeGreyInLeftRightHalves)
        {
          PellaRioDataContainer halves = splitImage(lastImage as CogImage16Range);
          inputData.Add("Image0", (IPellaRioData)halves);
        }
        else if (mCameraMode == CogAcqCameraModeConstants.RangeOnly)
        {
          inputData.Add("Image0", (IPellaRioData)(lastImage as CogImage16Range));
        }
        stitch.SharedSpaceName3D = "Phys3D";
        string renderSpaceName = RenderSpaceName(mRangeImageList[referenceIndex]);
        string outputSpaceName = renderSpaceName == null ? "Sensor3D" : renderSpaceName;
        stitch.OutputSpaceName3D = outputSpaceName;
        stitch.OutputSpaceSource = "Image0";
        if (mCameraMode == CogAcqCameraModeConstants.RangeOnly)
          stitch.OutputEnable = Cog3DVisionDataStitchOutputConstants.RangeImage;
        else if (mCameraMode == CogAcqCameraModeConstants.RangeGreyInLeftRightHalves)
          stitch.OutputEnable = Cog3DVisionDataStitchOutputConstants.RangeImage | Cog3DVisionDataStitchOutputConstants.GreyImage;
        try
        {
          stitch.OutputImageScaleMode = Cog3DVisionDataStitchScaleModeConstants.Manual;
          ICog3DTransform pixelFromRoot = mRangeImageList[referenceIndex].GetTransform3D(".", "#");
          Cog3DVect3 yAxis = (pixelFromRoot as Cog3DTransformLinear).MapVector(new Cog3DVect3(0, 1, 0));
          Cog3DVect3 zAxis = (pixelFromRoot as Cog3DTransformLinear).MapVector(new Cog3DVect3(0, 0, 1));
          // The X and Y output scales both take the Y component of the mapped Y axis, and the Z
          // scale takes the Z component of the mapped Z axis; Abs drops the sign.
          stitch.OutputImageXScale = Math.Abs(yAxis.Y);
          stitch.OutputImageYScale = Math.Abs(yAxis.Y);
          stitch.OutputImageZScale = Math.Abs(zAxis.Z);
          Cog3DVisionDataStitchResult result = stitch.Execute(inputData);
          string rootSpace = "@";
          string sensorSpace = "@\\Image0\\@\\Sensor3D";
          string imagePrefix = "@\\Image0\\";
          // The stitched tree holds the input under "@\Image0\". The rebuilt tree keeps only the
          // sensor subtree, attached to the root with the original root-from-sensor transform, and
          // the selected space name loses that prefix.
          ICog3DTransform rootFromSensor = result.RangeImage.CoordinateSpaceTree3D.GetTransform(rootSpace, sensorSpace);
          ICog3DTransform stitchedPixelFromRoot = result.RangeImage.PixelFromRootTransform3D;
          CogImage16Range stitchedImage = result.RangeImage;
          Cog3DCoordinateSpaceTree sensorSubtree = stitchedImage.CoordinateSpaceTree3D.CopySubtree(sensorSpace);
          Cog3DCoordinateSpaceTree newTree = new Cog3DCoordinateSpaceTree();
          newTree.AddTree("@", sensorSubtree, rootFromSensor, CogAddSpaceConstants.ReplaceDuplicate);
          stitchedImage.CoordinateSpaceTree3D = newTree;
          stitchedImage.PixelFromRootTransform3D = stitchedPixelFromRoot;
          stitchedImage.SelectedSpaceName3D = result.RangeImage.SelectedSpaceName3D.Substring(imagePrefix.Length);
          if (mCameraMode == CogAcqCameraModeConstants.RangeGreyInLeftRightHalves)
          {
            Last3DImageGraphic = new Cog3DRangeImageGraphic(stitchedImage, result.GreyImage);
            LastImage = result.RangeImage;
          }
          else if (mCameraMode == CogAcqCameraModeConstants.RangeOnly)
          {
            Last3DImageGraphic = new Cog3DRangeImageGraphic(stitchedImage);
            LastImage = result.RangeImage;
          }
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message);
        }
      }
    }

    /// <summary>
    /// Rebuilds Last3DImageGraphic from the cached concatenated range image: range plus grey from
    /// the two halves in the halves camera mode, range only otherwise. It stays null when there is
    /// no cached image or a half is missing.
    /// </summary>
    internal void Refresh3DImage()
    {
      Last3DImageGraphic = null;
      if (mLastRangeImage != null)
      {
        CogImage16Range rangeImage = mLastRangeImage as CogImage16Range;
        if (mCameraMode == CogAcqCameraModeConstants.RangeGreyInLeftRightHalves && rangeImage != null)
        {
          PellaRioDataContainer halves = splitImage(rangeImage);
          if (halves != null)
          {
            CogImage16Range rangeHalf = halves["Range"] as CogImage16Range;
            CogImage16Grey greyHalf = halves["Grey"] as CogImage16Grey;
            if (rangeHalf != null && greyHalf != null)
            {
              Last3DImageGraphic = new Cog3DRangeImageGraphic(rangeHalf, greyHalf);
            }
          }
        }
        else
        {
          Last3DImageGraphic = new Cog3DRangeImageGraphic(rangeImage);
        }
      }
      else
      {
        Last3DImageGraphic = null;
      }
    }

    /// <summary>
    /// Maps pixel column x (at row 0 and height 0) of the newest strip from its "." space into "@"
    /// and returns X; it returns 0 when no strip is stored.
    /// </summary>
    internal double XPixelToMM(double pixelValue)
    {
      lock (mSyncObject)
      {
        if (mRangeImageList.Any())
        {
          Cog3DVect3 mapped = mRangeImageList.Last().GetTransform3D(".", "@").MapPoint(new Cog3DVect3(pixelValue, 0, 0));
          return mapped.X;
        }
        return 0;
      }
    }

    /// <summary>
    /// Empties the strip list, flushes the FIFO and replaces the queue through ResetImageCache, and
    /// blanks the display. mLastRangeImage and mLastIntensityImage are kept.
    /// </summary>
    internal void ClearImage()
    {
      lock (mSyncObject)
      {
        mRangeImageList.Clear();
      }
      ResetImageCache();
      LastImage = null;
    }

    /// <summary>
    /// Centres the ROI on the working section. A width of 100 with XScale 0.25 gives
    /// FirstPixelLocation -50 and WidthX 400; the cast truncates, so XScale 0.3 gives 333.
    /// </summary>
    internal void AutoSizeX()
    {
      FirstPixelLocation = -WorkingSectionMaxWidth / 2;
      OriginX = 0;
      WidthX = (int)(WorkingSectionMaxWidth / XScale);
    }
    #endregion

    #region Encoder Settings

    /// <summary>
    /// Acts only with MotionInput None, while Ready and not in ghost mode. It subscribes the
    /// one-shot Flushed handler, flushes the FIFO, writes "0" to CPEncoderCount, and restarts the
    /// measurement window, so the next frequency reading does not count the jump from the old
    /// value.
    /// </summary>
    public void ResetEncoder()
    {
      if (MotionInput != CogMotionInputConstants.None || Status != CogAcqFifoStatusContants.Ready || GhostMode)
        return;
      lock (mSyncObject)
      {
        AcqFifo.Flushed += AcqFifoFlushed;
        AcqFifo.Flush();
        SetCustomPorpertyLocked("CPEncoderCount", "0");
      }
      EncoderCount = 0;
      ResetMeasurementLocked();
    }

    /// <summary>
    /// Polls the encoder once on the calling thread and applies the snapshot immediately. A failed
    /// poll leaves the properties unchanged but still updates the network-error flag.
    /// </summary>
    private void UpdateEncoderSettings()
    {
      if (Status == CogAcqFifoStatusContants.Ready)
      {
        EncoderStatus encoderStatus = QueryEncoderStatus();
        if (encoderStatus.QuerySuccessful)
        {
          UpdateTimeDependentProperties(encoderStatus);
        }
      }
    }

    /// <summary>
    /// In Freerun, YScale is the user's ExpectedYScale; otherwise it is the distance per line
    /// reported by the camera. With no motion input, MotionSpeed is LineFrequency times
    /// DistancePerLine, for example 2000 times 0.25 gives 500; with any other input it echoes
    /// ExpectedMotionSpeed.
    /// </summary>
    private void UpdateTimeDependentProperties(EncoderStatus encoderStatus)
    {
      if (Status != CogAcqFifoStatusContants.Ready)
        return;
      YScale = MotionInput == CogMotionInputConstants.Freerun ? ExpectedYScale.Value : encoderStatus.DistancePerLine;
      MaximumLineFrequency = encoderStatus.MaximumLineFrequency;
      EncoderCount = encoderStatus.EncoderCount;
      if (MotionInput == CogMotionInputConstants.None)
      {
        if (encoderStatus.MeasuredEncoderFrequency != null)
          MeasuredEncoderFrequency = encoderStatus.MeasuredEncoderFrequency.Value; // Only work if meet the minimal measuerable limit
      }
      MaximumMotionSpeed = encoderStatus.MaximumMotionSpeed;
      if (MotionInput == CogMotionInputConstants.None)
      {
        MotionSpeed = encoderStatus.LineFrequency * encoderStatus.DistancePerLine;
      }
      else
      {
        MotionSpeed = ExpectedMotionSpeed;
      }
      LineFrequency = encoderStatus.LineFrequency;
    }

    /// <summary>
    /// Reads the line-scan settings under one lock and then adopts them through the Update methods
    /// with externalCall false, so nothing is written back and no extra encoder poll is made. The
    /// motion input is applied first.
    /// </summary>
    private void SynchronizeEncoderProperties()
    {
      bool singleChannel;
      double d;
      int s;
      double q;
      double expectedDistancePerLine;
      CogEncoderResolutionConstants enc;
      CogMotionInputConstants motionInput;
      lock (mSyncObject)
      {
        // Need to query values for default constructor inside lock.
        singleChannel = AcqFifo.OwnedLineScanParams.UseSingleChannel;
        d = AcqFifo.OwnedLineScanParams.DistancePerCycle;
        // Only the first out value of GetStepsPerLine is used.
        AcqFifo.OwnedLineScanParams.GetStepsPerLine(out s, out int unused);
        enc = AcqFifo.OwnedLineScanParams.EncoderResolution;
        motionInput = AcqFifo.OwnedLineScanParams.MotionInput;
        q = AcqFifo.OwnedLineScanParams.ExpectedMotionSpeed;
        expectedDistancePerLine = AcqFifo.OwnedLineScanParams.ExpectedDistancePerLine;
      }
      UpdateMotionInput(motionInput);
      UpdateUseSingleChannel(singleChannel);
      UpdateStepsPerLine(s);
      UpdateEncoderResolution(enc);
      UpdateDistancePerCycle(d);
      UpdateExpectedMotionSpeed(q);
      UpdateExpectedYScale(expectedDistancePerLine);
    }

    private const int MAXIMUM_POSSIBLE_MOTION_SPEED = 900000;

    /// <summary>
    /// Returns counts per second over the window, ignoring direction because the step is absolute.
    /// For example, a baseline of 1200, a count of 1800 and 600 ms elapsed give 600 / 600 × 1000 =
    /// 1000. Within 500 ms, or with a motion input other than None, it returns null and keeps the
    /// window running.
    /// </summary>
    private System.Nullable<double> MeasureEncoderFrequencyLocked(int encoderCount, TimeSpan elapsed)
    {
      if (MotionInput == CogMotionInputConstants.None && elapsed > MOTION_MEASUREMENT_INTERVAL)
      {
        int encoderStep = Math.Abs(mLastMeasuredEncoderCount - encoderCount);
        ResetMeasurementLocked();
        mLastMeasuredEncoderCount = encoderCount;
        return (encoderStep / elapsed.TotalMilliseconds) * 1000;
      }
      return null;
    }

    #endregion

    #region Pass-through version of custom properties getter/setter semantics

    /// <summary>
    /// Reads a GigE feature of the frame grabber as a string under the lock; callers parse numeric
    /// features with the invariant culture.
    /// </summary>
    private string GetCustomPorpertyLocked(string name)
    {
      lock (mSyncObject)
      {
        return AcqFifo.FrameGrabber.OwnedGigEAccess.GetFeature(name);
      }
    }

    /// <summary>
    /// Writes a GigE feature as a string under the lock; used by ResetEncoder to zero
    /// CPEncoderCount.
    /// </summary>
    private void SetCustomPorpertyLocked(string name, string value)
    {
      lock (mSyncObject)
      {
        AcqFifo.FrameGrabber.OwnedGigEAccess.SetFeature(name, value);
      }
    }

    #endregion

    #endregion

    #region Feature Limits
    /// <summary>
    /// Static, so Z mappings survive across instances for the life of the process; keyed by frame
    /// grabber serial number.
    /// </summary>
    private static readonly ConcurrentDictionary<string, CogLinearInterpolationMapping> Z_MAPPING_CACHE
       = new ConcurrentDictionary<string, CogLinearInterpolationMapping>();

    #endregion

    #region Image display

    private bool mEnableXScale = true;
    public bool EnableXScale
    {
      get { return mEnableXScale; }
      set
      {
        // Turning this off makes XScale equal YScale immediately, and YScale's setter keeps it
        // equal on later polls.
        if (mEnableXScale == value) return;

        mEnableXScale = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
          }
        }
        if (!EnableXScale)
          XScale = YScale;
        RaisePropertyChanged(() => EnableXScale);
      }
    }
    #endregion

    #region General UI Display
    private bool mEnableZScale = true;

    public bool EnableZScale
    {
      get { return mEnableZScale; }
      set
      {
        // Turning this off sets ZScale from CalculateAutoZScale immediately, and again whenever
        // DetectionZoneMaximumHeight changes.
        if (mEnableZScale == value) return;

        mEnableZScale = value;
        if (!EnableZScale)
          ZScale = CalculateAutoZScale();
        RaisePropertyChanged(() => EnableZScale);
      }
    }
    private bool mEnableZOffset;
    public bool EnableZOffset
    {
      get { return mEnableZOffset; }
      set
      {
        // Turning this off snaps ZOffset to DetectionBottom, and the zone and working-section
        // setters keep it there afterwards.
        if (mEnableZOffset == value) return;

        mEnableZOffset = value;
        if (!mEnableZOffset)
          ZOffset = this.DetectionBottom;
        RaisePropertyChanged(() => EnableZOffset);
      }
    }
    #endregion
    #region Scaling

    /// <summary>
    /// Zone 1's base if zone 1 is on, otherwise zone 2's base if zone 2 is on, otherwise the
    /// working-section base; this is the automatic Z offset.
    /// </summary>
    private double DetectionBottom
    {
      get
      {
        if (Zone1Enabled)
          return ZDetectionBase;
        if (Zone2Enabled)
          return ZDetectionBase2;
        return WorkingSectionBase;
      }
    }

    /// <summary>
    /// Sets the z scale in relation to the total height (offset included).
    /// </summary>
    /// <returns></returns>
    private double CalculateAutoZScale()
    {
      // Map the maximum detection height onto the 16 bit range, clamped to the allowed z scale range.
      double percent = DetectionZoneMaximumHeight / 65535.0;
      // For example, 45 / 65535 is about 0.00069 before clamping. ZScaleMin and ZScaleMax must
      // already be loaded, because with both still 0 every result clamps to 0.
      return Math.Min(Math.Max(percent, ZScaleMin), ZScaleMax);
    }

    private double CurrentResoultion
    {
      get
      {
        return UseSingleChannel ? 1 : EncoderResolution.ToDouble();
      }
    }
    #endregion

    #region Under the hood
    // Cached from GET register
    private bool mTriggerEnabled;

    /// <summary>
    /// Mirrors AcquisitionEnabled through UpdateInnerTriggerEnabled, so stopping acquisition also
    /// disables the camera trigger while connected.
    /// </summary>
    public bool TriggerEnabled
    {
      get { return mTriggerEnabled; }
      private set
      {
        if (value == mTriggerEnabled)
          return;
        mTriggerEnabled = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedTriggerParams.TriggerEnabled = value;
          }
        }
        RaisePropertyChanged(() => TriggerEnabled);
      }
    }

    private void UpdateInnerTriggerEnabled()
    {
      TriggerEnabled = AcquisitionEnabled;
    }

    /// <summary>
    /// Flushes first, so images of the old mode are discarded. RecentOnly uses an intensity mode
    /// (with or without graphics) on a manual trigger and starts one acquisition here;
    /// AcquisitionThread re-arms it after each intensity image. RangeWithGrey uses the halves
    /// camera mode and every other image mode uses range-only, both with free-run triggering.
    /// </summary>
    private void UpdateInnerCameraMode()
    {
      lock (mSyncObject)
      {
        AcqFifo.Flush();
        if (ImageMode == CogImageModeConstants.RecentOnly)
        {
          AcqFifo.OwnedProfileCameraParams.CameraMode = EnableGraphics ? CogAcqCameraModeConstants.IntensityWithGraphics : CogAcqCameraModeConstants.IntensityOnly;
          AcqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.Manual;
          AcqFifo.StartAcquire();
        }
        else if (ImageMode == CogImageModeConstants.RangeWithGrey)
        {
          AcqFifo.OwnedProfileCameraParams.CameraMode = CogAcqCameraModeConstants.RangeGreyInLeftRightHalves;
          AcqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.FreeRun;
        }
        else
        {
          AcqFifo.OwnedProfileCameraParams.CameraMode = CogAcqCameraModeConstants.RangeOnly;
          AcqFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.FreeRun;
        }
      }
    }

    /// <summary>
    /// Clears the shutdown flag, so Shutdowning on the dispatcher thread reads false again. It also
    /// marks the status NotConnected and starts a new generation of threads (none in ghost mode).
    /// </summary>
    private void Restart()
    {
      this.mShutDownCalled = false;
      this.Status = CogAcqFifoStatusContants.NotConnected;
      StartBackgroundThreads();
    }
    #endregion
    #endregion

    #region Track common properties
    #region Area scan acquisition settings, detection zone configuration

    private bool mAcquisitionEnabled = true;

    /// <summary>
    /// AcquisitionThread reads this under the lock: false makes it sleep and flush the FIFO. It
    /// also stops ImageUpdateThread's display refresh and turns the camera trigger off.
    /// </summary>
    public bool AcquisitionEnabled
    {
      get { return mAcquisitionEnabled; }
      set
      {
        lock (mSyncObject)
        {
          if (mAcquisitionEnabled == value)
            return;
          mAcquisitionEnabled = value;
        }
        RaisePropertyChanged(() => AcquisitionEnabled);
        UpdateInnerTriggerEnabled();
      }
    }
    #endregion
    #endregion

    /// <summary>
    /// The Z mapping built or taken from the cache in the AcqFifo setter; it is not built in ghost
    /// mode.
    /// </summary>
    CogLinearInterpolationMapping mZMapping;
    #region Range image thread

    /// <summary>
    /// 10 s: the minimum time the queue-full warnings stay set once raised.
    /// </summary>
    readonly static TimeSpan WARNING_DISPLAY_MIN_TIME = new TimeSpan(0, 0, 0, 10);

    private int mIntensityImageHeight;
    #endregion

    #region Device - to - host transfer status
    /// <summary>
    /// HW_IMAGE_QUEUE_SIZE is the pending-image count that raises the hardware warning.
    /// SW_IMAGE_QUEUE_SIZE both caps mImageQueue and sets the software warning threshold.
    /// </summary>
    private const int HW_IMAGE_QUEUE_SIZE = 32;
    private const int SW_IMAGE_QUEUE_SIZE = 320;

    private string mWarningText;
    private bool mAcqError;
    private int mPendingImages;
    private ImageFifoStatus mImageFifoStatus;

    /// <summary>
    /// The getter gives a network error priority over a queue warning, and either one replaces the
    /// stored text with a localized message. Otherwise it returns the text last stored by
    /// AcquisitionThread, or the empty text set by UpdateQueueWarnings. The setter raises no
    /// notification.
    /// </summary>
    public string WarningText
    {
      get
      {
        if (this.ImageFifoStatus.HasFlag(ImageFifoStatus.NetworkError))
        {
          mWarningText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkWarnNetworkError");
        }
        else if (this.ImageFifoStatus.HasFlag(ImageFifoStatus.SoftwareQueueFull) || this.ImageFifoStatus.HasFlag(ImageFifoStatus.HardwareQueueFull))
        {
          mWarningText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkWarnQueueFull");
        }
        return mWarningText;
      }
      set
      {
        mWarningText = value;
      }
    }

    /// <summary>
    /// A flag set changed with |= and &amp;= ~ by the property, queue and acquisition paths; each
    /// change is notified through the dispatcher.
    /// </summary>
    public ImageFifoStatus ImageFifoStatus
    {
      get { return mImageFifoStatus; }
      private set
      {
        if (mImageFifoStatus == value)
          return;
        mImageFifoStatus = value;
        RaisePropertyChanged(() => this.ImageFifoStatus);
      }
    }
    #endregion

    #region Field Calibration

    private System.Collections.Generic.Dictionary<int, string> mLaserModeItems;

    public System.Collections.Generic.Dictionary<int, string> LaserModeItems
    {
      get { return mLaserModeItems; }
      set
      {
        if (value == mLaserModeItems) return;
        mLaserModeItems = value;
        RaisePropertyChanged(() => LaserModeItems);
      }
    }

    /// <summary>
    /// Hard code the laser mode options, this list is typically constant.
    /// </summary>
    private void SetLaserModeItems()
    {
      Dictionary<int, String> pre = new Dictionary<int, string>();
        pre.Add((int)CogAcqLaserModeConstants.Off, 
            CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkOffCmbItem"));
      // The On entry is offered for this one family only; Off and Strobed are always listed. Keys
      // are the enum values cast to int.
      if (this.CameraFamily == CogProfileCameraFamilyConstants.DS1100)
        pre.Add((int)CogAcqLaserModeConstants.On,
            CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkOnCmbItem"));
      pre.Add((int)CogAcqLaserModeConstants.Strobed,
          CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RKStrobedCmbItem"));
      LaserModeItems = pre;
    }

    private CogAcqLaserModeConstants mLaserMode;

    public CogAcqLaserModeConstants LaserMode
    {
      get
      {
        return mLaserMode;
      }
      set
      {
        // Sent to the profile camera parameters while connected. The choices shown for it come
        // from LaserModeItems.
        if (mLaserMode == value)
          return;
        mLaserMode = value;

        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedProfileCameraParams.LaserMode = value;
          }
        }
        RaisePropertyChanged(() => LaserMode);
      }
    }
    #endregion

    #region Image Acquisition (to separate module)
    #region ScaleOffset - no corresponding features
    /// <summary>
    /// Maps detection-zone tops to the values measured in the sweep. It is notified when the
    /// AcqFifo setter builds or reuses it.
    /// </summary>
    public CogLinearInterpolationMapping ZMapping
    {
      get
      {
        return mZMapping;
      }
    }
    #endregion

    #region Range Image Requirements
    /// <summary>
    /// Set from the displayed intensity image on each UpdateImage in RecentOnly mode, because the
    /// height can change from image to image.
    /// </summary>
    public int IntensityImageHeight
    {
      get { return mIntensityImageHeight; }
      private set
      {
        if (mIntensityImageHeight == value) return;
        mIntensityImageHeight = value;
        RaisePropertyChanged(() => IntensityImageHeight);
      }
    }
    #endregion
    #endregion
    #region Image pool & Acquisition
    #region triggers and exposure rate

    private CogImagePixelFormatConstants mOutputPixelFormat;

    /// <summary>
    /// Holds the camera's pixel format from before SetWizardSpecificSettingsOnCamera switched it to
    /// RangeTwo; setting it does not write to the FIFO.
    /// </summary>
    public CogImagePixelFormatConstants OutputPixelFormat
    {
      get { return mOutputPixelFormat; }
      set
      {
        if (value == mOutputPixelFormat)
          return;
        mOutputPixelFormat = value;
        RaisePropertyChanged(() => OutputPixelFormat);
      }
    }

    private int mStartAcqOnEncoderCount;

    public int StartAcqOnEncoderCount
    {
      get { return mStartAcqOnEncoderCount; }
      set
      {
        // Sent to the line-scan parameters while connected and loaded from them in
        // LoadSettingsFromCamera; EndAcqOnEncoderCount below works the same way.
        if (value == mStartAcqOnEncoderCount)
          return;
        mStartAcqOnEncoderCount = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedLineScanParams.StartAcqOnEncoderCount = value;
          }
        }
        RaisePropertyChanged(() => StartAcqOnEncoderCount);
      }
    }

    private int mEndAcqOnEncoderCount;

    public int EndAcqOnEncoderCount
    {
      get { return mEndAcqOnEncoderCount; }
      set
      {
        if (value == mEndAcqOnEncoderCount)
          return;
        mEndAcqOnEncoderCount = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedLineScanParams.EndAcqOnEncoderCount = value;
          }
        }
        RaisePropertyChanged(() => EndAcqOnEncoderCount);
      }
    }

    private bool mAutoCorrectPixelRowOrder;

    /// <summary>
    /// Also affects the display: with Negative direction, UpdateImage reverses the strip order and
    /// DeSkewImage uses the last strip as reference. A change discards the stored strips and the
    /// encoder count.
    /// </summary>
    public bool AutoCorrectPixelRowOrder
    {
      get { return mAutoCorrectPixelRowOrder; }
      set
      {
        if (value == mAutoCorrectPixelRowOrder)
          return;
        mAutoCorrectPixelRowOrder = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            AcqFifo.OwnedRangeImageParams.AutoCorrectPixelRowOrder = value;
          }
        }
        ResetEncoder();
        ClearImage();
        RaisePropertyChanged(() => AutoCorrectPixelRowOrder);
      }
    }

    private bool mIgnoreTooFastEncoder;

    /// <summary>
    /// Holds the camera's value from before the wizard forced it to true; it is not written back.
    /// </summary>
    public bool IgnoreTooFastEncoder
    {
      get { return mIgnoreTooFastEncoder; }
      set
      {
        if (value == mIgnoreTooFastEncoder)
          return;
        mIgnoreTooFastEncoder = value;
        RaisePropertyChanged(() => IgnoreTooFastEncoder);
      }
    }
    #endregion

    #region Property

    private int mOriginX;

    public int OriginX
    {
      get { return mOriginX; }
      set
      {
        // Only the ROI X changes; Y, width and height are taken from the camera's current ROI. The
        // FIFO is then flushed, so images taken with the old ROI are dropped.
        if (value == mOriginX)
          return;
        mOriginX = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            int x, y, roiWidth, roiHeight;
            AcqFifo.OwnedROIParams.GetROIXYWidthHeight(out x, out y, out roiWidth, out roiHeight);
            AcqFifo.OwnedROIParams.SetROIXYWidthHeight(value, y, roiWidth, roiHeight);
            AcqFifo.Flush();
          }
        }
        RaisePropertyChanged(() => OriginX);
      }
    }

    private int mWidthX;

    public int WidthX
    {
      get { return mWidthX; }
      set
      {
        // Only the ROI width changes, keeping the camera's current X, Y and height, followed by a
        // flush like OriginX.
        if (value == mWidthX)
          return;
        mWidthX = value;
        if (Status == CogAcqFifoStatusContants.Ready && GhostMode == false)
        {
          lock (mSyncObject)
          {
            int x, y, roiWidth, roiHeight;
            AcqFifo.OwnedROIParams.GetROIXYWidthHeight(out x, out y, out roiWidth, out roiHeight);
            AcqFifo.OwnedROIParams.SetROIXYWidthHeight(x, y, value, roiHeight);
            AcqFifo.Flush();
          }
        }
        RaisePropertyChanged(() => WidthX);
      }
    }
    #endregion
    #endregion
    #region Track extended mFeatures

    #region Field calibration

    private CogAcqCameraModeConstants mCameraMode;

    public CogAcqCameraModeConstants CameraMode
    {
      get { return mCameraMode; }
      set
      {
        // Unless the view is in RecentOnly, ImageMode switches to match: halves gives
        // RangeWithGrey and range-only gives Waterfall; other camera modes leave it unchanged.
        // splitImage, DeSkewImage and Refresh3DImage read mCameraMode to choose between range-only
        // and range-plus-grey handling.
        if (mCameraMode == value)
          return;
        mCameraMode = value;
        if (ImageMode != CogImageModeConstants.RecentOnly)
        {
          if (mCameraMode == CogAcqCameraModeConstants.RangeGreyInLeftRightHalves)
            ImageMode = CogImageModeConstants.RangeWithGrey;
          else if (mCameraMode == CogAcqCameraModeConstants.RangeOnly)
            ImageMode = CogImageModeConstants.Waterfall;
        }
        RaisePropertyChanged(() => CameraMode);
      }
    }
    #endregion
    #endregion

    #region Constructors
    /// <summary>
    /// Captures the current thread's dispatcher for all later notifications. Setting Status goes
    /// through its setter, which takes mSyncObject and recalculates the detection-zone height (0
    /// while not Ready).
    /// </summary>
    internal CogAcqSetup()
    {
      mDispatcher = Dispatcher.CurrentDispatcher;
      this.Status = CogAcqFifoStatusContants.NotConnected;
    }

    /// <summary>
    /// Creates the factory on first access and reuses it afterwards.
    /// </summary>
    private CogAcqFifoFactory AcqFifoFactory
    {
      get
      {
        return mAcqFifoFactory ??
               (mAcqFifoFactory = new CogAcqFifoFactory());
      }
    }

    #endregion

    /// <summary>
    /// True only after the user declined to discard invalid zone settings; GhostMode is then true
    /// as well.
    /// </summary>
    internal bool IsReadOnlyMode { get; private set; }

    /// <summary>
    /// Checks the copied FIFO before it is adopted. The lowest enabled base (zone 1's if enabled,
    /// else zone 2's) must not fall below the working-section base, and the top of the enabled
    /// layout must not exceed the section top. With both zones on and unlinked, zone 1's top must
    /// not pass zone 2's base. Example: origin 300, far 250 and near 150 give a section from 50 to
    /// 150; zone 1 alone at base 60 with height 100 reaches 160 and is invalid.
    /// </summary>
    private bool IsZoneSettingsInvalid(ICogAcqFifo copiedFifo)
    {
      lock (mSyncObject)
      {
        // Query for storage purposes
        double z0ToWA = double.Parse(copiedFifo.FrameGrabber.OwnedGigEAccess.GetFeature("CPZOriginDist"), CultureInfo.InvariantCulture);
        double waTFar = double.Parse(copiedFifo.FrameGrabber.OwnedGigEAccess.GetFeature("CPWorkingSectionFarDist"), CultureInfo.InvariantCulture);
        double waNear = double.Parse(copiedFifo.FrameGrabber.OwnedGigEAccess.GetFeature("CPWorkingSectionNearDist"), CultureInfo.InvariantCulture);
        double workingSectionBase = z0ToWA - waTFar;
        double workingSectionHeight = waTFar - waNear;
        double z1Base = workingSectionBase;
        if (copiedFifo.OwnedProfileCameraParams.ZDetectionEnable2)
          z1Base = copiedFifo.OwnedProfileCameraParams.ZDetectionBase2;
        if (copiedFifo.OwnedProfileCameraParams.ZDetectionEnable)
          z1Base = copiedFifo.OwnedProfileCameraParams.ZDetectionBase;
        double z2Top;
        //If no zones are enabled then the top is the top of the working section.
        if (copiedFifo.OwnedProfileCameraParams.ZDetectionEnable == false && copiedFifo.OwnedProfileCameraParams.ZDetectionEnable2 == false)
          z2Top = workingSectionBase + workingSectionHeight;
        else if (copiedFifo.OwnedProfileCameraParams.ZDetectionEnable == true && copiedFifo.OwnedProfileCameraParams.ZDetectionEnable2 == false)
          z2Top = copiedFifo.OwnedProfileCameraParams.ZDetectionBase + copiedFifo.OwnedProfileCameraParams.ZDetectionHeight;
        else if (copiedFifo.OwnedProfileCameraParams.ZDetectionEnable == true && copiedFifo.OwnedProfileCameraParams.ZDetectionEnable2 == true && copiedFifo.OwnedProfileCameraParams.LinkDetectionZones == true)
          z2Top = copiedFifo.OwnedProfileCameraParams.ZDetectionBase + copiedFifo.OwnedProfileCameraParams.ZDetectionHeight +
              copiedFifo.OwnedProfileCameraParams.ZDetectionBase2 + copiedFifo.OwnedProfileCameraParams.ZDetectionHeight2;
        else
          z2Top = copiedFifo.OwnedProfileCameraParams.ZDetectionBase2 + copiedFifo.OwnedProfileCameraParams.ZDetectionHeight2;

        // Zones outside the working section are illegal.
        if (z2Top > z0ToWA - waTFar + workingSectionHeight || z1Base < z0ToWA - waTFar)
        {
          return true;
        }
        // If the user show zone 1 then zone 2 base can't be within the bounds of zone 1
        else if (copiedFifo.OwnedProfileCameraParams.ZDetectionBase + copiedFifo.OwnedProfileCameraParams.ZDetectionHeight > copiedFifo.OwnedProfileCameraParams.ZDetectionBase2 &&
            copiedFifo.OwnedProfileCameraParams.ZDetectionEnable == true && copiedFifo.OwnedProfileCameraParams.ZDetectionEnable2 == true && copiedFifo.OwnedProfileCameraParams.LinkDetectionZones == false)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Initializes this instance from an existing ICogAcqFifo object.
    /// </summary>
    /// <param name="acqFifo">The acq fifo.</param>
    public void InitFromAcqFifo(ICogAcqFifo acqFifo)
    {
      if (acqFifo == null)
        throw new ArgumentException("acqFifo");
      // A second initialization needs ShutDown first, because ShutDown clears AcqFifo.
      if (this.AcqFifo != null)
        throw new InvalidOperationException(
            "This method cannot be called when the object is already initialized. Hint: you should call Shutdown() first, then try to initialize this instance again.");
      this.GhostMode = acqFifo.FrameGrabber == null;

      ICogAcqFifo newFifo = null;
      var actualFifo = acqFifo as CogAcqFifoGigE;
      // Anything other than a GigE FIFO with profile camera parameters returns silently, leaving
      // Status and the threads untouched.
      if (actualFifo == null || actualFifo.OwnedProfileCameraParams == null) return;
      newFifo = AcqFifoFactory.CreateAcqFifoFrom(actualFifo);

      if (this.GhostMode == false)
      {
        this.GhostMode = newFifo.FrameGrabber == null;
        //In the case that we are connecting to a RUNNING profiler we should always try to read from the camera to see if configuration (operating) mode is available (not always read-only).
        if (this.GhostMode == false)
        {
          try
          {
            lock (mSyncObject)
            {
              //Query a feature that specifically determines whether we have access to the camera.
              var discard = newFifo.FrameGrabber.OwnedGigEAccess.GetFeature("CPZOriginDist");
            }
          }
          catch (System.Exception) //Creatiion exception if we do not have read access.
          {
            this.GhostMode = true;
          }
        }
      }
      bool reKeepUnrelatedZones = false;
      // Invalid zones prompt the user. No switches to ghost and read-only mode; Yes continues
      // normally and, once settings are loaded, resets to zone 1 covering the whole working
      // section.
      if (this.GhostMode == false && IsZoneSettingsInvalid(newFifo) == true)
      {
        MessageBoxResult discardInvalidSettings = MessageBox.Show(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RKInvalidZoneMessage"),
          CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RKInvalidZoneTitle"), MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes, MessageBoxOptions.DefaultDesktopOnly);
        if (discardInvalidSettings == MessageBoxResult.No)
        {
          this.GhostMode = true;
          this.IsReadOnlyMode = true;
        }
        else
        {
          reKeepUnrelatedZones = true;
        }
      }

      // Restart runs before AcqFifo is assigned, so the new threads start while the status is not
      // Ready; the acquisition thread sleeps until Ready.
      this.Restart();
      this.Status = CogAcqFifoStatusContants.Initializing;
      // The setter throws InvalidOperationException for a camera without profile parameters, and
      // that exception leaves this method with Status at Initializing.
      AcqFifo = newFifo;

      if (AcqFifo != null)
      {
        // The limits are chosen by camera family before any MinMax property is used, because those
        // properties are null until these assignments run.
        CameraFamily = AcqFifo.OwnedProfileCameraParams.CameraFamily;
        //There are no corresponding custom mFeatures of these properties.
        mExpectedMotionSpeed = FeatureTypeAndLimitsHelper.ConsumeDoubleFromLookupTable(mFeatureLimitsMapping[CameraFamily]["ExpectedMotionSpeed"]);
        mYHeight = FeatureTypeAndLimitsHelper.ConsumeIntFromLookupTable(mFeatureLimitsMapping[CameraFamily]["YHeight"]);
        mExpectedYScale = FeatureTypeAndLimitsHelper.ConsumeDoubleFromLookupTable(mFeatureLimitsMapping[CameraFamily]["ExpectedYScale"]);

        mDistancePerCycle = FeatureTypeAndLimitsHelper.ConsumeDoubleFromLookupTable(mFeatureLimitsMapping[CameraFamily]["DistancePerCycle"]);
        mStepsPerLine = FeatureTypeAndLimitsHelper.ConsumeIntFromLookupTable(mFeatureLimitsMapping[CameraFamily]["StepsPerLine"]);
        mExposureTime = FeatureTypeAndLimitsHelper.ConsumeDoubleFromLookupTable(mFeatureLimitsMapping[CameraFamily]["ExposureTime"]);

        SetWizardSpecificSettingsOnCamera();
        LoadSettingsFromCamera();
        // Ready is set only after the load, so from here on setters write to the camera. The
        // Status setter also restarts the measurement and computes the detection-zone height.
        this.Status = CogAcqFifoStatusContants.Ready;
        SetLaserModeItems();
        if (this.GhostMode == false)
        {
          UpdateEncoderSettings();
        }
        // If we're connecting to a fifo where these have already been set then they should mirror the fifo values, not be overwritten.
        if (!EnableXScale && !XScale.IsNear(YScale))
          EnableXScale = true;
        if (!EnableZScale && !ZScale.IsNear(CalculateAutoZScale()))
          EnableZScale = true;
        if (!EnableZOffset && !ZOffset.IsNear(DetectionBottom))
          EnableZOffset = true;
        // The zone reset runs after Ready, so these assignments reach the camera. Zone1Enabled's
        // setter may already repair the zone through UpdateZoneValues before the explicit base and
        // height are set.
        if (reKeepUnrelatedZones == true)
        {
          Zone2Enabled = false;
          Zone1Enabled = true;
          ZDetectionBase = WorkingSectionBase;
          ZDetectionHeight = WorkingSectionHeight;
        }
        // Applies the current ImageMode's camera mode and trigger model, flushing the FIFO first.
        UpdateInnerCameraMode();
      }
      else
      {
        // Without an adopted FIFO, ghost mode still reports Ready, while a normal connection
        // reports NotConnected.
        if (this.GhostMode == true)
          this.Status = CogAcqFifoStatusContants.Ready;
        else
          this.Status = CogAcqFifoStatusContants.NotConnected;
      }
    }

    protected override void RaisePropertyChanged<T>(Expression<Func<T>> expression)
    {
      // Every notification of this class, including those raised on background threads, goes
      // through RoutToUI, and it is dropped once Shutdowning is true for the thread the delegate
      // runs on.
      this.RoutToUI(() => base.RaisePropertyChanged(expression));
    }
  }
}
