/*
 * Provides a bindable setup model for a camera acquisition FIFO, behind a WinForms form.
 * InitFromAcqFifo receives the caller's FIFO, builds a working copy through CogAcqFifoFactory and
 * chooses a real or simulated custom-features reader. OnLoad, run from the form's Shown event,
 * then detects the device image source, loads timeout and trigger settings and reads every feature
 * back into the backing fields. Property setters go through SetPropertyValue, which pushes values
 * to the working FIFO and either prepares it at once or defers that until the next acquisition or
 * subject Complete event. Single and continuous acquisitions run on thread-pool tasks serialized
 * by mSyncAcquire, while mSyncObject guards FIFO and feature access.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.VisionPro.Display.Internal;
using Cognex.VisionPro.FGGigE.Implementation.Internal;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImagingDevice.Implementation.Internal;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
using Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal;
using System.Windows.Forms;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal
{
  /// <summary>
  /// Most settable properties write their backing field through SetPropertyValue rather than
  /// SetBackingField. Their change notifications therefore come mainly from the bulk
  /// RaisePropertyChanged(null) in the feature read-back methods, not from the setter itself.
  /// </summary>
  public class CogTrevistaAcqSetup : NotificationObject
  {
    /// <summary>
    /// The form's Shown event starts OnLoad, and its window handle becomes the owner of the
    /// detection progress dialog.
    /// </summary>
    private readonly Form mOwner;

    /// <summary>
    /// Captures the dispatcher of the constructing thread, which DetectDeviceImageSource later uses
    /// to close its dialog. The instance should therefore be created on the UI thread. Status stays
    /// NotConnected until InitFromAcqFifo or OnLoad moves it on.
    /// </summary>
    internal CogTrevistaAcqSetup(Form owner)
    {
      mUiDispatcher = Dispatcher.CurrentDispatcher;
      mOwner = owner;
      mOwner.Shown += this.OnLoad;
      this.Status = CogAcqFifoStatusContants.NotConnected;
    }

    public string FramegrabberName
    {
      get
      {
        // Returns null when no FIFO is set and in ghost mode, where the subject FIFO had no frame
        // grabber.
        return this.AcqFifo?.FrameGrabber?.Name;
      }
    }

    public string FramegrabberSerialNumber
    {
      get
      {
        return this.AcqFifo?.FrameGrabber?.SerialNumber;
      }
    }

    #region Acquisition Fifo

    #region Status
    private CogAcqFifoStatusContants mStatus;
    /// <summary>
    /// The equality check and the write happen under mSyncObject, but the notification is raised
    /// after the lock is released, so handlers never run while the lock is held.
    /// </summary>
    public CogAcqFifoStatusContants Status
    {
      get
      {
        return this.mStatus;
      }
      private set
      {
        lock (this.mSyncObject)
        {
          if (this.mStatus == value)
          {
            return;
          }
          this.mStatus = value;
        }
        base.RaisePropertyChanged(() => this.Status);
      }
    }
    #endregion

    private ICogImage mLastImage;
    /// <summary>
    /// Replaced only when an acquisition returns an image. A timeout or failure leaves the previous
    /// image in place.
    /// </summary>
    public ICogImage LastImage
    {
      get
      {
        return this.mLastImage;
      }
      private set
      {
        base.SetBackingField(ref this.mLastImage, value);
      }
    }

    private ICogAcqFifo mAcqFifo;
    /// <summary>
    /// Holds the working copy made by the factory in InitFromAcqFifo, not the FIFO the caller
    /// passed in. Assigning the current value is a no-op without notification. ShutDown sets it to
    /// null, which is what allows InitFromAcqFifo to run again.
    /// </summary>
    internal ICogAcqFifo AcqFifo
    {
      get
      {
        lock (mSyncObject)
        {
          return this.mAcqFifo;
        }
      }
      set
      {
        lock (this.mSyncObject)
        {
          if (this.mAcqFifo == value)
          {
            return;
          }
          this.mAcqFifo = value;
        }
        base.RaisePropertyChanged(() => this.AcqFifo);
      }
    }


    private bool mHasError;
    public bool HasError
    {
      get { return this.mHasError; }
      private set
      {
        this.SetBackingField(ref this.mHasError, value);
      }
    }

    private string mAcquisitionTime = string.Empty;
    public string AcquisitionTime
    {
      get { return this.mAcquisitionTime; }
      private set
      {
        this.SetBackingField(ref this.mAcquisitionTime, value);
      }
    }

    private string mStatusText = string.Empty;
    public string StatusText
    {
      get { return this.mStatusText; }
      private set
      {
        this.SetBackingField(ref this.mStatusText, value);
      }
    }

    private string mAcquisitionErrorText = string.Empty;
    public string AcquisitionErrorText
    {
      get { return this.mAcquisitionErrorText; }
      private set
      {
        this.SetBackingField(ref this.mAcquisitionErrorText, value);
      }
    }

    /// <summary>
    /// Filled from the custom features in ReadAllFeaturesFromAcqFifo, or by SetScanType in ghost
    /// mode. Only the exact strings "Linescan" and "Areascan" are recognized; any other value,
    /// including null, makes both scan-type checks false, and UpdateCustomPropertyList then adds
    /// neither device-specific group.
    /// </summary>
    private string mDeviceScanTypeName;
    public string DeviceScanTypeName { get { return this.mDeviceScanTypeName; } }

    public bool IsLineScanDeviceType
    {
      get
      {
        return this.DeviceScanTypeName == "Linescan";
      }
    }

    public bool IsAreaScanDeviceType
    {
      get
      {
        return this.DeviceScanTypeName == "Areascan";
      }
    }

    /// <summary>
    /// Derived purely from the scan type: line-scan counts as Camera Link here and area-scan as
    /// GigE. The GigE property group in UpdateCustomPropertyList therefore follows the area-scan
    /// type.
    /// </summary>
    public bool IsCameraLinkCamera
    {
      get
      {
        return this.IsLineScanDeviceType;
      }
    }

    public bool IsGigECamera
    {
      get
      {
        return this.IsAreaScanDeviceType;
      }
    }

    private bool mInSetupMode;
    /// <summary>
    /// The SetupMode custom property sent to the FIFO is built as "On" in UpdateCustomPropertyList
    /// independent of this field. The field itself is read back from persisted properties only in
    /// ReadFromGhostFifo.
    /// </summary>
    public bool InSetupMode
    {
      get { return this.mInSetupMode; }
      set
      {
        this.SetCustomPropertyValue(() => this.mInSetupMode, value);
      }
    }

    private string mDeviceImageSourceName;
    /// <summary>
    /// The setter hands the new name to the custom features and then reloads every feature, which
    /// also overwrites mDeviceImageSourceName with whatever the features report back. The stored
    /// name can therefore differ from the value assigned. A failure is shown in StatusText, and the
    /// notification is raised in finally either way.
    /// </summary>
    public string DeviceImageSourceName
    {
      get { return this.mDeviceImageSourceName; }
      set
      {
        if (this.mDeviceImageSourceName == value)
        {
          return;
        }
        try
        {
          lock (this.mSyncObject)
          {
            this.mCustomFeatures.DeviceImageSourceName = value;
            this.ReadAllFeaturesFromAcqFifo();
          }
        }
        catch (Exception ex)
        {
          this.StatusText = ex.Message;
        }
        finally
        {
          this.RaisePropertyChanged("DeviceImageSourceName");
        }
        return;
      }
    }

    /// <summary>
    /// True only while no source is selected and at least one real choice exists besides it. For
    /// example, options ["None", "Front"] give a count of 2, so detection is offered.
    /// </summary>
    public bool CanDetectDeviceImageSourceName
    {
      get { return this.IsDeviceImageSourceNone && this.DeviceImageSourceNameOptions.Count > 1; }
    }

    public bool IsDeviceImageSourceNone
    {
      get { return this.DeviceImageSourceName == "None"; }
    }

    private List<string> mDeviceImageSourceNameOptions;
    public List<string> DeviceImageSourceNameOptions { get { return this.mDeviceImageSourceNameOptions; } }

    private double mExposureTimeMsec;
    /// <summary>
    /// Routed with setProps, so changing exposure pushes exposure, contrast, ROI and the rebuilt
    /// custom-property list to the FIFO in one go.
    /// </summary>
    public double ExposureTimeMsec
    {
      get { return this.mExposureTimeMsec; }
      set
      {
        this.SetCommonParamPropertyValue(() => this.mExposureTimeMsec, value);
      }
    }

    private double mContrast;
    public double Contrast
    {
      get { return this.mContrast; }
      set
      {
        this.SetCommonParamPropertyValue(() => this.mContrast, value);
      }
    }

    private double mTimeoutMsec;
    /// <summary>
    /// Also used as the wait limit in StopAcquireContinuous and ShutDown. A value of 0 makes those
    /// waits return immediately.
    /// </summary>
    public double TimeoutMsec
    {
      get
      {
        return this.mTimeoutMsec;
      }
      set
      {
        // The property expression is only inspected for its PropertyInfo. The value is then
        // written to the AcqFifo instance current at call time, without pushing common params or
        // custom properties.
        this.SetAcqFifoPropertyValue(() => this.mTimeoutMsec, () => this.AcqFifo.Timeout, value);
      }
    }

    private bool mTimeoutEnabled = true;
    public bool TimeoutEnabled
    {
      get
      {
        return this.mTimeoutEnabled;
      }
      set
      {
        this.SetAcqFifoPropertyValue(() => this.mTimeoutEnabled, () => this.AcqFifo.TimeoutEnabled, value);
      }
    }

    private int mOffsetX;
    public int OffsetX
    {
      get { return this.mOffsetX; }
      set
      {
        this.SetCommonParamPropertyValue(() => this.mOffsetX, value);
      }
    }

    private int mOffsetY;
    public int OffsetY
    {
      get { return this.mOffsetY; }
      set
      {
        this.SetCommonParamPropertyValue(() => this.mOffsetY, value);
      }
    }

    private int mWidth;
    public int Width
    {
      get { return this.mWidth; }
      set
      {
        this.SetCommonParamPropertyValue(() => this.mWidth, value);
      }
    }

    private int mHeight;
    public int Height
    {
      get { return this.mHeight; }
      set
      {
        this.SetCommonParamPropertyValue(() => this.mHeight, value);
      }
    }

    private bool mUseSimulatedEncoder;
    public bool UseSimulatedEncoder
    {
      get { return this.mUseSimulatedEncoder; }
      set
      {
        this.SetCustomPropertyValue(() => this.mUseSimulatedEncoder, value);
      }
    }

    private double mAcquisitionLineRate;
    public double AcquisitionLineRate
    {
      get { return this.mAcquisitionLineRate; }
      // Clamped to the last read maximum; for example, a maximum of 50000 turns an entry of 60000
      // into 50000. The maximum is 0 until a line-scan read fills it, so before that any positive
      // entry becomes 0.
      set
      {
        // do not allow it to set to values higher than the maximum
        if (value > AcquisitionLineRateMaximum)
        {
          value = AcquisitionLineRateMaximum;
        }

        this.SetCustomPropertyValue(() => this.mAcquisitionLineRate, value);
      }
    }

    private double mAcquisitionLineRateMaximum;
    public double AcquisitionLineRateMaximum
    {
      get { return this.mAcquisitionLineRateMaximum; }
    }

    private double mAcquisitionLineRateCurrentMaximum;
    public double AcquisitionLineRateCurrentMaximum
    {
      get { return this.mAcquisitionLineRateCurrentMaximum; }
    }

    /// <summary>
    /// Computed as current maximum divided by maximum; for example, 40000 / 50000 gives 0.8.
    /// </summary>
    private double mAcquisitionLineRateUsageRate;
    public double AcquisitionLineRateUsageRate
    {
      get { return this.mAcquisitionLineRateUsageRate; }
    }

    /// <summary>
    /// Strictly greater than 1.0, so a usage of exactly 1.0 shows no warning.
    /// </summary>
    public bool UsageRateWarning
    {
      get
      {
        return this.AcquisitionLineRateUsageRate > 1.0;
      }
    }

    private int mEncoderResolution;
    public int EncoderResolution
    {
      get { return this.mEncoderResolution; }
      set
      {
        this.SetCustomPropertyValue(() => this.mEncoderResolution, value);
      }
    }

    private bool mReverseXY;
    public bool ReverseXY
    {
      get { return this.mReverseXY; }
      set
      {
        this.SetCustomPropertyValue(() => this.mReverseXY, value);
      }
    }

    private string mLightingSequenceType;
    public string LightingSequenceType
    {
      get { return this.mLightingSequenceType; }
      set
      {
        this.SetCustomPropertyValue(() => this.mLightingSequenceType, value);
      }
    }

    private List<string> mLightingSequenceTypeOptions;
    public List<string> LightingSequenceTypeOptions { get { return this.mLightingSequenceTypeOptions; } }

    private string mLightingOrientation;
    public string LightingOrientation
    {
      get { return this.mLightingOrientation; }
      set
      {
        this.SetCustomPropertyValue(() => this.mLightingOrientation, value);
      }
    }

    private List<string> mLightingOrientationOptions;
    public List<string> LightingOrientationOptions { get { return this.mLightingOrientationOptions; } }

    private int mLatencyLevel;
    public int LatencyLevel
    {
      get { return this.mLatencyLevel; }
      set
      {
        this.SetCustomPropertyValue(() => this.mLatencyLevel, value);
      }
    }

    private int mInterpacketDelay;
    public int InterpacketDelay
    {
      get { return this.mInterpacketDelay; }
      set
      {
        this.SetCustomPropertyValue(() => this.mInterpacketDelay, value);
      }
    }

    private int mRequestTimeout;
    public int RequestTimeout
    {
      get { return this.mRequestTimeout; }
      set
      {
        this.SetCustomPropertyValue(() => this.mRequestTimeout, value);
      }
    }

    private bool mGhostMode;
    /// <summary>
    /// Set in InitFromAcqFifo when the subject FIFO has no frame grabber. In that mode OnLoad does
    /// nothing, ShutDown skips Flush, and a simulated features reader is used.
    /// </summary>
    public bool GhostMode
    {
      get
      {
        return this.mGhostMode;
      }
      private set
      {
        if (this.mGhostMode == value)
        {
          return;
        }
        this.mGhostMode = value;
        this.RaisePropertyChanged(() => this.GhostMode);
      }
    }

    /// <summary>
    /// Shared, fixed display list in this order. TriggerModeOptions returns this same static
    /// instance to every caller.
    /// </summary>
    private static readonly List<string> mTriggerModeOptions = new List<string> { "Manual", "Free Run", "Hardware Auto", "Hardware Semi-Auto" };
    private CogAcqTriggerModelConstants mTriggerMode = CogAcqTriggerModelConstants.Manual;
    public CogAcqTriggerModelConstants TriggerMode
    {
      get
      {
        return this.mTriggerMode;
      }
      // Ignored, without notification, while any acquisition runs. The working FIFO's trigger
      // model is written first, so if that throws, the field stays unchanged. The setter needs
      // AcqFifo to be non-null.
      set
      {
        if (this.mTriggerMode == value)
        {
          return;
        }
        if (this.IsAcquiring)
        {
          return;
        }
        this.AcqFifo.OwnedTriggerParams.TriggerModel = value;
        this.mTriggerMode = value;
        this.RaisePropertyChanged("TriggerMode");
        // When the subject FIFO is in a hardware-triggered model (Auto or SemiAuto), its trigger
        // is switched off. The same step appears in SetPropertyValue before each Prepare.
        if (this.mSubjectAcqFifo?.OwnedTriggerParams != null)
        {
          if (this.mSubjectAcqFifo.OwnedTriggerParams.TriggerModel == CogAcqTriggerModelConstants.Auto ||
              this.mSubjectAcqFifo.OwnedTriggerParams.TriggerModel == CogAcqTriggerModelConstants.SemiAuto)
          {
            this.mSubjectAcqFifo.OwnedTriggerParams.TriggerEnabled = false;
          }
        }

        this.OnSettingsUpdated();
      }
    }

    public List<string> TriggerModeOptions
    {
      get
      {
        return CogTrevistaAcqSetup.mTriggerModeOptions;
      }
    }

    /// <summary>
    /// UpdateCustomPropertyList replaces this list with a new instance each time, so bindings see a
    /// new reference rather than in-place edits.
    /// </summary>
    private List<CogAcqCustomProperty> _customProperties;
    public List<CogAcqCustomProperty> CustomProperties
    {
      get { return this._customProperties; }
      private set
      {
        this.SetBackingField(ref this._customProperties, value);
      }
    }

    /// <summary>
    /// This is used for the acqfifo properties and do not have setup mode, like timeout and trigger mode
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="fieldExpression"></param>
    /// <param name="propertyExpression"></param>
    /// <param name="value"></param>
    private void SetAcqFifoPropertyValue<T>(Expression<Func<T>> fieldExpression, Expression<Func<T>> propertyExpression, T value)
    {
      this.SetPropertyValue(fieldExpression, value, propertyExpression, this.AcqFifo);
    }
    /// <summary>
    /// Identical in effect to SetCustomPropertyValue: both route through SetPropertyValue with
    /// setProps, so any change re-sends all common params and the full custom-property list.
    /// </summary>
    private void SetCommonParamPropertyValue<T>(Expression<Func<T>> fieldExpression, T value)
    {
      this.SetPropertyValue(fieldExpression, value, setProps: true);
    }
    private void SetCustomPropertyValue<T>(Expression<Func<T>> fieldExpression, T value)
    {
      this.SetPropertyValue(fieldExpression, value, setProps: true);
    }

    /// <summary>
    /// A separate lock keeps the deferred-change flag independent of mSyncObject. It can then be
    /// set from a property setter and cleared from the acquisition or Complete path without
    /// contending on the FIFO lock.
    /// </summary>
    private readonly object mHasPropertyChangedLock = new object();
    private bool mHasPropertyChangesSinceLastAcquisition;
    private bool HasPropertyChangesSinceLastAcquisition
    {
      get
      {
        lock (this.mHasPropertyChangedLock)
        {
          return this.mHasPropertyChangesSinceLastAcquisition;
        }
      }
      set
      {
        lock (this.mHasPropertyChangedLock)
        {
          this.mHasPropertyChangesSinceLastAcquisition = value;
        }
      }
    }



    /// <summary>
    /// Flow: skip everything while detection is still pending; return when the new value equals the
    /// field; write the field and optionally the target property; push params if setProps is set;
    /// then apply immediately or defer. Exceptions in the write step go to StatusText and stop the
    /// method.
    /// </summary>
    private void SetPropertyValue<T>(Expression<Func<T>> fieldExpression, T value, Expression<Func<T>> propertyExpression = null, object target = null, bool setProps = false)
    {
      // mIsDetectingDeviceImageSource starts true and is cleared only in OnLoad outside ghost
      // mode. Until then, and throughout ghost mode, setters routed here change nothing.
      if (this.mIsDetectingDeviceImageSource)
      {
        return;
      }
      // The field expression must be a direct field access such as () => this.mWidth; any other
      // shape makes this cast throw.
      var fieldMember = (FieldInfo)((MemberExpression)fieldExpression.Body).Member;

      // Runs under mSyncObject. It turns off the subject's hardware trigger, prepares the working
      // FIFO, re-sends the stored line rate after exposure changes, and reads the committed values
      // back. Errors only set StatusText.
      void InternalSetPropertyValue()
      {
        try
        {
          lock (this.mSyncObject)
          {
            if (this.mSubjectAcqFifo?.OwnedTriggerParams != null)
            {
              if (this.mSubjectAcqFifo.OwnedTriggerParams.TriggerModel == CogAcqTriggerModelConstants.Auto ||
                  this.mSubjectAcqFifo.OwnedTriggerParams.TriggerModel == CogAcqTriggerModelConstants.SemiAuto)
              {
                this.mSubjectAcqFifo.OwnedTriggerParams.TriggerEnabled = false;
              }
            }

            this.AcqFifo.Prepare();

            // Matched by substring on the field name, which is true for mExposureTimeMsec.
            if (fieldMember.Name.Contains("Exposure"))
            {
              this.mCustomFeatures.AcquisitionLineRate = this.mAcquisitionLineRate;
            }
            // Reading back lets the fields take the values the device actually committed after
            // Prepare, and raises the bulk notification.
            this.ReadMinimalFeaturesFromAcqFifo();
          }
        }
        catch (Exception ex)
        {
          this.StatusText = ex.Message;
        }
      }


      // A null propertyExpression propagates through the null-conditional chain to a null
      // propertyMember, so no target property is written.
      var propertyMember = (PropertyInfo)((MemberExpression)propertyExpression?.Body)?.Member;

      // Doubles use a near-equality comparer, so a value the comparer treats as close to the
      // stored one counts as no change. Every other type uses the default comparer.
      IEqualityComparer<T> equalityComparer = value is double ? (IEqualityComparer<T>)(object)DoubleIsNearEqualityComparer.Comparer : EqualityComparer<T>.Default;
      // An unchanged value returns before any write, deferral or notification.
      if (equalityComparer.Equals((T)fieldMember.GetValue(this), value))
      {
        return;
      }
      try
      {
        // make a call to TrevistaCustomFeatures to set param and properties, but this should not call acqfifo.prepare
        fieldMember.SetValue(this, value);

        // Writes through reflection; only SetAcqFifoPropertyValue supplies both a property and a
        // target.
        if (propertyMember != null && target != null)
        {
          propertyMember.SetValue(target, value);
        }
        // Pushes exposure, contrast, ROI and custom properties without Prepare. Prepare comes
        // later, either from InternalSetPropertyValue or from ProcessPropertyChanges.
        if (setProps)
        {
          this.SetCommonParamsAndCustomPropertiesNoPrepare();
        }

        // The line-rate setter may have clamped the value, so this is the only field that notifies
        // right away, letting the bound control show the stored number.
        if (fieldMember.Name.Contains(nameof(this.mAcquisitionLineRate)))
        {
          this.RaisePropertyChanged("AcquisitionLineRate");
        }
      }
      catch (Exception ex)
      {
        this.StatusText = ex.Message;
        return;
      }

      // While an acquisition runs or the subject is in use, Prepare is postponed. The flag is
      // picked up by ProcessPropertyChanges at the end of the next acquisition or subject Complete
      // event. Until then the new field value is kept, but no read-back happens.
      if (this.IsAcquiring || this.SubjectInUse)
      {
        this.SignalPropertyChanges();
        return;
      }
      else
      {
        InternalSetPropertyValue();
      }
    }

    private bool mHasAvailableDeviceImageSourceOptions;
    public bool HasAvailableDeviceImageSourceOptions
    {
      get { return this.mHasAvailableDeviceImageSourceOptions; }
      set
      {
        this.SetBackingField(ref this.mHasAvailableDeviceImageSourceOptions, value);
      }
    }

    private ICommand mDetectDeviceImageSourceCommand;
    public ICommand DetectDeviceImageSourceCommand
    {
      get
      {
        // Created on first access and then reused.
        return this.mDetectDeviceImageSourceCommand ?? (this.mDetectDeviceImageSourceCommand = new DelegateCommand(this.OnDetectDeviceImageSourceCommand));
      }
    }

    private void OnDetectDeviceImageSourceCommand()
    {
      DetectDeviceImageSource();
    }

    /// <summary>
    /// Shows a modal progress dialog and runs detection on a background task started from the
    /// dialog's Loaded event. ShowDialog blocks the calling UI thread until the task's finally
    /// posts Close through the dispatcher. The DeviceImageSourceName assignment, and the full
    /// feature reload it triggers, therefore happen on the background thread.
    /// </summary>
    private void DetectDeviceImageSource()
    {
      CogProgressDialog progressDialog = new CogProgressDialog();
      progressDialog.MessageText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaDetectingDeviceImageSourceDialog");
      var interopHelper = new System.Windows.Interop.WindowInteropHelper(progressDialog);
      // Gives the WPF dialog the WinForms form as its native owner window.
      interopHelper.Owner = this.mOwner.Handle;

      progressDialog.Loaded += (object sender, RoutedEventArgs args) =>
      {
        Task.Factory.StartNew(() =>
        {
          try
          {
            this.mCustomFeatures.DetectDeviceImageSource();
            // Goes through the property setter, so the detected name is written back to the
            // features and all features are reloaded before the status is decided.
            this.DeviceImageSourceName = this.mCustomFeatures.DeviceImageSourceName;
            // "None" after detection is reported as a detection failure.
            if (this.DeviceImageSourceName == "None")
            {
              this.StatusText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaDetectDeviceImageSourceFailed");
              this.HasError = true;
            }
            else
            {
              this.StatusText = string.Empty;
              this.HasError = false;
            }
          }
          catch (Exception ex)
          {
            // An exception leaves HasError as it was and only replaces the status text.
            this.StatusText = ex.Message;
          }
          finally
          {
            // Closing is marshalled to the UI thread because the dialog belongs to it. It runs in
            // finally, so ShowDialog returns even when detection throws.
            this.mUiDispatcher.BeginInvoke(new Action(() =>
            {
              progressDialog.Close();
              Mouse.OverrideCursor = null;
            }));
          }
        });
      };

      progressDialog.ShowDialog();
    }

    #region Lifecycle
    /// <summary>
    /// Stops in this order: end the continuous loop, wait for a single acquisition, flush, then
    /// release the FIFO, features and subject subscription. StopAcquireContinuous throws when the
    /// loop does not end within TimeoutMsec; that exception is swallowed so teardown always
    /// continues.
    /// </summary>
    public void ShutDown()
    {
      try
      {
        // stop continuous acquisition if still in progress
        // fortunately, it's safe to call this when we are not continuously acquiring.
        this.StopAcquireContinuous();

        // if acquisition is in progress, wait for it to finish (until timeout, after which an exception will be thrown)
        this.WaitForSingleAcquisitionToFinish(TimeSpan.FromMilliseconds(this.TimeoutMsec));
      }
      catch
      { }

      // Flushing early to avoid slow shutdown when there happens to be pending acquisition.
      // If it's Ghost FIFO, we could not flush FIFO since there is no FrameGrabber
      if (this.AcqFifo != null && !this.GhostMode)
      {
        // Flush runs under mSyncObject so it does not overlap feature reads that also hold that
        // lock.
        lock (this.mSyncObject)
        {
          this.AcqFifo.Flush();
        }
      }

      // Clearing the FIFO is what lets InitFromAcqFifo be called again, since it throws while a
      // FIFO is set.
      this.AcqFifo = null;

      this.mCustomFeatures = null;

      // Unsubscribing stops the subject's later Complete events from calling
      // ProcessPropertyChanges on this torn-down instance.
      if (this.mSubjectAcqFifo != null)
      {
        this.mSubjectAcqFifo.Complete -= this.AcqFifo_Complete;
        this.mSubjectAcqFifo = null;
      }
    }

    /// <summary>
    /// Requires InitFromAcqFifo to have run, because it reads mCustomFeatures. In ghost mode,
    /// Status was already set to Ready during initialization, so nothing here runs.
    /// </summary>
    private void OnLoad(object sender, EventArgs e)
    {
      if (this.GhostMode)
      {
        return;
      }

      // Get the list of DeviceImageSource options from the custom feature, and update the UI accordingly
      this.mDeviceImageSourceNameOptions = this.mCustomFeatures.DeviceImageSourceOptions;
      // A single "None" entry means no sources are available; any other list, even a single real
      // name, goes to detection.
      if (this.mDeviceImageSourceNameOptions.Count == 1 && this.mDeviceImageSourceNameOptions[0] == "None")
      {
        // When no camera config file is detected, DeviceImageSourceName will be "None"
        // Hide the text field and the Detect button
        this.HasAvailableDeviceImageSourceOptions = false;
        // Manually set DeviceImageSourceName to None and set has error to true
        this.DeviceImageSourceName = "None";
        this.HasError = true;
        // Put the error in a status message
        this.StatusText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaNoDeviceImageSourcesDetected");
      }
      else
      {
        this.HasAvailableDeviceImageSourceOptions = true;
        // Blocks in the modal dialog until detection finishes.
        this.DetectDeviceImageSource();
      }

      // Now all custom features are initialized. re-enable other setters
      this.mIsDetectingDeviceImageSource = false;

      // Runs after the detection flag is cleared, so the setter calls inside LoadAcqFifoSettings
      // and SetWizardSpecificSettingsOnCamera now take effect. The final full read then also
      // raises SettingsUpdated before Status becomes Ready.
      this.LoadAcqFifoSettings();
      this.SetWizardSpecificSettingsOnCamera();

      this.ReadAllFeaturesFromAcqFifo();
      this.Status = CogAcqFifoStatusContants.Ready;
    }

    /// <summary>
    /// Takes mSyncAcquire so processing deferred changes on the subject's completion never
    /// interleaves with AcquireSingleImage, which does the same work in its finally.
    /// </summary>
    private void AcqFifo_Complete(object sender, CogCompleteEventArgs e)
    {
      lock (this.mSyncAcquire)
      {
        this.ProcessPropertyChanges();
      }
    }

    /// <summary>
    /// Preconditions: a non-null FIFO, which otherwise throws ArgumentException; a non-null
    /// provider; and no prior initialization. A FIFO type other than the two handled returns
    /// silently, leaving AcqFifo null and Status NotConnected, though GhostMode and the provider
    /// are already set.
    /// </summary>
    public void InitFromAcqFifo(ICogAcqFifo acqFifo, CogToolPropertyProvider propertyProvider, bool useSimulatedTrevistaCustomProperties = false)
    {
      if (acqFifo == null)
      {
        throw new ArgumentException("acqFifo");
      }
      this.mPropertyProvider = propertyProvider ?? throw new ArgumentNullException("propertyProvider");

      if (this.AcqFifo != null)
      {
        throw new InvalidOperationException("This method cannot be called when the object is already initialized. Hint: you should call Shutdown() first, then try to initialize this instance again.");
      }

      // Decided from the subject before copying, and later used to pick simulated features and to
      // skip OnLoad.
      this.GhostMode = acqFifo.FrameGrabber == null;

      switch (acqFifo)
      {
        case CogAcqFifoImagingDevice iidFifo:
          this.AcqFifo = this.mAcqFifoFactory.CreateAcqFifoFrom(iidFifo);
          break;
        case CogAcqFifoGigE gigeFifo:
          this.AcqFifo = this.mAcqFifoFactory.CreateAcqFifoFrom(gigeFifo);
          break;
        default:
          return;
      }
      this.mSubjectAcqFifo = acqFifo;
      // The handler is removed again in ShutDown.
      this.mSubjectAcqFifo.Complete += this.AcqFifo_Complete;

      // With auto-prepare off, the working FIFO applies settings only at the explicit Prepare
      // calls in this class.
      this.AcqFifo.AutoPrepareEnabled = false;
      this.Status = CogAcqFifoStatusContants.Initializing;
      // Simulated features are used when requested or in ghost mode, since a real reader needs a
      // frame grabber.
      this.mCustomFeatures = !useSimulatedTrevistaCustomProperties && !this.GhostMode ?
        new CogTrevistaCustomFeatures(this.AcqFifo) :
        new CogSimulatedTrevistaCustomFeatures();

      if (this.GhostMode)
      {
        // In ghost mode, persisted values are read straight from the FIFO's params. This is the
        // only read in that mode, so Status becomes Ready here; otherwise it stays Initializing
        // until OnLoad.
        this.ReadFromGhostFifo();
        this.Status = CogAcqFifoStatusContants.Ready;
      }
    }
    #endregion

    #region Acquisition
    /// <summary>
    /// Serializes AcquireSingleImage with the subject Complete handler.
    /// </summary>
    private readonly object mSyncAcquire = new object();

    #region Acquisition status
    private bool mIsAcquiringOnce = false;
    /// <summary>
    /// Raises every derived flag that depends on a single acquisition, so buttons refresh together.
    /// </summary>
    public bool IsAcquiringOnce
    {
      get { return this.mIsAcquiringOnce; }
      private set
      {
        this.SetBackingField(ref this.mIsAcquiringOnce, value);
        this.RaisePropertyChanged("IsAcquiring");
        this.RaisePropertyChanged("CanAcquireOnce");
        this.RaisePropertyChanged("CanAdjustContinuousAcquisition");
        this.RaisePropertyChanged("CanChangeTriggerMode");
      }
    }

    public bool CanAcquireOnce
    {
      get
      {
        return !this.IsDeviceImageSourceNone && !this.IsAcquiringOnce && !this.IsAcquiringContinuously && !this.IsAcquisitionDisabledByDiagnostic;
      }
    }

    public bool CanStartAcquiringContinuously
    {
      get
      {
        return !this.IsDeviceImageSourceNone && !this.IsAcquiringOnce && !this.IsAcquiringContinuously && !this.IsAcquisitionDisabledByDiagnostic;
      }
    }

    public bool CanStopAcquiringContinuously
    {
      get
      {
        return !this.IsAcquiringOnce && this.IsAcquiringContinuously && !this.IsAcquisitionDisabledByDiagnostic;
      }
    }

    private bool mIsStoppingAcquisition = false;
    public bool IsStoppingAcquisition
    {
      get { return this.mIsStoppingAcquisition; }
      set
      {
        this.SetBackingField(ref this.mIsStoppingAcquisition, value);
        this.RaisePropertyChanged("CanAdjustContinuousAcquisition");
      }
    }

    /// <summary>
    /// Covers both the start and stop actions. It is true when a run can start, or when a run can
    /// stop and no stop is already in progress.
    /// </summary>
    public bool CanAdjustContinuousAcquisition
    {
      get
      {
        return this.CanStartAcquiringContinuously || (this.CanStopAcquiringContinuously && !this.IsStoppingAcquisition);
      }
    }

    public bool DeviceImageSourceAvailable
    {
      get { return !this.IsDeviceImageSourceNone; }
    }

    private bool mIsAcquisitionDisabledByDiagnostic = false;
    public bool IsAcquisitionDisabledByDiagnostic
    {
      get { return this.mIsAcquisitionDisabledByDiagnostic; }
      set
      {
        this.SetBackingField(ref this.mIsAcquisitionDisabledByDiagnostic, value);
        this.RaisePropertyChanged("CanAcquireOnce");
        this.RaisePropertyChanged("CanAdjustContinuousAcquisition");
      }
    }
    #endregion

    #region Acquisition Command Methods
    /// <summary>
    /// The continuous event is reset when a loop starts and set when it ends. The single event is
    /// reset at the start of each AcquireSingleImage and set in its finally, including during
    /// continuous runs.
    /// </summary>
    private readonly ManualResetEvent mContinuousAcquisitionComplete = new ManualResetEvent(false);
    public ManualResetEvent ContinuousAcquisitionComplete { get { return this.mContinuousAcquisitionComplete; } }
    private readonly ManualResetEvent mSingleAcquisitionComplete = new ManualResetEvent(false);
    public ManualResetEvent SingleAcquisitionComplete { get { return this.mSingleAcquisitionComplete; } }

    /// <summary>
    /// Returns at once; the flag is set inside the task. Callers wait through
    /// SingleAcquisitionComplete or WaitForSingleAcquisitionToFinish.
    /// </summary>
    public void AcquireOnce()
    {
      if (this.AcqFifo == null || this.IsAcquiring)
      {
        return;
      }
      Task.Factory.StartNew(() =>
      {
        this.IsAcquiringOnce = true;
        this.AcquireSingleImage();
        this.IsAcquiringOnce = false;
      });
    }

    private Task mContinuousAcquisitionTask;
    public void BeginAcquireContinuous()
    {
      if (this.AcqFifo == null || this.IsAcquiring)
      {
        return;
      }
      // The token is passed to StartNew, so a source already cancelled prevents the task from
      // starting.
      this.mContinuousAcquisitionTask = Task.Factory.StartNew(() =>
      {
        // The event is reset before the notifications so that IsAcquiringContinuously, which
        // requires the event to be unset, already reads true when bindings query it.
        this.mContinuousAcquisitionComplete.Reset();
        this.RaisePropertyChanged("IsAcquiringContinuously");
        this.RaisePropertyChanged("IsAcquiring");
        this.RaisePropertyChanged("CanAcquireOnce");
        this.RaisePropertyChanged("CanAdjustContinuousAcquisition");
        this.RaisePropertyChanged("CanChangeTriggerMode");
        while (true)
        {
          // A failed acquisition returns false and ends the loop. Cancellation is checked only
          // between images, so a stop waits for the image in progress.
          bool shouldContinue = this.AcquireSingleImage();
          if (!shouldContinue || this.mContinuousAcquireCancel.IsCancellationRequested)
          {
            // Swapping in a fresh source lets the next BeginAcquireContinuous start with an
            // uncancelled token.
            this.mContinuousAcquireCancel = new CancellationTokenSource(); // Acquisition is complete, reset this to re-use
            break;
          }
          // Adds 100 ms after each image; for example, a 50 ms acquisition gives about one image
          // per 150 ms.
          Thread.Sleep(CogTrevistaAcqSetup.ACQUISITION_INTERVAL);
        }
        // Setting the event first makes IsAcquiringContinuously false before the notifications go
        // out.
        this.mContinuousAcquisitionComplete.Set();
        this.RaisePropertyChanged("IsAcquiringContinuously");
        this.RaisePropertyChanged("IsAcquiring");
        this.RaisePropertyChanged("CanAcquireOnce");
        this.RaisePropertyChanged("CanAdjustContinuousAcquisition");
        this.RaisePropertyChanged("CanChangeTriggerMode");
        // Clears the stopping flag even when StopAcquireContinuous gave up waiting and threw.
        this.IsStoppingAcquisition = false;
      }, this.mContinuousAcquireCancel.Token);
    }

    // Wait until timeout expires
    public bool WaitForSingleAcquisitionToFinish(TimeSpan timeout)
    {
      // Returns true immediately when no single acquisition is flagged. Otherwise it waits up to
      // the timeout and returns false if the event was not set in time.
      return !this.IsAcquiringOnce || this.SingleAcquisitionComplete.WaitOne(timeout);
    }

    /// <summary>
    /// Does nothing when no loop runs. Otherwise it cancels and waits up to TimeoutMsec, for
    /// example up to 5 s for 5000. On timeout it throws, and IsStoppingAcquisition stays true until
    /// the loop clears it at exit.
    /// </summary>
    public void StopAcquireContinuous()
    {
      if (!this.IsAcquiringContinuously)
      {
        return;
      }
      this.IsStoppingAcquisition = true;
      this.mContinuousAcquireCancel.Cancel();
      bool waitVal = this.mContinuousAcquisitionComplete.WaitOne(TimeSpan.FromMilliseconds(this.TimeoutMsec));
      if (!waitVal)
      {
        throw new Exception("Failed to stop continuous acquisition");
      }
      this.IsStoppingAcquisition = false;
    }

    public bool IsAcquiringContinuously
    {
      get
      {
        // Both conditions must hold, so the property turns false as soon as the loop sets its
        // event, even while the task is still raising its closing notifications.
        return this.mContinuousAcquisitionTask?.Status == TaskStatus.Running && !this.mContinuousAcquisitionComplete.WaitOne(0);
      }
    }

    public bool IsAcquiring
    {
      get
      {
        return this.IsAcquiringContinuously || this.IsAcquiringOnce;
      }
    }

    public bool CanChangeTriggerMode
    {
      get
      {
        // Returns true only when not acquiring and a source is selected.
        return !this.IsAcquiring && !IsDeviceImageSourceNone;
      }
    }

    public bool CanEnableTimeout
    {
      get
      {
        return this.TimeoutEnabled && !this.IsDeviceImageSourceNone;
      }
    }
    #endregion

    /// <summary>
    /// Returns true when an image arrives or the acquisition yields no image, and false only on an
    /// exception. The continuous loop uses this result to decide whether to go on. The finally
    /// block always restores the trigger, records the elapsed time, applies deferred changes and
    /// signals waiters.
    /// </summary>
    private bool AcquireSingleImage()
    {
      lock (this.mSyncAcquire)
      {
        this.SingleAcquisitionComplete.Reset();
        Stopwatch acquisitionStopwatch = new Stopwatch();
        try
        {
          this.StatusText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaAcquiring");
          // Always flush before any acquisition for all trigger modes.
          // This avoids images that were previously acquired (e.g. as part of continuous acquire)
          // Not adequate to call FlushIfDataLost() because the entire image may have been received into the FIFO before timeout
          this.AcqFifo.Flush();

          #region Trigger control of Teledyne Disable/Enable Trigger
          // Timing starts after the flush, so AcquisitionTime covers trigger enabling and the wait
          // for the image, but not the flush.
          acquisitionStopwatch.Start();
          ICogImage img = null;

          // CogAcqFifoImagingDevice.Enable is no-op so we are managing OwnedTriggerParams.TriggerEnabled manually here
          // The first frame can take a while to acquire and so life-of-frame trigger might occur at unexpected time.
          // To avoid this ugliness (or risk that we haven't exercised the algorithm fully) the strategy is to turn life of
          // frame on only when an acquisition is underway and to turn it back off when the acquisition told to stop.
          this.AcqFifo.OwnedTriggerParams.TriggerEnabled = true;

          int triggerNumber;
          int busy; // I don't think we should be reporting "busy" to the user, so I'm just passing in a placeholder
          // Auto and SemiAuto only wait for a hardware-triggered frame, while FreeRun starts an
          // acquisition first. Manual and any unlisted model use the blocking Acquire call.
          switch (this.TriggerMode)
          {
            case CogAcqTriggerModelConstants.Auto:
            case CogAcqTriggerModelConstants.SemiAuto:
              // Acquisition is incomplete if FIFO has not received an End-of-Frame signal
              img = this.AcqFifo.CompleteAcquire(-1, out triggerNumber, out busy);
              break;
            case CogAcqTriggerModelConstants.FreeRun:
              this.AcqFifo.StartAcquire();
              img = this.AcqFifo.CompleteAcquire(-1, out triggerNumber, out busy);
              break;
            case CogAcqTriggerModelConstants.Manual:
            default:
              img = this.AcqFifo.Acquire(out busy); // discarding "busy" since we don't want to report that to the user
              break;
          }
          #endregion

          // A null image is treated as no image: the status reports it and HasError is set, but
          // the method still returns true.
          if (img != null)
          {
            this.LastImage = img;
            this.AcquisitionErrorText = string.Empty;
            this.StatusText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaAcquisitionComplete");
            this.HasError = false;
          }
          else
          {
            // returned null => timeout => discard trigger-related exception
            this.AcquisitionErrorText = string.Empty;
            this.StatusText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaAcquisitionNoImage");
            this.HasError = true;
          }
        }
        catch (Exception ex)
        {
          // The status text is the localized warning, a space, then the exception message.
          // AcquisitionErrored is raised on the acquisition thread.
          this.StatusText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaAcquisitionWarning") + ' ' + ex.Message;
          this.HasError = true;
          this.AcquisitionErrorText = ex.Message;
          this.OnAcquisitionErrored(ex);
          return false;
        }
        finally
        {
          // Disables the trigger again whatever the outcome. The time is formatted with two
          // decimals in the invariant culture; for example, 12.3456 ms becomes "12.35" followed by
          // the localized unit.
          this.AcqFifo.OwnedTriggerParams.TriggerEnabled = false;
          acquisitionStopwatch.Stop();
          this.AcquisitionTime = acquisitionStopwatch.Elapsed.TotalMilliseconds.ToString("F2", CultureInfo.InvariantCulture) + ' ' + CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkMillisecondsToolEditControlBase");

          // Deferred changes are applied before the event is set, so a waiter resumes only after
          // the new settings are prepared.
          this.ProcessPropertyChanges();
          this.SingleAcquisitionComplete.Set();
        }
        return true;
      }
    }

    public event AcquisitionErroredEventHandler AcquisitionErrored;
    public delegate void AcquisitionErroredEventHandler(object sender, Exception ex);

    /// <summary>
    /// Handlers run on the acquisition task's thread.
    /// </summary>
    private void OnAcquisitionErrored(Exception ex)
    {
      this.AcquisitionErrored?.Invoke(this, ex);
    }

    public event EventHandler PropertyChangesProcessed;
    private void OnPropertyChangesProcessed()
    {
      this.PropertyChangesProcessed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// With pending changes, it notifies listeners, prepares the FIFO, reads the committed values
    /// back, raises PropertyChangesProcessed and then clears the flag. Without pending changes, it
    /// refreshes only the line-rate usage figures.
    /// </summary>
    private void ProcessPropertyChanges()
    {
      if (this.HasPropertyChangesSinceLastAcquisition)
      {
        this.OnSettingsUpdated();

        this.AcqFifo.Prepare();
        this.ReadMinimalFeaturesFromAcqFifo();

        this.OnPropertyChangesProcessed();
        this.HasPropertyChangesSinceLastAcquisition = false;
      }
      else
      {
        this.ReadCurrentAcquisitionLineRate();
      }
    }

    private void SetWizardSpecificSettingsOnCamera()
    {
      // Goes through SetPropertyValue with setProps, so the full common-param and custom-property
      // set is pushed and prepared.
      this.InSetupMode = true;
    }

    /// <summary>
    /// Copies the FIFO's own settings through the public setters, which write them back. The
    /// timeout is rounded to whole milliseconds, for example 2500.4 becomes 2500. The nested
    /// mSyncObject locks taken by those setters work because Monitor locks are reentrant.
    /// </summary>
    private void LoadAcqFifoSettings()
    {
      lock (this.mSyncObject)
      {
        this.TimeoutMsec = (int)Math.Round(this.AcqFifo.Timeout, 0);
        this.TimeoutEnabled = this.AcqFifo.TimeoutEnabled;
        this.TriggerMode = this.AcqFifo.OwnedTriggerParams.TriggerModel;
      }
    }


    /// <summary>
    /// Writes only to the FIFO's parameter objects; Prepare is left to the caller's path.
    /// </summary>
    private void SetCommonParamsAndCustomPropertiesNoPrepare()
    {
      this.AcqFifo.OwnedExposureParams.Exposure = this.mExposureTimeMsec;
      this.AcqFifo.OwnedContrastParams.Contrast = this.mContrast;
      this.AcqFifo.OwnedROIParams.SetROIXYWidthHeight(this.mOffsetX, this.mOffsetY, this.mWidth, this.mHeight);
      this.UpdateCustomPropertyList();
      this.AcqFifo.OwnedCustomPropertiesParams.CustomProps = this.CustomProperties;
    }


    /// <summary>
    /// Always adds four base entries. Line-scan adds three more, for 7 in total. Area-scan adds
    /// ReverseXY plus, through IsGigECamera, three Gev entries, for 8 in total. An unknown scan
    /// type leaves 4. Numbers use the invariant culture, and the line rate uses "F3", so 1234.5678
    /// becomes "1234.568".
    /// </summary>
    private void UpdateCustomPropertyList()
    {
      var newCustomProperties = new List<CogAcqCustomProperty>
      {
        new CogAcqCustomProperty("SetupMode", "On", CogCustomPropertyTypeConstants.Enumeration),
        new CogAcqCustomProperty("DeviceImageSource", this.DeviceImageSourceName, CogCustomPropertyTypeConstants.String),
        new CogAcqCustomProperty("LightingSequenceType", this.LightingSequenceType, CogCustomPropertyTypeConstants.String),
        new CogAcqCustomProperty("LightingOrientation", this.LightingOrientation, CogCustomPropertyTypeConstants.String),
      };
      if (this.IsLineScanDeviceType)
      {
        newCustomProperties.AddRange(new List<CogAcqCustomProperty>
        {
          new CogAcqCustomProperty("AcquisitionLineRateEnable", this.UseSimulatedEncoder.ToString(CultureInfo.InvariantCulture), CogCustomPropertyTypeConstants.Boolean),
          new CogAcqCustomProperty("AcquisitionLineRate", this.AcquisitionLineRate.ToString("F3", CultureInfo.InvariantCulture), CogCustomPropertyTypeConstants.Double),
          new CogAcqCustomProperty("EncoderResolution", this.EncoderResolution.ToString(CultureInfo.InvariantCulture), CogCustomPropertyTypeConstants.Long),
        });
      }
      if (this.IsAreaScanDeviceType)
      {
        newCustomProperties.AddRange(new List<CogAcqCustomProperty>
        {
          new CogAcqCustomProperty("ReverseXY", this.ReverseXY.ToString(CultureInfo.InvariantCulture), CogCustomPropertyTypeConstants.Boolean),
        });
      }
      if (this.IsGigECamera)
      {
        newCustomProperties.AddRange(new List<CogAcqCustomProperty>
        {
          new CogAcqCustomProperty("GevSCPD", this.InterpacketDelay.ToString(CultureInfo.InvariantCulture), CogCustomPropertyTypeConstants.Long),
          new CogAcqCustomProperty("GevLatencyLevel", this.LatencyLevel.ToString(CultureInfo.InvariantCulture), CogCustomPropertyTypeConstants.Long),
          new CogAcqCustomProperty("GevRequestTimeout", this.RequestTimeout.ToString(CultureInfo.InvariantCulture), CogCustomPropertyTypeConstants.Long),
        });
      }
      this.CustomProperties = newCustomProperties;
    }

    /// <summary>
    /// Copies every feature straight into the backing fields, bypassing the setters and their
    /// SetPropertyValue path. It then pushes them to the FIFO, prepares it, and refreshes all
    /// bindings at once. It returns silently before initialization and after shutdown, when
    /// mCustomFeatures is null.
    /// </summary>
    private void ReadAllFeaturesFromAcqFifo()
    {
      if (this.mCustomFeatures == null)
      {
        return;
      }
      try
      {
        lock (this.mSyncObject)
        {
          this.mExposureTimeMsec = this.mCustomFeatures.ExposureTimeMsec;
          this.AcqFifo.OwnedExposureParams.Exposure = this.mExposureTimeMsec;

          // Rounded to three decimals, so 0.45678 becomes 0.457.
          this.mContrast = Math.Round(this.mCustomFeatures.Contrast, 3);
          this.AcqFifo.OwnedContrastParams.Contrast = this.mContrast;

          this.mOffsetX = this.mCustomFeatures.OffsetX;
          this.mOffsetY = this.mCustomFeatures.OffsetY;
          this.mHeight = this.mCustomFeatures.Height;
          this.mWidth = this.mCustomFeatures.Width;
          this.AcqFifo.OwnedROIParams.SetROIXYWidthHeight(this.mOffsetX, this.mOffsetY, this.mWidth, this.mHeight);

          // The scan type is read before the line-scan and GigE branches below, which depend on
          // it.
          this.mDeviceScanTypeName = this.mCustomFeatures.DeviceScanTypeName;
          this.mDeviceImageSourceName = this.mCustomFeatures.DeviceImageSourceName;

          this.mReverseXY = this.mCustomFeatures.ReverseXY;
          this.mLightingSequenceTypeOptions = this.mCustomFeatures.LightingSequenceTypeOptions;
          this.mLightingSequenceType = this.mCustomFeatures.LightingSequenceType;
          this.mLightingOrientationOptions = this.mCustomFeatures.LightingOrientationOptions;
          this.mLightingOrientation = this.mCustomFeatures.LightingOrientation;

          if (this.IsLineScanDeviceType)
          {
            this.mUseSimulatedEncoder = this.mCustomFeatures.UseSimulatedEncoder;
            this.mAcquisitionLineRate = this.mCustomFeatures.AcquisitionLineRate;
            this.mAcquisitionLineRateMaximum = this.mCustomFeatures.AcquisitionLineRateMaximum;
            this.mAcquisitionLineRateCurrentMaximum = this.mCustomFeatures.AcquisitionLineRateCurrentMaximum;
            // The ratio behind UsageRateWarning; for example, 55000 / 50000 gives 1.1, which
            // raises the warning.
            this.mAcquisitionLineRateUsageRate = this.mAcquisitionLineRateCurrentMaximum / this.mAcquisitionLineRateMaximum;

            // Guard against the case where the line rate specified by the controls is not within the range
            if (Double.IsNaN(this.mAcquisitionLineRate))
            {
              this.mAcquisitionLineRate = 0.0;
            }
            this.mEncoderResolution = this.mCustomFeatures.EncoderResolution;
          }
          if (this.IsGigECamera)
          {
            this.mLatencyLevel = this.mCustomFeatures.LatencyLevel;
            this.mInterpacketDelay = this.mCustomFeatures.InterpacketDelay;
            this.mRequestTimeout = this.mCustomFeatures.RequestTimeout;
          }

          this.UpdateCustomPropertyList();
          this.AcqFifo.OwnedCustomPropertiesParams.CustomProps = this.CustomProperties;

          this.AcqFifo.Prepare();
          // A null property name is treated by WPF bindings as "all properties changed".
          this.RaisePropertyChanged(null);
        }
        // SettingsUpdated is withheld while detection is still pending, which covers the reads
        // triggered during OnLoad's detection step.
        if (!this.mIsDetectingDeviceImageSource)
        {
          this.OnSettingsUpdated();
        }
      }
      catch (Exception ex)
      {
        this.StatusText = ex.Message;
      }
    }

    // Intended only to read back committed features after making a change and calling AcqFifo.Prepare()
    private void ReadMinimalFeaturesFromAcqFifo()
    {
      if (this.mCustomFeatures == null)
      {
        return;
      }
      try
      {
        lock (this.mSyncObject)
        {
          this.mExposureTimeMsec = this.mCustomFeatures.ExposureTimeMsec;
          this.AcqFifo.OwnedExposureParams.Exposure = this.mExposureTimeMsec;

          this.mOffsetX = this.mCustomFeatures.OffsetX;
          this.mOffsetY = this.mCustomFeatures.OffsetY;
          this.mHeight = this.mCustomFeatures.Height;
          this.mWidth = this.mCustomFeatures.Width;
          this.AcqFifo.OwnedROIParams.SetROIXYWidthHeight(this.mOffsetX, this.mOffsetY, this.mWidth, this.mHeight);

          if (this.IsLineScanDeviceType)
          {
            this.mAcquisitionLineRate = this.mCustomFeatures.AcquisitionLineRate;
            this.mAcquisitionLineRateMaximum = this.mCustomFeatures.AcquisitionLineRateMaximum;
            this.mAcquisitionLineRateCurrentMaximum = this.mCustomFeatures.AcquisitionLineRateCurrentMaximum;
            this.mAcquisitionLineRateUsageRate = this.mAcquisitionLineRateCurrentMaximum / this.mAcquisitionLineRateMaximum;

            // Guard against the case where the line rate specified by the controls is not within the range
            if (Double.IsNaN(this.mAcquisitionLineRate))
            {
              this.mAcquisitionLineRate = 0.0;
            }
            this.mEncoderResolution = this.mCustomFeatures.EncoderResolution;
          }
          if (this.IsGigECamera)
          {
            this.mInterpacketDelay = this.mCustomFeatures.InterpacketDelay;
            this.mRequestTimeout = this.mCustomFeatures.RequestTimeout;
          }

          this.UpdateCustomPropertyList();
          this.AcqFifo.OwnedCustomPropertiesParams.CustomProps = this.CustomProperties;

          this.AcqFifo.Prepare();
          this.RaisePropertyChanged(null);
        }
        this.OnSettingsUpdated();
      }
      catch (Exception ex)
      {
        this.StatusText = ex.Message;
      }
    }

    /// <summary>
    /// Runs after each acquisition that had no pending changes. It takes no lock, does not prepare,
    /// and reads from mCustomFeatures, so it needs the features to be set.
    /// </summary>
    private void ReadCurrentAcquisitionLineRate()
    {
      this.mAcquisitionLineRateCurrentMaximum = this.mCustomFeatures.AcquisitionLineRateCurrentMaximum;
      this.mAcquisitionLineRateUsageRate = this.mAcquisitionLineRateCurrentMaximum / this.mAcquisitionLineRateMaximum;

      // Guard against the case where the line rate specified by the controls is not within the range
      if (Double.IsNaN(this.mAcquisitionLineRate))
      {
        this.mAcquisitionLineRate = 0.0;
      }

      this.RaisePropertyChanged("AcquisitionLineRateCurrentMaximum");
      this.RaisePropertyChanged("AcquisitionLineRateUsageRate");
      this.RaisePropertyChanged("UsageRateWarning");
    }


    /// <summary>
    /// The first call fixes the scan type, and a repeat of the same value changes nothing. A
    /// conflicting value throws: for example, a GevSCPD entry followed by EncoderResolution sets
    /// Areascan and then fails on Linescan.
    /// </summary>
    private void SetScanType(string value)
    {
      if (this.mDeviceScanTypeName == null)
      {
        this.mDeviceScanTypeName = value;
        this.RaisePropertyChanged("DeviceScanTypeName");
      }
      else if (value != this.mDeviceScanTypeName)
      {
        throw new Exception(String.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaGhostFifoDepersistErrorMessageFormat_2"), "DeviceImageSource", "Both Linescan and Areascan custom properties exist. Please view the properties in the Custom Properties tab."));
      }
    }

    /// <summary>
    /// Rebuilds the fields from the FIFO's persisted params, because ghost mode has no device to
    /// query. Unknown property names are skipped. The first bad entry throws to the catch, which
    /// shows the message and stops the loop, keeping the values read so far.
    /// </summary>
    private void ReadFromGhostFifo()
    {
      lock (this.mSyncObject)
      {
        try
        {
          this.mExposureTimeMsec = this.AcqFifo.OwnedExposureParams.Exposure;
          this.RaisePropertyChanged("ExposureTimeMsec");
          this.mContrast = Math.Round(this.AcqFifo.OwnedContrastParams.Contrast, 3);
          this.RaisePropertyChanged("Contrast");
          this.mTriggerMode = this.AcqFifo.OwnedTriggerParams.TriggerModel;
          this.RaisePropertyChanged("TriggerMode");
          // Writes the four ROI values directly into the backing fields.
          this.AcqFifo.OwnedROIParams.GetROIXYWidthHeight(out this.mOffsetX, out this.mOffsetY, out this.mWidth, out this.mHeight);
          this.RaisePropertyChanged("OffsetX");
          this.RaisePropertyChanged("OffsetY");
          this.RaisePropertyChanged("Width");
          this.RaisePropertyChanged("Height");

          // Builds the localized depersist error from the offending property's name and value.
          Action<CogAcqCustomProperty> ThrowGhostFifoDepersistError = (CogAcqCustomProperty param) =>
          {
            throw new Exception(String.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaGhostFifoDepersistErrorMessageFormat_2"), param.Name, param.Value));
          };

          foreach (var customProp in this.AcqFifo.OwnedCustomPropertiesParams.CustomProps)
          {
            // Entries with a null name or value abort the whole read.
            if (customProp.Name == null)
            {
              throw new ArgumentNullException("customProp.Name");
            }
            if (customProp.Value == null)
            {
              throw new ArgumentNullException(customProp.Name);
            }

            switch (customProp.Name)
            {
              case "DeviceImageSource":
                {
                  // The option list shrinks to the single persisted source, since no detection is
                  // possible without a device.
                  mDeviceImageSourceNameOptions = new List<string> { customProp.Value };
                  mDeviceImageSourceName = customProp.Value;
                  this.RaisePropertyChanged("DeviceImageSourceName");
                  this.RaisePropertyChanged("DeviceImageSourceNameOptions");
                  break;
                }
              case "LightingSequenceType":
                {
                  // In ghost mode these options come from the simulated features reader.
                  this.mLightingSequenceTypeOptions = this.mCustomFeatures.LightingSequenceTypeOptions;
                  this.mLightingSequenceType = customProp.Value;
                  this.RaisePropertyChanged("LightingSequenceType");
                  this.RaisePropertyChanged("LightingSequenceTypeOptions");
                  break;
                }
              case "LightingOrientation":
                {
                  this.mLightingOrientation = customProp.Value;
                  this.mLightingOrientationOptions = this.mCustomFeatures.LightingOrientationOptions;
                  this.RaisePropertyChanged("LightingOrientation");
                  this.RaisePropertyChanged("LightingOrientationOptions");
                  break;
                }
              case "SetupMode":
                {
                  // Only the exact string "On" counts as setup mode.
                  this.mInSetupMode = customProp.Value == "On";
                  this.RaisePropertyChanged("InSetupMode");
                  break;
                }
              case "ReverseXY":
                {
                  // TryParse writes the field even on failure, where it stores false before the
                  // error is thrown.
                  if (Boolean.TryParse(customProp.Value, out this.mReverseXY))
                  {
                    this.RaisePropertyChanged("ReverseXY");
                  }
                  else
                  {
                    ThrowGhostFifoDepersistError(customProp);
                  }
                  break;
                }
              case "GevLatencyLevel":
                {
                  if (Int32.TryParse(customProp.Value, out this.mLatencyLevel))
                  {
                    this.RaisePropertyChanged("LatencyLevel");
                    this.SetScanType("Areascan");
                  }
                  else
                  {
                    ThrowGhostFifoDepersistError(customProp);
                  }
                  break;
                }
              case "GevSCPD":
                {
                  if (Int32.TryParse(customProp.Value, out this.mInterpacketDelay))
                  {
                    this.RaisePropertyChanged("InterpacketDelay");
                    this.SetScanType("Areascan");
                  }
                  else
                  {
                    ThrowGhostFifoDepersistError(customProp);
                  }
                  break;
                }
              case "GevRequestTimeout":
                {
                  if (Int32.TryParse(customProp.Value, out this.mRequestTimeout))
                  {
                    this.RaisePropertyChanged("RequestTimeout");
                    this.SetScanType("Areascan");
                  }
                  else
                  {
                    ThrowGhostFifoDepersistError(customProp);
                  }
                  break;
                }
              case "EncoderResolution":
                {
                  if (Int32.TryParse(customProp.Value, out this.mEncoderResolution))
                  {
                    this.RaisePropertyChanged("EncoderResolution");
                    this.SetScanType("Linescan");
                  }
                  else
                  {
                    ThrowGhostFifoDepersistError(customProp);
                  }
                  break;
                }
              case "AcquisitionLineRateEnable":
                {
                  if (Boolean.TryParse(customProp.Value, out this.mUseSimulatedEncoder))
                  {
                    this.RaisePropertyChanged("UseSimulatedEncoder");
                    this.SetScanType("Linescan");
                  }
                  else
                  {
                    ThrowGhostFifoDepersistError(customProp);
                  }
                  break;
                }
              case "AcquisitionLineRate":
                {
                  // Parsed with the invariant culture, matching how UpdateCustomPropertyList
                  // writes it, so a saved "1234.568" reads the same under any locale.
                  if (Double.TryParse(customProp.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out this.mAcquisitionLineRate))
                  {
                    this.RaisePropertyChanged("AcquisitionLineRate");
                    this.SetScanType("Linescan");
                  }
                  else
                  {
                    ThrowGhostFifoDepersistError(customProp);
                  }
                  break;
                }
            }
          }
        }
        catch (Exception ex)
        {
          this.StatusText = ex.Message;
        }
      }
    }

    public event EventHandler SettingsUpdated;
    /// <summary>
    /// Raised from background threads as well, for example from the acquisition task through
    /// ProcessPropertyChanges, so handlers may not run on the UI thread.
    /// </summary>
    private void OnSettingsUpdated()
    {
      this.SettingsUpdated?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Depends on the provider set in InitFromAcqFifo.
    /// </summary>
    private bool SubjectInUse => this.mPropertyProvider.SubjectInUse;

    private void SignalPropertyChanges()
    {
      this.HasPropertyChangesSinceLastAcquisition = true;
    }
    #endregion
    #endregion


    #region Internal
    /// <summary>
    /// The pause between images in the continuous loop.
    /// </summary>
    private static readonly TimeSpan ACQUISITION_INTERVAL = TimeSpan.FromMilliseconds(100);

    private readonly Dispatcher mUiDispatcher;

    /// <summary>
    /// Replaced after each continuous run ends, so one cancellation affects only one run.
    /// </summary>
    private CancellationTokenSource mContinuousAcquireCancel = new CancellationTokenSource();

    /// <summary>
    /// Starts true, which keeps SetPropertyValue-based setters inert until OnLoad clears it. In
    /// ghost mode it is never cleared.
    /// </summary>
    private bool mIsDetectingDeviceImageSource = true;
    /// <summary>
    /// A real or simulated reader chosen in InitFromAcqFifo and set to null in ShutDown; the read
    /// methods check for null.
    /// </summary>
    private ICogTrevistaCustomFeatures mCustomFeatures;
    private CogToolPropertyProvider mPropertyProvider;
    /// <summary>
    /// The FIFO the caller passed in, distinct from the working copy. Only its trigger-enabled flag
    /// and Complete event are used here.
    /// </summary>
    private ICogAcqFifo mSubjectAcqFifo;

    private readonly CogAcqFifoFactory mAcqFifoFactory = new CogAcqFifoFactory();
    /// <summary>
    /// Guards access to the working FIFO and the feature reads; it is reentrant, so nested use from
    /// setters inside these sections works.
    /// </summary>
    private readonly object mSyncObject = new object();
    #endregion
  }
}
