/*
 * Drives an edge-to-edge calibration: the user picks two lines on the display, and the code writes
 * two find-line regions into spreadsheet cells. SelectPart gathers the candidate lines and the two
 * tagged region graphics, hooks the paint and mouse handlers, and hands the set to the display
 * editor. OnEdgeGraphicChanged collects the picked lines and accepts the edit when the second
 * arrives. FindEdgesCompleted then unhooks the handlers and writes the regions. The cell locations
 * found by tag in the constructor are shared by every step, and the edge points read back from
 * cells feed the feature control.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.CalibrationMethods;
using Cognex.InSight.Graphic;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
	public class LineToLineCalibration : FeatureCalibrationBase, IFeatureCalibration
	{
		public event EventHandler Disposed;

		/// <summary>
		/// Cell locations of the two region cells and the four edge coordinate cells; the region
		/// locations are checked with IsValid before anything is written to them.
		/// </summary>
		private SolmetorCellLocation mLine0RegionLocation;
		private SolmetorCellLocation mLine1RegionLocation;
		private SolmetorCellLocation mEdgeX1Location;
		private SolmetorCellLocation mEdgeY1Location;
		private SolmetorCellLocation mEdgeX2Location;
		private SolmetorCellLocation mEdgeY2Location;
		/// <summary>
		/// Set true once SelectPart hooks the display handlers and false when editing completes;
		/// DisposeInternal relies on it to know whether those handlers still need unhooking.
		/// </summary>
		private bool mInteractiveGraphicsActive;
		/// <summary>
		/// Last mouse position in display client coordinates, not sensor coordinates; the paint
		/// handler transforms it before drawing.
		/// </summary>
		private PointF mMousePoint;
		/// <summary>
		/// True after a line is picked, false after a region is edited or editing completes; it
		/// gates the rubber-band line drawn while waiting for the second pick.
		/// </summary>
		private bool mPlotEnabled;

		internal LineToLineCalibration(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
			: base(easyBuilderSystem, cellRange, guid)
		{
			mLine0RegionLocation = SolmetorCellLocation.Invalid;
			mLine1RegionLocation = SolmetorCellLocation.Invalid;
			mEdgeX1Location = SolmetorCellLocation.Invalid;
			mEdgeY1Location = SolmetorCellLocation.Invalid;
			mEdgeX2Location = SolmetorCellLocation.Invalid;
			mEdgeY2Location = SolmetorCellLocation.Invalid;
			mMousePoint = PointF.Empty;

			// Each tag lookup replaces the Invalid placeholder set above.
			mLine0RegionLocation = this.FindTaggedLocation("Line0Region");
			mLine1RegionLocation = this.FindTaggedLocation("Line1Region");
			mEdgeX1Location = this.FindTaggedLocation("EdgeX1");
			mEdgeY1Location = this.FindTaggedLocation("EdgeY1");
			mEdgeX2Location = this.FindTaggedLocation("EdgeX2");
			mEdgeY2Location = this.FindTaggedLocation("EdgeY2");
		}

		protected override void DisposeInternal()
		{
			// Disposed is raised before the handlers are unhooked and before base disposal runs.
			if (this.Disposed != null)
				this.Disposed(this, EventArgs.Empty);

			// Handlers are unhooked only while a selection is still open, because
			// FindEdgesCompleted already removes them when editing ends.
			if (mInteractiveGraphicsActive == true)
			{
				SolmetorInSightDisplay display = mEasyBuilderSystem != null ? mEasyBuilderSystem.Display : null;
				if (display != null)
				{
					display.PaintGraphics -= new PaintEventHandler(Display_PaintGraphics);
					display.MouseMove -= new MouseEventHandler(Display_MouseMove);
				}
			}
			base.DisposeInternal();
		}

		public override string BrowseName
		{
			get { return "Edge-to-Edge"; }
		}

		public override string DisplayName
		{
			get { return Resources.EZBuilderView.EdgeToEdgeCalibration; }
		}

		public override List<Control> GetEditControls()
		{
			List<Control> controls = base.GetEditControls();
			if (FeatureControl != null)
			{
				FeatureControl.CalibrationMethod = this;
				FeatureControl.SelectText = Resources.EZBuilderView.SelectEdges;
				// The Y-axis labels are cleared and only the X-axis texts are given values.
				FeatureControl.YSelectText = String.Empty;
				FeatureControl.DimensionText = Resources.EZBuilderView.Dimension;
				FeatureControl.YDimensionText = String.Empty;
			}
			return controls;
		}

		public void SelectFeatures(Boolean yaxis)
		{
			// SelectPart may force AutoExtract off when too few lines are found, so the
			// instructions are chosen only after it has run.
			SelectPart();
			if (FeatureControl.AutoExtract == true)
				FeatureControl.Instructions = Resources.EZBuilderView.SelectTwoLines;
			else
				FeatureControl.Instructions = Resources.EZBuilderView.PlaceTwoLines;
		}

		public override void OnAutoExtractChanged()
		{
			base.OnAutoExtractChanged();
			if (FeatureControl.AutoExtract == true)
				FeatureControl.Instructions = Resources.EZBuilderView.SelectTwoLines;
			else
				FeatureControl.Instructions = Resources.EZBuilderView.PlaceTwoLines;
		}

		public override void OnCalibrate()
		{
			base.OnCalibrate();
			FeatureControl.DimensionString = DimensionString;
			FeatureControl.Edge1 = Edge1;
			FeatureControl.Edge2 = Edge2;
		}

		protected override void Update()
		{
			base.Update();
			// The edges are pushed to the control only after a calibration exists, because before
			// that the edge cells hold nothing meaningful.
			if (Calibrated == true)
			{
				FeatureControl.Shape = CalibrationShape.Line;
				FeatureControl.Edge1 = Edge1;
				FeatureControl.Edge2 = Edge2;
			}
		}

		public Point Edge1
		{
			get
			{
				// The float cell value is truncated toward zero by the int cast, so 12.9 becomes
				// 12 and -3.7 becomes -3.
				int x = (int)mEasyBuilderSystem.GetCellFloat(mEdgeX1Location);
				int y = (int)mEasyBuilderSystem.GetCellFloat(mEdgeY1Location);
				return new System.Drawing.Point(x, y);
			}
		}

		public Point Edge2
		{
			get
			{
				int x = (int)mEasyBuilderSystem.GetCellFloat(mEdgeX2Location);
				int y = (int)mEasyBuilderSystem.GetCellFloat(mEdgeY2Location);
				return new System.Drawing.Point(x, y);
			}
		}

		#region Part Selection
		public void SelectPart()
		{
			//Find edges
			List<SolmetorEditableDisplayGraphic> graphics = mEasyBuilderSystem.FindLines();

			//Type = auto_extract
			if (graphics.Count <= 1)
				FeatureControl.AutoExtract = false;

			//If part is selected and displaying in live mode manually create the region for the interactive selection
			if (mLine0RegionLocation.IsValid == true)
			{
				// Each tagged region is added as a cyan graphic that can be moved and resized, so
				// the user can place the two regions by hand instead of picking lines.
				EasyEditRegion region0 = new EasyEditRegion(mLine0RegionLocation);
				SolmetorEditableDisplayGraphic graphic0 = region0.GetGraphic(mEasyBuilderSystem.InSight.Results.Cells);
				graphic0.EditFlags = SolmetorEditFlags.Selectable | SolmetorEditFlags.Draggable | SolmetorEditFlags.Resizable;
				graphic0.Color = Color.Cyan;
				graphic0.SelectedColor = Color.Magenta;
				graphic0.EditBounds = mEasyBuilderSystem.GetEditBounds();
				graphic0.Visible = true;
				EasyEditRegion.FitRegion(graphic0 as SolmetorDisplayableRegion);
				graphics.Add(graphic0);
			}
			if (mLine1RegionLocation.IsValid == true)
			{
				EasyEditRegion region1 = new EasyEditRegion(mLine1RegionLocation);
				SolmetorEditableDisplayGraphic graphic1 = region1.GetGraphic(mEasyBuilderSystem.InSight.Results.Cells);
				graphic1.EditFlags = SolmetorEditFlags.Selectable | SolmetorEditFlags.Draggable | SolmetorEditFlags.Resizable;
				graphic1.Color = Color.Cyan;
				graphic1.SelectedColor = Color.Magenta;
				graphic1.EditBounds = mEasyBuilderSystem.GetEditBounds();
				graphic1.Visible = true;
				EasyEditRegion.FitRegion(graphic1 as SolmetorDisplayableRegion);
				graphics.Add(graphic1);
			}
			// Stored so that the base class holds the same set of graphics that the editor
			// receives.
			mEditGraphics = graphics;

			//Help update the calibration properties
			this.OnAutoExtractChanged();

			//Turn on the selection controls
			FeatureControl.SelectFeaturesVisible = true;

			//Allow Two Lines to be selected
			mSelectedGraphics.Clear();
			mEasyBuilderSystem.Display.PaintGraphics += new PaintEventHandler(Display_PaintGraphics);
			mEasyBuilderSystem.Display.MouseMove += new MouseEventHandler(Display_MouseMove);
			mEasyBuilderSystem.Display.ShowGraphics = true;
			mEasyBuilderSystem.Display.Edit.SuppressChanges(false);
			// Live acquisition stays suppressed until FindEdgesCompleted turns it back on, so the
			// image does not change under the user during selection.
			mEasyBuilderSystem.Display.Edit.LiveAcquire.Suppressed = true;
			// The first callback fires on each selection change and the second fires once when
			// editing is accepted or cancelled.
			mEasyBuilderSystem.Display.EditInternalGraphics(graphics, null, new SolmetorEditEventHandler(OnEdgeGraphicChanged), new SolmetorEditEventHandler(FindEdgesCompleted));
			mInteractiveGraphicsActive = true;
		}

		private void Display_PaintGraphics(object sender, PaintEventArgs e)
		{
			if (mEasyBuilderSystem == null)
				return;

			// While exactly one line is picked, a red line is drawn from the picked feature to the
			// mouse, showing where the second pick will go.
			if (mPlotEnabled == true && mSelectedGraphics.Count == 1)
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
					// Midpoint of the line; a line from (10,20) to (30,40) starts the rubber band
					// at (20,30).
					start = new PointF((line.Line.StartPoint.Column + line.Line.EndPoint.Column) / 2.0f, (line.Line.StartPoint.Row + line.Line.EndPoint.Row) / 2.0f);
				}

				PointF[] points = new PointF[] { mMousePoint };
				mEasyBuilderSystem.Display.ClientToSensorTransform.TransformPoints(points);
				PointF end = (PointF)(SolmetorImageLocation)points[0];
				// Start stays empty for a feature that is neither a circle nor a line, so nothing
				// is drawn; a start of exactly (0,0) also counts as empty.
				if (start.IsEmpty == false)
					e.Graphics.DrawLine(Pens.Red, start, end);
			}
		}

		private void Display_MouseMove(object sender, MouseEventArgs e)
		{
			if (mEasyBuilderSystem == null)
				return;

			mMousePoint = new Point(e.X, e.Y);
			// Invalidating forces a repaint, so Display_PaintGraphics redraws the rubber band at
			// the new mouse position.
			mEasyBuilderSystem.Display.Invalidate();
		}

		private void OnEdgeGraphicChanged(object sender, SolmetorEditEventArgs e)
		{
			if (mEasyBuilderSystem == null)
				return;

			if (e.Value == null)
				mSelectedGraphics.Clear();
			else if (e.Value is SolmetorDisplayableLine)
			{
				mPlotEnabled = true;
				SolmetorDisplayableLine line = (e.Value as SolmetorDisplayableLine);

				// A third or later line falls through the switch and is ignored; the second line
				// accepts the edit at once.
				switch (mSelectedGraphics.Count)
				{
					case 0:
						mSelectedGraphics.Add(line);
						break;
					case 1:
						mSelectedGraphics.Add(line);
						mEasyBuilderSystem.Display.Edit.AcceptChanges.Execute();
						break;
				}
			}
			else if (e.Value is SolmetorDisplayableRegion)
			{
				// Editing a region means manual placement, so any line picks are discarded and
				// plotting stops.
				mPlotEnabled = false;
				mSelectedGraphics.Clear();
			}
		}

		private void FindEdgesCompleted(object sender, SolmetorEditEventArgs e)
		{
			if (mEasyBuilderSystem == null)
				return;

			// These steps undo what SelectPart set up and run whether the edit was accepted or
			// cancelled.
			mEasyBuilderSystem.Display.Edit.LiveAcquire.Suppressed = false;
			mEasyBuilderSystem.Display.PaintGraphics -= new PaintEventHandler(Display_PaintGraphics);
			mEasyBuilderSystem.Display.MouseMove -= new MouseEventHandler(Display_MouseMove);
			mPlotEnabled = false;

			if (e.Accept == true)
			{
				// If user selected two lines create a region based on the two lines selected
				if (mSelectedGraphics.Count == 2)
				{
					// Based on the angle of the first line choose whether to set a vertical line or
					// horizontal line.
					double rotation = Math.Abs(PointToPointAngle((PointF)(mSelectedGraphics[0] as SolmetorDisplayableLine).Line.StartPoint, (PointF)(mSelectedGraphics[0] as SolmetorDisplayableLine).Line.EndPoint));

					if (rotation > 45 && rotation < 135)
					{
						// Based on the line order orientate so max is supplied to the find edges method
						int order = DetermineHOrientation(mSelectedGraphics[0] as SolmetorDisplayableLine, mSelectedGraphics[1] as SolmetorDisplayableLine);
						InsertVerticalLineRegion(mSelectedGraphics[0] as SolmetorDisplayableLine, mLine0RegionLocation, order, 0);
						InsertVerticalLineRegion(mSelectedGraphics[1] as SolmetorDisplayableLine, mLine1RegionLocation, order, 1);
					}
					else
					{
						int order = DetermineVOrientation(mSelectedGraphics[0] as SolmetorDisplayableLine, mSelectedGraphics[1] as SolmetorDisplayableLine);
						InsertHorizontalLineRegion(mSelectedGraphics[0] as SolmetorDisplayableLine, mLine0RegionLocation, order, 0);
						InsertHorizontalLineRegion(mSelectedGraphics[1] as SolmetorDisplayableLine, mLine1RegionLocation, order, 1);
					}
				}
				else if (e.Value is ISolmetorEditableDisplayGraphic[])
				{
					ISolmetorEditableDisplayGraphic[] graphics = e.Value as ISolmetorEditableDisplayGraphic[];
					SolmetorCellLocation[] locations = new SolmetorCellLocation[] { mLine0RegionLocation, mLine1RegionLocation };
					if(graphics != null && graphics.Length >= 2)
					{
						// Index r advances only when a region graphic is found, so the first two
						// regions in the array fill Line0 and Line1 in turn, and any other
						// graphics are skipped.
						for (int i = 0, r = 0; i < graphics.Length && r < 2; i++)
						{
							ISolmetorEditableDisplayGraphic graphic = graphics[i];
							if (graphic is SolmetorDisplayableRegion)
							{
								SolmetorDisplayableRegion region = (graphic as SolmetorDisplayableRegion);
								SolmetorGraphicRegion editgraphic = new SolmetorGraphicRegion(locations[r++], region.Region.Location, region.Region.Height, region.Region.Width, region.Region.Angle, region.Region.Curve, String.Empty);
								mEasyBuilderSystem.InSight.SetEditGraphic(editgraphic);
							}
						}
					}
				}
			}

			FeatureControl.SelectFeaturesVisible = false;
			mInteractiveGraphicsActive = false;
		}
		#endregion

		#region Line Orientation
		// Function will determine if the order came into the correct max location of find edge
		// region. This way the correct min/max can be passed to the find edges
		private int DetermineHOrientation(SolmetorDisplayableLine line1, SolmetorDisplayableLine line2)
		{
			// Take the middle point of the line
			int yvalue = Convert.ToInt32((line1.Line.StartPoint.Row + line1.Line.EndPoint.Row) / 2.0f);
			int xvalue = Convert.ToInt32((line1.Line.StartPoint.Column + line1.Line.EndPoint.Column) / 2.0f);
			Point line1midpoint = new Point(xvalue, yvalue);

			// Take the middle point of the line
			yvalue = Convert.ToInt32((line2.Line.StartPoint.Row + line2.Line.EndPoint.Row) / 2.0f);
			xvalue = Convert.ToInt32((line2.Line.StartPoint.Column + line2.Line.EndPoint.Column) / 2.0f);
			Point line2midpoint = new Point(xvalue, yvalue);

			// Returns 0 when the first line lies left of the second and 1 otherwise, which
			// includes equal X values.
			if (line1midpoint.X < line2midpoint.X)
				return 0; // Signals no change in order
			else
				return 1; // Signals order changed by user
		}

		private int DetermineVOrientation(SolmetorDisplayableLine line1, SolmetorDisplayableLine line2)
		{
			// Take the middle point of the line
			int yvalue = Convert.ToInt32((line1.Line.StartPoint.Row + line1.Line.EndPoint.Row) / 2.0f);
			int xvalue = Convert.ToInt32((line1.Line.StartPoint.Column + line1.Line.EndPoint.Column) / 2.0f);
			Point line1midpoint = new Point(xvalue, yvalue);

			// Take the middle point of the line
			yvalue = Convert.ToInt32((line2.Line.StartPoint.Row + line2.Line.EndPoint.Row) / 2.0f);
			xvalue = Convert.ToInt32((line2.Line.StartPoint.Column + line2.Line.EndPoint.Column) / 2.0f);
			Point line2midpoint = new Point(xvalue, yvalue);

			// Same test on Y: returns 0 when the first line lies above the second, that is, at a
			// smaller row.
			if (line1midpoint.Y < line2midpoint.Y)
				return 0; // Signals no change in order
			else
				return 1; // Signals order changed by user
		}
		#endregion

		#region InsertRegion
		/// <summary>
		/// When direction equals order, the region runs from the larger column to the smaller;
		/// otherwise it runs from the smaller to the larger. As a result, the upper of the two
		/// lines always runs from the larger column to the smaller, and the lower one runs the
		/// other way.
		/// </summary>
		private void InsertHorizontalLineRegion(SolmetorDisplayableLine line, SolmetorCellLocation loc, int direction, int order)
		{
			if (loc.IsValid == true)
			{
				// Line direction changed
				if (line.Line.StartPoint.Column > line.Line.EndPoint.Column)
				{
					// If the direction is not orientated correct to find edge next starts swap the points
					if ((order == 0 && direction == 0) || (order == 1 && direction == 1))
						InsertFindLineRegion(line.Line.StartPoint, line.Line.EndPoint, loc);
					else
						InsertFindLineRegion(line.Line.EndPoint, line.Line.StartPoint, loc);
				}
				else
				{
					if ((order == 0 && direction == 0) || (order == 1 && direction == 1))
						InsertFindLineRegion(line.Line.EndPoint, line.Line.StartPoint, loc);
					else
						InsertFindLineRegion(line.Line.StartPoint, line.Line.EndPoint, loc);
				}
			}
		}

		/// <summary>
		/// When direction equals order, the region runs toward increasing row; otherwise it runs
		/// toward decreasing row. As a result, the left line always runs toward increasing row and
		/// the right line toward decreasing row.
		/// </summary>
		private void InsertVerticalLineRegion(SolmetorDisplayableLine line, SolmetorCellLocation loc, int direction, int order)
		{
			if (loc.IsValid == true)
			{
				// Line direction changed
				if (line.Line.StartPoint.Row < line.Line.EndPoint.Row)
				{
					// If the direction is not orientated correct to find edge next starts swap the points
					if ((order == 0 && direction == 0) || (order == 1 && direction == 1))
						InsertFindLineRegion(line.Line.StartPoint, line.Line.EndPoint, loc);
					else
						InsertFindLineRegion(line.Line.EndPoint, line.Line.StartPoint, loc);
				}
				else
				{
					if ((order == 0 && direction == 0) || (order == 1 && direction == 1))
						InsertFindLineRegion(line.Line.EndPoint, line.Line.StartPoint, loc);
					else
						InsertFindLineRegion(line.Line.StartPoint, line.Line.EndPoint, loc);
				}
			}
		}

		private void InsertFindLineRegion(SolmetorImageLocation startPoint, SolmetorImageLocation endPoint, SolmetorCellLocation loc)
		{
			if (loc.IsValid == true)
			{
				// The region angle is the line angle plus 90 degrees. For a line at 0 degrees the
				// angle is 90, so sin is 1 and cos is 0, and the origin moves 10 rows from the
				// start point with the column unchanged.
				double angle = PointToPointAngle((PointF)startPoint, (PointF)endPoint) + 90.0;
				float radians = (float)(angle * Math.PI / 180.0);
				float length = PointToPointDist((PointF)startPoint, (PointF)endPoint);
				SolmetorImageLocation location = new SolmetorImageLocation(startPoint.Row + 10.0 * Math.Sin(radians), startPoint.Column - 10.0 * Math.Cos(radians));
				// The line length is passed as the region height and 20 as its width, with no
				// curve.
				SolmetorGraphicRegion graphic = new SolmetorGraphicRegion(loc, location, length, 20.0f, (float)angle, 0.0f, String.Empty);
				mEasyBuilderSystem.InSight.SetEditGraphic(graphic);
			}
		}

		private double PointToPointAngle(PointF p0, PointF p1)
		{
			// The Y difference is taken as p0 minus p1, so a point with a smaller Y gives a
			// positive angle; from (0,10) to (10,0) the result is 45 degrees, within -180 to 180.
			return Math.Atan2(p0.Y - p1.Y, p1.X - p0.X) * 180.0 / Math.PI;
		}

		private float PointToPointDist(PointF p0, PointF p1)
		{
			double x = p1.X - p0.X;
			double y = p1.Y - p0.Y;
			// Euclidean distance; from (0,0) to (3,4) it returns 5.
			return (float)Math.Sqrt(x * x + y * y);
		}

		#endregion
	}
}
