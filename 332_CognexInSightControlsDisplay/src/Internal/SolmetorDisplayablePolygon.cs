namespace Cognex.InSight.Controls.Display.Internal
{
   using System;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Globalization;
   using System.Linq;

   using Cognex.Common;
   using Cognex.InSight;
   using Cognex.InSight.Cell;
   using Cognex.InSight.Controls.Display;
   using Cognex.InSight.Controls.Display.Extensions;
   using Cognex.InSight.Controls.Display.Internal.PolylineEditHandles;
   using Cognex.InSight.Controls.Display.Resources;
   using Cognex.InSight.Graphic;
   using Cognex.InSight.Internal;

   /// <summary>Recordable <see cref="SolmetorGraphicPolygon"/> for InSight Display Control.</summary>
   public class SolmetorDisplayablePolygon
      : SolmetorEditableDisplayGraphic, ISolmetorDisplayableCompositeSubregionGraphic, IEditablePolylineShape, IRotatablePolylineShape, IScalablePolylineShape
   {
      #region Types and Constants

      /// <summary>Controls the placement of the label when drawn on a polygon.</summary>
      [Flags]
      internal enum LabelPlacement
      {
         /// <summary>Labels are placed top-left of the bounding box unless it is invisible, in which case it is placed over the top-most point.</summary>
         Default = 0,

         /// <summary>Top edge, so vertically above everything.</summary>
         TopEdge = 1,

         /// <summary>Bottom edge of bounding box, so vertically below everything.</summary>
         BottomEdge = 2,

         /// <summary>Left edge, or to left of everything.</summary>
         LeftEdge = 4,

         /// <summary>Right edge, or to right of everything.</summary>
         RightEdge = 8,

         /// <summary>The top-most point, so vertically above everything.</summary>
         OverTopMostPoint = 16
      }

      /// <summary>Maximum allowed count of points.</summary>
      private const int MaxPointCount = 100;

      /// <summary>Space left between the label and the graphic.</summary>
      private const float LabelPadding = 4f;

      /// <summary>Graphic id of the top part of an OCRMax background polygon.</summary>
      private const int OcrMaxTopId = -4;

      /// <summary>Graphic id of the right part of an OCRMax background polygon.</summary>
      private const int OcrMaxRightId = -5;

      /// <summary>Graphic id of the bottom part of an OCRMax background polygon.</summary>
      private const int OcrMaxBottomId = -6;

      /// <summary>Graphic id of the left part of an OCRMax background polygon.</summary>
      private const int OcrMaxLeftId = -7;

      #endregion

      /// <summary>Encapsulated SolmetorGraphicPolygon class.</summary>
      private readonly SolmetorGraphicPolygon mPolygon;

      /// <summary>
      /// Acts as a boolean to denote whether this Polygon is an OCRMax graphic.
      /// -1 means we don't know.  0 means no and 1 means yes.
      /// </summary>
      private int mIsOcrMaxGraphic = -1;

      /// <summary>Position of the label so we can override where it's supposed to be painted vs the default.</summary>
      private LabelPlacement mLabelPosition;

      /// <summary>Initializes a new instance of the <see cref="SolmetorDisplayablePolygon"/> class.</summary>
      /// <param name="points">Array of image locations.</param>
      public SolmetorDisplayablePolygon(SolmetorImageLocation[] points)
      {
         // A polygon built from points allows every kind of edit by default. The wrapping
         // constructor takes its flags from the wrapped graphic instead.
         EditFlags = SolmetorEditFlags.Move | SolmetorEditFlags.Resize | SolmetorEditFlags.Rotate
                     | SolmetorEditFlags.InsertPoint | SolmetorEditFlags.DeletePoint | SolmetorEditFlags.MovePoint;

         this.mPolygon = new SolmetorGraphicPolygon(points);

         this.LabelForegroundColor = Color.Empty;
         this.LabelBackgroundColor = Color.Empty;
         this.LabelPosition = LabelPlacement.Default;
      }

      /// <summary>Initializes a new instance of the <see cref="SolmetorDisplayablePolygon"/> class.</summary>
      /// <param name="polygon">The polygon to wrap.</param>
      public SolmetorDisplayablePolygon(SolmetorGraphicPolygon polygon)
         : base(polygon, polygon.EditFlags)
      {
         this.mPolygon = polygon;
         this.LabelForegroundColor = Color.Empty;
         this.LabelBackgroundColor = Color.Empty;
         this.LabelPosition = LabelPlacement.Default;
      }

      /// <summary>Initializes a new instance of the <see cref="SolmetorDisplayablePolygon"/> class.</summary>
      /// <param name="polygon">The polygon to wrap.</param>
      /// <param name="cell">The cell that produced this graphic.</param>
      internal SolmetorDisplayablePolygon(SolmetorGraphicPolygon polygon, SolmetorCell cell)
         : this(polygon)
      {
         // Calling this check fills the cache, which also makes the LabelPosition getter apply the
         // id override from here on.
         if (IsOcrMaxGraphic(cell))
         {
            switch (polygon.Id)
            {
               case OcrMaxLeftId:
                  LabelPosition = LabelPlacement.LeftEdge;
                  break;
               case OcrMaxBottomId:
                  LabelPosition = LabelPlacement.BottomEdge;
                  break;
               case OcrMaxRightId:
                  LabelPosition = LabelPlacement.RightEdge;
                  break;
               // Any other negative id, including OcrMaxTopId, gets the top edge.
               default:
                  LabelPosition = LabelPlacement.TopEdge;
                  break;
            }

            // These colours are built from ARGB with full alpha. Color equality also compares
            // whether a colour is a named known colour, so only an unnamed colour with the same
            // ARGB value matches. Colours that match none of the three keep the empty label
            // colours.
            if (Color == Color.FromArgb(0, 128, 0))
            {
               LabelBackgroundColor = Color.FromArgb(0, 255, 0);
               LabelForegroundColor = Color.Black;
            }
            else if (Color == Color.FromArgb(128, 0, 0))
            {
               LabelBackgroundColor = Color.FromArgb(255, 0, 0);
               LabelForegroundColor = Color.White;
            }
            else if (Color == Color.FromArgb(128, 128, 0))
            {
               LabelBackgroundColor = Color.Yellow;
               LabelForegroundColor = Color.Black;
            }
         }
      }

      /// <summary>The <see cref="SolmetorGraphicPolygon"/> wrapped by this displayable type.</summary>
      public SolmetorGraphicPolygon Polygon
      {
         get { return this.mPolygon; }
      }

      /// <summary>Gets/sets the points array of this polygon.</summary>
      public SolmetorImageLocation[] Points
      {
         get { return this.mPolygon.Points; }
         set { this.mPolygon.Points = value; }
      }

      /// <summary>Gets the point at a specified index of the point collection.</summary>
      /// <param name="index">Index of the point.</param>
      /// <returns>The point at the specified index.</returns>
      public SolmetorImageLocation GetPoint(int index)
      {
         return this.mPolygon.Points[index];
      }

      /// <summary>Sets the point at a specific index.</summary>
      /// <param name="index">Index of the point.</param>
      /// <param name="location">New location.</param>
      public void SetPoint(int index, SolmetorImageLocation location)
      {
         this.mPolygon.SetPoint(index, location);
      }

      /// <summary>Insert another point at the specified index.</summary>
      /// <param name="index">Index to insert new point.</param>
      /// <param name="location">New location.</param>
      public void InsertPoint(int index, SolmetorImageLocation location)
      {
         this.mPolygon.InsertPoint(index, location);
      }

      /// <summary>Delete the point at a specific index.</summary>
      /// <param name="index">Index of the point to delete.</param>
      public void DeletePoint(int index)
      {
         this.mPolygon.DeletePoint(index);
      }

      /// <summary>Scales this polygon based on a change in X and Y.</summary>
      /// <param name="dx">Change in X.</param>
      /// <param name="dy">Change in Y.</param>
      /// <param name="side">Where to scale.</param>
      /// <param name="originalBox">The bounding box before we started scaling (if we keep scaling, we may screw up the reference).</param>
      /// <param name="originalPoints">The polygon points before we started scaling.</param>
      /// <remarks>Algorithm adapted from ScaleHandle.ClosedPolyline.</remarks>
      public void Scale(float dx, float dy, ScaleHandleSide side, RectangleF originalBox, SolmetorImageLocation[] originalPoints)
      {
         // RectangleF is a value type, so changing scaledBox leaves originalBox untouched for the
         // ratio and centre maths below.
         RectangleF scaledBox = originalBox;
         switch (side)
         {
            case ScaleHandleSide.ScaleLeft:
               scaledBox.X += dx;
               scaledBox.Width -= dx;
               break;
            case ScaleHandleSide.ScaleTop:
               scaledBox.Y += dy;
               scaledBox.Height -= dy;
               break;
            case ScaleHandleSide.ScaleRight:
               scaledBox.Width += dx;
               break;
            case ScaleHandleSide.ScaleBottom:
               scaledBox.Height += dy;
               break;
            case ScaleHandleSide.ScaleCenter:
               scaledBox.Width += dx;
               scaledBox.Height += dy;
               // Half of the growth goes to each side, so the centre stays fixed. Example: dx 10
               // widens the box by 10 and moves X left by 5.
               scaledBox.X -= dx / 2;
               scaledBox.Y -= dy / 2;
               break;
         }

         // Ratios are taken against the box from before the drag, so repeated calls during one
         // drag never compound. A zero-width or zero-height original box gives an infinite or NaN
         // ratio here. Example: box X 0, width 100, left handle dx 10 gives width 90 and ratio
         // 0.9.
         float width_scale = scaledBox.Width / originalBox.Width;
         float height_scale = scaledBox.Height / originalBox.Height;

         float origCenterX = originalBox.Left + originalBox.Width / 2f;
         float origCenterY = originalBox.Top + originalBox.Height / 2f;
         float scaledCenterX = scaledBox.Left + scaledBox.Width / 2f;
         float scaledCenterY = scaledBox.Top + scaledBox.Height / 2f;

         var newPoints = new SolmetorImageLocation[originalPoints.Length];
         for (int i = 0; i < originalPoints.Length; ++i)
         {
            // Each vertex is shifted to the original centre, scaled, then shifted to the new
            // centre. With the example above, column 0 becomes (0 - 50) * 0.9 + 55 = 10, which is
            // the new left edge.
            SolmetorImageLocation asTranslated = originalPoints[i];
            asTranslated.Column -= origCenterX;
            asTranslated.Row -= origCenterY;
            asTranslated.Column *= width_scale;
            asTranslated.Row *= height_scale;
            asTranslated.Column += scaledCenterX;
            asTranslated.Row += scaledCenterY;
            newPoints[i] = asTranslated;
         }

         this.mPolygon.Points = newPoints;
      }

      /// <summary>Rotates the polygon by the specified angle around its center.</summary>
      /// <param name="theta">Angle in radians.</param>
      public void Rotate(double theta)
      {
         this.Rotate(this.mPolygon.Center, theta);
      }

      /// <summary>Supports hit testing individual subshape points of the polyline. Represents the set of currently selected point indices.</summary>
      public int[] SelectedPointList { get; set; }

      /// <summary>The font used to render the label.</summary>
      public SolmetorFont Font { get; set; }

      /// <summary>The foreground color used to render the label.</summary>
      public Color LabelForegroundColor { get; set; }

      /// <summary>The background color used to render the label.</summary>
      public Color LabelBackgroundColor { get; set; }

      /// <summary>Position of the label so we can override where it's supposed to be painted vs the default.</summary>
      internal LabelPlacement LabelPosition
      {
         get
         {
            // If this was set by Ocrmax, check for the position of the selected part of the polygon and then override the position the label is supposed to be in.
            if (this.mIsOcrMaxGraphic == 1)
            {
               switch (this.Polygon.Id)
               {
                  case OcrMaxRightId:
                     return LabelPlacement.RightEdge;
                  case OcrMaxBottomId:
                     return LabelPlacement.BottomEdge;
                  case OcrMaxLeftId:
                     return LabelPlacement.LeftEdge;
                  case OcrMaxTopId:
                     return LabelPlacement.TopEdge;
               }
            }

            return this.mLabelPosition;
         }

         set
         {
            this.mLabelPosition = value;
         }
      }

      /// <summary>Gets the actual placement used based on current state and configuration.</summary>
      /// <param name="context">The display context.</param>
      /// <returns>Where the label should be placed based on the current state.</returns>
      private LabelPlacement GetActualPlacement(ISolmetorDisplayContext context)
      {
         // For most regions, the label is top-left of the bounding box, unless it isn't visible, in which case we put it over the top-most point in the polygon instead.
         // For edit regions, the bounding box is always displayed as visual aid, which means the bounding box is the visible part.
         LabelPlacement actualPosition = this.LabelPosition;
         // Only Default is resolved here, which means OCRMax and any explicit placement are used
         // exactly as returned.
         if (actualPosition == LabelPlacement.Default)
         {
            // When the bounding box is drawn, the label goes at its top-left corner. Otherwise it
            // goes above the polygon's top point.
            if (this.GetBoundingBoxVisible(context))
            {
               actualPosition = LabelPlacement.TopEdge | LabelPlacement.LeftEdge;
            }
            else
            {
               actualPosition = LabelPlacement.OverTopMostPoint;
            }
         }

         return actualPosition;
      }

      /// <summary>Draws the dashed line around the rectangle.</summary>
      /// <param name="buffer">This buffer should be allocated to be only as large as the screen area.</param>
      /// <param name="context">The current visualization state.</param>
      /// <param name="clientBox">Rectangle bounding box to draw around.</param>
      private void DrawBoundingBox(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, RectangleF clientBox)
      {
         Color color = this.GetDrawColor(context);
         int width = 1;

         // While graphics are being edited, the box is always one pixel wide, whatever the
         // configured line width.
         if (context.State != SolmetorDisplayState.EditingGraphics)
         {
            width = this.GetLineWidth(context);
         }

         Point topLeft = GraphicMath.RoundPoint(clientBox.Left, clientBox.Top);
         Point botRight = GraphicMath.RoundPoint(clientBox.Right, clientBox.Bottom);

         // Get the lower bounds of our visible range. Off by one to include pixels up to and including the last one displayed.
         PointF imageBotRight = context.SensorToClient(new SolmetorImageLocation(context.Image.AcquiredHeight - 1, context.Image.AcquiredWidth - 1));
         int rightBound = context.DisplayBounds.Right;
         int bottomBound = context.DisplayBounds.Bottom;
         // left/top is always on screen. right/bottom may be off screen and need to be constrained to onscreen portion.
         // define visible range between two corners, otherwise will attempt buffer.DrawLine() off screen!
         if (0 <= topLeft.Y && topLeft.Y <= bottomBound)
         {
            int left = Math.Max(topLeft.X, 0);
            int right = Math.Min(botRight.X, rightBound);
            buffer.DrawLine(color, left, topLeft.Y, right, topLeft.Y, width, SolmetorDashStyles.Dash);
         }

         if (0 <= botRight.Y && botRight.Y <= bottomBound)
         {
            int left = Math.Max(topLeft.X, 0);
            int right = Math.Min(botRight.X, rightBound);
            buffer.DrawLine(color, left, botRight.Y, right, botRight.Y, width, SolmetorDashStyles.Dash);
         }

         if (0 <= topLeft.X && topLeft.X <= rightBound)
         {
            int top = Math.Max(topLeft.Y, 0);
            int bottom = Math.Min(botRight.Y, bottomBound);
            buffer.DrawLine(color, topLeft.X, top, topLeft.X, bottom, width, SolmetorDashStyles.Dash);
         }

         if (0 <= botRight.X && botRight.X <= rightBound)
         {
            int top = Math.Max(topLeft.Y, 0);
            int bottom = Math.Min(botRight.Y, bottomBound);
            buffer.DrawLine(color, botRight.X, top, botRight.X, bottom, width, SolmetorDashStyles.Dash);
         }
      }

      /// <summary>
      /// Determines this Polygon is Really an OCRMax graphic.
      /// This is done to make it easier to indentify such graphics and modifying their appearances.
      /// </summary>
      /// <param name="cell">SolmetorCell that is used to identify what Information the Polygon is.</param>
      /// <returns>A Boolean on whether or not it's really a OCRMax graphic.</returns>
      private bool IsOcrMaxGraphic(SolmetorCell cell)
      {
         // Only negative ids can be OCRMax parts. A non-negative id returns false without writing
         // the cache, so the check runs again next time.
         if (this.InSightGraphic.Id >= 0)
         {
            return false;
         }

         // mIsOcrMaxGraphic caches the answer: 0 for no, 1 for yes, -1 for not yet decided. Once
         // it is 0 or 1, the cell expression is never read again.
         if (this.mIsOcrMaxGraphic == 0)
         {
            return false;
         }

         if (this.mIsOcrMaxGraphic == 1)
         {
            return true;
         }

         string expression = string.Empty;
         if (cell != null)
         {
            expression = cell.GetExpression();
         }
         else
         {
            // With no cell, only the location (-1, -1) falls back to the property sheet's initial
            // expression. Any other location leaves the expression empty, which caches a "no".
            if (this.CellLocation.Row == -1)
            {
               if (this.CellLocation.Column == -1)
               {
                  expression = PropertySheetBase.InitialExpression;
               }
            }
         }

         // Keeps only the function name in front of the opening bracket.
         if (!string.IsNullOrEmpty(expression))
         {
            // Only the function name before the first '(' is compared. So "Ocrmax(...)" matches,
            // while a name that merely starts with Ocrmax, such as "OcrmaxX", does not.
            int bracket = expression.IndexOf('(');
            if (bracket >= 0)
            {
               expression = expression.Substring(0, bracket);
            }
         }

         // The comparison ignores case.
         if (string.Compare(expression, "Ocrmax", StringComparison.InvariantCultureIgnoreCase) == 0
             || string.Compare(expression, "OcrmaxJumbo", StringComparison.InvariantCultureIgnoreCase) == 0)
         {
            this.mIsOcrMaxGraphic = 1;
            return true;
         }
         else
         {
            this.mIsOcrMaxGraphic = 0;
            return false;
         }
      }

      /// <summary>
      /// Determines this Polygon is Really an OCRMax graphic.
      /// This is done to make it easier to indentify such graphics and modifying their appearances.
      /// </summary>
      /// <param name="inSight">The InSight used to get the SolmetorCell used in the overload version of this method.</param>
      /// <returns>A Boolean on whether or not it's really a OCRMax graphic.</returns>
      private bool IsOcrMaxGraphic(SolmetorInSight inSight)
      {
         // Without results there is no cell to inspect, so the result is false, and false is not
         // cached.
         if (inSight == null || inSight.Results == null)
         {
            return false;
         }

         // The cell at this graphic's own location decides the answer.
         return this.IsOcrMaxGraphic(inSight.Results.Cells[this.CellLocation]);
      }

      /// <summary>Indicates whether the bounding box should be drawn.</summary>
      /// <param name="context">Current display context.</param>
      /// <returns>True if bounding box should be drawn.</returns>
      private bool GetBoundingBoxVisible(ISolmetorDisplayContext context)
      {
         // Draw box if we can resize or rotate, and we are in editing state.
         bool editable = this.CanEdit(SolmetorEditFlags.Resize)
                         || this.CanEdit(SolmetorEditFlags.Rotate);

         // The box is shown only while editing, and only if resize or rotate is allowed.
         return editable && context.State == SolmetorDisplayState.EditingGraphics;
      }

      /// <summary>Get the label bounds for bounding box reference.</summary>
      /// <param name="boundingBox">The bounding box we are placing the label next to.</param>
      /// <param name="textSize">Size of the text we need to fit.</param>
      /// <param name="placement">Where to place the text.</param>
      /// <param name="padding">How much space to leave around the edges.</param>
      /// <returns>A rectangle that a label can fit into.</returns>
      private static RectangleF GetLabelRectangleForBoundingBox(RectangleF boundingBox, SizeF textSize, LabelPlacement placement, float padding)
      {
         PointF loc = new PointF();

         // If placing next to the top, the rectangle sits directly above the bounding box, so the size is just the text size.
         // If placing next to the bottom, the rectangle sits directly below the bounding box, so the size is again just the text size.
         float? adjustment = null;
         // Top or bottom placement shifts the label sideways by half its width, instead of the
         // padding, when combined with left or right. Example: TopEdge|LeftEdge with left 100 and
         // text width 40 gives X = 100 - 40 + 20 = 80, so the label is centred on the top-left
         // corner.
         if ((placement & LabelPlacement.TopEdge) != 0)
         {
            loc.Y = boundingBox.Top - textSize.Height - padding;
            adjustment = textSize.Width / 2;
         }
         else if ((placement & LabelPlacement.BottomEdge) != 0)
         {
            loc.Y = boundingBox.Bottom + padding;
            // The shift is negative so that a bottom/right label ends up centred on the
            // bottom-right corner: right - width/2.
            adjustment = -textSize.Width / 2;
         }
         else
         {
            // With neither top nor bottom set, the label is centred vertically beside the box.
            loc.Y = boundingBox.Top + (boundingBox.Height / 2) - (textSize.Height / 2);
         }

         // If placing next to the left, the rectangle sits to the left of the box.
         // If placing next to the right, the rectangle sits to the right of the box.
         if ((placement & LabelPlacement.LeftEdge) != 0)
         {
            // Without top or bottom set, adjustment stays null and the label is kept one padding
            // away from the edge.
            loc.X = boundingBox.Left - textSize.Width + (adjustment ?? -padding);
         }
         else if ((placement & LabelPlacement.RightEdge) != 0)
         {
            loc.X = boundingBox.Right + (adjustment ?? padding);
         }
         else
         {
            // With neither left nor right set, the label is centred horizontally on the box.
            loc.X = boundingBox.Left + (boundingBox.Width / 2) - (textSize.Width / 2);
         }

         return new RectangleF(loc, textSize);
      }

      /// <summary>Get the label bounds for top-most point reference.</summary>
      /// <param name="points">The points to draw over.</param>
      /// <param name="textSize">Size of the text we need to fit.</param>
      /// <param name="context">The display context.</param>
      /// <param name="padding">How much space to leave around the edges.</param>
      /// <returns>A rectangle that a label can fit into.</returns>
      private static RectangleF GetLabelRectangleForTopMostPoint(IList<PointF> points, SizeF textSize, ISolmetorDisplayContext context, float padding)
      {
         // Get points within tolerance of the top-most point.
         float tolerance = 2 * (float)context.ImageScale; // 2 * (Database pixels/Screen pixels) = screen pixels is about right.
         // This needs at least one point, because Min and First throw on an empty list. PaintLabel
         // returns early when PointCount is 0.
         float minY = points.Min(pt => pt.Y);
         // Among the points within the tolerance of the top, the leftmost one is chosen, so nearly
         // level top vertices pick a stable anchor.
         var topmostPoint = points.Where(pt => (pt.Y - minY) <= tolerance).OrderBy(pt => pt.X).First();
         // The label is centred horizontally over the point and raised by its height plus the
         // padding.
         topmostPoint.X -= textSize.Width / 2;
         topmostPoint.Y -= textSize.Height + padding;
         return new RectangleF(topmostPoint, textSize);
      }

      /// <summary>Gets the bounds of the real-estate we want to put the label text into.</summary>
      /// <param name="buffer">This buffer should be allocated to be only as large as the screen area.</param>
      /// <param name="context">The current visualization state.</param>
      /// <param name="label">The text in the label.</param>
      /// <param name="font">The font used to draw the text.</param>
      /// <returns>A rectangle that is our ideal fit to draw the text in.</returns>
      private RectangleF GetLabelRectangle(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, string label, SolmetorFont font)
      {
         // To paint the label just above or below the shape's boundingbox. Trying to be smart about placement.
         // If we can bring the label into view by just painting adjacent to the bounding box (example - typically initial expression at application startup),
         // we try and paint the label just above or below the Region graphic's Bounding box.
         // If we allow the label to stick out of the current view, user might not be able to see it until he pans towards the top.

         // Get metrics.
         SizeF labelSize = buffer.MeasureString(label, font);

         // Get actual placement based on what the user wants and what state we are in.
         LabelPlacement placement = this.GetActualPlacement(context);

         // Generate the rectangle based on placement.
         RectangleF labelRect;
         if (placement == LabelPlacement.OverTopMostPoint)
         {
            // Points are converted to client space so the label offsets, in screen pixels, can be
            // applied directly.
            var clientPoints = this.mPolygon.PointList.Select(context.SensorToClient).ToList();
            labelRect = GetLabelRectangleForTopMostPoint(clientPoints, labelSize, context, LabelPadding);
         }
         else
         {
            // Get the parameters we need to decide where to put the label.
            RectangleF boundsInClientSpace = this.mPolygon.BoundingBox;
            // Without this, the label would sit one database pixel past the right and bottom
            // edges.
            boundsInClientSpace.Width -= 1; // Bounding box includes last row/col or pixels in database units. To get the edges, we need to pull it in by 1.
            boundsInClientSpace.Height -= 1;
            boundsInClientSpace = context.SensorToClient(boundsInClientSpace);
            labelRect = GetLabelRectangleForBoundingBox(boundsInClientSpace, labelSize, placement, LabelPadding);

            // Only constrain to visible region, if the bounding box is also visible. Otherwise, just draw the label off screen, it will move back into view when the sensor pans back around this graphic.
            // This keeps the label close to the graphic when panning view around.
            if (boundsInClientSpace.IntersectsWith(context.DisplayBounds))
            {
               labelRect = labelRect.FitInBounds(context.DisplayBounds);
            }
         }

         return labelRect;
      }

      /// <summary>Draw text next to the polygon.</summary>
      /// <param name="buffer">This buffer should be allocated to be only as large as the screen area.</param>
      /// <param name="context">The current visualization state.</param>
      /// <param name="label">The text in label.</param>
      /// <param name="font">The font used when drawing.</param>
      /// <param name="foreColor">The text color.</param>
      /// <param name="backColor">The background color.</param>
      private void PaintLabel(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, string label, SolmetorFont font, Color foreColor, Color backColor)
      {
         // Nothing is drawn without text or points. The points check also keeps the top-most-point
         // search from running on an empty list.
         if (string.IsNullOrEmpty(label) || this.mPolygon.PointCount == 0)
         {
            return;
         }

         // A null font falls back to the buffer's default font.
         if (font == null)
         {
            font = buffer.DefaultFont;
         }

         RectangleF labelRect = this.GetLabelRectangle(buffer, context, label, font);

         // Draw the text.
         buffer.DrawString(label, font, foreColor, backColor, labelRect.ToRectangle(), SolmetorTextFormat.Top);
      }
      #region IGraphic implementation

      /// <summary>Renders the graphic.</summary>
      /// <param name="buffer">This buffer should be allocated to be only as large as the screen area.</param>
      /// <param name="context">The current visualization state.</param>
      /// <param name="transparentColor">Unused.</param>
      public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
      {
         if (this.mPolygon == null || this.mPolygon.PointCount == 0)
         {
            return;
         }

         int scaledWidth = this.GetLineWidth(context);
         Color color = this.GetDrawColor(context);

         // Draw the polygon itself.
         Point[] scaledPolygon = this.mPolygon.PointList.Select(context.SensorToClient).Select(GraphicMath.RoundPoint).ToArray();
         buffer.DrawPolygon(color, scaledPolygon, scaledWidth);

         if (context.State == SolmetorDisplayState.EditingGraphics)
         {
            if (this.GetBoundingBoxVisible(context))
            {
               var scaledBox = context.SensorToClient(this.BoundingBox);
               this.DrawBoundingBox(buffer, context, scaledBox);
            }
         }
         else if (context.State != SolmetorDisplayState.EditingGraphics && this.SelectedPointList != null)
         {
            foreach (int pointIndex in this.SelectedPointList)
            {
               if (pointIndex >= 0 && pointIndex < scaledPolygon.Length)
               {
                  var nextPoint = scaledPolygon[pointIndex];
                  buffer.DrawArc(this.SelectedColor, nextPoint.X, nextPoint.Y, 5, 0, 360, 1);
               }
            }
         }

         // An empty foreground colour falls back to the shape's draw colour.
         Color labelColor = this.LabelForegroundColor.IsEmpty ? color : this.LabelForegroundColor;
         this.PaintLabel(buffer, context, this.mPolygon.Label, this.Font, labelColor, this.LabelBackgroundColor);
      }

      /// <summary>Renders the origin of the graphic.</summary>
      /// <param name="buffer">This buffer should be allocated to be only as large as the screen area.</param>
      /// <param name="context">The current visualization state.</param>
      /// <param name="editMode">Indicates the edit mode.</param>
      public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
      {
         RectangleF box = context.SensorToClient(this.BoundingBox);
         Point center = GraphicMath.RoundPoint(box.Left + (box.Width / 2), box.Top + (box.Height / 2));

         switch (editMode)
         {
            case SolmetorEditFlags.Move:
               // The row (Y) is passed before the column (X).
               this.DrawMoveOrigin(buffer, center, (int)Math.Floor(BoundingBox.Y), (int)Math.Floor(BoundingBox.X));
               break;
            case SolmetorEditFlags.Rotate:
               this.DrawRotateOrigin(buffer, center);
               break;
            case SolmetorEditFlags.Resize:
               this.DrawResizeOrigin(buffer, center, 0, (int)Math.Ceiling(this.BoundingBox.Width), (int)Math.Ceiling(this.BoundingBox.Height));
               break;
         }
      }
      #endregion IGraphic

      #region IDisplayableGraphic implementation

      /// <summary>Modifies this graphic.</summary>
      /// <param name="editMode">The type of modification being made.</param>
      /// <param name="dx">A horizontal scale factor.</param>
      /// <param name="dy">A vertical scale factor.</param>
      public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
      {
         switch (editMode)
         {
            case SolmetorEditFlags.Move:
               this.Translate(dx, dy);
               break;

            case SolmetorEditFlags.Resize:
               // Resize scales about the centre, from the current box and points. The dx and dy
               // values are growths in pixels, not factors: 100 wide plus 4 gives 104.
               this.Scale(dx, dy, ScaleHandleSide.ScaleCenter, this.BoundingBox, this.Points);
               break;
            case SolmetorEditFlags.Rotate:
               // The horizontal delta is passed straight through as the angle in radians. The
               // vertical delta is ignored.
               this.Rotate(dx);
               break;
         }

         // Null makes the adjustment string be rebuilt after every change.
         UpdateAdjustmentString(null);
      }

      /// <summary>Gets the area for this polygon.</summary>
      public override double Area
      {
         get { return this.mPolygon.Area; }
      }

      /// <summary>Gets the current adjustment text for this adjustment.</summary>
      public override string AdjustmentString
      {
         get
         {
            // Flooring X and Y, ceilinging width and height so that the bounding box prompt is an integer-valued box that includes
            // the polygon and has integer-valued coordinates.
            RectangleF box = new RectangleF();
            // Flooring the origin and ceiling the size gives integer values. Example: X 10.4
            // becomes 10, and width 20.2 becomes 21.
            box.X = (float)Math.Floor(BoundingBox.X);
            box.Y = (float)Math.Floor(BoundingBox.Y);
            box.Width = (float)Math.Ceiling(BoundingBox.Width);
            box.Height = (float)Math.Ceiling(BoundingBox.Height);

            string boundingBoxPtString = FormatPoint(box.Location);
            string boundingBoxSizeString = FormatSize(box.Size);

            return string.Format(CultureInfo.CurrentCulture,
               InSightDisplay.DisplayableScreenRectangleAdjustmentFormat,
               boundingBoxPtString, boundingBoxSizeString);
         }
      }

      /// <summary>Gets the edit handles used to change the graphic.</summary>
      /// <returns>An array of edit handles.</returns>
      public override SolmetorEditHandle[] GetEditHandles()
      {
         var handles = new List<SolmetorEditHandle>();

         if (this.CanEdit(SolmetorEditFlags.Rotate))
         {
            handles.Add(new RotateHandle(this));
         }

         if (this.CanEdit(SolmetorEditFlags.MovePoint))
         {
            for (int i = 0; i < this.mPolygon.PointCount; ++i)
            {
               handles.Add(new VertexHandle(this, i));
            }
         }

         // Edge handles are left out once the polygon holds the maximum number of points.
         if (this.CanEdit(SolmetorEditFlags.InsertPoint) && this.mPolygon.PointCount < MaxPointCount)
         {
            for (int i = 0; i < this.mPolygon.PointCount; ++i)
            {
               handles.Add(new EdgeHandle(this, i));
            }
         }

         if (this.CanEdit(SolmetorEditFlags.Resize))
         {
            handles.Add(new ScaleHandle(this, ScaleHandleSide.ScaleLeft));
            handles.Add(new ScaleHandle(this, ScaleHandleSide.ScaleRight));
            handles.Add(new ScaleHandle(this, ScaleHandleSide.ScaleTop));
            handles.Add(new ScaleHandle(this, ScaleHandleSide.ScaleBottom));
         }

         if (this.CanEdit(SolmetorEditFlags.Move))
         {
            handles.Add(new MovePolylineHandle(this));
         }

         return handles.ToArray();
      }

      /// <summary>Checks to see whether or not the graphic is in bounds.</summary>
      /// <returns>True if the bounding box lies within the edit bounds.</returns>
      public override bool IsInBounds()
      {
         return this.EditBounds.Contains(BoundingBox);
      }

      /// <summary>Checks to see whether or not a point is in the graphic.</summary>
      /// <param name="p">Location being checked.</param>
      /// <param name="context">The display context.</param>
      /// <returns>True if bounding box contains the location.</returns>
      public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
      {
         // Hit testing uses the bounding box, so a point inside the box but outside the polygon
         // still counts as contained.
         return this.BoundingBox.Contains(p);
      }

      /// <summary>Returns the encapsulated Graphic. </summary>
      public override SolmetorGraphic InSightGraphic
      {
         get { return this.mPolygon; }
      }

      /// <summary>Returns whether this graphic is contained within the bounds of a specified region.</summary>
      /// <param name="region">The region within which whould it be checked if this polygon is within bounds.</param>
      /// <returns>True if this is contained within bounds.</returns>
      public override bool IsContainedInRegion(SolmetorDisplayableRegion region)
      {
         return region.BoundingBox.Contains(this.BoundingBox);
      }

      /// <summary>Gets the BoundingBox of the Wrapped Polygon. </summary>
      public override RectangleF BoundingBox
      {
         get { return this.mPolygon.BoundingBox; }
      }
      #endregion

      /// <summary>Creates a System.Drawing.Region representing a displayable polygon.</summary>
      /// <param name="context">Current display context.</param>
      /// <returns>A region graphic for the current polygon.</returns>
      public Region CreateRegion(ISolmetorDisplayContext context)
      {
         // Fewer than three points enclose no area, so the caller gets null and must handle it.
         if (this.mPolygon.PointCount < 3)
         {
            return null;
         }

         var polyPoints = new PointF[this.mPolygon.PointCount];
         for (int i = 0; i < this.mPolygon.PointCount; ++i)
         {
            polyPoints[i] = context.SensorToClient(this.mPolygon.GetPoint(i));
         }

         using (var path = new System.Drawing.Drawing2D.GraphicsPath())
         {
            path.AddPolygon(polyPoints);
            return new Region(path);
         }
      }

      /// <summary>Perform rigid transform by translation vector [dx,dy].</summary>
      /// <param name="dx">Amount to translate in X.</param>
      /// <param name="dy">Amount to translate in Y.</param>
      public void Translate(float dx, float dy)
      {
         SolmetorImageLocation newCorner;
         SolmetorImageLocation[] oldPoints = this.mPolygon.Points;
         // SolmetorImageLocation is modified through a copy, and each copy is written back into the
         // array.
         for (int i = 0; i < oldPoints.Length; i++)
         {
            newCorner = oldPoints[i];
            newCorner.Column += dx;
            newCorner.Row += dy;
            oldPoints[i] = newCorner;
         }

         // The array is assigned back so the polygon receives the new points as one whole update.
         this.mPolygon.Points = oldPoints;
      }

      /// <summary>
      /// Rotates the polygon by the specified angle around a specified point.
      /// </summary>
      /// <param name="rotationPoint">Point to rotate around.</param>
      /// <param name="theta">Angle in radians.</param>
      public void Rotate(PointF rotationPoint, double theta)
      {
         SolmetorImageLocation[] points = this.mPolygon.Points;

         SolmetorImageLocation newPoint = new SolmetorImageLocation();
         PointF oldPoint = new PointF();
         for (int i = 0; i < points.Length; i++)
         {
            oldPoint.X = points[i].Column;
            oldPoint.Y = points[i].Row;

            // Rotation works in sensor coordinates, with X as the column and Y as the row.
            oldPoint = GraphicMath.RotatePoint(rotationPoint, oldPoint, theta);

            newPoint.Column = oldPoint.X;
            newPoint.Row = oldPoint.Y;

            // The single newPoint instance can be reused because each assignment stores its value
            // in the array.
            points[i] = newPoint;
         }

         this.mPolygon.Points = points;
      }

      /// <summary>Set the available edit bits.</summary>
      /// <param name="flags">Desired edit mode flags.</param>
      public void SetEditFlags(SolmetorEditFlags flags)
      {
         this.EditFlags = flags;
      }

      /// <summary>Draws text next to the polygon.</summary>
      /// <param name="buffer">This buffer should be allocated to be only as large as the screen area.</param>
      /// <param name="context">The current visualization state.</param>
      /// <param name="label">The text in label.</param>
      /// <param name="font">The font used when drawing.</param>
      /// <param name="color">The text color.</param>
      public void DrawLabel(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, string label, SolmetorFont font, Color color)
      {
         // Fallback order: the colour passed in, then LabelForegroundColor, then the shape's draw
         // colour.
         if (color == Color.Empty)
         {
            color = this.LabelForegroundColor;
         }

         if (color == Color.Empty)
         {
            color = this.GetDrawColor(context);
         }

         this.PaintLabel(buffer, context, label, font, color, this.LabelBackgroundColor);
      }

      #region IPolylineShape Members

      /// <summary>Accesses the graphic that is the base for a polygon shape.</summary>
      ISolmetorEditableDisplayGraphic IPolylineShape.Graphic
      {
         get { return this; }
      }

      /// <summary>Default implementation of base class for a polygon.</summary>
      int IPolylineShape.PointCount
      {
         get { return this.mPolygon.PointCount; }
      }

      /// <summary>True for a closed polygon.</summary>
      bool IPolylineShape.IsClosed
      {
         get { return true; }
      }

      /// <summary>Updates the adjustment string.</summary>
      /// <param name="value">New value of the adjustment string, or empty string to recompute.</param>
      void IEditablePolylineShape.UpdateAdjustmentString(string value)
      {
         this.UpdateAdjustmentString(value);
      }

      /// <summary>Query whether insertion is allowed at a specified index.</summary>
      /// <param name="pointIndex">The specified index.</param>
      /// <returns>True if insertion is permitted.</returns>
      /// <remarks>Insertable while the total number of points is below MaxPointCount.</remarks>
      bool IEditablePolylineShape.CanInsertPoint(int pointIndex)
      {
         // The index does not matter, because only the point count limits insertion.
         return this.mPolygon.PointCount < MaxPointCount;
      }

      /// <summary>Query whether a point at a specified index can be deleted.</summary>
      /// <param name="pointIndex">The specified index.</param>
      /// <returns>True if deletion is permitted.</returns>
      /// <remarks>Deletion is permitted if there are more than three points, because Solmetor wants at least triangles.</remarks>
      bool IEditablePolylineShape.CanDeletePoint(int pointIndex)
      {
         // Indices outside the point range are refused before the count and the edit flag are
         // checked.
         if (pointIndex < 0 || pointIndex >= this.mPolygon.PointCount)
         {
            return false;
         }

         // At least three points are always kept, so the shape stays a polygon.
         if (this.mPolygon.PointCount <= 3)
         {
            return false;
         }

         return this.CanEdit(SolmetorEditFlags.DeletePoint);
      }

      /// <summary>Query whether points following a specified index can be deleted.</summary>
      /// <param name="pointIndex">The specified index.</param>
      /// <returns>Always false.</returns>
      /// <remarks>Polygons do not consist of multiple subregions, so this overload is an invalid operation.</remarks>
      bool IEditablePolylineShape.CanDeletePointsAfter(int pointIndex)
      {
         return false;
      }

      /// <summary>Query whether points preceding a specified index can be deleted.</summary>
      /// <param name="pointIndex">The specified index.</param>
      /// <returns>Always false.</returns>
      /// <remarks>Polygons do not consist of multiple subregions, so this overload is an invalid operation.</remarks>
      bool IEditablePolylineShape.CanDeletePointsBefore(int pointIndex)
      {
         return false;
      }

      /// <summary>Delete points following the specified index.</summary>
      /// <param name="pointIndex">The specified index.</param>
      /// <remarks>(Overload no op) Polygons do not consist of multiple subregions, so this overload is an invalid operation. No code to execute.</remarks>
      void IEditablePolylineShape.DeletePointsAfter(int pointIndex)
      {
      }

      /// <summary>Delete points preceding the specified index.</summary>
      /// <param name="pointIndex">The specified index.</param>
      /// <remarks>(Overload no op) Polygons do not consist of multiple subregions, so this overload is an invalid operation. No code to execute.</remarks>
      void IEditablePolylineShape.DeletePointsBefore(int pointIndex)
      {
      }

      /// <summary>Query whether the polyline can be opened at a specified index.</summary>
      /// <param name="pointIndex">The specified index.</param>
      /// <returns>Always false.</returns>
      /// <remarks>Polygons are always closed, so this overload is an invalid operation.</remarks>
      bool IEditablePolylineShape.CanOpenPolygon(int pointIndex)
      {
         return false;
      }

      /// <summary>Open the polyline at a specified index.</summary>
      /// <param name="pointIndex">Index to open the polyline.</param>
      /// <remarks>(Overload no op) Polygons only consist of one subregion, so this overload is an invalid operation. No code to execute.</remarks>
      void IEditablePolylineShape.OpenPolygon(int pointIndex)
      {
      }

      /// <summary>Query whether the polyline can be closed.</summary>
      /// <returns>Always false.</returns>
      /// <remarks>Polygons are always closed, so this overload is an invalid operation.</remarks>
      bool IEditablePolylineShape.CanClosePolyline()
      {
         return false;
      }

      /// <summary>Close the polyline.</summary>
      /// <remarks>(Overload no op) Polygons only consist of one subregion, so this overload is an invalid operation. No code to execute.</remarks>
      void IEditablePolylineShape.ClosePolyline()
      {
      }

      /// <summary>Clones the polygon's points.</summary>
      /// <returns>Array of points.</returns>
      SolmetorImageLocation[] IScalablePolylineShape.CloneVertices()
      {
         // The array is cloned so that later edits do not change the saved copy used as the
         // scaling reference.
         return (SolmetorImageLocation[])this.mPolygon.Points.Clone();
      }

      #endregion
   }
}
