/*
 * A measuring tool lets the user pick two graphics on the display and then adds a distance tool
 * built from a snippet that matches their shape types. AddTool gathers candidate graphics through
 * GetGraphics: lines and circles found in the source image, plus the fixture and shape outputs of
 * existing tools. It then hooks the results, paint and mouse events and starts an interactive
 * edit. OnGraphicChanged records up to two picks in order, and while one pick is held the paint
 * handler draws a line from it to the mouse. MeasureDistanceCompleted unhooks the events, turns
 * the picks into cell ranges, chooses the snippet and adds the tool as an undoable step.
 * mEditGraphics is non-null only between AddTool and completion, and UpdateEditGraphics depends on
 * that.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System.Windows.Forms.VisualStyles;
using Cognex.Explorer;

using Cognex.Explorer.Framework;
using Cognex.InSight.Explorer;
using Cognex.InSight.Validation;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class MeasureDistance : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert, IEasyBuilderToolMgrSetRangeLimits
    {
        // Instance Fields
        private static readonly string MidPointToLineDistanceSnippetFile = @"EasyBuilder\MidPointToLineDistance.cxd";
        private static readonly string PointToPointDistanceSnippetFile = @"EasyBuilder\PointToPointDistance.cxd";
        private static readonly string PointToLineDistanceSnippetFile = @"EasyBuilder\PointToLineDistance.cxd";
        /// <summary>
        /// Tags appended to the base class tag lists in both GetOpcTagList and GetEasyViewTagList.
        /// </summary>
        private static readonly string[] sTagList = new string[] {"Tag:Invert", "Tag:Maximum", "Tag:Measurement Type", "Tag:Minimum"};
        /// <summary>
        /// Graphics picked by the user, in pick order; OnGraphicChanged adds at most two, and index
        /// 0 and 1 decide the snippet and the order of the input ranges.
        /// </summary>
        private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();
        /// <summary>
        /// Candidate graphics shown during the edit; null outside an edit session, which turns
        /// UpdateEditGraphics into a no-op.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> mEditGraphics;
        /// <summary>
        /// Last mouse position in display client coordinates; the paint handler maps it to sensor
        /// coordinates.
        /// </summary>
        private PointF mMousePoint = PointF.Empty;
        /// <summary>
        /// Set in AddTool and cleared at completion, so the rubber-band line is drawn only while
        /// picking.
        /// </summary>
        private bool mPlotEnabled;

        // Instance Properties
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            bool result;

            // Every family is supported except HawkEhm.
            switch (family)
            {
                case EasyBuilderFamily.HawkEhm:
                    result = false;
                    break;
                default:
                    result = true;
                    break;
            }

            return result;
        }

        public override bool ShowOkButton => false;

        public override string Description => Resources.EZBuilderView.MeasureDistanceDescription;

        public override string Instructions => Resources.EZBuilderView.MeasureDistanceInstructions;

        public override int SortId => 5000;

        public override IEnumerable<string> GetOpcTagList()
        {
            return base.GetOpcTagList().Concat(sTagList);
        }

        public override IEnumerable<string> GetEasyViewTagList()
        {
            return base.GetEasyViewTagList().Concat(sTagList);
        }

        protected override IEnumerable<Guid> Guids => EzToolGuids.Measurement.Distance;

        protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.MeasureDistance;

        public override string Name => EZBuilderView.Resources.EZBuilderView.Distance;
        public override string BrowseName => "Measurement Tools|Distance";

        public override bool SupportsImageInput => true;

        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();
            // Rebuilds the candidate graphics for the new image, but only while an edit session is
            // active.
            UpdateEditGraphics();
        }

        /// <summary>
        /// Euclidean distance in image coordinates; for example, locations (0,0) and (3,4) give 5.
        /// </summary>
        internal static double Distance(SolmetorImageLocation p1, SolmetorImageLocation p2)
        {
            double x = p1.Row - p2.Row;
            double y = p1.Column - p2.Column;
            return Math.Sqrt(x * x + y * y);
        }

        /// <summary>
        /// Builds the pickable graphics. Tool outputs come first and image-found lines and circles
        /// follow, with duplicates of tool outputs and lines lying on circle outlines dropped.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> GetGraphics()
        {
            List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();
            List<SolmetorEditableDisplayGraphic> lines = EZSystem.FindLines(SourceImage);
            List<SolmetorEditableDisplayGraphic> circles = EZSystem.FindCircles(SourceImage);
            List<SolmetorEditableDisplayGraphic> linesToRemove = new List<SolmetorEditableDisplayGraphic>();
            // Drops found lines whose two endpoints both lie within 7 of a found circle's radius
            // from its center, that is, lines running along the circle's outline; with radius 50,
            // an endpoint 53 from the center gives |3| < 7 and counts as on the circle.
            foreach (SolmetorEditableDisplayGraphic solmetorEditableDisplayGraphic in circles) {
                if (solmetorEditableDisplayGraphic is SolmetorDisplayableCircle solmetorDisplayableCircle) {
                    float circleRadius = solmetorDisplayableCircle.CircleGraphic.Radius;
                    // The foreach cast throws if the FindLines list holds anything other than a
                    // SolmetorDisplayableLine.
                    foreach (SolmetorDisplayableLine solmetorDisplayableLine in lines) {
                        if (solmetorDisplayableLine is SolmetorDisplayableLine line) {
                            if (Math.Abs(Distance(line.Line.StartPoint, solmetorDisplayableCircle.CircleGraphic.Center) - circleRadius) < 7
                                && Math.Abs(Distance(line.Line.EndPoint, solmetorDisplayableCircle.CircleGraphic.Center) - circleRadius) < 7)
                            {
                                linesToRemove.Add(solmetorDisplayableLine);
                            }
                        }
                    }
                }
            }
            // Removal is done after the loops because changing lines while enumerating it would
            // throw.
            foreach (SolmetorDisplayableLine solmetorDisplayableLine in linesToRemove) {
                lines.Remove(solmetorDisplayableLine);
            }
            // Fixture outputs of each tool are added as they are, with no similarity filtering
            // against found graphics.
            foreach (var tool in EZSystem.Tools) {
                foreach (var t in tool.FixtureOutputs) {
                    SolmetorEditableDisplayGraphic graphic = t.GetGraphic(EZSystem.InSight.Results.Cells);
                    if (graphic != null) {
                        graphic.Color = UnselectedColor;
                        graphic.SelectedColor = SelectedColor;
                        graphic.EditBounds = EditBounds;
                        graphics.Add(graphic);
                    }
                }
                EasyEditRange[] outputs = tool.GetOutputs();
                foreach (EasyEditRange range in outputs) {
                    // Only point, point offset, line and circle outputs can be picked as distance
                    // inputs.
                    if (range.Shape == EasyEditShapes.PointLocation || range.Shape == EasyEditShapes.PointLocationOffset
                        || range.Shape == EasyEditShapes.Line || range.Shape == EasyEditShapes.Circle) {
                        SolmetorEditableDisplayGraphic graphic = range.GetGraphic(EZSystem.InSight.Results.Cells);
                        if (graphic != null) {
                            graphic.Color = UnselectedColor;
                            graphic.SelectedColor = SelectedColor;
                            graphic.EditBounds = EditBounds;
                            if (graphic is SolmetorDisplayableLine) {
                                SolmetorDisplayableLine line = (SolmetorDisplayableLine)graphic;
                                // remove any graphics with similar coordinates
                                for (int i = lines.Count - 1; i >= 0; --i) {
                                    SolmetorDisplayableLine line2 = lines[i] as SolmetorDisplayableLine;
                                    if (GraphicMath.LinesAreSimilar(line, line2)) {
                                        lines.RemoveAt(i);
                                    }
                                }
                            }
                            else if (graphic is SolmetorDisplayableCircle) {
                                SolmetorDisplayableCircle circle = (SolmetorDisplayableCircle)graphic;
                                // remove any graphics with similar coordinates
                                for (int i = circles.Count - 1; i >= 0; --i) {
                                    SolmetorDisplayableCircle circle2 = circles[i] as SolmetorDisplayableCircle;
                                    if (CirclesAreSimilar(circle, circle2)) {
                                        circles.RemoveAt(i);
                                    }
                                }
                            }
                            graphics.Add(graphic);
                        }
                    }
                }
            }
            // Found lines and circles left after filtering are appended after all tool outputs.
            graphics.AddRange(lines);
            graphics.AddRange(circles);
            return graphics;
        }

        private void EZSystem_ResultsChanged(object sender, EventArgs e)
        {
            // During live acquisition the candidates are removed from the display; otherwise they
            // are rebuilt from the new results.
            if (EZSystem != null) {
                if (EZSystem.InSightLiveAcquisition) {
                    ClearEditGraphics();
                }
                else {
                    UpdateEditGraphics();
                }
            }
        }

        /// <summary>
        /// Clears the selection and focus and removes every candidate from the display. The list is
        /// emptied but not nulled, so the edit session stays active for a later UpdateEditGraphics.
        /// </summary>
        private void ClearEditGraphics()
        {
            if (mEditGraphics != null) {
                mSelectedGraphics.Clear();
                EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
                foreach (SolmetorEditableDisplayGraphic graphic in mEditGraphics) {
                    EZSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
                }
                mEditGraphics.Clear();
            }
        }

        /// <summary>
        /// Replaces the displayed candidates with a fresh set from GetGraphics; it does nothing
        /// before AddTool or after completion, when mEditGraphics is null.
        /// </summary>
        private void UpdateEditGraphics()
        {
            if (mEditGraphics != null) {
                ClearEditGraphics();
                mEditGraphics = GetGraphics();
                foreach (SolmetorEditableDisplayGraphic graphic in mEditGraphics) {
                    EZSystem.Display.InteractiveGraphics.EditGraphicAdd(graphic, false);
                }
            }
        }

        /// <summary>
        /// Candidates must be built before the edit starts. The three handlers added here are
        /// removed in MeasureDistanceCompleted, which the edit calls when it ends.
        /// </summary>
        public override void AddTool()
        {
            mEditGraphics = GetGraphics();
            mSelectedGraphics.Clear();
            mPlotEnabled = true;
            EZSystem.ResultsChanged += EZSystem_ResultsChanged;
            EZSystem.Display.PaintGraphics += Display_PaintGraphics;
            EZSystem.Display.MouseMove += Display_MouseMove;
            EZSystem.Display.EditInternalGraphics(mEditGraphics, null,
                OnGraphicChanged,
                MeasureDistanceCompleted);
        }
        /// <summary>
        /// Two circles count as similar when their centers are closer than a quarter of circle1's
        /// radius and their radii differ by less than 15% of circle1's radius. With r1=40, r2=44
        /// and centers 8 apart: 8*4=32&lt;40 and 4/40=0.1&lt;0.15, so they are similar. The test is
        /// measured against circle1, so swapping the arguments can change the result.
        /// </summary>
        internal static bool CirclesAreSimilar(SolmetorDisplayableCircle circle1, SolmetorDisplayableCircle circle2)
        {
            bool retVal = false;

            SolmetorImageLocation center1 = circle1.CircleGraphic.Center;
            float radius1 = (float)circle1.CircleGraphic.Radius;

            SolmetorImageLocation center2 = circle2.CircleGraphic.Center;
            float radius2 = (float)circle2.CircleGraphic.Radius;

            float centerCoordinatesDifferenceX = center2.Column - center1.Column;
            float centerCoordinatesDifferenceY = center2.Row - center1.Row;
            double distanceBetweenCenters = Math.Sqrt(centerCoordinatesDifferenceX * centerCoordinatesDifferenceX + centerCoordinatesDifferenceY * centerCoordinatesDifferenceY);

            double radiiRatio = (double)Math.Abs(radius2 - radius1) / radius1;

            if ((distanceBetweenCenters * 4 < radius1) && (radiiRatio < .15))
                retVal = true;

            return retVal;
        }
        private void Display_PaintGraphics(object sender, PaintEventArgs e)
        {
            // The guide line is drawn only while exactly one graphic is picked. It starts at the
            // pick's anchor: the point location, the cross or circle center, or the line midpoint.
            if (mPlotEnabled && mSelectedGraphics.Count == 1)
            {
                PointF startPoint = PointF.Empty;
                if (mSelectedGraphics[0] is SolmetorDisplayablePoint solmetorDisplayablePoint)
                {
                    SolmetorDisplayablePoint point = solmetorDisplayablePoint;
                    startPoint = new PointF(point.PointGraphic.Location.Column, point.PointGraphic.Location.Row);
                }
                else if (mSelectedGraphics[0] is SolmetorDisplayableCross cross)
                {
                    SolmetorDisplayableCross solmetorDisplayableCross = cross;
                    startPoint = new PointF(solmetorDisplayableCross.CrossGraphic.Center.Column,
                        solmetorDisplayableCross.CrossGraphic.Center.Row);
                }
                else if (mSelectedGraphics[0] is SolmetorDisplayableCircle circle)
                {
                    SolmetorDisplayableCircle solmetorDisplayableCircle = circle;
                    startPoint = new PointF(solmetorDisplayableCircle.CircleGraphic.Center.Column,
                        solmetorDisplayableCircle.CircleGraphic.Center.Row);
                }
                else if (mSelectedGraphics[0] is SolmetorDisplayableLine line)
                {
                    SolmetorDisplayableLine solmetorDisplayableLine = line;
                    startPoint = new PointF((solmetorDisplayableLine.Line.StartPoint.Column + solmetorDisplayableLine.Line.EndPoint.Column) / 2f,
                        (solmetorDisplayableLine.Line.StartPoint.Row + solmetorDisplayableLine.Line.EndPoint.Row) / 2f);
                }
                // Maps the client-space mouse position into sensor coordinates, the same space as
                // the anchor read from the graphic.
                PointF[] points = {mMousePoint};
                EZSystem.Display.ClientToSensorTransform.TransformPoints(points);
                var endPoint = (PointF)(SolmetorImageLocation)(points[0]);
                // A picked graphic of any other type leaves startPoint empty, and no line is
                // drawn.
                if (!startPoint.IsEmpty)
                {
                    e.Graphics.DrawLine(Pens.Aqua, startPoint, endPoint);
                }
            }
        }

        private void Display_MouseMove(object sender, MouseEventArgs e)
        {
            // Stores the position and invalidates the display so the paint handler redraws the
            // guide line.
            mMousePoint = new Point(e.X, e.Y);
            EZSystem.Display.Invalidate();
        }

        private void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            // A null value, such as a deselection, discards all picks, so picking starts over.
            if (e.Value == null)
            {
                mSelectedGraphics.Clear();
            }
            else if (e.Value is SolmetorEditableDisplayGraphic)
            {
                var graphic = e.Value as SolmetorEditableDisplayGraphic;
                // The first pick is stored. The second is stored and then accepts the edit. Once
                // two are held, later picks fall through the switch and are ignored.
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

        /// <summary>
        /// Editing has ended. Add the distance tool if two graphics were selected
        /// and clean up
        /// </summary>
        private void MeasureDistanceCompleted(object sender, SolmetorEditEventArgs e)
        {
            // Reset the results changed event
            EZSystem.ResultsChanged -= EZSystem_ResultsChanged;
            // remove the paint event
            EZSystem.Display.PaintGraphics -= Display_PaintGraphics;
            EZSystem.Display.MouseMove -= Display_MouseMove;
            mPlotEnabled = false;

            // With fewer than two picks no tool is added, but the cleanup below still runs.
            if (mSelectedGraphics.Count == 2)
            {
                var regions = EZSystem.ConvertGraphicsToCellRanges(SourceImageCellLocation,
                    mSelectedGraphics,
                    false);
                // Conversion must give one range per picked graphic, or no tool is added.
                if (regions.Length == 2)
                {
                    bool graphic1isLine =
                        mSelectedGraphics[0] is SolmetorDisplayableLine;
                    bool graphic2isLine =
                        mSelectedGraphics[1] is SolmetorDisplayableLine;
                    bool graphic1isCircle =
                        mSelectedGraphics[0] is SolmetorDisplayableCircle;
                    bool graphic2isCircle =
                        mSelectedGraphics[1] is SolmetorDisplayableCircle;
                    bool graphic1isPoint =
                        mSelectedGraphics[0] is SolmetorDisplayablePoint;
                    bool graphic2isPoint =
                        mSelectedGraphics[1] is SolmetorDisplayablePoint;
                    bool graphic1isCross =
                        mSelectedGraphics[0] is SolmetorDisplayableCross;
                    bool graphic2isCross =
                        mSelectedGraphics[1] is SolmetorDisplayableCross;
                    string snippetFile = null;
                    // Two lines use the midpoint-to-line snippet, with both ranges left as
                    // converted.
                    if (graphic1isLine && graphic2isLine) {
                        snippetFile = MidPointToLineDistanceSnippetFile;
                    }
                    else if ((graphic1isPoint || graphic1isCircle || graphic1isCross) // no need for permutations, just looking for the type
                        && (graphic2isPoint || graphic2isCircle || graphic2isCross))
                    {
                        // Any pair of point-like graphics (point, circle or cross) uses the
                        // point-to-point snippet, and each range is set to two columns.
                        snippetFile = PointToPointDistanceSnippetFile;
                        regions[0].Columns = 2;
                        regions[1].Columns = 2;
                    }
                    else if ((graphic1isPoint || graphic1isCircle || graphic1isCross) // no need for permutations, just looking for the type
                        && (graphic2isLine))
                    {
                        // A point-like graphic followed by a line uses the point-to-line snippet;
                        // only the point's range is set to two columns.
                        snippetFile = PointToLineDistanceSnippetFile;
                        regions[0].Columns = 2;
                    }
                    else if ((graphic1isLine) // no need for permutations, just looking for the type
                        && (graphic2isPoint || graphic2isCircle || graphic2isCross))
                    {
                        // A line followed by a point-like graphic swaps the ranges so the point
                        // range comes first, as in the branch above. mSelectedGraphics itself is
                        // not reordered.
                        var temp = regions[0];
                        regions[0] = regions[1];
                        regions[1] = temp;
                        regions[0].Columns = 2;
                        snippetFile = PointToLineDistanceSnippetFile;
                    }
                    // A pair that includes any other graphic type leaves snippetFile null, and
                    // nothing is added.
                    if (snippetFile != null)
                    {
                        var name = EZSystem.EnglishOnlyTags
                            ? "Distance"
                            : Resources.EZBuilderView.MeasureDistanceDefaultName;
                        // The tool is added through an undo entry that carries the source image
                        // cell and the ordered input ranges.
                        EZSystem.AddUndo(new UndoToolAdd(EZSystem, snippetFile, name)
                        {
                            SourceImageCellLocation = SourceImageCellLocation,
                            InputRanges = regions
                        });
                    }
                }
            }
            // Nulling mEditGraphics ends the session, so later result or image changes no longer
            // rebuild candidates.
            mEditGraphics = null;
            FireEditComplete();
        }

        public override string[] Groups => new string[] {Resources.EZBuilderView.MeasurementTools};

        public override Bitmap GetBitmap(bool large)
        {
            // The large icon comes from the base class; the small one is the tool's own.
            return large ? base.GetBitmap(true) : IconResources.ezbv_MsDist_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_measure_16;
        }

        public void SetRangeLimits(EasyBuilderTool tool)
        {
            // Passes a fixed 0.05 to the tool's own range-limit setter.
            tool.SetRangeLimits(0.05);
        }

        public bool IsSetRangeLimitsEnabled(EasyBuilderTool tool)
        {
            return tool.SetRangeLimitsEnabled;
        }

        /// <summary>
        /// Maps the tool's Guid to the snippet it was built from. An unmatched Guid passes a null
        /// snippet to the backup.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            string snippetFile = null;
            var type = tool.Guid;
            if (type == new Guid("6B139F87-D665-4941-AD20-3D2D65DF1E79"))
            {
                snippetFile = PointToPointDistanceSnippetFile;
            }
            else if (type == new Guid("7DA3F8B4-5F4B-427e-90F2-5F3378352BE0"))
            {
                snippetFile = PointToLineDistanceSnippetFile;
            }
            else if (type == new Guid("DD412C86-8615-4a26-889B-EF0E02845CFE"))
            {
                snippetFile = MidPointToLineDistanceSnippetFile;
            }
            return new EasyBuilderToolBackup(EZSystem, tool, snippetFile);
        }
    }
}
