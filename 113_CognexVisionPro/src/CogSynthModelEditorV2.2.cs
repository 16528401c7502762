using Cognex.VisionPro.Display;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.PMAlign.Implementation;
using Cognex.VisionPro.PMAlign.Implementation.Internal;
using Cognex.VisionPro.PMAlign.Properties;
using Cognex.VisionPro.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;

namespace Cognex.VisionPro {
  /// <summary>
  /// This is the main Control for the ModelMaker.
  /// The element accessible to the control user is ModelMakerSubject.
  /// ModelMakerSubject points to a ShapeModelCollection this control manipulates.
  /// This control has to sits on a toolstrip, a status strip, and have a reference to an external display.
  /// </summary>
  public partial class CogSynthModelEditorV2: UserControl {
    #region Data Members

    //We work with an internal copy of the models, allowing us to track changes to models
    //and chain undo/redo items.
    private CogShapeModelCollection mInternalSMC = new CogShapeModelCollection();
    //This is our interface to the subject passed to us from outside.
    private ICogShapeModelCollection _subject = new CogShapeModelCollection();
    //Our selection composite - all graphics passed to our display will be displayed through this selection compo.
    private CogCompositeShape mSelectionComposite = new CogCompositeShape();
    //Since UserControls don't support undo/redo operations, we include our home-brewed one on top of them.
    private ModelMakerUndoRedoHelper mUndoRedoHelper = new ModelMakerUndoRedoHelper();

    //We keep out own track of the additional toolstrip buttons in a list.
    List<ToolStripButton> additionalToolStripButtons = new List<ToolStripButton>();

    //We keep out own track of instruction texts.
    private Dictionary<SelectionMode, string> currentModeInstructions = new Dictionary<SelectionMode, string>();

    //Contour composition state.
    private CogGeneralContour mComposeContourShape = new CogGeneralContour();
    private CComposeContourParams mCComposeContourParams = new CComposeContourParams();
    private CogShapeModelCollection mComposeContourSMC = new CogShapeModelCollection();
    private DPoint mComposeContourScreenMouseCoords = new DPoint();

    //The file the models were last loaded from or saved to.
    private string mFileName = "";

    //Shapes used while drawing new models.
    private CogPointMarker mFitPoint = new CogPointMarker();
    private CogLineSegment mFitLine = new CogLineSegment();
    private CogCircle mFitCircle = new CogCircle();
    private CogEllipse mFitEllipse = new CogEllipse();
    private CogEllipticalArc mFitEllipticalArc = new CogEllipticalArc();
    private CogRectangleAffine mFitRectangle = new CogRectangleAffine();
    private CogPolygon mFitPolygon = new CogPolygon();
    private CogGeneralContour mFitContour = new CogGeneralContour();

    //Rubber band selection.
    private CogRectangle mSelectionBand = new CogRectangle();
    //The model origin.
    private CogCoordinateAxes mCoordinateAxes = new CogCoordinateAxes();
    private DPoint mSelectionBandStartPt = new DPoint();
    #endregion

    #region constructor and initializations

