/*
 * Hosts a display that shows an acquired image and overlays draggable lines for two Z detection
 * zones and the X window, plus fixed margin and center indicators. The ViewModel's AcqSetup is the
 * source of truth: its property changes reposition, retransform or show and hide the lines, and
 * finishing a drag writes the new positions back into AcqSetup. The lines are built once, on the
 * first call where an image, a Z mapping and a nonzero intensity image height all exist, and every
 * update method does nothing before that. Fits of the view are deferred through a countdown that
 * each new image decrements.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Globalization;
  using System.Linq;
  using System.Windows;

  using Cognex.VisionPro.Display;
  using Cognex.VisionPro.Implementation.Resources;
  using Cognex.VisionPro.WpfControls.Common;
  using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

  [System.ComponentModel.ToolboxItem(false)]
  internal partial class CogRegionSetupDisplay : CogWPFUserControl
  {
    #region Private Static Fields
    /// <summary>
    /// Colors are converted to OLE color values so they can be passed as display color constants;
    /// zone 1 lines and the X window lines share the first color, zone 2 lines use the second, and
    /// the three fixed indicators use the third.
    /// </summary>
    private static readonly CogColorConstants REGION_1_LINE_COLOR = (CogColorConstants)ColorTranslator.ToOle(Color.FromArgb(207, 255, 96));
    private static readonly CogColorConstants REGION_2_LINE_COLOR = (CogColorConstants)ColorTranslator.ToOle(Color.FromArgb(255, 0, 255));
    private static readonly CogColorConstants STATIC_LINE_COLOR = (CogColorConstants)ColorTranslator.ToOle(Color.FromArgb(206, 196, 0));
    #endregion

    #region Private Fields
    /// <summary>
    /// False means the next non-null image is fitted at once, whatever the countdown holds; it is
    /// cleared when the range mode changes and set again after each fit.
    /// </summary>
    private bool mFirstFit;
    /// <summary>
    /// Zone 1 bounds; they are drawn at ZDetectionBase and at ZDetectionBase + ZDetectionHeight.
    /// </summary>
    private CogLiveDisplayLine mTopLine;
    private CogLiveDisplayLine mBottomLine;
    /// <summary>
    /// Zone 2 bounds; their positions depend on whether the zones are linked, see
    /// BottomLine2Height.
    /// </summary>
    private CogLiveDisplayLine mTopLine2;
    private CogLiveDisplayLine mBottomLine2;
    private CogLiveDisplayLine mLeftLine;
    private CogLiveDisplayLine mRightLine;
    /// <summary>
    /// Fixed vertical markers built from FirstPixelLocation, WorkingSectionMaxWidth and XScale; no
    /// drag handler is attached to them.
    /// </summary>
    private CogLiveDisplayLine mRightBoundIndicator;
    private CogLiveDisplayLine mLeftBoundIndicator;
    private CogLiveDisplayLine mCenterIndicator;

    /// <summary>
    /// All nine lines in one list, so visibility, enabling, text refresh and transform updates can
    /// filter it by layout and region instead of naming each line.
    /// </summary>
    private readonly List<CogLiveDisplayLine> mLines = new List<CogLiveDisplayLine>();
    /// <summary>
    /// Set only at the end of InitLines; every update and drag handler returns early while it is
    /// false.
    /// </summary>
    private bool mInitialized;
    /// <summary>
    /// True while a drag handler writes into AcqSetup; UpdateLines then leaves the draggable lines
    /// where the user put them, so the property change events raised by those writes do not move
    /// them halfway through.
    /// </summary>
    private bool mLineMoving;

    /// <summary>
    /// Filled once in the constructor; the label lambdas read these fields each time they format
    /// text.
    /// </summary>
    private string mTopLocalized;
    private string mBottomLocalized;
    private string mMillimeterLocalized;
    private string mPixelLocalized;
    private string mZDetectionBaseTipLocalzied;
    private string mZDetectionHeightTipLocalized;
    private string mZDetectionBase2TipLocalzied;
    private string mLeftBoundTipLocalzied;
    private string mRightBoundTipLocalzied;
    /// <summary>
    /// Predefined color map saved on entering intensity mode and put back in waterfall or
    /// range-with-grey mode.
    /// </summary>
    private CogDisplayColorMapPredefinedConstants mColorMap;
    /// <summary>
    /// Countdown set to 3 by RequestFit; ImageChanged fits when it reaches 1 and decrements it
    /// otherwise, so a requested fit happens on the third image that arrives afterwards.
    /// </summary>
    private int mFitPerformed;

    /// <summary>
    /// The count of the images.
    /// </summary>
    private int mImageCounter;

    /// <summary>
    /// Default decimal places for Z value displaying.
    /// </summary>
    public const int DECIMAL_PLACES = 1;
    #endregion

    #region Constructors and Destructor

    /// <summary>
    /// Initializes a new instance of the <see cref="CogRegionSetupDisplay" /> class.
    /// </summary>
    public CogRegionSetupDisplay()
    {
      this.InitializeComponent();

      // Tips stay off until ShowToolTips is set to true.
      this.CogDisplay.InteractiveGraphicTipsEnabled = false;

      // Strings must be loaded before InitLines builds the lines, because tooltips are copied from
      // these fields when each line is created.
      this.Localize();
    }
    #endregion

    #region Public Properties


    /// <summary>
    /// Dependency property defining Image of the control.
    /// </summary>
    public ICogImage Image
    {
      get { return this.DispatchedGet<ICogImage>(ImageProperty); }
      set { this.DispatchedSet(ImageProperty, value); }
    }
    /// <summary>
    /// The callback runs after WPF has stored the new value, so this.Image already returns the new
    /// image inside ImageChanged and InitLines.
    /// </summary>
    public static readonly DependencyProperty ImageProperty =
      DependencyProperty.Register("Image", typeof(ICogImage), typeof(CogRegionSetupDisplay), new PropertyMetadata(ImageChanged));

    /// <summary>
    /// Handles value changed event of the image property.
    /// </summary>
    /// <param name="d">Dependency object of the image property.</param>
    /// <param name="e">Changed event arguments.</param>
    private static void ImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      // A non-image value becomes null, and the display is then cleared.
      var nextImage = (e.NewValue as ICogImage);

      var thisSource = d as CogRegionSetupDisplay;
      // After OnParentWindowClosed has disposed the host, images that still arrive are ignored.
      if(thisSource == null || thisSource.CogDisplay.IsDisposed)
      {
        return;
      }

      // Lines may be created here for the first image; InitLines returns at once when already
      // initialized or when the view model is not ready.
      thisSource.InitLines();

      thisSource.CogDisplay.Image = nextImage;

      if (nextImage != null && thisSource.mInitialized)
      {
        // Example: RequestFit sets the countdown to 3; on the next image it is 3, so no fit and it
        // drops to 2; then 1; on the third image it equals 1, the view is fitted and the countdown
        // resets to 0. A cleared mFirstFit skips this wait.
        if (!thisSource.mFirstFit || thisSource.mFitPerformed == 1)
        {
          thisSource.CogDisplay.Fit(true);

          thisSource.mFitPerformed = 0;
          thisSource.mFirstFit = true;
        }
      }

      // Runs for null images too, so clearing the image still advances a pending fit.
      if (thisSource.mFitPerformed > 0)
      {
        thisSource.mFitPerformed--;
      }

      // The counter is tested before it is incremented, so a forced collection runs on the 6th,
      // 11th, 16th call and so on, and the counter is reset each time.
      if (thisSource.mImageCounter >= 5)
      {
        GC.Collect();
        thisSource.mImageCounter = 0;
      }
      thisSource.mImageCounter++;

      if (nextImage != null)
      {
        // Each line recomputes its label against the new image; the label lambdas convert the line
        // position through the Z transform or XPixelToMM.
        thisSource.mLines.ForEach(l => l.UpdateText(nextImage));
      }
    }

    /// <summary>
    /// Dependency property defining containing line mode.
    /// </summary>
    public CogLineModeConstants RangeMode
    {
      get { return this.DispatchedGet<CogLineModeConstants>(RangeModeProperty); }
      set { this.DispatchedSet(RangeModeProperty, value); }
    }
    public static readonly DependencyProperty RangeModeProperty =
      DependencyProperty.Register("RangeMode", typeof(CogLineModeConstants), typeof(CogRegionSetupDisplay), new PropertyMetadata(RangeModeChanged));

    /// <summary>
    /// Handles value changed event of the range mode property.
    /// </summary>
    /// <param name="d">Dependency object of the range mode property.</param>
    /// <param name="e">Changed event arguments.</param>
    private static void RangeModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      var thisSource = d as CogRegionSetupDisplay;
      if (thisSource == null)
      {
        return;
      }

      // when mode is changed, arrange the view image
      thisSource.mFirstFit = false;

      // Visibility depends on the range mode, so switching modes shows the other set of lines and
      // fits the view.
      thisSource.UpdateLineVisibility();
    }

    /// <summary>
    /// Dependency property to enable and disable lines movability.
    /// </summary>
    public bool LinesEnabled
    {
      get { return this.DispatchedGet<bool>(LinesEnabledProperty); }
      set { this.DispatchedSet(LinesEnabledProperty, value); }
    }
    public static readonly DependencyProperty LinesEnabledProperty =
      DependencyProperty.Register("LinesEnabled", typeof(bool), typeof(CogRegionSetupDisplay), new PropertyMetadata(LinesEnabledChanged));

    /// <summary>
    /// Applies the new value to lines that already exist; if the lines are built later, InitLines
    /// copies the value then.
    /// </summary>
    private static void LinesEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      var thisSource = d as CogRegionSetupDisplay;
      if (thisSource == null)
      {
        return;
      }

      foreach (var l in thisSource.mLines)
      {
        l.MoveEnabled = (bool)e.NewValue;
      }
    }

    /// <summary>
    /// Mirrors its value onto the display's interactive graphic tips; nothing else in this control
    /// reads it.
    /// </summary>
    public bool ShowToolTips
    {
      get { return this.DispatchedGet<bool>(ShowToolTipsProperty); }
      set { this.DispatchedSet(ShowToolTipsProperty, value); }
    }
    public static readonly DependencyProperty ShowToolTipsProperty =
      DependencyProperty.Register("ShowToolTips", typeof(bool), typeof(CogRegionSetupDisplay), new PropertyMetadata(ShowToolTipsChanged));

    private static void ShowToolTipsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      var thisSource = d as CogRegionSetupDisplay;
      if (thisSource == null)
      {
        return;
      }

      thisSource.CogDisplay.InteractiveGraphicTipsEnabled = (bool)e.NewValue;
    }

    /// <summary>
    /// Dependency property defining view model for this control
    /// </summary>
    public CogAcqWindowViewModel ViewModel
    {
      get { return this.DispatchedGet<CogAcqWindowViewModel>(AcqWindowViewModelProperty); }
      set { this.DispatchedSet(AcqWindowViewModelProperty, value); }
    }

    /// <summary>
    /// Dependency property defining view model for this control
    /// </summary>
    public static readonly DependencyProperty AcqWindowViewModelProperty =
      DependencyProperty.Register("ViewModel",
      typeof(CogAcqWindowViewModel),
      typeof(CogRegionSetupDisplay),
      new PropertyMetadata(HandleViewModelChanged));

    /// <summary>
    /// Moves the four subscriptions from the old view model to the new one, so events from a
    /// replaced view model no longer reach this control; there is no design-mode check here.
    /// </summary>
    private static void HandleViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var thisSource = d as CogRegionSetupDisplay;

      if (thisSource == null)
        return;

      var oldModel = e.OldValue as CogAcqWindowViewModel;
      var newModel = e.NewValue as CogAcqWindowViewModel;

      if (oldModel != null)
      {
        // The AcqSetup handler is attached to the AcqSetup instance present at the moment the view
        // model is set.
        oldModel.AcqSetup.PropertyChanged -= thisSource.AcqSetupPropertyChanged;
        oldModel.Tune -= thisSource.Tune;
        oldModel.ColorMapLoaded -= thisSource.ViewModelColorMapLoaded;
        oldModel.AutoSizeX -= thisSource.ViewModelAutoSizeX;
      }

      if (newModel != null)
      {
        newModel.AcqSetup.PropertyChanged += thisSource.AcqSetupPropertyChanged;
        newModel.Tune += thisSource.Tune;
        newModel.ColorMapLoaded += thisSource.ViewModelColorMapLoaded;
        newModel.AutoSizeX += thisSource.ViewModelAutoSizeX;
      }
    }

    private void ViewModelAutoSizeX()
    {
      this.RequestFit();
    }

    /// <summary>
    /// Does not fit immediately; it arms the countdown that ImageChanged consumes, so the fit uses
    /// whatever the display shows two images later.
    /// </summary>
    private void RequestFit()
    {
      this.mFitPerformed = 3;
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// This method performs actions that are necessary before control is disposed of.
    /// In particular it unsubscribes control events and locks properties to prevent
    /// accessing disposed objects.
    /// </summary>
    protected override void OnParentWindowClosed()
    {
      // Disposing the host also disposes the display, and ImageChanged checks IsDisposed for that
      // reason.
      this.CogDisplayHost.Dispose();
    }
    #endregion

    #region EventHandlers
    /// <summary>
    /// Method handles tune event.
    /// </summary>
    /// <param name="sender">object sending the event</param>
    /// <param name="e">event arguments</param>
    private void Tune(object sender, TuneEventArgs e)
    {
      // The color map from the event is set first so that Tune works with that map.
      this.CogDisplay.ColorMapPredefined = e.PredefinedMap;
      this.CogDisplay.Tune();
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Localizes all texts.
    /// </summary>
    private void Localize()
    {
      // Each key is looked up once; the three indicator labels are not cached and are looked up
      // every time their text is formatted.
      this.mTopLocalized = CogLocalizer.GetString(
        typeof(CogControlsResourceKeys),
        CogControlsResourceKeys.RkZoneTop);

      this.mBottomLocalized = CogLocalizer.GetString(
        typeof(CogControlsResourceKeys),
        CogControlsResourceKeys.RkZoneBottom);

      this.mMillimeterLocalized = CogLocalizer.GetString(
        typeof(CogControlsResourceKeys),
        CogControlsResourceKeys.RkLengthUnitMillimeter);

      this.mPixelLocalized = CogLocalizer.GetString(
        typeof(CogControlsResourceKeys),
        CogControlsResourceKeys.RkPixelAbbrev);

      this.mZDetectionBaseTipLocalzied = CogLocalizer.GetString(
        typeof(CogControlsResourceKeys),
        CogControlsResourceKeys.RkZDetectionBaseTip);

      this.mZDetectionHeightTipLocalized = CogLocalizer.GetString(
        typeof(CogControlsResourceKeys),
        CogControlsResourceKeys.RkZDetectionUpperLineTip);

      this.mZDetectionBase2TipLocalzied = CogLocalizer.GetString(
        typeof(CogControlsResourceKeys),
        CogControlsResourceKeys.RkZDetectionBase2Tip);

      this.mLeftBoundTipLocalzied = CogLocalizer.GetString(
        typeof(CogControlsResourceKeys),
        CogControlsResourceKeys.RkLeftBoundTip);

      this.mRightBoundTipLocalzied = CogLocalizer.GetString(
        typeof(CogControlsResourceKeys),
        CogControlsResourceKeys.RkRightBoundTip);
    }

    /// <summary>
    /// Handles changes of view model's acq setup object properties.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
    private void AcqSetupPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // Position and size values only move the lines, without forcing them, so the lines' own
      // change checks decide whether to redraw.
      if (e.NameEquals(() => this.ViewModel.AcqSetup.ZDetectionBase)
        || e.NameEquals(() => this.ViewModel.AcqSetup.ZDetectionBase2)
        || e.NameEquals(() => this.ViewModel.AcqSetup.ZDetectionHeight)
        || e.NameEquals(() => this.ViewModel.AcqSetup.ZDetectionHeight2)
        || e.NameEquals(() => this.ViewModel.AcqSetup.LinkDetectionZones)
        || e.NameEquals(() => this.ViewModel.AcqSetup.BridgeDetectionZones)
        || e.NameEquals(() => this.ViewModel.AcqSetup.OriginX)
        || e.NameEquals(() => this.ViewModel.AcqSetup.WidthX)
        || e.NameEquals(() => this.ViewModel.AcqSetup.FirstPixelLocation)
        || e.NameEquals(() => this.ViewModel.AcqSetup.XScale))
      {
        this.UpdateLines();
      }
      else if (e.NameEquals(() => this.ViewModel.AcqSetup.ZMapping))
      {
        // A mapping that appears before the lines exist may be the last missing precondition, so
        // InitLines is tried; once built, only the horizontal lines' transforms are swapped.
        if (this.mInitialized)
        {
          this.UpdateLineTransform();
        }
        else
        {
          this.InitLines();
        }
      }
      else if (e.NameEquals(() => this.ViewModel.AcqSetup.Zone1Enabled)
        || e.NameEquals(() => this.ViewModel.AcqSetup.Zone2Enabled)
        || e.NameEquals(() => this.ViewModel.AcqSetup.IntensityImageHeight)
        || e.NameEquals(() => this.ViewModel.AcqSetup.WorkingSectionBase)
        || e.NameEquals(() => this.ViewModel.AcqSetup.WorkingSectionHeight)
        || e.NameEquals(() => this.ViewModel.AcqSetup.Binning))
      {
        // Zone enabling and working-section or height changes can alter both what is shown and the
        // allowed ranges, so visibility is updated first and then the lines are moved with force.
        this.UpdateLineVisibility();
        this.UpdateLines(true);
      }
      else if(e.NameEquals(() => this.ViewModel.AcqSetup.ImageMode))
      {
        AdjustColorMap();
      }

      // Checked apart from the chain above, so this test runs whatever the other branches did.
      if (e.NameEquals(() => this.ViewModel.AcqSetup.UseFieldCalibration))
      {
        this.UpdateLineVisibility();
      }
    }

    /// <summary>
    /// Other image modes leave the display's color map unchanged.
    /// </summary>
    private void AdjustColorMap()
    {
      if (ViewModel.AcqSetup.ImageMode == CogImageModeConstants.Intensity)
      {
        // Saves the current map before blanking it, so intensity images are drawn without a color
        // map and the map can be put back later.
        mColorMap = CogDisplay.ColorMapPredefined;
        CogDisplay.ColorMapPredefined = CogDisplayColorMapPredefinedConstants.None;
      }
      else if (ViewModel.AcqSetup.ImageMode == CogImageModeConstants.Waterfall
        || ViewModel.AcqSetup.ImageMode == CogImageModeConstants.RangeWithGrey)
      {
        CogDisplay.ColorMapPredefined = mColorMap;
      }
    }

    /// <summary>
    /// Handle Changed event of the CogDisplay sub-control.
    /// It used to track changes of colormap in the CogDisplay.
    /// </summary>
    /// <param name="sender">The sender</param>
    /// <param name="e">Event arguments</param>
    private void CogDisplayChanged(object sender, CogChangedEventArgs e)
    {
      // Only display changes whose state flags hit this mask save the color map string through the
      // view model.
      long checkState = 0x31F000000000;
      if ((e.StateFlags & checkState) != 0)
      {
        this.ViewModel.SaveColorMap(this.CogDisplay.ColorMapToString());
      }
    }

    private void ViewModelColorMapLoaded(object sender, string colorMap)
    {
      this.CogDisplay.ColorMapFromString(colorMap);
      // A loaded map is overridden again by the current image mode, so intensity mode keeps no
      // color map even after loading.
      this.AdjustColorMap();
    }

    /// <summary>
    /// Initiate region lines
    /// </summary>
    private void InitLines()
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      // Returns until all preconditions hold; it is called from ImageChanged and from the ZMapping
      // change, so whichever arrives last builds the lines.
      if (this.mInitialized || this.Image == null || this.ViewModel.AcqSetup.ZMapping == null || this.ViewModel.AcqSetup.IntensityImageHeight == 0)
      {
        return;
      }

      // The inner Format produces the outer format string: with DECIMAL_PLACES = 1 it yields "[1]
      // {0}       {1:N1} {2}", so a value of 12.34 becomes the top label, 12.3 and the millimeter
      // unit; the bottom labels use fewer spaces.
      this.mTopLine = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Horizontal, REGION_1_LINE_COLOR, 1, false)
      {
        ToolTip = this.mZDetectionHeightTipLocalized,
        TextTransform = (x) => string.Format(
            CultureInfo.InvariantCulture,
            "[1] {0}" + string.Format("       {{1:N{0}}} {{2}}", DECIMAL_PLACES),
            this.mTopLocalized,
            Math.Round(x, DECIMAL_PLACES),
            this.mMillimeterLocalized),
        Transform = this.ZTransform,
        InverseTransform = this.ZInverseTransform
      };

      // Each draggable line writes back to AcqSetup when its drag state changes, through its own
      // handler.
      this.mTopLine.IsDraggedChanged += this.TopLineIsDraggedChanged;

      this.mBottomLine = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Horizontal, REGION_1_LINE_COLOR, 1, false)
      {
        ToolTip = this.mZDetectionBaseTipLocalzied,
        TextTransform = (x) => string.Format(
            CultureInfo.InvariantCulture,
            "[1] {0}" + string.Format("   {{1:N{0}}} {{2}}", DECIMAL_PLACES),
            this.mBottomLocalized,
            Math.Round(x, DECIMAL_PLACES),
            this.mMillimeterLocalized),
        Transform = this.ZTransform,
        InverseTransform = this.ZInverseTransform
      };
      this.mBottomLine.IsDraggedChanged += this.BottomLineIsDraggedChanged;

      this.mTopLine2 = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Horizontal, REGION_2_LINE_COLOR, 2, false)
      {
        ToolTip = this.mZDetectionHeightTipLocalized,
        TextTransform = (x) => string.Format(
            CultureInfo.InvariantCulture,
            "[2] {0}" + string.Format("       {{1:N{0}}} {{2}}", DECIMAL_PLACES),
            mTopLocalized,
            Math.Round(x, DECIMAL_PLACES),
            mMillimeterLocalized),
        Transform = this.ZTransform,
        InverseTransform = this.ZInverseTransform
      };
      this.mTopLine2.IsDraggedChanged += this.TopLine2IsDraggedChanged;

      this.mBottomLine2 = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Horizontal, REGION_2_LINE_COLOR, 2, false)
      {
        ToolTip = this.mZDetectionBase2TipLocalzied,
        TextTransform = (x) => string.Format(
            CultureInfo.InvariantCulture,
            "[2] {0}" + string.Format("   {{1:N{0}}} {{2}}", DECIMAL_PLACES),
            mBottomLocalized,
            Math.Round(x, DECIMAL_PLACES),
            mMillimeterLocalized),
        Transform = this.ZTransform,
        InverseTransform = this.ZInverseTransform
      };
      this.mBottomLine2.IsDraggedChanged += this.BottomLine2IsDraggedChanged;

      // Vertical lines have no Z transform; their label shows the position rounded to whole pixels
      // and its millimeter value to at most two decimals.
      this.mLeftLine = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Vertical, REGION_1_LINE_COLOR, 0, false)
      {
        ToolTip = this.mLeftBoundTipLocalzied,
        TextTransform = (x) => string.Format(CultureInfo.InvariantCulture, "{0:0} {1} ({2:0.##} {3})", x, this.mPixelLocalized, ViewModel.AcqSetup.XPixelToMM(x), this.mMillimeterLocalized)
      };

      this.mLeftLine.IsDraggedChanged += this.LeftLineIsDraggedChanged;

      this.mRightLine = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Vertical, REGION_1_LINE_COLOR, 0, false)
      {
        ToolTip = this.mRightBoundTipLocalzied,
        TextTransform = (x) => string.Format(CultureInfo.InvariantCulture, "{0:0} {1} ({2:0.##} {3})", x, this.mPixelLocalized, ViewModel.AcqSetup.XPixelToMM(x), this.mMillimeterLocalized)
      };

      this.mRightLine.IsDraggedChanged += this.RightLineIsDraggedChanged;

      // The three indicators show a fixed localized label whatever their position.
      this.mRightBoundIndicator = new CogLiveDisplayLine(
        CogLiveDisplayLineLayoutConstants.Vertical,
        STATIC_LINE_COLOR,
        -1,
        true)
      {
        ToolTip = CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.RkRightMarginLabel),
        TextTransform = x => CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.RkRightMarginLabel)
      };

      this.mLeftBoundIndicator = new CogLiveDisplayLine(
        CogLiveDisplayLineLayoutConstants.Vertical,
        STATIC_LINE_COLOR,
        -1,
        true)
      {
        ToolTip = CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.RkLeftMarginLabel),
        TextTransform = x => CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.RkLeftMarginLabel)
      };

      this.mCenterIndicator = new CogLiveDisplayLine(
        CogLiveDisplayLineLayoutConstants.Vertical,
        STATIC_LINE_COLOR,
        -1,
        true)
      {
        ToolTip = CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.RkCenterLabel),
        TextTransform = x => CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.RkCenterLabel)
      };

      // List order is the attach order on the display; all filters later select by layout and
      // region, not by index.
      this.mLines.Add(this.mTopLine);
      this.mLines.Add(this.mBottomLine);
      this.mLines.Add(this.mTopLine2);
      this.mLines.Add(this.mBottomLine2);
      this.mLines.Add(this.mLeftLine);
      this.mLines.Add(this.mRightLine);
      this.mLines.Add(this.mRightBoundIndicator);
      this.mLines.Add(this.mLeftBoundIndicator);
      this.mLines.Add(this.mCenterIndicator);

      // Every line is handed the same shared list.
      mTopLine.LineCollection = mLines;
      mBottomLine.LineCollection = mLines;
      mTopLine2.LineCollection = mLines;
      mBottomLine2.LineCollection = mLines;
      mLeftLine.LineCollection = mLines;
      mRightLine.LineCollection = mLines;
      mRightBoundIndicator.LineCollection = mLines;
      mLeftBoundIndicator.LineCollection = mLines;
      mCenterIndicator.LineCollection = mLines;

      // A LinesEnabled set before the lines existed is applied now; unset, the lines keep their
      // own default.
      bool linesEnabledSet = this.Dispatcher.Invoke(() => this.ReadLocalValue(LinesEnabledProperty) != DependencyProperty.UnsetValue);
      // Each line is enabled as requested and then attached to the display, so every line has its
      // final enabled state once it is on the display.
      foreach (var l in this.mLines)
      {
        if (linesEnabledSet)
        {
          l.MoveEnabled = this.LinesEnabled;
        }
        l.Attach(this.CogDisplay);
      }

      // Set before the two calls below, since both return early while it is false.
      this.mInitialized = true;
      this.UpdateLineVisibility();
      this.UpdateLines(true);
    }

    /// <summary>
    /// Updates visibility of lines. Only vertical lines for vertical range mode and vice versa.
    /// Also zone 1 or 2 indicators are visible when it is enabled.
    /// </summary>
    private void UpdateLineVisibility()
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      // Before InitLines has run, no lines exist to update.
      if (!this.mInitialized)
      {
        return;
      }

      // Lines are chosen by layout and region number: horizontal region 1 and 2 lines follow their
      // zone's enabled flag in horizontal mode; every vertical line, indicators included, shows in
      // vertical mode only when field calibration is off.
      foreach (var l in this.mLines.Where(l => l.Layout == CogLiveDisplayLineLayoutConstants.Horizontal && l.AssociatedRegion == 1))
      {
        l.IsVisible = this.RangeMode == CogLineModeConstants.HorizontalLines && this.ViewModel.AcqSetup.Zone1Enabled;
      }

      foreach (var l in this.mLines.Where(l => l.Layout == CogLiveDisplayLineLayoutConstants.Horizontal && l.AssociatedRegion == 2))
      {
        l.IsVisible = this.RangeMode == CogLineModeConstants.HorizontalLines && this.ViewModel.AcqSetup.Zone2Enabled;
      }

      foreach (var l in this.mLines.Where(l => l.Layout == CogLiveDisplayLineLayoutConstants.Vertical))
      {
        l.IsVisible = this.RangeMode == CogLineModeConstants.VerticalLines && !this.ViewModel.AcqSetup.UseFieldCalibration;
      }

      // Fits at once and again on the third image after, by way of the countdown.
      this.CogDisplay.Fit(true);

      this.RequestFit();
    }

    /// <summary>
    /// Updates lines' postion according to view model properties.
    /// </summary>
    /// <param name="force">If it is <c>true</c> forcesly updates lines.</param>
    private void UpdateLines(bool force = false)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!this.mInitialized)
      {
        return;
      }

      // During a drag write-back only the indicators below are repositioned; the draggable lines
      // keep their dragged positions.
      if (!this.mLineMoving)
      {
        // Every Z line gets the same range arguments, 0 and the top of the working section
        // (WorkingSectionBase + WorkingSectionHeight).
        this.mTopLine.Move(this.ViewModel.AcqSetup.ZDetectionBase + this.ViewModel.AcqSetup.ZDetectionHeight, 0, this.ViewModel.AcqSetup.WorkingSectionBase + this.ViewModel.AcqSetup.WorkingSectionHeight, force);
        this.mBottomLine.Move(this.ViewModel.AcqSetup.ZDetectionBase, 0, this.ViewModel.AcqSetup.WorkingSectionBase + this.ViewModel.AcqSetup.WorkingSectionHeight, force);

        // Zone 2 uses BottomLine2Height, which is absolute or relative to zone 1 depending on
        // linking.
        this.mTopLine2.Move(BottomLine2Height + this.ViewModel.AcqSetup.ZDetectionHeight2, 0, this.ViewModel.AcqSetup.WorkingSectionBase + this.ViewModel.AcqSetup.WorkingSectionHeight, force);
        this.mBottomLine2.Move(BottomLine2Height, 0, this.ViewModel.AcqSetup.WorkingSectionBase + this.ViewModel.AcqSetup.WorkingSectionHeight, force);

        // The X lines get a range from 0 to 1e9 and the indicators from -1e9 to 1e9, so neither is
        // held to the working section.
        this.mLeftLine.Move(this.ViewModel.AcqSetup.OriginX, 0, 1e9, force);
        this.mRightLine.Move(this.ViewModel.AcqSetup.OriginX + this.ViewModel.AcqSetup.WidthX, 0, 1e9, force);

        // All vertical lines are shifted by -OriginX, so with OriginX = 100 a line at 100 shows 0
        // pixels in its label and the right line shows WidthX.
        this.mLeftLine.Offset = -this.ViewModel.AcqSetup.OriginX;
        this.mRightLine.Offset = -this.ViewModel.AcqSetup.OriginX;
      }

      // Example: FirstPixelLocation = -100, WorkingSectionMaxWidth = 200, XScale = 0.5 gives
      // center (100) / 0.5 = 200, right (100 + 100) / 0.5 = 400 and left (100 - 100) / 0.5 = 0.
      this.mRightBoundIndicator.Move((-this.ViewModel.AcqSetup.FirstPixelLocation + (this.ViewModel.AcqSetup.WorkingSectionMaxWidth / 2)) / this.ViewModel.AcqSetup.XScale, -1e9, 1e9, force);
      this.mRightBoundIndicator.Offset = -this.ViewModel.AcqSetup.OriginX;
      this.mLeftBoundIndicator.Move((-this.ViewModel.AcqSetup.FirstPixelLocation - (this.ViewModel.AcqSetup.WorkingSectionMaxWidth / 2)) / this.ViewModel.AcqSetup.XScale, -1e9, 1e9, force);
      this.mLeftBoundIndicator.Offset = -this.ViewModel.AcqSetup.OriginX;
      this.mCenterIndicator.Move(-this.ViewModel.AcqSetup.FirstPixelLocation / this.ViewModel.AcqSetup.XScale, -1e9, 1e9, force);
      this.mCenterIndicator.Offset = -this.ViewModel.AcqSetup.OriginX;

      // A fit is requested on every position update, including those raised while a drag handler
      // writes back.
      this.RequestFit();
    }

    /// <summary>
    /// Updates line's mapping function according to Z conversion and the selected camera family
    /// </summary>
    private void UpdateLineTransform()
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!this.mInitialized)
      {
        return;
      }

      // Only horizontal lines carry the Z transform; vertical lines work in pixels.
      foreach (var l in this.mLines.Where(l => l.Layout == CogLiveDisplayLineLayoutConstants.Horizontal))
      {
        l.Transform = this.ZTransform;
        l.InverseTransform = this.ZInverseTransform;
      }

      // Without force, lines whose positions have not changed are left to the lines' own change
      // check.
      UpdateLines();
    }

    /// <summary>
    /// Handles bottom line moved event. If the zone 1 enabled, it looks at the position of the top
    /// line and performs test. If the top line is further then bottom line is moves, else change
    /// position of top line.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">Event args union with object.</param>
    private void BottomLineIsDraggedChanged(object sender, CogLineIsDraggedChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!this.mInitialized)
        return;

      // Only the end of a drag, when the dragged state turns false, is written back.
      if (!e.NewValue)
      {
        this.mLineMoving = true;

        // Moving downward sets the base before the height; moving up or not moving sets the height
        // first. Either way the top line stays put: for base 10 and height 5 with the top at 15,
        // dragging the bottom to 8 stores base 8 and height 7.
        if (this.mBottomLine.Position < this.ViewModel.AcqSetup.ZDetectionBase)
        {
          this.ViewModel.AcqSetup.ZDetectionBase = this.mBottomLine.Position;
          this.ViewModel.AcqSetup.ZDetectionHeight = (this.mTopLine.Position - this.mBottomLine.Position);
        }
        else
        {
          this.ViewModel.AcqSetup.ZDetectionHeight = (this.mTopLine.Position - this.mBottomLine.Position);
          this.ViewModel.AcqSetup.ZDetectionBase = this.mBottomLine.Position;
        }

        // Cleared before the update below so that it moves the lines from the values just stored.
        this.mLineMoving = false;

        // as properties are moved silently update lines
        this.UpdateLines(force: false);
      }
    }

    /// <summary>
    /// Handles dragged changed event of the top line. If the top line is moves below bottom line,
    /// the bottom line becomes moved.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event data provided by the line moving action.</param>
    private void TopLineIsDraggedChanged(object sender, CogLineIsDraggedChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!this.mInitialized)
        return;

      if (!e.NewValue)
      {
        this.mLineMoving = true;
        // The base is unchanged, so dragging the top from 15 to 18 over a base of 10 stores height
        // 8.
        this.ViewModel.AcqSetup.ZDetectionHeight = (this.mTopLine.Position - this.mBottomLine.Position);

        // With linked zones, zone 2 sits above the new top of zone 1; if its top now passes the
        // working-section top, zone 2 is disabled instead of being moved.
        if (this.DetectionZoneMovingTogether && (this.BottomLine2Height + this.ViewModel.AcqSetup.ZDetectionHeight2 > (this.ViewModel.AcqSetup.WorkingSectionBase + this.ViewModel.AcqSetup.WorkingSectionHeight)))
        {
          this.ViewModel.AcqSetup.Zone2Enabled = false;
        }

        this.mLineMoving = false;
        this.UpdateLines();
      }
    }

    /// <summary>
    /// Handles bottom line 2 moved event. The zone 2 is always keeps the same distance.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">Event args union with object.</param>
    private void BottomLine2IsDraggedChanged(object sender, CogLineIsDraggedChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!this.mInitialized)
        return;

      if (!e.NewValue)
      {
        mLineMoving = true;

        // The height is taken before the base, from the two line positions as they are at the end
        // of the drag.
        ViewModel.AcqSetup.ZDetectionHeight2 = mTopLine2.Position - mBottomLine2.Position;

        if (DetectionZoneMovingTogether)
        {
          ViewModel.AcqSetup.ZDetectionBase2 = mBottomLine2.Position - mTopLine.Position;
        }
        else
        {
          ViewModel.AcqSetup.ZDetectionBase2 = mBottomLine2.Position;
        }

        mLineMoving = false;
        UpdateLines();
      }
    }

    /// <summary>
    /// Handles top line 2 moved event. The zone 2 is always keeps the same distance.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">Event args union with object.</param>
    private void TopLine2IsDraggedChanged(object sender, CogLineIsDraggedChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!this.mInitialized)
        return;

      if (!e.NewValue)
      {
        this.mLineMoving = true;
        // Only the height changes; zone 2's base stays put.
        this.ViewModel.AcqSetup.ZDetectionHeight2 = this.mTopLine2.Position - this.mBottomLine2.Position;
        this.mLineMoving = false;
        this.UpdateLines();
      }
    }

    /// <summary>
    /// Handles left line moved event which handles left and right line moves, so the they will
    /// remains one pixel away from each other.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">Event args union with object.</param>
    private void LeftLineIsDraggedChanged(object sender, CogLineIsDraggedChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!this.mInitialized)
        return;


      if (!e.NewValue)
      {
        this.mLineMoving = true;

        // Positions are rounded to whole pixels before subtracting: left 99.6 and right 300.4 give
        // OriginX 100 and WidthX 200, so the right line's pixel position is kept.
        ViewModel.AcqSetup.WidthX = (int)Math.Round(mRightLine.Position) - (int)Math.Round(mLeftLine.Position);
        ViewModel.AcqSetup.OriginX = (int)Math.Round(mLeftLine.Position);

        // Offsets are set here because UpdateLines is not called after this drag, and every
        // vertical line must share the new origin shift.
        mLeftLine.Offset = -ViewModel.AcqSetup.OriginX;
        mRightLine.Offset = -ViewModel.AcqSetup.OriginX;

        mRightBoundIndicator.Offset = -ViewModel.AcqSetup.OriginX;
        mLeftBoundIndicator.Offset = -ViewModel.AcqSetup.OriginX;
        mCenterIndicator.Offset = -ViewModel.AcqSetup.OriginX;

        mLineMoving = false;
      }
    }

    /// <summary>
    /// Handles right line moved event which handles left and right line moves, so the they will
    /// remains one pixel away from each other.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">Event args union with object.</param>
    private void RightLineIsDraggedChanged(object sender, CogLineIsDraggedChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!this.mInitialized)
        return;

      if (!e.NewValue)
      {
        this.mLineMoving = true;

        // OriginX is unchanged, so offsets stay valid and only the width is written.
        ViewModel.AcqSetup.WidthX = (int)Math.Round(mRightLine.Position) - (int)Math.Round(mLeftLine.Position);

        mLineMoving = false;
      }
    }

    /// <summary>
    /// Absolute position of zone 2's bottom line: ZDetectionBase2 alone when unlinked, otherwise
    /// added to zone 1's top; for base 10, height 5 and base2 2 linked, it is 17.
    /// </summary>
    private double BottomLine2Height
    {
      get
      {
        // Linking counts only when both zones are enabled, see DetectionZoneMovingTogether.
        if (!DetectionZoneMovingTogether)
        {
          return ViewModel.AcqSetup.ZDetectionBase2;
        }
        else
        {
          return ViewModel.AcqSetup.ZDetectionBase2 + ViewModel.AcqSetup.ZDetectionBase + ViewModel.AcqSetup.ZDetectionHeight;
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether lines of 1st and 2nd detection zone move together.
    /// </summary>
    private bool DetectionZoneMovingTogether => ViewModel.AcqSetup.LinkDetectionZones && ViewModel.AcqSetup.Zone1Enabled && ViewModel.AcqSetup.Zone2Enabled;

    #endregion

    #region Convertors

    /// <summary>
    /// Transforms Z coordinate to calibrated position according to selected camera family and Z
    /// conversion.
    /// </summary>
    /// <param name="x">The x.</param>
    /// <returns>Calibrated z coordinate.</returns>
    private double ZTransform(double x)
    {
      // For the one camera family checked here the mapped value is flipped within the intensity
      // image height: with height 1000 and a mapped 300, the line is placed at 700.
      return this.ViewModel.AcqSetup.CameraFamily == CogProfileCameraFamilyConstants.DS920xx
        ? this.ViewModel.AcqSetup.IntensityImageHeight - this.ViewModel.AcqSetup.ZMapping.Map(x, this.ViewModel.AcqSetup.IntensityImageHeight)
        : this.ViewModel.AcqSetup.ZMapping.Map(x, this.ViewModel.AcqSetup.IntensityImageHeight);
    }

    /// <summary>
    /// Transforms position in image to Z coordinate according to selected camera family and Z
    /// conversion
    /// </summary>
    /// <param name="y">The y.</param>
    /// <returns>Z coordinate</returns>
    private double ZInverseTransform(double y)
    {
      // Applies the same flip before the inverse map, so a round trip through both transforms
      // returns the input up to rounding to DECIMAL_PLACES.
      return this.ViewModel.AcqSetup.CameraFamily == CogProfileCameraFamilyConstants.DS920xx
        ? Math.Round(this.ViewModel.AcqSetup.ZMapping.InverseMap(this.ViewModel.AcqSetup.IntensityImageHeight - y, this.ViewModel.AcqSetup.IntensityImageHeight), DECIMAL_PLACES)
        : Math.Round(this.ViewModel.AcqSetup.ZMapping.InverseMap(y, this.ViewModel.AcqSetup.IntensityImageHeight), DECIMAL_PLACES);
    }

    #endregion

    private void CogLiveDisplayWPFOnLoaded(object sender, RoutedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      // Pointer mode and hidden scroll bars are set on load, then a fit is requested for when
      // images arrive.
      CogDisplay.MouseMode = CogDisplayMouseModeConstants.Pointer;
      CogDisplay.VerticalScrollBar = false;
      CogDisplay.HorizontalScrollBar = false;
      this.RequestFit();
      this.CogDisplay.BackColor = System.Drawing.Color.Gray;
    }

    private void CogRegionSetupDisplayOnSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      // A resize is not fitted directly; it arms the countdown so the view is fitted on the third
      // image after the change.
      this.RequestFit();
    }
  }
}
