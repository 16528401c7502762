/*
 * Maps the image offset onto scroll positions measured in unscaled image units, and turns user
 * scrolling back into offset changes. When scrolling is allowed, InternalUpdate limits the offset
 * to the positioning size with SolmetorMath.Clamp, stores it in mHScrollValue and mVScrollValue,
 * and configures any attached bars. Otherwise it collapses the bars and zeroes the stored values.
 * ScrollOffset returns the stored values after Validate. The Scroll handlers write the bar's new
 * value into the image offset and then re-raise the event to subscribers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Explorer.Diagnostics;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// General class for synchronizing the scroll bars with the display.
  /// </summary>
  internal sealed class DisplayImageScrolling : DisplayScrollingBase
  {
    private readonly DisplayImageScale mImageScale;

    private readonly DisplayImageOffset mImageOffset;

    private readonly DisplayShowImageNow mShowImageNow;

    private readonly DisplayShowGraphicsNow mShowGraphicsNow;

    private readonly DisplayImageZoomMode mImageZoomMode;

    private readonly DisplayImageDrawingRectangle mImageDrawingRectangle;

    private readonly DisplaySensorPositioningMap mSensorPositioningMap;

    /// <summary>
    /// Raised only after a user scroll changed the value, and it passes on the scroll bar's own
    /// sender and arguments.
    /// </summary>
    public event ScrollEventHandler Scroll;

    // Last horizontal and vertical scroll values.
    private int mHScrollValue = 0;
    /// <summary>
    /// These hold the scroll position even when no bar is attached, so ScrollOffset works without
    /// scroll bars.
    /// </summary>
    private int mVScrollValue = 0;

    public DisplayImageScrolling(
      DisplayImageScale imageScale,
      DisplayImageOffset imageOffset,
      DisplayShowImageNow showImageNow,
      DisplayShowGraphicsNow showGraphicsNow,
      DisplayImageZoomMode imageZoomMode,
      DisplayImageDrawingRectangle imageDrawingRectangle,
      DisplaySensorPositioningMap sensorPositioningMap
      )
      : base(
        imageScale,
        imageOffset,
        showImageNow,
        showGraphicsNow,
        imageZoomMode,
        imageDrawingRectangle,
        sensorPositioningMap
        )
    {
      mImageScale = imageScale;
      mImageOffset = imageOffset;
      mShowImageNow = showImageNow;
      mShowGraphicsNow = showGraphicsNow;
      mImageZoomMode = imageZoomMode;
      mImageDrawingRectangle = imageDrawingRectangle;
      mSensorPositioningMap = sensorPositioningMap;
      // The handler below removes this subscription itself.
      mImageOffset.Changed += mImageOffset_Changed;
    }

    /// <summary>
    /// With no bars attached, the first offset change that occurs while scrolling is allowed seeds
    /// the stored values from the offset, taking negative components as 0. It then unsubscribes, so
    /// after that these fields change only through InternalUpdate.
    /// </summary>
    private void mImageOffset_Changed(object sender, EventArgs e)
    {
      if ((mHScrollBar == null) && (mVScrollBar == null) && ImageScrollAllowed())
      {
        mHScrollValue = Convert.ToInt32(Math.Max(0, mImageOffset.Value.X));
        mVScrollValue = Convert.ToInt32(Math.Max(0, mImageOffset.Value.Y));

        mImageOffset.Changed -= mImageOffset_Changed;
      }
    }

    public PointF ScrollOffset
    {
      get
      {
        Validate();
        return new PointF(mHScrollValue, mVScrollValue);
      }
    }

    private bool ImageScrollAllowed()
    {
      // Scrolling applies only in None (actual size) or Fill zoom with an image or graphics visible.
      return (
                (mShowImageNow.Value || mShowGraphicsNow.Value) &&
                ((mImageZoomMode.Value == SolmetorDisplayZoom.None) ||
                (mImageZoomMode.Value == SolmetorDisplayZoom.Fill))
             );
    }

    /// <summary>
    /// Synchronize the scroll bars with the display.
    /// </summary>
    protected override void InternalUpdate()
    {
      if (ImageScrollAllowed())
      {
        var imageDrawingRect = mImageDrawingRectangle.Value;
        var imageScale  = mImageScale.Value;
        var imageOffset = mImageOffset.Value;

        var positioningSize = mSensorPositioningMap.PositioningSize;

        // Saved so that OnChanged is raised at the end only if either stored value actually moved.
        var saveHScrollValue = mHScrollValue;
        var saveVScrollValue = mVScrollValue;

        int horizMaximum = positioningSize.Width;
        int horizValue = Convert.ToInt32(SolmetorMath.Clamp(imageOffset.X, 0, horizMaximum));

        if (mHScrollValue != horizValue)
        {
          mHScrollValue = horizValue;
        }

        if (mHScrollBar != null)
        {
          // Maximum is set before Value, because assigning a Value outside the current range
          // throws.
          mHScrollBar.Minimum = 0;
          mHScrollBar.Maximum = horizMaximum;
          // LargeChange is the visible span in image units. For example, a drawing rectangle 400
          // pixels wide at scale 2 gives 200, so on a 1000-wide image the user can reach 1000 -
          // 200 + 1 = 801. Math.Max keeps it at least 1 when the rectangle is empty.
          int largeChange = Convert.ToInt32(imageDrawingRect.Width / imageScale);
          mHScrollBar.LargeChange = Math.Max(1, largeChange);

          mHScrollBar.Value = horizValue;
        }

        int verticalMaximum = positioningSize.Height;
        int verticalValue = Convert.ToInt32(SolmetorMath.Clamp(imageOffset.Y, 0, verticalMaximum));

        if (mVScrollValue != verticalValue)
        {
          mVScrollValue = verticalValue;
        }

        if (mVScrollBar != null)
        {
          mVScrollBar.Minimum = 0;
          mVScrollBar.Maximum = verticalMaximum;
          // Same derivation as the horizontal bar, using heights.
          int largeChange = Convert.ToInt32(imageDrawingRect.Height / imageScale);
          mVScrollBar.LargeChange = Math.Max(1, largeChange);

          mVScrollBar.Value = verticalValue;
        }

        if ((saveHScrollValue != mHScrollValue) || (saveVScrollValue != mVScrollValue))
        {
          OnChanged();
        }
      }
      else
      {
        // A Maximum of 0 leaves nothing to scroll, and zeroing the stored values here raises no
        // OnChanged.
        if (mHScrollBar != null)
        {
          mHScrollBar.Minimum = 0;
          mHScrollBar.Maximum = 0;
        }

        if (mVScrollBar != null)
        {
          mVScrollBar.Minimum = 0;
          mVScrollBar.Maximum = 0;
        }

        //Set scrollbar values to 0 when not Image Scroll Allowed.
        mHScrollValue = 0;
        mVScrollValue = 0;
      }
    }

    protected override void mHScrollBar_Scroll(object sender, ScrollEventArgs e)
    {
      // Events that leave the value unchanged are ignored and are not forwarded.
      if (e.NewValue != e.OldValue)
      {
        var newImageOffset = new PointF(e.NewValue, mImageOffset.Value.Y);

        SolmetorTrace.Ise.CropScale.TraceMessage(
          "Image HScroll ImageOffset = {0}",
          newImageOffset
          );

        // The DisplayImageOffset setter drops this write in Fit zoom and otherwise constrains it,
        // so the final offset may differ from e.NewValue.
        mImageOffset.Value = newImageOffset;

        // Copying the delegate first keeps a concurrent unsubscribe from nulling it between the
        // check and the call.
        var handler = Scroll;
        if (handler != null)
        {
          handler(sender, e);
        }
      }
    }

    protected override void mVScrollBar_Scroll(object sender, ScrollEventArgs e)
    {
      if (e.NewValue != e.OldValue)
      {
        // Vertical counterpart: only Y takes the new value, and X is kept.
        var newImageOffset = new PointF(mImageOffset.Value.X, e.NewValue);

        SolmetorTrace.Ise.CropScale.TraceMessage(
          "Image VScroll ImageOffset = {0}",
          newImageOffset
          );

        mImageOffset.Value = newImageOffset;

        var handler = Scroll;
        if (handler != null)
        {
          handler(sender, e);
        }
      }
    }
  }
}