    /// <summary>
    /// Constructor.
    /// </summary>
    public CogSynthModelEditorV2() {
      InitializeComponent();

      // The first check passes false as its second argument. If it fails, a second feature is
      // tried, and either one enables the editor.
      mLicensedForModelMaker = CogLicense.IsLicenseEnabled(Constants.CppFeatureSet.MODELMAKER, false);
      // Re-try because it depends on the feature settings.
      if(!mLicensedForModelMaker)
      {
        mLicensedForModelMaker = CogLicense.IsLicenseEnabled(Constants.CppFeatureSet.MODELMAKER_V4, false);
      }
      // Without a licence, the display is hidden and a notice is shown in its place.
      lblNotLicensed.Visible = !mLicensedForModelMaker;
      cogDisplay1.Visible = mLicensedForModelMaker;
      cogInfoBox1.Enabled = mLicensedForModelMaker;

      //initialize the left panel buttons
      InitializeLeftPanelButtons();

      //add rest of our buttons and separators to the display's toolstrip
      cogDisplayToolStrip1.Items.Insert(0, toolStripSeparator4);
      // Each Insert(0) pushes the earlier items right, so the buttons end up in reverse order of
      // these calls. The final order is Open/Import, Save, Save As, separator, Cut, Copy, Paste,
      // separator, Select All, Select Unknown, separator, Undo, Redo, separator, Properties,
      // Polarity, separator, and then the display's own items. To add a button at a given place,
      // insert it at the matching point in reverse.
      cogDisplayToolStrip1.Items.Insert(0, tsbPolarity);
      cogDisplayToolStrip1.Items.Insert(0, tsbProperties);
      cogDisplayToolStrip1.Items.Insert(0, toolStripSeparator1);
      cogDisplayToolStrip1.Items.Insert(0, tsbRedo);
      cogDisplayToolStrip1.Items.Insert(0, tsbUndo);
      cogDisplayToolStrip1.Items.Insert(0, toolStripSeparator3);
      cogDisplayToolStrip1.Items.Insert(0, tsbSelectUnknown);
      cogDisplayToolStrip1.Items.Insert(0, tsbSelectAll);
      cogDisplayToolStrip1.Items.Insert(0, toolStripSeparator5);
      cogDisplayToolStrip1.Items.Insert(0, tsbPaste);
      cogDisplayToolStrip1.Items.Insert(0, tsbCopy);
      cogDisplayToolStrip1.Items.Insert(0, tsbCut);
      cogDisplayToolStrip1.Items.Insert(0, toolStripSeparator6);
      cogDisplayToolStrip1.Items.Insert(0, tsbFileSaveAs);
      cogDisplayToolStrip1.Items.Insert(0, tsbFileSave);
      // This is inserted last, so it becomes the leftmost item on the strip.
      cogDisplayToolStrip1.Items.Insert(0, tsbOpenImport);

      //Initialize the fit shapes.
      InitializeFitShapes();

      // Undo and redo start disabled. Later the helper's events turn them on and off.
      SetUndoRedo(false, false);

      //hook up the status bars.
      cogDisplayStatusBarV21.Display = cogDisplay1;
      cogDisplayToolStrip1.Display = cogDisplay1;

      //the image or the ReadOnlySpaceName property will determine if we can accept coordinate modifications.
      if(this.Enabled && Image != null) {
        // The space name can only be edited when an allocated image is present. Otherwise it is
        // read-only.
        cboSelectedSpaceName.ReadOnly = !Image.Allocated;
      } else {
        cboSelectedSpaceName.ReadOnly = true;
      }

      //Specify the one element we need to accept the model origin, hook it up, and read it back from the control.
      mCoordinateAxes.SelectedSpaceName = mSelectionComposite.SelectedSpaceName;
      // The space name is copied before the combo box takes the axes, so the box first shows the
      // composite's space.
      cboSelectedSpaceName.Subject = mCoordinateAxes;
      //Respond to direct ChangeEvents from the composite.
      mCoordinateAxes.Changed += new CogChangedEventHandler(mCoordinateAxes_Changed);

      mUndoRedoHelper.EnableUndo += new ModelMakerUndoRedoHelper.StatusChangedEventHandler(mUndoRedoHelper_EnableUndo);
      mUndoRedoHelper.DisableUndo += new ModelMakerUndoRedoHelper.StatusChangedEventHandler(mUndoRedoHelper_DisableUndo);
      mUndoRedoHelper.EnableRedo += new ModelMakerUndoRedoHelper.StatusChangedEventHandler(mUndoRedoHelper_EnableRedo);
      mUndoRedoHelper.DisableRedo += new ModelMakerUndoRedoHelper.StatusChangedEventHandler(mUndoRedoHelper_DisableRedo);

      additionalToolStripButtons.Add(tsbRedo);
      additionalToolStripButtons.Add(tsbUndo);
      additionalToolStripButtons.Add(tsbPolarity);
      additionalToolStripButtons.Add(tsbSelectAll);
      additionalToolStripButtons.Add(tsbSelectUnknown);
      additionalToolStripButtons.Add(tsbProperties);
      additionalToolStripButtons.Add(tsbCut);
      additionalToolStripButtons.Add(tsbCopy);
      additionalToolStripButtons.Add(tsbPaste);
      additionalToolStripButtons.Add(tsbOpenImport);
      additionalToolStripButtons.Add(tsbFileSave);
      additionalToolStripButtons.Add(tsbFileSaveAs);
      additionalToolStripButtons.Add(tsbHelp);

      //Get the undo/redo helper up and running.
      mUndoRedoHelper.InitializeUndo(mInternalSMC, mSelectionComposite);

      // These handlers keep the display's interactive graphics in step with the internal
      // collection.
      mInternalSMC.InsertedItem += new CogCollectionInsertEventHandler(mInternalSMC_InsertedItem);
      mInternalSMC.ReplacedItem += new CogCollectionReplaceEventHandler(mInternalSMC_ReplacedItem);
      mInternalSMC.RemovedItem += new CogCollectionRemoveEventHandler(mInternalSMC_RemovedItem);

      mSelectionComposite.Changed += new CogChangedEventHandler(mSelectionComposite_Changed);

      LoadLocalizedCaptions();

      // This runs after all buttons are built and captioned, so nothing later can enable them
      // again.
      if(!mLicensedForModelMaker) {
        DisableToolStripButtons();
        stackStrip1.DisableButtons();
      }
    }

