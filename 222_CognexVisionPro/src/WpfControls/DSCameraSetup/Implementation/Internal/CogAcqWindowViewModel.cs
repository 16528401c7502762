/*
 * Keeps the camera acquisition settings in step with the wizard's views. Outside design mode it
 * creates a CogAcqSetup and listens to that object's PropertyChanged. When the status, zone flags
 * or zone geometry change, it updates PageIndex and the scale flags, and it re-announces its
 * derived properties: TwoZonesEnabled and the min/max bounds of the two Z detection zones. Its
 * commands do one of two things: they call AcqSetup directly, or they raise Tune, AutoSizeX or the
 * color-map events for the hosting control to handle. PageIndex writes go back into
 * AcqSetup.ImageMode.
 */
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.WpfControls.Common.Helpers;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
  public class CogAcqWindowViewModel : NotificationObject
  {
    #region Events
    /// <summary>
    /// Raised by SaveColorMap with the string passed through unchanged. CogAcquisitionWizard
    /// re-raises it from its own ColorMapChanged event.
    /// </summary>
    internal event Action<object, string> ColorMapChanged;

    /// <summary>
    /// Raised by LoadColorMap, which CogAcquisitionWizard.LoadColorMap calls.
    /// </summary>
    internal event Action<object, string> ColorMapLoaded;
    #endregion Events

    #region Members
    private CogAcqSetup mAcqSetup;
    private bool mShowToolTips;
    private ObservableCollection<CogProfileCameraDirectionConstants> mScanOrientation;
    private int mPageIndex;
    #endregion Members

    #region Constructor
    public CogAcqWindowViewModel()
    {
      // In design mode no CogAcqSetup is created, so AcqSetup stays null and no handler is
      // attached. ScanOrientation is still filled below.
      if (!CogDesignerHelper.IsDesingMode)
      {
        AcqSetup = new CogAcqSetup();
        // This subscription drives AcqSetupPropertyChanged. Without it, PageIndex, the scale flags
        // and every zone bound would stop following the setup.
        AcqSetup.PropertyChanged += AcqSetupPropertyChanged;
      }

      InitializeScanOrientation();
    }

    #endregion Constructor

    #region Events

    /// <summary>
    /// Raised with PredefinedMap Grey by the gray tune command and with Height by the color tune
    /// command.
    /// </summary>
    internal event EventHandler<TuneEventArgs> Tune;

    /// <summary>
    /// Raised only after AcqSetup.AutoSizeX has run, so handlers see the resized setup.
    /// </summary>
    internal event Action AutoSizeX;

    #endregion Events

    #region Methods

    protected virtual void RaiseAutoSizeX()
    {
      AutoSizeX?.Invoke();
    }

    protected virtual void RaiseTune(CogDisplayColorMapPredefinedConstants pedefinedMap)
    {
      Tune?.Invoke(this, new TuneEventArgs { PredefinedMap = pedefinedMap });
    }

    internal void SaveColorMap(string colorMap)
    {
      ColorMapChanged?.Invoke(this, colorMap);
    }

    internal void LoadColorMap(string colorMap)
    {
      ColorMapLoaded?.Invoke(this, colorMap);
    }

    #endregion Methods

    public LocalizationHelper Localization { get; } = new LocalizationHelper();

    #region Properties
    public CogAcqSetup AcqSetup
    {
      get
      {
        return mAcqSetup;
      }
      set
      {
        // Notifies only when a different instance is assigned.
        if (mAcqSetup != value)
        {
          mAcqSetup = value;
          RaisePropertyChanged(() => AcqSetup);
        }
      }
    }

    public bool ShowToolTips
    {
      get
      {
        return mShowToolTips;
      }
      set
      {
        // Notifies on every write, even when the value is unchanged. The wizard copies this back
        // into its dependency property, whose callback ignores equal values, so the round trip
        // stops there.
        mShowToolTips = value;
        RaisePropertyChanged(() => ShowToolTips);
      }
    }

    public ObservableCollection<CogProfileCameraDirectionConstants> ScanOrientation
    {
      get
      {
        return mScanOrientation;
      }
      set
      {
        if (mScanOrientation != value)
        {
          mScanOrientation = value;
          RaisePropertyChanged(() => ScanOrientation);
        }
      }
    }

    public int PageIndex
    {
      get
      {
        return mPageIndex;
      }
      set
      {
        // An unchanged index returns early, so ImageMode is not reapplied.
        if (mPageIndex == value)
        {
          return;
        }

        mPageIndex = value;
        // Page 0 selects Intensity. Any other page selects RangeWithGrey when CameraMode is
        // FreescanMode3D and Waterfall otherwise. For example, setting 2 in a non-Freescan mode
        // gives Waterfall.
        if (mPageIndex == 0)
        {
          mAcqSetup.ImageMode = CogImageModeConstants.Intensity;
        }
        else if (mAcqSetup.CameraMode == CogAcqCameraModeConstants.FreescanMode3D)
        {
          mAcqSetup.ImageMode = CogImageModeConstants.RangeWithGrey;
        }
        else
        {
          mAcqSetup.ImageMode = CogImageModeConstants.Waterfall;
        }

        RaisePropertyChanged(() => PageIndex);
      }
    }

    public bool TwoZonesEnabled
    {
      get
      {
        // Re-announced whenever Zone1Enabled or Zone2Enabled changes.
        return AcqSetup.Zone1Enabled && AcqSetup.Zone2Enabled;
      }
    }

    public decimal ZDetectionBaseMin
    {
      get
      {
        // Like all bounds below, this is recomputed from AcqSetup on every read and cast to
        // decimal. Nothing is cached.
        return (decimal)AcqSetup.WorkingSectionBase;
      }
    }

    public decimal ZDetectionBaseMax
    {
      get
      {
        // With one zone, zone 1 must end inside the working section. Base 100, section height 400
        // and ZDetectionHeight 50 give 450. With two unlinked zones, zone 1 must end at
        // ZDetectionBase2: 300 − 50 = 250. Linked with ZDetectionHeight2 60 and ZDetectionBase2 30
        // gives 100 + 400 − 50 − 60 − 30 = 360.
        if (AcqSetup.Zone1Enabled && AcqSetup.Zone2Enabled)
        {
          if (AcqSetup.LinkDetectionZones == false)
          {
            return (decimal)(AcqSetup.ZDetectionBase2 - AcqSetup.ZDetectionHeight);
          }

          return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionHeight - AcqSetup.ZDetectionHeight2 - AcqSetup.ZDetectionBase2);
        }

        return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionHeight);
      }
    }

    public decimal ZDetectionHeightMin
    {
      get
      {
        // A constant, yet it is still re-announced with the other bounds.
        return 1;
      }
    }

    public decimal ZDetectionHeightMax
    {
      get
      {
        // Mirrors ZDetectionBaseMax with the roles of ZDetectionBase and ZDetectionHeight swapped.
        // With two unlinked zones, base2 300 and base 100 give 200.
        if (AcqSetup.Zone1Enabled && AcqSetup.Zone2Enabled)
        {
          if (AcqSetup.LinkDetectionZones == false)
          {
            return (decimal)(AcqSetup.ZDetectionBase2 - AcqSetup.ZDetectionBase);
          }

          return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionBase - AcqSetup.ZDetectionHeight2 - AcqSetup.ZDetectionBase2);
        }

        return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionBase);
      }
    }

    public decimal ZDetectionBase2Min
    {
      get
      {
        // With two unlinked zones, zone 2 starts no lower than the end of zone 1: 100 + 50 = 150.
        // Linked, the minimum is 0. With one zone, it is WorkingSectionBase.
        if (AcqSetup.Zone1Enabled && AcqSetup.Zone2Enabled)
        {
          if (AcqSetup.LinkDetectionZones == false)
          {
            return (decimal)(AcqSetup.ZDetectionBase + AcqSetup.ZDetectionHeight);
          }

          return 0;
        }

        return (decimal)AcqSetup.WorkingSectionBase;
      }
    }

    public decimal ZDetectionBase2Max
    {
      get
      {
        // With two unlinked zones, zone 2 must fit below the section top: 100 + 400 − 60 = 440.
        // Linked, zone 1's base and height are also subtracted.
        if (AcqSetup.Zone1Enabled && AcqSetup.Zone2Enabled)
        {
          if (AcqSetup.LinkDetectionZones == false)
          {
            return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionHeight2);
          }

          return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionBase - AcqSetup.ZDetectionHeight - AcqSetup.ZDetectionHeight2);
        }

        return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionHeight2);
      }
    }

    public decimal ZDetectionHeight2Min
    {
      get
      {
        return 1;
      }
    }

    public decimal ZDetectionHeight2Max
    {
      get
      {
        // With two unlinked zones, zone 2's height reaches the section top from ZDetectionBase2:
        // 100 + 400 − 300 = 200. Linked, zone 1's base and height are also subtracted.
        if (AcqSetup.Zone1Enabled && AcqSetup.Zone2Enabled)
        {
          if (AcqSetup.LinkDetectionZones == false)
          {
            return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionBase2);
          }

          return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionBase - AcqSetup.ZDetectionHeight - AcqSetup.ZDetectionBase2);
        }

        return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionBase2);
      }
    }

    #endregion Properties

    #region Commands
    public ICommand ToggleXScaleCommand
    {
      get
      {
        // Each read returns a new DelegateCommand. Commands hold no state, so this costs only an
        // allocation.
        return new DelegateCommand(OnToggleXScale);
      }
    }

    public ICommand Refresh3DViewCommand
    {
      get
      {
        return new DelegateCommand(OnRefresh3DView);
      }
    }

    public ICommand ResetEncoderCommand
    {
      get
      {
        return new DelegateCommand(OnResetEncoder);
      }
    }

    public ICommand GrayTuneCommand
    {
      get
      {
        return new DelegateCommand(OnGrayTuneCommand);
      }
    }

    public ICommand ColorTuneCommand
    {
      get
      {
        return new DelegateCommand(OnColorTuneCommand);
      }
    }

    public ICommand AutoSizeXCommand
    {
      get
      {
        return new DelegateCommand(OnAutoSizeXCommand);
      }
    }

    public ICommand ClearImageCommand
    {
      get
      {
        return new DelegateCommand(OnClearImageCommand);
      }
    }

    public ICommand ShowHelpCommand
    {
      get
      {
        return new DelegateCommand(OnShowHelpCommand);
      }
    }
    #endregion Commands

    #region Command Helper Methods

    private void OnToggleXScale()
    {
      AcqSetup.EnableXScale = !AcqSetup.EnableXScale;
    }

    private void OnRefresh3DView()
    {
      AcqSetup.Refresh3DImage();
    }

    private void OnResetEncoder()
    {
      AcqSetup.ResetEncoder();
    }

    private void OnGrayTuneCommand()
    {
      RaiseTune(CogDisplayColorMapPredefinedConstants.Grey);
    }

    private void OnColorTuneCommand()
    {
      RaiseTune(CogDisplayColorMapPredefinedConstants.Height);
    }

    private void OnAutoSizeXCommand()
    {
      // The setup is resized before the event fires, so listeners see the new size.
      AcqSetup.AutoSizeX();
      RaiseAutoSizeX();
    }

    private void OnClearImageCommand()
    {
      AcqSetup.ClearImage();
    }

    private void OnShowHelpCommand()
    {
      // Opens the help file at the localized acquisition wizard topic, with null as the first
      // argument.
      CogBrowsigator.ShowHelpHelper(null, "VisionPro.Documentation.chm", CogLocalizer.GetString(typeof(CogControlsResourceKeys), nameof(CogControlsResourceKeys.RkAcqWizardHelpTopic)));
    }
    #endregion Command Helper Methods

    #region Init Methods

    private void InitializeScanOrientation()
    {
      // Only Forward and Backward are offered as scan directions.
      ScanOrientation = new ObservableCollection<CogProfileCameraDirectionConstants>
      {
        CogProfileCameraDirectionConstants.Forward,
        CogProfileCameraDirectionConstants.Backward
      };
    }

    #endregion Init Methods

    #region EventHandler

    private void AcqSetupPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.NameEquals<CogAcqFifoStatusContants>(() => AcqSetup.Status))
      {
        // Ready resets PageIndex to 0. If the page was not already 0, the setter switches
        // ImageMode to Intensity.
        if (AcqSetup.Status == CogAcqFifoStatusContants.Ready)
        {
          PageIndex = 0;
        }

        // Stop turns Z scale, X scale and Z offset back on.
        if (AcqSetup.Status == CogAcqFifoStatusContants.Stop)
        {
          AcqSetup.EnableZScale = true;
          AcqSetup.EnableXScale = true;
          AcqSetup.EnableZOffset = true;
        }
      }

      if (e.NameEquals(() => AcqSetup.Zone1Enabled) || e.NameEquals(() => AcqSetup.Zone2Enabled))
      {
        RaisePropertyChanged(() => TwoZonesEnabled);
      }

      // Each bound depends on several of these inputs, so any one change re-announces all eight
      // bounds.
      if (e.NameEquals(() => AcqSetup.Zone1Enabled) ||
          e.NameEquals(() => AcqSetup.Zone2Enabled) ||
          e.NameEquals(() => AcqSetup.LinkDetectionZones) ||
          e.NameEquals(() => AcqSetup.ZDetectionBase) ||
          e.NameEquals(() => AcqSetup.ZDetectionBase2) ||
          e.NameEquals(() => AcqSetup.ZDetectionHeight) ||
          e.NameEquals(() => AcqSetup.ZDetectionHeight2) ||
          e.NameEquals(() => AcqSetup.WorkingSectionBase) ||
          e.NameEquals(() => AcqSetup.WorkingSectionHeight))
      {
        RaisePropertyChanged(() => ZDetectionBaseMin);
        RaisePropertyChanged(() => ZDetectionBaseMax);
        RaisePropertyChanged(() => ZDetectionHeightMin);
        RaisePropertyChanged(() => ZDetectionHeightMax);
        RaisePropertyChanged(() => ZDetectionBase2Min);
        RaisePropertyChanged(() => ZDetectionBase2Max);
        RaisePropertyChanged(() => ZDetectionHeight2Min);
        RaisePropertyChanged(() => ZDetectionHeight2Max);
      }
    }

    #endregion EventHandler
  }
}
