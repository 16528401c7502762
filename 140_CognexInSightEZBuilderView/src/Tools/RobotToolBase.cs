namespace Cognex.InSight.EZBuilderView.Tools {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Cognex.Explorer;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Sensor;
    using resources = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

    /// <summary>
    /// Represents an EasyBuilder robot calibration.
    /// </summary>
    public abstract class RobotToolBase : EasyBuilderToolMgr, IEasyBuilderToolMgrEdit, IEasyBuilderToolMgrConvert {
        private EasyBuilderTool mEditTool;
        private List<SolmetorEditableDisplayGraphic> mEditGraphics;
        /// <summary>
        /// Holds at most one graphic once OnGraphicChanged has run, because adding a second drops
        /// the oldest.
        /// </summary>
        private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();
        /// <summary>
        /// Cells the edited tool's inputs already reference. Graphics at these locations start out
        /// selected so that editing shows the current connection.
        /// </summary>
        private readonly List<SolmetorCellLocation> mEditToolSourceLocations = new List<SolmetorCellLocation>();
        /// <summary>
        /// Maps a measurement or tool output cell to the fixture cell that holds the same result in
        /// world coordinates. It is rebuilt on every GetGraphics call and read only when the
        /// calibration completes with UseWorldCoordinates set.
        /// </summary>
        private readonly IDictionary<SolmetorCellLocation, SolmetorCellRange> mPixelToWorldFixtureMap = new Dictionary<SolmetorCellLocation, SolmetorCellRange>();

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="RobotToolBase" /> class.
        /// </summary>
        /// <param name="robotSnippetFile">The snippet file name.</param>
        /// <param name="robotBaseName">The unlocalized (English) base name.</param>
        /// <param name="localizedRobotBaseName">The localized base name.</param>
        /// <param name="useWorldCoordinates">
        /// <c>true</c> if points are converted to world coordinates before being passed into the robot snippet; otherwise <c>false</c>.
        /// </param>
        protected RobotToolBase(string robotSnippetFile, string robotBaseName, string localizedRobotBaseName, bool useWorldCoordinates) {
            RobotSnippetFile = robotSnippetFile;
            RobotBaseName = robotBaseName;
            LocalizedRobotBaseName = localizedRobotBaseName;
            UseWorldCoordinates = useWorldCoordinates;
        }

        #endregion Construction
        #region Properties

        /// <summary>
        /// Gets the robot calibration snippet file name.
        /// </summary>
        protected string RobotSnippetFile {
            get;
        }

        /// <summary>
        /// Gets the unlocalized (English) base name.
        /// </summary>
        protected string RobotBaseName {
            get;
        }

        /// <summary>
        /// Gets the localized base name.
        /// </summary>
        protected string LocalizedRobotBaseName {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether points are converted to world coordinates before being passed into the robot snippet.
        /// </summary>
        protected bool UseWorldCoordinates {
            get;
        }
        #endregion Properties

        #region Methods

        /// <inheritdoc/>
        public override bool IsSupported {
            get {
                // Every condition must hold: an enabled GUID, MeasureDistance support, the Script
                // function and the snippet file on the sensor.
                return AreAnyGuidsEnabled(Guids) &&
                   AreToolsSupported(SolmetorSupportedTools.MeasureDistance) &&
                   FunctionExists("Script") &&
                   SnippetFileExists(RobotSnippetFile);
            }
        }

        /// <inheritdoc/>
        public override bool Enabled {
            get {
                // Only one robot step may exist in the job, so adding is disabled while any tool's
                // manager is a RobotToolBase.
                return base.Enabled && 
                    EZSystem.Tools.Any(e => e.Manager is RobotToolBase) == false;
            }
        }

        /// <inheritdoc />
        public override bool IsSupportedFamily(EasyBuilderFamily family) {
            // Guided Setup, Measurement and Defect API, 3D Mech,
            // 3D Mech API, Low Level Sensor API and Identification
            // not currently supported.
            return family != EasyBuilderFamily.GuidedSetup &&
                family != EasyBuilderFamily.MeasurementAndDefect &&
                family != EasyBuilderFamily.Mech &&
                family != EasyBuilderFamily.MechAPI &&
                family != EasyBuilderFamily.LowLevelSensorAPI &&
                family != EasyBuilderFamily.Identification;
        }

        /// <inheritdoc />
        public override void AddTool() {
            // Reset variables.
            mEditTool = null;
            // Clearing the sources means a new step starts with nothing preselected. Without it,
            // sources left from an earlier edit would still show as selected.
            mEditToolSourceLocations.Clear();

            // Add the tool.
            InternalAddTool();
        }

        /// <inheritdoc />
        public override bool SupportsImageInput {
            get { return false; }
        }

        /// <inheritdoc />
        public override List<Control> GetEditControls(EasyBuilderTool tool) {
            var controls = new List<Control>();

            // Add control to show all of the base information for the robot cal.
            var baseControl = new RobotBaseControl(EZSystem, tool);
            controls.Add(baseControl);

            return controls;
        }

        /// <inheritdoc />
        public void EditTool(EasyBuilderTool tool) {
            mEditTool = tool;
            // Cleared before AddCurrentToolSource refills it, so sources from a previously edited
            // tool are not carried over.
            mEditToolSourceLocations.Clear();

            // If conversion just use this tool.
            if (mEditTool == null) {
                // A null tool takes the same path as adding a new step, and completion then
                // records an UndoToolAdd instead of reassigning inputs.
                InternalAddTool();
                return;
            }

            // Add the current tool's source information to the edit graphic selection.
            AddCurrentToolSource();

            // Add the tool to the system in edit mode.
            InternalAddTool();
        }

        /// <inheritdoc />
        public EasyBuilderTool Tool {
            get { return mEditTool; }
        }

        /// <inheritdoc />
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool) {
            return new EasyBuilderToolBackup(EZSystem, tool, RobotSnippetFile);
        }

        /// <summary>
        /// Adds the robot cal tool.
        /// </summary>
        protected void InternalAddTool() {
            // mEditGraphics becomes non-null here, which lets the ResultsChanged and source-image
            // handlers rebuild graphics until completion sets it back to null.
            mSelectedGraphics.Clear();
            mEditGraphics = GetGraphics();

            // Attach
            EZSystem.ResultsChanged += EzSystemResultsChanged;

            // Edit system internal graphics.
            EZSystem.Display.EditInternalGraphics(mEditGraphics, null, OnGraphicChanged, ComputeCalibrationCompleted);
        }

        /// <inheritdoc/>
        protected override void OnSourceImageChanged() {
            base.OnSourceImageChanged();

            // Update the edit graphics.
            UpdateEditGraphics();
        }

        private void EzSystemResultsChanged(object sender, EventArgs e) {
            // Result cleared up.
            if (EZSystem == null) {
                return;
            }

            // While live, remove the edit graphics because ResultsChanged occurs once per frame,
            // and it also occurs when the results are cleared after releasing live mode.
            if (EZSystem.InSightLiveAcquisition) {
                // Clearing the list leaves mEditGraphics non-null but empty, so the first non-live
                // result rebuilds the graphics through UpdateEditGraphics.
                ClearEditGraphics();
                return;
            }

            // While not live, update with best axis graphics.
            UpdateEditGraphics();
        }

        private void ClearEditGraphics() {
            if (mEditGraphics == null) {
                return;
            }

            mSelectedGraphics.Clear();
            EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);

            foreach (var gfx in mEditGraphics) {
                EZSystem.Display.InteractiveGraphics.EditGraphicRemove(gfx, false);
            }

            mEditGraphics.Clear();
        }

        private void UpdateEditGraphics() {
            // Null means no edit session is active, so there is nothing to refresh.
            if (mEditGraphics == null) {
                return;
            }

            ClearEditGraphics();

            // Rebuilding also reselects the graphics of existing connections. Selections the user
            // made in this session that are not existing sources are lost.
            mEditGraphics = GetGraphics();

            foreach (var gfx in mEditGraphics) {
                EZSystem.Display.InteractiveGraphics.EditGraphicAdd(gfx, false);
            }
        }

        private List<SolmetorEditableDisplayGraphic> GetGraphics() {
            // Cleared first so that locations from earlier results do not point at stale fixture
            // cells.
            mPixelToWorldFixtureMap.Clear();
            var graphics = new List<SolmetorEditableDisplayGraphic>();
            // Circles found in the image. Those matching a tool output are removed below, and the
            // rest are offered as extra pickable points.
            var circles = EZSystem.FindCircles(SourceImage);
            foreach (var tool in EZSystem.Tools) {

                /////////////////////////////
                // Add measurement tool graphics (crosses).
                var outputs = tool.FixtureOutputs;
                // Display fixtures are the CommandFixture cells created to fixture the results.
                // This might be null if not already created.
                var displayFixtures = tool.DisplayFixtures;
                for (var i = 0; i < outputs.Count; i++) {
                    var output = outputs[i];
                    // Only when the counts match is output i assumed to pair with display fixture
                    // i. Otherwise no world mapping is recorded for this tool's fixture outputs.
                    if (outputs.Count == displayFixtures.Count) {
                        // Add throws on a duplicate key, which relies on each fixture output
                        // location appearing once across all tools.
                        mPixelToWorldFixtureMap.Add(output.CellRange.Location, displayFixtures[i].CellRange);
                    }
                    var gfx = output.GetGraphic(EZSystem.InSight.Results.Cells);
                    if (gfx == null) { continue; }
                    gfx.Color = UnselectedColor;
                    gfx.SelectedColor = SelectedColor;
                    gfx.EditBounds = EditBounds;

                    // Select graphics that already have a connection.
                    if (mEditToolSourceLocations.Contains(gfx.CellLocation)) {
                        gfx.Selected = true;
                        mSelectedGraphics.Add(gfx);
                    }

                    graphics.Add(gfx);
                }

                ///////////////////////////
                // Add tool output graphics.
                var toolOutputs = tool.GetOutputs();

                // Display outputs are the CommandFixture cells created to fixture the datavector results.
                // This might be null if not already created.
                var displayOutputs = tool.GetDisplayOutputs();
                for (var i = 0; i < toolOutputs.Length; i++) {
                    var toolOutput = toolOutputs[i];
                    if (toolOutputs.Length == displayOutputs.Length) {
                        // The ContainsKey guard keeps a fixture output from the first loop and
                        // avoids a duplicate-key exception.
                        if (!mPixelToWorldFixtureMap.ContainsKey(toolOutput.CellRange.Location)) {
                            mPixelToWorldFixtureMap.Add(toolOutput.CellRange.Location, displayOutputs[i].CellRange);
                        }
                    }
                    // Only rectangle and point outputs can be picked. Other shapes get no graphic,
                    // though they can still be mapped above.
                    if (toolOutput.Shape == EasyEditShapes.Rectangle || toolOutput.Shape == EasyEditShapes.Point) {
                        // Display outputs have Rectangle or Point shape.
                        var gfx = toolOutput.GetGraphic(EZSystem.InSight.Results.Cells);
                        if (gfx == null) { continue; }
                        gfx.Color = UnselectedColor;
                        gfx.SelectedColor = SelectedColor;
                        gfx.EditBounds = EditBounds;

                        // Select graphics that already have a connection.
                        if (mEditToolSourceLocations.Contains(gfx.CellLocation)) {
                            gfx.Selected = true;
                            mSelectedGraphics.Add(gfx);
                        }

                        // If this is a MeasureDistance circle (no pin is available from this object) do not add the MeasureDistance 
                        // graphic. But remove the corresponding SolmetorDisplayableCircle from the tool circle list because all 
                        // MeasureDistance points should use the same geometry. The pin that is connected to the cell is the actual circle
                        // itself so it may have a different radius and maybe a different X or Y value.
                        var circle = gfx as SolmetorDisplayableCircle;
                        if (circle == null) {
                            graphics.Add(gfx);
                        } else {
                            // Remove all similar result circle graphics.
                            for (var i2 = circles.Count - 1; i2 >= 0; i2--) {
                                var circle2 = circles[i2] as SolmetorDisplayableCircle;
                                if (MeasureDistance.CirclesAreSimilar(circle, circle2)) {
                                    circles.RemoveAt(i2);
                                }
                            }
                            graphics.Add(gfx);
                        }
                    }
                }
            }

            // Now add whatever circles are left over.
            graphics.AddRange(circles);

            return graphics;
        }

        private void OnGraphicChanged(object sender, SolmetorEditEventArgs e) {
            var gfx = e.Value as SolmetorEditableDisplayGraphic;
            if (gfx == null) {
                return;
            }

            if (mSelectedGraphics.Contains(gfx)) {
                mSelectedGraphics.Remove(gfx);
                gfx.Color = UnselectedColor;
                EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);

            } else {
                gfx.Color = SelectedColor;
                // Clearing the focus keeps the display from treating the clicked graphic as the
                // active edit target. The click only toggles selection.
                EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);

                mSelectedGraphics.Add(gfx);

                // Only a single graphic can be selected for the robot cal.
                if (mSelectedGraphics.Count > 1) {
                    var firstGraphic = mSelectedGraphics[0];
                    mSelectedGraphics.Remove(firstGraphic);
                    firstGraphic.Color = UnselectedColor;
                }
            }
        }

        private void ComputeCalibrationCompleted(object sender, SolmetorEditEventArgs e) {

            // Detach from EZSystem.
            EZSystem.ResultsChanged -= EzSystemResultsChanged;

            // A cancel or an empty selection ends the session without an undo entry or input
            // change. The edited tool keeps its existing inputs.
            if (!e.Accept ||
                mSelectedGraphics.Count < 1) {
                mEditGraphics = null;
                FireEditComplete();
                return;
            }

            // Convert selected graphics to cell ranges.
            // Return coordinates in world if user wants this. If source image is not connected to fixture world coordinate will be returned (0,0).
            var cellRanges = EZSystem.ConvertGraphicsToCellRanges(SourceImageCellLocation, mSelectedGraphics, UseWorldCoordinates);
            for (var i = 0; i < cellRanges.Length; i++) {
                var pixelRange = cellRanges[i];
                // Where a pixel cell has a known fixture counterpart, the fixture cell is used as
                // the input instead.
                if (UseWorldCoordinates && mPixelToWorldFixtureMap.ContainsKey(pixelRange.Location)) {
                    cellRanges[i] = mPixelToWorldFixtureMap[pixelRange.Location];
                }
                // Every input range is forced to three columns wide, for example starting at a
                // cell and spanning three adjacent columns.
                cellRanges[i].Columns = 3;
            }

            if (mEditTool == null) {
                // Adding through undo lets the user remove the new step. The English base name is
                // used when the system requires English-only tags.
                EZSystem.AddUndo(new UndoToolAdd(EZSystem, RobotSnippetFile, EZSystem.EnglishOnlyTags ? RobotBaseName : LocalizedRobotBaseName) {
                    SourceImageCellLocation = SourceImageCellLocation,
                    InputRanges = cellRanges
                });
            } else {
                mEditTool.AssignInputs(cellRanges);
            }

            mEditGraphics = null;
            FireEditComplete();
        }

        private void AddCurrentToolSource() {
            var ranges = mEditTool.GetInputs();
            foreach (var range in ranges) {
                var cellRange = range.CellRange;
                // An input cell's expression names the cell it is connected to. Text that does not
                // parse as a location yields an invalid location and is skipped.
                var cell = EZSystem.InSight.Results.Cells[cellRange.Location];
                var connection = cell.GetExpression();
                var sourceLocation = SolmetorCellLocation.TryParse(connection);
                if (sourceLocation.IsValid) {
                    // References inside the tool's own cell range are internal wiring, not a
                    // user-picked source.
                    if (!mEditTool.CellRange.Contains(sourceLocation)) {
                        mEditToolSourceLocations.Add(sourceLocation);
                    }
                }
            }
        }

        #endregion Methods
    }
}