    /// <summary>
    /// Load localization language to captions.
    /// Localized captions override a toolstrip button's defaultTooltipText.
    /// </summary>
    private void LoadLocalizedCaptions() {
      //toolstrip menu
      tsmiFileOpen.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerFileOpen");
      tsmiFileImport.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerFileImport");
      tsmiFileSave.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerFileSave");
      tsmiFileExport.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerFileExport");
      //display toolstrip
      tsbOpenImport.ToolTipText = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerTooltipOpen");
      tsbFileSave.ToolTipText = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerTooltipSave");
      tsbFileSaveAs.ToolTipText = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerTooltipSaveAs");
      tsbCut.ToolTipText = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerTooltipCut");
      tsbCopy.ToolTipText = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerTooltipCopy");
      tsbPaste.ToolTipText = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerTooltipPaste");
      tsbSelectAll.ToolTipText = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerTooltipSelectAll");
      tsbSelectUnknown.ToolTipText = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerTooltipSelectUndefined");
      tsbUndo.ToolTipText = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerTooltipUndo");
      tsbRedo.ToolTipText = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerTooltipRedo");
      tsbProperties.ToolTipText = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerTooltipProperties");
      tsbPolarity.ToolTipText = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerTooltipPolarity");
      tsbHelp.ToolTipText = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerTooltipHelp");
      //other
      lblNotLicensed.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkModelMakerNotLicenced");
    }

    #region Internal SMC events handling

    /// <summary>
    /// The composite has changed. Check to see if we should sync the subject.
    /// </summary>
    void mSelectionComposite_Changed(object sender, CogChangedEventArgs e) {
      // Complex operations change many shapes at once. Returning here keeps them from syncing the
      // subject shape by shape and from pushing one undo entry for each step.
      if(mSelectionComposite_ComplexOperationInProgress)
        return;

      //A mere selection change of the composite does not touch the collection.
      List<string> states = e.GetStateFlagNames(sender);
      // A selection-only change returns before the undo push, so clicking shapes never adds undo
      // entries.
      if(states.Contains("SfSelected"))
        return;

      // Only composite shapes that are also in the internal collection are synced. Other shapes
      // are skipped because IndexOf gives -1 for them.
      foreach(ICogShape shape in mSelectionComposite.Shapes) {
        //The changes in shapes are propagated via this event.
        int index = mInternalSMC.IndexOf(shape as ICogShapeModel);
        if(index != -1) {
          //Update the corresponding shape - transform it to the correct space first.
          ICogShape tShape = shape.Map(mSelectionComposite.ParentFromChildTransform,
              CogCopyShapeConstants.All);

          // Map gives a shape in the parent space. The composite's space name is set again so the
          // stored model keeps that space.
          tShape.SelectedSpaceName = mSelectionComposite.SelectedSpaceName;

          // The index comes from mInternalSMC but is used on _subject, so both collections must
          // hold the same models in the same order.
          _subject[index] = (ICogShapeModel)tShape;
        }
      }
      //Request an undo entry.
      mUndoRedoHelper.PustToUndoList(mInternalSMC, mSelectionComposite);
    }

