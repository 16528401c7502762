/*
 * Provides the N-point calibration tool for the EasyBuilder view, covering both adding a new tool
 * and editing an existing one. AddTool or EditTool starts an interactive session: GetGraphics
 * collects candidate points, circles and fixture crosses, and the display edits them.
 * OnGraphicChanged toggles which graphics are selected. ComputeCalibrationCompleted turns the
 * selection into input ranges and either queues an undoable tool add or reassigns the inputs of
 * the edited tool. While a session runs, result changes and source-image changes rebuild the
 * candidate graphics, with selections restored from the edited tool's source locations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;
using Cognex.Explorer;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Tools
{
    using EZBuilderView = global::Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
    public class NPointCalibration : EasyBuilderToolMgr, IEasyBuilderToolMgrEdit, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// Selected graphics in the order they were selected, oldest first, which is the order
        /// OnGraphicChanged relies on when it drops the earliest selection.
        /// </summary>
        private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();

        /// <summary>
        /// Graphics shown in the current edit session; set to null when a session completes, which
        /// stops UpdateEditGraphics from rebuilding anything afterwards.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> mEditGraphics;
        /// <summary>
        /// Tool being edited, or null when a new tool is being added; ComputeCalibrationCompleted
        /// uses this to choose between adding and reassigning.
        /// </summary>
        private EasyBuilderTool mEditTool;
        /// <summary>
        /// Cells that the edited tool's inputs referenced, in input order; GetGraphics preselects
        /// matching graphics and ComputeCalibrationCompleted maps indexes in this list to the
        /// tool's WorldX/WorldY fields.
        /// </summary>
        private readonly List<SolmetorCellLocation> mEditToolSourceLocations = new List<SolmetorCellLocation>();
        private static readonly string NPointCalibrationSnippetFile = "EasyBuilder\\NPointCalibration.cxd";

        public override bool IsSupported
        {
            get
            {
                // All four conditions must hold: a tool guid is enabled, sensor tools are
                // supported, the CalibrateAdvanced function exists and the snippet file is
                // present.
                return (AreAnyGuidsEnabled(Guids) &&
                        AreToolsSupported(SolmetorSupportedTools.Sensor) &&
                        FunctionExists("CalibrateAdvanced") &&
                        SnippetFileExists(NPointCalibrationSnippetFile));
            }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family is accepted except these two.
            return family != EasyBuilderFamily.Cognex890E &&
                   family != EasyBuilderFamily.Cognex800;
        }

        public override int SortId
        {
            get { return 20000; }
        }

        public override string Instructions
        {
            get { return EZBuilderView.NPointCalibrationInstructions; }
        }

        public override string Description
        {
            get { return EZBuilderView.NPointCalibrationDescription; }
        }

        public override string[] Groups
        {
            get { return new string[] { EZBuilderView.CalibrationTools }; }
        }

        public override string Name
        {
            get { return EZBuilderView.NPoint; }
        }

        public override string BrowseName
        {
            get { return "Calibration Tools|N Point"; }
        }

        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            // Returns a single edit control, titled with the Points resource string, bound to the
            // given tool.
            var controls = new List<Control>();
            var control = new NPointCalibrationControl(EZSystem, tool);
            control.Text = EZBuilderView.Points;
            controls.Add(control);
            return controls;
        }

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.Calibration.NPoint; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.NPointCalibration; }
        }

        public override void AddTool()
        {
            // A fresh add has no edited tool and no prior sources, so GetGraphics preselects
            // nothing.
            mEditTool = null;
            mEditToolSourceLocations.Clear();
            AddToolPrivate();
        }

        private void AddToolPrivate()
        {
            // Selections from an earlier session must not carry over; only those rebuilt by
            // GetGraphics from mEditToolSourceLocations remain.
            mSelectedGraphics.Clear();
            mEditGraphics = GetGraphics();
            // Subscribed for the life of the session; ComputeCalibrationCompleted unsubscribes, so
            // every start must be paired with a completion, or the handler is added again.
            EZSystem.ResultsChanged += EzSystemResultsChanged;
            // OnGraphicChanged handles clicks and ComputeCalibrationCompleted runs when the user
            // accepts or cancels.
            EZSystem.Display.EditInternalGraphics(mEditGraphics, null, OnGraphicChanged, ComputeCalibrationCompleted);
        }

        void EzSystemResultsChanged(object sender, EventArgs e)
        {
            if (EZSystem != null)
            {
                // During live acquisition the candidates are removed, and when results change
                // outside live mode they are rebuilt from the new results.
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
                mSelectedGraphics.Clear();
                // Focus is cleared before removal so the display does not keep a focused graphic
                // that is no longer shown.
                EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
                foreach (SolmetorEditableDisplayGraphic graphic in mEditGraphics)
                {
                    EZSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
                }
                // The list is emptied but left non-null, so a later UpdateEditGraphics still sees
                // an active session and rebuilds it.
                mEditGraphics.Clear();
            }
        }

        private void UpdateEditGraphics()
        {
            // A null list means no session is active, so nothing is redrawn.
            if (mEditGraphics != null)
            {
                // Rebuilding clears mSelectedGraphics, so interactive selections are lost unless
                // GetGraphics preselects them again from mEditToolSourceLocations.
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
            get { return true; }
        }

        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();
            UpdateEditGraphics();
        }

        /// <summary>
        /// Builds the candidate list in this order: fixture crosses and circle/point outputs of
        /// each tool in EZSystem.Tools, followed by the image circles that no tool output already
        /// represents. Each graphic gets the shared colors and edit bounds, and any graphic whose
        /// cell matches a recorded source location is marked selected.
        /// </summary>
        private List<SolmetorEditableDisplayGraphic> GetGraphics()
        {
            var graphics = new List<SolmetorEditableDisplayGraphic>();
            // Circles found directly in the source image; those similar to a tool's circle output
            // are removed below so one circle is not offered twice.
            List<SolmetorEditableDisplayGraphic> circles = EZSystem.FindCircles(SourceImage);
            foreach (EasyBuilderTool tool in EZSystem.Tools)
            {
                foreach (EasyEditCross crossOutput in tool.FixtureOutputs)
                {
                    SolmetorEditableDisplayGraphic crossGraphic = crossOutput.GetGraphic(EZSystem.InSight.Results.Cells);
                    if (crossGraphic != null)
                    {
                        crossGraphic.Color = UnselectedColor;
                        crossGraphic.SelectedColor = SelectedColor;
                        crossGraphic.EditBounds = EditBounds;
                        // Preselects graphics that the edited tool already used as inputs.
                        if (mEditToolSourceLocations.Contains(crossGraphic.CellLocation))
                        {
                            crossGraphic.Selected = true;
                            mSelectedGraphics.Add(crossGraphic);
                        }
                                
                        graphics.Add(crossGraphic);
                    }
                }

                EasyEditRange[] outputs = tool.GetOutputs();
                foreach (EasyEditRange output in outputs)
                {
                    // Only circle and point outputs can supply a calibration point, so other
                    // shapes are skipped.
                    if (output.Shape == EasyEditShapes.Circle ||
                        output.Shape == EasyEditShapes.Point)
                    {
                        SolmetorEditableDisplayGraphic graphic = output.GetGraphic(EZSystem.InSight.Results.Cells);
                        if (graphic != null)
                        {
                            graphic.Color = UnselectedColor;
                            graphic.SelectedColor = SelectedColor;
                            graphic.EditBounds = EditBounds;
                            if (mEditToolSourceLocations.Contains(graphic.CellLocation))
                            {
                                graphic.Selected = true;
                                mSelectedGraphics.Add(graphic);
                            }
                            
                            var displayableCircle = graphic as SolmetorDisplayableCircle;
                            if (displayableCircle != null)
                            {
                                var circle = displayableCircle;
                                // Iterates from the end so RemoveAt does not shift indexes still
                                // to be visited. Example: with three found circles where index 1
                                // matches, index 2 is checked, index 1 is removed, then index 0 is
                                // checked.
                                for (int circleGraphicsIndex = circles.Count - 1; circleGraphicsIndex >= 0; circleGraphicsIndex--)
                                {
                                    var cgraphic = circles[circleGraphicsIndex] as SolmetorDisplayableCircle;
                                    if (MeasureDistance.CirclesAreSimilar(circle, cgraphic))
                                    {
                                        circles.RemoveAt(circleGraphicsIndex);
                                    }
                                }
                            }
                            graphics.Add(graphic);
                        }
                    }
                }
            }
            // Found circles left after de-duplication come last. If three were found and one
            // matched a tool circle, two are appended.
            graphics.AddRange(circles);
            return graphics;
        }

        private void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            // Toggles the clicked graphic: a selected one is deselected, otherwise it is selected.
            // Only the color changes here; focus is cleared in both cases.
            if (e.Value is SolmetorEditableDisplayGraphic)
            {
                SolmetorEditableDisplayGraphic graphic = e.Value as SolmetorEditableDisplayGraphic;
                if (mSelectedGraphics.Contains(graphic))
                {
                    mSelectedGraphics.Remove(graphic);
                    graphic.Color = UnselectedColor;
                    EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
                }
                else
                {
                    graphic.Color = SelectedColor;
                    EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
                    mSelectedGraphics.Add(graphic);
                    // At most 16 graphics stay selected. Selecting a 17th drops the oldest, index
                    // 0, back to the unselected color.
                    if (mSelectedGraphics.Count > 16)
                    {
                        SolmetorEditableDisplayGraphic unselectesFirst = mSelectedGraphics[0];
                        mSelectedGraphics.Remove(unselectesFirst);
                        unselectesFirst.Color = UnselectedColor;
                    }
                }
            }
        }

        private void ComputeCalibrationCompleted(object sender, SolmetorEditEventArgs e)
        {
            EZSystem.ResultsChanged -= EzSystemResultsChanged;
            // A calibration needs at least two selected points and an accepted edit. A cancel, or
            // fewer than two points, skips straight to ending the session.
            if (e.Accept && (mSelectedGraphics.Count >= 2))
            {
                SolmetorCellRange[] selectedLocations = EZSystem.ConvertGraphicsToCellRanges(SourceImageCellLocation, mSelectedGraphics, false);
                for (int i = 0; i < selectedLocations.Length; i++)
                {
                    // Each input range is widened to two columns, holding image X and Y.
                    // InitializeWorldCoordinates reads these two adjacent columns.
                    selectedLocations[i].Columns = 2;
                }

                if (mEditTool == null)
                {
                    string tag = EZSystem.EnglishOnlyTags ? "Calib" : EZBuilderView.CalibToolBaseName;
                    // Adding goes through an undo record that inserts the snippet with these
                    // inputs, then runs InitializeWorldCoordinates to seed the world fields.
                    EZSystem.AddUndo(new UndoToolAdd(EZSystem, NPointCalibrationSnippetFile, tag) { SourceImageCellLocation = SourceImageCellLocation, InputRanges = selectedLocations, AddToolActions = new EasyBuilderAddToolActions(InitializeWorldCoordinates) });
                }
                else
                {
                    ////get the current world (out fields) coords from edit tool
                    List<SolmetorCellLocation> taggedOutCoordsWorldX = mEditTool.FindAllTaggedLocations("WorldX");
                    List<SolmetorCellLocation> taggedOutCoordsWorldY = mEditTool.FindAllTaggedLocations("WorldY");
                    double[] editWorldX = new double[selectedLocations.Length];
                    double[] editWorldY = new double[selectedLocations.Length];
                    for (int i = 0; i < selectedLocations.Length; i++)
                    {
                        // A selection that was also an input before finds its old index here. That
                        // index picks the matching WorldX/WorldY cell, whose entered value is
                        // saved. New selections stay at 0.
                        int ndx = mEditToolSourceLocations.IndexOf(selectedLocations[i].Location);
                        if (ndx >= 0)
                        {
                            var cellX = EZSystem.InSight.Results.Cells[taggedOutCoordsWorldX[ndx]] as Cognex.InSight.Cell.SolmetorCellEditFloat;
                            editWorldX[i] = cellX.Value;
                            var cellY = EZSystem.InSight.Results.Cells[taggedOutCoordsWorldY[ndx]] as Cognex.InSight.Cell.SolmetorCellEditFloat;
                            editWorldY[i] = cellY.Value;
                        }
                    }

                    // invalidate the current (out fields) coords in the edit tool
                    SolmetorCellLocation erase = mEditTool.FindTaggedLocation("AlwaysErr");
                    // Before reassignment, every column of every current input is pointed at the
                    // AlwaysErr cell. This clears the old input expressions and is only done when
                    // that tagged cell exists.
                    if (erase.IsValid)
                    {
                        EasyEditRange[] inputs = mEditTool.GetInputs();
                        foreach (EasyEditRange input in inputs)
                        {
                            SolmetorCellRange inputRange = input.CellRange;
                            var actionLocation = inputRange.Location;
                            for (int c = inputRange.Column; c <= inputRange.LastColumn; ++c)
                            {
                                actionLocation.Column = c;
                                EZSystem.InSight.SetExpression(actionLocation, erase.ToString(true, true), false);
                            }
                        }
                    }

                    // Reassigning inputs can change the tagged world fields, so they are looked up
                    // again before values are written back.
                    mEditTool.AssignInputs(selectedLocations);
                    taggedOutCoordsWorldX = mEditTool.FindAllTaggedLocations("WorldX");
                    taggedOutCoordsWorldY = mEditTool.FindAllTaggedLocations("WorldY");

                    ////restore the current world (out) coords to edit tool after assign
                    for (int i = 0; i < selectedLocations.Length && i < taggedOutCoordsWorldX.Count && i < taggedOutCoordsWorldY.Count; i++)
                    {
                        // This writes by position: slot i of the tagged out fields gets the value
                        // from the i-th new selection, so entered coordinates follow their image
                        // point even when the order or count of selections changed. The tagged
                        // out fields are reread after assignment, and slots beyond them are
                        // skipped.
                        EZSystem.SetCellEditFloat(taggedOutCoordsWorldX[i], (float)editWorldX[i]);
                        EZSystem.SetCellEditFloat(taggedOutCoordsWorldY[i], (float)editWorldY[i]);
                    }
                }
            }
            // Runs whether or not a calibration was applied. Setting the list to null ends the
            // session so later change events stop rebuilding graphics.
            mEditGraphics = null;
            FireEditComplete();
        }

        /// <summary>
        /// Runs after a new tool is added. It copies each input's image X and Y into the matching
        /// WorldX and WorldY fields, so the world coordinates start equal to the image coordinates
        /// until the user edits them.
        /// </summary>
        public static void InitializeWorldCoordinates(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // populate the initial world coordinate out fields after NPointCalibrationTool has been added to the system
            EasyEditRange[] inputs = tool.GetInputs(); // image ranges for the calibration data
            List<SolmetorCellLocation> worldx = tool.FindAllTaggedLocations("WorldX"); // world coordinate out fields from calibration generators
            List<SolmetorCellLocation> worldy = tool.FindAllTaggedLocations("WorldY");
            // Values are only copied when inputs, WorldX and WorldY counts all match. Otherwise
            // the i-th entries could not be paired, and nothing is written.
            if ((inputs.Length == worldx.Count) && (worldx.Count == worldy.Count))
            {
                for (int i = 0; i < inputs.Length; ++i)
                {
                    var rng = inputs[i].CellRange;
                    // An input narrower than two columns has no Y value, so it is skipped.
                    if (2 <= rng.Columns)
                    {
                        SolmetorCellLocation loc = rng.Location;
                        Cognex.InSight.Cell.SolmetorCellFloat c = system.InSight.Results.Cells[loc] as Cognex.InSight.Cell.SolmetorCellFloat;
                        if (c != null)
                        {
                            system.SetCellEditFloat(worldx[i], c.Value);
                        }

                        // The Y value is the cell right of X. For an input at column 3, column 3
                        // feeds WorldX and column 4 feeds WorldY. Cells that are not float cells
                        // are left unwritten.
                        ++loc.Column;
                        c = system.InSight.Results.Cells[loc] as Cognex.InSight.Cell.SolmetorCellFloat;
                        if (c != null)
                        {
                            system.SetCellEditFloat(worldy[i], c.Value);
                        }
                    }
                }
            }
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.image_npntcalib_32 : IconResources.image_npntcalib_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? IconResources.image_calibration_32 : IconResources.image_calibration_16;
        }

        /// <summary>
        /// Starts an edit session for an existing tool. It first records, in input order, the cell
        /// each input's expression refers to, then opens the same interactive session used for
        /// adding.
        /// </summary>
        public void EditTool(EasyBuilderTool tool)
        {
            mEditTool = tool;
            mEditToolSourceLocations.Clear();
            if (mEditTool != null)
            {
                EasyEditRange[] inputs = mEditTool.GetInputs();
                foreach (EasyEditRange input in inputs)
                {
                    SolmetorCellRange inputRange = input.CellRange;
                    Cognex.InSight.Cell.SolmetorCell cellValue = EZSystem.InSight.Results.Cells[inputRange.Location];
                    string exp = cellValue.GetExpression();
                    // Only inputs whose expression parses as a single cell location are recorded.
                    // Any other expression adds nothing.
                    SolmetorCellLocation inputValue = SolmetorCellLocation.TryParse(exp);
                    if (inputValue.IsValid)
                    {
                        // References inside the tool's own cell range are internal to the tool
                        // rather than user-chosen points, so they are not recorded.
                        if (!mEditTool.CellRange.Contains(inputValue))
                        {
                            mEditToolSourceLocations.Add(inputValue);
                        }
                    }
                }
            }
            AddToolPrivate();
        }

        public EasyBuilderTool Tool
        {
            get { return mEditTool; }
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup is created from the same snippet file used when the tool is added.
            return new EasyBuilderToolBackup(EZSystem, tool, NPointCalibrationSnippetFile);
        }
    }
}
