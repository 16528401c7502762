/*
 * Runs an interactive EasyBuilder tool that measures the distance between two picked features.
 * Candidates are lines, circles and fixture crosses from existing tools, plus edges and circles
 * found in the source image, plus four lines along the cropped image border. AddTool builds the
 * candidates and hands them to the display with two callbacks. OnGraphicChanged records each pick:
 * after two picks only lines stay selectable, and the third pick (a reference line) accepts the
 * edit. PointToPointDimensionComplete turns the picks into cell ranges and adds an undoable tool
 * from one of three snippet files. While editing, result and source-image changes rebuild the
 * candidates, and any picks are dropped.
 */
namespace Cognex.InSight.EZBuilderView.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Cognex.Explorer;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.EZBuilderView.Resources;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;

    public class PointToPointDimension : EasyBuilderToolMgr, IEasyBuilderToolMgrSetRangeLimits, IEasyBuilderToolMgrConvert
    {
        #region Fields
        /// <summary>
        /// Picks in click order: the first two are the measured features and the third is the
        /// reference line. Picked graphics are made unselectable so they cannot be added twice.
        /// </summary>
        private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();
        /// <summary>
        /// Set by LinesVisible and cleared by the next null-value edit event, so that one null
        /// event after a visibility change does not undo the picks.
        /// </summary>
        private bool mCalledVisible = false;
        /// <summary>
        /// The four border lines are kept so the completion handler can tell by Equals whether the
        /// reference pick was a horizontal or vertical image edge.
        /// </summary>
        private SolmetorDisplayableLine mTopLine = null;
        private SolmetorDisplayableLine mBottomLine = null;
        private SolmetorDisplayableLine mLeftLine = null;
        private SolmetorDisplayableLine mRightLine = null;
        /// <summary>
        /// Null when no edit is running. ClearEditGraphics empties it but leaves it non-null, so
        /// later rebuilds still happen until completion sets it back to null.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> mEditGraphics = null;
        /// <summary>
        /// True once two features are picked and only line candidates are shown. It selects which
        /// instruction text is reported.
        /// </summary>
        private bool mLinesVisible = false;

        private static readonly string PointToPointDimensionSnippetFile = "EasyBuilder\\PointToPointDimension.cxd";
        private static readonly string PointToPointDimensionHorizontalSnippetFile = "EasyBuilder\\PointToPointDimensionHorizontal.cxd";
        private static readonly string PointToPointDimensionVerticalSnippetFile = "EasyBuilder\\PointToPointDimensionVertical.cxd";
        #endregion

        #region Public Methods

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family except smart cameras is supported.
            return (family != EasyBuilderFamily.SmartCameras);
        }

        public override bool ShowOkButton
        {
            get { return false; }
        }

        public override string Instructions
        {
            get 
            {
                // The first text covers picking the two features. The second replaces it once the
                // reference-line stage is shown.
                string instructions = EZBuilderView.PointToPointDimensionInstructions1;
                if (mLinesVisible)
                    instructions = EZBuilderView.PointToPointDimensionInstructions2;
                return instructions; 
            }
        }

        public override string Description
        {
            get { return EZBuilderView.PointToPointDimensionDescription; }
        }

        public override string[] Groups
        {
            get { return new string[] { EZBuilderView.GeometryTools }; }
        }

        public override string Name
        {
            get { return EZBuilderView.PointToPointDimension; }
        }

        public override string BrowseName
        {
            get { return "Geometry Tools|Point-to-Point: Dimension"; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get { return EzToolGuids.Geometry.PointToPoint.Dimension; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.PointToPointDimension; }
        }

        public override int SortId
        {
            get { return 11200; }
        }
    
        #endregion

        #region Private Methods
        
        /// <summary>
        /// Builds the full candidate list: tool outputs and fixture crosses first, then found edges
        /// with the four border lines after them, then found circles. Found features that duplicate
        /// a tool output are dropped.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> GetGraphics()
        {
            List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();
            List<SolmetorEditableDisplayGraphic> lines = new List<SolmetorEditableDisplayGraphic>();
            List<SolmetorEditableDisplayGraphic> edges = this.EZSystem.FindLines(this.SourceImage);
            List<SolmetorEditableDisplayGraphic> circles = this.EZSystem.FindCircles(this.SourceImage);

            // Remove lines because they are straight face of the circle
            foreach (SolmetorEditableDisplayGraphic circle in circles)
            {
                SolmetorDisplayableCircle cir = circle as SolmetorDisplayableCircle;

                if (cir != null)
                {
                    double circRadius = cir.CircleGraphic.Radius;

                    foreach (SolmetorDisplayableLine line in edges)
                    {
                        SolmetorDisplayableLine ln = line as SolmetorDisplayableLine;

                        if (ln != null)
                        {
                            // A found line is treated as a straight face of a circle when both
                            // endpoints lie within 7 units of that circle's rim. For example, with
                            // radius 50, endpoints 53 and 47 from the center differ by 3 each and
                            // the line is removed, while an endpoint 60 away differs by 10 and
                            // keeps it.
                            if (Math.Abs(MeasureDistance.Distance(ln.Line.StartPoint, cir.CircleGraphic.Center) - circRadius) < 7.0 && 
                                Math.Abs(MeasureDistance.Distance(ln.Line.EndPoint, cir.CircleGraphic.Center) - circRadius) < 7.0)
                            {
                                // A line near several circles is collected more than once. The
                                // later Remove calls then simply find nothing for the extra
                                // copies.
                                lines.Add(line);
                            }
                        }
                    }      
                }
            }

            // Removal is deferred to this loop because edges is being enumerated inside the circle
            // loop above.
            foreach (SolmetorDisplayableLine line in lines)
            {
                edges.Remove(line);
            }

            foreach (EasyBuilderTool tool in this.EZSystem.Tools)
            {
                // Add user defined fixture origins
                foreach (EasyEditCross fixpt in tool.FixtureOutputs)
                {
                    SolmetorEditableDisplayGraphic graphic = fixpt.GetGraphic(this.EZSystem.InSight.Results.Cells);
                    if (graphic != null)
                    {
                        graphic.Color = UnselectedColor;
                        graphic.SelectedColor = SelectedColor;
                        graphic.EditBounds = EditBounds;

                        graphics.Add(graphic);
                    }
                }

                EasyEditRange[] outputs = tool.GetOutputs();
                foreach (EasyEditRange output in outputs)
                {
                    // Only these output shapes can supply a point or reference line, so outputs of
                    // any other shape are skipped.
                    if (output.Shape == EasyEditShapes.PolyLine ||
                        output.Shape == EasyEditShapes.CircularArc ||
                        output.Shape == EasyEditShapes.Line ||
                        output.Shape == EasyEditShapes.Circle)
                    {
                        SolmetorEditableDisplayGraphic graphic = output.GetGraphic(this.EZSystem.InSight.Results.Cells);
                        if (graphic != null)
                        {
                            graphic.Color = UnselectedColor;
                            graphic.SelectedColor = SelectedColor;
                            graphic.EditBounds = EditBounds;

                            if (graphic is SolmetorDisplayableLine)
                            {
                                SolmetorDisplayableLine outputLine = (SolmetorDisplayableLine)graphic;
                                // Iterates backwards so RemoveAt does not shift the indexes still
                                // to be visited. A found edge that matches an existing tool's line
                                // output is dropped in favor of that output.
                                for (int i = edges.Count - 1; i >= 0; i--)
                                {
                                    SolmetorDisplayableLine edge = edges[i] as SolmetorDisplayableLine;
                                    if (GraphicMath.LinesAreSimilar(outputLine, edge))
                                        edges.RemoveAt(i);
                                }
                            }
                            else if (graphic is SolmetorDisplayableCircle)
                            {
                                SolmetorDisplayableCircle outputCircle = (SolmetorDisplayableCircle)graphic;
                                for (int i = circles.Count - 1; i >= 0; i--)
                                {
                                    SolmetorDisplayableCircle circle = circles[i] as SolmetorDisplayableCircle;
                                    if (MeasureDistance.CirclesAreSimilar(outputCircle, circle))
                                        circles.RemoveAt(i);
                                }
                            }

                            graphics.Add(graphic);
                        }
                    }
                }
            }

            // The border lines follow the cropped region of the current result image. Locations
            // are built as (row, column): with top 0, left 0, bottom 480 and right 640, the top
            // line runs from (0,0) to (0,640).
            SolmetorImage image = this.EZSystem.InSight.Results.Image;
            int left = image.CroppedRegion.Left;
            int top = image.CroppedRegion.Top;
            int bottom = image.CroppedRegion.Bottom;
            int right = image.CroppedRegion.Right;

            SolmetorGraphicLine topLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(top, left), new SolmetorImageLocation(top, right), string.Empty);
            mTopLine = new SolmetorDisplayableLine(topLine);
            mTopLine.Color = Color.Cyan;
            mTopLine.SelectedColor = Color.Magenta;
            mTopLine.EditBounds = EditBounds;
            // No edit flags are set, so the border lines can be picked but not moved. The cyan
            // color sets them apart from feature candidates.
            mTopLine.EditFlags = SolmetorEditFlags.None;
            mTopLine.AutoHighlight = true;
            mTopLine.LineWidth = 2;

            edges.Add(mTopLine);

            SolmetorGraphicLine bottomLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(bottom, left), new SolmetorImageLocation(bottom, right), string.Empty);
            mBottomLine = new SolmetorDisplayableLine(bottomLine);
            mBottomLine.Color = Color.Cyan;
            mBottomLine.SelectedColor = Color.Magenta;
            mBottomLine.EditBounds = EditBounds;
            mBottomLine.EditFlags = SolmetorEditFlags.None;
            mBottomLine.AutoHighlight = true;
            mBottomLine.LineWidth = 2;

            edges.Add(mBottomLine);

            SolmetorGraphicLine leftLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(top, left), new SolmetorImageLocation(bottom, left), string.Empty);
            mLeftLine = new SolmetorDisplayableLine(leftLine);
            mLeftLine.Color = Color.Cyan;
            mLeftLine.SelectedColor = Color.Magenta;
            mLeftLine.EditBounds = EditBounds;
            mLeftLine.EditFlags = SolmetorEditFlags.None;
            mLeftLine.AutoHighlight = true;
            mLeftLine.LineWidth = 2;

            edges.Add(mLeftLine);

            SolmetorGraphicLine rightLine = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(top, right), new SolmetorImageLocation(bottom, right), string.Empty);
            mRightLine = new SolmetorDisplayableLine(rightLine);
            mRightLine.Color = Color.Cyan;
            mRightLine.SelectedColor = Color.Magenta;
            mRightLine.EditBounds = EditBounds;
            mRightLine.EditFlags = SolmetorEditFlags.None;
            mRightLine.AutoHighlight = true;
            mRightLine.LineWidth = 2;

            edges.Add(mRightLine);

            // Border lines join the edges so that LinesVisible shows them together with the other
            // lines during the reference-line stage.
            graphics.AddRange(edges);
            graphics.AddRange(circles);

            return graphics;
        }

        /// <summary>
        /// While images are acquired live, the candidates are removed. Otherwise they are rebuilt
        /// from the new results, and any picks made so far are dropped.
        /// </summary>
        private void EZSystem_ResultsChanged(object sender, EventArgs e)
        {
            if (this.EZSystem != null)
            {
                if (this.EZSystem.InSightLiveAcquisition)
                {
                    this.ClearEditGraphics();
                }
                else
                {
                    this.UpdateEditGraphics();
                }
            }
        }

        /// <summary>
        /// Does nothing when no edit is running. It drops the picks and the focus before removing
        /// each candidate from the interactive display.
        /// </summary>
        private void ClearEditGraphics()
        {
            if(mEditGraphics != null)
            {
                mSelectedGraphics.Clear();
                this.EZSystem.Display.InteractiveGraphics.SetFocusGraphic((ISolmetorEditableDisplayGraphic)null);
                foreach(SolmetorEditableDisplayGraphic graphic in mEditGraphics )
                    this.EZSystem.Display.InteractiveGraphics.EditGraphicRemove((ISolmetorEditableDisplayGraphic)graphic, false);

                mEditGraphics.Clear();
            }
        }

        private void UpdateEditGraphics()
        {
            // Rebuilds only while an edit is running, so it has no effect before AddTool and after
            // completion.
            if(mEditGraphics != null)
            {
                // Clearing first removes the old candidates from the display before the new list
                // replaces the reference to them.
                ClearEditGraphics();

                mEditGraphics = GetGraphics();
                foreach (SolmetorEditableDisplayGraphic graphic in mEditGraphics)
                    this.EZSystem.Display.InteractiveGraphics.EditGraphicAdd((ISolmetorEditableDisplayGraphic)graphic, false);

                // Returns the display to the first stage, in which non-line candidates are shown
                // and line candidates are hidden.
                mCalledVisible = false;
                LinesVisible(false);
            }
        }
        #endregion

        #region Protected Methods 

        public override bool SupportsImageInput
        {
            get { return true; }
        }

        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();

            // A new source image changes the found edges and circles, so the candidate list is
            // rebuilt.
            UpdateEditGraphics();
        }

        public override void AddTool()
        {
            // mEditGraphics must be assigned before LinesVisible, which iterates it.
            mEditGraphics = GetGraphics();
            mSelectedGraphics.Clear();
            mCalledVisible = false;
            LinesVisible(false);

            // The subscription is removed again in PointToPointDimensionComplete. Removal with a
            // new delegate for the same instance and method detaches this handler.
            this.EZSystem.ResultsChanged += new EventHandler(EZSystem_ResultsChanged);
            this.EZSystem.Display.EditInternalGraphics(mEditGraphics, null, this.OnGraphicChanged, this.PointToPointDimensionComplete);
        }

        /// <summary>
        /// Selectable candidates are shown by type: lines when visible is true, everything else
        /// when it is false. Unselectable graphics, which include picked features, stay shown in
        /// both stages. Instructions are re-announced only when the stage actually changes.
        /// </summary>
        private void LinesVisible(bool visible)
        {
            foreach (SolmetorEditableDisplayGraphic graphic in mEditGraphics)
            {
                if (graphic.Selectable)
                {
                    graphic.Visible = graphic is SolmetorDisplayableLine ? visible : !visible;
                }
                else
                {
                    graphic.Visible = true;
                }
            }
            if (mLinesVisible != visible)
            {
                mLinesVisible = visible;
                this.FireInstructionsChanged();
            }
            mCalledVisible = true;
        }

        private void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            // A null value means the current pick was cancelled. All picks are reset unless
            // LinesVisible ran since the last null event, in which case that one event is ignored.
            if (e.Value == null)
            {
                // Deal with canceled (de-selecting a graphic) (value is null when PointToPointDimensionComplete is called to clean up the graphic if et.Value == null)
                if (mCalledVisible == false)
                {
                    foreach (SolmetorEditableDisplayGraphic edit in mSelectedGraphics)
                    {
                        edit.Selectable = true;
                        edit.Color = UnselectedColor;
                    }

                    mSelectedGraphics.Clear();
                }
                mCalledVisible = false;
            }
            else
            {
                if (e.Value is SolmetorEditableDisplayGraphic)
                {
                    SolmetorEditableDisplayGraphic graphic = e.Value as SolmetorEditableDisplayGraphic;
                    mSelectedGraphics.Add(graphic);
                    graphic.Selectable = false;
                    graphic.Color = SelectedColor;

                    // The second pick switches to the reference-line stage. The third pick accepts
                    // the edit, which leads to the completion handler. A first pick only records
                    // the feature.
                    switch (mSelectedGraphics.Count)
                    {
                        case 2:
                            LinesVisible(true);
                            break;
                        case 3:
                            this.FireAcceptChanges();
                            break;
                    }
                }
            }
        }

        private void PointToPointDimensionComplete(object sender, SolmetorEditEventArgs e)
        {
            // Unsubscribes first, so results changing during tool creation cannot rebuild the
            // candidates.
            this.EZSystem.ResultsChanged -= new EventHandler(EZSystem_ResultsChanged);

            if (mSelectedGraphics.Count == 3)
            {
                string snippetFile = null;
                SolmetorEditableDisplayGraphic thirdGraphic = mSelectedGraphics[2];
                SolmetorCellRange[] ranges;
                // A top or bottom border reference removes the third pick, because the horizontal
                // snippet needs only the two feature ranges. Left and right borders do the same
                // for the vertical snippet below.
                if (thirdGraphic.Equals(mTopLine) || thirdGraphic.Equals(mBottomLine))
                {
                    mSelectedGraphics.RemoveAt(2);
                    ranges = this.EZSystem.ConvertGraphicsToCellRanges(this.SourceImageCellLocation, mSelectedGraphics, false);

                    // If the conversion does not yield exactly two ranges, snippetFile stays null
                    // and no tool is added.
                    if (ranges.Length == 2)
                    {
                        ranges[0].Columns = 2;
                        ranges[1].Columns = 2;
                        snippetFile = PointToPointDimensionHorizontalSnippetFile;
                    }
                }
                else if (thirdGraphic.Equals(mLeftLine) || thirdGraphic.Equals(mRightLine))
                {
                    mSelectedGraphics.RemoveAt(2);
                    ranges = this.EZSystem.ConvertGraphicsToCellRanges(this.SourceImageCellLocation, mSelectedGraphics, false);

                    if (ranges.Length == 2)
                    {
                        ranges[0].Columns = 2;
                        ranges[1].Columns = 2;
                        snippetFile = PointToPointDimensionVerticalSnippetFile;
                    }
                }
                else
                {
                    // Any other reference line stays as a third input range. The first two ranges
                    // are widened to two columns and the third keeps its converted width.
                    ranges = this.EZSystem.ConvertGraphicsToCellRanges(this.SourceImageCellLocation, mSelectedGraphics, false);

                    if (ranges.Length == 3)
                    {
                        ranges[0].Columns = 2;
                        ranges[1].Columns = 2;
                        snippetFile = PointToPointDimensionSnippetFile;
                    }
                }

                if (snippetFile != null)
                {
                    // The tag is kept in English when the system asks for English-only tags, and
                    // is localized otherwise.
                    string toolName = this.EZSystem.EnglishOnlyTags ? "Dimension" : EZBuilderView.Dimension;
                    this.EZSystem.AddUndo(new UndoToolAdd(this.EZSystem, snippetFile, toolName) { SourceImageCellLocation = this.SourceImageCellLocation, InputRanges = ranges });
                }
            }

            // Restores the first-stage visibility before clearing mEditGraphics, because
            // LinesVisible iterates that list. The null then makes later rebuild requests do
            // nothing.
            LinesVisible(false);
            mEditGraphics = null;
            this.FireEditComplete();
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.ezbv_pttoptdim_32 : IconResources.ezbv_pttoptdim_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? IconResources.visiontools_Geometry_32 : IconResources.visiontools_Geometry_16;
        }
        #endregion

        #region IEasyBuilderToolMgrSetRangeLimits
        public void SetRangeLimits(EasyBuilderTool tool)
        {
            // The same fixed value of 0.05 is passed to every tool this manager handles.
            tool.SetRangeLimits(0.05);
        }

        public bool IsSetRangeLimitsEnabled(EasyBuilderTool tool)
        {
            return tool.SetRangeLimitsEnabled;
        }
        #endregion

        #region IEasyBuilderToolMgrConvert

        /// <summary>
        /// Maps the tool's Guid to the snippet that created it. Three fixed Guids select the
        /// general, vertical and horizontal snippets. Any other Guid passes a null snippet file to
        /// the backup.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            Guid guid = tool.Guid;
            string snippetFile = null;

            if (guid.Equals(new Guid("35DF12FA-08CC-4921-B17C-ED96DB8DA10C")))
            {
                snippetFile = PointToPointDimensionSnippetFile;
            }
            else if (guid.Equals(new Guid("8E8EEFDB-C8F2-44ff-BB15-28C72D7A8FE5")))
            {
                snippetFile = PointToPointDimensionVerticalSnippetFile;
            }
            else if (guid.Equals(new Guid("14EF2484-D0C6-4409-AA23-3CA4C9557C01")))
            {
                snippetFile = PointToPointDimensionHorizontalSnippetFile;
            }

            return new EasyBuilderToolBackup(this.EZSystem, tool, snippetFile);
        }
        
        #endregion
    }
}
