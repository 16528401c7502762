using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using EZBuilder = Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
	/// <summary>
	///   Calibrate by specifying pixel locations of lines with known distances
	/// </summary>
	public class XYScaleCalibration : FeatureCalibrationBase, IFeatureCalibration
	{
		/// <summary>
		///   Constructor called by the CreateCalibration method in the XYScaleCalibrationMgr class.
		/// </summary>
		/// <param name="easyBuilderSystem">The EasyBuilder system.</param>
		/// <param name="cellRange">Location of the top corner of the calibration snippet in the jobs spreadsheet.</param>
		/// <param name="guid">The GUID if the calibration snippet.</param>
        internal XYScaleCalibration(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, System.Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
		{
			// Find the cell locations of the cells we need to read.
			mXLine0RegionLocation = FindTaggedLocation("XLine0Region");
			// The X and Y axes each keep their own pair of region cells and edge-point cells, so
			// an edit on one axis leaves the other axis untouched.
			mXLine1RegionLocation = FindTaggedLocation("XLine1Region");
			mXEdgeX1Location = FindTaggedLocation("XEdgeX1");
			mXEdgeY1Location = FindTaggedLocation("XEdgeY1");
			mXEdgeX2Location = FindTaggedLocation("XEdgeX2");
			mXEdgeY2Location = FindTaggedLocation("XEdgeY2");

			mYLine0RegionLocation = FindTaggedLocation("YLine0Region");
			mYLine1RegionLocation = FindTaggedLocation("YLine1Region");
			mYEdgeX1Location = FindTaggedLocation("YEdgeX1");
			mYEdgeY1Location = FindTaggedLocation("YEdgeY1");
			mYEdgeX2Location = FindTaggedLocation("YEdgeX2");
			mYEdgeY2Location = FindTaggedLocation("YEdgeY2");
		}

		protected override void DisposeInternal()
		{
			// Listeners hear Disposed before the display handlers are removed and before the base
			// class releases anything.
			if (Disposed != null)
            {
                Disposed(this, System.EventArgs.Empty);
            }

			// The handlers are attached only while an edit session runs, so they are removed here
			// only if a session is still open at disposal.
			if (mInteractiveGraphicsActive)
			{
				SolmetorInSightDisplay display = mEasyBuilderSystem != null ? mEasyBuilderSystem.Display : null;
				if (display != null)
				{
					display.PaintGraphics -= Display_PaintGraphics;
					display.MouseMove -= Display_MouseMove;
				}
			}

			base.DisposeInternal();
		}

		/// <summary>
		///   Event raised when this object is beginning the disposal process
		/// </summary>
		public event System.EventHandler Disposed;

		/// <summary>
		///   'variable name' field.
		/// </summary>
		public override string BrowseName
		{
			get
            {
                return "X/Y Edge-to-Edge";
            }
		}

		/// <summary>
		///   'display name' field.
		/// </summary>
		public override string DisplayName
		{
			get
            {
                return Resources.EZBuilderView.XYScaleCalibration;
            }
		}

		public override System.Collections.Generic.List<System.Windows.Forms.Control> GetEditControls()
		{
			List<Control> controls = base.GetEditControls();

			if (FeatureControl != null)
			{
				FeatureControl.CalibrationMethod = this;
				FeatureControl.SelectText = Resources.EZBuilderView.DefineHorizontalMeasurement;
				FeatureControl.YSelectText = Resources.EZBuilderView.DefineVerticalMeasurement;
				FeatureControl.DimensionText = Resources.EZBuilderView.HorizontalDimension;
				FeatureControl.YDimensionText = Resources.EZBuilderView.VerticalDimension;
			}

			return controls;
		}

		public void SelectFeatures(bool yaxis)
		{
			SelectPart(yaxis);

			if (FeatureControl.AutoExtract)
			{
				FeatureControl.Instructions = Resources.EZBuilderView.SelectTwoLines;
			}
			else
			{
				FeatureControl.Instructions = Resources.EZBuilderView.PlaceTwoLines;
			}
		}

		public override void OnAutoExtractChanged()
		{
			base.OnAutoExtractChanged();

            if (FeatureControl.AutoExtract)
            {
                FeatureControl.Instructions = Resources.EZBuilderView.SelectTwoLines;
            }
            else
            {
                FeatureControl.Instructions = Resources.EZBuilderView.PlaceTwoLines;
            }
		}

		public override void OnCalibrate()
		{
			base.OnCalibrate();

			FeatureControl.DimensionString = DimensionString;
			FeatureControl.Edge1 = XEdge1;
			FeatureControl.Edge2 = XEdge2;
			FeatureControl.YEdge1 = YEdge1;
			FeatureControl.YEdge2 = YEdge2;
		}

		protected override void Update()
		{
			base.Update();

			if (Calibrated)
			{
				FeatureControl.Shape = CalibrationShape.Line;
				FeatureControl.Edge1 = XEdge1;
				FeatureControl.Edge2 = XEdge2;
				FeatureControl.YEdge1 = YEdge1;
				FeatureControl.YEdge2 = YEdge2;
			}
		}

		public System.Drawing.Point XEdge1
		{
			get
			{
				// The cell value is truncated toward zero when cast to int, so 12.9 becomes 12 and
				// -0.5 becomes 0.
				int x = (int)mEasyBuilderSystem.GetCellFloat(mXEdgeX1Location);
				int y = (int)mEasyBuilderSystem.GetCellFloat(mXEdgeY1Location);
				return new System.Drawing.Point(x, y);
			}
		}

		public System.Drawing.Point XEdge2
		{
			get
			{
				int x = (int)mEasyBuilderSystem.GetCellFloat(mXEdgeX2Location);
				int y = (int)mEasyBuilderSystem.GetCellFloat(mXEdgeY2Location);
				return new System.Drawing.Point(x, y);
			}
		}

		public System.Drawing.Point YEdge1
		{
			get
			{
				int x = (int)mEasyBuilderSystem.GetCellFloat(mYEdgeX1Location);
				int y = (int)mEasyBuilderSystem.GetCellFloat(mYEdgeY1Location);
				return new System.Drawing.Point(x, y);
			}
		}

		public System.Drawing.Point YEdge2
		{
			get
			{
				int x = (int)mEasyBuilderSystem.GetCellFloat(mYEdgeX2Location);
				int y = (int)mEasyBuilderSystem.GetCellFloat(mYEdgeY2Location);
				return new System.Drawing.Point(x, y);
			}
		}

		public void SelectPart(bool yaxis)
		{
			List<SolmetorEditableDisplayGraphic> calipers = mEasyBuilderSystem.FindLines();
            // With fewer than two lines found, there is no pair to pick from, so the mode switches
            // to placing regions by hand.
            if (calipers.Count <= 1)
            {
                FeatureControl.AutoExtract = false;
            }

			// This points the working region cells at the chosen axis, and FindEdgesCompleted
			// later writes into whichever pair was chosen here.
			if (yaxis)
			{
				mLine0RegionLocation = mYLine0RegionLocation;
				mLine1RegionLocation = mYLine1RegionLocation;
			}
			else
			{
				mLine0RegionLocation = mXLine0RegionLocation;
				mLine1RegionLocation = mXLine1RegionLocation;
			}

			// Only region cells that exist in the snippet are shown as editable graphics, and each
			// one is added after the found lines.
			if (mLine0RegionLocation.IsValid)
			{
				EasyEditRegion regionRange = new EasyEditRegion(mLine0RegionLocation);
				SolmetorEditableDisplayGraphic regionGraphic = regionRange.GetGraphic(mEasyBuilderSystem.InSight.Results.Cells);
				regionGraphic.EditFlags = SolmetorEditFlags.CanDrag | SolmetorEditFlags.CanPan | SolmetorEditFlags.CanZoom;
				regionGraphic.Color = Color.Cyan;
				regionGraphic.SelectedColor = Color.Magenta;
				regionGraphic.EditBounds = mEasyBuilderSystem.GetEditBounds();
				regionGraphic.Visible = true;
				EasyEditRegion.FitRegion(regionGraphic as SolmetorDisplayableRegion);
				calipers.Add(regionGraphic);
			}

			if (mLine1RegionLocation.IsValid)
			{
				EasyEditRegion regionRange = new EasyEditRegion(mLine1RegionLocation);
				SolmetorEditableDisplayGraphic regionGraphic = regionRange.GetGraphic(mEasyBuilderSystem.InSight.Results.Cells);
				regionGraphic.EditFlags = SolmetorEditFlags.CanDrag | SolmetorEditFlags.CanPan | SolmetorEditFlags.CanZoom;
				regionGraphic.Color = Color.Cyan;
				regionGraphic.SelectedColor = Color.Magenta;
				regionGraphic.EditBounds = mEasyBuilderSystem.GetEditBounds();
				regionGraphic.Visible = true;
				EasyEditRegion.FitRegion(regionGraphic as SolmetorDisplayableRegion);
				calipers.Add(regionGraphic);
			}

			mEditGraphics = calipers;

			// This runs after AutoExtract may have been forced off above, so the instructions
			// match the mode actually in effect.
			OnAutoExtractChanged();
			FeatureControl.SelectFeaturesVisible = true;

			// Show interactive graphics.
			mSelectedGraphics.Clear();
            mEasyBuilderSystem.Display.PaintGraphics += Display_PaintGraphics;
            mEasyBuilderSystem.Display.MouseMove += Display_MouseMove;

			mEasyBuilderSystem.Display.ShowGraphics = true;

			// The action is needed while editing, but the action must be turned off when the edit mode
			// is exited so that the user can see the results.
			mEasyBuilderSystem.Display.Edit.LiveAcquire.Suppressed = true;

			// Changes will be accepted as we go along.
			mEasyBuilderSystem.Display.Edit.SuppressChanges(false);

			// Start edit
			mEasyBuilderSystem.Display.EditInternalGraphics(calipers, null, OnEdgeGraphicChanged, FindEdgesCompleted);

			// DisposeInternal reads this flag to decide whether the display handlers still need to
			// be detached.
			mInteractiveGraphicsActive = true;
		}

        /// <summary>
        /// If only one graphic is selected then display a line that indicates that the selected graphic is the first graphic.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e"><see cref="System.Windows.Forms.PaintEventArgs"/> object.</param>
        private void Display_PaintGraphics(object sender, PaintEventArgs e)
        {
            if (mEasyBuilderSystem == null)
            {
                return;
            }

            // While exactly one line or circle is picked, a rubber-band line runs from its center
            // or midpoint to the mouse, showing which graphic was picked first.
            if (mPlotEnabled && mSelectedGraphics.Count == 1)
            {
                PointF start = PointF.Empty;
                if (mSelectedGraphics[0] is SolmetorDisplayableCircle)
                {
                    SolmetorDisplayableCircle circle = (SolmetorDisplayableCircle)mSelectedGraphics[0];
                    start = new PointF(circle.CircleGraphic.Center.Column, circle.CircleGraphic.Center.Row);
                }
                else if (mSelectedGraphics[0] is SolmetorDisplayableLine)
                {
                    SolmetorDisplayableLine line = (SolmetorDisplayableLine)mSelectedGraphics[0];
                    start = new PointF((line.Line.StartPoint.Column + line.Line.EndPoint.Column) / 2, (line.Line.StartPoint.Row + line.Line.EndPoint.Row) / 2);
                }

                var mousePoint = new[] { mMousePoint };
                // The mouse position is in client pixels and has to be mapped into sensor (image)
                // coordinates before it can be drawn with the graphics.
                mEasyBuilderSystem.Display.ClientToSensorTransform.TransformPoints(mousePoint);
                var end = (PointF)(SolmetorImageLocation)mousePoint[0];

                // An empty start means the selected graphic is neither a circle nor a line, so
                // nothing is drawn.
                if (!start.IsEmpty)
                {
                    e.Graphics.DrawLine(Pens.Red, start, end);
                }
            }
        }

        private void Display_MouseMove(object sender, MouseEventArgs e)
        {
            if (mEasyBuilderSystem == null)
            {
                return;
            }
            
            mMousePoint = new Point(e.X, e.Y);
            // Each mouse move forces a repaint so the rubber-band line follows the cursor.
            mEasyBuilderSystem.Display.Invalidate();
        }

        /// <summary>
		///   Responds to calipers being moved.
		/// </summary>
		/// <param name="sender">Object to which the event is bound.</param>
		/// <param name="e">Arguments which trigger the event.</param>
		private void OnEdgeGraphicChanged(object sender, SolmetorEditEventArgs e)
		{
			if (mEasyBuilderSystem == null)
			{
				return;
			}

			if (e.Value == null)
			{
				mSelectedGraphics.Clear();
				return;
			}

			// Picking a line adds it to the selection, and the second line accepts the edit
			// automatically. After two lines are picked, further picks leave the selection
			// unchanged.
			if (e.Value is SolmetorDisplayableLine)
			{
				mPlotEnabled = true;

				SolmetorDisplayableLine displayableLine = e.Value as SolmetorDisplayableLine;
				switch (mSelectedGraphics.Count)
				{
					case 0:
						mSelectedGraphics.Add(displayableLine);
						break;
					case 1:
						mSelectedGraphics.Add(displayableLine);
						mEasyBuilderSystem.Display.Edit.AcceptChanges.Execute();
						break;
				}
			}
			else if (e.Value is SolmetorDisplayableRegion)
			{
				mPlotEnabled = false;
				mSelectedGraphics.Clear();
			}
		}

		/// <summary>
		///   Calipers have been moved and the edit process is completed.  Accept the values
		///   of the lines as inputs to the job spreadsheet.
		/// </summary>
		/// <param name="sender">Object to which the event is bound.</param>
		/// <param name="e">Arguments which trigger the event.</param>
		private void FindEdgesCompleted(object sender, SolmetorEditEventArgs e)
		{
			if (mEasyBuilderSystem == null)
			{
				return;
			}
			
            // Live acquisition and the paint and mouse handlers are restored before e.Accept is
            // checked, so a cancelled edit also ends the session.
            mEasyBuilderSystem.Display.Edit.LiveAcquire.Suppressed = false;
            mEasyBuilderSystem.Display.PaintGraphics -= Display_PaintGraphics;
            mEasyBuilderSystem.Display.MouseMove -= Display_MouseMove;
			mPlotEnabled = false;

			if (e.Accept)
			{
				if (mSelectedGraphics.Count == 2)
				{
					// If the lines are oriented horizontally, we are determining vertical calibration. Check direction of lines first.
					double angle = Math.Abs(PointToPointAngle(((SolmetorDisplayableLine)mSelectedGraphics[0]).Line.StartPoint, ((SolmetorDisplayableLine)mSelectedGraphics[0]).Line.EndPoint));

					if (angle > 45 && angle < 135)
                    {
                        int direction = DetermineHOrientation(mSelectedGraphics[0] as SolmetorDisplayableLine, mSelectedGraphics[1] as SolmetorDisplayableLine);
                        InsertVerticalLineRegion(mSelectedGraphics[0] as SolmetorDisplayableLine, mLine0RegionLocation, direction, 0);
                        InsertVerticalLineRegion(mSelectedGraphics[1] as SolmetorDisplayableLine, mLine1RegionLocation, direction, 1);
                    }
                    else
                    {
                        // Else, the lines are oriented vertically, and we are determining horizontal calibration.
                        int direction = DetermineVOrientation(mSelectedGraphics[0] as SolmetorDisplayableLine, mSelectedGraphics[1] as SolmetorDisplayableLine);
                        InsertHorizontalLineRegion(mSelectedGraphics[0] as SolmetorDisplayableLine, mLine0RegionLocation, direction, 0);
                        InsertHorizontalLineRegion(mSelectedGraphics[1] as SolmetorDisplayableLine, mLine1RegionLocation, direction, 1);
					}
				}
				else if (e.Value is ISolmetorEditableDisplayGraphic[])
                {
                    var graphics = e.Value as ISolmetorEditableDisplayGraphic[];
                    SolmetorCellLocation[] lines = new SolmetorCellLocation[2] { mLine0RegionLocation, mLine1RegionLocation };
                    
                    if (graphics != null && graphics.Length >= 2)
                    {
                        // Only the first two region graphics are written to the two region cells,
                        // and any line graphics in the array are skipped.
                        for (int i = 0, regionIndex = 0; i < graphics.Length && regionIndex < 2; i++)
                        {
                            ISolmetorEditableDisplayGraphic graphic = graphics[i];

                            if (graphic is SolmetorDisplayableRegion)
                            {
                                SolmetorDisplayableRegion region = graphic as SolmetorDisplayableRegion;
                                SolmetorGraphicRegion graphicRegion = new SolmetorGraphicRegion(lines[regionIndex++], region.Region.Location, region.Region.Height, region.Region.Width, region.Region.Angle, region.Region.Curve, string.Empty);
						mEasyBuilderSystem.InSight.SetEditGraphic(graphicRegion);
                    }
                }
                    }
				}
			}

			// This runs whether or not the edit was accepted, so the selection panel always closes
			// when the session ends.
			FeatureControl.SelectFeaturesVisible = false;
			mInteractiveGraphicsActive = false;
		}

        /// <summary>
        /// Determines the orientation of a pair of horizontal lines.
        /// </summary>
        /// <param name="line1">First line.</param>
        /// <param name="line2">Second line.</param>
        /// <returns>
        /// 0 if line1 is to the left of line2
        /// 1 if line1 is to the right of line2
        /// </returns>
        private int DetermineHOrientation(SolmetorDisplayableLine line1, SolmetorDisplayableLine line2)
        {
            // Convert.ToInt32 rounds half to even, so a midpoint of 10.5 becomes 10 and 11.5
            // becomes 12.
            int pixelRow = Convert.ToInt32((line1.Line.StartPoint.Row + line1.Line.EndPoint.Row) / 2);
            int pixelCol = Convert.ToInt32((line1.Line.StartPoint.Column + line1.Line.EndPoint.Column) / 2);
            Point line1Center = new Point(pixelCol, pixelRow);
            
            pixelRow = Convert.ToInt32((line2.Line.StartPoint.Row + line2.Line.EndPoint.Row) / 2);
            pixelCol = Convert.ToInt32((line2.Line.StartPoint.Column + line2.Line.EndPoint.Column) / 2);
            Point line2Center = new Point(pixelCol, pixelRow);

            // When the two centers are equal, line1 is treated as lying on the right and the
            // method returns 1.
            if (line1Center.X < line2Center.X)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        
        /// <summary>
        /// Determines the orientation of a pair of vertical lines.
        /// </summary>
        /// <param name="line1">First line.</param>
        /// <param name="line2">Second line.</param>
        /// <returns>
        /// 0 if line1 is above line2
        /// 1 if line1 is below line2
        /// </returns>
        private int DetermineVOrientation(SolmetorDisplayableLine line1, SolmetorDisplayableLine line2)
        {
            int pixelRow = Convert.ToInt32((line1.Line.StartPoint.Row + line1.Line.EndPoint.Row) / 2);
            int pixelCol = Convert.ToInt32((line1.Line.StartPoint.Column + line1.Line.EndPoint.Column) / 2);
            Point line1Center = new Point(pixelCol, pixelRow);

            pixelRow = Convert.ToInt32((line2.Line.StartPoint.Row + line2.Line.EndPoint.Row) / 2);
            pixelCol = Convert.ToInt32((line2.Line.StartPoint.Column + line2.Line.EndPoint.Column) / 2);
            Point line2Center = new Point(pixelCol, pixelRow);

            // When the two centers are equal, line1 is treated as lying below and the method
            // returns 1.
            if (line1Center.Y < line2Center.Y)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Inserts a horizontal line region if loc.IsValid is true.
        /// </summary>
        /// <param name="line">SolmetorDisplayableLine.</param>
        /// <param name="loc">SolmetorCellLocation.</param>
        /// <param name="direction">
        /// Direction code:
        /// 0: Points to the right
        /// 1: Points to the left.
        /// </param>
        /// <param name="order">
        /// Order code:
        /// 0: First line.
        /// 1: Second line.
        /// </param>
        private void InsertHorizontalLineRegion(SolmetorDisplayableLine line, SolmetorCellLocation loc, int direction, int order)
        {
            if (loc.IsValid)
            {
                // The endpoints are ordered so the region angle comes out the same whichever way
                // the line was drawn. The first and second lines get opposite orders, which points
                // their regions in opposite directions.
                if (line.Line.StartPoint.Column > line.Line.EndPoint.Column)
                {
                    if ((order == 0 && direction == 0) || (order == 1 && direction == 1))
                    {
                        InsertFindLineRegion(line.Line.StartPoint, line.Line.EndPoint, loc);
                    }
                    else
                    {
                        InsertFindLineRegion(line.Line.EndPoint, line.Line.StartPoint, loc);
                    }
                }
                else
                {
                    if ((order == 0 && direction == 0) || (order == 1 && direction == 1))
                    {
                        InsertFindLineRegion(line.Line.EndPoint, line.Line.StartPoint, loc);
                    }
                    else
                    {
                        InsertFindLineRegion(line.Line.StartPoint, line.Line.EndPoint, loc);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a vertical line region if loc.IsValid is true.
        /// </summary>
        /// <param name="line">SolmetorDisplayableLine.</param>
        /// <param name="loc">SolmetorCellLocation.</param>
        /// <param name="direction">
        /// Direction code:
        /// 0: Points to the top
        /// 1: Points to the bottom.
        /// </param>
        /// <param name="order">
        /// Order code:
        /// 0: First line.
        /// 1: Second line.
        /// </param>
        private void InsertVerticalLineRegion(SolmetorDisplayableLine line, SolmetorCellLocation loc, int direction, int order)
        {
            if (loc.IsValid)
            {
                // The endpoints are ordered by row so the region direction does not depend on
                // which end the user drew from.
                if (line.Line.StartPoint.Row < line.Line.EndPoint.Row)
                {
                    if ((order == 0 && direction == 0) || (order == 1 && direction == 1))
                    {
                        InsertFindLineRegion(line.Line.StartPoint, line.Line.EndPoint, loc);
                    }
                    else
                    {
                        InsertFindLineRegion(line.Line.EndPoint, line.Line.StartPoint, loc);
                    }
                }
                else
                {
                    if ((order == 0 && direction == 0) || (order == 1 && direction == 1))
                    {
                        InsertFindLineRegion(line.Line.EndPoint, line.Line.StartPoint, loc);
                    }
                    else
                    {
                        InsertFindLineRegion(line.Line.StartPoint, line.Line.EndPoint, loc);
                    }
                }
            }
        }

        /// <summary>
        /// Add a gauge tool region location to the spreadsheet.
        /// </summary>
        /// <param name="startPoint">
        /// Start point of the line.
        /// </param>
        /// <param name="endPoint">
        /// End point of the line
        /// </param>
        /// <param name="loc">Graphic location in the spreadsheet.</param>
        private void InsertFindLineRegion(SolmetorImageLocation startPoint, SolmetorImageLocation endPoint, SolmetorCellLocation loc)
        {
            if (loc.IsValid)
            {
                // Calculate region angle, make the width and height of the region 20.
                double dAngle = PointToPointAngle(startPoint, endPoint) + 90;
                float rads = (float)((dAngle * Math.PI) / 180); // Convert to radians
                float dist = PointToPointDist(startPoint, endPoint);

                // Determine the center of the region
                SolmetorImageLocation cent = new SolmetorImageLocation(
                    startPoint.Row + (10 * Math.Sin(rads)),
                    startPoint.Column - (10 * Math.Cos(rads)));

                // Create the region graphic
                SolmetorGraphicRegion reg = new SolmetorGraphicRegion(
                    loc,        // Region graphic location
                    cent,       // Center of graphic
                    dist, 20,   // Height/Width
                    (float)dAngle,             // Angle
                    0,          // Curve
                    string.Empty);  // PatName

                // Put the region in the spreadsheet.
				mEasyBuilderSystem.InSight.SetEditGraphic(reg);
            }
        }

        /// <summary>
        /// Calculates the angle in degrees between two points, relative to 3 o'clock (clockwise)
        /// </summary>
        private double PointToPointAngle(PointF p0, PointF p1)
        {
            // The row difference is reversed because image rows grow downward. For a run of 10
            // columns with the row falling by 10, the result is 45.
            return Math.Atan2( p0.Y - p1.Y, p1.X - p0.X ) * 180.0 / Math.PI;
        }

        /// <summary>
        /// Calculates the Distance between two points
        /// </summary>
        private float PointToPointDist(PointF p0, PointF p1)
        {
            double dx = p1.X - p0.X;
            double dy = p1.Y - p0.Y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        private SolmetorCellLocation mLine0RegionLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mLine1RegionLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mXLine0RegionLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mXLine1RegionLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mXEdgeX1Location = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mXEdgeY1Location = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mXEdgeX2Location = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mXEdgeY2Location = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mYLine0RegionLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mYLine1RegionLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mYEdgeX1Location = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mYEdgeY1Location = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mYEdgeX2Location = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mYEdgeY2Location = SolmetorCellLocation.Invalid;

		private bool mInteractiveGraphicsActive;

        /// <summary>
        /// Determines whether the plot is drawn or not.
        /// </summary>
        private bool mPlotEnabled;

        /// <summary>
        /// Mouse position.
        /// </summary>
        private PointF mMousePoint = PointF.Empty;
	}
}
