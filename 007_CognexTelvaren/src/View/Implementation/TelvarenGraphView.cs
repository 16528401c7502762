using System;
using System.Globalization;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.View.Implementation {
  public class TelvarenGraphView : TelvarenView {
    private string _caption = null;

    /// <summary>
    /// Construct a new instance.
    /// </summary>
    public TelvarenGraphView(ITelvarenNamedItem name) : base(name) {
      MinHeight = 100f;
    }

    public ITelvarenGraphData Data {
      set {
        Content = value;
      }
      get {
        // This returns null when Content holds some other type.
        return Content as ITelvarenGraphData;
      }
    }

    public string Caption {
      set {
        _caption = value;
      }
      get {
        return _caption;
      }
    }
    #region TelvarenView
    /// <summary>
    /// Override functions from TelvarenView.
    /// </summary>
    protected override bool ValidateContent(object value) {
      // Null is accepted so the content can be cleared.
      return value == null || value is ITelvarenGraphData;
    }
    /// <summary>
    /// Override functions from TelvarenView.
    /// </summary>
    protected override TelvarenVector2F ComputePreferredSize(float scale) {
      // The preferred height matches MinHeight; both dimensions scale together.
      return new TelvarenVector2F(10000f, 100f) * scale;
    }
    
    protected override void InternalDraw(ITelvarenSurface surface) {
      // An explicit BackBrush takes precedence over the format's background colour.
      ITelvarenBrush backgroundBrush = BackBrush;
      if (backgroundBrush == null) {
        ITelvarenDrawingFormat format = GetDrawingFormat();
        backgroundBrush = TelvarenBrush.Get(format.Background);
      }

      if (backgroundBrush != null) {
        surface.FillRectangle(backgroundBrush, ClientBounds);
      }

      // Without data only the background is painted.
      if (Data != null) {
        Draw1AxisGraph(surface);
      }
    }

    /// <summary>
    /// Draw a single-axis, arrayed-graph.
    /// </summary>
    private void Draw1AxisGraph(ITelvarenSurface surface) {
      string minValueString = string.Format(CultureInfo.CurrentCulture, "{0:F3}", Data.MinValue);
      string maxValueString = string.Format(CultureInfo.CurrentCulture, "{0:F3}", Data.MaxValue);
      
      ITelvarenDrawingFormat format = GetDrawingFormat();

      ITelvarenFont font = format.Font;

      TelvarenVector2F minValueTextSize = surface.MeasureString(minValueString, font);
      TelvarenVector2F maxValueTextSize = surface.MeasureString(maxValueString, font);

      // Only the min label is measured for height, and both labels use this height.
      float textHeight = minValueTextSize.Y; // both are same height, so just use one

      TelvarenStringFormat stringFormat = new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Top, TelvarenStringFormatFlags.None);

      string currentValueString = "";
      // With no samples the current value is drawn as an empty string.
      if (Data.Values != null && Data.Values.Length > 0) {
        currentValueString = string.Format(CultureInfo.CurrentCulture, "{0:F3}", Data.Values[Data.Values.Length - 1]);
      }

      ITelvarenBrush foregroundBrush = TelvarenBrush.Get(format.Foreground);

      // draw the min and max values
      // maximum value is a the actual maximum value
      surface.DrawString(maxValueString, font, foregroundBrush,
                         new TelvarenRectangleF(ClientBounds.Location.X + 4f, ClientBounds.Location.Y,
                                           ClientBounds.Size.X - 4f,     ClientBounds.Size.Y),
                         stringFormat);

      // minimum value is at the bottom of the graphing area
      surface.DrawString(minValueString, font, foregroundBrush,
                         new TelvarenRectangleF(ClientBounds.Location.X + 4f,    ClientBounds.LastLocation.Y - textHeight - 4f,
                                           ClientBounds.Size.X - 4f, textHeight),
                         stringFormat);

      // leave space after the widest piece of text to draw the axis
      float axisStart = ClientBounds.Location.X + Math.Max(minValueTextSize.X, maxValueTextSize.X) + 6f;
      float axisTop   = ClientBounds.Location.Y + 2f;

      // axis end is the right side of graph area
      float axisEnd     = ClientBounds.LastLocation.X - 2f;

      // axis bottom is the bottom of graph area
      float axisBottom  = ClientBounds.LastLocation.Y - 3f;

      ITelvarenPen foregroundPen = TelvarenPen.Get(format.Foreground);

      // draw the top line for the graph
      surface.DrawLine(foregroundPen, new TelvarenLineSegment(axisStart, axisTop, axisEnd, axisTop));
      // draw the bottom line for the graph
      surface.DrawLine(foregroundPen, new TelvarenLineSegment(axisStart, axisBottom, axisEnd, axisBottom));

      // The vertical axis sits 4 units to the right of where the horizontal lines start, and all
      // later positions are measured from this shifted start.
      axisStart += 4f;
      surface.DrawLine(foregroundPen, new TelvarenLineSegment(axisStart, axisTop, axisStart, axisBottom));

      // draw the title (if it exists)
      float titleX = axisStart + 4f;
      float titleY = axisTop + 1;
      TelvarenRectangleF titleBounds = new TelvarenRectangleF(titleX, titleY, ClientBounds.LastLocation.X - titleX, ClientBounds.LastLocation.Y - titleY);
      string tmpTitle;
      // A caption overrides Data.Title whenever it is non-null, even if it is empty.
      if (_caption != null) {
        tmpTitle = _caption;
      } else {
        tmpTitle = Data.Title;
      }
      surface.DrawString(tmpTitle, font, foregroundBrush, titleBounds, stringFormat);

      // draw the current value just above the bottom line
      TelvarenRectangleF currentValueBounds = new TelvarenRectangleF(axisStart + 4f, axisBottom - textHeight - 3f,
                                                           ClientBounds.LastLocation.X - (axisStart + 4f),
                                                           ClientBounds.LastLocation.Y - (axisBottom - textHeight - 3f));
      surface.DrawString(currentValueString, font, foregroundBrush, currentValueBounds, stringFormat);

      // The same check as above guards the plotting, so an empty or null Values array draws only
      // the labels and axes.
      if (Data.Values != null && Data.Values.Length > 0) {
        // Draw graph data
        float rowUnit = (axisEnd - axisStart + 1) / Data.MaxSamples;
        float lastX = 0, lastY = 0;

        // Starting one extra unit to the left puts the newest sample one unit inside the right end
        // of the axis span. Example: span 100, MaxSamples 50 gives rowUnit 2; with 10 values x
        // starts at 78, so points fall at 80…98 past axisStart.
        float x = axisEnd - axisStart + 1 - (Data.Values.Length + 1) * rowUnit; // by including the '+ 1' a blank space will be inserted at the left so there can be a blip
        // The ratio is negative because screen Y grows downward. MinValue maps to axisBottom and
        // MaxValue to axisTop. Example: top 2, bottom 97, range 0..10 gives -9.5, so a value of 5
        // is drawn at 97 - 47.5 = 49.5.
        float yRatio = (axisTop - axisBottom) / (Data.MaxValue - Data.MinValue);
        for(int i = 0; i < Data.Values.Length; i++) {
          x += rowUnit;

          // Clamping keeps every point between the top and bottom lines, even when a sample lies
          // outside MinValue..MaxValue.
          double value = Math.Min(Math.Max(Data.Values[i], Data.MinValue), Data.MaxValue) - Data.MinValue; // getters could modify raw values, so save adjusted value
          
          double trueY = value * yRatio;
          float thisX = axisStart + x;
          float thisY = axisBottom + (float)trueY;
          // The first sample only sets the starting point, so a single sample draws no line.
          if (i > 0) {
            surface.DrawLine(foregroundPen, new TelvarenLineSegment(lastX, lastY, thisX, thisY));
          }

          lastX = thisX;
          lastY = thisY;
        }
      }
    }

    #endregion // TelvarenView
  }
}
