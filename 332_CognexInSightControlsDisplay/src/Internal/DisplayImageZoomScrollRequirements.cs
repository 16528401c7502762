using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Explorer.Diagnostics;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// General class for determining if scrolling is needed.
  /// </summary>
  internal sealed class DisplayImageZoomScrollRequirements : DynamicValueComputed
  {
    /// <summary>
    /// Size in pixels of the control while displaying InSight.
    /// </summary>
    private readonly DisplayControlSize mControlSize;

    private readonly DisplayHeaderSize mHeaderSize;
    
    /// <summary>
    /// Whether scroll bars are enabled.
    /// </summary>
    private readonly DisplayShowScrollBars mShowScrollBars;

    /// <summary>
    /// Whether images are currently shown.
    /// </summary>
    private readonly DisplayShowImageNow mShowImageNow;

    /// <summary>
    /// Whether graphics are currently shown.
    /// </summary>
    private readonly DisplayShowGraphicsNow mShowGraphicsNow;

    /// <summary>
    /// Whether image grid is currently shown
    /// </summary>
    private readonly DisplayShowGridNow mShowGridNow;

    /// <summary>
    /// Whether image grid is currently opaque
    /// </summary>
    private readonly DisplayGridOpacityNow mGridOpacityNow;

    /// <summary>
    /// Zoom mode when zooming is enabled.
    /// </summary>
    private readonly DisplayImageZoomMode mImageZoomMode;

    /// <summary>
    /// Laid out size of the image.
    /// </summary>
    private readonly DisplaySensorPositioningMap mSensorPositioningMap;

    /// <summary>
    /// Whether a custom view is shown.
    /// </summary>
    private readonly DisplayShowCustomViewNow mShowCustomViewNow;

    /// <summary>
    /// Whether image zoom/scroll is required.
    /// </summary>
    private bool mRequired;

    /// <summary>
    /// Scroll bar formatting.
    /// </summary>
    private ScrollBars mScrollBars;

    /// <summary>
    /// Scale factor of the displayed image in request display port coordinate space.
    /// </summary>
    private double mScale = 1.0;

    /// <summary>
    /// Constructor.
    /// </summary>
    public DisplayImageZoomScrollRequirements(
      DisplayControlSize controlSize,
      DisplayHeaderSize headerSize,
      DisplayShowScrollBars showScrollBars,
      DisplayShowImageNow showImageNow,
      DisplayShowGraphicsNow showGraphicsNow,
      DisplayShowGridNow showGridNow,
      DisplayGridOpacityNow gridOpacityNow,
      DisplayImageZoomMode imageZoomMode,
      DisplaySensorPositioningMap sensorPositioningMap,
      DisplayShowCustomViewNow showCustomViewNow
      )
      : base(
        controlSize,
        headerSize,
        showScrollBars,
        showImageNow,
        showGraphicsNow,
        showGridNow,
        gridOpacityNow,
        imageZoomMode,
        sensorPositioningMap,
        showCustomViewNow
        )
    {
      mControlSize = controlSize;
      mHeaderSize = headerSize;
      mShowScrollBars = showScrollBars;
      mShowImageNow = showImageNow;
      mShowGraphicsNow = showGraphicsNow;
      mShowGridNow = showGridNow;
      mGridOpacityNow = gridOpacityNow;
      mImageZoomMode = imageZoomMode;
      mSensorPositioningMap = sensorPositioningMap;
      mShowCustomViewNow = showCustomViewNow;
    }

    /// <summary>
    /// Whether scaling and scrolling is required.
    /// </summary>
    public bool Required
    {
      get
      {
        Validate();
        return mRequired;
      }
    }

    /// <summary>
    /// Which scroll bars are shown, if any.
    /// </summary>
    public ScrollBars ScrollBars
    {
      get
      {
        Validate();
        return mScrollBars;
      }
    }

    /// <summary>
    /// Scale applied to the image when scroll/zoom is required.
    /// </summary>
    public double Scale
    {
      get
      {
        Validate();
        return mScale;
      }
    }

    /// <summary>
    /// Image or graphics is being displayed with no grid display or a low opacity setting
    /// </summary>
    public bool ImageOrGraphicsVisible
    {
      get
      {
        return ((mShowImageNow.Value || mShowGraphicsNow.Value) && ((!mShowGridNow.Value) || (mGridOpacityNow.Value < 1) || mShowCustomViewNow.Value));
      }
    }

    protected override void Update()
    {
      // Any mode other than None (actual size) requires a computed scale.
      var required = (mImageZoomMode.Value != SolmetorDisplayZoom.None);

      var scrollBars = ScrollBars.None;
      var scale = mScale;

      var controlSize = mControlSize.Value;
      // Header and grid border room is removed only when no custom view is shown.
      if (!mShowCustomViewNow.Value)
      {
        // Adjust control size for header
        controlSize.Width -= mHeaderSize.ScaledSize.Width;
        controlSize.Height -= mHeaderSize.ScaledSize.Height;

        // Adjust control size for grid borders
        if (mShowGridNow.Value)
        {
          controlSize.Width -= (2 * SolmetorInSightDisplayController.BorderWidth);
          controlSize.Height -= (2 * SolmetorInSightDisplayController.BorderWidth);
        }
      }

      var positioningSize = mSensorPositioningMap.PositioningSize;

      // A computed scale is taken only when both areas are non-empty and an image or graphics is
      // visible; otherwise the previous scale stays.
      if (required && (controlSize.Width > 0) && (controlSize.Height > 0) && (positioningSize.Width > 0) && (positioningSize.Height > 0) && ImageOrGraphicsVisible)
      {
        // When we compare the aspect ratio of the image size to that of the display area
        // to figure out whether fit-to-screen zooming should include the scroll bars or not,
        // do it in logarithmic space -- i.e. the relative error is measured from
        // the actual size ratio to the image size's ratio (log(w/h) - log(w_img/h_img)).
        //
        // This creates a symmetry in the code paths below for selecting width or height to fit:
        // When to show a vertical scroll bar instead of clipping the height is determined the
        // same way that you'd determine when to show a horizontal scroll bar.

        double imgRatio = GetAspectRatio(positioningSize);

        if (mImageZoomMode.Value == SolmetorDisplayZoom.Fit)
        {
          if (mShowScrollBars.Value)
          {
            // Reserves 16 pixels per axis for scroll bars so the whole image fits beside them.
            controlSize.Width -= 16;
            controlSize.Height -= 16;
          }

          var scaleXFit = (double)controlSize.Width / (double)positioningSize.Width;
          var scaleYFit = (double)controlSize.Height / (double)positioningSize.Height;
          // Fit uses the smaller axis scale so nothing is clipped; e.g. 800x600 over 1600x800
          // gives min(0.5, 0.75) = 0.5.
          scale = Math.Min(scaleXFit, scaleYFit);
        }
        else
        {
          SizeF scaleToFitSize = controlSize;
          if (mShowScrollBars.Value)
          {
            // re-evaluate the aspect ratio for the client region, this is
            // what we use to determine if scroll bars are needed on a particular axis.
            double controlRatio = GetAspectRatio(controlSize);
            double ratioDiff = Math.Abs(Math.Log(controlRatio) - Math.Log(imgRatio));

            // if CLIENTSIZE - HSCROLLSIZE has width, evaluate the aspect ratio
            Size hScrolledClientRgn = new Size(controlSize.Width, controlSize.Height - 16);
            double hScrolledRatioDiff;
            if (hScrolledClientRgn.Width > 0 && hScrolledClientRgn.Height > 0)
            {
              double hScrolledClientRatio = GetAspectRatio(hScrolledClientRgn);
              hScrolledRatioDiff = Math.Abs(Math.Log(hScrolledClientRatio) - Math.Log(imgRatio));
            }
            else
            {
              // no space available -> evaluate this axis as nearly infinite ratio difference
              hScrolledRatioDiff = Double.PositiveInfinity;
            }

            // if CLIENTSIZE - VSCROLLSIZE has width, evaluate the aspect ratio
            Size vScrolledClientRgn = new Size(controlSize.Width - 16, controlSize.Height);
            double vScrolledRatioDiff;
            if (vScrolledClientRgn.Width > 0 && vScrolledClientRgn.Height > 0)
            {
              double vScrolledClientRatio = GetAspectRatio(vScrolledClientRgn);
              vScrolledRatioDiff = Math.Abs(Math.Log(vScrolledClientRatio) - Math.Log(imgRatio));
            }
            else
            {
              // no space available -> evaluate this axis as nearly infinite ratio difference
              vScrolledRatioDiff = Double.PositiveInfinity;
            }

            // pick the rect that has the smallest ratio difference.
            // ties given to the first value tested, which is the original value for fit (CLIENTSIZE)
            double hratioDiff = ratioDiff;

            // The vertical test runs second and uses the unscrolled difference as its bar, so if
            // both win, the vertical bar is chosen.
            if (hScrolledRatioDiff < hratioDiff)
            {
              scrollBars = ScrollBars.Horizontal;
              scaleToFitSize = hScrolledClientRgn;
            }

            if (vScrolledRatioDiff < hratioDiff)
            {
              scrollBars = ScrollBars.Vertical;
              scaleToFitSize = vScrolledClientRgn;
            }
          }

          var widthScale = scaleToFitSize.Width / (double)positioningSize.Width;
          var heightScale = scaleToFitSize.Height / (double)positioningSize.Height;
          // Fill uses the larger axis scale so the area is covered and the other axis overflows
          // into scrolling.
          scale = Math.Max(widthScale, heightScale);
        }
      }

      // We don't have a case for this positively - this is a system invariant assertion.
      if (scale <= 0.0)
      {
        System.Diagnostics.Trace.WriteLine(
            String.Format(
              "DisplayImageZoomScrollRequirements: newScale set to {0}. Correcting to 1.0.",
              scale
            )
          );
        scale = 1.0;
      }

      // Changed is raised once for any change among the three outputs.
      if ((mRequired != required) || (mScrollBars != scrollBars) || (mScale != scale))
      {
        mRequired = required;
        mScrollBars = scrollBars;
        mScale = scale;

        OnChanged();
      }
    }

    private static double GetAspectRatio(Size size)
    {
      // An empty size gives ratio 0, whose logarithm is negative infinity.
      return size.Width == 0 || size.Height == 0 ? 0 : (double)size.Width / size.Height;
    }
  }
}
