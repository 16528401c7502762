/*
 * Lets the user pick two circles on the display and adds a circle concentricity tool that takes
 * them as inputs. AddTool collects candidate circles, subscribes to paint, mouse-move and results
 * events, and starts interactive editing. OnGraphicChanged records selections in click order and
 * calls FireAcceptChanges on the second. While exactly one circle is selected, the paint handler
 * draws a line from its center to the mouse. MeasureConcentricityCompleted removes all three
 * handlers and, with exactly two selections, converts them to cell ranges and adds the tool
 * through an undo action. mEditGraphics is non-null only during editing, which gates the refresh
 * on results or image changes.
 */
using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Tools
{
    using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

    public class MeasureConcentricity : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        private static readonly string CircleConcentricitySnippetFile = @"EasyBuilder\CircleConcentricity.cxd";

        /// <summary>
        /// True only between AddTool and completion; the paint handler draws nothing when it is
        /// false.
        /// </summary>
        private bool mPlotEnabled;
        /// <summary>
        /// Selected circles in click order, at most two; emptied on a null selection and whenever
        /// the candidates are cleared.
        /// </summary>
        private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();
        /// <summary>
        /// Candidate graphics handed to the editor; null outside editing, which makes
        /// ClearEditGraphics and UpdateEditGraphics do nothing.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> mEditGraphics;
        /// <summary>
        /// Last mouse position in display client coordinates; it is converted to sensor coordinates
        /// only when painting.
        /// </summary>
        PointF mMousePoint = PointF.Empty;

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return (family != EasyBuilderFamily.Forge && family != EasyBuilderFamily.VisionPro);
        }

        public override bool ShowOkButton
        {
            // No OK button is shown; the second selection calls FireAcceptChanges instead.
            get { return false; }
        }

        public override string Description
        {
            get { return EZBuilderView.MeasureConcentricityDescription; }
        }

        public override string Instructions
        {
            get { return EZBuilderView.MeasureConcentricityInstructions; }
        }

        public override int SortId
        {
            get { return 5400; }
        }

        public override string[] Groups
        {
            get { return new[] { EZBuilderView.MeasurementTools }; }
        }

        public override string Name
        {
            get { return EZBuilderView.CircleConcentricity; }
        }

        public override string BrowseName
        {
            get
            {
                return "Measurement Tools|Circle Concentricity";
            }
        }

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.Measurement.CircleConcentricity; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.MeasureConcentricity; }
        }

        public override void AddTool()
        {
            mEditGraphics = GetGraphics();
            mSelectedGraphics.Clear();
            mPlotEnabled = true;

            // These three subscriptions are removed in MeasureConcentricityCompleted, so each
            // AddTool call must be paired with one completion.
            EZSystem.Display.PaintGraphics += Display_PaintGraphics;
            EZSystem.Display.MouseMove += Display_MouseMove;
            EZSystem.ResultsChanged += EzSystemResultsChanged;

            EZSystem.Display.EditInternalGraphics(mEditGraphics, null, OnGraphicChanged,
                MeasureConcentricityCompleted);
        }

        /// <summary>
        /// Tool circle outputs come first in the result, then the circles found in the source
        /// image. A found circle that is similar to any tool output is dropped, so a circle already
        /// produced by a tool appears only once, as that tool's graphic.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> GetGraphics()
        {
            List<SolmetorEditableDisplayGraphic> retGraphics = new List<SolmetorEditableDisplayGraphic>();
            List<SolmetorEditableDisplayGraphic> graphics = EZSystem.FindCircles(this.SourceImage);
            foreach (EasyBuilderTool tool in EZSystem.Tools)
            {
                EasyEditRange[] outputs = tool.GetOutputs();
                foreach (EasyEditRange range in outputs)
                {
                    if (range.Shape == EasyEditShapes.Circle)
                    {
                        // Graphic is built from the current result cells; an output with no
                        // graphic is skipped.
                        SolmetorEditableDisplayGraphic graphic = range.GetGraphic(EZSystem.InSight.Results.Cells);
                        if (graphic != null)
                        {
                            graphic.Color = UnselectedColor;
                            graphic.SelectedColor = SelectedColor;
                            graphic.EditBounds = EditBounds;
                            if (graphic is SolmetorDisplayableCircle)
                            {
                                SolmetorDisplayableCircle graphicCircle = (SolmetorDisplayableCircle)graphic;
                                // Walks backwards so RemoveAt does not shift entries that have not
                                // been checked yet.
                                for (int i = graphics.Count - 1; i >= 0; i--)
                                {
                                    SolmetorDisplayableCircle circle = graphics[i] as SolmetorDisplayableCircle;
                                    if (CirclesAreSimilar(graphicCircle, circle))
                                    {
                                        graphics.RemoveAt(i);
                                    }
                                }
                            }
                            // Added even when it is not a circle type; only circle types are used
                            // to drop duplicates.
                            retGraphics.Add(graphic);
                        }
                    }
                }
            }
            retGraphics.AddRange(graphics);

            return retGraphics;
        }

        void EzSystemResultsChanged(object sender, EventArgs e)
        {
            if (this.EZSystem != null)
            {
                // During live acquisition the candidates are removed; otherwise they are rebuilt
                // from the new results.
                if (this.EZSystem.InSightLiveAcquisition)
                {
                    ClearEditGraphics();
                }
                else
                {
                        this.UpdateEditGraphics();
                }
            }
        }

        private void ClearEditGraphics()
        {
            if (mEditGraphics != null)
            {
                mSelectedGraphics.Clear();
                // Focus is cleared before the graphics are removed, and the selections are emptied
                // with them.
                EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
                foreach (SolmetorEditableDisplayGraphic graphic in mEditGraphics)
                {
                    EZSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
                }
                mEditGraphics.Clear();
            }
        }

        private void UpdateEditGraphics()
        {
            if (mEditGraphics != null)
            {
                // The old candidates leave the display and the list before the new ones are added.
                ClearEditGraphics();

                this.mEditGraphics = GetGraphics();

                foreach (SolmetorEditableDisplayGraphic g in mEditGraphics)
                {
                    this.EZSystem.Display.InteractiveGraphics.EditGraphicAdd(g, false);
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
            UpdateEditGraphics();
        }

        /// <summary>
        /// Circles are similar when their centers are closer than a quarter of the first radius and
        /// their radii differ by less than 10% of the first radius. Example: radii 40 and 42 with
        /// centers 8 apart gives 8*4=32&lt;40 and 2/40=0.05&lt;0.1, so similar; centers 12 apart
        /// gives 48, not similar. Both tests are relative to circle1, so swapping the arguments can
        /// change the result. A zero first radius makes the distance test fail.
        /// </summary>
        private bool CirclesAreSimilar(SolmetorDisplayableCircle circle1, SolmetorDisplayableCircle circle2)
        {
            bool ret = false;
            SolmetorImageLocation start = circle1.CircleGraphic.Center;
            float startRadius = circle1.CircleGraphic.Radius;
            
            SolmetorImageLocation end = circle2.CircleGraphic.Center;
            float endRadius = circle2.CircleGraphic.Radius;

            float startColumn = end.Column - start.Column;
            float startRow = end.Row - start.Row;
            double distance = Math.Sqrt(startColumn * startColumn + startRow * startRow);

            double diff = Math.Abs(endRadius - startRadius) / startRadius;
            const double DIFF_TOLERANCE = 0.1;
            if (distance * 4.0 < startRadius && diff < DIFF_TOLERANCE)
                ret = true;
            return ret;
        }

        private void Display_PaintGraphics(object sender, PaintEventArgs e)
        {
            // The guide line is drawn only while exactly one circle is selected.
            if (mPlotEnabled && mSelectedGraphics.Count == 1)
            {
                PointF start = PointF.Empty;
                if (mSelectedGraphics[0] is SolmetorDisplayableCircle)
                {
                    SolmetorDisplayableCircle selectedGraphic = (SolmetorDisplayableCircle)mSelectedGraphics[0];
                    start = new PointF(selectedGraphic.CircleGraphic.Center.Column, selectedGraphic.CircleGraphic.Center.Row);
                }
                PointF[] point = new PointF[] { mMousePoint };
                // The mouse point is moved from client to sensor coordinates to match the circle
                // center's coordinate space.
                EZSystem.Display.ClientToSensorTransform.TransformPoints(point);
                PointF end = point[0];
                // start stays empty when the selection is not a circle, so no line is drawn.
                if (!start.IsEmpty)
                    e.Graphics.DrawLine(Pens.Aqua, start, end);
            }
        }

        void Display_MouseMove(object sender, MouseEventArgs e)
        {
            mMousePoint = e.Location;
            // Invalidating makes the paint handler redraw the guide line at the new mouse
            // position.
            EZSystem.Display.Invalidate();
        }

        void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            // A null value is a deselection and drops every selected circle.
            if (e.Value == null)
            {
                mSelectedGraphics.Clear();
                return;
            }
            if (e.Value is SolmetorEditableDisplayGraphic)
            {
                SolmetorEditableDisplayGraphic graph = e.Value as SolmetorEditableDisplayGraphic;
                // Selections after the second are ignored.
                switch (mSelectedGraphics.Count)
                {
                    case 0:
                        mSelectedGraphics.Add(graph);
                        break;
                    case 1:
                        mSelectedGraphics.Add(graph);
                        FireAcceptChanges();
                        break;
                }
            }
        }

        void MeasureConcentricityCompleted(object sender, SolmetorEditEventArgs e)
        {
            // Handlers are removed and plotting stops before the outcome is checked, so both
            // accept and cancel end the guide line and the refreshes.
            this.EZSystem.Display.PaintGraphics -= Display_PaintGraphics;
            this.EZSystem.Display.MouseMove -= Display_MouseMove;
            this.EZSystem.ResultsChanged -= EzSystemResultsChanged;
            mPlotEnabled = false;
            if (mSelectedGraphics.Count == 2)
            {
                SolmetorCellRange[] ranges = EZSystem.ConvertGraphicsToCellRanges(SourceImageCellLocation, mSelectedGraphics, false);
                // The tool is added only when both selections convert to cell ranges.
                if (ranges.Length == 2)
                {
                    // Each input range is set to two columns before it is passed to the tool.
                    ranges[0].Columns = 2;
                    ranges[1].Columns = 2;
                    string name = EZSystem.EnglishOnlyTags ? "Concentricity" : EZBuilderView.ConcentricityDefaultName;
                    // Going through the undo stack lets the user undo the addition; InputRanges
                    // ties the snippet to the two circles.
                    EZSystem.AddUndo(new UndoToolAdd(EZSystem, CircleConcentricitySnippetFile, name) { InputRanges = ranges });
                }
            }
            // Clearing the candidates stops later results or image changes from rebuilding them.
            mEditGraphics = null;
            FireEditComplete();
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? base.GetBitmap(true) : IconResources.ezbv_Msconcen_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_measure_16;
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup uses the same snippet file that completion inserts.
            return new EasyBuilderToolBackup(EZSystem, tool, CircleConcentricitySnippetFile);
        }
    }
}
