/*
 * Binds a block of spreadsheet cells that drive image calibration to typed properties and
 * interactive editing steps. The constructor resolves every cell location from its tag name, and
 * the properties read and write those cells as list boxes, checkboxes, float edits or expressions
 * through the EasyBuilder system. SelectPart, DefinePart and EditPart find circles or lines on the
 * display, or open the stored regions, and hand the graphics to the display editor with change and
 * completion callbacks. The callbacks collect the user's picks in mSelectedGraphics and, on
 * completion, write annulus or region graphics back to the region cells. While lines are being
 * picked, paint and mouse-move handlers draw a red line from the first pick to the cursor.
 * CircleActive and EdgesActive clear each other when set true, and Shape sets one of them whenever
 * it is read or written.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Display.CalibrateGrid;

/*********************************************************/
// EasyBuilder Snippet Generation Tag:
//  CALIBRATION_SNIPPET
//
// DO NOT REMOVE, used to generate snippet class
/*********************************************************/

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// A class containing documentation, properties, methods, and events for a given set of spreadsheet cells.
    /// </summary>
    public class CalibrationSnippet :
		EasyBuilderSnippet,
		ICalibrationSnippet
    {
		// attributes

		// cell locations      

		private SolmetorCellLocation mCalibrateGridLocation = SolmetorCellLocation.Invalid;
		/// <summary>
		/// Every location starts as Invalid and is replaced in the constructor; the members that
		/// write cells or open editors test IsValid first and do nothing for an invalid location.
		/// </summary>
		private SolmetorCellLocation mCalibrateLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mDimensionLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mTypeLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mUnitsLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mShapeLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mClassicOrientationLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mCircleRegionLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mLine0RegionLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mLine1RegionLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mOutputCalibrationLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mOutputTypeLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mOutputShapeLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mOutputUnitsLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mOutputDimensionLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mUnitsStringLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mDimensionStringLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mCircleXLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mCircleYLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mRadiusLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mEdgeToEdgeLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mEdgeX1Location = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mEdgeY1Location = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mEdgeX2Location = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mEdgeY2Location = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mShowFindLines = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mShowEdgeCalibrationDimension = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mShowCircle = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mEdgeCalibrated = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mCircleCalibrated = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mLine0Found = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mLine1Found = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mCircleFound = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mChanged = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mLatchImage = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mActive = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mEdgesActive = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mCircleActive = SolmetorCellLocation.Invalid;

		/// <summary>
		/// Filled by LoadCalibrationTypes whenever Active is set true, and handed out as-is by
		/// CalibrationTypes.
		/// </summary>
		private ArrayList mCalibrationTypes = new ArrayList();
        /// <summary>
        /// Graphics the user has picked in the current find session: circle picking keeps at most
        /// one entry, and line picking collects up to two. Each find session clears it before
        /// opening the editor, and the completion callbacks read it to decide what to write back.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();
        /// <summary>
        /// Gates the red guide line in Display_PaintGraphics. It is set when a line-picking session
        /// starts and cleared in FindEdgesCompleted.
        /// </summary>
        private bool mPlotEnabled;
        /// <summary>
        /// Last cursor position in display client coordinates, written by Display_MouseMove and
        /// transformed to sensor coordinates only at paint time.
        /// </summary>
        private PointF mMousePoint = PointF.Empty;
        /// <summary>
        /// Number of interactive graphics on the display right after extraction in SelectPart;
        /// reset to 0 on each SelectPart call for a Scale type, and left at 0 when extract is
        /// false.
        /// </summary>
        private int mFeaturesFound;
        
		/// <summary>
        /// Constructor for calibration snippet.
        /// </summary>
        /// <param name="ezSystem"></param>
        /// <param name="cellRange"></param>
		public CalibrationSnippet( EasyBuilderSystem ezSystem,
								   SolmetorCellRange cellRange ) :
			base( ezSystem,
			      cellRange )
		{
			// cell locations      

			this.mCalibrateLocation = FindTaggedLocation("Calibrate");
			// The tag strings must match the tags on the cells in the snippet's range; the
			// "Output:" tags name the result cells that the Output properties read.
			this.mCalibrateGridLocation = FindTaggedLocation("CalibrateGrid");
			this.mDimensionLocation = FindTaggedLocation("Dimension");
			this.mTypeLocation = FindTaggedLocation("Type");
			this.mUnitsLocation = FindTaggedLocation("Units");
			this.mShapeLocation = FindTaggedLocation("Shape");
			this.mClassicOrientationLocation = FindTaggedLocation("ClassicOrientation");
			this.mCircleRegionLocation = FindTaggedLocation("CircleRegion");
			this.mLine0RegionLocation = FindTaggedLocation("Line0Region");
			this.mLine1RegionLocation = FindTaggedLocation("Line1Region");
			this.mOutputCalibrationLocation = FindTaggedLocation("Output:Calibration");
			this.mOutputTypeLocation = FindTaggedLocation("Output:Type");
			this.mOutputShapeLocation = FindTaggedLocation("Output:Shape");
			this.mOutputUnitsLocation = FindTaggedLocation("Output:Units");
            this.mOutputDimensionLocation = FindTaggedLocation("Output:Dimension");
            this.mUnitsStringLocation = FindTaggedLocation("Output:UnitString");
            this.mDimensionStringLocation = FindTaggedLocation("Output:DimensionString");
            this.mCircleXLocation = FindTaggedLocation("Output:CircleX");
            this.mCircleYLocation = FindTaggedLocation("Output:CircleY");
            this.mRadiusLocation = FindTaggedLocation("Output:Radius");
			this.mEdgeToEdgeLocation = FindTaggedLocation("Output:EdgeToEdgeLine");
			this.mEdgeX1Location = FindTaggedLocation("Output:EdgeX1");
			this.mEdgeY1Location = FindTaggedLocation("Output:EdgeY1");
			this.mEdgeX2Location = FindTaggedLocation("Output:EdgeX2");
			this.mEdgeY2Location = FindTaggedLocation("Output:EdgeY2");
			this.mShowFindLines = FindTaggedLocation("ShowFindLines");
			this.mShowEdgeCalibrationDimension = FindTaggedLocation("ShowEdgeCalibrationDimension");
			this.mShowCircle = FindTaggedLocation("ShowCircle");
			this.mEdgeCalibrated = FindTaggedLocation("EdgeCalibrated");
			this.mCircleCalibrated = FindTaggedLocation("CircleCalibrated");
			this.mLine0Found = FindTaggedLocation("Line0Found");
			this.mLine1Found = FindTaggedLocation("Line1Found");
			this.mCircleFound = FindTaggedLocation("CircleFound");
			this.mChanged = FindTaggedLocation("Changed");
			this.mLatchImage = FindTaggedLocation("ShowLatchImage");
			this.mActive = FindTaggedLocation("Active");
			this.mEdgesActive = FindTaggedLocation("EdgesActive");
			this.mCircleActive = FindTaggedLocation("CircleActive");
		}

		/// <summary>
		/// Calibrate button is clicked.
		/// </summary>
        public void CalibrateGrid()
        {
			// Opens the property sheet of the grid calibration cell, passing null as the second
			// argument; with an invalid location nothing happens.
			if (mCalibrateGridLocation.IsValid)
			{
				this.mEasyBuilderSystem.OpenPropertySheet(mCalibrateGridLocation, null);
			}
        }

		public void CalibrateFunction()
		{
			// The spreadsheet button is pressed only when results are available, so calling this
			// before the sensor has produced results does nothing.
			if(mCalibrateLocation.IsValid && mCalibrateLocation.IsValid)
			{
				if (mEasyBuilderSystem.InSight.Results != null)
					mEasyBuilderSystem.InSight.ClickButton(mCalibrateLocation);
			}
		}

		/// <summary>
		/// Applies the grid spacing and units of the calibrate grid settings and calibrates.
		/// </summary>
		public void GetGridUnits()
		{
			if (mCalibrateGridLocation.IsValid)
			{
                // The grid settings are rebuilt from the tag stored on the grid cell; when that
                // yields null, no dimension, units or calibration change is made.
                SolmetorCalibrateGridSettings gridSettings = SolmetorCalibrateGridSettings.FromTag(mEasyBuilderSystem.Display.GetCellTag(mCalibrateGridLocation));
				if (gridSettings != null)
				{
					// The spacing and units are written before the button is pressed, so the
					// calibration uses the new values. The Dimension setter clamps the spacing to
					// the cell's limits.
					this.Dimension = gridSettings.GridSpacing;
					// The grid unit is converted to CalibrationUnits through its numeric value.
					this.Units = (CalibrationUnits)gridSettings.GridUnit;
					this.CalibrateFunction();
				}
			}
		}

        /// <summary>
        /// Only acts for the Scale type. With extract true it first runs FindShapes and records how
        /// many interactive graphics the display then holds. It falls back to manual editing of the
        /// stored regions when extract is false or extraction left too few graphics: a circle needs
        /// at least one, and edges need at least two.
        /// </summary>
        public void SelectPart( bool extract)
        {
            if (this.Type == CalibrationType.Scale)
            {
				this.mFeaturesFound = 0;
				if (extract)
				{
					this.FindShapes();
					this.mFeaturesFound = mEasyBuilderSystem.Display.InteractiveGraphics.Count;
				}

				// Example: Circular shape with extract true and no circle found gives Count 0, so
				// the stored circle region is opened for editing instead.
				if (this.Shape == CalibrationShape.Circular && (mEasyBuilderSystem.Display.InteractiveGraphics.Count == 0 || extract == false))
				{
					this.CircleActive = true;
					if(this.mCircleRegionLocation.IsValid)
						mEasyBuilderSystem.Display.EditCellGraphic(this.mCircleRegionLocation);
				}

				// Example: Edge shape with extract true and one line found gives Count 1, which is
				// at most 1, so both stored line regions are opened for manual editing.
				if (this.Shape == CalibrationShape.Edge && (mEasyBuilderSystem.Display.InteractiveGraphics.Count <= 1 || extract == false))
				{
					this.EdgesActive = true;
                    List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();

                    // line 0 region
                    if (this.mLine0RegionLocation.IsValid)
                    {
                        // The editable graphic is built from the region cell's current value in
                        // the latest results.
                        EasyEditRegion region = new EasyEditRegion(this.mLine0RegionLocation);
                        SolmetorEditableDisplayGraphic graphic = region.GetGraphic(this.mEasyBuilderSystem.InSight.Results.Cells);
                        // The flags allow the region to be moved and resized; cyan marks
                        // unselected and magenta selected regions.
                        graphic.EditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size;
                        graphic.Color = Color.Cyan;
                        graphic.SelectedColor = Color.Magenta;
                        // The bounds from the system limit where the region can be dragged.
                        graphic.EditBounds = mEasyBuilderSystem.GetEditBounds();
                        graphic.Visible = true;
                        graphics.Add(graphic);
                    }

                    // line 1 region
                    if (this.mLine1RegionLocation.IsValid)
                    {
                        EasyEditRegion region = new EasyEditRegion(this.mLine1RegionLocation);
                        SolmetorEditableDisplayGraphic graphic = region.GetGraphic(this.mEasyBuilderSystem.InSight.Results.Cells);
                        graphic.EditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size;
                        graphic.Color = Color.Cyan;
                        graphic.SelectedColor = Color.Magenta;
                        graphic.EditBounds = mEasyBuilderSystem.GetEditBounds();
                        graphic.Visible = true;
                        graphics.Add(graphic);
                    }

					// The editor opens only when at least one region cell resolved. It has no
					// change callback, and EditEdgesCompleted writes the edited regions back on
					// completion.
					if (graphics.Count > 0)
					{
						mEasyBuilderSystem.Display.ShowGraphics = true;
						mEasyBuilderSystem.Display.EditInternalGraphics(graphics, null, null, this.EditEdgesCompleted);
					}
				}
            }
        }

        /// <summary>
        /// Runs an automatic find for the current shape and opens the results for picking. The
        /// circle path opens the editor when any circle is found. The line path needs at least two
        /// lines, because two edges are picked; it also attaches the paint and mouse-move handlers
        /// that FindEdgesCompleted removes.
        /// </summary>
        private void FindShapes()
        {
            if (this.Shape == CalibrationShape.Circular)
            {
                this.CircleActive = true;
                List<SolmetorEditableDisplayGraphic> graphics = mEasyBuilderSystem.FindCircles();
                if (graphics.Count > 0)
                {
                    // The previous picks are cleared so that OnCircleGraphicChanged starts from an
                    // empty selection.
                    this.mSelectedGraphics.Clear();
                    mEasyBuilderSystem.Display.ShowGraphics = true;
                    mEasyBuilderSystem.Display.EditInternalGraphics(graphics, null, this.OnCircleGraphicChanged, this.FindCircleCompleted);
                }
            }

			if (this.Shape == CalibrationShape.Edge)
			{
				this.EdgesActive = true;
                List<SolmetorEditableDisplayGraphic> graphics = mEasyBuilderSystem.FindLines();
				if (graphics.Count > 1)
				{
                    this.mSelectedGraphics.Clear();
					// Plotting is enabled and the handlers attached before the editor opens, so
					// the guide line follows the cursor once the first line is picked.
					mPlotEnabled = true;
					mEasyBuilderSystem.Display.PaintGraphics += new PaintEventHandler(Display_PaintGraphics);
					mEasyBuilderSystem.Display.MouseMove += new MouseEventHandler(Display_MouseMove);
					mEasyBuilderSystem.Display.ShowGraphics = true;
					mEasyBuilderSystem.Display.EditInternalGraphics(graphics, null, this.OnEdgeGraphicChanged, this.FindEdgesCompleted); 
				}
			}
		}

		/// <summary>
		/// For the Scale type, finds circles or lines and opens them for picking, like FindShapes.
		/// Unlike FindShapes, the line path opens the editor when even one line is found.
		/// </summary>
		public void DefinePart()
		{
			if (this.Type == CalibrationType.Scale)
			{
                // circle
                if (this.Shape == CalibrationShape.Circular)
                {
                    // Setting CircleActive true also clears EdgesActive through its setter.
                    CircleActive = true;
                    List<SolmetorEditableDisplayGraphic> graphics = mEasyBuilderSystem.FindCircles();
                    if (graphics.Count > 0)
                    {
                        this.mSelectedGraphics.Clear();
                        mEasyBuilderSystem.Display.ShowGraphics = true;
                        mEasyBuilderSystem.Display.EditInternalGraphics(graphics, null, this.OnCircleGraphicChanged, this.FindCircleCompleted);
                    }
                }

	            // lines
				if (this.Shape == CalibrationShape.Edge)
				{
					this.EdgesActive = true;
                    List<SolmetorEditableDisplayGraphic> graphics = mEasyBuilderSystem.FindLines();
					// The threshold here is one line, while FindShapes requires two.
					if (graphics.Count > 0)
					{
                        this.mSelectedGraphics.Clear();
						mPlotEnabled = true;
						mEasyBuilderSystem.Display.PaintGraphics += new PaintEventHandler(Display_PaintGraphics);
						mEasyBuilderSystem.Display.MouseMove += new MouseEventHandler(Display_MouseMove);
						mEasyBuilderSystem.Display.ShowGraphics = true;
						mEasyBuilderSystem.Display.EditInternalGraphics(graphics, null, this.OnEdgeGraphicChanged, this.FindEdgesCompleted); 
					}
				}
			}
		}

		/// <summary>
		/// For the Scale type, opens the stored circle region, or both stored line regions, for
		/// manual editing with no automatic find. This is the same editing that SelectPart falls
		/// back to.
		/// </summary>
		public void EditPart()
		{
			if (this.Type == CalibrationType.Scale)
			{
				if (this.Shape == CalibrationShape.Circular)
				{
					this.CircleActive = true;
					if (this.mCircleRegionLocation.IsValid)
						mEasyBuilderSystem.Display.EditCellGraphic(this.mCircleRegionLocation);
				}

				if (this.Shape == CalibrationShape.Edge)
				{
					this.EdgesActive = true;
                    // Only region cells whose location resolved are added, so the list may hold
                    // zero, one or two regions.
                    List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();

                    // line 0 region
                    if (this.mLine0RegionLocation.IsValid)
                    {
                        EasyEditRegion region = new EasyEditRegion(this.mLine0RegionLocation);
                        SolmetorEditableDisplayGraphic graphic = region.GetGraphic(this.mEasyBuilderSystem.InSight.Results.Cells);
                        graphic.EditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size;
                        graphic.Color = Color.Cyan;
                        graphic.SelectedColor = Color.Magenta;
                        graphic.EditBounds = mEasyBuilderSystem.GetEditBounds();
                        graphic.Visible = true;
                        graphics.Add(graphic);
                    }

                    // line 1 region
                    if (this.mLine1RegionLocation.IsValid)
                    {
                        EasyEditRegion region = new EasyEditRegion(this.mLine1RegionLocation);
                        SolmetorEditableDisplayGraphic graphic = region.GetGraphic(this.mEasyBuilderSystem.InSight.Results.Cells);
                        graphic.EditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size;
                        graphic.Color = Color.Cyan;
                        graphic.SelectedColor = Color.Magenta;
                        graphic.EditBounds = mEasyBuilderSystem.GetEditBounds();
                        graphic.Visible = true;
                        graphics.Add(graphic);
                    }

                    if (graphics.Count > 0)
                    {
                        mEasyBuilderSystem.Display.ShowGraphics = true;
						// EditEdgesCompleted writes regions back only when the editor returns
						// exactly two graphics.
						mEasyBuilderSystem.Display.EditInternalGraphics(graphics, null, null, this.EditEdgesCompleted);
                    }
				}
			}		
		}

		/// <summary>
		/// Gives the grid cell a CalibrateGrid formula when it holds none, leaving any existing
		/// formula untouched.
		/// </summary>
		public void InsertCalibrateGrid()
		{
			// The expression is read before the validity test below, so it is fetched even for an
			// invalid location.
			String calibrateGridExpression = mEasyBuilderSystem.GetCellExpression(mCalibrateGridLocation);
			// A leading apostrophe marks the cell as plain text rather than a formula, so it is
			// replaced with a CalibrateGrid formula, as is an empty cell.
			if (mCalibrateGridLocation.IsValid && (String.IsNullOrEmpty(calibrateGridExpression) || calibrateGridExpression.Substring(0, 1) == "'"))
			{
				// This is the only expression this method writes; the result is not checked.
				mEasyBuilderSystem.SetExpression(mCalibrateGridLocation, "CalibrateGrid($A$0)", true);
			}
		}

        /// <summary>
        /// Keeps a single circle pick: each newly selected graphic replaces the previous one, a
        /// null value (nothing selected) empties the list, and values that are not editable
        /// graphics are ignored.
        /// </summary>
        private void OnCircleGraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            if (e.Value != null)
            {
                if (e.Value is SolmetorEditableDisplayGraphic)
                {
                    SolmetorEditableDisplayGraphic graphic = e.Value as SolmetorEditableDisplayGraphic;
                    if (this.mSelectedGraphics.Count > 0)
                    {
                        this.mSelectedGraphics.Clear();
                    }
                    this.mSelectedGraphics.Add(graphic);
                }
            }
            else
            {
                this.mSelectedGraphics.Clear();
            }
        }
        
        /// <summary>
        /// A find-circle region is written only when exactly one circle is picked; with no pick,
        /// nothing is stored.
        /// </summary>
        private void FindCircleCompleted(object sender, SolmetorEditEventArgs e)
        {
            if (this.mSelectedGraphics.Count == 1)
            {
                // The pick is cast with as, so a graphic that is not a SolmetorDisplayableCircle
                // arrives as null.
                this.InsertFindCircleRegion(this.mSelectedGraphics[0] as SolmetorDisplayableCircle, this.mCircleRegionLocation);
            }
        }

        /// <summary>
        /// Writes an annulus centred on the picked circle, from 10 pixels inside the radius to 10
        /// pixels outside it, with the inner radius never below 5. Example: radius 40 gives 30 to
        /// 50; radius 12 gives max(2, 5) = 5 to 22.
        /// </summary>
        private void InsertFindCircleRegion(SolmetorDisplayableCircle circle, SolmetorCellLocation loc)
        {
            if (loc.IsValid)
            {
                SolmetorGraphicAnnulus annulus = new SolmetorGraphicAnnulus(loc, circle.CircleGraphic.Center, Math.Max(circle.CircleGraphic.Radius - 10, 5), circle.CircleGraphic.Radius + 10, string.Empty);
                mEasyBuilderSystem.InSight.SetEditGraphic(annulus);
            }
        }

        /// <summary>
        /// Draws a red guide line from the first picked feature to the cursor while plotting is
        /// enabled and exactly one pick exists. The anchor is a circle's centre or a line's
        /// midpoint; for any other graphic type p0 stays empty and nothing is drawn.
        /// </summary>
        private void Display_PaintGraphics(object sender, PaintEventArgs e)
        {
            if (this.mPlotEnabled && this.mSelectedGraphics.Count == 1)
            {
                PointF p0 = PointF.Empty;
                if (this.mSelectedGraphics[0] is SolmetorDisplayableCircle)
                {
                    SolmetorDisplayableCircle circle = (SolmetorDisplayableCircle)this.mSelectedGraphics[0];
                    // The anchor is built with X as column and Y as row.
                    p0 = new PointF(circle.CircleGraphic.Center.Column, circle.CircleGraphic.Center.Row);
                }
                else if (this.mSelectedGraphics[0] is SolmetorDisplayableLine)
                {
                    SolmetorDisplayableLine line = (SolmetorDisplayableLine)this.mSelectedGraphics[0];
                    // Example: a line from column 10, row 20 to column 30, row 60 gives the
                    // midpoint (20, 40).
                    p0 = new PointF((line.Line.StartPoint.Column + line.Line.EndPoint.Column) / 2f, (line.Line.StartPoint.Row + line.Line.EndPoint.Row) / 2f);
                }
                PointF[] pts = new PointF[] { this.mMousePoint };
                // The stored cursor position is in client coordinates, so it is mapped to sensor
                // coordinates with the display's transform before drawing against the sensor-space
                // anchor.
                mEasyBuilderSystem.Display.ClientToSensorTransform.TransformPoints(pts);
                PointF p1 = (PointF)(SolmetorImageLocation)pts[0];
                if (!p0.IsEmpty)
                {
                    e.Graphics.DrawLine(Pens.Red, p0, p1);
                }
            }
        }

        private void Display_MouseMove(object sender, MouseEventArgs e)
        {
            // Every cursor move stores the position and invalidates the display, so the paint
            // handler redraws the guide line to the new cursor.
            this.mMousePoint = new Point(e.X, e.Y);
            mEasyBuilderSystem.Display.Invalidate();
        }

        /// <summary>
        /// Collects two line picks: the first is stored, and the second is stored and then the
        /// editor's accept command runs, which ends the session and brings FindEdgesCompleted with
        /// two picks. Picks made once two are stored fall outside the switch and are ignored; a
        /// null value empties the list.
        /// </summary>
        private void OnEdgeGraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            if (e.Value != null)
            {
                if (e.Value is SolmetorEditableDisplayGraphic)
                {
                    SolmetorEditableDisplayGraphic graphic = e.Value as SolmetorEditableDisplayGraphic;
                    switch (this.mSelectedGraphics.Count)
                    {
                        case 0:
                            this.mSelectedGraphics.Add(graphic);
                            break;
                        case 1:
                            this.mSelectedGraphics.Add(graphic);
                            this.mEasyBuilderSystem.Display.Edit.AcceptChanges.Execute();
                            break;
                    }
                }
            }
            else
            {
                this.mSelectedGraphics.Clear();
            }
        }

        private void FindEdgesCompleted(object sender, SolmetorEditEventArgs e)
        {
            // The handlers and plotting are removed before the accept test, so the guide line
            // stops whether the session was accepted or cancelled.
            mEasyBuilderSystem.Display.PaintGraphics -= new PaintEventHandler(Display_PaintGraphics);
            mEasyBuilderSystem.Display.MouseMove -= new MouseEventHandler(Display_MouseMove);
            this.mPlotEnabled = false;
            if (e.Accept)
            {
				// Regions are written only for exactly two picks; any other count leaves the
				// region cells unchanged.
				if (this.mSelectedGraphics.Count == 2)
				{
					// set region graphics for lines
					double ang0 = Math.Abs(PointToPointAngle((PointF)((SolmetorDisplayableLine)this.mSelectedGraphics[0]).Line.StartPoint, (PointF)((SolmetorDisplayableLine)this.mSelectedGraphics[0]).Line.EndPoint));

					if (ang0 > 45 && ang0 < 135)
					{
						// For steep lines the two picks are ordered by their horizontal midpoint
						// position, and that order sets the direction in which each region is
						// written.
						int orient = this.DetermineHOrientation(this.mSelectedGraphics[0] as SolmetorDisplayableLine, this.mSelectedGraphics[1] as SolmetorDisplayableLine);
						this.InsertVerticalLineRegion(this.mSelectedGraphics[0] as SolmetorDisplayableLine, this.mLine0RegionLocation, orient, 0);
						this.InsertVerticalLineRegion(this.mSelectedGraphics[1] as SolmetorDisplayableLine, this.mLine1RegionLocation, orient, 1);
					}
					else
					{
						// For flat lines the two picks are ordered by their vertical midpoint
						// position instead.
						int orient = this.DetermineVOrientation(this.mSelectedGraphics[0] as SolmetorDisplayableLine, this.mSelectedGraphics[1] as SolmetorDisplayableLine);
						this.InsertHorizontalLineRegion(this.mSelectedGraphics[0] as SolmetorDisplayableLine, this.mLine0RegionLocation, orient, 0);
						this.InsertHorizontalLineRegion(this.mSelectedGraphics[1] as SolmetorDisplayableLine, this.mLine1RegionLocation, orient, 1);
					}
				}
            }
        }

		private void EditEdgesCompleted(object sender, SolmetorEditEventArgs e)
		{
			if (e.Accept)
			{
				if (e.Value is ISolmetorEditableDisplayGraphic[] )
				{
					ISolmetorEditableDisplayGraphic[] graphics = e.Value as ISolmetorEditableDisplayGraphic[];
					SolmetorCellLocation[] locations = new SolmetorCellLocation[2];
					locations[0] = mLine0RegionLocation;
					locations[1] = mLine1RegionLocation;

                    if (graphics != null && graphics.Length == 2)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            ISolmetorEditableDisplayGraphic graphic = graphics[i];
                            if (graphic is SolmetorDisplayableRegion)
                            {
                                SolmetorDisplayableRegion region = (graphic as SolmetorDisplayableRegion);
                                // The region keeps the edited location, height, width, angle and
                                // curve; only the cell it is stored in comes from the locations
                                // array.
                                SolmetorGraphicRegion rgn = new SolmetorGraphicRegion(locations[i], region.Region.Location, region.Region.Height, region.Region.Width, region.Region.Angle, region.Region.Curve, string.Empty);
                                mEasyBuilderSystem.InSight.SetEditGraphic(rgn);
                            }
                        }
                    }
				}
			}
		}

        /// <summary>
        /// Compares the midpoints of the two lines by X (column): it returns 0 when the first
        /// line's midpoint lies left of the second's, and 1 otherwise, including when they are
        /// equal.
        /// </summary>
        private int DetermineHOrientation(SolmetorDisplayableLine line1, SolmetorDisplayableLine line2)
        {
            // Midpoint coordinates are converted to integers before comparing, so lines less than
            // a pixel apart can compare equal and return 1.
            int row = Convert.ToInt32((line1.Line.StartPoint.Row + line1.Line.EndPoint.Row) / 2);
            int col = Convert.ToInt32((line1.Line.StartPoint.Column + line1.Line.EndPoint.Column) / 2);
            Point p0 = new Point(col, row);
            row = Convert.ToInt32((line2.Line.StartPoint.Row + line2.Line.EndPoint.Row) / 2);
            col = Convert.ToInt32((line2.Line.StartPoint.Column + line2.Line.EndPoint.Column) / 2);
            Point p1 = new Point(col, row);

            if (p0.X < p1.X)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Same as DetermineHOrientation but compares by Y (row): it returns 0 when the first
        /// line's midpoint has the smaller row, and 1 otherwise, including when the rows are equal.
        /// </summary>
        private int DetermineVOrientation(SolmetorDisplayableLine line1, SolmetorDisplayableLine line2)
        {
            int row = Convert.ToInt32((line1.Line.StartPoint.Row + line1.Line.EndPoint.Row) / 2);
            int col = Convert.ToInt32((line1.Line.StartPoint.Column + line1.Line.EndPoint.Column) / 2);
            Point p0 = new Point(col, row);
            row = Convert.ToInt32((line2.Line.StartPoint.Row + line2.Line.EndPoint.Row) / 2);
            col = Convert.ToInt32((line2.Line.StartPoint.Column + line2.Line.EndPoint.Column) / 2);
            Point p1 = new Point(col, row);

            if (p0.Y < p1.Y)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Orders the line's endpoints before writing the region, so the region's direction depends
        /// on order and direction rather than on how the finder returned the line. When order
        /// equals direction, the endpoint with the larger column becomes the start; otherwise the
        /// smaller-column endpoint does.
        /// </summary>
        private void InsertHorizontalLineRegion(SolmetorDisplayableLine line, SolmetorCellLocation loc, int direction, int order)
        {
            if (loc.IsValid)
            {
                if (line.Line.StartPoint.Column > line.Line.EndPoint.Column)
                {
                    if (order == 0 && direction == 0 || order == 1 && direction == 1)
                    {
                        this.InsertFindLineRegion(line.Line.StartPoint, line.Line.EndPoint, loc);
                    }
                    else
                    {
                        this.InsertFindLineRegion(line.Line.EndPoint, line.Line.StartPoint, loc);
                    }
                }
                else
                {
                    if (order == 0 && direction == 0 || order == 1 && direction == 1)
                    {
                        this.InsertFindLineRegion(line.Line.EndPoint, line.Line.StartPoint, loc);
                    }
                    else
                    {
                        this.InsertFindLineRegion(line.Line.StartPoint, line.Line.EndPoint, loc);
                    }
                }
            }
        }

        /// <summary>
        /// Vertical counterpart of InsertHorizontalLineRegion. When order equals direction, the
        /// endpoint with the smaller row becomes the start; otherwise the larger-row endpoint does.
        /// </summary>
        private void InsertVerticalLineRegion(SolmetorDisplayableLine line, SolmetorCellLocation loc, int direction, int order)
        {
            if (loc.IsValid)
            {
                // When both endpoints share a row, the else branch applies and the end point is
                // treated as the smaller-row endpoint.
                if (line.Line.StartPoint.Row < line.Line.EndPoint.Row)
                {
                    if (order == 0 && direction == 0 || order == 1 && direction == 1)
                    {
                        this.InsertFindLineRegion(line.Line.StartPoint, line.Line.EndPoint, loc);
                    }
                    else
                    {
                        this.InsertFindLineRegion(line.Line.EndPoint, line.Line.StartPoint, loc);
                    }
                }
                else
                {
                    if (order == 0 && direction == 0 || order == 1 && direction == 1)
                    {
                        this.InsertFindLineRegion(line.Line.EndPoint, line.Line.StartPoint, loc);
                    }
                    else
                    {
                        this.InsertFindLineRegion(line.Line.StartPoint, line.Line.EndPoint, loc);
                    }
                }
            }
        }

        private void InsertFindLineRegion(SolmetorImageLocation startPoint, SolmetorImageLocation endPoint, SolmetorCellLocation loc)
        {
			if (loc.IsValid)
			{
				// The region is rotated 90 degrees past the start-to-end direction, and its length
				// is the full distance between the endpoints.
				double angle = this.PointToPointAngle((PointF)startPoint, (PointF)endPoint) + 90;
				float angInRad = (float)(angle * Math.PI / 180);
				float length = this.PointToPointDist((PointF)startPoint, (PointF)endPoint);

				// The region's origin corner is offset 10 pixels back along its width axis
				// (angle + 90), so the 20-pixel-wide region straddles the found line. Example: a
				// line drawn left to right gives angle 0, so angle is 90: the origin moves 10 rows
				// down from the start point and the region reaches 20 rows up from there.
				SolmetorImageLocation center = new SolmetorImageLocation(startPoint.Row + 10 * Math.Sin(angInRad), startPoint.Column - 10 * Math.Cos(angInRad));
				// The length is passed as the height and 20 as the width, with zero curve, so the
				// region covers the whole found line.
				SolmetorGraphicRegion rgn = new SolmetorGraphicRegion(loc, center, length, 20, (float)angle, 0.0F, string.Empty);
				mEasyBuilderSystem.InSight.SetEditGraphic(rgn);
			}
		}

        /// <summary>
        /// Returns the angle in degrees from p0 to p1, between -180 and 180, with the Y difference
        /// reversed so that positive angles point toward smaller Y. Example: p0 (0, 0) to p1 (10,
        /// -10) gives Atan2(10, 10) = 45 degrees.
        /// </summary>
        private double PointToPointAngle(PointF p0, PointF p1)
        {
            return (Math.Atan2(p0.Y - p1.Y, p1.X - p0.X) * 180 / Math.PI);
        }

        /// <summary>
        /// Plain Euclidean distance, computed in double and returned as float. Example: (0, 0) to
        /// (3, 4) gives 5.
        /// </summary>
        private float PointToPointDist(PointF p0, PointF p1)
        {
            double dx, dy;

            dx = p1.X - p0.X;
            dy = p1.Y - p0.Y;

            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

		#region public SolmetorUiCalibration properties

		/// <summary>
		///     Type property.
		///     Gets the value contained in the range <see>CalibrationType</see>.
		///		Indicates the measurement type used on the live image. 
		///     Default value: CalibrationType.Pixel
		/// </summary>
		/// <remarks>
		///     Value can be changed by selecting an item in the range <see>CalibrationType</see>.
		/// </remarks>
		public CalibrationType Type
		{
			get
			{
				// Pixel is returned when the cell location is invalid, no results exist yet, or
				// the cell is not a list box.
				CalibrationType type = CalibrationType.Pixel;
				if (this.mTypeLocation.IsValid)
				{
					if (this.mEasyBuilderSystem.InSight.Results != null)
					{
                        SolmetorCellListBox typeCell = this.mEasyBuilderSystem.InSight.Results.Cells[this.mTypeLocation] as SolmetorCellListBox;
                        if (typeCell != null)
                        {
                            type = (CalibrationType)typeCell.Value;
                        }
					}
				}
				return type;
			}
			set
			{
				if (this.mTypeLocation.IsValid)
				{
					if (this.mEasyBuilderSystem.InSight.Results != null)
					{
                        SolmetorCellListBox type = this.mEasyBuilderSystem.InSight.Results.Cells[this.mTypeLocation] as SolmetorCellListBox;
                        if (type != null)
                        {
                            // The enum's integer value is written as the list box index, so the
                            // enum order must match the order of the items in the list.
                            this.mEasyBuilderSystem.InSight.SetListBoxIndex(type.Location, (int)value);
                        }
					}
				}
			}
		}

		/// <summary>
		///     Shape property.
		///     Gets the value contained in the range <see>CalibrationShape</see>.
		///		Indicates the shape used for calibrating the live image. 
		///     Default value: CalibrationShape.Edge
		/// </summary>
		/// <remarks>
		///     Value can be changed by selecting an item in the range <see>CalibrationShape</see>.
		/// </remarks>
		public CalibrationShape Shape
		{
			get
			{
				// Edge is returned when the cell location is invalid, no results exist, or the
				// cell is not a list box.
				CalibrationShape shape = CalibrationShape.Edge;
				if (this.mShapeLocation.IsValid)
				{
					if (this.mEasyBuilderSystem.InSight.Results != null)
					{
                        SolmetorCellListBox shapeCell = this.mEasyBuilderSystem.InSight.Results.Cells[this.mShapeLocation] as SolmetorCellListBox;
                        if (shapeCell != null)
                        {
                            shape = (CalibrationShape)shapeCell.Value;
                            // Reading Shape writes a cell: it sets CircleActive or EdgesActive to
                            // match, so each read in SelectPart and the other steps also rewrites
                            // these checkboxes.
                            if (shape == CalibrationShape.Circular)
                            {
                                this.CircleActive = true;
                            }
                            if (shape == CalibrationShape.Edge)
                            {
                                this.EdgesActive = true;
                            }
                        }
					}
				}
				return shape;
			}
			set
			{
				if (this.mShapeLocation.IsValid)
				{
					if (this.mEasyBuilderSystem.InSight.Results != null)
					{
                        SolmetorCellListBox shape = this.mEasyBuilderSystem.InSight.Results.Cells[this.mShapeLocation] as SolmetorCellListBox;
                        if (shape != null)
                        {
                            // The list index is written before the matching active flag is set, in
                            // the same way as in the getter.
                            this.mEasyBuilderSystem.InSight.SetListBoxIndex(shape.Location, (int)value);
                            if (value == CalibrationShape.Circular)
                            {
                                this.CircleActive = true;
                            }
                            if (value == CalibrationShape.Edge)
                            {
                                this.EdgesActive = true;
                            }
                        }
					}
				}
			}
		}

		/// <summary>
		///     Units property.
		///     Gets the value contained in the range <see>CalibrationUnits</see>.
		///     Default value: CalibrationUnits.Millimeters
		/// </summary>
		/// <remarks>
		///     Value can be changed by selecting an item in the range <see>CalibrationUnits</see>.
		/// </remarks>
		public CalibrationUnits Units
		{
			get
			{
				// Millimeters is returned when the cell location is invalid, no results exist, or
				// the cell is not a float-free list box read.
				CalibrationUnits units = CalibrationUnits.Millimeters;
				if (this.mUnitsLocation.IsValid)
				{
					if (this.mEasyBuilderSystem.InSight.Results != null)
					{
                        SolmetorCellListBox unitsCell = this.mEasyBuilderSystem.InSight.Results.Cells[this.mUnitsLocation] as SolmetorCellListBox;
                        if (unitsCell != null)
                        {
                            units = (CalibrationUnits)unitsCell.Value;
                        }
					}
				}
				return units;
			}
			set
			{
				if (this.mUnitsLocation.IsValid)
				{
					if (this.mEasyBuilderSystem.InSight.Results != null)
					{
                        SolmetorCellListBox units = this.mEasyBuilderSystem.InSight.Results.Cells[this.mUnitsLocation] as SolmetorCellListBox;
                        if (units != null)
                        {
                            this.mEasyBuilderSystem.InSight.SetListBoxIndex(units.Location, (int)value);
                        }
					}
				}
			}
		}

		/// <summary>
		/// gets and sets grid size
		/// </summary>
		public double Dimension
		{
			get
			{
				// The getter passes the location straight to the system, without the validity and
				// results checks the setter makes.
				double dimension = this.mEasyBuilderSystem.GetCellEditFloat(this.mDimensionLocation);
				return dimension;
			}
			set
			{
				if (this.mDimensionLocation.IsValid)
				{
					if (this.mEasyBuilderSystem.InSight.Results != null)
					{
                        SolmetorCellEditFloat dimensionCell = this.mEasyBuilderSystem.InSight.Results.Cells[this.mDimensionLocation] as SolmetorCellEditFloat;
                        if (dimensionCell != null)
                        {
                            // The value is narrowed to float and then clamped to the cell's own
                            // limits. Example: with limits 0.1 to 100, a value of 250 writes 100
                            // and a value of 0 writes 0.1.
                            float val = (float)value;
                            if (val < dimensionCell.MinValue)
                            {
                                val = dimensionCell.MinValue;
                            }
                            if (val > dimensionCell.MaxValue)
                            {
                                val = dimensionCell.MaxValue;
                            }
                            this.mEasyBuilderSystem.InSight.SetFloat(dimensionCell.Location, val);
                        }
					}
				}
			}
		}

        public SolmetorCellLocation CircleRegionLocation
        {
            get { return this.mCircleRegionLocation; }
        }

		/// <summary>
		/// Returns the calibration result for use in custom logic.
		/// </summary>
		public SolmetorCellLocation OutputCalibrationLocation
		{
			get
			{
				return this.mOutputCalibrationLocation;
			}
		}

		/// <summary>
		/// Returns the calibration type for use in custom logic.
		/// </summary>
		public CalibrationType OutputType
		{
			get
			{
				// The numeric cell value is cast to the enum, which truncates any fraction toward
				// zero; the same holds for OutputShape and OutputUnits.
				return (CalibrationType)this.mEasyBuilderSystem.GetCellFloat(this.mOutputTypeLocation);
			}
		}

		/// <summary>
		/// Returns the calibration shape for use in custom logic.
		/// </summary>
		public CalibrationShape OutputShape
		{
			get
			{
				return (CalibrationShape)this.mEasyBuilderSystem.GetCellFloat(this.mOutputShapeLocation);
			}
		}

		/// <summary>
		/// Returns the calibration units for use in custom logic.
		/// </summary>
		public CalibrationUnits OutputUnits
		{
			get
			{
				return (CalibrationUnits)this.mEasyBuilderSystem.GetCellFloat(this.mOutputUnitsLocation);
			}
		}

		/// <summary>
		/// Returns the calibration dimension for use in custom logic.
		/// </summary>
		public double OutputDimension
		{
			get
			{
				return this.mEasyBuilderSystem.GetCellFloat(this.mOutputDimensionLocation);
			}
		}

        /// <summary>
        /// Returns the location of the calibration units string.
        /// </summary>
        public SolmetorCellLocation OutputUnitsStringLocation
        {
            get { return this.mUnitsStringLocation; }
        }

        /// <summary>
        /// Returns the calibration units string.
        /// </summary>
        public string OutputUnitsString
        {
            get
            {
                return this.mEasyBuilderSystem.GetCellString(this.mUnitsStringLocation);
            }
        }

        /// <summary>
        /// Returns the calibration dimension string.
        /// </summary>
        public string OutputDimensionString
        {
            get
            {
                return this.mEasyBuilderSystem.GetCellString(this.mDimensionStringLocation);
            }
        }

        /// <summary>
        /// calibration circle center x-component
        /// </summary>
        public double OutputCircleX
        {
            get
            {
                return this.mEasyBuilderSystem.GetCellFloat(this.mCircleXLocation);
            }
        }

        /// <summary>
        /// calibration circle center y-component
        /// </summary>
        public double OutputCircleY
        {
            get
            {
                return this.mEasyBuilderSystem.GetCellFloat(this.mCircleYLocation);
            }
        }

        /// <summary>
        /// calibration circle radius
        /// </summary>
        public double OutputRadius
        {
            get
            {
                return this.mEasyBuilderSystem.GetCellFloat(this.mRadiusLocation);
            }
        }

		/// <summary>
		/// calibration edge line x-component of beginning point
		/// </summary>
		public double OutputEdgeX1
		{
			get
			{
				// All four edge coordinates are read from the row of the edge-to-edge cell at
				// fixed column offsets: Y1 at the cell itself, X1 one column right, Y2 two columns
				// right and X2 three columns right.
				return this.mEasyBuilderSystem.GetCellFloat(this.mEdgeToEdgeLocation.Row, this.mEdgeToEdgeLocation.Column + 1);
			}
		}

		/// <summary>
		/// calibration edge line y-component of beginning point
		/// </summary>
		public double OutputEdgeY1
		{
			get
			{
				return this.mEasyBuilderSystem.GetCellFloat(this.mEdgeToEdgeLocation.Row, this.mEdgeToEdgeLocation.Column);
			}
		}

		/// <summary>
		/// calibration edge line x-component of end point
		/// </summary>
		public double OutputEdgeX2
		{
			get
			{
				return this.mEasyBuilderSystem.GetCellFloat(this.mEdgeToEdgeLocation.Row, this.mEdgeToEdgeLocation.Column + 3);
			}
		}

		/// <summary>
		/// calibration edge line y-component of end point
		/// </summary>
		public double OutputEdgeY2
		{
			get
			{
				return this.mEasyBuilderSystem.GetCellFloat(this.mEdgeToEdgeLocation.Row, this.mEdgeToEdgeLocation.Column + 2);
			}
		}

		/// <summary>
		/// Get or set the checkbox for showing find line regions
		/// </summary>
		public bool ShowCalibrationLines
		{
			get
			{
				return this.mEasyBuilderSystem.GetCheckbox(this.mShowFindLines);
			}
			set
			{
				this.mEasyBuilderSystem.SetCheckbox(this.mShowFindLines, value);
			}
		}

		/// <summary>
		/// Get or set the checkbox for showing calibration dimension
		/// </summary>
		public bool ShowCalibrationDimension
		{
			get
			{
				return this.mEasyBuilderSystem.GetCheckbox(this.mShowEdgeCalibrationDimension);
			}
			set
			{
				this.mEasyBuilderSystem.SetCheckbox(this.mShowEdgeCalibrationDimension, value);
			}
		}

		/// <summary>
		/// Get or set the checkbox for showing find circle region
		/// </summary>
		public bool ShowCalibrationCircle
		{
			get
			{
				return this.mEasyBuilderSystem.GetCheckbox(this.mShowCircle);
			}
			set
			{
				this.mEasyBuilderSystem.SetCheckbox(this.mShowCircle, value);
			}
		}

		/// <summary>
		/// Get the edge calibrated value
		/// </summary>
		public bool EdgeCalibrated
		{
			get
			{
				// True only when the cell reads exactly 1.0; any other value, such as 0 or 2,
				// gives false. The other found and changed flags below follow the same rule.
				return this.mEasyBuilderSystem.GetCellFloat(this.mEdgeCalibrated) == 1.0;
			}
		}

		/// <summary>
		/// Get the circle calibrated value
		/// </summary>
		public bool CircleCalibrated
		{
			get
			{
				return this.mEasyBuilderSystem.GetCellFloat(this.mCircleCalibrated) == 1.0;
			}
		}

		/// <summary>
		/// Get the Line0 found value
		/// </summary>
		public bool Line0Found
		{
			get
			{
				return this.mEasyBuilderSystem.GetCellFloat(this.mLine0Found) == 1.0;
			}
		}

		/// <summary>
		/// Get the Line1 found value
		/// </summary>
		public bool Line1Found
		{
			get
			{
				return this.mEasyBuilderSystem.GetCellFloat(this.mLine1Found) == 1.0;
			}
		}

		/// <summary>
		/// Get the circle found value
		/// </summary>
		public bool CircleFound
		{
			get
			{
				return this.mEasyBuilderSystem.GetCellFloat(this.mCircleFound) == 1.0;
			}
		}
      
		/// <summary>
		/// Get the changed
		/// </summary>
		public bool Changed
		{
			get
			{
				return this.mEasyBuilderSystem.GetCellFloat(this.mChanged) == 1.0;
			}
		}

		/// <summary>
		/// Get or set classicOrientation
		/// </summary>
		public bool ClassicOrientation
		{
			get
			{
				return this.mEasyBuilderSystem.GetCheckbox(this.mClassicOrientationLocation);
			}
			set
			{
				this.mEasyBuilderSystem.SetCheckbox(this.mClassicOrientationLocation, value);
			}
		}

        public bool Active
        {
            get
            {
                return this.mEasyBuilderSystem.GetCheckbox(this.mActive);
            }
            // The Active checkbox is written first. Turning it on reloads the calibration type
            // list; turning it off clears both active flags and hides the line and circle regions,
            // leaving the dimension checkbox as it was.
            set
            {
                this.mEasyBuilderSystem.SetCheckbox(this.mActive, value);
                if (value)
                {
                    this.LoadCalibrationTypes();
                }
                else
                {
                    this.EdgesActive = false;
                    this.CircleActive = false;
                    this.ShowCalibrationLines = false;
                    this.ShowCalibrationCircle = false;
                }
            }
        }

        public bool EdgesActive
        {
            get
            {
                return this.mEasyBuilderSystem.GetCheckbox(this.mEdgesActive);
            }
            set
            {
                // Setting true clears CircleActive first. Because CircleActive is then set to
                // false, its setter does not call back here, so the pair cannot recurse.
                if (value)
                {
                    this.CircleActive = false;
                }
                this.mEasyBuilderSystem.SetCheckbox(this.mEdgesActive, value);
            }
        }

        public int FeaturesFound
        {
            // Holds the count recorded by the last SelectPart call, not a live count from the
            // display.
            get { return this.mFeaturesFound; }
        }

        public ArrayList CalibrationTypes
        {
            // Returns the list object itself, so a caller holding it sees the entries that
            // LoadCalibrationTypes puts in later.
            get { return this.mCalibrationTypes; }
        }

        public bool CircleActive 
        {
            get
            {
                return this.mEasyBuilderSystem.GetCheckbox(this.mCircleActive);
            }
            set
            {
                // Mirror of EdgesActive: setting true clears EdgesActive before the checkbox is
                // written, and setting false leaves EdgesActive unchanged.
                if (value)
                {
                    this.EdgesActive = false;
                }
                this.mEasyBuilderSystem.SetCheckbox(this.mCircleActive, value);
            } 
        }

		public bool ShowLatchImage
		{
			get
			{
				// The cell value is truncated to an integer before comparing, so a reading of 1.7
				// also counts as latched.
				int val = (int)this.mEasyBuilderSystem.GetCellFloat(this.mLatchImage);
				return val == 1;
			}
			set
			{
				// The latch expression is written only when results exist, the node is not locked
				// and the cell is valid. SolmetorException is swallowed, so a failed write leaves the
				// previous value.
				if (this.mEasyBuilderSystem.InSight.Results != null
					&& !this.mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked
					&& mLatchImage.IsValid)
				{
					try
					{
						this.mEasyBuilderSystem.InSight.SetExpression(mLatchImage, value ? "1" : "0", true);
					}
					catch (SolmetorException)
					{
					}
				}
			}
		}

		#endregion SolmetorUiCalibration properties

		// private methods

		/// <summary>
		/// method for calibration types adding - avoid duplicate adding
		/// </summary>
		private void LoadCalibrationTypes()
		{
			// The list is cleared before filling, so after any number of calls it holds exactly
			// three entries, in the order None, Scale, Grid.
			this.mCalibrationTypes.Clear();
			this.mCalibrationTypes.Add(InSightDisplay.None); 
			this.mCalibrationTypes.Add(InSightDisplay.Scale);
			this.mCalibrationTypes.Add(InSightDisplay.Grid);
		}
    }
}
