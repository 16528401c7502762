using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.ImageProcessing.HyperCrunch;

using Point = System.Drawing.Point;

namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
  /// <summary>
  /// A custom class for the cog range setup 
  /// </summary>
  [System.ComponentModel.ToolboxItem(false)]
  internal partial class CogRegionSetupDisplay : CogWPFUserControl
  {
    #region Fields

    #region Dep properties

    /// <summary>
    /// Configure binding for setting and getting the range across the view & control.
    /// </summary>
    public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(nameof(Image), typeof(ICogImage), typeof(CogRegionSetupDisplay), new PropertyMetadata(ImageChanged));

    /// <summary>
    /// Configure binding for setting and getting the range mode.
    /// </summary>
    public static readonly DependencyProperty RangeModeProperty = DependencyProperty.Register(nameof(RangeMode), typeof(CogLineModeConstants), typeof(CogRegionSetupDisplay), new PropertyMetadata(RangeModeChanged));

    /// <summary>
    /// Configure if the user can drag the lines
    /// </summary>
    public static readonly DependencyProperty LinesEnabledProperty = DependencyProperty.Register(nameof(LinesEnabled), typeof(bool), typeof(CogRegionSetupDisplay), new PropertyMetadata(LinesEnabledChanged));

    /// <summary>
    /// Configure if the tooltips are shown
    /// </summary>
    public static readonly DependencyProperty ShowToolTipsProperty = DependencyProperty.Register(nameof(ShowToolTips), typeof(bool), typeof(CogRegionSetupDisplay), new PropertyMetadata(ShowToolTipsChanged));

    /// <summary>
    /// Acq window View Model dependency property. 
    /// </summary>
    public static readonly DependencyProperty AcqWindowViewModelProperty = DependencyProperty.Register(nameof(ViewModel), typeof(CogAcqWindowViewModel), typeof(CogRegionSetupDisplay), new PropertyMetadata(HandleViewModelChanged));

    #endregion Dep properties

    #region privateFields

    /// <summary>
    /// The number of decimal places used for displaying the zone heights
    /// </summary>

    public const int DECIMAL_PLACES = 1;
    
    /// <summary>
    /// False means the next image is fitted at once, regardless of the fit countdown.
    /// </summary>
    private bool mFirstFit;

    private CogLiveDisplayLine mTopLine; //The top detection line of detection zone one
    private CogLiveDisplayLine mBottomLine; //The bottom detection line of detection zone one
    private CogLiveDisplayLine mTopLine2; //The top detection line of detection zone two
    private CogLiveDisplayLine mBottomLine2; //The bottom detection line of detection zone two
    private CogLiveDisplayLine mLeftLine; //The left x boundary of the total region
    private CogLiveDisplayLine mRightLine; //The right x boundary of the total region
    private CogLiveDisplayLine mRightBoundIndicator; //The x-pixel that is equal to half of the maximum working section width clockwise from the center line.
    private CogLiveDisplayLine mLeftBoundIndicator; //The x-pixel that is equal to half of the maximum working section width counterclockwise from the center line.
    private CogLiveDisplayLine mCenterIndicator; //The x-pixel on the unshifted line

    private readonly List<CogLiveDisplayLine> mLines = new List<CogLiveDisplayLine>(); // A list of all the lines so they can communicate with each other
    private bool mInitialized; //A flag that indicates if the lines have been initalized
    private bool mLineMoving; //A flag that sets if a line is moving so we don't have recursive soults updates (line 1 moves, line 1 tells 2 it moved, line 2 tells 1 it moved)
    private static readonly CogColorConstants REGION_1_LINE_COLOR = (CogColorConstants)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(207, 255, 96)); //Green
    private static readonly CogColorConstants REGION_2_LINE_COLOR = (CogColorConstants)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(255, 0, 255)); //Magenta
    private static readonly CogColorConstants STATIC_LINE_COLOR = (CogColorConstants)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(206,196,0)); //Yellow
    private string mTopLocalized; //Localized resrouce string for the top detection line 
    private string mBottomLocalized; //Localized resrouce string for the bottom detection line
    private string mMillimeterLocalized; //Localized resource for units
    private string mPixelLocalized; //Localized resource for pixel unit
    private string mZDetectionBaseTipLocalzied; //Localized tooltip of z1
    private string mZDetectionHeightTipLocalized; //Localized tooltip of z1 + z2
    private string mZDetectionBase2TipLocalzied; //Localized tooltip of z2
    private string mLeftBoundTipLocalzied; // Localized tooltip of left bound
    private string mRightBoundTipLocalzied; //Localized tooltip of right bound
    private CogDisplayColorMapPredefinedConstants mColorMap; //Which color map is currently being used

    /* Deferred fit:
    * A fit is requested when an image is loaded, when the display is resized,
    * or when the lines are updated. The counter is decremented with every new image
    * and the display is fit when it reaches 1.
    */
    private int mFitPerformed;

    /// <summary>
    /// this counter is a simple method of alerting the garbage collector that it needs to do a Collect()
    /// </summary>
    private int mImageCounter;

    #endregion privateFields

    #endregion Fields

    #region Constructors

    public CogRegionSetupDisplay()
    {
      InitializeComponent();
      // Graphic tips stay off until ShowToolTips turns them on.
      CogDisplay.InteractiveGraphicTipsEnabled = false;
      // The strings must be loaded before InitLines builds the lines that read them.
      Localize();
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Gets or sets the image.
    /// </summary>
    /// <value>
    /// The image.
    /// </value>
    public ICogImage Image
    {
      get { return this.DispatchedGet<ICogImage>(ImageProperty); }
      set { this.DispatchedSet<ICogImage>(ImageProperty, value); }
    }

    /// <summary>
    /// Handles the display changes for new range images
    /// </summary>
    /// <param name="d">The sender.</param>
    /// <param name="e">The e.</param>
    private static void ImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      var image = e.NewValue as ICogImage;
      var regionSetup = d as CogRegionSetupDisplay;
      // Images can still arrive after OnParentWindowClosed has disposed the host.
      if (regionSetup == null || regionSetup.CogDisplay.IsDisposed)
      {
        return;
      }

      // InitLines reads Image, which already holds the new value here, so the first image can
      // create the lines.
      regionSetup.InitLines();
      regionSetup.CogDisplay.Image = image;

      if (image != null && regionSetup.mInitialized)
      {
        // When mFirstFit is false (first image, or after a mode switch), the display fits at once.
        // After that, it fits only when the countdown from RequestFit has reached 1. The countdown
        // is decremented below, after this check.
        if (!regionSetup.mFirstFit || regionSetup.mFitPerformed == 1)
        {
          regionSetup.CogDisplay.Fit(true);
          regionSetup.mFitPerformed = 0;
          regionSetup.mFirstFit = true;
        }
      }

      if (regionSetup.mFitPerformed > 0)
      {
        regionSetup.mFitPerformed--;
      }

      //garbage collection after every few images
      if (regionSetup.mImageCounter >= 5)
      {
        GC.Collect();
        regionSetup.mImageCounter = 0;
      }

      regionSetup.mImageCounter++;

      if (image != null)
      {
        // Line labels are refreshed only when there is an image to read from.
        regionSetup.mLines.ForEach(l => l.UpdateText(image));
      }
    }

    /// <summary>
    /// Gets or sets the range mode.
    /// </summary>
    /// <value>
    /// The range mode.
    /// </value>
    public CogLineModeConstants RangeMode
    {
      get { return this.DispatchedGet<CogLineModeConstants>(RangeModeProperty); }
      set { this.DispatchedSet<CogLineModeConstants>(RangeModeProperty, value); }
    }

    private static void RangeModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      var regionSetup = d as CogRegionSetupDisplay;

      if (regionSetup == null)
      {
        return;
      }

      // Clearing mFirstFit makes the next image fit at once instead of waiting for the countdown.
      regionSetup.mFirstFit = false; //make sure we fit the image when switching to mode
      regionSetup.UpdateLineVisibility();
    }

    /// <summary>
    /// Gets or sets a value indicating whether [lines enabled].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [lines enabled]; otherwise, <c>false</c>.
    /// </value>
    public bool LinesEnabled
    {
      get { return this.DispatchedGet<bool>(LinesEnabledProperty); }
      set { this.DispatchedSet<bool>(LinesEnabledProperty, value); }
    }

    private static void LinesEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      var regionSetup = d as CogRegionSetupDisplay;
      if (regionSetup == null)
      {
        return;
      }

      foreach (var line in regionSetup.mLines)
      {
        line.MoveEnabled = (bool)e.NewValue;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [show tool tips].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [show tool tips]; otherwise, <c>false</c>.
    /// </value>
    public bool ShowToolTips
    {
      get { return this.DispatchedGet<bool>(ShowToolTipsProperty); }
      set { this.DispatchedSet<bool>(ShowToolTipsProperty, value); }
    }

    private static void ShowToolTipsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      var regionSetup = d as CogRegionSetupDisplay;
      if (regionSetup == null)
      {
        return;
      }

      regionSetup.CogDisplay.InteractiveGraphicTipsEnabled = (bool)e.NewValue;
    }

    private static void HandleViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var regionSetup = d as CogRegionSetupDisplay;
      if (regionSetup == null)
      {
        return;
      }

      CogAcqWindowViewModel oldViewModel = e.OldValue as CogAcqWindowViewModel;
      CogAcqWindowViewModel newViewModel = e.NewValue as CogAcqWindowViewModel;

      // The handlers are removed from the old view model so that its events stop reaching this
      // control. Assigning the same view model again then adds no second subscription.
      if (oldViewModel != null)
      {
        oldViewModel.AcqSetup.PropertyChanged -= regionSetup.AcqSetupPropertyChanged;
        oldViewModel.Tune -= regionSetup.Tune;
        oldViewModel.ColorMapLoaded -= regionSetup.ViewModelColorMapLoaded;
        oldViewModel.AutoSizeX -= regionSetup.ViewModelAutoSizeX;
      }

      if (newViewModel != null)
      {
        newViewModel.AcqSetup.PropertyChanged += regionSetup.AcqSetupPropertyChanged;
        newViewModel.Tune += regionSetup.Tune;
        newViewModel.ColorMapLoaded += regionSetup.ViewModelColorMapLoaded;
        newViewModel.AutoSizeX += regionSetup.ViewModelAutoSizeX;
      }
    }

    private void ViewModelAutoSizeX()
    {
      RequestFit();
    }

    /// <summary>
    /// Defers fit to a later time
    /// </summary>
    private void RequestFit()
    {
      // A value of 3 makes the fit happen on the third image after the request: images one and two
      // count 3 to 2 and 2 to 1, and image three sees 1, fits and resets to 0. A new request
      // before then restarts the count.
      mFitPerformed = 3;
    }

    /// <summary>
    /// Gets or sets the view model.
    /// </summary>
    /// <value>
    /// The view model.
    /// </value>
    public CogAcqWindowViewModel ViewModel
    {
      get { return this.DispatchedGet<CogAcqWindowViewModel>(AcqWindowViewModelProperty); }
      set { this.DispatchedSet<CogAcqWindowViewModel>(AcqWindowViewModelProperty, value); }
    }
    #endregion Properties

    /// <summary>
    /// Disposes underlying windows forms host object
    /// </summary>
    protected override void OnParentWindowClosed()
    {
      // ImageChanged checks CogDisplay.IsDisposed because images may still arrive after this.
      CogDisplayHost.Dispose();
    }

    private void Tune(object sender, TuneEventArgs e)
    {
      CogDisplay.ColorMapPredefined = e.PredefinedMap;
      CogDisplay.Tune();
    }

    private void Localize()
    {
      mTopLocalized = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkZoneTop");
      mBottomLocalized = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkZoneBottom");
      mMillimeterLocalized = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkLengthUnitMillimeter");
      mPixelLocalized = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkPixelAbbrev");
      mZDetectionBaseTipLocalzied = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkZDetectionBaseTip");
      mZDetectionHeightTipLocalized = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkZDetectionUpperLineTip");
      mZDetectionBase2TipLocalzied = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkZDetectionBase2Tip");
      mLeftBoundTipLocalzied = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkLeftBoundTip");
      mRightBoundTipLocalzied = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkRightBoundTip");
    }

    #region Private Methods

    private void AcqSetupPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      if (e.NameEquals(() => ViewModel.AcqSetup.ZDetectionBase) || e.NameEquals(() => ViewModel.AcqSetup.ZDetectionBase2) || e.NameEquals(() => ViewModel.AcqSetup.ZDetectionHeight) || e.NameEquals(() => ViewModel.AcqSetup.ZDetectionHeight2) || e.NameEquals(() => ViewModel.AcqSetup.LinkDetectionZones) || e.NameEquals(() => ViewModel.AcqSetup.BridgeDetectionZones) || e.NameEquals(() => ViewModel.AcqSetup.OriginX) || e.NameEquals(() => ViewModel.AcqSetup.WidthX) || e.NameEquals(() => ViewModel.AcqSetup.FirstPixelLocation) || e.NameEquals(() => ViewModel.AcqSetup.XScale))
      {
        UpdateLines();
      }
      else if (e.NameEquals(() => ViewModel.AcqSetup.ZMapping))
      {
        // Before the lines exist, a ZMapping arriving may be the last thing InitLines was waiting
        // for. Afterwards, only the transforms and positions need refreshing.
        if (mInitialized)
        {
          UpdateLineTransform();
        }
        else
        {
          InitLines();
        }
      }
      else if (e.NameEquals(() => ViewModel.AcqSetup.Zone1Enabled) || e.NameEquals(() => ViewModel.AcqSetup.Zone2Enabled) || e.NameEquals(() => ViewModel.AcqSetup.IntensityImageHeight) || e.NameEquals(() => ViewModel.AcqSetup.WorkingSectionBase) || e.NameEquals(() => ViewModel.AcqSetup.WorkingSectionHeight))
      {
        UpdateLineVisibility();
        UpdateLines();
      }
      else if (e.NameEquals(() => ViewModel.AcqSetup.ImageMode))
      {
        AdjustColorMap();
      }
      // This is a separate check, not part of the else-if chain above.
      if (e.NameEquals(() => ViewModel.AcqSetup.UseFieldCalibration))
      {
        //Update the horizontal line visiblity who updates the horizontal lines.
        UpdateLineVisibility();
      }
    }

    private void AdjustColorMap()
    {
      // Intensity images are shown without a color map. The current map is remembered so range
      // modes can restore it.
      if (ViewModel.AcqSetup.ImageMode == CogImageModeConstants.Intensity)
      {
        mColorMap = CogDisplay.ColorMapPredefined;
        CogDisplay.ColorMapPredefined = CogDisplayColorMapPredefinedConstants.None;
      }
      else if (ViewModel.AcqSetup.ImageMode == CogImageModeConstants.Waterfall || ViewModel.AcqSetup.ImageMode == CogImageModeConstants.RangeWithGrey)
      {
        CogDisplay.ColorMapPredefined = mColorMap;
      }
    }

    private void CogDisplayChanged(object sender, CogChangedEventArgs e)
    {
      //only save the color map state if something has changed about it. Color maps are not included in saved settings.
      long changed = 54906861912064L;

      // The mask picks the state flags that concern the color map. Any other display change is not
      // saved.
      if ((e.StateFlags & changed) != 0)
      {
        ViewModel.SaveColorMap(CogDisplay.ColorMapToString());
      }
    }

    private void ViewModelColorMapLoaded(object sender, string colorMap)
    {
      // AdjustColorMap runs after loading so that intensity mode clears the loaded map again while
      // still remembering it.
      CogDisplay.ColorMapFromString(colorMap);
      AdjustColorMap();
    }

    private void InitLines()
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }


      // Lines are built only once, and only when an image, a ZMapping and a non-zero
      // IntensityImageHeight exist, because ZTransform needs all three. If any is missing, a later
      // image or ZMapping change retries.
      if (mInitialized || Image == null || ViewModel.AcqSetup.ZMapping == null || ViewModel.AcqSetup.IntensityImageHeight == 0)
      {
        return;
      }

      // The region number (1, 2, or 0 and -1 for vertical lines) is what UpdateLineVisibility uses
      // to show each zone's horizontal lines.
      mTopLine = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Horizontal, REGION_1_LINE_COLOR, 1, false)
      {
        ToolTip = mZDetectionHeightTipLocalized,
        TextTransform = x => string.Format(CultureInfo.InvariantCulture, "[1] {0}       {1:N" + DECIMAL_PLACES + "} {2}", mTopLocalized, Math.Round(x, DECIMAL_PLACES), mMillimeterLocalized),
        Transform = ZTransform,
        InverseTransform = ZInverseTransform
      };
      mTopLine.IsDraggedChanged += TopLineIsDraggedChanged;

      mBottomLine = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Horizontal, REGION_1_LINE_COLOR, 1, false)
      {
        ToolTip = mZDetectionBaseTipLocalzied,
        TextTransform = x => string.Format(CultureInfo.InvariantCulture, "[1] {0}   {1:N" + DECIMAL_PLACES + "} {2}", mBottomLocalized, Math.Round(x, DECIMAL_PLACES), mMillimeterLocalized),
        Transform = ZTransform,
        InverseTransform = ZInverseTransform
      };
      mBottomLine.IsDraggedChanged += BottomLineIsDraggedChanged;

      mTopLine2 = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Horizontal, REGION_2_LINE_COLOR, 2, false)
      {
        ToolTip = mZDetectionHeightTipLocalized,
        TextTransform = x => string.Format(CultureInfo.InvariantCulture, "[2] {0}       {1:N" + DECIMAL_PLACES + "} {2}", mTopLocalized, Math.Round(x, DECIMAL_PLACES), mMillimeterLocalized),
        Transform = ZTransform,
        InverseTransform = ZInverseTransform
      };
      mTopLine2.IsDraggedChanged += TopLine2IsDraggedChanged;

      mBottomLine2 = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Horizontal, REGION_2_LINE_COLOR, 2, false)
      {
        ToolTip = mZDetectionBase2TipLocalzied,
        TextTransform = x => string.Format(CultureInfo.InvariantCulture, "[2] {0}   {1:N" + DECIMAL_PLACES + "} {2}", mBottomLocalized, Math.Round(x, DECIMAL_PLACES), mMillimeterLocalized),
        Transform = ZTransform,
        InverseTransform = ZInverseTransform
      };
      mBottomLine2.IsDraggedChanged += BottomLine2IsDraggedChanged;

      // Vertical lines have no Z transform. Their position is in pixels and the text adds
      // millimeters from XPixelToMM.
      mLeftLine = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Vertical, REGION_1_LINE_COLOR, 0, false)
      {
        ToolTip = mLeftBoundTipLocalzied,
        TextTransform = x => string.Format(CultureInfo.InvariantCulture, "{0:0} {1} ({2:0.##} {3})", x, mPixelLocalized, ViewModel.AcqSetup.XPixelToMM(x), mMillimeterLocalized),
      };
      mLeftLine.IsDraggedChanged += LeftLineIsDraggedChanged;

      mRightLine = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Vertical, REGION_1_LINE_COLOR, 0, false)
      {
        ToolTip = mRightBoundTipLocalzied,
        TextTransform = x => string.Format(CultureInfo.InvariantCulture, "{0:0} {1} ({2:0.##} {3})", x, mPixelLocalized, ViewModel.AcqSetup.XPixelToMM(x), mMillimeterLocalized),
      };
      mRightLine.IsDraggedChanged += RightLineIsDraggedChanged;

      // The indicators have no drag handler, and their text is a fixed label whatever their
      // position.
      mRightBoundIndicator = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Vertical, STATIC_LINE_COLOR, -1, true)
      {
        ToolTip = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkRightMarginLabel"),
        TextTransform = x => CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkRightMarginLabel")
      };
      mLeftBoundIndicator = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Vertical, STATIC_LINE_COLOR, -1, true)
      {
        ToolTip = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkLeftMarginLabel"),
        TextTransform = x => CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkLeftMarginLabel")
      };
      mCenterIndicator = new CogLiveDisplayLine(CogLiveDisplayLineLayoutConstants.Vertical, STATIC_LINE_COLOR, -1, true)
      {
        ToolTip = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkCenterLabel"),
        TextTransform = x => CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkCenterLabel")
      };

      mLines.Add(mTopLine);
      mLines.Add(mBottomLine);
      mLines.Add(mTopLine2);
      mLines.Add(mBottomLine2);
      mLines.Add(mLeftLine);
      mLines.Add(mRightLine);
      mLines.Add(mRightBoundIndicator);
      mLines.Add(mLeftBoundIndicator);
      mLines.Add(mCenterIndicator);

      // Every line gets the same shared list so it can reach the others.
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
      bool linesEnabledSet = Dispatcher.Invoke(() => ReadLocalValue(LinesEnabledProperty) != DependencyProperty.UnsetValue);
      foreach (var line in mLines)
      {
        if (linesEnabledSet)
        {
          line.MoveEnabled = LinesEnabled;
        }
        line.Attach(CogDisplay);
      }

      // This must be set before the two calls below, because both return early while mInitialized
      // is false.
      mInitialized = true;
      UpdateLineVisibility();
      UpdateLines(true);
    }

    /// <summary>
    /// Updates the line visibility.
    /// </summary>
    private void UpdateLineVisibility()
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!mInitialized)
      {
        return;
      }

      foreach (var line in mLines.Where(l => l.Layout == CogLiveDisplayLineLayoutConstants.Horizontal && l.AssociatedRegion == 1))
      {
        // Zone lines show only in HorizontalLines mode and only while their zone is enabled.
        line.IsVisible = RangeMode == CogLineModeConstants.HorizontalLines && ViewModel.AcqSetup.Zone1Enabled;
      }

      foreach (var line in mLines.Where(l => l.Layout == CogLiveDisplayLineLayoutConstants.Horizontal && l.AssociatedRegion == 2))
      {
        line.IsVisible = RangeMode == CogLineModeConstants.HorizontalLines && ViewModel.AcqSetup.Zone2Enabled;
      }

      foreach (var line in mLines.Where(l => l.Layout == CogLiveDisplayLineLayoutConstants.Vertical))
      {
        // Vertical lines show only in VerticalLines mode and are hidden while field calibration is
        // used.
        line.IsVisible = RangeMode == CogLineModeConstants.VerticalLines && !ViewModel.AcqSetup.UseFieldCalibration;
      }

      // The display fits now, and again after the countdown.
      CogDisplay.Fit(true);
      RequestFit();
    }

    /// <summary>
    /// Updating the lines to new values
    /// </summary>
    /// <param name="force">if set to <c>true</c> [force].</param>
    private void UpdateLines(bool force = false)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!mInitialized)
      {
        return;
      }

      // Drag handlers set mLineMoving while they write to AcqSetup. Each write raises
      // PropertyChanged and comes back here, and skipping the user-movable lines stops them being
      // moved to half-updated values between two writes. The indicator lines below are updated
      // either way.
      if (!mLineMoving)
      {
        // The zone lines are given 0 and the top of the working section alongside their position.
        // With base 10 and height 20, the top line goes to 30.
        mTopLine.Move(ViewModel.AcqSetup.ZDetectionBase + ViewModel.AcqSetup.ZDetectionHeight, 0, ViewModel.AcqSetup.WorkingSectionBase + ViewModel.AcqSetup.WorkingSectionHeight, force);
        mBottomLine.Move(ViewModel.AcqSetup.ZDetectionBase, 0, ViewModel.AcqSetup.WorkingSectionBase + ViewModel.AcqSetup.WorkingSectionHeight, force);
        mTopLine2.Move(BottomLine2Height + ViewModel.AcqSetup.ZDetectionHeight2, 0, ViewModel.AcqSetup.WorkingSectionBase + ViewModel.AcqSetup.WorkingSectionHeight, force);
        mBottomLine2.Move(BottomLine2Height, 0, ViewModel.AcqSetup.WorkingSectionBase + ViewModel.AcqSetup.WorkingSectionHeight, force);
        mLeftLine.Move(ViewModel.AcqSetup.OriginX, 0, 1e9, force);
        // With OriginX 100 and WidthX 400, the right line goes to 500.
        mRightLine.Move((ViewModel.AcqSetup.OriginX + ViewModel.AcqSetup.WidthX), 0, 1e9, force);

        mLeftLine.Offset = -ViewModel.AcqSetup.OriginX;
        mRightLine.Offset = -ViewModel.AcqSetup.OriginX;
      }

      // The indicators come from FirstPixelLocation, WorkingSectionMaxWidth and XScale. With
      // FirstPixelLocation -50, max width 200 and XScale 0.1, the center is at 500, the right
      // margin at (50 + 100) / 0.1 = 1500 and the left margin at (50 - 100) / 0.1 = -500.
      mRightBoundIndicator.Move((-ViewModel.AcqSetup.FirstPixelLocation + ViewModel.AcqSetup.WorkingSectionMaxWidth / 2) / ViewModel.AcqSetup.XScale, -1e9, 1e9, force);
      mRightBoundIndicator.Offset = -ViewModel.AcqSetup.OriginX;
      mLeftBoundIndicator.Move((-ViewModel.AcqSetup.FirstPixelLocation - ViewModel.AcqSetup.WorkingSectionMaxWidth / 2) / ViewModel.AcqSetup.XScale, -1e9, 1e9, force);
      mLeftBoundIndicator.Offset = -ViewModel.AcqSetup.OriginX;
      mCenterIndicator.Move(-ViewModel.AcqSetup.FirstPixelLocation / ViewModel.AcqSetup.XScale, -1e9, 1e9, force);
      mCenterIndicator.Offset = -ViewModel.AcqSetup.OriginX;
      RequestFit();
    }

    /// <summary>
    /// Updates the transformation for the z dim lines
    /// </summary>
    private void UpdateLineTransform()
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!mInitialized)
      {
        return;
      }

      // Only horizontal lines map through ZMapping. UpdateLines then moves them again through the
      // new mapping.
      foreach (var line in mLines.Where(l => l.Layout == CogLiveDisplayLineLayoutConstants.Horizontal))
      {
        line.Transform = ZTransform;
        line.InverseTransform = ZInverseTransform;
      }

      UpdateLines();
    }

    /// <summary>
    /// Updates the base and height of detection zone one when the bottom line is released.
    /// </summary>
    private void BottomLineIsDraggedChanged(object sender, CogLineIsDraggedChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!mInitialized)
      {
        return;
      }

      // Values are written only when the drag ends, not while it is in progress.
      if (!e.NewValue)
      {
        mLineMoving = true;
        // The order of these two writes depends on the drag direction so that base plus height
        // never passes the unchanged top line between writes. With base 10 and height 20 (top at
        // 30): dragging down to 5 writes base 5 first (5 + 20 = 25), then height 25. Dragging up
        // to 15 writes height 15 first (10 + 15 = 25), then base 15.
        if (mBottomLine.Position < ViewModel.AcqSetup.ZDetectionBase)
        {
          ViewModel.AcqSetup.ZDetectionBase = mBottomLine.Position;
          ViewModel.AcqSetup.ZDetectionHeight = mTopLine.Position - mBottomLine.Position;
        }
        else
        {
          ViewModel.AcqSetup.ZDetectionHeight = mTopLine.Position - mBottomLine.Position;
          ViewModel.AcqSetup.ZDetectionBase = mBottomLine.Position;
        }
        mLineMoving = false;
        UpdateLines();
      }
    }

    /// <summary>
    /// Updates the height of detection zone one when the top line is released
    /// </summary>
    private void TopLineIsDraggedChanged(object sender, CogLineIsDraggedChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!mInitialized)
      {
        return;
      }

      if (!e.NewValue)
      {
        mLineMoving = true;
        ViewModel.AcqSetup.ZDetectionHeight = mTopLine.Position - mBottomLine.Position;

        // Raising zone 1 also lifts a linked zone 2. If its top would then pass the top of the
        // working section, zone 2 is switched off. Example: base2 5 and height2 10 above a new
        // zone 1 top of 90 give 105, which is above a working section of 0 + 100.
        if (DetectionZoneMovingTogether && BottomLine2Height + ViewModel.AcqSetup.ZDetectionHeight2 > ViewModel.AcqSetup.WorkingSectionBase + ViewModel.AcqSetup.WorkingSectionHeight)
        {
          ViewModel.AcqSetup.Zone2Enabled = false;
        }

        mLineMoving = false;
        UpdateLines();
      }
    }

    private void BottomLine2IsDraggedChanged(object sender, CogLineIsDraggedChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!mInitialized)
      {
        return;
      }

      if (!e.NewValue)
      {
        mLineMoving = true;
        ViewModel.AcqSetup.ZDetectionHeight2 = mTopLine2.Position - mBottomLine2.Position;
        // When the zones are linked, base 2 is stored relative to the top of zone 1, matching
        // BottomLine2Height. With the zone 1 top line at 30 and the zone 2 bottom line at 40,
        // ZDetectionBase2 becomes 10.
        ViewModel.AcqSetup.ZDetectionBase2 = DetectionZoneMovingTogether ? mBottomLine2.Position - mTopLine.Position : mBottomLine2.Position;
        mLineMoving = false;
        UpdateLines();
      }
    }

    private void TopLine2IsDraggedChanged(object sender, CogLineIsDraggedChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!mInitialized)
      {
        return;
      }

      if (!e.NewValue)
      {
        mLineMoving = true;
        ViewModel.AcqSetup.ZDetectionHeight2 = mTopLine2.Position - mBottomLine2.Position;
        mLineMoving = false;
        UpdateLines();
      }
    }

    private void LeftLineIsDraggedChanged(object sender, CogLineIsDraggedChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!mInitialized)
      {
        return;
      }

      if (!e.NewValue)
      {
        mLineMoving = true;

        // The width is computed from the right line and the new left line before OriginX is
        // written, so the right edge stays where it was. With the left line moved from 100 to 120
        // and the right line at 500, WidthX becomes 380 and OriginX 120.
        ViewModel.AcqSetup.WidthX = (int)Math.Round(mRightLine.Position) - (int)Math.Round(mLeftLine.Position);
        ViewModel.AcqSetup.OriginX = (int)Math.Round(mLeftLine.Position);

        // All vertical lines share the offset -OriginX, so it has to be reset on every one of them
        // whenever OriginX changes.
        mLeftLine.Offset = -ViewModel.AcqSetup.OriginX;
        mRightLine.Offset = -ViewModel.AcqSetup.OriginX;
        mRightBoundIndicator.Offset = -ViewModel.AcqSetup.OriginX;
        mLeftBoundIndicator.Offset = -ViewModel.AcqSetup.OriginX;
        mCenterIndicator.Offset = -ViewModel.AcqSetup.OriginX;

        mLineMoving = false;
      }
    }

    private void RightLineIsDraggedChanged(object sender, CogLineIsDraggedChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }

      if (!mInitialized)
      {
        return;
      }

      // Moving the right line changes only the width. OriginX stays as it is.
      if (!e.NewValue)
      {
        mLineMoving = true;
        ViewModel.AcqSetup.WidthX = (int)Math.Round(mRightLine.Position) - (int)Math.Round(mLeftLine.Position);
        mLineMoving = false;
      }
    }

    private void CogLiveDisplayWPFOnLoaded(object sender, RoutedEventArgs e)
    {
      if (!CogDesignerHelper.IsDesingMode)
      {
        // Pointer mode without scroll bars, so that dragging moves lines rather than the view.
        CogDisplay.MouseMode = CogDisplayMouseModeConstants.Pointer;
        CogDisplay.VerticalScrollBar = false;
        CogDisplay.HorizontalScrollBar = false;
        RequestFit();
        CogDisplay.BackColor = System.Drawing.Color.Gray;
      }
    }

    private void CogRegionSetupDisplayOnSizeChanged(object sender, SizeChangedEventArgs e)
    {
      if (CogDesignerHelper.IsDesingMode)
      {
        return;
      }
      RequestFit();
    }

    #region Private Methods - Calculations

    /// <summary>
    /// Returitns the height of the camera to the second boundry line
    /// </summary>
    /// <value>
    /// The height of the region2 bottom line.
    /// </value>
    private double BottomLine2Height
    {
      get
      {
        if (!DetectionZoneMovingTogether)
        {
          return ViewModel.AcqSetup.ZDetectionBase2;
        }

        // When the zones are linked, ZDetectionBase2 is an offset above the top of zone 1. With
        // base 10, height 20 and base2 5, the zone 2 bottom line sits at 35.
        return ViewModel.AcqSetup.ZDetectionBase2 + ViewModel.AcqSetup.ZDetectionBase + ViewModel.AcqSetup.ZDetectionHeight;
      }
    }

    private bool DetectionZoneMovingTogether
    {
      get
      {
        // Linking only takes effect while both zones are enabled. Otherwise base 2 is treated as
        // an absolute height.
        return ViewModel.AcqSetup.LinkDetectionZones && ViewModel.AcqSetup.Zone1Enabled && ViewModel.AcqSetup.Zone2Enabled;
      }
    }

    /// <summary>
    /// Transforms from one unit or grid to another
    /// </summary>
    /// <param name="x">The X.</param>
    /// <returns></returns>
    private double ZTransform(double x)
    {
      // Image rows grow downward, so the mapped height is subtracted from the image height. With
      // IntensityImageHeight 480 and Map returning 120, the line is drawn at row 360.
      return ViewModel.AcqSetup.IntensityImageHeight - ViewModel.AcqSetup.ZMapping.Map(x, ViewModel.AcqSetup.IntensityImageHeight);
    }

    /// <summary>
    /// Inverse transforms from tool space to real world space
    /// </summary>
    /// <param name="y">The Y.</param>
    /// <returns></returns>
    private double ZInverseTransform(double y)
    {
      // Positions read back from a dragged horizontal line are rounded to one decimal. Math.Round
      // uses round-half-to-even here.
      return Math.Round(ViewModel.AcqSetup.ZMapping.InverseMap(ViewModel.AcqSetup.IntensityImageHeight - y, ViewModel.AcqSetup.IntensityImageHeight), 1);
    }

    #endregion Private Methods - Calculations
    #endregion Private Methods
  }
}
