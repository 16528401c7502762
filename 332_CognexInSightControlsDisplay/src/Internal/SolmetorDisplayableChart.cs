using System;
using System.Collections.Generic;
using System.Drawing;

using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// A displayable chart
  /// </summary>
  public class SolmetorDisplayableChart : SolmetorDisplayableGraphic
  {
    #region MarkerType

    /// <summary>
    /// 1-byte flags to indicate a bit-field for types of markers.
    /// Combine to use more than one, but HI and VI should not both be combined.
    /// Markers that are only TypeLine and don't have text are nice separators or fences
    /// </summary>
    [Flags]
    public enum MarkerType
    {
      /// <summary>
      /// Just draws the text string for the marker
      /// </summary>
      TypeStringOnly = 0,

      /// <summary>
      /// Draws a tick mark at the normalized value
      /// </summary>
      TypeTick = 0x1,

      /// <summary>
      /// Draws a line at the specified marker
      /// </summary>
      TypeLine = 0x2,

      /// <summary>
      /// Calls Tick | Line
      /// </summary>
      TypeTickAndLine = TypeTick | TypeLine, // Tick and line

      /// <summary>
      /// Draws a diamond on the X axis at the marker's value (the one free bit below Horizontal)
      /// </summary>
      Diamond = 0x4,

      /// <summary>
      /// Calls TypeStringOnly | TypeHorizontal
      /// </summary>
      TypeHorizontal = 0x8, // Horizontal


      /// <summary>
      /// Calls TypeStringOnly | TypeVertical
      /// </summary>
      TypeVertical = 0x10, // Vertical
    };


    #endregion MarkerType

    #region Series

    /// <summary>
    /// A data item to chart
    /// </summary>
    public class Series
    {
      /// <summary>
      /// The minimum Y value in the data (charted range), calculated from graphic.
      /// </summary>
      protected int mMinY;

      /// <summary>
      /// The maximum Y value in the data (charted range), calculated from graphic.
      /// </summary>
      protected int mMaxY;

      /// <summary>
      /// making Y Axis range automatic
      /// </summary>
      protected bool mAutoRangeY = true;

      /// <summary>
      /// The chart data to graph, the y values.  The x values are implicitly 0, 1, 2, 3, ....  This array
      /// may not be modified once it is created.
      /// </summary>
      protected int[] mChartData;

      /// <summary>
      /// The graphic itself
      /// </summary>
      private readonly SolmetorGraphic mGraphic;

      /// <summary>
      /// True if this series is highlighted
      /// </summary>
      private bool mHighlight;

      /// <summary>
      /// Marker collection
      /// </summary>
      private readonly List<Marker> mMarkers = new List<Marker>();

      /// <summary>
      /// Create a series from a histogram graphic
      /// </summary>
      /// <param name="hist">Histogram graphic deriving from <see cref="SolmetorGraphicHistogram"/></param>
      public Series(SolmetorGraphicHistogram hist)
      {
        // Capture info from the graphic such as data
        mChartData = hist.GetHistogram();
        mGraphic = hist;

        // Add markers.  First slightly offset if colored to identify the chart.
        int yOffset = 0;

        // Move the marker a little based on its color, to make them aligned with each orientation
        // of trigger
        float hue = ((SolmetorGraphic)hist).Color.GetHue();
        // Only an exact hue match moves the labels. Red text is shifted up 10 and blue text down
        // 10, so the labels of overlapping series do not sit on top of each other. Any other hue
        // keeps an offset of 0.
        if (hue == Color.Red.GetHue()) yOffset = -10;
        else if (hue == Color.Blue.GetHue()) yOffset = 10;

        // Add left hand and right hand ticks
        AddAxisMarkers(yOffset);

        // Add threshold marker
        if (hist.Threshold > 0)
        {
          Marker mark = AddMarker(
            hist.Threshold,
            SolmetorCellNumberFormatter.CurrentCulture.Format(hist.Threshold),
            SolmetorDisplayableChart.sBorderColor,
            System.Drawing.Color.Empty,
            MarkerType.TypeTick | MarkerType.TypeLine | MarkerType.TypeVertical);
          // The threshold label is placed 10 pixels further down than the axis labels of the same
          // series.
          mark.TextYOffset = yOffset + 10;

          // Place the label on the side away from the threshold
          int x = hist.Threshold > 50 ? 32 : 192;
          AddMarker(x, InSightDisplay.HistogramChartGreyValueLabel, Color.Empty, Color.Empty, MarkerType.TypeVertical);
        }
      }

      /// <summary>
      /// Create a series from a edge profile graphic
      /// </summary>
      /// <param name="edgePro">Edge Profile graphic deriving from <see cref="SolmetorGraphicEdgeProfile"/></param>
      public Series(SolmetorGraphicEdgeProfile edgePro)
      {
        // Capture info from the object such as data
        mGraphic = edgePro;

        // This must run before AddAxisMarkers. It turns auto-ranging off, so the axis markers use
        // -100 and 100 instead of a range computed from the data.
        SetYRange(-100, 100);      //setting initial Y Axis range
        mChartData = edgePro.GetEdgeValues();

        // For marker text
        AddAxisMarkers(0);

        // Threshold markers
        AddThresholdMarker(edgePro.NegativeThreshold);
        AddThresholdMarker(edgePro.PositiveThreshold);
        // The 0 threshold marks the middle of the -100..100 range.
        AddThresholdMarker(0);
        // The score caption is placed on the Y scale at 75 or 25, whichever is away from the
        // positive threshold line.
        AddMarker(edgePro.PositiveThreshold < 60 ? 75 : 25, InSightDisplay.EdgeProChartScoreLabel, Color.Empty, Color.Empty, MarkerType.TypeHorizontal);
        // The offset caption is centred under the X axis, at half the number of edge values.
        AddMarker(edgePro.NumEdgeValues / 2, InSightDisplay.EdgeProChartOffsetLabel, Color.Empty, Color.Empty, MarkerType.TypeVertical);
      }

      /// <summary>
      /// The minimum y value in all the chart data
      /// </summary>
      public int MinY
      {
        get { return mMinY; }
      }

      /// <summary>
      /// The maximum y value in all the chart data
      /// </summary>
      public int MaxY
      {
        get { return mMaxY; }
      }

      /// <summary>
      /// Arrays are always 0-based
      /// </summary>
      public int MinX
      {
        get { return 0; }
      }

      /// <summary>
      /// Maximum x value is the number of elements in the array
      /// </summary>
      public int MaxX
      {
        // The count of points is used as the exclusive upper X limit, so an empty array gives 0.
        // The marker drawing code then skips that series.
        get { return mChartData.Length; }
      }

      /// <summary>
      /// The graphic, can be used to recompute data
      /// </summary>
      public SolmetorGraphic Graphic
      {
        get { return mGraphic; }
      }

      /// <summary>
      /// True if highlighted
      /// </summary>
      public bool Highlight
      {
        get { return mHighlight; }
        set { mHighlight = value; }
      }

      /// <summary>
      /// The color to paint
      /// </summary>
      public Color Color
      {
        get
        {
          // Compute a color
          Color retVal = mGraphic.Color;
          // Highlighting swaps the pure green, red and blue hues for fixed stronger shades. Any
          // other hue uses the graphic's HighlightColor. A colour only needs the same hue to
          // match, not the same value.
          if (mHighlight)
          {
            // We have a limited set of colors that Spy Chart data can come in.  Use hue 
            // to determine some of them
            float hue = mGraphic.Color.GetHue();
            if (hue == Color.Green.GetHue())
            {
              retVal = Color.FromArgb(0, 192, 0);
            }
            else if (hue == Color.Red.GetHue())
            {
              retVal = Color.FromArgb(208, 0, 0);
            }
            else if (hue == Color.Blue.GetHue())
            {
              retVal = Color.FromArgb(0, 0, 208);
            }
            else
            {
              retVal = mGraphic.HighlightColor;
            }
          }
          return retVal;
        }
      }

      /// <summary>
      /// Draw a series on a context
      /// </summary>
      /// <param name="buffer">The image buffer to paint</param>
      /// <param name="context">The display context that the results were obtained from</param>
      /// <param name="bounds">Where to paint</param>
      public void DrawSeries(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Rectangle bounds)
      {
        // Draw data
        int len = mChartData.Length;
        if (len > 0)
        {
          // The range is settled before any scale is derived from it.
          CalculateMinMaxY();

          int yBounds = bounds.Y + bounds.Height;
          // There are len-1 segments across the width. For example, 256 points over 510 pixels
          // gives 2 pixels per segment.
          double xScale = bounds.Width / (double)(len - 1);
          double yScale = bounds.Height / (double)(mMaxY - mMinY);
          int yOld = yBounds - SolmetorDisplayableChart.NormalizeValue(mChartData[0], mMinY, mMaxY, yScale);
          int yNew;
          double xOld = bounds.X;

          // Each point is joined to the previous one. X is carried as a double so the rounding
          // error does not build up across the series.
          for (int index = 1; index < len; index++)
          {
            yNew = yBounds - SolmetorDisplayableChart.NormalizeValue(mChartData[index], mMinY, mMaxY, yScale);
            buffer.DrawLine(Color, (int)xOld, yOld, (int)(xOld + xScale), yNew);
            yOld = yNew;
            xOld += xScale;
          }
        }
      }

      #region Markers

      /// <summary>
      /// Get the markers of this chart
      /// </summary>
      public Marker[] GetMarkers()
      {
        return mMarkers.ToArray();
      }

      /// <summary>
      /// Add a marker to this chart
      /// </summary>
      /// <returns>Returns the marker object that was just added, allowing users to set values on it</returns>
      public Marker AddMarker(int val, string text, Color tickColor, Color lineColor, MarkerType type)
      {
        // The marker is kept by reference, so callers can change it after it has been added and
        // the change shows up in later paints.
        Marker retVal = new Marker(val, text, tickColor, lineColor, type);
        mMarkers.Add(retVal);
        return retVal;
      }

      /// <summary>
      /// Add the min, max, and middle tick marks on the axes.
      /// </summary>
      /// <param name="yOffset">The Y value to add to the text on these ticks, so you
      /// can align the left, right, and middle values</param>
      protected void AddAxisMarkers(int yOffset)
      {
        // The axis markers copy MinY and MaxY at this moment. If the range changes later, these
        // markers do not move with it.
        CalculateMinMaxY();      //Y Markers may have changed

        Marker mark = AddMarker(
            mMinY,
          SolmetorCellNumberFormatter.CurrentCulture.Format(mMinY),
          SolmetorDisplayableChart.sBorderColor,
          Color.Empty,
          MarkerType.TypeTick | MarkerType.TypeHorizontal);
        mark.TextYOffset = yOffset;
        mark = AddMarker(
            mMaxY,
          SolmetorCellNumberFormatter.CurrentCulture.Format(mMaxY),
          SolmetorDisplayableChart.sBorderColor,
          Color.Empty,
          MarkerType.TypeTick | MarkerType.TypeHorizontal);
        mark.TextYOffset = yOffset;
        mark = AddMarker(
            0,
          SolmetorCellNumberFormatter.CurrentCulture.Format(0),
          SolmetorDisplayableChart.sBorderColor,
          Color.Empty,
          MarkerType.TypeTick | MarkerType.TypeVertical);
        // The marker sits at Length so its tick falls on the right border, which is where MaxX
        // places it. Its label shows Length-1, the last index actually charted.
        mark = AddMarker(
            mChartData.Length,
          SolmetorCellNumberFormatter.CurrentCulture.Format(mChartData.Length - 1),
          SolmetorDisplayableChart.sBorderColor,
          Color.Empty,
          MarkerType.TypeTick | MarkerType.TypeVertical);

      }

      /// <summary>
      /// add a line to indicate threshold arriving.
      /// </summary>
      /// <param name="y">The location of the marker, scored from -100 to 100
      /// 1 to 50 maps to -100 to 0, 51 to 100 maps to 0 to 100
      /// 0 and 50 both map to the middle
      /// </param>
      private void AddThresholdMarker(int y)
      {
        AddMarker(
            y,
          SolmetorCellNumberFormatter.CurrentCulture.Format(y),
          SolmetorDisplayableChart.sBorderColor,
          Color.Green,
          MarkerType.TypeLine | MarkerType.TypeHorizontal);
      }

      /// <summary>
      /// Remove all markers
      /// </summary>
      protected void RemoveAllMarkers()
      {
        mMarkers.Clear();
      }

      /// <summary>
      /// Remove a marker from the collection
      /// </summary>
      /// <param name="m"></param>
      public void RemoveMarker(Marker m)
      {
        mMarkers.Remove(m);
      }

      /// <summary>
      /// accepts minY and maxY (the Ranges of the Y-axis) and Sets the adds the Y Axis Markers at respective positions
      /// </summary>
      protected void SetYRange(int minY, int maxY)
      {
        mAutoRangeY = false;
        mMinY = minY;
        mMaxY = maxY;
      }

      #endregion

      /// <summary>
      /// Find the min and max y values in the chart data.  May compute max value
      /// from scratch each time, we may need to save these values somewhere so they
      /// are not changed afterwards.
      /// </summary>
      private void CalculateMinMaxY()
      {
        // Updates min/max Y based on the possibly new values in mChartData
        if (mAutoRangeY && mMinY == 0 && mMaxY == 0 && mChartData != null)
        {
          for (int i = 0; i < mChartData.Length; i++)
          {
            if (mChartData[i] > mMaxY) mMaxY = mChartData[i];
          }
          ++mMaxY; // Add 1 since this will represent count, not index
        }
      }
    }

    #endregion Series

    #region Marker
    /// <summary>
    /// Represents a line plotted from 0 to 100, may be horizontal or vertical,
    /// may have a line drawn at its intersection point, and may have any text
    /// written at its intersection point.
    ///
    /// This is used to overlay information such as user preferences or tips
    /// onto the standard chart areas.
    /// </summary>
    public class Marker
    {
      /// <summary>
      /// Create a new marker
      /// </summary>
      /// <param name="val">Value in range of the chart's datapoints</param>
      /// <param name="text">Text, may be empty string or null</param>
      /// <param name="tickColor">Color of the ticks</param>
      /// <param name="lineColor">Color of the lines</param>
      /// <param name="type">Type of this marker</param>
      public Marker(int val, string text, Color tickColor, Color lineColor, MarkerType type)
      {
        mType = type;
        mValue = val;
        mText = text;
        mLineColor = lineColor;
        mTickColor = tickColor;
      }

      /// <summary>
      /// Value of where the marker is at
      /// </summary>
      public int Value
      {
        get { return mValue; }
        set { mValue = value; }
      }

      /// <summary>
      /// Offset for drawing the text relative to the chart area, can be convenient if
      /// you want to offset this text from other marker's text
      /// </summary>
      public int TextYOffset
      {
        get { return mTextYOffset; }
        set { mTextYOffset = value; }
      }

      /// <summary>
      /// Text to draw at intersection with the chart, may be empty or null
      /// </summary>
      public string Text
      {
        get { return mText; }
        set { mText = value; }
      }

      /// <summary>
      /// Type of marker
      /// </summary>
      public MarkerType Type
      {
        get { return mType; }
        set { mType = value; }
      }

      /// <summary>
      /// Color for tickmark, empty means that the series color will be used
      /// </summary>
      public Color TickColor
      {
        get { return mTickColor; }
        set { mTickColor = value; }
      }

      /// <summary>
      /// Color for line, empty means that the series color will be used
      /// </summary>
      public Color LineColor
      {
        get { return mLineColor; }
        set { mLineColor = value; }
      }

      /// <summary>
      /// One of the marker classifications
      /// </summary>
      public bool IsType(MarkerType type)
      {
        // This is true if any of the given bits is set. Passing TypeStringOnly (0) therefore never
        // matches.
        return (mType & type) != 0;
      }

      #region Backing Variables - DO NOT USE BACKING VARIABLES DIRECTLY!

      /// <summary>
      /// The type of this marker, see <see cref="MarkerType"/>
      /// </summary>
      private MarkerType mType;

      /// <summary>
      /// For ticks, the normalized value to place this tick at
      /// </summary>
      private int mValue;

      /// <summary>
      /// Description text, may be empty string or null
      /// </summary>
      private string mText;

      /// <summary>
      /// Offset of the text from the chart, so you can draw your string below
      /// the chart, or near the other text drawn near the chart
      /// </summary>
      private int mTextYOffset;

      /// <summary>
      /// Color of the tick, empty chart color may be specified
      /// </summary>
      private Color mTickColor;

      /// <summary>
      /// Color of the line, empty for chart color may be specified
      /// </summary>
      private Color mLineColor;
    
    
      #endregion Backing Variables - DO NOT USE BACKING VARIABLES DIRECTLY!
    }
    #endregion Marker

    private bool mInitialized;

    /// <summary>
    /// The chart definitions
    /// </summary>
    private readonly SolmetorGraphic[] mCharts;

    /// <summary>
    /// Opacity of the overlay
    /// </summary>
    private double mOpacity;

    /// <summary>
    /// The rectangle where this chart exists, or Rectangle.Empty
    /// to position based on the current DisplayContext
    /// </summary>
    private Rectangle mBounds = Rectangle.Empty;

    /// <summary>
    /// Current cell position being hilited, if within our cells, Coordinates.NullCell otherwise
    /// </summary>
    protected SolmetorCellLocation mHighlightCell;

    /// <summary>
    /// Useful data on how to draw the charts
    /// </summary>
    private readonly List<Series> mSeries = new List<Series>();

    /// <summary>
    /// color of the border for the chart, there is no way to set this right now
    /// </summary>
    protected static Color sBorderColor = System.Drawing.Color.Blue;

    /// <summary>
    /// color of the bg for the chart, there is no way to set this right now
    /// </summary>
    protected static Color sBackgroundColor = System.Drawing.Color.Transparent;

    // Length of ticks
    private const int sTicklen = 6;

    // Spacing between ticks and the nearest border.
    private const int sEdgeSpacing = 3;

    /// <summary>
    /// Construct a chart.
    /// </summary>
    /// <param name="chartGraphics">Charts to display in the overlay</param>
    public SolmetorDisplayableChart(SolmetorGraphic[] chartGraphics)
    {
      mCharts = chartGraphics;
    }

    /// <summary>
    /// Rectangle to display at, or empty
    /// </summary>
    public Rectangle Bounds
    {
      get { return mBounds; }
      set { mBounds = value; }
    }

    /// <summary>
    /// Opacity of the background for the overlay
    /// </summary>
    public double Opacity
    {
      get { return mOpacity; }
      // Values outside 0..1 are clamped rather than rejected.
      set { mOpacity = Math.Max(0, Math.Min(1, value)); }
    }

    /// <summary>
    /// Current highlighted cell, or Coordinates.NullCell if there is no highlighted cell
    /// </summary>
    public SolmetorCellLocation HighlightCell
    {
      get { return mHighlightCell; }
      set { mHighlightCell = value; }
    }

    /// <summary>
    /// List of chart series that we are managing
    /// </summary>
    public List<Series> ChartSeries
    {
      get { return mSeries; }
    }

    /// <summary>
    /// Paint the chart to the screen
    /// </summary>
    /// <param name="buffer">The image buffer to paint</param>
    /// <param name="context">The display context that the results were obtained from</param>
    /// <param name="transparentColor">Color to use for transparency, should not overlap with UI colors
    /// if possible</param>
    public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
    {
      // Initialize if not already done so
      Initialize();

      SolmetorClippingRegion oldClip = buffer.Clip;
      buffer.Clip = (SolmetorClippingRegion)Bounds;
      Rectangle chartAreaInsets = GetChartAreaInsets(buffer);
      // An explicit Bounds takes priority. Otherwise the chart is placed relative to the display,
      // and it may come back empty when the display is too small.
      Rectangle bounds = mBounds.IsEmpty ? GetBounds(context, chartAreaInsets) : mBounds;
      Rectangle chartAreaBounds = GetChartArea(bounds, chartAreaInsets);

      // Don't paint if there is not enough room within the InSight's image boundaries
      if (!bounds.IsEmpty)
      {
        DrawBackground(buffer, bounds, chartAreaInsets, chartAreaBounds);

        // Draw data
        for (int i = 0; i < mSeries.Count; i++)
        {
          Series s = mSeries[i];
          // The highlight is recomputed on every paint from the current HighlightCell. Values set
          // on the series from outside are overwritten here.
          s.Highlight = HighlightCell.Equals(s.Graphic.CellLocation);
          s.DrawSeries(buffer, context, chartAreaBounds);
        }
        // The border and the markers are drawn after the data so the curves do not cover them.
        buffer.DrawRectangle(sBorderColor, chartAreaBounds);
        DrawMarkers(buffer, context, chartAreaBounds);
      }
      // The caller's clip is put back so that later painting is not confined to the chart.
      buffer.Clip = oldClip;
    }

    /// <summary>
    /// Fills four bands around the chart area in white and the chart area itself in light grey.
    /// Nothing is drawn when Opacity rounds to an alpha of 0.
    /// </summary>
    private void DrawBackground(
      ISolmetorImageBuffer buffer,
      Rectangle bounds,
      Rectangle chartAreaInsets,
      Rectangle chartAreaBounds)
    {
      // Opacity is clamped to 0..1, so alpha lies in 0..255. For example, 0.5 gives (int)127.5 =
      // 127.
      int alpha = (int)(Opacity * 255);
      if (alpha > 0)
      {
        Color backgroundA = Color.FromArgb(alpha, Color.White);
        Color backgroundB = Color.FromArgb(alpha, Color.LightGray);
        buffer.FillRectangle(
            backgroundA,
            Rectangle.FromLTRB(bounds.Left, bounds.Top, bounds.Right, chartAreaBounds.Top));
        buffer.FillRectangle(
            backgroundA,
            Rectangle.FromLTRB(bounds.Left, chartAreaBounds.Bottom, bounds.Right, bounds.Bottom));
        buffer.FillRectangle(
            backgroundA,
            Rectangle.FromLTRB(bounds.Left, chartAreaBounds.Top, chartAreaBounds.Left, chartAreaBounds.Bottom));
        buffer.FillRectangle(
            backgroundA,
            Rectangle.FromLTRB(chartAreaBounds.Right, chartAreaBounds.Top, bounds.Right, chartAreaBounds.Bottom));
        buffer.FillRectangle(
            backgroundB,
            chartAreaBounds);
      }
    }

    /// <summary>
    /// Clamps inval to [min, max], then scales its distance from min into pixels. Callers subtract
    /// the result from the bottom edge because screen Y grows downward. For example, min -100, max
    /// 100 and a 200-pixel height give a scale of 1, so a value of 50 maps to 150 pixels above the
    /// bottom.
    /// </summary>
    protected static int NormalizeValue(int inval, int min, int max, double scale)
    {
      int val = inval;
      if (val < min) val = min;
      else if (val > max) val = max;
      return (int)((val - min) * scale);
    }

    /// <summary>
    /// Draw our markers on the buffer.  Markers are in terms of the actual data, not the actual size - this function
    /// normalizes them into the drawing area.
    /// </summary>
    private void DrawMarkers(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Rectangle bounds)
    {
      for (int i = 0; i < mSeries.Count; i++)
      {
        Series s = mSeries[i];
        if (s != null)
        {
          Color seriesColor = s.Color;
          Marker[] markers = s.GetMarkers();

          double yScale = bounds.Height / (double)(s.MaxY - s.MinY);
          int yBounds = bounds.Y + bounds.Height;
          int xTemp;
          int yTemp;
          // Left-axis labels are right-aligned so they end a tick length plus the edge spacing to
          // the left of the chart area.
          int offsetTextX = bounds.X - sEdgeSpacing - sTicklen;

          for (int j = 0; j < markers.Length; j++)
          {
            Marker m = markers[j];
            // Every marker of a series is skipped when its X or Y range is empty or inverted. This
            // keeps both the yScale above and the X division below from dividing by zero.
            if (s.MaxX != 0 && s.MaxY != 0 && s.MaxX > s.MinX && s.MaxY > s.MinY)
            {
              // Vertical is tested before horizontal, so a marker carrying both flags is drawn
              // only as a vertical marker. A marker with neither flag is never drawn.
              if (m.IsType(MarkerType.TypeVertical))
              {
                // The multiplication happens before the integer division, so sub-pixel positions
                // are not lost. For example, on a 256-point series drawn 512 pixels wide, a value
                // of 128 lands at x offset 256. A value equal to MaxX lands on the right border.
                xTemp = (m.Value) * bounds.Width / (s.MaxX - s.MinX);
                if (m.IsType(MarkerType.TypeTick))
                {
                  Color c = m.TickColor.IsEmpty ? seriesColor : m.TickColor;
                  buffer.DrawLine(c, bounds.X + xTemp, yBounds + sTicklen + 1, bounds.X + xTemp, yBounds);
                }
                if (m.IsType(MarkerType.TypeLine))
                {
                  Color c = m.LineColor.IsEmpty ? seriesColor : m.LineColor;
                  buffer.DrawLine(c, bounds.X + xTemp, yBounds - 1, bounds.X + xTemp, bounds.Y);
                }
                if (m.Text != null && m.Text.Length > 0)
                {
                  SizeF size = buffer.MeasureString(m.Text);
                  buffer.DrawString(
                    m.Text,
                    seriesColor,
                    bounds.X
                    - (GraphicMath.Round(size.Width / 2f))
                    + xTemp,
                    yBounds + sTicklen + sEdgeSpacing + m.TextYOffset);
                }
              }
              else if (m.IsType(MarkerType.Diamond))
              {
                xTemp = bounds.X + (m.Value) * bounds.Width / (s.MaxX - s.MinX);
                Color c = m.TickColor.IsEmpty ? seriesColor : m.TickColor;
                buffer.DrawLine(c, xTemp, yBounds - sTicklen, xTemp + sTicklen, yBounds);
                buffer.DrawLine(c, xTemp + sTicklen, yBounds, xTemp, yBounds + sTicklen);
                buffer.DrawLine(c, xTemp, yBounds + sTicklen, xTemp - sTicklen, yBounds);
                buffer.DrawLine(c, xTemp - sTicklen, yBounds, xTemp, yBounds - sTicklen);
              }
              else if (m.IsType(MarkerType.TypeHorizontal))
              {
                // Horizontal markers go through the same clamping as the data, so a threshold
                // outside MinY..MaxY is pinned to the top or bottom edge.
                yTemp = yBounds - NormalizeValue(m.Value, s.MinY, s.MaxY, yScale);
                if (m.IsType(MarkerType.TypeTick))
                {
                  Color c = m.TickColor.IsEmpty ? seriesColor : m.TickColor;
                  buffer.DrawLine(c, bounds.X - sTicklen, yTemp, bounds.X, yTemp);
                }

                if (m.IsType(MarkerType.TypeLine))
                {
                  Color c = m.LineColor.IsEmpty ? seriesColor : m.LineColor;
                  buffer.DrawLine(c, bounds.X, yTemp, bounds.X + bounds.Width, yTemp);
                }
                if (m.Text != null && m.Text.Length > 0)
                {
                  SizeF size = buffer.MeasureString(m.Text);
                  buffer.DrawString(
                    m.Text,
                    seriesColor,
                    offsetTextX - GraphicMath.Round(size.Width),
                    yTemp - GraphicMath.Round(size.Height / 2f) + m.TextYOffset);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Get the boundary rectangle for the overlay
    /// </summary>
    private Rectangle GetBounds(ISolmetorDisplayContext context, Rectangle chartAreaInsets)
    {
      // Margins are fixed at 45 left, right and top, and 60 at the bottom. The chart is at most
      // 220 high and sits at the bottom of the display.
      Rectangle bounds = Rectangle.Empty;
      int leftBound = 45;
      int rightBound = 45;
      int bottomBound = 60;
      int topBound = 45;
      int minPaddingHorizontal = 10;
      Size InSightImageBounds = context.DisplayBounds.Size;

      // Default bounds if we are within our image area, else Rectangle.Empty
      if (leftBound + chartAreaInsets.Left + minPaddingHorizontal + chartAreaInsets.Right + rightBound < InSightImageBounds.Width
        && topBound + chartAreaInsets.Top + minPaddingHorizontal + chartAreaInsets.Bottom + bottomBound < InSightImageBounds.Height)
      {
        int chartWidth = InSightImageBounds.Width - leftBound - rightBound;
        int chartHeight = 220;
        if (InSightImageBounds.Height - topBound - bottomBound < chartHeight)
        {
          chartHeight = InSightImageBounds.Height - topBound - bottomBound;
        }

        // For a 640x480 display, the width is 640-90 = 550 and the height is min(220, 480-105) =
        // 220. Top = 480-60-220 = 200.
        bounds = new Rectangle(leftBound,
          InSightImageBounds.Height - bottomBound - chartHeight,
          chartWidth,
          chartHeight);
      }
      return bounds;
    }

    /// <summary>
    /// Get the chart area within bounds.  bounds must not be empty, use Rectangle.Empty if you don't want a background behind the chart.
    /// </summary>
    /// <param name="bounds">The container bounds (for the entire background, or for visible cells)</param>
    /// <param name="insets">Distance from the container's edges to the chart area</param>
    private Rectangle GetChartArea(Rectangle bounds, Rectangle insets)
    {
      Rectangle chartAreaBounds = Rectangle.FromLTRB(
        bounds.Left + insets.Left,
        bounds.Top + insets.Top,
        bounds.Right - insets.Right,
        bounds.Bottom - insets.Bottom);

      // The chart area never shrinks below 20x20. It grows right and down from the inset corner,
      // so it may extend past bounds.
      if (chartAreaBounds.Width < 20)
      {
        chartAreaBounds.Width = 20;
      }

      if (chartAreaBounds.Height < 20)
      {
        chartAreaBounds.Height = 20;
      }
      return chartAreaBounds;
    }

    /// <summary>
    /// Return a rectangle which represents how "in" the cell area each boundary must be.
    /// Empty if there are no markers for any side, nonempty if at least one marker is
    /// placed on that side.  It will not be any larger than the default chart area, nor will it
    /// be smaller than the left boundary of each edge.  In the other words, this area
    /// grows as needed to encompass all of the markers on any given edge, but will not shrink
    /// below the default insets on any edge.
    /// 
    /// The best way to use this function is to start with the location of an edge based on
    /// the available area of the image, and the area needed by the other edges, and apply 
    /// insets both inwards to the middle to get the default chart area, and by that amount
    /// outward to get the default background with no markers.  Then apply the insets
    /// returned here outward to get the correct chart area and background for the chart.
    /// </summary>
    private Rectangle GetChartAreaInsets(ISolmetorImageBuffer buffer)
    {
      // These are the minimum insets used when no marker needs more space.
      int top = 5;
      int left = 5;
      int right = 20;
      int bottom = 20;

      foreach (Series s in mSeries)
      {
        if (s != null)
        {
          Marker[] markers = s.GetMarkers();

          // compute space at the z axis index,
          // standard offset is 14, which is () * 2 + 1 pixels for '-' of minus label
          int amount;

          for (int j = 0; j < markers.Length; j++)
          {
            Marker m = markers[j];

            if (m.IsType(MarkerType.TypeHorizontal))
            {
              // The base amount of 14 leaves room for the tick and a minus sign. Measured label
              // text adds to it, and the largest marker on each side wins.
              amount = 14;
              if (m.Text != null && m.Text.Length > 0)
              {
                SizeF size = buffer.MeasureString(m.Text);
                amount += (int)Math.Ceiling(size.Width);
              }
              left = Math.Max(left, amount);
            }
            else if (m.IsType(MarkerType.TypeVertical))
            {
              amount = 14;
              if (m.Text != null && m.Text.Length > 0)
              {
                SizeF size = buffer.MeasureString(m.Text);
                // Vertical labels need their height plus their text offset. A negative offset
                // reduces the space that is reserved.
                amount += (int)Math.Ceiling(size.Height) + m.TextYOffset;
              }
              top = Math.Max(top, amount);
            }
          }
        }
      }

      return Rectangle.FromLTRB(left, right, bottom, top);
    }

    /// <summary>
    /// Initialize the overlay.  Note that initialization may be done once all of the bounds are known - it also
    /// may be done ahead of time and once all the chart graphics are known.
    /// </summary>
    public void Initialize()
    {
      // The flag is set before building, so the series are built only once, even when later calls
      // see other bounds.
      if (!mInitialized)
      {
        mInitialized = true;
        // When mCharts is null, no series are created and only the background and border are
        // painted.
        if (mCharts != null)
        {
          mSeries.Clear();
          for (int i = 0; i < mCharts.Length; i++)
          {
            // Only histogram and edge-profile graphics become series. Other graphics and null
            // entries are ignored.
            if (mCharts[i] is SolmetorGraphicHistogram)
            {
              mSeries.Add(new Series((SolmetorGraphicHistogram)mCharts[i]));
            }
            else if (mCharts[i] is SolmetorGraphicEdgeProfile)
            {
              mSeries.Add(new Series((SolmetorGraphicEdgeProfile)mCharts[i]));
            }
          }
        }
      }
    }
  }
}
