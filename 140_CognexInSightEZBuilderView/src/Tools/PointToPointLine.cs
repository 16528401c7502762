/*
 * Runs an interactive tool on the image display that adds a line tool between two picked features.
 * AddTool collects the selectable graphics: fixture crosses, point, cross and circle outputs of
 * existing tools, and circles found in the source image. It then hooks paint, mouse-move and
 * results-changed events and passes the graphics to the display's edit mode. OnGraphicChanged
 * records the picks, and while exactly one is held, Display_PaintGraphics draws a line from it to
 * the mouse. On completion the handler unhooks the events and, if two graphics were picked,
 * converts them to cell ranges and records an undoable tool addition from the snippet file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
    using Resources = global::Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
    /// <summary>
    ///   Methods to drive the PointToPointLine auto-tool in the easy builder.
    /// </summary>
    public class PointToPointLine : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// Snippet used both when the tool is added on completion and when CreateBackup builds a
        /// backup, so both paths refer to the same definition.
        /// </summary>
        private static readonly string PointToPointLineSnippetFile = @"EasyBuilder\PointToPointLine.cxd";
        /// <summary>
        /// Current picks, in pick order; OnGraphicChanged adds only while the count is 0 or 1, so
        /// it never holds more than two.
        /// </summary>
        private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();
        /// <summary>
        /// Null before AddTool and after completion, which makes ClearEditGraphics and
        /// UpdateEditGraphics do nothing outside an active edit.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> mEditGraphics;

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family except Infinity supports this tool.
            return family != EasyBuilderFamily.Infinity;
        }

        public override int SortId
        {
            get { return 11000; }
        }

        public override bool ShowOkButton
        {
            get { return false; }
        }

        public override string Instructions
        {
            get { return Resources.PointToPointLineInstructions; }
        }

        public override string Description
        {
            get { return Resources.PointToPointLineDescription; }
        }

        public override string[] Groups
        {
            get { return new[] { Resources.GeometryTools }; }
        }

        public override string Name
        {
            get { return Resources.PointToPointLine; }
        }

        public override string BrowseName
        {
            get { return "Geometry Tools|Point-to-Point: Line"; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Geometry.PointToPoint.Line;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.PointToPointLine; }
        }

        public override void AddTool()
        {
            // Graphics are gathered before the event hooks are added; each hook added here is
            // removed in PointToPointLineCompleted.
            mEditGraphics = GetGraphics();
            mSelectedGraphics.Clear();
            mPlotEnabled = true;
            EZSystem.Display.PaintGraphics += Display_PaintGraphics;
            EZSystem.Display.MouseMove += Display_MouseMove;
            EZSystem.ResultsChanged += EzSystemResultsChanged;
            // OnGraphicChanged receives each selection change and PointToPointLineCompleted is
            // called when editing ends.
            EZSystem.Display.EditInternalGraphics(
                mEditGraphics,
                null,
                OnGraphicChanged,
                PointToPointLineCompleted);
        }

        /// <summary>
        ///   Gets the points, cross-marks and circles that can be selected.
        /// </summary>
        /// <returns>A list of selectable graphics.</returns>
        private List<SolmetorEditableDisplayGraphic> GetGraphics()
        {
            var graphics = new List<SolmetorEditableDisplayGraphic>();
            // Image circles are appended after all tool outputs, minus any that match a circle
            // output of an existing tool.
            var circles = EZSystem.FindCircles(SourceImage);

            foreach (EasyBuilderTool tool in EZSystem.Tools)
            {
                // Fixture outputs are added whatever their shape, unlike the range outputs below.
                foreach (EasyEditCross cross in tool.FixtureOutputs)
                {
                    var crossGraphic = cross.GetGraphic(EZSystem.InSight.Results.Cells);
                    if (crossGraphic != null)
                    {
                        crossGraphic.Color = UnselectedColor;
                        crossGraphic.SelectedColor = SelectedColor;
                        crossGraphic.EditBounds = EditBounds;
                        graphics.Add(crossGraphic);
                    }
                }

                EasyEditRange[] toolOutputs = tool.GetOutputs();
                foreach (EasyEditRange range in toolOutputs)
                {
                    // Only point, cross and circle outputs are offered; other shapes are skipped.
                    if (range.Shape == EasyEditShapes.Point || range.Shape == EasyEditShapes.Cross || range.Shape == EasyEditShapes.Circle)
                    {
                        var rangeGraphic = range.GetGraphic(EZSystem.InSight.Results.Cells);
                        if (rangeGraphic != null)
                        {
                            rangeGraphic.Color = UnselectedColor;
                            rangeGraphic.SelectedColor = SelectedColor;
                            rangeGraphic.EditBounds = EditBounds;

                            // Skip circles that have 'similar enough' holes, since they are probably the same
                            // as what we about to display.
                            var displayableCircle = rangeGraphic as SolmetorDisplayableCircle;
                            if (displayableCircle != null)
                            {
                                // Walks backwards so RemoveAt does not shift indices still to be
                                // visited, e.g. with 3 circles, removing index 2 leaves indices 0
                                // and 1 unchanged.
                                for (var i = circles.Count - 1; i >= 0; i--)
                                {
                                    var displayableCircleToCheck = circles[i] as SolmetorDisplayableCircle;
                                    if (MeasureDistance.CirclesAreSimilar(displayableCircle, displayableCircleToCheck))
                                    {
                                        circles.RemoveAt(i);
                                    }
                                }
                            }

                            graphics.Add(rangeGraphic);
                        }
                    }
                }
            }

            graphics.AddRange(circles);
            return graphics;
        }

        private void EzSystemResultsChanged(object sender, EventArgs e)
        {
            if (EZSystem != null)
            {
                // While acquiring live, the selectable graphics are removed; otherwise they are
                // rebuilt from the new results.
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

        private void ClearEditGraphics()
        {
            if (mEditGraphics != null)
            {
                // Clearing also drops a pending first pick, so after a rebuild picking starts
                // over.
                mSelectedGraphics.Clear();
                EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
                foreach (var graphic in mEditGraphics)
                {
                    EZSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
                }

                // The list is emptied but left non-null, so a later UpdateEditGraphics still
                // rebuilds it.
                mEditGraphics.Clear();
            }
        }

        private void UpdateEditGraphics()
        {
            if (mEditGraphics != null)
            {
                ClearEditGraphics();
                // A fresh list replaces the old one, and each graphic is then added back to the
                // display's interactive graphics.
                mEditGraphics = GetGraphics();

                foreach (var graphic in mEditGraphics)
                {
                    EZSystem.Display.InteractiveGraphics.EditGraphicAdd(graphic, false);
                }
            }
        }

        public override bool SupportsImageInput
        {
            get { return true; }
        }

        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();
            // Rebuilds the graphics so image circles match the new source image; does nothing when
            // no edit is active.
            UpdateEditGraphics();
        }

        private bool mPlotEnabled;
        private PointF mMousePoint = PointF.Empty;

        /// <summary>
        ///   Process the event that paints the graphics.
        /// </summary>
        /// <param name="sender">Object this method hooks up to.</param>
        /// <param name="e">Event arguments.</param>
        private void Display_PaintGraphics(object sender, PaintEventArgs e)
        {
            // The line follows the mouse only after the first pick and only until editing
            // completes.
            if (mPlotEnabled && mSelectedGraphics.Count == 1)
            {
                var p1 = PointF.Empty;

                // Get the first point based on the type of graphic.
                if (mSelectedGraphics[0] is SolmetorDisplayablePoint)
                {
                    var point = (SolmetorDisplayablePoint)mSelectedGraphics[0];
                    p1 = new PointF(point.PointGraphic.Location.Column, point.PointGraphic.Location.Row);
                }
                else if (mSelectedGraphics[0] is SolmetorDisplayableCross)
                {
                    var cross = (SolmetorDisplayableCross)mSelectedGraphics[0];
                    p1 = new PointF(cross.CrossGraphic.Center.Column, cross.CrossGraphic.Center.Row);
                }
                else if (mSelectedGraphics[0] is SolmetorDisplayableCircle)
                {
                    var circle = (SolmetorDisplayableCircle)mSelectedGraphics[0];
                    p1 = new PointF(circle.CircleGraphic.Center.Column, circle.CircleGraphic.Center.Row);
                }
                else if (mSelectedGraphics[0] is SolmetorDisplayableLine)
                {
                    // For a line, the line starts at its midpoint, e.g. start column 10 and end
                    // column 30 give column 20.
                    var line = (SolmetorDisplayableLine)mSelectedGraphics[0];
                    p1 = new PointF(
                        (line.Line.StartPoint.Column + line.Line.EndPoint.Column) / 2.0f,
                        (line.Line.StartPoint.Row + line.Line.EndPoint.Row) / 2.0f);
                }

                // Convert the mouse point to the image coordinate system.
                var mouseArray = new[] { mMousePoint };
                // The mouse point is stored in client coordinates and converted in place to sensor
                // coordinates, the space the picked graphics use.
                EZSystem.Display.ClientToSensorTransform.TransformPoints(mouseArray);
                var p2 = (PointF)(SolmetorImageLocation)mouseArray[0];

                // Draw a plot line.
                if (!p1.IsEmpty)
                {
                    e.Graphics.DrawLine(Pens.Aqua, p1, p2);
                }
            }
        }

        private void Display_MouseMove(object sender, MouseEventArgs e)
        {
            // Invalidating forces a repaint so the line follows the cursor.
            mMousePoint = new Point(e.X, e.Y);
            EZSystem.Display.Invalidate();
        }

        private void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            // A null value clears every pick, not just the last one.
            if (e.Value == null)
            {
                mSelectedGraphics.Clear();
                return;
            }

            if (e.Value is SolmetorEditableDisplayGraphic)
            {
                var graphic = e.Value as SolmetorEditableDisplayGraphic;
                // The first pick is stored; the second is stored and FireAcceptChanges is called;
                // further picks are ignored.
                switch (mSelectedGraphics.Count)
                {
                    case 0:
                        mSelectedGraphics.Add(graphic);
                        break;

                    case 1:
                        mSelectedGraphics.Add(graphic);
                        FireAcceptChanges();
                        break;
                }
            }
        }

        private void PointToPointLineCompleted(object sender, SolmetorEditEventArgs e)
        {
            // Events are unhooked first so no painting or rebuild happens during or after the tool
            // is created.
            EZSystem.Display.PaintGraphics -= Display_PaintGraphics;
            EZSystem.Display.MouseMove -= Display_MouseMove;
            EZSystem.ResultsChanged -= EzSystemResultsChanged;
            mPlotEnabled = false;

            if (mSelectedGraphics.Count == 2)
            {
                var ranges = EZSystem.ConvertGraphicsToCellRanges(SourceImageCellLocation, mSelectedGraphics, false);
                // A tool is added only when both picks convert to cell ranges.
                if (ranges.Length == 2)
                {
                    // Each range is widened to two columns before it becomes an input of the new
                    // tool.
                    ranges[0].Columns = 2;
                    ranges[1].Columns = 2;
                    // The tag is the fixed English word or the localized resource, depending on
                    // EnglishOnlyTags.
                    var lineId = EZSystem.EnglishOnlyTags ? "Line" : Resources.Line;

                    // The tool is added through the undo stack with the two ranges as inputs, so
                    // the addition can be undone.
                    EZSystem.AddUndo(
                        new UndoToolAdd(EZSystem, PointToPointLineSnippetFile, lineId)
                        {
                            SourceImageCellLocation = SourceImageCellLocation, 
                            InputRanges = ranges
                        });
                }
            }

            // Nulling marks the edit as finished; FireEditComplete runs whether or not a tool was
            // added.
            mEditGraphics = null;
            FireEditComplete();
        }

        public override Bitmap GetBitmap(bool large)
        {
            // Returns the 32-pixel icon when large is true and the 16-pixel icon otherwise.
            return large ? IconResources.ezbv_pttoptln_32 : IconResources.ezbv_pttoptln_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            // Group icon sizes follow the same rule as GetBitmap.
            return large ? IconResources.visiontools_Geometry_32 : IconResources.visiontools_Geometry_16;
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup refers to the same snippet file that is used when the tool is added.
            return new EasyBuilderToolBackup(EZSystem, tool, PointToPointLineSnippetFile);
        }
    }
}
