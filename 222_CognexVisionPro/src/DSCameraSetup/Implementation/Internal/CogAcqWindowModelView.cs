/*
 * View model behind the acquisition setup window. It owns a CogAcqSetup, which it creates only
 * outside design mode, and listens to that object's property changes. It turns those changes into
 * notifications for the derived zone bounds and TwoZonesEnabled, and resets PageIndex when the
 * status becomes Ready. Its commands either call straight into the setup object or raise internal
 * events (Tune, AutoSizeX, ColorMapChanged, ColorMapLoaded) for the hosting control to handle.
 * Setting PageIndex also switches the setup's image mode, so page and image mode change together.
 */
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Display;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    #region public class CogAcqWindowLocalizationViewModel
    /// <summary>
    /// Has only an indexer, so a binding can fetch display text by resource key through the view
    /// model's Localization property.
    /// </summary>
    public class CogAcqWindowLocalizationViewModel
    {
        /// <summary>
        /// Looks the key up in the control resources and falls back to the key itself when the
        /// result is null or empty. If the lookup throws, it returns "~" plus the key, so a key
        /// named "Foo" shows as "~Foo" and the binding still gets a string.
        /// </summary>
        public string this[string index]
        {
            get
            {
                try
                {
                    string localized = CogLocalizer.GetString(typeof(CogControlsResourceKeys), index);
                    if (string.IsNullOrEmpty(localized))
                    {
                        localized = index;
                    }

                    return localized;
                }
                catch
                {
                   return "~" + index;
                }
            }
        }
    }
    #endregion public class CogAcqWindowLocalizationViewModel

    #region public class CogAcqWindowViewModel : NotificationObject
    public class CogAcqWindowViewModel : NotificationObject
    {
        #region public CogAcqWindowViewModel()
        public CogAcqWindowViewModel()
        {
            // In design mode there is no setup object and no subscription, so AcqSetup stays null.
            // The scan orientation list is still built, so it always exists.
            if (!CogDesignerHelper.IsDesingMode)
            {
                AcqSetup = new CogAcqSetup();
                // This subscription is what keeps PageIndex, TwoZonesEnabled and the eight
                // zone-bound properties in step with the setup object.
                AcqSetup.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(AcqSetupPropertyChanged); 
            }

            InitializeScanOrientation();
        }
        #endregion public CogAcqWindowViewModel()

        #region Member variables
        private CogAcqSetup mAcqSetup;
        private bool mShowToolTips;
        private ObservableCollection<CogProfileCameraDirectionConstants> mScanOrientation;
        private int mPageIndex;
        #endregion Member variables

        #region internal event Action<object, string> ColorMapChanged;
        /// <summary>
        /// Raised by SaveColorMap. CogAcquisitionWizard subscribes to it and re-raises it with
        /// itself as sender.
        /// </summary>
        internal event Action<object, string> ColorMapChanged;
        #endregion internal event Action<object, string> ColorMapChanged;

        #region internal void SaveColorMap(string colorMap)
        internal void SaveColorMap(string colorMap)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot null it out.
            var handler = ColorMapChanged;
            if (handler != null)
            {
                handler(this, colorMap);
            }
        }
        #endregion internal void SaveColorMap(string colorMap)

        #region internal event Action<object, string> ColorMapLoaded;
        internal event Action<object, string> ColorMapLoaded;
        #endregion internal event Action<object, string> ColorMapLoaded;

        #region internal void LoadColorMap(string colorMap)
        /// <summary>
        /// Raised only through this method. CogAcquisitionWizard.LoadColorMap passes its argument
        /// straight here.
        /// </summary>
        internal void LoadColorMap(string colorMap)
        {
            var handler = ColorMapLoaded;
            if (handler != null)
            {
                handler(this, colorMap);
            }
        }
        #endregion internal void LoadColorMap(string colorMap)

        #region public CogAcqSetup AcqSetup
        public CogAcqSetup AcqSetup
        {
            get
            {
                return mAcqSetup;
            }

            set
            {
                // Uses a reference comparison, so assigning the same instance raises no
                // notification.
                if (mAcqSetup != value)
                {
                    mAcqSetup = value;
                    this.RaisePropertyChanged(() => AcqSetup);
                }
            }
        }
        #endregion public CogAcqSetup AcqSetup

        #region public bool ShowToolTips
        public bool ShowToolTips
        {
            get
            {
                return mShowToolTips;
            }

            set
            {
                // Raises a notification on every set, even when the value is unchanged. The
                // wizard's dependency-property callback compares the old and new values, and that
                // comparison stops the round trip between the two.
                mShowToolTips = value;
                this.RaisePropertyChanged(() => ShowToolTips);
            }
        }
        #endregion public bool ShowToolTips

        #region public CogAcqWindowLocalizationViewModel Localization { get; }
        /// <summary>
        /// Created once per view model and never replaced, so the getter needs no change
        /// notification.
        /// </summary>
        private CogAcqWindowLocalizationViewModel mLocalization = new CogAcqWindowLocalizationViewModel();
        public CogAcqWindowLocalizationViewModel Localization
        {
            get
            {
                return mLocalization;
            }
        }
        #endregion public CogAcqWindowLocalizationViewModel Localization { get; }

        #region public ObservableCollection<CogProfileCameraDirectionConstants> ScanOrientation
        public ObservableCollection<CogProfileCameraDirectionConstants> ScanOrientation
        {
            get
            {
                return mScanOrientation;
            }

            set
            {
                // Notifies only when a different collection instance is assigned. Adding or
                // removing items is reported by the ObservableCollection itself.
                if (mScanOrientation != value)
                {
                    mScanOrientation = value;
                    this.RaisePropertyChanged(() => ScanOrientation);
                }
            }
        }
        #endregion public ObservableCollection<CogProfileCameraDirectionConstants> ScanOrientation

        #region public int PageIndex
        public int PageIndex
        {
            get
            {
                return mPageIndex;
            }

            set
            {
                // The early return keeps an unchanged page from overwriting an image mode the user
                // may have picked.
                if (mPageIndex == value)
                {
                    return;
                }

                // Choosing a page also chooses a preview image mode. Page 0 forces Intensity. Any
                // other page uses RangeWithGrey when the camera mode is Snapshot3DWithBlendedColor
                // and Waterfall otherwise; for example, page 2 in any other camera mode gives
                // Waterfall. Because this goes through mAcqSetup directly, setting PageIndex
                // requires a setup object.
                mPageIndex = value;

                // Automatically select an image for preview
                if (mPageIndex == 0)
                {
                    // Intensity only
                    mAcqSetup.ImageMode = CogImageModeConstants.Intensity;
                }
                else if (mAcqSetup.CameraMode == CogAcqCameraModeConstants.Snapshot3DWithBlendedColor)
                {
                    // Show 3D with gray first if available
                    mAcqSetup.ImageMode = CogImageModeConstants.RangeWithGrey;
                }
                else
                {
                    // Default to waterfall
                    mAcqSetup.ImageMode = CogImageModeConstants.Waterfall;
                }

                // The page notification is raised only after the image mode is set, so listeners
                // see both values already updated.
                this.RaisePropertyChanged(() => PageIndex);
            }
        }
        #endregion public int PageIndex

        #region public bool TwoZonesEnabled
        /// <summary>
        /// True only when both zones are enabled. AcqSetupPropertyChanged raises the notification
        /// whenever either zone flag changes.
        /// </summary>
        public bool TwoZonesEnabled
        {
            get
            {
                return AcqSetup.Zone1Enabled && AcqSetup.Zone2Enabled;
            }
        }

        #region public decimal ZDetectionBaseMin
        /// <summary>
        /// The lowest allowed zone 1 base is the start of the working section.
        /// </summary>
        public decimal ZDetectionBaseMin
        {
            get
            {
                return (decimal)AcqSetup.WorkingSectionBase;
            }
        }
        #endregion public decimal ZDetectionBaseMin

        #region public decimal ZDetectionBaseMax
        /// <summary>
        /// With one zone, zone 1 must end inside the working section: base 0, section height 100
        /// and zone height 20 give 80. With two unlinked zones it must end where zone 2 starts:
        /// ZDetectionBase2 60 gives 60 - 20 = 40. With linked zones, both heights and
        /// ZDetectionBase2 are taken off the section end: 0 + 100 - 20 - 10 - 5 = 65.
        /// </summary>
        public decimal ZDetectionBaseMax
        {
            get
            {
                if (AcqSetup.Zone1Enabled && AcqSetup.Zone2Enabled)
                {
                    if (!AcqSetup.LinkDetectionZones)
                    {
                        return (decimal)(AcqSetup.ZDetectionBase2 - AcqSetup.ZDetectionHeight);
                    }
                    else
                    {
                        return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionHeight - AcqSetup.ZDetectionHeight2 - AcqSetup.ZDetectionBase2);
                    }
                }
                else
                {
                    return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionHeight);
                }
            }
        }
        #endregion public decimal ZDetectionBaseMax

        #region public decimal ZDetectionHeightMin
        /// <summary>
        /// Fixed lower bound of one unit for the zone 1 height.
        /// </summary>
        public decimal ZDetectionHeightMin
        {
            get
            {
                return 1;
            }
        }
        #endregion public decimal ZDetectionHeightMin

        #region public decimal ZDetectionHeightMax
        /// <summary>
        /// Follows the same three cases as ZDetectionBaseMax, with the base fixed and the height
        /// free. For one zone, base 0, section 100 and zone base 30 give 70. For two unlinked zones
        /// it is the gap up to zone 2: 60 - 30 = 30.
        /// </summary>
        public decimal ZDetectionHeightMax
        {
            get
            {
                if (AcqSetup.Zone1Enabled && AcqSetup.Zone2Enabled)
                {
                    if (!AcqSetup.LinkDetectionZones)
                    {
                        return (decimal)(AcqSetup.ZDetectionBase2 - AcqSetup.ZDetectionBase);
                    }
                    else
                    {
                        return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionBase - AcqSetup.ZDetectionHeight2 - AcqSetup.ZDetectionBase2);
                    }
                }
                else
                {
                    return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionBase);
                }
            }
        }
        #endregion public decimal ZDetectionHeightMax

        #region public decimal ZDetectionBase2Min
        /// <summary>
        /// With two unlinked zones, zone 2 may start no lower than the end of zone 1: base 10 plus
        /// height 20 gives 30. When linked, the minimum is 0, and the linked formulas subtract
        /// ZDetectionBase2 alongside the heights. With one zone, the minimum is the start of the
        /// working section.
        /// </summary>
        public decimal ZDetectionBase2Min
        {
            get
            {
                if (AcqSetup.Zone1Enabled && AcqSetup.Zone2Enabled)
                {
                    if (!AcqSetup.LinkDetectionZones)
                    {
                        return (decimal)(AcqSetup.ZDetectionBase + AcqSetup.ZDetectionHeight);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return (decimal)AcqSetup.WorkingSectionBase;
                }
            }
        }
        #endregion public decimal ZDetectionBase2Min

        #region public decimal ZDetectionBase2Max
        /// <summary>
        /// Outside the linked case, zone 2 must fit before the end of the working section: 0 + 100
        /// - height2 15 gives 85. In the linked case, zone 1's base and height are taken off as
        /// well.
        /// </summary>
        public decimal ZDetectionBase2Max
        {
            get
            {
                if (AcqSetup.Zone1Enabled && AcqSetup.Zone2Enabled)
                {
                    if (!AcqSetup.LinkDetectionZones)
                    {
                        return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionHeight2);
                    }
                    else
                    {
                        return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionBase - AcqSetup.ZDetectionHeight - AcqSetup.ZDetectionHeight2);
                    }
                }
                else
                {
                    return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionHeight2);
                }
            }
        }
        #endregion public decimal ZDetectionBase2Max

        #region public decimal ZDetectionHeight2Min
        /// <summary>
        /// Fixed lower bound of one unit for the zone 2 height.
        /// </summary>
        public decimal ZDetectionHeight2Min
        {
            get
            {
                return 1;
            }
        }
        #endregion public decimal ZDetectionHeight2Min

        #region public decimal ZDetectionHeight2Max
        /// <summary>
        /// Largest zone 2 height that still ends inside the working section. In the linked case,
        /// zone 1's base and height are also subtracted; for example, 0 + 100 - 10 - 20 - 5 gives
        /// 65.
        /// </summary>
        public decimal ZDetectionHeight2Max
        {
            get
            {
                if (AcqSetup.Zone1Enabled && AcqSetup.Zone2Enabled)
                {
                    if (!AcqSetup.LinkDetectionZones)
                    {
                        return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionBase2);
                    }
                    else
                    {
                        return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionBase - AcqSetup.ZDetectionHeight - AcqSetup.ZDetectionBase2);
                    }
                }
                else
                {
                    return (decimal)(AcqSetup.WorkingSectionBase + AcqSetup.WorkingSectionHeight - AcqSetup.ZDetectionBase2);
                }
            }
        }
        #endregion public decimal ZDetectionHeight2Max
        #endregion public bool TwoZonesEnabled

        #region internal event EventHandler<TuneEventArgs> Tune;
        /// <summary>
        /// Carries the predefined color map chosen by the gray or color tune command. The view
        /// model only raises this event and applies no map itself.
        /// </summary>
        internal event EventHandler<TuneEventArgs> Tune;
        #endregion internal event EventHandler<TuneEventArgs> Tune;

        #region internal event AutoSizeX
        internal event Action AutoSizeX;
        /// <summary>
        /// Raised after AcqSetup.AutoSizeX has run, so subscribers see the setup already resized.
        /// </summary>
        protected virtual void RaiseAutoSizeX()
        {
            var handler = AutoSizeX;
            if (handler != null)
            {
                handler();
            }
        }
        #endregion internal event AutoSizeX

        #region protected virtual void RaiseTune(CogDisplayColorMapPredefinedConstants pedefinedMap)
        protected virtual void RaiseTune(CogDisplayColorMapPredefinedConstants pedefinedMap)
        {
            var handler = Tune;
            if (handler != null)
            {
                handler(this, new TuneEventArgs()
                {
                    PredefinedMap = pedefinedMap,
                });
            }
        }
        #endregion protected virtual void RaiseTune(CogDisplayColorMapPredefinedConstants pedefinedMap)

        #region public ICommand ToggleXScaleCommand
        /// <summary>
        /// Each read builds a new DelegateCommand from the handler alone. This and the getters
        /// below pass no other argument to the command.
        /// </summary>
        public ICommand ToggleXScaleCommand
        {
            get
            {
                return new DelegateCommand(OnToggleXScale);
            }
        }
        #endregion public ICommand ToggleXScaleCommand

        #region public ICommand Refresh3DViewCommand
        public ICommand Refresh3DViewCommand
        {
            get
            {
                return new DelegateCommand(OnRefresh3DView);
            }
        }
        #endregion public ICommand Refresh3DViewCommand

        #region public ICommand ResetEncoderCommand
        public ICommand ResetEncoderCommand
        {
            get
            {
                return new DelegateCommand(OnResetEncoder);
            }
        }
        #endregion public ICommand ResetEncoderCommand

        #region public ICommand GrayTuneCommand
        public ICommand GrayTuneCommand
        {
            get
            {
                return new DelegateCommand(OnGrayTuneCommand);
            }
        }
        #endregion public ICommand GrayTuneCommand

        #region public ICommand ColorTuneCommand
        public ICommand ColorTuneCommand
        {
            get
            {
                return new DelegateCommand(OnColorTuneCommand);
            }
        }
        #endregion public ICommand ColorTuneCommand

        #region public ICommand AutoSizeXCommand
        public ICommand AutoSizeXCommand
        {
            get
            {
                return new DelegateCommand(OnAutoSizeXCommand);
            }
        }
        #endregion public ICommand AutoSizeXCommand

        #region public ICommand ClearImageCommand
        public ICommand ClearImageCommand
        {
            get
            {
                return new DelegateCommand(OnClearImageCommand);
            }
        }
        #endregion public ICommand ClearImageCommand

        #region public ICommand ShowHelpCommand
        public ICommand ShowHelpCommand
        {
            get
            {
                return new DelegateCommand(OnShowHelpCommand);
            }
        }
        #endregion public ICommand ShowHelpCommand

        #region Command handlers
        private void OnToggleXScale()
        {
            // Flips the flag on the setup object; any notification comes from CogAcqSetup.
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
            RaiseTune(CogDisplayColorMapPredefinedConstants.StandardGray);
        }

        private void OnColorTuneCommand()
        {
            RaiseTune(CogDisplayColorMapPredefinedConstants.StandardColor);
        }

        private void OnAutoSizeXCommand()
        {
            // The setup is resized first, then view listeners are told through RaiseAutoSizeX.
            AcqSetup.AutoSizeX();
            RaiseAutoSizeX();
        }

        private void OnClearImageCommand()
        {
            AcqSetup.ClearImage();
        }

        private void OnShowHelpCommand()
        {
            // The help topic is read from the resources on every call, and null is passed as the
            // first argument.
            CogBrowsigator.ShowHelpHelper(null, "VisionPro.Documentation.chm", CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkAcqWizardHelpTopic"));
        }
        #endregion Command handlers

        #region Private methods

        private void InitializeScanOrientation()
        {
            // The item order sets the order of the choices, with forward motion first.
            ScanOrientation = new ObservableCollection<CogProfileCameraDirectionConstants>()
            {
                CogProfileCameraDirectionConstants.FowardMotion,
                CogProfileCameraDirectionConstants.BackwardMotion
            };
        }

        /// <summary>
        /// This is the only place where setup changes become view-model state. A new bound formula
        /// that reads another setup property needs that property added to the test below.
        /// </summary>
        private void AcqSetupPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.NameEquals(() => AcqSetup.Status))
            {
                // Going to page 0 also forces Intensity image mode through the PageIndex setter,
                // but only if the page was not already 0.
                if (AcqSetup.Status == CogAcqFifoStatusContants.Ready)
                {
                    PageIndex = 0;
                }

                // When the status is Unavailable, Z scale, X scale and Z offset are all switched
                // back on.
                if (AcqSetup.Status == CogAcqFifoStatusContants.Unavailable)
                {
                    AcqSetup.EnableZScale = true;
                    AcqSetup.EnableXScale = true;
                    AcqSetup.EnableZOffset = true;
                }
            }

            if (e.NameEquals(() => AcqSetup.Zone1Enabled) || e.NameEquals(() => AcqSetup.Zone2Enabled))
            {
                this.RaisePropertyChanged(() => TwoZonesEnabled);
            }

            // Any of these nine inputs can move a zone bound, so all eight bound properties are
            // re-notified. That includes the two constant minimums.
            if (e.NameEquals(() => AcqSetup.Zone1Enabled) || e.NameEquals(() => AcqSetup.Zone2Enabled) || e.NameEquals(() => AcqSetup.LinkDetectionZones) ||
                e.NameEquals(() => AcqSetup.ZDetectionBase) || e.NameEquals(() => AcqSetup.ZDetectionBase2) || e.NameEquals(() => AcqSetup.ZDetectionHeight) ||
                e.NameEquals(() => AcqSetup.ZDetectionHeight2) || e.NameEquals(() => AcqSetup.WorkingSectionBase) || e.NameEquals(() => AcqSetup.WorkingSectionHeight))
            {
                this.RaisePropertyChanged(() => ZDetectionBaseMin);
                this.RaisePropertyChanged(() => ZDetectionBaseMax);
                this.RaisePropertyChanged(() => ZDetectionHeightMin);
                this.RaisePropertyChanged(() => ZDetectionHeightMax);
                this.RaisePropertyChanged(() => ZDetectionBase2Min);
                this.RaisePropertyChanged(() => ZDetectionBase2Max);
                this.RaisePropertyChanged(() => ZDetectionHeight2Min);
                this.RaisePropertyChanged(() => ZDetectionHeight2Max);
            }
        }
        #endregion Private methods
    }
    #endregion public class CogAcqWindowViewModel : NotificationObject
}