    /// <summary>
    /// Just was inserted into the collection.
    /// </summary>
    private void mInternalSMC_InsertedItem(object sender, CogCollectionInsertEventArgs e) {
      //This can be a result of a mouse operation (normal) or a result of algorithm (importing from some other source)
      //Import deserves a 'selected' state - thus do not pile on the action here.
      if(mImportAddsToSelection)
        return;

      //we only get CogShapeModels from the SMC.
      ICogShapeModel dsm = e.Value as ICogShapeModel;

      // The adornment is set before the shape goes on the display, so it first shows with the
      // current polarity setting.
      dsm.PolarityAdornment = ShowPolarityAdornments ? CogShapeModelPolarityAdornmentConstants.ArrowKeyAlwaysPointsTowardsBlack :
          CogShapeModelPolarityAdornmentConstants.NoPolarityAdornment;

      // Shapes in the "$" space are never added to the display. During a complex operation nothing
      // is added here either, so adding is left to whoever runs that operation.
      if(!mSelectionComposite_ComplexOperationInProgress && dsm.SelectedSpaceName != "$") {
        cogDisplay1.InteractiveGraphics.Add(dsm as ICogGraphicInteractive, INTERACTIVE_GROUP_NAME, false);
      }
    }

    /// <summary>
    /// Just replaced another.
    /// </summary>
    private void mInternalSMC_ReplacedItem(object sender, CogCollectionReplaceEventArgs e) {
      //This can be a result of a mouse operation (normal) or a result of algorithm (importing from some other source)
      //Import deserves a 'selected' state - thus do not pile on the action here.
      if(mImportAddsToSelection)
        return;

      ICogShapeModel oldShape = e.OldValue as ICogShapeModel;

      //Stop tracking this shape.
      (oldShape as ICogChangedEvent).Changed -= new CogChangedEventHandler(ShapeState_Changed);

      ICogShapeModel newShape = e.NewValue as ICogShapeModel;

      //Shape models in the "$" space are not interactive.
      if(oldShape.SelectedSpaceName != "$") {
        // FindItem returns -1 when the shape is not on the display, for example after a complex
        // operation skipped adding it.
        int index = cogDisplay1.InteractiveGraphics.FindItem(oldShape, Cognex.VisionPro.Display.CogDisplayZOrderConstants.Front);
        if(index != -1) {
          cogDisplay1.InteractiveGraphics.Remove(index);
        }
      }

      if(newShape.SelectedSpaceName != "$") {
        int index = cogDisplay1.InteractiveGraphics.FindItem(newShape, Cognex.VisionPro.Display.CogDisplayZOrderConstants.Front);
        // This check keeps a shape from being added twice when the new value is already shown.
        if(index == -1) {
          cogDisplay1.InteractiveGraphics.Add(newShape as ICogGraphicInteractive, INTERACTIVE_GROUP_NAME, false);
        }
      }

      //Replace the selection if needed
      if((object)mLastKnownSelection == (object)oldShape) {
        // The selection moves to the replacing shape, so a replace during editing does not leave
        // the user with nothing selected.
        mLastKnownSelection = newShape as ICogGraphicInteractive;
        (newShape as ICogGraphicInteractive).Selected = true;
      }
    }

    /// <summary>
    /// Just was removed
    /// </summary>
    private void mInternalSMC_RemovedItem(object sender, CogCollectionRemoveEventArgs e) {
      // The cast relies on the collection only ever holding shape models. Any other item would
      // give null and fail below.
      ICogShapeModel dsm = e.Value as ICogShapeModel;

      //Stop tracking this shape
      (dsm as ICogChangedEvent).Changed -= new CogChangedEventHandler(ShapeState_Changed);

      // Shapes in the "$" space were never added to the display, so there is nothing to remove for
      // them.
      if(dsm.SelectedSpaceName != "$") {
        int index = cogDisplay1.InteractiveGraphics.FindItem(dsm, Cognex.VisionPro.Display.CogDisplayZOrderConstants.Front);
        if(index != -1) {
          cogDisplay1.InteractiveGraphics.Remove(index);
        }
      }
    }
    #endregion Internal SMC events handling

    /// <summary>
    /// Initial method to populate the InteractiveGraphicsCollection
    /// </summary>
    private void FillInteractiveGraphics() {
      //Fill up the display
      foreach(ICogShapeModel sM in mInternalSMC) {
        if(sM.SelectedSpaceName != "$") {
          // Unlike the insert handler, this passes true as the last argument. The two paths are
          // meant to differ.
          cogDisplay1.InteractiveGraphics.Add(sM as ICogGraphicInteractive, INTERACTIVE_GROUP_NAME, true);
        }
      }
    }

    #endregion constructor and initializations

    #region event handlers

