using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.Controls
{
  /// <summary>
  /// This control is used to view and manipulate the filmstrip associated with the results.
  /// </summary>
  public class TelvarenFilmstripControl : TelvarenControl
  {
    /// <summary>
    /// Represents the method that supplies new thumbnail images to the filmstrip.
    /// </summary>
    public delegate void RequestThumbnailImagesDelegate();

    /// <summary>
    /// Constructs a TelvarenFilmstripControl.
    /// </summary>
    public TelvarenFilmstripControl()
    {
      InitializeComponent();

      System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

      // The cell images are static, so they are loaded from the embedded bitmap once and shared by
      // every filmstrip instance. Only _cellImage is tested because both images are always
      // assigned together.
      if (_cellImage == null)
      {
        _cellImage = TelvarenImage.CacheBitmap(new Bitmap(assembly.GetManifestResourceStream("Cognex.Telvaren.Controls.FilmstripCell.bmp")));
        // The disabled cell is a gray copy of the cell image, keyed to the control background
        // brightness. DrawThumbnails picks it whenever the control is not Enabled.
        _disabledCellImage = TelvarenImage.CreateGrayImage(_cellImage, TelvarenColors.Magenta, (int)PaintControlBackgroundColor.Brightness, 80);
      }
      BackColor = (Color)TelvarenColors.Black;
      // Brushes must exist before the first paint, because GetBrushAtThumbnail indexes the brush
      // arrays without a null check.
      CreateBrushes();
      // The sizes are computed before LayoutControl, because the slot count divides Width by the
      // scaled _thumbnailWidth.
      UpdateThumbnailSizes();
      // A queue size of 1 is used here because no results or images have been supplied yet.
      LayoutControl(1);
    }

    /// <summary>
    /// This event notifies the container that one of the thumbnails or the selected index has changed.
    /// </summary>
    /// <remarks>
    /// The validity of the new selected index can be obtained from the SelectedIndex property. 
    /// If the selected index is -1, then no thumbnails are selected. 
    /// This means that no thumbnails have to be highlighted or blinked for the selected thumbnail 
    /// since there is no selected thumbnail. 
    /// </remarks>
    public event EventHandler SelectedIndexChanged;

    /// <summary>
    /// This delegate is notified when new thumbnail images are requested.
    /// </summary>
    /// <remarks>
    /// This delegate is notified whenever the owner of this control needs to supply new thumbnail images for this control to 
    /// display.  This is generally due to new results having been generated, the filmstripping having been enabled, or the 
    /// filmstrip having scrolled.
    /// </remarks>
    public RequestThumbnailImagesDelegate RequestThumbnailImages;

    private const int _cthumbnailWidth = 50;          // the 50x50 pixel area of the thumbnail
    private const int _cthumbnailHeight = 50;
    private const int _cthumbnailImageWidth = 48;     // the embedded 48x36 pixel image
    private const int _cthumbnailImageHeight = 36;
    private const int _cthumbnailIconWidth = 40;      // the 40x40 pixel icon
    private const int _cthumbnailIconHeight = 40;

    private int _thumbnailWidth = _cthumbnailWidth;
    private int _thumbnailHeight = _cthumbnailHeight;
    private int _thumbnailImageWidth = _cthumbnailImageWidth;
    private int _thumbnailImageHeight = _cthumbnailImageHeight;
    private int _thumbnailIconWidth = _cthumbnailIconWidth;
    private int _thumbnailIconHeight = _cthumbnailIconHeight;

    private Color _passColor = Color.Green;             // pass thumbnail color
    private Color _rejectColor = Color.Red;             // reject thumbnail color
    private Color _warnColor = Color.Yellow;            // warned thumbnail color
    private Color _noneColor = Color.Gray;              // none thumbnail color

    // wide to narrow insert pseudo 3D shading indexes from lightest to darkest
    private readonly int[] _shadeIndexToStatusIndex = { 3, 4, 5, 6, 5, 4, 3, 2, 1, 0, 1, 2 };     

    /// <summary>
    /// The brush arrays belong to each instance. A color setter nulls the array of its own control,
    /// so only that control is rebuilt with the new color.
    /// </summary>
    private ITelvarenBrush[] _telvarenPassBrushes;        // pass brushes
    private ITelvarenBrush[] _telvarenRejectBrushes;     // failed brushes
    private ITelvarenBrush[] _telvarenWarnBrushes;     // warned brushes
    private ITelvarenBrush[] _telvarenNoneBrushes;      // none status brushes

    private ITelvarenImage[] _thumbnailImages;
    private ITelvarenTaskResult[] _resultsStatus;

    private int _selectedIndex = -1;       // selected items results status
    private float _thumbnailScale = 1.0f;   // the scale factor for intra thumbnail bitmaps
    private bool _showThumbnailImages = true;     // if false only show status images, not images

    private int _numThumbnails = 5;        // the number of thumbnail images that will currently fit into the filmstrip
    private bool _showEmptyFilmstrip = false;     // show a full empty filmstrip when no images present...
    private bool _needSummary = false;

    private int _shadeIndex = 0;            // set to show next thumbnail color from gradient...sort of 3D look
    private MouseButtons _lastMouseButton = System.Windows.Forms.MouseButtons.None;
    private Point _lastMouseDownLocation = new Point(0, 0);
    private int _firstThumbnailIndex = 0;
    private static ITelvarenImage _cellImage = null;   // you still need a base image to judge im/exposure quality
    private static ITelvarenImage _disabledCellImage = null;
    private TelvarenStatusLevelStyle _statusStyle;   // the style of the pass/fail color indicator

    // main paint routine
    private void DrawThumbnails(ITelvarenSurface surface)
    {
      try
      {
        // paint background
        ITelvarenImage cellImage = _disabledCellImage;
        if (Enabled)
          cellImage = _cellImage;

        // note covers entire control, even irregular last cell...
        int thumbnailY = 0;   // is constant...

        // centering values for image
        int gapSizeX = Math.Max(1, (_thumbnailWidth - _thumbnailImageWidth) / 2);
        // At scale 1, gapSizeX = max(1, (50-48)/2) = 1 and gapSizeY = max(2, (50-40)/2) = 5. The
        // Math.Max floors keep a visible margin at small scales.
        int gapSizeY = Math.Max(2, (_thumbnailHeight - _thumbnailIconHeight) / 2);

        // centering values for indexes
        int indexGapSizeX = Math.Max(2, (_thumbnailWidth - _thumbnailIconWidth) / 2);
        // At scale 1, indexGapSizeX = max(2, 5) = 5 and indexGapSizeY = max(1, (40-36)/2) = 2.
        int indexGapSizeY = Math.Max(1, (_thumbnailIconHeight - _thumbnailImageHeight) / 2);

        bool doShowImages = true;

        if (ResultsStatus != null)
        {
          // how many thumbnails are in the results...
          int resultsLength = ResultsStatus.Length;
          
          // how many thumbnails can actually fit in the control right now...
          int maxThumbnailsToShow = Math.Min(_numThumbnails, resultsLength);

          // Only min(_numThumbnails, results) slots get content. Slots beyond that are handled by
          // the ShowEmptyFilmstrip branch below.
          for (int thumbnailX = 0; thumbnailX < maxThumbnailsToShow; thumbnailX++)
          {
            // convert thumbnail index to results index
            int resultsIndex = ThumbnailIndexToResultsIndex(thumbnailX);

            // 1. draw background image...change as we scroll along...
            surface.DrawImage(cellImage, new TelvarenRectangleF(thumbnailX * _thumbnailWidth, thumbnailY, _thumbnailWidth, _thumbnailHeight), cellImage.Bounds);

            // get the status level text if any...
            TelvarenStatusLevel statusLevel = ResultsStatus[resultsIndex].StatusLevel;

            // 2. draw colored bar and frame...frame not yet driven by version number...still colored only...
            // change to have diagonal shading stripes when introduced...

            // get the thumbnail image from the collection
            doShowImages = _showThumbnailImages && ThumbnailImages != null && ThumbnailImages.Length > thumbnailX && ThumbnailImages[thumbnailX] != null && _thumbnailScale > 0.25f;
            // doShowImages keeps the value from the last slot drawn, and the selection marker
            // below uses it to pick its vertical offset.
            if (doShowImages)
            {
              int dx = gapSizeX + (thumbnailX * _thumbnailWidth);

              // we need to scale the image to a bitmap that will fit within the region independent of the thumbnail scale.
              // We also check to see if the original image is smaller than the bitmap region.  In that case we scale the image up.
              // If they are the same then we take the size of the image.
              TelvarenRectangle ib = ThumbnailImages[thumbnailX].BufferBounds;
              int height = ib.SizeY;
              int width = _thumbnailImageWidth;
              int iLeft = dx;  // dx is the left edge of the colored background area.  ileft is the left edge of the image itself.  They are offset by 1.
              int iTop = thumbnailY;   // same for dy...

              // This is the fixed region inside the colored fill. At scale 1 it is 47x39 at (dx+1,
              // 6).
              TelvarenRectangle bounds = new TelvarenRectangle(dx + 1, thumbnailY + gapSizeY + 1, _thumbnailImageWidth - 1, _thumbnailIconHeight - 1);
              // The scaled size is fitted to the image's own bounds, keeping its aspect ratio.
              TelvarenRectangle scaledBounds = GetScaledImageBounds(ib);

              width = scaledBounds.SizeX;
              height = scaledBounds.SizeY;

              // calculate image offset within background...
              iLeft += (_thumbnailImageWidth - width) / 2;
              iTop += (_thumbnailImageHeight - height) / 2;

              TelvarenRectangleF destRect = new TelvarenRectangleF(iLeft, iTop + indexGapSizeY + gapSizeY, width, height);

              ITelvarenBrush telvarenBrush = GetBrushAtThumbnail(thumbnailX);

              // draw background color...
              surface.FillRectangle(telvarenBrush, new TelvarenRectangleF(dx, thumbnailY + gapSizeY, _thumbnailImageWidth, _thumbnailIconHeight));

              // get the image...
              ITelvarenImage telvarenThumbnailImage = ThumbnailImages[thumbnailX];
              if (!Enabled)
              {
                // create a grayscale version of the ITelvarenImage...
                telvarenThumbnailImage = TelvarenImage.CreateGrayImage(ThumbnailImages[thumbnailX], TelvarenColors.Magenta, (int)PaintControlBackgroundColor.Brightness, 80);
              }

              // and draw it...
              surface.DrawImage(telvarenThumbnailImage, destRect, ThumbnailImages[thumbnailX].Bounds);
            }
            else
            {
              // A None status gets a plain shaded square because there is no icon to draw for it.
              if (statusLevel == TelvarenStatusLevel.None)
              {
                // use a solid color without an icon...
                TelvarenRectangleF bounds = new TelvarenRectangleF(indexGapSizeX + (thumbnailX * _thumbnailWidth), thumbnailY + gapSizeY, _thumbnailIconWidth, _thumbnailIconHeight);
                surface.FillRectangle(GetBrushAtThumbnail(thumbnailX), bounds);
              }
              else
              {
                // get the status image...
                ITelvarenImage statusListerImage = TelvarenDrawing.GetStatusImage(_statusStyle, statusLevel, _shadeIndexToStatusIndex[(resultsIndex + _shadeIndex) % 12], _cthumbnailIconWidth);

                // set the destination bounds...
                TelvarenRectangleF destBounds = new TelvarenRectangleF(indexGapSizeX + (thumbnailX * _thumbnailWidth), thumbnailY + gapSizeY, _thumbnailIconWidth, _thumbnailIconHeight);

                if (!Enabled)
                  statusListerImage = TelvarenImage.CreateGrayImage(statusListerImage, TelvarenColors.Magenta, (int)PaintControlBackgroundColor.Brightness, 80);

                // and draw it...
                surface.DrawImageTransparent(statusListerImage, destBounds, statusListerImage.Bounds, TelvarenColors.Empty);
              }
            }

          }

          // With ShowEmptyFilmstrip, the slots past the last result keep the empty cell look.
          // Otherwise the rest of the width is cleared to the background.
          if (ShowEmptyFilmstrip)
          {
            // fill out wip with fixed height rows of thumbnails...sit on the bottom of the streaming toolbar...
            for (int thumbnailX = maxThumbnailsToShow; thumbnailX < _numThumbnails; thumbnailX++)
              surface.DrawImage(cellImage, new TelvarenRectangleF(thumbnailX * _thumbnailWidth, thumbnailY, _thumbnailWidth, _thumbnailHeight), cellImage.Bounds);
          }
          else
          {
            // fill out with background color (draw as part of toolbar...pane...also causes cell "flickering"...)
            float x = maxThumbnailsToShow * _thumbnailWidth;
            if (TelvarenBackBrush == null)
              PaintControlBackground(new TelvarenRectangleF(x, thumbnailY, Width - x, _thumbnailHeight), new TelvarenVector2F(0, 0), surface);
            else
              surface.FillRectangle(TelvarenBackBrush, new TelvarenRectangleF(x, thumbnailY, (this.Width - x), _thumbnailHeight));
          }

          //draw selected indicator/thumbnail
          if (_selectedIndex != -1)
          {
            // default offset
            int dy = gapSizeY;

            // if images are drawn or retained we have to offset the position of the indicator
            if (doShowImages)
              dy += indexGapSizeY;

            // mark the selected thumbnail
            int selectedIndicatorHeight = _thumbnailImageHeight - indexGapSizeY;
            // Math.Max clamps a selection left of the visible range onto slot 0. A selection right
            // of the range fails the next check and draws no marker.
            int thumbnailIndex = Math.Max(0, _selectedIndex - _firstThumbnailIndex);

            if (thumbnailIndex < maxThumbnailsToShow)
            {
              // draw border around selected image/icon
              ITelvarenPen pen = TelvarenPens.LightGray;
              ITelvarenBrush brush = TelvarenBrushes.LightGray;
              // At scale 1, borderWidth = 2 and borderHeight = 4, so filled bars are drawn. At
              // scale 0.5, borderWidth = 1 and the single-pixel line branch is used.
              int borderWidth = Math.Max(1, (int)(2.0f * _thumbnailScale));
              int borderHeight = Math.Max(4, (int)(4.0f * _thumbnailScale));

              // The marker is amber while enabled and light gray when disabled, matching the
              // grayed thumbnails.
              if (Enabled)
              {
                pen = TelvarenPens.Amber;
                brush = TelvarenBrushes.Amber;
              }

              // These bracket-shaped corners frame the image area. When images are off, a plain
              // rectangle frames the icon instead.
              if (_showThumbnailImages && ThumbnailImages != null)
              {
                int tempx = thumbnailIndex * _thumbnailWidth + gapSizeX + 1;

                if (borderWidth > 1)
                {
                  // draw primitives
                  // draw a border with the selected color about the currently selected image in the filmstrip.
                  // draw left vertical bar
                  surface.FillRectangle(brush, new TelvarenRectangleF(tempx, thumbnailY + dy, borderWidth, selectedIndicatorHeight));
                  // draw upper left horizontal bar
                  surface.FillRectangle(brush, new TelvarenRectangleF(tempx, thumbnailY + dy, borderHeight, borderWidth));
                  // draw lower left horizontal bar
                  surface.FillRectangle(brush, new TelvarenRectangleF(tempx, thumbnailY + selectedIndicatorHeight + dy, borderHeight, borderWidth));

                  // The right bars start borderWidth + 2 pixels inside the right edge of the image
                  // area. At scale 1 that is tempx + 44.
                  tempx += _thumbnailImageWidth - borderWidth - 2;

                  // draw right vertical bar
                  surface.FillRectangle(brush, new TelvarenRectangleF(tempx, thumbnailY + dy, borderWidth, selectedIndicatorHeight));
                  // draw lower right horizontal bar
                  surface.FillRectangle(brush, new TelvarenRectangleF(tempx - borderHeight + borderWidth, thumbnailY + dy, borderHeight, borderWidth));
                  // draw upper right horizontal bar
                  surface.FillRectangle(brush, new TelvarenRectangleF(tempx - borderHeight + borderWidth, thumbnailY + selectedIndicatorHeight + dy, borderHeight, borderWidth));
                }
                else
                {
                  // left vertical bar
                  surface.DrawLine(pen, new TelvarenLineSegment(tempx, thumbnailY + dy, tempx, thumbnailY + dy + selectedIndicatorHeight));
                  // upper left horizontal bar
                  surface.DrawLine(pen, new TelvarenLineSegment(tempx, thumbnailY + dy, tempx + borderHeight, thumbnailY + dy));
                  // lower left horizontal bar
                  surface.DrawLine(pen, new TelvarenLineSegment(tempx, thumbnailY + selectedIndicatorHeight + dy, tempx + borderHeight, thumbnailY + dy + selectedIndicatorHeight));

                  // In the line branch, one pixel less is subtracted because a line has no width
                  // to leave room for.
                  tempx += _thumbnailImageWidth - borderWidth - 1;

                  // right vertical
                  surface.DrawLine(pen, new TelvarenLineSegment(tempx, thumbnailY + dy, tempx, thumbnailY + dy + selectedIndicatorHeight));
                  // lower right horizontal bar
                  surface.DrawLine(pen, new TelvarenLineSegment(tempx - borderHeight, thumbnailY + dy, tempx, thumbnailY + dy));
                  // upper right horizontal bar
                  surface.DrawLine(pen, new TelvarenLineSegment(tempx - borderHeight, thumbnailY + selectedIndicatorHeight + dy, tempx, thumbnailY + dy + selectedIndicatorHeight));
                }
              }
              else
              {
                pen = TelvarenPen.Get(TelvarenColors.LightGray, 2.0f, TelvarenDashStyle.Solid);
                // The 2-pixel pen is created for each paint. The x position reuses dy as the left
                // margin.
                surface.DrawRectangle(pen, new TelvarenRectangleF(dy + thumbnailIndex * _thumbnailWidth, thumbnailY + dy, _thumbnailIconWidth - 2, _thumbnailIconHeight - 2));
              }
            }
          }
        }
        else
        {
          // With no results, every slot shows an empty cell, whatever ShowEmptyFilmstrip is set
          // to.
          for (int thumbnailX = 0; thumbnailX < _numThumbnails; thumbnailX++)
          {
            // mark empty filmstrip background...
            // note this is used if the results are still null...
            surface.DrawImage(cellImage, new TelvarenRectangleF(thumbnailX * _thumbnailWidth, thumbnailY, _thumbnailWidth, _thumbnailHeight), cellImage.Bounds);
          }
        }
      }
      catch (Exception exception)
      {
        // Exceptions are logged and swallowed, so a failed paint leaves a partly drawn strip
        // instead of stopping the message loop.
        TelvarenTrace.LogCriticalException("DrawThumbnails", exception);
      }
    }

    /// <summary>
    /// Checks the given point to determine if it was over a thumbnail image.
    /// </summary>
    /// <param name="location">The point, in client coordinates.</param>
    /// <returns>Index of the currently visible thumbnail. </returns>
    /// <remarks>
    /// This method returns the index of the thumbnail visible in the filmstrip at the current time. 
    /// It does NOT return the index of the result (or frame or bundy element).
    /// </remarks>
    private int CheckForThumbnailClick(Point location)
    {
      // note: thumbnails are not scaled...wip only...
       for (int thumbnailIndex = 0; thumbnailIndex < _numThumbnails; thumbnailIndex++)
       {
        // Only the top band of _thumbnailHeight counts as a hit. Points past the last slot, or
        // below the band, return -1.
        TelvarenRectangleF bounds = new TelvarenRectangleF(thumbnailIndex * _thumbnailWidth, 0, _thumbnailWidth, _thumbnailHeight);

        if (bounds.Contains(location.X, location.Y))
          return thumbnailIndex; // this is index into actual list of displayed thumbnails, not the index to the data
       }
       
      // no clicks or collisions
      return -1;
    }

    /// <summary>
    /// Returns true iff more results are available than are currently displayed in the filmstrip.
    /// </summary>
    /// <returns>True iff new thumbnails are needed in the filmstrip.</returns>
    /// <remarks>
    /// This method checks to see if the index of the currently selected result is outside of the 
    /// set of results of which thumbnails are currently displayed in the filmstrip.  If so, the 
    /// client should supply new and/or updated thumbnails to the filmstirp.
    /// </remarks>
    public bool AreNewThumbnailsNeeded()
    {
      // With no results, new thumbnails are always reported as needed.
      if (ResultsStatus == null)
        return true;

      bool outside = false;

      // empty list of results is allowed (filmstrip will automatically render empty slots).
      if (_selectedIndex != -1)
      {
        // With no selection the answer is false, even if the visible window is stale.
        if (_selectedIndex < _firstThumbnailIndex)
        {
          outside = true;
        }
        else if (_selectedIndex >= (_firstThumbnailIndex + _numThumbnails))
        {
          outside = true;
        }
      }

      return outside;
    }

    /// <summary>
    /// This method keeps the selected index in bounds.
    /// </summary>
    /// <remarks>
    /// It does all house-cleaning required to keep the SelectedIndex value legal.  It also does any required 
    /// scrolling; when FirstThumbnailIndex changes, new thumbnail images are requested from the container.
    /// </remarks>
    private void BoundsCheckIndices()
    {
      // This routine does nothing while ResultsStatus is null, so a selection set then is not
      // clamped.
      if (ResultsStatus != null)
      {
        // record the first thumbnail index as a change in it will trigger an asynchronous
        // request from the callback to the parent for more thumbnail images...
        int originalIndex = _firstThumbnailIndex;
      
        // An empty result list forces the selection off.
        if (ResultsStatus.Length == 0)
          _selectedIndex = -1;

        // these are ultimatly assigned to _selectedIndex if results are nonexistent or empty...
        int resultsCount = ResultsStatus.Length;

        // empty list of results is allowed (filmstrip will automatically render empty slots).
        if (_selectedIndex != -1)
        {
          // Scrolling is minimal: the window moves just far enough to show the selection. For
          // example, with first = 0 and 5 slots, selecting 7 gives first = 7 - 5 + 1 = 3.
          if (_selectedIndex < _firstThumbnailIndex)
          {
            _firstThumbnailIndex = _selectedIndex;
          }
          else if (_selectedIndex >= (_firstThumbnailIndex + _numThumbnails))
          {
            _firstThumbnailIndex = _selectedIndex - _numThumbnails + 1;
          }
          int lastThumbnailIndex = _firstThumbnailIndex + _numThumbnails - 1;
          // If the window runs past the last result, it is pulled back but never below 0. For
          // example, first = 4 with 5 slots and 6 results gives last = 8, so first drops by 3 to
          // 1.
          if ((_firstThumbnailIndex > 0) && (lastThumbnailIndex >= resultsCount))
          {
            TelvarenTrace.TraceWarning("WARNING: Need to adjust _firstThumbnailIndex");
            _firstThumbnailIndex -= Math.Max(0, lastThumbnailIndex - resultsCount + 1);
            if (_firstThumbnailIndex < 0)
              _firstThumbnailIndex = 0;
          }
        }
        else
        {
          if (ThumbnailImages == null)
            _selectedIndex = -1;

          // clear scroll
          _firstThumbnailIndex = 0;
        }

        // check scroll state
        if (originalIndex != _firstThumbnailIndex && _showThumbnailImages && RequestThumbnailImages != null)
          RequestThumbnailImages();
      }
    }

    /// <summary>
    /// Converts a thumbnail index to an index into the results array.
    /// </summary>
    /// <param name="thumbnailIndex">Index of a visible thumbnail image.</param>
    /// <returns>Index into the results list.</returns>
    /// <remarks>
    /// When you're talking to the filmstrip control about a specific result (or frame or bundle element), it's 
    /// important to remember that you cannot use the index into the filmstrip (0..MaxThumbnails-1) to specify 
    /// that result.  Use this method to translate from thumbnail (0..MaxThumbnails-1) to results index 
    /// (0..ResultsCount-1).
    /// </remarks>
    private int ThumbnailIndexToResultsIndex(int thumbnailIndex)
    {
      // -1 passes straight through, so a missed click maps to "no selection".
      if (thumbnailIndex == -1)
        return -1;

      // The window is checked first, so the mapping uses the scrolled _firstThumbnailIndex. This
      // call can fire RequestThumbnailImages.
      BoundsCheckIndices();

      // For example, with first = 3, slot 2 maps to result 5. A result past the end gives -1.
      int resultsIndex = _firstThumbnailIndex + thumbnailIndex;
      if (resultsIndex < 0 || resultsIndex >= ResultsStatus.Length)
        return -1;

      return resultsIndex;
    }

    /// <summary>
    /// This method is used to safely set the selected index to the desired value.
    /// </summary>
    /// <param name="value">The new value to set the index to.</param>
    /// <remarks>
    /// It is necessary to use this method to ensure that the internal state of the filmstrip control remains valid.  
    /// This method takes care of updating the filmstrip position, index value and send notification to the parent. 
    /// </remarks>
    private void SafeSetResultsIndex(int value)
    {
      // Unlike the SelectedIndex setter, this always raises SelectedIndexChanged, even when the
      // value did not change, and it passes null event args.
      _selectedIndex = value;
      BoundsCheckIndices();
      if (SelectedIndexChanged != null) 
        SelectedIndexChanged(this, null);
    }

    /// <summary>
    /// Called when a thumbnail is left-clicked.
    /// </summary>
    /// <param name="thumbnailIndex">The index of the thumbnail that was left-clicked.</param>
    /// <remarks>
    /// When invoked, the filmstrip's selected index will be changed to point to the visible thumbnail's result 
    /// and a selected index changed event is fired.
    /// </remarks>
    public void ClickThumbnail(int thumbnailIndex)
    {
      // A click on an empty trailing cell clears the selection.
      SafeSetResultsIndex(ThumbnailIndexToResultsIndex(thumbnailIndex)); // Note: resultsIndex can be -1 here if the last cell is empty!
      Invalidate();
    }

    /// <summary>
    /// Called when a summary cell is left-clicked.
    /// </summary>
    /// <param name="summaryIndex">The index of the summary cell that was clicked.</param>
    /// <remarks>
    /// Clicking on a summary causes the results list index of this filmstrip to be set to that 
    /// summary cell's index and the filmstrip to be repainted.
    /// </remarks>
    public void ClickSummary(int summaryIndex)
    {
      // Values from -1 (clear) to Length-1 are accepted; others are ignored but still cause a
      // repaint.
      if (summaryIndex >= -1 && summaryIndex < ResultsStatus.Length)
        SafeSetResultsIndex(summaryIndex);
      Invalidate();
    }

    /// <summary>
    /// The index into the results list of the currently selected thumbnail.
    /// </summary>
    /// <remarks>
    /// Setting the selected index scrolls the filmstrip if needed, notifies the container and repaints the control.
    /// </remarks>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public int SelectedIndex
    {
      get
      {
        return _selectedIndex;
      }
      set
      {
        // Values below -1 are ignored. No upper bound is checked here; BoundsCheckIndices scrolls
        // toward the value instead.
        if (value < -1)
          return;

        // With no results, the selection is forced to -1 without raising the event or repainting.
        if (ResultsStatus == null)
        {
          _selectedIndex = -1;
          return;
        }

        if (_selectedIndex != value)
        {
          _selectedIndex = value;   // set value

          // This must run before the event, so handlers see the scrolled FirstThumbnailIndex.
          BoundsCheckIndices();   // accommodate new value: see if scrolling needed, etc.

          if (SelectedIndexChanged != null)
            SelectedIndexChanged(this, null);

          Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets the number of actual displayable thumbnails in the filmstrip.
    /// </summary>
    /// <remarks>
    /// This property returns the number of actual thumbnails the filmstrip is displaying, which is the 
    /// lesser of the MaxThumbnailsDisplayed property and the number of results.
    /// </remarks>
    [Browsable(false)]
    public int ThumbnailsDisplayed
    {
      get
      {
        if (ResultsStatus != null)
          return Math.Min(ResultsStatus.Length, _numThumbnails);
        else
          return 0;
      }
    }

    /// <summary>
    /// Gets the maximum number of thumbnail that can appear in the filmstrip.
    /// </summary>
    /// <remarks>
    /// This property returns the maximum number of thumbnail that can appear at once in the filmstrip.  
    /// This number depends on the size of the control. The custom application must be prepared to 
    /// supply this many thumbnails to the filmstrip at a time (if this many are acutally needed). 
    /// </remarks>
    [Browsable(false)]
    public int MaxThumbnailsDisplayed
    {
      get
      {
        return _numThumbnails;
      }
    }

    /// <summary>
    /// Gets or sets the index of the first thumbnail to display in the filmstrip.
    /// </summary>
    /// <remarks>
    /// This property is used to set the start of the thumbnails to display in the filmstrip.  
    /// Thumbnails are displayed from FirstThumbnailIndex to 
    /// FirstThumbnailIndex+ThumbnailsDisplayed-1 
    /// (which is <= FirstThumbnailIndex+MaxThumbnailsDisplayed-1). 
    /// The value of this property must be in the range of 0 to ResultsCount-1.
    /// </remarks>
    [Browsable(false)]
    public int FirstThumbnailIndex
    {
      get
      {
        return _firstThumbnailIndex;
      }
      set
      {
        // No range check or repaint happens here. The owner is expected to respond to
        // RequestThumbnailImages and invalidate.
        if (_firstThumbnailIndex != value)
        {
          _firstThumbnailIndex = value;

          if (_showThumbnailImages && RequestThumbnailImages != null)
            RequestThumbnailImages();
        }
      }
    }

    /// <summary>
    /// Gets the array of thumbnail images being displayed.
    /// </summary>
    /// <remarks>
    /// This property returns an array of 'ThumbnailsDisplayed' images, one for each thumbnail 
    /// that can currently be displayed.  The controlling application is responsible for 
    /// allocating and filling this array with valid images.
    /// </remarks>
    public ITelvarenImage[] ThumbnailImages
    {
      get
      {
        return _thumbnailImages;
      }
      set
      {
        // The array is kept by reference. Slot i is drawn at visible position i.
        _thumbnailImages = value;
      }
    }

    /// <summary>
    /// Gets or sets the array of results being displayed.
    /// </summary>
    /// <remarks>
    /// This property returns an array of 'ThumbnailsDisplayed' results, which contain the 
    /// overall pass/fail status of specific result.  The controlling application is responsible 
    /// for allocating and filling this array with valid results.
    /// </remarks>
    public ITelvarenTaskResult[] ResultsStatus
    {
      get
      {
        return _resultsStatus;
      }
      set
      {
        // Setting the results does not re-check the indices or repaint. The caller must do that,
        // for example through SelectedIndex or Invalidate.
        if (_resultsStatus != value)
        {
          _resultsStatus = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the index used to shift the brush colors.
    /// </summary>
    /// <remarks>
    /// This property is used to shade the icons in the filmstriop depending on the shade index value.  This 
    /// shading can be used to seem to make the filmstrip scroll, by incrementing the index on every frame.
    /// </remarks>
    [Browsable(false)]
    public int ShadeIndex
    {
      get
      {
        return _shadeIndex;
      }
      set
      {
        // No repaint is triggered, so the owner invalidates after stepping this to animate the
        // shading.
        _shadeIndex = value;
      }
    }

    /// <summary>
    /// Gets or sets the style of the pass/fail color indicator.
    /// </summary>
    public TelvarenStatusLevelStyle StatusLevelStyle
    {
      get
      {
        return _statusStyle;
      }
      set
      {
        if (_statusStyle != value)
        {
          _statusStyle = value;
          Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets or sets a flag indicating whether the image to go in each thumbnail is specified, or a 
    /// default colored rectangle is to be shown.
    /// </summary>
    public bool ShowThumbnailImages
    {
      get
      {
        return _showThumbnailImages;
      }
      set
      {
        _showThumbnailImages = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Gets or sets a flag indicating whether the filmstrip is to show an empty indicators in the spot where 
    /// a thumbnail image is to be displayed.
    /// </summary>
    public bool ShowEmptyFilmstrip
    {
      get
      {
        return _showEmptyFilmstrip;
      }
      set
      {
        _showEmptyFilmstrip = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Gets or sets the 'color' of thumbnails that have passed.
    /// </summary>
    /// <remarks>
    /// When a result is a pass, it can be color coded as "pass," and the color from this property is used.
    /// </remarks>
    public Color PassColor
    {
      get
      {
        return _passColor;
      }
      set
      {
        if (_passColor != value)
        {
          // Nulling the array makes the next CreateBrushes rebuild it with the new color.
          _telvarenPassBrushes = null;
          _passColor = value;
          Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets or sets the 'color' of thumbnails that have failed.
    /// </summary>
    public Color RejectColor
    {
      get
      {
        return _rejectColor;
      }
      set
      {
        if (_rejectColor != value)
        {
          _telvarenRejectBrushes = null;
          _rejectColor = value;
          Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets or sets the 'color' of thumbnails that have warned.
    /// </summary>
    public Color WarnColor
    {
      get
      {
        return _warnColor;
      }
      set
      {
        if (_warnColor != value)
        {
          _telvarenWarnBrushes = null;
          _warnColor = value;
          Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets or sets the 'color' of thumbnails that don't have one, yet.
    /// </summary>
    public Color NoStatusColor
    {
      get
      {
        return _noneColor;
      }
      set
      {
        if (_noneColor != value)
        {
          _telvarenNoneBrushes = null;
          _noneColor = value;
          Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets or sets the thumbnail scale, which is the size of each thumbnail image contained.
    /// </summary>
    /// <remarks>
    /// Valid values are: 0.25, 0.5, 1.0, 2.0, and 4.0. Default value is 1.0. Other values are 
    /// rounded to the nearest valid value.  This causes the thumbnail, image and icon sizes 
    /// to be updated and the control height to be adjusted.
    /// </remarks>
    [Browsable(false)]
    public float ThumbnailScale
    {
      get
      {
        return _thumbnailScale;
      }
      set
      {
        // Values snap to the nearest of 0.25, 0.5, 1, 2 and 4, with ties going to the larger
        // value. For example, 0.7 becomes 0.5, 0.75 becomes 1.0, and 3.0 becomes 4.0.
        float newValue = value;
        if (newValue < 0.25f)
          newValue = 0.25f;
        else if (newValue >= 4.0f)
          newValue = 4.0f;
        else if (newValue >= 0.25 && newValue < 0.5)
        {
          if (newValue - 0.25 < 0.5 - newValue)
            newValue = 0.25f;
          else
            newValue = 0.5f;
        }
        else if (newValue >= 0.5 && newValue < 1.0)
        {
          if (newValue - 0.5 < 1.0 - newValue)
            newValue = 0.5f;
          else
            newValue = 1.0f;
        }
        else if (newValue >= 1.0 && newValue < 2.0)
        {
          if (newValue - 1.0 < 2.0 - newValue)
            newValue = 1.0f;
          else
            newValue = 2.0f;
        }
        else if (newValue >= 2.0 && newValue < 4.0)
        {
          if (newValue - 2.0 < 4.0 - newValue)
            newValue = 2.0f;
          else
            newValue = 4.0f;
        }

        if (_thumbnailScale != newValue)
        {
          _thumbnailScale = newValue;
          UpdateThumbnailSizes();
          // Changing Height makes Windows Forms raise a resize when the height differs. OnResize
          // then recomputes the slot count from the new _thumbnailWidth.
          Height = _thumbnailHeight;
        }
      }
    }

    /// <summary>
    /// Determines if the wip is overflowing in regard to streamng images.
    /// </summary>
    /// <param name="width">width of panel...pass in since used during paint (when Width wouldn't be updated...)</param>
    /// <returns>true if total thumbnails wider than panel size...thumbnails not straming along width provided are hidden...</returns>
    /// <remarks>
    /// At least one thumbnail is always assumed to fit into the given width.
    /// </remarks>
    public bool NeedSummary(int width)
    {
      int resultsLength = 0;   // assume no results
      // This local hides the field, so the check never changes the control's own slot count.
      int _numThumbnails = 0;

      if (ResultsStatus != null)
        resultsLength = ResultsStatus.Length;

      //calculate thumbnail width from image data...
      _numThumbnails = Math.Max(1, width / _thumbnailWidth);    // an int so this truncates! make sure at least 1 long

      return (resultsLength > _numThumbnails);
    }

    /// <summary>
    /// Handles the OnClicked operation for the control.
    /// </summary>
    /// <param name="e">The event data.</param>
    protected override void InternalClick(EventArgs e)
    {
      int thumbnailIndex = -1; // was resultsIndex

      // can't get click on empty filmstrip...
      if (ResultsStatus != null && ResultsStatus.Length != 0)
      {
        if (_lastMouseButton == MouseButtons.Left)
        {
          // map location to thumbnail, and select that thumbnail
          // Note that the thumbnail index is not a valid index to the results list or buffer!
          // resultsIndex here is the index to the thumbnail image itself...not the results (which are the contents of the well)
          thumbnailIndex = CheckForThumbnailClick(_lastMouseDownLocation);  

          // use it...
          ClickThumbnail(thumbnailIndex);

          // take control focus
          Focus();
        }
      }

      base.InternalClick(e);
    }

    /// <summary>
    /// Raises the MouseDown event.
    /// </summary>
    /// <param name="e">The mouse event data.</param>
    protected override void InternalMouseDown(MouseEventArgs e)
    {
      // These are recorded for InternalClick, which runs after the mouse down.
      _lastMouseButton = e.Button;
      _lastMouseDownLocation = new Point(e.X, e.Y);

      base.InternalMouseDown(e);
    }

    /// <summary>
    /// This message marks the start of a paint operation.
    /// </summary>
    /// <param name="surface">The drawing surface in which the control needs to be painted.</param>
    protected override void OnPaint(ITelvarenSurface surface)
    {
      // recreate if needed
      if (_telvarenPassBrushes == null || _telvarenRejectBrushes == null || _telvarenWarnBrushes == null || _telvarenNoneBrushes == null)
        CreateBrushes();

      // paint base again to clear 
      base.OnPaint(surface);
      // Thumbnails are drawn after the base paint, so they sit on top of the cleared background.
      DrawThumbnails(surface);
    }

    /// <summary>
    /// This handler is called after the control is resized.
    /// </summary>
    /// <param name="e">The event data.</param>
    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      LayoutControl();
    }

    /// <summary>
    /// Calculates the number of thumbnails based on the current size of the control.
    /// </summary>
    private void LayoutControl()
    {
      // Get the result status count
      int resultsLength = 0;
      int thumbnailCount = 0;
      if (ResultsStatus != null)
        resultsLength = ResultsStatus.Length;

      // Get the thumbnail image count
      if (ThumbnailImages != null)
        thumbnailCount = ThumbnailImages.Length;

      // Get the maximum queue length
      int maxQueueSize = Math.Max(resultsLength, thumbnailCount);

      // Make sure there is at least one slot in the filmstrip
      maxQueueSize = Math.Max(1, maxQueueSize);
      
      LayoutControl(maxQueueSize);
    }

    /// <summary>
    /// Calculates the number of thumbnails based on the current size of the control.
    /// </summary>
    /// <param name="maxQueueSize">The maximum queue size.</param>
    private void LayoutControl(int maxQueueSize)
    {
      // resize here adjusts all values required to display filmstrip images and summary at new size...
      _numThumbnails = Math.Max(1, Width / _thumbnailWidth);    // we update filmstriping state here too (instead of in OnResize): an int so this truncates!

      _needSummary = maxQueueSize > _numThumbnails;

      // Re-checking the bounds keeps the selection visible after the slot count changes.
      BoundsCheckIndices();
    }

    /// <summary>
    /// This method is called to update the thumbnail sizes whenever the scale changes.
    /// </summary>
    private void UpdateThumbnailSizes()
    {
      // scale...
      _thumbnailWidth = (int)(_cthumbnailWidth * _thumbnailScale + 0.5f);
      _thumbnailHeight = (int)(_cthumbnailHeight * _thumbnailScale + 0.5f);
      _thumbnailImageWidth = (int)(_cthumbnailImageWidth * _thumbnailScale + 0.5f);
      _thumbnailImageHeight = (int)(_cthumbnailImageHeight * _thumbnailScale + 0.5f);
      _thumbnailIconWidth = (int)(_cthumbnailIconWidth * _thumbnailScale + 0.5f);
      _thumbnailIconHeight = (int)(_cthumbnailIconHeight * _thumbnailScale + 0.5f);

      // .5f is to force proper rounding up to next integer for intermediate numbers...

      // Make sure are all even number of pixels so they break evenly when drawing
      if (_thumbnailWidth % 2 != 0) _thumbnailWidth++;
      if (_thumbnailHeight % 2 != 0) _thumbnailHeight++;
      if (_thumbnailImageWidth % 2 != 0) _thumbnailImageWidth++;
      if (_thumbnailImageHeight % 2 != 0) _thumbnailImageHeight++;
      if (_thumbnailIconWidth % 2 != 0) _thumbnailIconWidth++;
      if (_thumbnailIconHeight % 2 != 0) _thumbnailIconHeight++;
    }

    /// <summary>
    /// This method calculates the scaled image width and height given a bounding box.
    /// </summary>
    /// <param name="bounds">The image's bounding box.</param>
    /// <returns>The bounding box of the scaled image.</returns>
    private TelvarenRectangle GetScaledImageBounds(TelvarenRectangle bounds)
    {
      // The result carries only a size; its position is left at the default.
      TelvarenRectangle scaledBounds = new TelvarenRectangle();

      float bitmap_width = _cthumbnailImageWidth;
      float bitmap_height = _cthumbnailImageHeight;

      float image_width = (float)bounds.SizeX;
      float image_height = (float)bounds.SizeY;

      // The fit is done against the unscaled 48x36 box, and only then multiplied by
      // _thumbnailScale.
      if ((image_width < bitmap_width && image_height < bitmap_height) || (image_width > bitmap_width && image_height > bitmap_height))
      {
        // if the image dimensions are both smaller or both greater then set the width to the smaller of the two ratios times the width of the image.
        bitmap_width = image_width * ((float)bitmap_height / image_height);

        // if we've made the width too big then set it to the width of the bitmap region and scale the ratio appropriately.
        if (bitmap_width > _cthumbnailImageWidth)
        {
          bitmap_width = (float)_cthumbnailImageWidth;
          bitmap_height = image_height * ((float)bitmap_width / image_width);
        }
      }
      else if (image_width >= bitmap_width && image_height < bitmap_height)
      {
        // if the image width is larger than the destination rectangle and the height is smaller, then reduce the image to fit the width and calculate the new height.
        bitmap_height = image_height * ((float)bitmap_width / image_width);
      }
      else if (image_height >= bitmap_height && image_width < bitmap_width)
      {
        // if the image height is larger than the destination rectangle and the width is smaller, then reduce the image to fit the height and calculate the new width.
        bitmap_width = image_width * ((float)bitmap_height / image_height);
      }
      else
      {
        // otherwise just use the image size.
        bitmap_width = image_width;
        bitmap_height = image_height;
      }

      // Calculate the scaled width and heigth
      scaledBounds.SizeX = (int)(bitmap_width * _thumbnailScale + 0.5f);
      scaledBounds.SizeY = (int)(bitmap_height * _thumbnailScale + 0.5f);

      // .5f is to force proper rounding up to next integer for intermediate numbers...

      // Make sure are all even number of pixels so they break evenly when drawing
      if (scaledBounds.SizeX % 2 != 0) scaledBounds.SizeX++;
      if (scaledBounds.SizeY % 2 != 0) scaledBounds.SizeY++;

      return scaledBounds;
    }

    /// <summary>
    /// Gets the brush for the thumbnail at the supplied offset into the filmstrip's array of thumbnails.
    /// </summary>
    /// <param name="i">A thumbnail index (0..maxThumbnailsDisplayed).</param>
    /// <returns>The proper brush for the cell (based on pass/reject and the value of _shadeIndex).</returns>
    /// <remarks>
    /// When a result is a pass, it can be color coded as "pass," and the color from this property is used.
    /// </remarks>
    private ITelvarenBrush GetBrushAtThumbnail(int i)
    {
      if (ResultsStatus != null)
      {
        // A slot with no result gets the black brush.
        int index = ThumbnailIndexToResultsIndex(i);    // index < 0 is ok for next check
        if (index != -1)
        {
          switch (ResultsStatus[index].StatusLevel)
          {
            // The shade offset is the result index plus ShadeIndex, so a result keeps its shade
            // while the strip scrolls.
            case TelvarenStatusLevel.Pass: return _telvarenPassBrushes[(index + _shadeIndex) % 12];
            case TelvarenStatusLevel.Fail: return _telvarenRejectBrushes[(index + _shadeIndex) % 12];
            case TelvarenStatusLevel.Warn: return _telvarenWarnBrushes[(index + _shadeIndex) % 12];
            default: 
              // None status...
              return _telvarenNoneBrushes[(index + _shadeIndex) % 12];
          }  
        }
      }
      return TelvarenBrushes.Black;
    }

    /// <summary>
    /// This method creates the brushes for the pass, reject, warned and none statuss.
    /// </summary>
    private void CreateBrushes()
    {
      // these are the TelvarenBaseToolResult colors...
      if (_telvarenPassBrushes == null)
      {
        // Each table runs from the base color up to shade 3 and then down to -3, forming a 12-step
        // repeating gradient that matches _shadeIndexToStatusIndex.
        _telvarenPassBrushes = new ITelvarenBrush[12];
        _telvarenPassBrushes[0] = TelvarenBrush.Get(GetShade(_passColor, 0));     // 0 
        _telvarenPassBrushes[1] = TelvarenBrush.Get(GetShade(_passColor, 1));     // 1
        _telvarenPassBrushes[2] = TelvarenBrush.Get(GetShade(_passColor, 2));     // 2
        _telvarenPassBrushes[3] = TelvarenBrush.Get(GetShade(_passColor, 3));     // 3
        _telvarenPassBrushes[4] = TelvarenBrush.Get(GetShade(_passColor, 2));     // 2
        _telvarenPassBrushes[5] = TelvarenBrush.Get(GetShade(_passColor, 1));     // 1
        _telvarenPassBrushes[6] = TelvarenBrush.Get(GetShade(_passColor, 0));     // 0
        _telvarenPassBrushes[7] = TelvarenBrush.Get(GetShade(_passColor, -1));    // -1
        _telvarenPassBrushes[8] = TelvarenBrush.Get(GetShade(_passColor, -2));    // -2
        _telvarenPassBrushes[9] = TelvarenBrush.Get(GetShade(_passColor, -3));    // -3
        _telvarenPassBrushes[10] = TelvarenBrush.Get(GetShade(_passColor, -2));   // -2
        _telvarenPassBrushes[11] = TelvarenBrush.Get(GetShade(_passColor, -1));   // -1
      }

      if (_telvarenRejectBrushes == null)
      {
        _telvarenRejectBrushes = new ITelvarenBrush[12];
        _telvarenRejectBrushes[0] = TelvarenBrush.Get(GetShade(_rejectColor, 0));
        _telvarenRejectBrushes[1] = TelvarenBrush.Get(GetShade(_rejectColor, 1));
        _telvarenRejectBrushes[2] = TelvarenBrush.Get(GetShade(_rejectColor, 2));
        _telvarenRejectBrushes[3] = TelvarenBrush.Get(GetShade(_rejectColor, 3));
        _telvarenRejectBrushes[4] = TelvarenBrush.Get(GetShade(_rejectColor, 2));
        _telvarenRejectBrushes[5] = TelvarenBrush.Get(GetShade(_rejectColor, 1));
        _telvarenRejectBrushes[6] = TelvarenBrush.Get(GetShade(_rejectColor, 0));
        _telvarenRejectBrushes[7] = TelvarenBrush.Get(GetShade(_rejectColor, -1));
        _telvarenRejectBrushes[8] = TelvarenBrush.Get(GetShade(_rejectColor, -2));
        _telvarenRejectBrushes[9] = TelvarenBrush.Get(GetShade(_rejectColor, -3));
        _telvarenRejectBrushes[10] = TelvarenBrush.Get(GetShade(_rejectColor, -2));
        _telvarenRejectBrushes[11] = TelvarenBrush.Get(GetShade(_rejectColor, -1));
      }

      if (_telvarenWarnBrushes == null)
      {
        _telvarenWarnBrushes = new ITelvarenBrush[12];
        _telvarenWarnBrushes[0] = TelvarenBrush.Get(GetShade(_warnColor, 0));
        _telvarenWarnBrushes[1] = TelvarenBrush.Get(GetShade(_warnColor, 1));
        _telvarenWarnBrushes[2] = TelvarenBrush.Get(GetShade(_warnColor, 2));
        _telvarenWarnBrushes[3] = TelvarenBrush.Get(GetShade(_warnColor, 3));
        _telvarenWarnBrushes[4] = TelvarenBrush.Get(GetShade(_warnColor, 2));
        _telvarenWarnBrushes[5] = TelvarenBrush.Get(GetShade(_warnColor, 1));
        _telvarenWarnBrushes[6] = TelvarenBrush.Get(GetShade(_warnColor, 0));
        _telvarenWarnBrushes[7] = TelvarenBrush.Get(GetShade(_warnColor, -1));
        _telvarenWarnBrushes[8] = TelvarenBrush.Get(GetShade(_warnColor, -2));
        _telvarenWarnBrushes[9] = TelvarenBrush.Get(GetShade(_warnColor, -3));
        _telvarenWarnBrushes[10] = TelvarenBrush.Get(GetShade(_warnColor, -2));
        _telvarenWarnBrushes[11] = TelvarenBrush.Get(GetShade(_warnColor, -1));
      }

      if (_telvarenNoneBrushes == null)
      {
        _telvarenNoneBrushes = new ITelvarenBrush[12];
        _telvarenNoneBrushes[0] = TelvarenBrush.Get(GetShade(_noneColor, 0));
        _telvarenNoneBrushes[1] = TelvarenBrush.Get(GetShade(_noneColor, 1));
        _telvarenNoneBrushes[2] = TelvarenBrush.Get(GetShade(_noneColor, 2));
        _telvarenNoneBrushes[3] = TelvarenBrush.Get(GetShade(_noneColor, 3));
        _telvarenNoneBrushes[4] = TelvarenBrush.Get(GetShade(_noneColor, 2));
        _telvarenNoneBrushes[5] = TelvarenBrush.Get(GetShade(_noneColor, 1));
        _telvarenNoneBrushes[6] = TelvarenBrush.Get(GetShade(_noneColor, 0));
        _telvarenNoneBrushes[7] = TelvarenBrush.Get(GetShade(_noneColor, -1));
        _telvarenNoneBrushes[8] = TelvarenBrush.Get(GetShade(_noneColor, -2));
        _telvarenNoneBrushes[9] = TelvarenBrush.Get(GetShade(_noneColor, -3));
        _telvarenNoneBrushes[10] = TelvarenBrush.Get(GetShade(_noneColor, -2));
        _telvarenNoneBrushes[11] = TelvarenBrush.Get(GetShade(_noneColor, -1));
      }
    }

    /// <summary>
    /// Returns the brush color representing the status of the thumbnail in the given slot.  
    /// </summary>
    /// <param name="slotIndex">A slot number considered during the delete operation.</param>
    /// <returns>The color of the brush representing the thumbnail.</returns>
    /// <remarks>
    /// When a result is a pass, it can be color coded as "pass," and the color from this property is used.
    /// </remarks>
    public ITelvarenBrush GetBrushAtSlot(int slotIndex)
    {
      int resultsLength = 0;   // assume no results

      if (ResultsStatus != null)
      {
        resultsLength = ResultsStatus.Length;
        if (slotIndex >= 0 && slotIndex < resultsLength)
        {
          switch (ResultsStatus[slotIndex].StatusLevel)
          {
            case TelvarenStatusLevel.Pass: return _telvarenPassBrushes[(slotIndex + _shadeIndex) % 12];
            case TelvarenStatusLevel.Fail: return _telvarenRejectBrushes[(slotIndex + _shadeIndex) % 12];
            case TelvarenStatusLevel.Warn: return _telvarenWarnBrushes[(slotIndex + _shadeIndex) % 12];
            default: return _telvarenNoneBrushes[(slotIndex + _shadeIndex) % 12];
          }
        }
      }

      // shouldn't get here
      return TelvarenBrushes.Gray;
    }

    #region Brush Shading Methodss

    /// <summary>
    /// This method converts a diplay color to a TelvarenColor object.
    /// </summary>
    /// <param name="color">The TelvarenColor to convert to a TelvarenColor.</param>
    /// <param name="shade">The number of shades to adjust the color.</param>
    /// <returns>The shadeded color.</returns>
    private static TelvarenColor GetShade(Color color, int shade)
    {
      float hue = GetHue(color);
      float saturation = GetSaturation(color);
      float brightness = GetBrightness(color);

      float step = 0.017f;
      // The floor of 3 * step = 0.051 keeps shade 3 from going below zero. For example, green
      // (0,128,0) has lightness 0.251, and shade 3 gives 0.2.
      if (3 * step > brightness)
        brightness = 3 * step;
      brightness -= shade * step;

      return FromHSB2(hue, saturation, brightness);
    }

    /// <summary>
    /// This method converts from the RGB values to HSB values.
    /// </summary>
    /// <param name="hue">The hue of the color.</param>
    /// <param name="saturation">The saturation of the color.</param>
    /// <param name="brightness">The brightness of the color.</param>
    /// <returns>A TelvarenColor will the RGB version of the value.</returns>
    private static TelvarenColor FromHSB2(float hue, float saturation, float brightness)
    {
      byte r = 0;
      byte g = 0;
      byte b = 0;
      if (brightness == 0)
      {
        r = (byte)0;
        g = (byte)0;
        b = (byte)0;
      }
      else if (saturation == 0)
      {
        r = (byte)(brightness * 255);
        g = (byte)(brightness * 255);
        b = (byte)(brightness * 255);
      }
      else
      {
        float t1;
        if (brightness <= 0.5f)
          t1 = brightness * (1 + saturation);
        else
          t1 = brightness + saturation - ((brightness) * (saturation));

        float t2 = 2 * brightness - t1;

        hue = hue / 360;
        // The three channels are offset by one third of the hue circle and wrapped into the range
        // 0 to 1 below.
        float[] t3 = { hue + 0.33333334f, hue, hue - 0.33333334f };
        float[] c = { 0f, 0f, 0f };

        for (int i = 0; i < 3; i++)
        {
          if (t3[i] < 0)
            t3[i]++;

          if (t3[i] > 1)
            t3[i]--;

          if (6 * t3[i] < 1)
            c[i] = t2 + (t1 - t2) * t3[i] * 6;
          else if (2 * t3[i] < 1)
            c[i] = t1;
          else if (3 * t3[i] < 2)
            c[i] = t2 + (t1 - t2) * ((2.0f / 3.0f) - t3[i]) * 6;
          else
            c[i] = t2;
        }

        // The casts truncate rather than round.
        r = (byte)(c[0] * 255);
        g = (byte)(c[1] * 255);
        b = (byte)(c[2] * 255);
      }
      return new TelvarenColor(r, g, b);
    }

    /// <summary>
    /// This method returns the hue for the given color.
    /// </summary>
    /// <param name="color">The color to analyze.</param>
    /// <returns>The hue value of the color.</returns>
    private static float GetHue(Color color)
    {
      // Gray colors return hue 0 early, which avoids dividing by a zero delta below.
      if (color.R == color.G && color.G == color.B)
        return 0;

      float red = (float)color.R / 255.0f;
      float green = (float)color.G / 255.0f;
      float blue = (float)color.B / 255.0f;

      float hue = 0.0f;
      float max = red;
      float min = red;

      if (green > max) max = green;
      if (blue > max) max = blue;
      if (green < min) min = green;
      if (blue < min) min = blue;

      float delta = max - min;

      if (red == max)
        hue = (green - blue) / delta;
      else if (green == max)
        hue = 2 + (blue - red) / delta;
      else if (blue == max)
        hue = 4 + (red - green) / delta;

      // This converts to degrees and wraps negatives. For example, pure red gives 0 and pure green
      // gives 120.
      hue = hue * 60;

      if (hue < 0) hue += 360;

      return hue;
    }

    /// <summary>
    /// This method returns the saturation for the given color.
    /// </summary>
    /// <param name="color">The color to analyze.</param>
    /// <returns>The saturation value of the color.</returns>
    private static float GetSaturation(Color color)
    {
      float red = (float)color.R / 255.0f;
      float green = (float)color.G / 255.0f;
      float blue = (float)color.B / 255.0f;

      float max = red;
      float min = red;

      if (green > max) max = green;
      if (blue > max) max = blue;
      if (green < min) min = green;
      if (blue < min) min = blue;

      // Equal channels mean no saturation, which also keeps the divisions below away from zero.
      if (max == min)
        return 0.0f;

      if ((max + min) / 2 <= 0.5)
        return (max - min) / (max + min);
      else
        return (max - min) / (2 - max - min);
    }

    /// <summary>
    /// This method returns the brightness for the given color.
    /// </summary>
    /// <param name="color">The color to analyze.</param>
    /// <returns>The brightness value of the color.</returns>
    private static float GetBrightness(Color color)
    {
      float red = (float)color.R / 255.0f;
      float green = (float)color.G / 255.0f;
      float blue = (float)color.B / 255.0f;

      float max = red;
      float min = red;

      if (green > max) max = green;
      if (blue > max) max = blue;
      if (green < min) min = green;
      if (blue < min) min = blue;

      // This is HSL lightness, the midpoint of max and min, not the HSB value.
      return (max + min) / 2;
    }

    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Only the designer container is disposed. The static cell images outlive the
        // control.
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenFilmstripControl));
      this.SuspendLayout();
      // 
      // TelvarenFilmstripControl
      // 
      this.Name = "TelvarenFilmstripControl";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);
    }
    #endregion
  }
}
