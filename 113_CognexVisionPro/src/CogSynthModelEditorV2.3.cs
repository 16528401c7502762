/*
 * Holds the mode, undo/redo and toolbar logic of a shape-model editor control built on a Cognex
 * display. After a change to _currentMode, UpdateCurrentModeHandler clears temporary drawing
 * graphics and fills five per-mode mouse and key handler fields, so each step of a multi-step
 * drawing gesture gets its own handlers. AppendToShapeModelCollection, and ShapeState_Changed when
 * it judges a change worth keeping, push a snapshot of mInternalSMC and mSelectionComposite to
 * mUndoRedoHelper. executeUndo and executeRedo rebuild _subject, mInternalSMC, the selection
 * composite and the display from such a snapshot. The flag
 * mSelectionComposite_ComplexOperationInProgress is shared between that rebuild and
 * ShapeState_Changed, so a rebuild records no undo entries of its own.
 */
namespace Cognex.VisionPro
{
    using Cognex.VisionPro;
    using Cognex.VisionPro.Display;
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.PMAlign.Implementation.Internal;
    using System;
    using System.Windows.Forms;

    public partial class CogSynthModelEditorV2 : UserControl
    {
        /// <summary>
        /// Rebuilds the per-mode handler set from _currentMode, so it has to run after every mode
        /// change. All five handler fields are nulled first, so each mode sets only the events it
        /// reacts to, and any mode with no branch below ends with no handlers at all.
        /// </summary>
        private void UpdateCurrentModeHandler()
        {
            this._currentModeMouseDownHandler = null;
            this._currentModeMouseUpHandler = null;
            this._currentModeMouseMoveHandler = null;
            this._currentModeKeyDownHandler = null;
            this._currentModeMouseDoubleClickHandler = null;
            // Instruction text is shown only for modes that have an entry; for other modes the
            // info box keeps whatever text it had.
            if (this.currentModeInstructions.ContainsKey(this._currentMode))
            {
                this.DisplayInfoBoxMessage(this.currentModeInstructions[this._currentMode]);
            }
            // Each temporary fit graphic and the selection band is removed if present; FindItem
            // returns -1 when the graphic is not on the display, and the check keeps Remove from
            // being called with that index. Clearing them here stops a preview from an unfinished
            // gesture from surviving into the next mode.
            int pointIndex = this.cogDisplay1.InteractiveGraphics.FindItem(this.mFitPoint, CogDisplayZOrderConstants.Front);
            if (pointIndex != -1)
            {
                this.cogDisplay1.InteractiveGraphics.Remove(pointIndex);
            }
            int lineIndex = this.cogDisplay1.InteractiveGraphics.FindItem(this.mFitLine, CogDisplayZOrderConstants.Front);
            if (lineIndex != -1)
            {
                this.cogDisplay1.InteractiveGraphics.Remove(lineIndex);
            }
            int arcIndex = this.cogDisplay1.InteractiveGraphics.FindItem(this.mFitEllipticalArc, CogDisplayZOrderConstants.Front);
            if (arcIndex != -1)
            {
                this.cogDisplay1.InteractiveGraphics.Remove(arcIndex);
            }
            int rectangleIndex = this.cogDisplay1.InteractiveGraphics.FindItem(this.mFitRectangle, CogDisplayZOrderConstants.Front);
            if (rectangleIndex != -1)
            {
                this.cogDisplay1.InteractiveGraphics.Remove(rectangleIndex);
            }
            int circleIndex = this.cogDisplay1.InteractiveGraphics.FindItem(this.mFitCircle, CogDisplayZOrderConstants.Front);
            if (circleIndex != -1)
            {
                this.cogDisplay1.InteractiveGraphics.Remove(circleIndex);
            }
            int ellipseIndex = this.cogDisplay1.InteractiveGraphics.FindItem(this.mFitEllipse, CogDisplayZOrderConstants.Front);
            if (ellipseIndex != -1)
            {
                this.cogDisplay1.InteractiveGraphics.Remove(ellipseIndex);
            }
            int polygonIndex = this.cogDisplay1.InteractiveGraphics.FindItem(this.mFitPolygon, CogDisplayZOrderConstants.Front);
            if (polygonIndex != -1)
            {
                this.cogDisplay1.InteractiveGraphics.Remove(polygonIndex);
            }
            int contourIndex = this.cogDisplay1.InteractiveGraphics.FindItem(this.mFitContour, CogDisplayZOrderConstants.Front);
            if (contourIndex != -1)
            {
                this.cogDisplay1.InteractiveGraphics.Remove(contourIndex);
            }
            int bandIndex = this.cogDisplay1.InteractiveGraphics.FindItem(this.mSelectionBand, CogDisplayZOrderConstants.Front);
            if (bandIndex != -1)
            {
                this.cogDisplay1.InteractiveGraphics.Remove(bandIndex);
            }
            // The toolbar is locked for every mode and unlocked again only in the SelectShapes
            // branch, so drawing modes and form-driven modes run with it disabled.
            this.DisableToolStripButtons();
            // First steps of a shape (StartPoint, PoPoint, Vertex0) also deselect and disable the
            // existing model graphics; later steps only swap handlers and keep that state.
            // Two-point shapes start on MouseDown and finish on MouseUp, a press-drag-release
            // gesture with MouseMove for live preview.
            if (this._currentMode == SelectionMode.AddLineSeg_StartPoint)
            {
                this.DisableShapePropertiesForm();
                this.SelectModelGraphics(false);
                this.EnableModelGraphics(false);
                this._currentModeMouseDownHandler = new MouseEventHandler(this.AddLineSegStart_MouseDownHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddLineSegStart_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddLineSeg_EndPoint)
            {
                this._currentModeMouseUpHandler = new MouseEventHandler(this.AddLineSegEnd_MouseUpHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddLineSegEnd_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddEllipticalArc_StartPoint)
            {
                this.DisableShapePropertiesForm();
                this.SelectModelGraphics(false);
                this.EnableModelGraphics(false);
                this._currentModeMouseDownHandler = new MouseEventHandler(this.AddEllipticalArcStart_MouseDownHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddEllipticalArcStart_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddEllipticalArc_EndPoint)
            {
                this._currentModeMouseUpHandler = new MouseEventHandler(this.AddEllipticalArcEnd_MouseUpHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddEllipticalArcEnd_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddEllipticalArc_BendPoint)
            {
                this._currentModeMouseDownHandler = new MouseEventHandler(this.AddEllipticalArcBend_MouseDownHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddEllipticalArcBend_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddAffineRectangle_PoPoint)
            {
                this.DisableShapePropertiesForm();
                this.SelectModelGraphics(false);
                this.EnableModelGraphics(false);
                this._currentModeMouseDownHandler = new MouseEventHandler(this.AddAffineRectanglePoPoint_MouseDownHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddAffineRectanglePoPoint_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddAffineRectangle_PoppPoint)
            {
                this._currentModeMouseUpHandler = new MouseEventHandler(this.AddAffineRectanglePoppPoint_MouseUpHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddAffineRectanglePoppPoint_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddCircle_StartPoint)
            {
                this.DisableShapePropertiesForm();
                this.SelectModelGraphics(false);
                this.EnableModelGraphics(false);
                this._currentModeMouseDownHandler = new MouseEventHandler(this.AddCircleStart_MouseDownHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddCircleStart_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddCircle_EndPoint)
            {
                this._currentModeMouseUpHandler = new MouseEventHandler(this.AddCircleEnd_MouseUpHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddCircleEnd_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddEllipse_PoPoint)
            {
                this.DisableShapePropertiesForm();
                this.SelectModelGraphics(false);
                this.EnableModelGraphics(false);
                this._currentModeMouseDownHandler = new MouseEventHandler(this.AddEllipsePoPoint_MouseDownHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddEllipsePoPoint_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddEllipse_PoppPoint)
            {
                this._currentModeMouseUpHandler = new MouseEventHandler(this.AddEllipsePoppPoint_MouseUpHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddEllipsePoppPoint_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddPolygon_Vertex0)
            {
                this.DisableShapePropertiesForm();
                this.SelectModelGraphics(false);
                this.EnableModelGraphics(false);
                this._currentModeMouseDoubleClickHandler = new EventHandler(this.AddPolygon_Vertex0_MouseDoubleClickHandler);
                this._currentModeMouseDownHandler = new MouseEventHandler(this.AddPolygon_Vertex0_MouseDownHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddPolygon_Vertex0_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddPolygon_Vertex1)
            {
                this._currentModeMouseDoubleClickHandler = new EventHandler(this.AddPolygon_Vertex1_MouseDoubleClickHandler);
                this._currentModeMouseUpHandler = new MouseEventHandler(this.AddPolygon_Vertex1_MouseUpHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddPolygon_Vertex1_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddPolygon_VertexN)
            {
                this._currentModeMouseDoubleClickHandler = new EventHandler(this.AddPolygon_VertexN_MouseDoubleClickHandler);
                this._currentModeMouseUpHandler = new MouseEventHandler(this.AddPolygon_VertexN_MouseUpHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddPolygon_VertexN_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddCountour_Vertex0)
            {
                this.DisableShapePropertiesForm();
                this.SelectModelGraphics(false);
                this.EnableModelGraphics(false);
                this._currentModeMouseDoubleClickHandler = new EventHandler(this.AddCountour_Vertex0_MouseDoubleClickHandler);
                this._currentModeMouseDownHandler = new MouseEventHandler(this.AddCountour_Vertex0_MouseDownHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddCountour_Vertex0_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddCountour_Vertex1)
            {
                this._currentModeMouseDoubleClickHandler = new EventHandler(this.AddCountour_Vertex1_MouseDoubleClickHandler);
                this._currentModeMouseUpHandler = new MouseEventHandler(this.AddCountour_Vertex1_MouseUpHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddCountour_Vertex1_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.AddCountour_VertexN)
            {
                this._currentModeMouseDoubleClickHandler = new EventHandler(this.AddCountour_VertexN_MouseDoubleClickHandler);
                this._currentModeMouseUpHandler = new MouseEventHandler(this.AddCountour_VertexN_MouseUpHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.AddCountour_VertexN_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.SelectionBand)
            {
                this._currentModeMouseUpHandler = new MouseEventHandler(this.SelectionBand_MouseUpHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.SelectionBand_MouseMoveHandler);
            }
            else if (this._currentMode == SelectionMode.SelectShapes)
            {
                this.EnableToolStripButtons();
                this.EnableModelGraphics(true);
                this._currentModeMouseDownHandler = new MouseEventHandler(this.SelectShapes_MouseDownHandler);
                this._currentModeKeyDownHandler = new KeyEventHandler(this.SelectShapes_KeyDownHandler);
                this._currentModeMouseDoubleClickHandler = new EventHandler(this.SelectShapes_MouseDoubleClickHandler);
            }
            // These are separate if statements after the chain, and none of these modes has a
            // branch above, so ExtractShapes, PolarizeShapes and FlipRotate only open their form
            // with no mouse handlers, while ComposeContour also gets double-click and move
            // handlers.
            if (this._currentMode == SelectionMode.ExtractShapes)
            {
                this.DisplayExtractShapesForm();
            }
            if (this._currentMode == SelectionMode.PolarizeShapes)
            {
                this.DisplayPolarizeShapesForm();
            }
            if (this._currentMode == SelectionMode.FlipRotate)
            {
                this.DisplayFlipRotateForm();
            }
            if (this._currentMode == SelectionMode.ComposeContour)
            {
                this._currentModeMouseDoubleClickHandler = new EventHandler(this.ComposeContour_MouseDoubleClickHandler);
                this._currentModeMouseMoveHandler = new MouseEventHandler(this.ComposeContour_MouseMoveHandler);
                this.DisplayComposeContourForm();
            }
        }

        /// <summary>
        /// Undo and redo follow the helper's current state instead of being forced on, so they stay
        /// disabled when there is nothing to undo or redo; the space-name box becomes editable
        /// again.
        /// </summary>
        private void EnableToolStripButtons()
        {
            foreach (ToolStripButton button in this.additionalToolStripButtons)
            {
                button.Enabled = true;
            }
            this.tsbUndo.Enabled = this.mUndoRedoHelper.UndoEnabled;
            this.tsbRedo.Enabled = this.mUndoRedoHelper.RedoEnabled;
            this.cboSelectedSpaceName.ReadOnly = false;
        }

        /// <summary>
        /// tsbUndo and tsbRedo are not named here; only the additional buttons and the space-name
        /// box are locked.
        /// </summary>
        private void DisableToolStripButtons()
        {
            foreach (ToolStripButton button in this.additionalToolStripButtons)
            {
                button.Enabled = false;
            }
            this.cboSelectedSpaceName.ReadOnly = true;
        }

        private void tsbUndo_Click(object sender, EventArgs e)
        {
            this.executeUndo();
        }

        /// <summary>
        /// A null result from ExecuteUndo means there is nothing to restore, and the method does
        /// nothing. Otherwise the whole editor state is rebuilt from the returned snapshot.
        /// </summary>
        private void executeUndo()
        {
            ModelMakerUndoElement element = this.mUndoRedoHelper.ExecuteUndo();
            if (element != null)
            {
                // Toolbar, cursor and drawing are suspended for the rebuild and restored by the
                // closing steps below.
                this.DisableToolStripButtons();
                this.Cursor = Cursors.WaitCursor;
                this.cogDisplay1.DrawingEnabled = false;
                // Handlers are detached from the shapes now in _subject before the collection is
                // cleared, so discarded shapes no longer reach ShapeState_Changed.
                foreach (ICogShapeModel model in this._subject)
                {
                    model.Changed -= new CogChangedEventHandler(this.ShapeState_Changed);
                }
                this._subject.Clear();
                this.mInternalSMC.Clear();
                this.cogDisplay1.InteractiveGraphics.Clear();
                // Set before the old composite is emptied and cleared only after
                // DisplayCompositeShape; while it is true ShapeState_Changed records nothing, so
                // the rebuild itself pushes no undo entries.
                this.mSelectionComposite_ComplexOperationInProgress = true;
                this.mSelectionComposite.Shapes.Clear();
                this.mLastKnownSelection = null;
                // The composite is replaced by the snapshot's own instance, and
                // mSelectionComposite_Changed is attached to that instance.
                this.mSelectionComposite = element.CompositeShape;
                this.mSelectionComposite.Changed += new CogChangedEventHandler(this.mSelectionComposite_Changed);
                // Stays "#" only if the snapshot holds no shapes; otherwise it ends as the space
                // name set by the last shape in the loop.
                string spaceName = "#";
                // For example, a snapshot [A in space X, selected; B in "$"; C in "$"] gives
                // mInternalSMC [A, B, C], composite shapes [B, C] and _subject [A, B', C'], where
                // B' and C' are mapped copies. mLastKnownSelection becomes the composite because B
                // overwrites A, and ModelSSN becomes the composite's space name.
                foreach (ICogShapeModel shapeModel in element.SMC)
                {
                    this.mInternalSMC.Add(shapeModel);
                    // A shape whose SelectedSpaceName is "$" is a composite member. The shape
                    // itself goes into the composite, and _subject gets a full copy mapped through
                    // the composite's ParentFromChildTransform and given the composite's space
                    // name; mInternalSMC keeps the unmapped shape.
                    if (shapeModel.SelectedSpaceName == "$")
                    {
                        this.mSelectionComposite.Shapes.Add(shapeModel);
                        ICogShapeModel mappedModel = (ICogShapeModel) shapeModel.Map(this.mSelectionComposite.ParentFromChildTransform, CogCopyShapeConstants.All);
                        mappedModel.SelectedSpaceName = this.mSelectionComposite.SelectedSpaceName;
                        this._subject.Add(mappedModel);
                        spaceName = this.mSelectionComposite.SelectedSpaceName;
                        this.mLastKnownSelection = this.mSelectionComposite;
                    }
                    else
                    {
                        this._subject.Add(shapeModel);
                        spaceName = shapeModel.SelectedSpaceName;
                        // A selected loose shape becomes mLastKnownSelection, but a later
                        // composite member or a later selected shape overwrites it, so the last
                        // match in snapshot order wins.
                        if (shapeModel.Selected)
                        {
                            this.mLastKnownSelection = shapeModel;
                        }
                    }
                    // Changed is attached to the snapshot shape itself, which for composite
                    // members is the unmapped instance rather than the copy in _subject.
                    shapeModel.Changed += new CogChangedEventHandler(this.ShapeState_Changed);
                }
                // ModelSSN and the display are updated only after every shape is placed.
                // EnableToolStripButtons runs last, so the undo and redo buttons show the helper's
                // state after this step.
                this.ModelSSN = spaceName;
                this.DisplayCompositeShape();
                this.cogDisplay1.DrawingEnabled = true;
                this.mSelectionComposite_ComplexOperationInProgress = false;
                this.FillInteractiveGraphics();
                this.EnableToolStripButtons();
                this.Cursor = Cursors.Default;
            }
        }

        private void tsbRedo_Click(object sender, EventArgs e)
        {
            this.executeRedo();
        }

        /// <summary>
        /// Same rebuild as executeUndo, fed by ExecuteRedo; here drawing is re-enabled before
        /// DisplayCompositeShape instead of after it.
        /// </summary>
        private void executeRedo()
        {
            ModelMakerUndoElement element = this.mUndoRedoHelper.ExecuteRedo();
            if (element != null)
            {
                this.Cursor = Cursors.WaitCursor;
                this.DisableToolStripButtons();
                this.cogDisplay1.DrawingEnabled = false;
                foreach (ICogShapeModel model in this._subject)
                {
                    model.Changed -= new CogChangedEventHandler(this.ShapeState_Changed);
                }
                this._subject.Clear();
                this.mInternalSMC.Clear();
                this.cogDisplay1.InteractiveGraphics.Clear();
                this.mSelectionComposite_ComplexOperationInProgress = true;
                this.mSelectionComposite.Shapes.Clear();
                this.mLastKnownSelection = null;
                string spaceName = "#";
                this.mSelectionComposite = element.CompositeShape;
                this.mSelectionComposite.Changed += new CogChangedEventHandler(this.mSelectionComposite_Changed);
                // Every shape goes into mInternalSMC. Members marked "$" are added to the
                // composite and mirrored into _subject as mapped copies, and other shapes go into
                // _subject directly; the example traced in executeUndo applies unchanged.
                foreach (ICogShapeModel shapeModel in element.SMC)
                {
                    this.mInternalSMC.Add(shapeModel);
                    if (shapeModel.SelectedSpaceName == "$")
                    {
                        this.mSelectionComposite.Shapes.Add(shapeModel);
                        ICogShapeModel mappedModel = (ICogShapeModel) shapeModel.Map(this.mSelectionComposite.ParentFromChildTransform, CogCopyShapeConstants.All);
                        mappedModel.SelectedSpaceName = this.mSelectionComposite.SelectedSpaceName;
                        this._subject.Add(mappedModel);
                        spaceName = this.mSelectionComposite.SelectedSpaceName;
                        this.mLastKnownSelection = this.mSelectionComposite;
                    }
                    else
                    {
                        this._subject.Add(shapeModel);
                        spaceName = shapeModel.SelectedSpaceName;
                        if (shapeModel.Selected)
                        {
                            this.mLastKnownSelection = shapeModel;
                        }
                    }
                    shapeModel.Changed += new CogChangedEventHandler(this.ShapeState_Changed);
                }
                this.ModelSSN = spaceName;
                this.cogDisplay1.DrawingEnabled = true;
                this.DisplayCompositeShape();
                this.mSelectionComposite_ComplexOperationInProgress = false;
                this.FillInteractiveGraphics();
                this.EnableToolStripButtons();
                this.Cursor = Cursors.Default;
            }
        }

        private void tsbPolarity_CheckedChanged(object sender, EventArgs e)
        {
            this.updateShapePolarityAdornments();
        }

        /// <summary>
        /// Applies one of two adornment values, chosen by ShowPolarityAdornments, to the graphics
        /// now on the display.
        /// </summary>
        private void updateShapePolarityAdornments()
        {
            CogShapeModelPolarityAdornmentConstants shapePolarityAdornment;
            if (this.ShowPolarityAdornments)
            {
                shapePolarityAdornment = (CogShapeModelPolarityAdornmentConstants) 17;
            }
            else
            {
                shapePolarityAdornment = (CogShapeModelPolarityAdornmentConstants) 0;
            }
            // Loose shape models get the value directly, and a composite passes it to each member
            // shape; graphics of any other type are left unchanged.
            for (int i = 0; i < this.cogDisplay1.InteractiveGraphics.Count; i++)
            {
                ICogGraphicInteractive interactive = this.cogDisplay1.InteractiveGraphics[i];
                if (interactive is ICogShapeModel)
                {
                    ((ICogShapeModel) interactive).PolarityAdornment = shapePolarityAdornment;
                }
                else if (interactive is CogCompositeShape)
                {
                    foreach (ICogShapeModel model in ((CogCompositeShape) interactive).Shapes)
                    {
                        model.PolarityAdornment = shapePolarityAdornment;
                    }
                }
            }
        }

        private void tsbSelectAll_Click(object sender, EventArgs e)
        {
            this.SelectAllShapes();
        }

        private void tsbSelectUnknown_Click(object sender, EventArgs e)
        {
            this.SelecUndefinedPolarityShapes();
        }

        /// <summary>
        /// Called with initFromToolbar true, so a composite selection does not open the form from
        /// this button.
        /// </summary>
        private void tsbProperties_Click(object sender, EventArgs e)
        {
            this.DisplayShapePropertiesForm(true);
        }

        /// <summary>
        /// With initFromToolbar true the form opens only when the last known selection is something
        /// other than the selection composite; with false any non-null selection opens it. With
        /// nothing selected, nothing happens.
        /// </summary>
        private void DisplayShapePropertiesForm(bool initFromToolbar)
        {
            bool showForm = false;
            if (this.mLastKnownSelection != null)
            {
                if (initFromToolbar)
                {
                    if (!object.ReferenceEquals(this.mLastKnownSelection, this.mSelectionComposite))
                    {
                        showForm = true;
                    }
                }
                else
                {
                    showForm = true;
                }
            }
            if (showForm)
            {
                // The form is created once and reused; its FormClosed handler nulls the field, so
                // the next call builds a new form instead of showing one that was closed.
                if (this.shapePropertiesForm == null)
                {
                    this.shapePropertiesForm = new ShapeProperties();
                    this.shapePropertiesForm.FormClosed += new FormClosedEventHandler(this.shapePropertiesForm_FormClosed);
                }
                // The subject is refreshed even when the form is already visible, so calling this
                // again points an open form at the current selection.
                this.UpdateShapePropertiesFormSubject();
                if (!this.shapePropertiesForm.Visible)
                {
                    // Show(this) opens the form modelessly with this control as its owner.
                    this.shapePropertiesForm.Show(this);
                }
            }
        }

        /// <summary>
        /// With the field null, DisplayShapePropertiesForm creates a new form and
        /// UpdateShapePropertiesFormSubject skips its work.
        /// </summary>
        private void shapePropertiesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.shapePropertiesForm = null;
        }

        private void DisableShapePropertiesForm()
        {
        }

        /// <summary>
        /// Points an open properties form at the current selection. When the composite is selected
        /// the display's AttentionGraphic is used instead; with no selection the subject is
        /// cleared; with no form nothing happens.
        /// </summary>
        private void UpdateShapePropertiesFormSubject()
        {
            if (this.shapePropertiesForm != null)
            {
                if (this.mLastKnownSelection != null)
                {
                    if (object.ReferenceEquals(this.mLastKnownSelection, this.mSelectionComposite))
                    {
                        ICogGraphicInteractive attentionGraphic = this.cogDisplay1.AttentionGraphic;
                        // A direct cast: a null attention graphic passes through as null, while a
                        // graphic that is not an ICogShapeModel throws InvalidCastException.
                        this.shapePropertiesForm.Subject = (ICogShapeModel) attentionGraphic;
                    }
                    else
                    {
                        this.shapePropertiesForm.Subject = (ICogShapeModel) this.mLastKnownSelection;
                    }
                }
                else
                {
                    this.shapePropertiesForm.Subject = null;
                }
            }
        }

        private void tsbPaste_Click(object sender, EventArgs e)
        {
            this.PasteShapes();
        }

        private void tsbCopy_Click(object sender, EventArgs e)
        {
            this.CopySelectedShapes();
        }

        private void tsbCut_Click(object sender, EventArgs e)
        {
            this.CutSelectedShapes();
        }

        private void tsbHelp_Click(object sender, EventArgs e)
        {
            // Opens help for this control under MODELMAKER_HELP_CONTEXT, with null passed for the
            // second argument.
            CogBrowsigator.ShowHelpHelper(this, (string) null, MODELMAKER_HELP_CONTEXT);
        }

        private void DisplayInfoBoxMessage(string text)
        {
            this.cogInfoBox1.Text = text;
        }

        /// <summary>
        /// Adds a shape as one user edit: it subscribes to Changed, adds the shape to _subject and
        /// mInternalSMC, makes it the last known selection and pushes an undo snapshot that already
        /// includes it.
        /// </summary>
        public void AppendToShapeModelCollection(ICogShapeModel shapeModel)
        {
            shapeModel.Changed += new CogChangedEventHandler(this.ShapeState_Changed);
            this._subject.Add(shapeModel);
            this.mInternalSMC.Add(shapeModel);
            this.mLastKnownSelection = shapeModel;
            this.mUndoRedoHelper.PustToUndoList(this.mInternalSMC, this.mSelectionComposite);
        }

        /// <summary>
        /// Adds to both collections only: no Changed subscription, no selection change and no undo
        /// snapshot.
        /// </summary>
        private void AppendToShapeModelCollectionInternal(ICogShapeModel shapeModel)
        {
            this._subject.Add(shapeModel);
            this.mInternalSMC.Add(shapeModel);
        }

        /// <summary>
        /// Decides whether a shape change earns an undo snapshot. Nothing is recorded while a
        /// rebuild holds the complex-operation flag, or in any mode other than SelectShapes, so
        /// changes made while drawing are not pushed.
        /// </summary>
        private void ShapeState_Changed(object sender, CogChangedEventArgs e)
        {
            if (!this.mSelectionComposite_ComplexOperationInProgress && (this._currentMode == SelectionMode.SelectShapes))
            {
                bool pushUndo = false;
                // These tests match only when the returned flag-name string is exactly SfWeight or
                // SfPolarity.
                if (e.GetStateFlagNames(sender) == "SfWeight")
                {
                    pushUndo = true;
                }
                if (e.GetStateFlagNames(sender) == "SfPolarity")
                {
                    pushUndo = true;
                }
                // Each type test below casts sender with as, so only the branch for sender's
                // actual type runs. The masks differ per type; a sender of an unlisted type, or
                // flags that hit none of its masks, leaves pushUndo false.
                if (!pushUndo)
                {
                    CogShapeModelLineSegment segment = sender as CogShapeModelLineSegment;
                    if (segment != null)
                    {
                        if (((e.StateFlags & 0x1000000000L) == 0x1000000000L) || ((e.StateFlags & 0x2000000000L) == 0x2000000000L))
                        {
                            pushUndo = true;
                        }
                        if (((e.StateFlags & 0x400000000L) == 0x400000000L) || ((e.StateFlags & 0x800000000L) == 0x800000000L))
                        {
                            pushUndo = true;
                        }
                    }
                    CogShapeModelEllipticalArc arc = sender as CogShapeModelEllipticalArc;
                    if (arc != null)
                    {
                        if (((e.StateFlags & 0x200000000L) == 0x200000000L) || ((e.StateFlags & 0x400000000L) == 0x400000000L))
                        {
                            pushUndo = true;
                        }
                        if (((e.StateFlags & 0x800000000L) == 0x800000000L) || ((e.StateFlags & 0x1000000000L) == 0x1000000000L))
                        {
                            pushUndo = true;
                        }
                        if (((e.StateFlags & 0x2000000000L) == 0x2000000000L) || ((e.StateFlags & 0x8000000000L) == 0x8000000000L))
                        {
                            pushUndo = true;
                        }
                        if ((e.StateFlags & 0x4000000000L) == 0x4000000000L)
                        {
                            pushUndo = true;
                        }
                    }
                    CogShapeModelRectangleAffine affine = sender as CogShapeModelRectangleAffine;
                    if (affine != null)
                    {
                        if (((e.StateFlags & 0x20000000000L) == 0x20000000000L) || ((e.StateFlags & 0x40000000000L) == 0x40000000000L))
                        {
                            pushUndo = true;
                        }
                        if (((e.StateFlags & 0x800000000L) == 0x800000000L) || ((e.StateFlags & 0x1000000000L) == 0x1000000000L))
                        {
                            pushUndo = true;
                        }
                        if (((e.StateFlags & 0x2000000000L) == 0x2000000000L) || ((e.StateFlags & 0x4000000000L) == 0x4000000000L))
                        {
                            pushUndo = true;
                        }
                        if (((e.StateFlags & 0x8000000000L) == 0x8000000000L) || ((e.StateFlags & 0x10000000000L) == 0x10000000000L))
                        {
                            pushUndo = true;
                        }
                    }
                    // For example, a circle raising Changed with StateFlags 0x800000000 sets
                    // pushUndo, while the same circle with only 0x1000000000 does not, because
                    // this branch tests only 0x200000000, 0x400000000 and 0x800000000.
                    CogShapeModelCircle circle = sender as CogShapeModelCircle;
                    if (circle != null)
                    {
                        if (((e.StateFlags & 0x200000000L) == 0x200000000L) || ((e.StateFlags & 0x400000000L) == 0x400000000L))
                        {
                            pushUndo = true;
                        }
                        if ((e.StateFlags & 0x800000000L) == 0x800000000L)
                        {
                            pushUndo = true;
                        }
                    }
                    CogShapeModelEllipse ellipse = sender as CogShapeModelEllipse;
                    if (ellipse != null)
                    {
                        if (((e.StateFlags & 0x200000000L) == 0x200000000L) || ((e.StateFlags & 0x400000000L) == 0x400000000L))
                        {
                            pushUndo = true;
                        }
                        if (((e.StateFlags & 0x800000000L) == 0x800000000L) || ((e.StateFlags & 0x1000000000L) == 0x1000000000L))
                        {
                            pushUndo = true;
                        }
                        if ((e.StateFlags & 0x2000000000L) == 0x2000000000L)
                        {
                            pushUndo = true;
                        }
                    }
                    CogShapeModelPolygon polygon = sender as CogShapeModelPolygon;
                    if (polygon != null)
                    {
                        if (((e.StateFlags & 0x80000000000L) == 0x80000000000L) || ((e.StateFlags & 0x40000L) == 0x40000L))
                        {
                            pushUndo = true;
                        }
                    }
                    CogShapeModelGeneralContour contour = sender as CogShapeModelGeneralContour;
                    if (contour != null)
                    {
                        if (((e.StateFlags & 0x1000000000L) == 0x1000000000L) || ((e.StateFlags & 0x40000L) == 0x40000L))
                        {
                            pushUndo = true;
                        }
                    }
                }
                // The snapshot covers the whole internal collection and the composite, not just
                // the shape that changed.
                if (pushUndo)
                {
                    this.mUndoRedoHelper.PustToUndoList(this.mInternalSMC, this.mSelectionComposite);
                }
            }
        }

        /// <summary>
        /// Designer components are disposed only when disposing is true, not from a finalizer,
        /// before the base UserControl runs its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