    #region membership checks for shortcuts (handled in cogDisplay1.KeyDown())
    /// <summary>
    /// Checks if the CTRL key is pressed.
    /// </summary>
    private bool ctrlPressed {
      // ModifierKeys can hold several keys at once, so the Control bit is masked out. Ctrl+Shift
      // still counts as Ctrl pressed.
      get { return (ModifierKeys & Keys.Control) == Keys.Control; }
    }

    /// <summary>
    /// Checks if the SHIFT key is pressed.
    /// </summary>
    private bool shiftPressed {
      get { return (ModifierKeys & Keys.Shift) == Keys.Shift; }
    }
    #endregion membership checks for shortcuts

    #region keyboard events

    private void cogDisplay1_KeyUp(object sender, KeyEventArgs e) {
    }

    /// <summary>
    /// Handled once from each instance of the ModelMaker.
    /// </summary>
    private void cogDisplay1_KeyDown(object sender, KeyEventArgs e) {
      //dispatch to the respective Mode key event handler
      if(ShouldModelMakerHandleDisplayMouseEvent && _currentModeKeyDownHandler != null)
        _currentModeKeyDownHandler.Invoke(sender, e);
    }
    #endregion keyboard events

    #region mouse events
    /// <summary>
    /// This property is used to handle what events should be handled by the model maker when Display Interactions
    /// are allowed.
    /// </summary>
    private bool ShouldModelMakerHandleDisplayMouseEvent {
      // In any other mouse mode, such as pan or zoom, the display keeps its own handling and the
      // mode handlers are not called.
      get { return cogDisplay1.MouseMode == CogDisplayMouseModeConstants.Pointer; }
    }

    /// <summary>
    /// Use this for click-sensitive handlers only, not double-click ones.
    /// </summary>
    private void cogDisplay1_MouseDown(object sender, MouseEventArgs e) {
      //We will only handle left-button events.
      if(e.Button == MouseButtons.Left && ShouldModelMakerHandleDisplayMouseEvent && _currentModeMouseDownHandler != null)
        _currentModeMouseDownHandler.Invoke(sender, e);
    }

    private void cogDisplay1_MouseMove(object sender, MouseEventArgs e) {
      if(ShouldModelMakerHandleDisplayMouseEvent && _currentModeMouseMoveHandler != null)
        _currentModeMouseMoveHandler.Invoke(sender, e);
    }

    /// <summary>
    /// Use this for click-sensitive handlers only, not double-click ones.
    /// </summary>
    private void cogDisplay1_MouseUp(object sender, MouseEventArgs e) {
      if(ShouldModelMakerHandleDisplayMouseEvent && _currentModeMouseUpHandler != null)
        _currentModeMouseUpHandler.Invoke(sender, e);
    }

    //Implement double-click explicitly.
    private void cogDisplay1_DoubleClick(object sender, EventArgs e) {
      if(ShouldModelMakerHandleDisplayMouseEvent && _currentModeMouseDoubleClickHandler != null)
        _currentModeMouseDoubleClickHandler.Invoke(sender, e);
    }

    /// <summary>
    /// Prevents strange-but-true behaviors of zero-length shapes.
    /// </summary>
    private bool MouseClickDeltaIsValid(DateTime mouseUpTime, DateTime mClickTime) {
      // A press and release closer together than MOUSE_CLICK_DELTA_MILLISEC is rejected. This
      // stops a plain click from making a shape with zero length.
      return ((mouseUpTime - mClickTime).TotalMilliseconds >= MOUSE_CLICK_DELTA_MILLISEC);
    }
    #endregion mouse events
    #endregion event handlers

    #region undo/redo

    private void mUndoRedoHelper_DisableRedo() {
      tsbRedo.Enabled = false;
    }

    private void mUndoRedoHelper_EnableRedo() {
      tsbRedo.Enabled = true;
    }

    private void mUndoRedoHelper_DisableUndo() {
      tsbUndo.Enabled = false;
    }

    private void mUndoRedoHelper_EnableUndo() {
      tsbUndo.Enabled = true;
    }

    #endregion undo/redo

    #region toolstrip and element managers [buttons, modes switching, current mode instruction texts, dispatch to handlers]
    /// <summary>
    /// This sets both buttons directly and bypasses the helper's events. Use it only for the
    /// start-up state.
    /// </summary>
    private void SetUndoRedo(bool enableUndo, bool enableRedo) {
      tsbUndo.Enabled = enableUndo;
      tsbRedo.Enabled = enableRedo;
    }

