namespace Cognex.InSight.EZBuilderView.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Cognex.Common;
    using Cognex.Explorer;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Sensor;
    using EZBuilderViewRes = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;



    /// <summary>
    /// MeasureAngle is an easy builder tool that is used to measure the angle between
    /// two lines.
    /// </summary>
    public class MeasureAngle : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        #region Private Member Variables

        /// <summary>
        /// Three snippets, one per angle kind; MeasureAngleCompleted picks one by what was
        /// selected, and CreateBackup maps a tool Guid back to it.
        /// </summary>
        private static readonly string LineToLineAngle = @"EasyBuilder\LineToLineAngle.cxd";
        private static readonly string LineToHorizontalAngle = @"EasyBuilder\LineToHorizontalAngle.cxd";
        private static readonly string LineToVerticalAngle = @"EasyBuilder\LineToVerticalAngle.cxd";

        private static readonly string[] sTagList = new[] { "Tag:Invert", "Tag:Maximum", "Tag:Minimum" };

        /// <summary>
        /// Holds at most two graphics; OnGraphicChanged only adds while the count is 0 or 1, and
        /// MeasureAngleCompleted may drop one fixed border line.
        /// </summary>
        private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();
        private PointF mMousePoint = PointF.Empty;

        /// <summary>
        /// Border lines made by GetGraphics; they are compared by Equals to tell a pick against an
        /// image edge from a pick of a real line.
        /// </summary>
        private SolmetorDisplayableLine mTopLine;
        private SolmetorDisplayableLine mBottomLine;
        private SolmetorDisplayableLine mLeftLine;
        private SolmetorDisplayableLine mRightLine;

        /// <summary>
        /// Null when no edit session is running; UpdateEditGraphics and ClearEditGraphics do
        /// nothing while it is null.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> mEditGraphics;
        /// <summary>
        /// Set only while the session's handlers are attached, so the rubber-band line stops
        /// drawing once the measurement finishes.
        /// </summary>
        private bool mPlotEnabled;
        #endregion

        #region Public Overrides

        /// <summary>
        /// Checks whether tool is supported for sensor family.
        /// </summary>
        /// <param name="family">The SOLMETOR sensor family.</param>
        /// <returns>True, if the tool is supported by the family. False otherwise.</returns>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return (family != EasyBuilderFamily.IS1602);
        }

        /// <summary>
        /// Gets the sort order.
        /// </summary>
        public override int SortId
        {
            get { return 5100; }
        }

        /// <summary>
        /// Gets the OPC tag names.
        /// </summary>
        /// <returns>The collection of OPC tag names.</returns>
        public override IEnumerable<string> GetOpcTagList()
        {
            return base.GetOpcTagList().Concat(sTagList);
        }

        /// <summary>
        /// Gets the EasyView tag names.
        /// </summary>
        /// <returns>The collection of EasyView tag names.</returns>
        public override IEnumerable<string> GetEasyViewTagList()
        {
            return base.GetEasyViewTagList().Concat(sTagList);
        }

        #endregion

        #region Protected Overrides

        /// <summary>
        /// MeasureAngle tool guid.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get { return EzToolGuids.Measurement.Angle; }
        }

        /// <summary>
        /// Gets the snippet index identifier.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.MeasureAngle; }
        }

        /// <summary>
        /// Gets a value indicating whether to show the Ok Button. Default is true.
        /// Override this property to disable the ok button.
        /// </summary>
        public override bool ShowOkButton
        {
            // No OK button; the session completes through MeasureAngleCompleted after the second
            // pick calls FireAcceptChanges.
            get { return false; }
        }

        #endregion

        #region IEasyBuilderToolMgrConvert Members

        /// <summary>
        /// Gets a short description of the measure tool.
        /// </summary>
        public override string Description
        {
            get { return EZBuilderViewRes.MeasureAngleDescription; }
        }

        /// <summary>
        /// Gets a longer description describing the instructions on how to use the measure tool.
        /// </summary>
        public override string Instructions
        {
            get { return EZBuilderViewRes.MeasureAngleInstructions; }
        }

        /// <summary>
        /// Gets the name of the MeasureAngle tool.
        /// </summary>
        /// <returns>The name of the tool.</returns>
        public override string Name
        {
            get { return EZBuilderViewRes.Angle; }
        }

        /// <summary>
        /// Gets the browse name of the MeasureAngle tool.
        /// </summary>
        /// <returns>The name of the tool.</returns>
        public override string BrowseName
        {
            get { return @"Measurement Tools|Angle"; }
        }

        /// <summary>
        /// Builds the pickable set: the four cropped-image borders first, then line-segment outputs
        /// of existing tools, then lines found in the source image that are not similar to a tool
        /// output.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> GetGraphics()
        {
            List<SolmetorEditableDisplayGraphic> editGraphics = new List<SolmetorEditableDisplayGraphic>();

            SolmetorImage image = this.EZSystem.InSight.Results.Image;
            // SolmetorImageLocation takes (row, column), so a row comes from Top/Bottom and a column
            // from Left/Right.
            int nLeft = image.CroppedRegion.Left;
            int nTop = image.CroppedRegion.Top;
            int nBottom = image.CroppedRegion.Bottom;
            int nRight = image.CroppedRegion.Right;

            // display the top line
            var gTopLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(nTop, nLeft), new SolmetorImageLocation(nTop, nRight), string.Empty);
            mTopLine = new SolmetorDisplayableLine(gTopLine)
            {
                Color = Color.Cyan,
                SelectedColor = Color.Magenta,
                EditBounds = EditBounds,
                EditFlags = SolmetorEditFlags.None,
                AutoHighlight = true,
                LineWidth = 2
            };

            editGraphics.Add(mTopLine);

            // display the bottom line
            var gBottomLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(nBottom, nLeft), new SolmetorImageLocation(nBottom, nRight), string.Empty);
            mBottomLine = new SolmetorDisplayableLine(gBottomLine)
                          {
                              Color = Color.Cyan,
                              SelectedColor = Color.Magenta,
                              EditBounds = EditBounds,
                              EditFlags = SolmetorEditFlags.None,
                              AutoHighlight = true,
                              LineWidth = 2
                          };

            editGraphics.Add(mBottomLine);

            // display the left line
            var gLeftLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(nTop, nLeft), new SolmetorImageLocation(nBottom, nLeft), string.Empty);
            mLeftLine = new SolmetorDisplayableLine(gLeftLine)
                        {
                            Color = Color.Cyan,
                            SelectedColor = Color.Magenta,
                            EditBounds = EditBounds,
                            EditFlags = SolmetorEditFlags.None,
                            AutoHighlight = true,
                            LineWidth = 2
                        };

            editGraphics.Add(mLeftLine);

            // display the right line
            var gRightLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(nTop, nRight), new SolmetorImageLocation(nBottom, nRight), string.Empty);
            mRightLine = new SolmetorDisplayableLine(gRightLine)
                         {
                             Color = Color.Cyan,
                             SelectedColor = Color.Magenta,
                             EditBounds = EditBounds,
                             EditFlags = SolmetorEditFlags.None,
                             AutoHighlight = true,
                             LineWidth = 2
                         };

            editGraphics.Add(mRightLine);

            // display other lines.
            List<SolmetorEditableDisplayGraphic> lines = this.EZSystem.FindLines(SourceImage);

            foreach (EasyBuilderTool tool in this.EZSystem.Tools)
            {
                var outputRanges = tool.GetOutputs();
                foreach (var range in outputRanges)
                {
                    if (range.Shape == EasyEditShapes.LineSegment)
                    {
                        SolmetorEditableDisplayGraphic graphic = range.GetGraphic(this.EZSystem.InSight.Results.Cells);
                        if (graphic != null)
                        {
                            graphic.Color = UnselectedColor;
                            graphic.SelectedColor = SelectedColor;
                            graphic.EditBounds = EditBounds;

                            // if the line found is similar to a line added, then prefer the latter.
                            if (graphic is SolmetorDisplayableLine)
                            {
                                var drawLine = (SolmetorDisplayableLine)graphic;

                                // Iterates backwards so that RemoveAt does not shift entries still
                                // to be checked.
                                for (int i = lines.Count - 1; i >= 0; --i)
                                {
                                    var line = lines[i] as SolmetorDisplayableLine;
                                    if (GraphicMath.LinesAreSimilar(drawLine, line))
                                    {
                                        lines.RemoveAt(i);
                                    }
                                }
                            }

                            editGraphics.Add(graphic);
                        }
                    }
                }
            }

            // Found lines go last, after the borders and tool outputs.
            editGraphics.AddRange(lines);
            return editGraphics;
        }

        private void EZSystem_ResultsChanged(object sender, EventArgs e)
        {
            if (this.EZSystem != null)
            {
                // While acquisition is live the graphics are taken down; they are rebuilt from the
                // new results once it stops.
                if (this.EZSystem.InSightLiveAcquisition)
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
                mSelectedGraphics.Clear();
                // Focus is cleared before removal so no removed graphic keeps focus.
                this.EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
                foreach (var graphic in mEditGraphics)
                {
                    this.EZSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
                }
                mEditGraphics.Clear();
            }
        }

        private void UpdateEditGraphics()
        {
            if (mEditGraphics != null)
            {
                // Rebuilds from current results; any pick made so far is dropped because
                // ClearEditGraphics empties the selection.
                ClearEditGraphics();
                mEditGraphics = GetGraphics();
                foreach (var graphic in mEditGraphics)
                {
                    this.EZSystem.Display.InteractiveGraphics.EditGraphicAdd(graphic, false);
                }
            }
        }
        #endregion

        #region IEasyBuilderToolMgrConvert Members        

        /// <summary>
        /// Indicates if this tool has a single image source input or not,
        /// allowing the source image to be changed while editing.
        /// </summary>
        /// <returns>True if this tool supports multiple input sources, otherwise false.</returns>
        public override bool SupportsImageInput
        {
            get { return true; }
        }

        /// <summary>
        /// Occurs when the source image is changed during edit mode.
        /// </summary>
        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();
            UpdateEditGraphics();
        }

        /// <summary>
        /// Add MeasureRegion.
        /// </summary>
        public override void AddTool()
        {
            // The four border lines are always added, so the else branch below can only run if
            // GetGraphics adds none.
            mEditGraphics = GetGraphics();

            if (mEditGraphics.Count > 0)
            {
                // reset
                mSelectedGraphics.Clear();

                mPlotEnabled = true;
                // Each handler attached here is detached in MeasureAngleCompleted; adding one
                // means detaching it there too.
                this.EZSystem.ResultsChanged += EZSystem_ResultsChanged;
                this.EZSystem.Display.PaintGraphics += Display_PaintGraphics;
                this.EZSystem.Display.MouseMove += Display_MouseMove;
                this.EZSystem.Display.EditInternalGraphics(mEditGraphics, null, OnGraphicChanged, MeasureAngleCompleted);
            }
            else
            {
                // Nothing to pick: the session ends at once with no undo step.
                mEditGraphics = null;
                FireEditComplete();
            }
        }

        private void Display_PaintGraphics(object sender, PaintEventArgs e)
        {
            // Draws a guide from the one picked graphic to the cursor while waiting for the second
            // pick.
            if (mPlotEnabled && mSelectedGraphics.Count == 1)
            { 
                PointF center = PointF.Empty;

                if (mSelectedGraphics[0] is SolmetorDisplayablePoint)
                {
                    var graphic = (SolmetorDisplayablePoint)mSelectedGraphics[0];
                    center = new PointF(graphic.PointGraphic.Location.Column, graphic.PointGraphic.Location.Row);
                }
                else if (mSelectedGraphics[0] is SolmetorDisplayableCross)
                {
                    var graphic = (SolmetorDisplayableCross)mSelectedGraphics[0];
                    center = new PointF(graphic.CrossGraphic.Center.Column, graphic.CrossGraphic.Center.Row);
                }
                else if (mSelectedGraphics[0] is SolmetorDisplayableCircle)
                {
                    var graphic = (SolmetorDisplayableCircle)mSelectedGraphics[0];
                    center = new PointF(graphic.CircleGraphic.Center.Column, graphic.CircleGraphic.Center.Row);
                }
                else if (mSelectedGraphics[0] is SolmetorDisplayableLine)
                {
                    var graphic = (SolmetorDisplayableLine)mSelectedGraphics[0];
                    // A line's midpoint is used as its center; for example (10,20) to (30,60)
                    // gives (20,40).
                    center = new PointF(
                        (graphic.Line.StartPoint.Column + graphic.Line.EndPoint.Column) / 2f,
                        (graphic.Line.StartPoint.Row + graphic.Line.EndPoint.Row) / 2f);
                }

                var mousePoint = new PointF[] { mMousePoint };
                // The cursor is kept in client coordinates and mapped to sensor coordinates here,
                // at paint time.
                this.EZSystem.Display.ClientToSensorTransform.TransformPoints(mousePoint);

                PointF graphicMousePoint = (PointF)(SolmetorImageLocation)mousePoint[0];

                // A graphic type not listed above leaves center empty, so no guide is drawn.
                if (!center.IsEmpty)
                {
                    e.Graphics.DrawLine(Pens.Aqua, center, graphicMousePoint);
                }
            }
        }

        private void Display_MouseMove(object sender, MouseEventArgs e)
        {
            // Invalidate forces a repaint so the guide follows the cursor.
            mMousePoint = new Point(e.X, e.Y);
            this.EZSystem.Display.Invalidate();
        }

        private void OnGraphicChanged(Object sender, SolmetorEditEventArgs e)
        {
            // A null value means the selection was cleared, so both picks start over.
            if (e.Value == null)
            {
                mSelectedGraphics.Clear();
                return;
            }

            if (e.Value is SolmetorEditableDisplayGraphic)
            {
                SolmetorEditableDisplayGraphic graphic = e.Value as SolmetorEditableDisplayGraphic;

                switch (mSelectedGraphics.Count)
                {
                    case 0:
                        mSelectedGraphics.Add(graphic);
                        break;

                    case 1:
                        // Two borders cannot make an angle, so a second border replaces the first
                        // instead of finishing.
                        if (IsFixedGraphic(mSelectedGraphics[0]) && IsFixedGraphic(graphic))
                        {
                            // If two fixed graphics are selected, replace them one with another
                            mSelectedGraphics.Clear();
                            mSelectedGraphics.Add(graphic);
                        }
                        else
                        {
                            mSelectedGraphics.Add(graphic);
                            // The second pick that is not a border pair finishes the selection.
                            FireAcceptChanges();
                        }

                        break;
                }
            }
        }

        private bool IsFixedGraphic(SolmetorEditableDisplayGraphic graphic)
        {
            return (graphic.Equals(mLeftLine) ||
                    graphic.Equals(mRightLine) ||
                    graphic.Equals(mTopLine) ||
                    graphic.Equals(mBottomLine));
        }

        private void MeasureAngleCompleted(Object sender, SolmetorEditEventArgs e)
        {
            // Handlers are detached first so neither a repaint nor a results change acts on the
            // session being closed.
            this.EZSystem.ResultsChanged -= EZSystem_ResultsChanged;
            this.EZSystem.Display.PaintGraphics -= Display_PaintGraphics;
            this.EZSystem.Display.MouseMove -= Display_MouseMove;

            mPlotEnabled = false;

            // Defaults to line-to-line; it changes only when one of the two picks is a border
            // line.
            string snippetFileName = LineToLineAngle;
            if (mSelectedGraphics.Count == 2)
            {
                SolmetorEditableDisplayGraphic graphic1 = mSelectedGraphics[0];
                SolmetorEditableDisplayGraphic graphic2 = mSelectedGraphics[1];

                // remove fixed lines.
                if (graphic1.Equals(mTopLine) || graphic1.Equals(mBottomLine))
                {
                    mSelectedGraphics.RemoveAt(0);
                    snippetFileName = LineToHorizontalAngle;
                }
                else if (graphic2.Equals(mTopLine) || graphic2.Equals(mBottomLine))
                {
                    mSelectedGraphics.RemoveAt(1);
                    snippetFileName = LineToHorizontalAngle;
                }
                else if (graphic1.Equals(mLeftLine) || graphic1.Equals(mRightLine))
                {
                    mSelectedGraphics.RemoveAt(0);
                    snippetFileName = LineToVerticalAngle;
                }
                else if (graphic2.Equals(mLeftLine) || graphic2.Equals(mRightLine))
                {
                    mSelectedGraphics.RemoveAt(1);
                    snippetFileName = LineToVerticalAngle;
                }

                // Converted after a border is removed, so border lines never become inputs.
                SolmetorCellRange[] inputRanges = this.EZSystem.ConvertGraphicsToCellRanges(
                    SourceImageCellLocation, mSelectedGraphics, false);

                // snippetFileName is always set above, so an undo step is added whenever two
                // graphics were picked.
                if (snippetFileName != null)
                {
                    // English-only tags use the fixed name "Angle", as Count Edges does with
                    // "Edges".
                    string toolDefaultName = this.EZSystem.EnglishOnlyTags ? "Angle" : EZBuilderViewRes.MeasureAngleDefaultName;

                    this.EZSystem.AddUndo(new UndoToolAdd(this.EZSystem, snippetFileName, toolDefaultName)
                                          {
                                              SourceImageCellLocation = SourceImageCellLocation,
                                              InputRanges = inputRanges
                                          });
                }
            }

            // Marks the session as ended, so later UpdateEditGraphics calls do nothing.
            mEditGraphics = null;

            FireEditComplete();
        }

        /// <summary>
        /// Gets the MeasureAngle tool groups.
        /// </summary>
        public override string[] Groups
        {
            get { return new string[] { EZBuilderViewRes.MeasurementTools }; }
        }

        /// <summary>
        /// Gets the MeasureAngle tool bitmap.
        /// </summary>
        /// <param name="large">If set to true, a large image is returned.</param>
        /// <returns>A bitmap of the MeasureAngle tool.</returns>
        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_MsAngl_16;
            }
            return base.GetBitmap(true);
        }

        /// <summary>
        /// Gets the bitmap associated with the measurement grouping.
        /// </summary>
        /// <param name="large">If set to true, a large image is returned.</param>
        /// <returns>A bitmap of the measurement grouping.</returns>
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_measure_16;
            }
            return base.GetGroupBitmap(true);
        }

        /// <summary>
        /// Creates an <see cref="IEasyBuilderToolRestore"/> object for this tool that can be used
        /// to backup and restore the results of a tool.
        /// </summary>
        /// <param name="tool">The tool for which to create a backup.</param>
        /// <returns>A backup object for <paramref name="tool"/>.</returns>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // Each angle tool has a different snippet.
            // Only need to backup the file to restore the tool.
            Guid guid = tool.Guid;
            // Stays null when the tool Guid matches none of the three angle kinds, and is passed
            // on null in that case.
            string snippetPath = null;
            if (guid.Equals(new Guid("C84B16E3-658B-4946-9238-1E77F4D98655")))
            {
                snippetPath = LineToLineAngle;
            }
            else if (guid.Equals(new Guid("6BB4E87B-7791-4f18-8F5F-81DB0413E5C2")))
            {
                snippetPath = LineToHorizontalAngle;
            }
            else if (guid.Equals(new Guid("3ABE4319-4902-429f-B2E4-4510410818F6")))
            {
                snippetPath = LineToVerticalAngle;
            }

            return new EasyBuilderToolBackup(this.EZSystem, tool, snippetPath);
        }

        #endregion
    }
}
