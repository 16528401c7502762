/*
 * Lets the user pick two graphics on the display and turns that pair into a line intersection tool
 * built from a snippet template. AddTool builds the candidate graphics, hands them to the display
 * for interactive editing, and hooks the results, paint and mouse events. The candidates are four
 * image-border lines, the displayable outputs of existing tools, and lines found in the source
 * image. OnGraphicChanged collects up to two selections, while Display_PaintGraphics draws a guide
 * line from the first selection to the mouse. LineIntersectionCompleted removes the hooks and,
 * when exactly two graphics were chosen, records an undoable tool add that carries their cell
 * ranges.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class LineIntersection : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        #region Fields
        /// <summary>
        /// The same template path is used for the undoable add in LineIntersectionCompleted and for
        /// backups in CreateBackup, so both refer to one snippet.
        /// </summary>
        private static readonly string LineIntersectionSnippetFile = "EasyBuilder\\LineToLineIntersection.cxd";

        /// <summary>
        /// The four border lines are created again on every GetGraphics call. IsFixedGraphic
        /// compares against the current instances, so a selection made before a rebuild no longer
        /// counts as a border line.
        /// </summary>
        private SolmetorDisplayableLine mTopLine;
        private SolmetorDisplayableLine mBottomLine;
        private SolmetorDisplayableLine mLeftLine;
        private SolmetorDisplayableLine mRightLine;

        /// <summary>
        /// Null while no edit session is active. ClearEditGraphics and UpdateEditGraphics do
        /// nothing while it is null, so result or image changes outside a session rebuild nothing.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> mEditGraphics;
        /// <summary>
        /// Holds zero, one or two picks. The list is readonly and is emptied in place, never
        /// replaced.
        /// </summary>
        private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();

        /// <summary>
        /// Display client coordinates from the last mouse move; they are converted to sensor
        /// coordinates only at paint time.
        /// </summary>
        private PointF mMousePoint = PointF.Empty;
        /// <summary>
        /// Set true by AddTool and false by LineIntersectionCompleted; the paint handler draws only
        /// while it is true.
        /// </summary>
        private bool mPlotEnabled;
        #endregion

        #region EditTool implementation
        /// <summary>
        /// The tool is offered for every family except InSightVE.
        /// </summary>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return (family != EasyBuilderFamily.InSightVE);
        }

        public override int SortId
        {
            get { return 11400; }
        }

        public override bool ShowOkButton
        {
            get { return false; }
        }

        public override string Instructions
        {
            get { return EZBuilderView.Resources.EZBuilderView.LineIntersectionInstructions; }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.LineIntersectionDescription; }
        }

        public override string[] Groups
        {
            get { return new string[] { EZBuilderView.Resources.EZBuilderView.GeometryTools }; }
        }

        public override string Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.LineIntersection; }
        }

        public override string BrowseName
        {
            // A fixed English browse path, unlike the localized Name.
            get { return @"Geometry Tools|Line Intersection"; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Geometry.LineIntersection;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.LineIntersection; }
        }

        #region LineToLineIntersection
        /// <summary>
        /// Builds the candidates in a fixed order: top, bottom, left and right border lines first,
        /// then each displayable tool output, then any remaining lines found in the source image.
        /// The four border-line fields are reassigned as a side effect.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> GetGraphics()
        {
            List<SolmetorEditableDisplayGraphic> editableGraphics = new List<SolmetorEditableDisplayGraphic>();

            // One is subtracted so the lines sit on the last pixel row and column. For example, a
            // 640x480 image gives width 639 and height 479. Locations are given as (row, column),
            // so the top line runs from (0,0) to (0,639) and the bottom line from (479,0) to
            // (479,639).
            int height = EZSystem.InSight.Results.Image.AcquiredHeight - 1;
            int width = EZSystem.InSight.Results.Image.AcquiredWidth - 1;

            // Top line
            SolmetorGraphicLine topLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(0, 0),
                                                  new SolmetorImageLocation(0, width), string.Empty);
            mTopLine = new SolmetorDisplayableLine(topLine);
            mTopLine.Color = Color.Cyan;
            mTopLine.SelectedColor = Color.Magenta;
            mTopLine.EditBounds = EditBounds;
            // Border lines use fixed cyan and magenta colors, a width of 2 and no edit flags. Tool
            // outputs below take the manager's UnselectedColor and SelectedColor instead.
            mTopLine.EditFlags = SolmetorEditFlags.None;
            mTopLine.AutoHighlight = true;
            mTopLine.LineWidth = 2;
            editableGraphics.Add(mTopLine);

            // Bottom line
            SolmetorGraphicLine bottomLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(height, 0),
                                                     new SolmetorImageLocation(height, width), string.Empty);
            mBottomLine = new SolmetorDisplayableLine(bottomLine);
            mBottomLine.Color = Color.Cyan;
            mBottomLine.SelectedColor = Color.Magenta;
            mBottomLine.EditBounds = EditBounds;
            mBottomLine.EditFlags = SolmetorEditFlags.None;
            mBottomLine.AutoHighlight = true;
            mBottomLine.LineWidth = 2;
            editableGraphics.Add(mBottomLine);

            // Left line
            SolmetorGraphicLine leftLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(0, 0),
                                                   new SolmetorImageLocation(height, 0), string.Empty);
            mLeftLine = new SolmetorDisplayableLine(leftLine);
            mLeftLine.Color = Color.Cyan;
            mLeftLine.SelectedColor = Color.Magenta;
            mLeftLine.EditBounds = EditBounds;
            mLeftLine.EditFlags = SolmetorEditFlags.None;
            mLeftLine.AutoHighlight = true;
            mLeftLine.LineWidth = 2;
            editableGraphics.Add(mLeftLine);

            // Right line
            SolmetorGraphicLine rightLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(0, width),
                                                    new SolmetorImageLocation(height, width), string.Empty);
            mRightLine = new SolmetorDisplayableLine(rightLine);
            mRightLine.Color = Color.Cyan;
            mRightLine.SelectedColor = Color.Magenta;
            mRightLine.EditBounds = EditBounds;
            mRightLine.EditFlags = SolmetorEditFlags.None;
            mRightLine.AutoHighlight = true;
            mRightLine.LineWidth = 2;
            editableGraphics.Add(mRightLine);

            // remove lines identical to those in InSight View
            List<SolmetorEditableDisplayGraphic> inSightGraphics = EZSystem.FindLines(SourceImage);

            // Each displayable output of every existing tool is restyled and added. When the
            // output is a line, every found line similar to it is dropped, so the same line is not
            // offered twice; the tool's own output is the copy that is kept.
            foreach (EasyBuilderTool tool in EZSystem.Tools)
            {
                EasyEditRange[] outputCells = tool.GetOutputs();
                foreach (EasyEditRange range in outputCells)
                {
                    if (range.Shape == EasyEditShapes.Displayable)
                    {
                        SolmetorEditableDisplayGraphic graphic = range.GetGraphic(EZSystem.InSight.Results.Cells);
                        // An output whose graphic cannot be built from the current cell results is
                        // skipped.
                        if (graphic == null)
                        {
                            continue;
                        }

                        graphic.Color = UnselectedColor;
                        graphic.SelectedColor = SelectedColor;
                        graphic.EditBounds = EditBounds;
                        if (graphic is SolmetorDisplayableLine)
                        {
                            SolmetorDisplayableLine line = (SolmetorDisplayableLine)graphic;
                            // The loop runs backwards so that RemoveAt does not shift entries that
                            // have not been checked yet.
                            for (int ii = inSightGraphics.Count - 1; ii >= 0; ii--)
                            {
                                SolmetorDisplayableLine insightLine = inSightGraphics[ii] as SolmetorDisplayableLine;
                                if (GraphicMath.LinesAreSimilar(line, insightLine))
                                {
                                    inSightGraphics.RemoveAt(ii);
                                }
                            }
                        }
                        editableGraphics.Add(graphic);
                    }
                }
            }


            // Found lines that were not matched to a tool output are added last.
            editableGraphics.AddRange(inSightGraphics);

            return editableGraphics;
        }

        /// <summary>
        /// During live acquisition the candidates are removed; otherwise they are rebuilt from the
        /// new results.
        /// </summary>
        private void EZSystem_ResultsChanged(object sender, EventArgs e)
        {
            if (EZSystem != null)
            {
                // clear graphics if live mode
                if (EZSystem.InSightLiveAcquisition)
                {
                    ClearEditGraphics();
                }
                else
                {
                    UpdateEditGraphics();
                }
            }
        }

        /// <summary>
        /// Clears the selection and the focus graphic before removing each graphic from the
        /// display. The list is emptied but left non-null, so a later UpdateEditGraphics still
        /// rebuilds while the session is open.
        /// </summary>
        private void ClearEditGraphics()
        {
            if (mEditGraphics != null)
            {
                mSelectedGraphics.Clear();
                EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);

                foreach (SolmetorEditableDisplayGraphic graphic in mEditGraphics)
                {
                    EZSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
                }

                mEditGraphics.Clear();
            }
        }

        /// <summary>
        /// Only rebuilds during an active session: it removes the old graphics, regenerates the
        /// list and adds each graphic back to the display.
        /// </summary>
        private void UpdateEditGraphics()
        {
            if (mEditGraphics != null)
            {
                ClearEditGraphics();
                mEditGraphics = GetGraphics();
                foreach (SolmetorEditableDisplayGraphic graphic in mEditGraphics)
                {
                    EZSystem.Display.InteractiveGraphics.EditGraphicAdd(graphic, false);
                }
            }
        }

        public override bool SupportsImageInput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The base handler runs first, so GetGraphics then searches the new SourceImage for lines.
        /// </summary>
        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();
            UpdateEditGraphics();
        }

        /// <summary>
        /// Starts the edit session. The three event hooks made here are removed again in
        /// LineIntersectionCompleted. OnGraphicChanged receives selection changes, and
        /// LineIntersectionCompleted runs when the display ends the edit.
        /// </summary>
        public override void AddTool()
        {
            mEditGraphics = GetGraphics();
            if (mEditGraphics.Count > 0)
            {
                mSelectedGraphics.Clear();

                mPlotEnabled = true;
                EZSystem.ResultsChanged += EZSystem_ResultsChanged;
                EZSystem.Display.PaintGraphics += Display_PaintGraphics;
                EZSystem.Display.MouseMove += Display_MouseMove;
                EZSystem.Display.EditInternalGraphics(mEditGraphics, null, OnGraphicChanged, LineIntersectionCompleted);
            }
            else
            {
                mEditGraphics = null;
                FireEditComplete();
            }
        }

        /// <summary>
        /// Draws an aqua guide line only while exactly one graphic is selected. It starts at that
        /// graphic's anchor (a point's location, a cross or circle center, or a line midpoint) and
        /// ends at the mouse. For any other graphic type p1 stays empty and nothing is drawn.
        /// </summary>
        private void Display_PaintGraphics(object sender, PaintEventArgs e)
        {
            if (mPlotEnabled && mSelectedGraphics.Count == 1)
            {
                PointF p1 = PointF.Empty;
                if (mSelectedGraphics[0] is SolmetorDisplayablePoint)
                {
                    SolmetorDisplayablePoint d = (SolmetorDisplayablePoint)mSelectedGraphics[0];
                    p1 = new PointF(d.PointGraphic.Location.Column, d.PointGraphic.Location.Row);
                }
                else if (mSelectedGraphics[0] is SolmetorDisplayableCross)
                {
                    SolmetorDisplayableCross c = (SolmetorDisplayableCross)mSelectedGraphics[0];
                    p1 = new PointF(c.CrossGraphic.Center.Column, c.CrossGraphic.Center.Row);
                }
                else if (mSelectedGraphics[0] is SolmetorDisplayableCircle)
                {
                    SolmetorDisplayableCircle c = (SolmetorDisplayableCircle)mSelectedGraphics[0];
                    p1 = new PointF(c.CircleGraphic.Center.Column, c.CircleGraphic.Center.Row);
                }
                else if (mSelectedGraphics[0] is SolmetorDisplayableLine)
                {
                    SolmetorDisplayableLine l = (SolmetorDisplayableLine)mSelectedGraphics[0];
                    // The anchor of a line is its midpoint. For example, start column 10 and end
                    // column 30 give column 20, and rows are averaged the same way.
                    p1 = new PointF((l.Line.StartPoint.Column + l.Line.EndPoint.Column) / 2, (l.Line.StartPoint.Row + l.Line.EndPoint.Row) / 2);
                }
                PointF[] points = new PointF[] { mMousePoint };
                // The mouse position is in client coordinates and is moved into sensor space so it
                // matches the graphic coordinates used for p1.
                EZSystem.Display.ClientToSensorTransform.TransformPoints(points);
                PointF p2 = (PointF)(SolmetorImageLocation)points[0];

                if (!p1.IsEmpty)
                {
                    e.Graphics.DrawLine(Pens.Aqua, p1, p2);
                }
            }
        }

        private void Display_MouseMove(object sender, MouseEventArgs e)
        {
            // Each mouse move invalidates the display so the guide line follows the cursor.
            mMousePoint = new Point(e.X, e.Y);
            EZSystem.Display.Invalidate();
        }

        /// <summary>
        /// A null value clears the selection. The first pick is stored. A second pick replaces the
        /// first when both are border lines; otherwise it is added and accept is signalled. For
        /// example, top then left leaves only left selected, while top then a found line gives two
        /// picks. Once two are held, further picks fall through the switch and are ignored.
        /// </summary>
        private void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            if (e.Value == null)
            {
                mSelectedGraphics.Clear();
                return;
            }

            if (e.Value is SolmetorEditableDisplayGraphic)
            {
                SolmetorEditableDisplayGraphic selected = e.Value as SolmetorEditableDisplayGraphic;
                switch (mSelectedGraphics.Count)
                {
                    case 0:
                        mSelectedGraphics.Add(selected);
                        break;
                    case 1:
                        if (IsFixedGraphic(mSelectedGraphics[0]) && IsFixedGraphic(selected))
                        {
                            // User selected a new line from the InSight graphics
                            mSelectedGraphics.Clear();
                            mSelectedGraphics.Add(selected);
                        }
                        else
                        {
                            mSelectedGraphics.Add(selected);

                            // User may have picked the second line. Notify the completed subscribers the tool editing is
                            // complete but don't fire complete so we collect the graphic for the command.
                            FireAcceptChanges();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Uses Equals to compare against the four border lines from the latest GetGraphics call.
        /// </summary>
        private bool IsFixedGraphic(SolmetorEditableDisplayGraphic graphic)
        {
            return (graphic.Equals(mLeftLine) || graphic.Equals(mRightLine) || graphic.Equals(mTopLine) || graphic.Equals(mBottomLine));
        }

        /// <summary>
        /// Always removes the hooks, sets mEditGraphics to null and fires edit complete. A tool is
        /// recorded only when exactly two graphics are selected, so with fewer picks the session
        /// ends without adding anything.
        /// </summary>
        private void LineIntersectionCompleted(object sender, SolmetorEditEventArgs e)
        {
            mPlotEnabled = false;
            EZSystem.ResultsChanged -= EZSystem_ResultsChanged;
            EZSystem.Display.PaintGraphics -= Display_PaintGraphics;
            EZSystem.Display.MouseMove -= Display_MouseMove;

            if (mSelectedGraphics.Count == 2)
            {
                string templateFilename = LineIntersectionSnippetFile;

                // The picks are turned into cell ranges relative to the source image cell, and
                // these become the inputs of the new tool.
                SolmetorCellRange[] inputRanges = EZSystem.ConvertGraphicsToCellRanges(SourceImageCellLocation, mSelectedGraphics, false);

                // When EnglishOnlyTags is set the tag is the literal "Intersect"; otherwise the
                // localized resource is used.
                string tag = EZSystem.EnglishOnlyTags ? "Intersect" : EZBuilderView.Resources.EZBuilderView.Intersect;
                EZSystem.AddUndo(new UndoToolAdd(EZSystem, templateFilename, tag) { SourceImageCellLocation = SourceImageCellLocation, InputRanges = inputRanges });
            }
            mEditGraphics = null;
            FireEditComplete();
        }

        /// <summary>
        /// Returns the 16-pixel icon when large is false and the 32-pixel icon otherwise;
        /// GetGroupBitmap follows the same rule.
        /// </summary>
        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_linintrsct_16;
            }
            else
            {
                return IconResources.ezbv_linintrsct_32;
            }
        }

        public override System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.visiontools_Geometry_16;
            }
            else
            {
                return IconResources.visiontools_Geometry_32;
            }
        }

        /// <summary>
        /// The backup uses the same snippet file that LineIntersectionCompleted uses to add the
        /// tool.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, LineIntersectionSnippetFile);
        }

        #endregion

        #endregion
    }
}