    /// <summary>
    /// Initialize the buttons on the left panel so that the names and tooltips can be localized.
    /// </summary>
    private void InitializeLeftPanelButtons() {
      stackStrip1.AddStackStripItem(new StackStripItemDescriptor(CogPMAlignEditV2.LocalizeString("RkSelectShapes"), CogPMAlignEditV2.LocalizeString("RkSelectShapesToolTip"), Resources.SelectionMode.ToBitmap(), SelectionMode.SelectShapes));
      stackStrip1.AddStackStripItem(new StackStripItemDescriptor(CogPMAlignEditV2.LocalizeString("RkExtractShapes"), CogPMAlignEditV2.LocalizeString("RkExtractShapesToolTip"), Resources.ExtractionMode.ToBitmap(), SelectionMode.ExtractShapes));
      stackStrip1.AddStackStripItem(new StackStripItemDescriptor(CogPMAlignEditV2.LocalizeString("RkPolarizeShapes"), CogPMAlignEditV2.LocalizeString("RkPolarizeShapesToolTip"), Resources.PolarizationMode.ToBitmap(), SelectionMode.PolarizeShapes));
      stackStrip1.AddStackStripItem(new StackStripItemDescriptor(CogPMAlignEditV2.LocalizeString("RkComposeContour"), CogPMAlignEditV2.LocalizeString("RkComposeContourToolTip"), Resources.ContourEditMode.ToBitmap(), SelectionMode.ComposeContour));
      stackStrip1.AddStackStripItem(new StackStripItemDescriptor(CogPMAlignEditV2.LocalizeString("RkFlipRotate"), CogPMAlignEditV2.LocalizeString("RkFlipRotateToolTip"), Resources.FlipMode.ToBitmap(), SelectionMode.FlipRotate));

      stackStrip1.AddStackStripItem(new StackStripItemDescriptor(CogPMAlignEditV2.LocalizeString("RkAddLineSeg"), CogPMAlignEditV2.LocalizeString("RkAddLineSegToolTip"), Resources.CogLineSegment.ToBitmap(), SelectionMode.AddLineSeg_StartPoint));
      stackStrip1.AddStackStripItem(new StackStripItemDescriptor(CogPMAlignEditV2.LocalizeString("RkAddEllipArc"), CogPMAlignEditV2.LocalizeString("RkAddEllipArcToolTip"), Resources.CogEllipticalArc.ToBitmap(), SelectionMode.AddEllipticalArc_StartPoint));
      stackStrip1.AddStackStripItem(new StackStripItemDescriptor(CogPMAlignEditV2.LocalizeString("RkAddAffRect"), CogPMAlignEditV2.LocalizeString("RkAddAffRectToolTip"), Resources.CogRectangleAffine.ToBitmap(), SelectionMode.AddAffineRectangle_PoPoint));
      stackStrip1.AddStackStripItem(new StackStripItemDescriptor(CogPMAlignEditV2.LocalizeString("RkAddCircle"), CogPMAlignEditV2.LocalizeString("RkAddCircleToolTip"), Resources.CogCircle.ToBitmap(), SelectionMode.AddCircle_StartPoint));
      stackStrip1.AddStackStripItem(new StackStripItemDescriptor(CogPMAlignEditV2.LocalizeString("RkAddEllipse"), CogPMAlignEditV2.LocalizeString("RkAddEllipseToolTip"), Resources.CogEllipse.ToBitmap(), SelectionMode.AddEllipse_PoPoint));
      stackStrip1.AddStackStripItem(new StackStripItemDescriptor(CogPMAlignEditV2.LocalizeString("RkAddPolygon"), CogPMAlignEditV2.LocalizeString("RkAddPolygonToolTip"), Resources.CogPolygon.ToBitmap(), SelectionMode.AddPolygon_Vertex0));
      stackStrip1.AddStackStripItem(new StackStripItemDescriptor(CogPMAlignEditV2.LocalizeString("RkAddCountour"), CogPMAlignEditV2.LocalizeString("RkAddCountourToolTip"), Resources.CogGeneralContour.ToBitmap(), SelectionMode.AddCountour_Vertex0));

      // The instruction texts are filled before the selection delegate is set and the default item
      // is selected, so a mode never starts without its text.
      InitializeCurrentModeInstructionTexts();

      // The tooltip setting is copied once here, and later changes to mShowToolTips do not reach
      // the strip by this line.
      stackStrip1.ShowToolTips = mShowToolTips;
      stackStrip1.SetSelectionChangeDelegate(new SelectionChangeDelegate(StackStripSelectionChangedHandler));
      stackStrip1.SelecDefaultToolStripItem();
    }

    /// <summary>
    /// When we have a mode, we print a text on the display like 'Select a shape'.
    /// We store these texts in here.
    /// </summary>
    private void InitializeCurrentModeInstructionTexts() {
      // Dictionary.Add throws on a duplicate key, so the table is cleared first to make calling
      // this again harmless.
      currentModeInstructions.Clear();
      currentModeInstructions.Add(SelectionMode.SelectShapes, CogPMAlignEditV2.LocalizeString("RkSelectionModeSelectShapes"));
      currentModeInstructions.Add(SelectionMode.AddLineSeg_StartPoint, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddLineSegStartPoint"));
      currentModeInstructions.Add(SelectionMode.AddLineSeg_EndPoint, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddLineSegEndPoint"));
      currentModeInstructions.Add(SelectionMode.AddEllipticalArc_StartPoint, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddEllipticalArcStartPoint"));
      currentModeInstructions.Add(SelectionMode.AddEllipticalArc_EndPoint, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddEllipticalArcEndPoint"));
      currentModeInstructions.Add(SelectionMode.AddEllipticalArc_BendPoint, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddEllipticalArcBendPoint"));
      currentModeInstructions.Add(SelectionMode.AddAffineRectangle_PoPoint, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddAffineRectanglePoPoint"));
      currentModeInstructions.Add(SelectionMode.AddAffineRectangle_PoppPoint, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddAffineRectanglePoppPoint"));
      currentModeInstructions.Add(SelectionMode.AddCircle_StartPoint, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddCircleStartPoint"));
      currentModeInstructions.Add(SelectionMode.AddCircle_EndPoint, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddCircleEndPoint"));
      currentModeInstructions.Add(SelectionMode.AddEllipse_PoPoint, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddEllipsePoPoint"));
      currentModeInstructions.Add(SelectionMode.AddEllipse_PoppPoint, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddEllipsePoppPoint"));
      currentModeInstructions.Add(SelectionMode.AddPolygon_Vertex0, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddPolygonVertex0"));
      currentModeInstructions.Add(SelectionMode.AddPolygon_Vertex1, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddPolygonVertex1"));
      currentModeInstructions.Add(SelectionMode.AddPolygon_VertexN, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddPolygonVertexN"));
      currentModeInstructions.Add(SelectionMode.AddCountour_Vertex0, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddCountourVertex0"));
      currentModeInstructions.Add(SelectionMode.AddCountour_Vertex1, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddCountourVertex1"));
      currentModeInstructions.Add(SelectionMode.AddCountour_VertexN, CogPMAlignEditV2.LocalizeString("RkSelectionModeAddCountourVertexN"));
      currentModeInstructions.Add(SelectionMode.ExtractShapes, CogPMAlignEditV2.LocalizeString("RkSelectionModeExtractShapes"));
      currentModeInstructions.Add(SelectionMode.PolarizeShapes, CogPMAlignEditV2.LocalizeString("RkSelectionModePolarizeShapes"));
      currentModeInstructions.Add(SelectionMode.FlipRotate, CogPMAlignEditV2.LocalizeString("RkSelectionModeFlipShapes"));
      currentModeInstructions.Add(SelectionMode.ComposeContour, CogPMAlignEditV2.LocalizeString("RkSelectionModeComposeContour"));
    }
    #endregion toolstrip and elememnt manager

    /// <summary>
    /// The icon-control on the stackstrip (left panel) has changed the current mode.
    /// This function will set the current mode and its handlers accordingly.
    /// </summary>
    /// <param name="desc"></param>
    public void StackStripSelectionChangedHandler(StackStripItemDescriptor desc) {
      // A null descriptor is ignored and the current mode and its handlers stay as they were.
      if(desc != null) {
        _currentMode = desc.Mode;
        UpdateCurrentModeHandler();
      }
    }
  }
}
