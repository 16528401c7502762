/*
 * Provides a control for editing an 8-bit grayscale copy of an image. The user draws one-pixel
 * lines or two-unit rectangle outlines with the mouse, or picks a grey level from the image with
 * an eyedropper, and can undo and redo strokes through a ring of at most five snapshots. Assigning
 * CurrentImage copies the image, keeps a second copy for Cancel, fits the zoom and resets the undo
 * history. Mouse down, move and up draw between successive pointer positions, and each finished
 * stroke that changed pixels is stored as a snapshot. Save copies the edited image over the kept
 * original and raises SaveImageEditClick, and every change of the dirty flag raises
 * ImageEditInProgressState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using System.Globalization;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display
{
    internal class SolmetorImageEditor : System.Windows.Forms.UserControl, UI.Behavior.ITabOrderProvider
    {
        #region Public Class Constant Objects
        /// <summary>
        /// Tool modes of the editor. The two drawing values are also kept in mCurrentDrawingMode so
        /// that the eyedropper can return to the last drawing tool.
        /// </summary>
        public enum SolmetorImageEditorMode
        {
            EyeDropper = 1,
            DrawThinLine = 2,
            DrawThickLine = 3,
            NormalCursor = 4
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised by SaveImageChanges with the newly saved buffer, after the dirty flag is cleared
        /// and before the Save and Cancel buttons are disabled.
        /// </summary>
        public event SolmetorSaveImageEventHandler SaveImageEditClick;
        protected virtual void OnSaveImageEditClick(SolmetorSaveImageEditClickEventArgs e)
        {
            if (SaveImageEditClick != null)
                this.SaveImageEditClick(this, e);
        }

        /// <summary>
        /// Raised by UpdateImageDirtyFlag only when the dirty state actually flips, carrying the
        /// new state and whether a cancel is in progress.
        /// </summary>
        public event SolmetorEditInProgressEventHandler ImageEditInProgressState;
        protected virtual void OnImageEditInProgressState(SolmetorEditInProgressEventArgs e)
        {
            if (ImageEditInProgressState != null)
                this.ImageEditInProgressState(this, e);
        }

        #endregion // Events

        #region InSightAction classes
        /// <summary>
        /// Each SolmetorAction property returns a readonly field and is bound to its toolbar button
        /// in the constructor; the matching Do method is the work the action performs.
        /// </summary>
        public SolmetorAction CancelChanges { get { return _CancelChanges; } }
        /// <summary>
        /// Asks for confirmation, then puts back the image that was last loaded or saved, dropping
        /// all strokes and undo history since then.
        /// </summary>
        private void DoCancelChanges()
        {
            SolmetorDialogResult actionDialog = SolmetorMessageBox.Show(Cognex.InSight.Controls.Display.Resources.InSightDisplay.ImageEditorCancelChangesPromptMessage, Cognex.InSight.Controls.Display.Resources.InSightDisplay.ImageEditorCancelChangesPromptCaption, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);
            if (actionDialog == SolmetorDialogResult.Yes)
            {
                // Must be set before CurrentImage is assigned, so that the setter keeps
                // mOriginalImage instead of replacing it, and so that the dirty-flag event reports
                // a cancel.
                mCancelInProgress = true;
                // Clearing the dirty flag first keeps the CurrentImage setter from asking whether
                // to save the changes that are being thrown away.
                this.UpdateImageDirtyFlag(false);

                // Restore back to the earlier loaded image
                this.CurrentImage = mOriginalImage;

                // Clear the display
                mLastMouseEventArgs = null;
                // Dropping the last mouse position and refreshing ends any stroke under way so
                // that it does not join the restored image.
                ctlSolmetorInSightDisplay.Refresh();
                mCancelInProgress = false;
            }
        }

        public SolmetorAction SaveChanges { get { return _SaveChanges; } }
        /// <summary>
        /// Clearing the last mouse position keeps a later mouse move from drawing a segment from a
        /// point that predates the save.
        /// </summary>
        internal void DoSaveChanges()
        {
            this.SaveImageChanges();

            // Clear the display
            mLastMouseEventArgs = null;
        }

        public SolmetorAction UndoChange { get { return _UndoChange; } }
        /// <summary>
        /// Steps back one snapshot in the ring. mCurrentUndoImageIndex names the snapshot to show,
        /// and the index moves back one slot with wraparound. Example: after one stroke the ring
        /// holds the original at 0 and the stroke at 1, the undo index is 0 and the next index is
        /// 2. Undo shows slot 0, depth becomes 1, the redo index becomes 2 - 1 = 1, and the undo
        /// index wraps to Count - 1 = 1.
        /// </summary>
        private void DoUndoChange()
        {
            SolmetorImage undoImage = this.GetImage(mCurrentUndoImageIndex);

            // Increment undo depth
            mCurrentUndoDepth++;

            // Update redo index
            int index = mCurrentUndoDepth;
            // When the next store index is less than the depth, the subtraction would go below
            // zero, so the ring size is added to wrap it.
            if (mNextImageStoreIndex >= index)
                mCurrentRedoImageIndex = mNextImageStoreIndex - index;
            else
                mCurrentRedoImageIndex = (mNextImageStoreIndex + mImages.Count) - index;

            // Update undo index
            mCurrentUndoImageIndex = ((mCurrentUndoImageIndex > 0) ? (mCurrentUndoImageIndex - 1) : (mImages.Count - 1));

            // Update toolbar
            this.UpdateUndoRedoToolbarButtons(false);
            // The shown image now differs from the saved one, so Save and Cancel are offered.
            this.UpdateSaveCancelToolbarButtons(true);

            // Update display
            this.UpdateDisplayedImage(undoImage);
        }

        public SolmetorAction RedoChange { get { return _RedoChange; } }
        /// <summary>
        /// Steps forward one snapshot, the reverse of DoUndoChange. Continuing the example, redo
        /// shows slot 1, depth returns to 0 and the undo index wraps forward from 1 to 0. The redo
        /// index is recomputed from the new depth.
        /// </summary>
        private void DoRedoChange()
        {
            SolmetorImage redoImage = this.GetImage(mCurrentRedoImageIndex);

            // Decrement undo depth
            mCurrentUndoDepth--;

            // Update redo index
            int depth = mCurrentUndoDepth;
            if (mNextImageStoreIndex >= depth)
                mCurrentRedoImageIndex = mNextImageStoreIndex - depth;
            else
                mCurrentRedoImageIndex = (mNextImageStoreIndex + mImages.Count) - depth;

            // Update undo index
            mCurrentUndoImageIndex = ((mCurrentUndoImageIndex < (mImages.Count - 1)) ? (mCurrentUndoImageIndex + 1) : (0));

            // Update toolbar
            this.UpdateUndoRedoToolbarButtons(false);
            // Redo also leaves an image that differs from the saved one, so Save and Cancel stay
            // available.
            this.UpdateSaveCancelToolbarButtons(true);

            // Update display
            this.UpdateDisplayedImage(redoImage);
        }

        public SolmetorAction EyeDropperSelection { get { return _EyeDropperSelection; } }
        /// <summary>
        /// The eyedropper takes effect on mouse up, where it copies the grey level under the
        /// pointer and then switches back to the last drawing tool.
        /// </summary>
        private void DoEyeDropperSelection()
        {
            mCurrentMode = SolmetorImageEditorMode.EyeDropper;
            ctlSolmetorInSightDisplay.Cursor = SolmetorInSightDisplayController.sCursorEyeDropper;
            this.UpdateModeToolbarButtons(mCurrentMode, true);
            mLastMouseEventArgs = null;
        }

        public SolmetorAction ThinPencil { get { return _ThinPencil; } }
        private void DoThinPencil()
        {
            // mCurrentDrawingMode is recorded here, and in DoPaintBrush, so that the eyedropper
            // knows which drawing tool to return to.
            mCurrentMode = SolmetorImageEditorMode.DrawThinLine;
            mCurrentDrawingMode = SolmetorImageEditorMode.DrawThinLine;
            ctlSolmetorInSightDisplay.Cursor = SolmetorInSightDisplayController.sCursorPencil;
            this.UpdateModeToolbarButtons(mCurrentMode, true);
            mLastMouseEventArgs = null;
        }

        public SolmetorAction PaintBrush { get { return _PaintBrush; } }
        private void DoPaintBrush()
        {
            mCurrentMode = SolmetorImageEditorMode.DrawThickLine;
            mCurrentDrawingMode = SolmetorImageEditorMode.DrawThickLine;
            ctlSolmetorInSightDisplay.Cursor = SolmetorInSightDisplayController.sCursorBrushCrosshairs;
            this.UpdateModeToolbarButtons(mCurrentMode, true);
            mLastMouseEventArgs = null;
        }

        public SolmetorAction ControlNormalCursor { get { return _ControlNormalCursor; } }
        private void DoControlNormalCursor()
        {
            mCurrentMode = SolmetorImageEditorMode.NormalCursor;
            // A null cursor on the display control means no tool cursor. The mouse handlers have
            // no case for this mode, so nothing is drawn.
            ctlSolmetorInSightDisplay.Cursor = null;
            this.UpdateModeToolbarButtons(mCurrentMode, true);
            mLastMouseEventArgs = null;
        }
        #endregion // InSightActions

        #region Constructors and Destructors
        /// <summary>
        /// Builds the controls, collects the actions, binds the zoom actions of the inner display
        /// and the editor's own actions to the toolbar buttons, and starts with the thin pencil in
        /// binary black or white drawing.
        /// </summary>
        public SolmetorImageEditor()
        {
            // InitializeComponent must run first, because the lines below use the toolbar
            // elements, the display and the option controls that it creates.
            InitializeComponent();

            // Initialize Shortcut keys
            mShortcutKeys = SolmetorAction.InitializeActionFields(this);

            // Display toolbar with its settings
            this.commandBarStripElement1.Grip.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.commandBarStripElement1.OverflowButton.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

            // The display's zoom actions drive the editor's zoom buttons. ZoomImageToFit is cast
            // to SolmetorAction before binding, unlike the other three.
            ctlSolmetorInSightDisplay.Edit.ZoomImage1To1.Bind(new UIAction(this.tbbZoom1To1));
            ctlSolmetorInSightDisplay.Edit.ZoomImageIn.Bind(new UIAction(this.tbbZoomIn));
            ctlSolmetorInSightDisplay.Edit.ZoomImageOut.Bind(new UIAction(this.tbbZoomOut));
            ((SolmetorAction)ctlSolmetorInSightDisplay.Edit.ZoomImageToFit).Bind(new UIAction(this.tbbZoomToFit));
            CancelChanges.Bind(new UIAction(this.tbbCancel));
            SaveChanges.Bind(new UIAction(this.tbbSave));
            UndoChange.Bind(new UIAction(this.tbbUndo));
            RedoChange.Bind(new UIAction(this.tbbRedo));
            EyeDropperSelection.Bind(new UIAction(this.tbbEyeDropper));
            ThinPencil.Bind(new UIAction(this.tbbThinPencil));
            PaintBrush.Bind(new UIAction(this.tbbPaintBrush));
            ControlNormalCursor.Bind(new UIAction(this.tbbPointer));

            // The display's status text carries the grey level under the pointer. Subscribing
            // here, and applying the current text once on the next line, keeps
            // mCurrentStatusGreyLevel up to date for the eyedropper.
            ctlSolmetorInSightDisplay.StatusInformationChanged += new EventHandler(StatusInformationChanged);
            this.OnStatusInformationChanged(ctlSolmetorInSightDisplay.StatusInformation, ctlSolmetorInSightDisplay.StatusInformationState);

            // Set current mode to drawing mode
            mCurrentMode = SolmetorImageEditorMode.DrawThinLine;
            ctlSolmetorInSightDisplay.Cursor = SolmetorInSightDisplayController.sCursorPencil;

            // Set drawing mode to Binary only and update related controls accordingly
            AllowBinaryDrawingOnly = true;
            picBlackWhiteOnly.Visible = false;
            // AllowBinaryDrawingOnly was just set to true, so this branch rounds the level to
            // black or white. The default 128 is above 127 and becomes 255.
            if (mAllowBinaryDrawingOnly == true)
            {
                mSelectedGreyLevel = ((mSelectedGreyLevel <= 127) ? 0 : 255);
                trackBarGreyLevel.Value = mSelectedGreyLevel;
                trackBarGreyLevel.Visible = false;
            }
            else
            {
                trackBarGreyLevel.Value = mSelectedGreyLevel;
                trackBarGreyLevel.Visible = true;
            }
            // Checking the black option lets optDrawBlack_CheckedChanged select grey level 0, so
            // drawing starts in black.
            optDrawBlack.Checked = true;
        }


        /// <summary>
        /// Runs once, guarded by the disposed flag. On an explicit dispose it detaches every
        /// handler wired in InitializeComponent and the constructor, disposes the collected actions
        /// and the designer components, then lets the base class dispose. When called from the
        /// finalizer, only the base class runs.
        /// </summary>
        protected override void
        Dispose(bool disposing)
        {
            if (this.disposed == false)
            {
                if (disposing)
                {
                    this.trackBarGreyLevel.Scroll -= new EventHandler(this.trackBarGreyLevel_Scroll);
                    this.ctlSolmetorInSightDisplay.MouseDown -= new MouseEventHandler(this.ctlSolmetorInSightDisplay_MouseDown);
                    this.ctlSolmetorInSightDisplay.MouseMove -= new MouseEventHandler(this.ctlSolmetorInSightDisplay_MouseMove);
                    this.ctlSolmetorInSightDisplay.MouseUp -= new MouseEventHandler(this.ctlSolmetorInSightDisplay_MouseUp);
                    this.optDrawBlack.CheckedChanged -= new System.EventHandler(this.optDrawBlack_CheckedChanged);
                    this.optDrawWhite.CheckedChanged -= new System.EventHandler(this.optDrawWhite_CheckedChanged);
                    this.ctlSolmetorInSightDisplay.StatusInformationChanged -= new EventHandler(this.StatusInformationChanged);

                    // Each SolmetorAction that InitializeActionFields collected is disposed here.
                    // Entries that are not SolmetorAction are skipped.
                    foreach (DictionaryEntry entry in mShortcutKeys)
                    {
                        SolmetorAction action = entry.Value as SolmetorAction;
                        if (action != null)
                            action.Dispose();
                    }
                    // The table is emptied and released after its actions are disposed, so no
                    // disposed action can be reached through it again.
                    mShortcutKeys.Clear();
                    mShortcutKeys = null;

                    if (components != null)
                        components.Dispose();
                }

                base.Dispose(disposing);
                this.disposed = true;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Runs only if Dispose was never called, because a completed Dispose suppresses
        /// finalization.
        /// </summary>
        ~SolmetorImageEditor()
        {
            // Do not re-create dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        #endregion // Constructors and Destructors

        #region Private Methods
        private void StatusInformationChanged(object subject, EventArgs e)
        {
            this.OnStatusInformationChanged(ctlSolmetorInSightDisplay.StatusInformation, ctlSolmetorInSightDisplay.StatusInformationState);
        }

        /// <summary>
        /// Shows the status text and, when the text contains '=' after its first character, parses
        /// everything after the first '=' as an invariant-culture integer into
        /// mCurrentStatusGreyLevel. Example: for a text whose first '=' is followed only by 200,
        /// the level becomes 200. Text after the '=' that is not an integer makes int.Parse throw.
        /// </summary>
        private void OnStatusInformationChanged(string statusInformation, SolmetorStatusInformationState state)
        {
            Color color = Color.Black;
            if (state == SolmetorStatusInformationState.Warning || state == SolmetorStatusInformationState.Error)
                color = Color.Red;
            sbXYPixelValue.Text = statusInformation;
            // IndexOf greater than zero skips empty text, text without '=', and text that starts
            // with '='.
            if (statusInformation != null && statusInformation.Length > 0 && statusInformation.IndexOf("=") > 0)
            {
                string strGreyLevel = statusInformation.Substring(statusInformation.IndexOf("=") + 1);
                mCurrentStatusGreyLevel = int.Parse(strGreyLevel, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Save and Cancel are always enabled or disabled together.
        /// </summary>
        private void UpdateSaveCancelToolbarButtons(bool enable)
        {
            SolmetorAction.SetEnabled(CancelChanges, enable);
            SolmetorAction.SetEnabled(SaveChanges, enable);
        }

        /// <summary>
        /// With initUndoRedo true both buttons are disabled. Otherwise redo needs at least one
        /// undone step, and undo needs an older snapshot beyond the current depth. Example: with 3
        /// snapshots, depth 1 allows undo (3 &gt; 2), and depth 2 does not (3 &gt; 3 is false).
        /// </summary>
        private void UpdateUndoRedoToolbarButtons(bool initUndoRedo)
        {
            bool enableUndo = false;
            bool enableRedo = false;

            if (initUndoRedo != true)
            {
                if (mCurrentUndoDepth == 0)
                    enableRedo = false;
                else
                    enableRedo = true;

                if ((mImages.Count > 1) && (mImages.Count > (mCurrentUndoDepth + 1)))
                    enableUndo = true;
                else
                    enableUndo = false;
            }
            SolmetorAction.SetEnabled(UndoChange, enableUndo);
            SolmetorAction.SetEnabled(RedoChange, enableRedo);
        }

        /// <summary>
        /// Enables or disables all four tool buttons together, then checks only the toggle that
        /// matches the given mode.
        /// </summary>
        private void UpdateModeToolbarButtons(SolmetorImageEditorMode currentMode, bool enable)
        {
            SolmetorAction.SetEnabled(EyeDropperSelection, enable);
            SolmetorAction.SetEnabled(ThinPencil, enable);
            SolmetorAction.SetEnabled(PaintBrush, enable);
            SolmetorAction.SetEnabled(ControlNormalCursor, enable);
            switch (currentMode)
            {
                case SolmetorImageEditorMode.EyeDropper:
                    tbbEyeDropper.SetIsChecked(true);
                    tbbThinPencil.SetIsChecked(false);
                    tbbPaintBrush.SetIsChecked(false);
                    tbbPointer.SetIsChecked(false);
                    break;
                case SolmetorImageEditorMode.DrawThinLine:
                    tbbThinPencil.SetIsChecked(true);
                    tbbEyeDropper.SetIsChecked(false);
                    tbbPaintBrush.SetIsChecked(false);
                    tbbPointer.SetIsChecked(false);
                    break;
                case SolmetorImageEditorMode.DrawThickLine:
                    tbbPaintBrush.SetIsChecked(true);
                    tbbEyeDropper.SetIsChecked(false);
                    tbbThinPencil.SetIsChecked(false);
                    tbbPointer.SetIsChecked(false);
                    break;
                case SolmetorImageEditorMode.NormalCursor:
                    tbbPointer.SetIsChecked(true);
                    tbbEyeDropper.SetIsChecked(false);
                    tbbThinPencil.SetIsChecked(false);
                    tbbPaintBrush.SetIsChecked(false);
                    break;
            }
        }
        #endregion // Private Methods

        #region Public Properties
        /// <summary>
        /// Setting this prompts to save unsaved edits unless OverrideSaveChangesPrompt is set, then
        /// loads a grayscale copy of the new image and resets the dirty flag, the zoom, the toolbar
        /// and the undo history. Null clears the display and disables the tools.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorImage CurrentImage
        {
            get
            {
                return mImage;
            }
            set
            {
                // First check if current operation has unsaved changes
                // Before updating to new image, prompt the user to save changes if necessary
                if (mImageDirty == true && mOverrideSaveChangesPrompt != true)
                {
                    SolmetorDialogResult actionDialog = SolmetorMessageBox.Show(Cognex.InSight.Controls.Display.Resources.InSightDisplay.EditedImageSavePromptMessage, Cognex.InSight.Controls.Display.Resources.InSightDisplay.EditedImageSavePromptCaption, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);
                    if (actionDialog == SolmetorDialogResult.Yes)
                        this.SaveImageChanges();
                }
                // The dirty flag is cleared whatever the answer to the prompt, so a No discards
                // the edits.
                UpdateImageDirtyFlag(false);
                SolmetorImage solmetorImage = value;
                if (solmetorImage != null)
                {
                    ISolmetorImageBuffer imageBuffer = solmetorImage.Buffer;

                    // The editor works on its own 8bpp grayscale copy. Drawing changes
                    // mImageBuffer and never the buffer of the assigned image.
                    mImageBuffer = SolmetorImageBuffer.Copy(imageBuffer, SolmetorPixelFormat.Format8bppGrayscale);
                    mImage = new SolmetorImage(mImageBuffer);

                    // When user hits cancel We shoud not call Buffer.Copy method.
                    // Always point to the original image which was passed.
                    if (mCancelInProgress != true)
                    {
                        // Save the original image also, so that we can undo changes
                        mOriginalImageBuffer = SolmetorImageBuffer.Copy(mImageBuffer, SolmetorPixelFormat.Format8bppGrayscale);
                        // mOriginalImage is the restore point for Cancel and the first snapshot
                        // placed in the undo ring.
                        mOriginalImage = new SolmetorImage(mOriginalImageBuffer);
                    }
                    // The display shows images through a result set, so the edited image is
                    // wrapped in one with every other part left empty.
                    mResults = new SolmetorResultSet(0, null, mImage, null, null, null, null, null, null, null, null, SolmetorStatusLevel.None); ;

                    // Fancy fit
                    double scale1 = (double)this.ctlSolmetorInSightDisplay.Width / (double)mImage.Width;
                    // The zoom is the smaller of the width and height ratios, so the whole image
                    // fits. Example: a display 800 wide and 300 high with a 640 by 480 image gives
                    // 1.25 and 0.625, so 0.625 is applied.
                    double scale2 = (double)this.ctlSolmetorInSightDisplay.Height / (double)mImage.Height;
                    double appliedScale = scale2;
                    if (scale1 < scale2)
                        appliedScale = scale1;

                    // Finished
                    this.ctlSolmetorInSightDisplay.ResultsInternal = mResults;
                    this.ctlSolmetorInSightDisplay.ImageScale = appliedScale;

                    // The tool buttons are enabled only when the image is not read-only. Save and
                    // Cancel stay off until a stroke or an undo.
                    UpdateModeToolbarButtons(mCurrentMode, (mImageIsReadOnly == true) ? false : true);
                    UpdateSaveCancelToolbarButtons(false);
                    // Resetting the undo history also stores the current mOriginalImageBuffer as
                    // the first snapshot.
                    InitializeUndoRedoParams();
                }
                else // No image
                {
                    mImage = null;
                    mImageBuffer = null;
                    mResults = new SolmetorResultSet(0, null, null, null, null, null, null, null, null, null, null, SolmetorStatusLevel.None);
                    this.ctlSolmetorInSightDisplay.ResultsInternal = mResults;
                    UpdateModeToolbarButtons(mCurrentMode, false);
                    UpdateSaveCancelToolbarButtons(false);
                    InitializeUndoRedoParams();
                }
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorOcvFontTrainer.Character CurrentOcvSpecificCharacterObject
        {
            get { return mCurrentOcvSpecificCharacterObject; }
            set { mCurrentOcvSpecificCharacterObject = value; }
        }

        /// <summary>
        /// Setting true disables Save, Cancel, Undo, Redo and every tool button, and forces the
        /// pointer mode. Setting false changes nothing at once; the tool buttons are enabled again
        /// at the next assignment to CurrentImage.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ImageIsReadOnly
        {
            get
            {
                return mImageIsReadOnly;
            }
            set
            {
                mImageIsReadOnly = value;
                if (mImageIsReadOnly == true)
                {
                    UpdateSaveCancelToolbarButtons(false);
                    UpdateUndoRedoToolbarButtons(true);
                    mCurrentMode = SolmetorImageEditorMode.NormalCursor;
                    ctlSolmetorInSightDisplay.Cursor = null;
                    UpdateModeToolbarButtons(mCurrentMode, false);
                }
            }
        }

        /// <summary>
        /// In binary mode the gradient and track bar are hidden, and black and white options are
        /// shown instead. Otherwise the track bar picks any level from 0 to 255 in steps of 1 or
        /// 10.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool AllowBinaryDrawingOnly
        {
            get
            {
                return mAllowBinaryDrawingOnly;
            }
            set
            {
                mAllowBinaryDrawingOnly = value;
                if (mAllowBinaryDrawingOnly == true)
                {
                    this.picGradient.Visible = false;
                    this.trackBarGreyLevel.Visible = false;
                    // Steps of 255 let the track bar move only between its two ends, matching the
                    // black or white rounding in trackBarGreyLevel_Scroll.
                    trackBarGreyLevel.TickFrequency = 255;
                    trackBarGreyLevel.LargeChange = 255;
                    trackBarGreyLevel.SmallChange = 255;
                    this.optDrawBlack.Visible = true;
                    this.optDrawWhite.Visible = true;
                }
                else
                {
                    this.picGradient.Visible = true;
                    this.trackBarGreyLevel.Visible = true;
                    trackBarGreyLevel.TickFrequency = 16;
                    trackBarGreyLevel.LargeChange = 10;
                    trackBarGreyLevel.SmallChange = 1;
                    this.optDrawBlack.Visible = false;
                    this.optDrawWhite.Visible = false;
                }
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ImageDirty
        {
            get { return mImageDirty; }
        }

        /// <summary>
        /// When true, assigning CurrentImage drops unsaved edits without asking.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool OverrideSaveChangesPrompt
        {
            get { return mOverrideSaveChangesPrompt; }
            set { mOverrideSaveChangesPrompt = value; }
        }
        #endregion // Public Properties

        #region Private Methods
        /// <summary>
        /// Makes the current edited image the new restore point for Cancel, tells listeners, and
        /// disables Save and Cancel. The undo history is kept.
        /// </summary>
        private void SaveImageChanges()
        {
            this.UpdateImageDirtyFlag(false);

            // Copy the current image to the original image
            mOriginalImageBuffer = SolmetorImageBuffer.Copy(mImage.Buffer, SolmetorPixelFormat.Format8bppGrayscale);
            mOriginalImage = new SolmetorImage(mOriginalImageBuffer);

            // Notify completion of Save image editing to the parent controls
            SolmetorSaveImageEditClickEventArgs e = new SolmetorSaveImageEditClickEventArgs(mOriginalImageBuffer);
            OnSaveImageEditClick(e);

            // Update toolbar
            UpdateSaveCancelToolbarButtons(false);
        }

        /// <summary>
        /// Works on a fresh copy of the snapshot's buffer, so later strokes drawn into mImage do
        /// not reach the stored snapshot.
        /// </summary>
        private void UpdateDisplayedImage(SolmetorImage image)
        {
            ISolmetorImageBuffer newImageBuffer = SolmetorImageBuffer.Copy(image.Buffer, SolmetorPixelFormat.Format8bppGrayscale);
            mImage = new SolmetorImage(newImageBuffer);
            mResults = new SolmetorResultSet(0, null, mImage, null, null, null, null, null, null, null, null, SolmetorStatusLevel.None);
            this.ctlSolmetorInSightDisplay.ResultsInternal = mResults;
        }

        private SolmetorImage GetImage(int i)
        {
            return (SolmetorImage)mImages[i];
        }

        /// <summary>
        /// Empties the ring and resets every index and the depth to 0, then stores the original as
        /// slot 0 without changing the display. Undo and Redo end up disabled.
        /// </summary>
        private void InitializeUndoRedoParams()
        {
            mImages.Clear();
            mCurrentUndoDepth = 0;
            mCurrentUndoImageIndex = 0;
            mCurrentRedoImageIndex = 0;
            mNextImageStoreIndex = 0;
            this.StoreImageForUndo(mOriginalImageBuffer, true);
            UpdateUndoRedoToolbarButtons(true);
        }

        /// <summary>
        /// Adds a snapshot at mNextImageStoreIndex and advances that index modulo the ring capacity
        /// of five. When initInProgress is false, it also records the previous slot as the undo
        /// target and displays a copy of the snapshot.
        /// </summary>
        private void StoreImageForUndo(ISolmetorImageBuffer imageBuffer, bool initInProgress)
        {
            if (imageBuffer != null)
            {
                // Check if we're in middle of an undo sequence
                if (mCurrentUndoDepth > 0)
                {
                    // Remove all undo images after the present redo image we're going to save
                    // After this, no redo is possible
                    while (mCurrentUndoDepth > 0)
                    {
                        // Example: with 2 snapshots, depth 1 and next index 2, the loop moves next
                        // to 1 and removes slot 1, the undone stroke, leaving depth 0.
                        mNextImageStoreIndex = ((mNextImageStoreIndex > 0) ? (mNextImageStoreIndex - 1) : (mImages.Count - 1));
                        mImages.RemoveAt(mNextImageStoreIndex);
                        mCurrentUndoDepth--;
                    }
                }

                // Important! If we are at maximum undo images, remove next image
                if (mImages.Count >= mImages.Capacity)
                    mImages.RemoveAt(mNextImageStoreIndex);

                SolmetorImage image = new SolmetorImage(imageBuffer);
                mImages.Insert(mNextImageStoreIndex, image);

                // During initialisation the undo index stays at 0, since there is no earlier
                // snapshot to go back to.
                if (!initInProgress)
                    mCurrentUndoImageIndex = ((mNextImageStoreIndex > 0) ? (mNextImageStoreIndex - 1) : (mImages.Count - 1));
                mCurrentRedoImageIndex = 0;

                // Update the next store index
                mNextImageStoreIndex = ((mNextImageStoreIndex + 1) % mImages.Capacity);

                if (!initInProgress)
                    this.UpdateDisplayedImage(image);
            }
        }

        /// <summary>
        /// Draws a one-pixel segment between two client points, converted to image rows and
        /// columns, or sets a single pixel when the points are equal. Returns false and changes
        /// nothing if either point falls outside the image.
        /// </summary>
        private bool DrawThinLine(int x1, int y1, int x2, int y2)
        {
            bool modified = false;
            if (!PointIsOutsideImage(x1, y1) && !PointIsOutsideImage(x2, y2))
            {
                modified = true;
                PointF pt1 = new PointF((float)x1, (float)y1);
                PointF pt2 = new PointF((float)x2, (float)y2);
                // The mouse positions are in display coordinates, which depend on zoom and scroll,
                // so each one is mapped to image coordinates before drawing.
                SolmetorImageLocation sensorPointer1 = ctlSolmetorInSightDisplay.Controller.ClientToSensor(pt1);
                SolmetorImageLocation sensorPointer2 = ctlSolmetorInSightDisplay.Controller.ClientToSensor(pt2);

                if ((x1 != x2) || (y1 != y2))
                {
                    // The colour has equal red, green and blue components set to the selected
                    // level, which suits the grayscale buffer.
                    mImage.Buffer.DrawLine(Color.FromArgb(mSelectedGreyLevel, mSelectedGreyLevel, mSelectedGreyLevel), Convert.ToInt32(sensorPointer1.Column), Convert.ToInt32(sensorPointer1.Row), Convert.ToInt32(sensorPointer2.Column), Convert.ToInt32(sensorPointer2.Row), 1, SolmetorDashStyles.Solid);
                }
                else
                {
                    mImage.Buffer.SetPixel(Convert.ToInt32(sensorPointer1.Column), Convert.ToInt32(sensorPointer1.Row), Color.FromArgb(mSelectedGreyLevel, mSelectedGreyLevel, mSelectedGreyLevel));
                }

                // The dirty flag is set for each segment drawn, but the event fires only on the
                // first change.
                this.UpdateImageDirtyFlag(true);
                ctlSolmetorInSightDisplay.Refresh();
            }
            return modified;
        }

        private void UpdateImageDirtyFlag(bool dirty)
        {
            if (mImageDirty != dirty)
            {
                // Notify editor status change
                SolmetorEditInProgressEventArgs e = new SolmetorEditInProgressEventArgs(dirty, mCancelInProgress);
                OnImageEditInProgressState(e);
            }

            mImageDirty = dirty;
        }

        /// <summary>
        /// Draws the outline of the rectangle spanned by the two points, passing 2 as the width
        /// argument, rather than a line. Example: image points (10, 20) and (13, 18) give x 10, y
        /// 18, width 4 and height 3, because the +1 makes both corner pixels inclusive.
        /// </summary>
        private bool DrawThickLine(int x1, int y1, int x2, int y2)
        {
            bool modified = false;
            if (!PointIsOutsideImage(x1, y1) && !PointIsOutsideImage(x2, y2))
            {
                modified = true;
                PointF pt1 = new PointF((float)x1, (float)y1);
                PointF pt2 = new PointF((float)x2, (float)y2);
                SolmetorImageLocation sensorPointer1 = ctlSolmetorInSightDisplay.Controller.ClientToSensor(pt1);
                SolmetorImageLocation sensorPointer2 = ctlSolmetorInSightDisplay.Controller.ClientToSensor(pt2);

                int minx = Convert.ToInt32(Math.Min(sensorPointer1.Column, sensorPointer2.Column));
                int miny = Convert.ToInt32(Math.Min(sensorPointer1.Row, sensorPointer2.Row));
                int width = Convert.ToInt32(Math.Abs(sensorPointer1.Column - sensorPointer2.Column)) + 1;
                int height = Convert.ToInt32(Math.Abs(sensorPointer1.Row - sensorPointer2.Row)) + 1;

                Rectangle rectangle = new Rectangle(minx, miny, width, height);
                mImage.Buffer.DrawRectangle(Color.FromArgb(mSelectedGreyLevel, mSelectedGreyLevel, mSelectedGreyLevel), rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, 2, SolmetorDashStyles.Solid);

                this.UpdateImageDirtyFlag(true);
                ctlSolmetorInSightDisplay.Refresh();
            }
            return modified;
        }

        /// <summary>
        /// Maps a client point to image coordinates and tests it against the image bounds: the
        /// lower bounds are StartRow and StartColumn, and the upper bounds Height and Width are
        /// exclusive.
        /// </summary>
        private bool PointIsOutsideImage(int x, int y)
        {
            bool outside = false;
            PointF client = new PointF((float)x, (float)y);
            SolmetorImageLocation sensor = ctlSolmetorInSightDisplay.Controller.ClientToSensor(client);

            if (sensor.Row < mImage.StartRow || sensor.Row >= mImage.Height ||
                    sensor.Column < mImage.StartColumn || sensor.Column >= mImage.Width)
            {
                outside = true;
            }

            return outside;
        }
        #endregion // Private Methods

        #region Event Handlers                
        /// <summary>
        /// Ring of undo snapshots. Its initial capacity of 5 is also the modulus used by
        /// StoreImageForUndo, and StoreImageForUndo removes a slot before inserting once the count
        /// reaches that capacity.
        /// </summary>
        private readonly ArrayList mImages = new ArrayList(5);
        private SolmetorResultSet mResults;
        private SolmetorImage mImage;
        private SolmetorImage mOriginalImage;
        /// <summary>
        /// The grey level used for drawing, from 0 to 255, set by the track bar, the black and
        /// white options or the eyedropper.
        /// </summary>
        private int mSelectedGreyLevel = 128; // Default to Gray-50%
        /// <summary>
        /// The last grey level parsed from the display's status text. Only the eyedropper reads it.
        /// </summary>
        private int mCurrentStatusGreyLevel = 128; // Default to Gray-50%
        private SolmetorImageEditorMode mCurrentMode = SolmetorImageEditorMode.DrawThinLine;
        /// <summary>
        /// The last drawing tool chosen, which the eyedropper returns to.
        /// </summary>
        private SolmetorImageEditorMode mCurrentDrawingMode = SolmetorImageEditorMode.DrawThinLine;
        private bool mAllowBinaryDrawingOnly = true;
        private bool mImageIsReadOnly = true; // Use this flag to enable / disable all edit functionality
        private ISolmetorImageBuffer mImageBuffer;
        private ISolmetorImageBuffer mOriginalImageBuffer;
        private bool mCancelInProgress = false; // Use this flag to disable certain validations during image cancel
        private bool mImageDirty = false;
        private bool mOverrideSaveChangesPrompt = false;
        private const Int32 maxUndoDepth = 4;
        /// <summary>
        /// Number of steps currently undone. It is 0 when the newest snapshot is shown.
        /// </summary>
        private Int32 mCurrentUndoDepth = 0;
        private Int32 mCurrentUndoImageIndex = 0;
        private Int32 mCurrentRedoImageIndex = 0;
        /// <summary>
        /// Slot in mImages where the next snapshot goes. It wraps modulo the ring capacity.
        /// </summary>
        private Int32 mNextImageStoreIndex = 0;
        /// <summary>
        /// True from a mouse down on a loaded image until the next mouse up. Segments are drawn
        /// only while it is true.
        /// </summary>
        private bool mDrawInProgress = false;
        /// <summary>
        /// Records whether any mouse move of the current stroke drew something, so that mouse up
        /// stores a snapshot even if its own final segment drew nothing.
        /// </summary>
        private bool mDrawHasModifiedImage = false;
        private SolmetorOcvFontTrainer.Character mCurrentOcvSpecificCharacterObject;
        /// <summary>
        /// The previous pointer position of the stroke. Each segment runs from here to the new
        /// position. Null means there is no point to connect from.
        /// </summary>
        private System.Windows.Forms.MouseEventArgs mLastMouseEventArgs = null;
        private Hashtable mShortcutKeys = null;

        readonly SolmetorAction _CancelChanges;
        readonly SolmetorAction _SaveChanges;
        readonly SolmetorAction _UndoChange;
        readonly SolmetorAction _RedoChange;
        readonly SolmetorAction _EyeDropperSelection;
        readonly SolmetorAction _ThinPencil;
        readonly SolmetorAction _PaintBrush;
        readonly SolmetorAction _ControlNormalCursor;

        private bool disposed = false;

        // Trackbar scroll event..
        private void trackBarGreyLevel_Scroll(object sender, System.EventArgs e)
        {
            // In binary mode the track bar value is rounded: 127 or less gives black 0, and
            // anything higher gives white 255.
            if (mAllowBinaryDrawingOnly == true)
            {
                mSelectedGreyLevel = (trackBarGreyLevel.Value <= 127) ? 0 : 255;
            }
            else
            {
                mSelectedGreyLevel = trackBarGreyLevel.Value;
            }
        }

        // Form mouse down event..
        private void ctlSolmetorInSightDisplay_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A press starts a stroke only when an image is loaded. It records the start point and
            // clears the per-stroke modified flag.
            if (mImage != null)
            {
                mDrawInProgress = true;
                mDrawHasModifiedImage = false;
                mLastMouseEventArgs = e;
            }
        }

        // Form mouse move event..
        private void ctlSolmetorInSightDisplay_MouseMove(object sender, MouseEventArgs e)
        {
            if (mImage != null)
            {
                // Only the drawing modes draw on move. The pointer and eyedropper modes just track
                // the position.
                switch (mCurrentMode)
                {
                    case SolmetorImageEditorMode.DrawThinLine:
                        if ((mLastMouseEventArgs != null) && (mDrawInProgress == true))
                        {
                            bool changed = this.DrawThinLine(mLastMouseEventArgs.X, mLastMouseEventArgs.Y, e.X, e.Y);
                            if (changed == true)
                                mDrawHasModifiedImage = true;
                        }
                        break;
                    case SolmetorImageEditorMode.DrawThickLine:
                        if ((mLastMouseEventArgs != null) && (mDrawInProgress == true))
                        {
                            bool changed = this.DrawThickLine(mLastMouseEventArgs.X, mLastMouseEventArgs.Y, e.X, e.Y);
                            if (changed == true)
                                mDrawHasModifiedImage = true;
                        }
                        break;
                    case SolmetorImageEditorMode.EyeDropper:
                        break;
                }
                // The position is remembered on every move, even with no button down, but drawing
                // stays gated by mDrawInProgress.
                mLastMouseEventArgs = e;
            }
        }

        // Form mouse up event..
        private void ctlSolmetorInSightDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            if (mImage != null)
            {
                switch (mCurrentMode)
                {
                    case SolmetorImageEditorMode.EyeDropper:
                        // The eyedropper ignores releases outside the image. Inside, it takes the
                        // level last reported in the status text, rounding to 0 or 255 in binary
                        // mode and checking the matching option.
                        if (!this.PointIsOutsideImage(e.X, e.Y))
                        {
                            if (mAllowBinaryDrawingOnly == true)
                            {
                                mSelectedGreyLevel = (mCurrentStatusGreyLevel <= 127) ? 0 : 255;
                                if (mSelectedGreyLevel == 0)
                                    optDrawBlack.Checked = true;
                                else
                                    optDrawWhite.Checked = true;
                            }
                            else
                            {
                                mSelectedGreyLevel = mCurrentStatusGreyLevel;
                            }

                            // Setting Value from code does not raise the Scroll event, so
                            // mSelectedGreyLevel was assigned directly above.
                            trackBarGreyLevel.Value = mSelectedGreyLevel;
                            if (mCurrentDrawingMode == SolmetorImageEditorMode.DrawThickLine)
                                this.DoPaintBrush();
                            else
                                this.DoThinPencil();
                        }
                        break;
                    // Release draws the last segment. If this segment or any earlier one in the
                    // stroke changed pixels, a copy of the edited buffer becomes a new undo
                    // snapshot, and Undo, Save and Cancel are updated.
                    case SolmetorImageEditorMode.DrawThinLine:
                        if ((mLastMouseEventArgs != null) && (mDrawInProgress == true))
                        {
                            bool changed = this.DrawThinLine(mLastMouseEventArgs.X, mLastMouseEventArgs.Y, e.X, e.Y);
                            if ((changed == true) || (mDrawHasModifiedImage == true))
                            {
                                ISolmetorImageBuffer bufferCopy = SolmetorImageBuffer.Copy(mImage.Buffer, SolmetorPixelFormat.Format8bppGrayscale);
                                this.StoreImageForUndo(bufferCopy, false);
                                UpdateUndoRedoToolbarButtons(false);
                                UpdateSaveCancelToolbarButtons(true);
                            }
                        }
                        break;
                    case SolmetorImageEditorMode.DrawThickLine:
                        if ((mLastMouseEventArgs != null) && (mDrawInProgress == true))
                        {
                            bool changed = this.DrawThickLine(mLastMouseEventArgs.X, mLastMouseEventArgs.Y, e.X, e.Y);
                            if ((changed == true) || (mDrawHasModifiedImage == true))
                            {
                                ISolmetorImageBuffer bufferCopy = SolmetorImageBuffer.Copy(mImage.Buffer, SolmetorPixelFormat.Format8bppGrayscale);
                                this.StoreImageForUndo(bufferCopy, false);
                                UpdateUndoRedoToolbarButtons(false);
                                UpdateSaveCancelToolbarButtons(true);
                            }
                        }
                        break;
                }
            }
            // The stroke ends on every release, including when no image is loaded.
            mDrawInProgress = false;
            mLastMouseEventArgs = null;
        }

        /// <summary>
        /// True selects black 0 and false selects white 255.
        /// </summary>
        private void SetBinaryGreyLevel(bool useBlack)
        {
            mSelectedGreyLevel = ((useBlack == true) ? 0 : 255);
        }
        #endregion

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorImageEditor));
            this.trackBarGreyLevel = new System.Windows.Forms.TrackBar();
            this.ctlSolmetorInSightDisplay = new SolmetorInSightDisplay();
            this.tbImageEditor = new Cognex.InSight.Controls.UI.CommandBar();
            this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.tbbSave = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.tbbUndo = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbRedo = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.tbbPointer = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.tbbEyeDropper = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.tbbThinPencil = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.tbbPaintBrush = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.commandBarSeparator3 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.tbbZoomIn = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbZoomOut = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbZoom1To1 = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbZoomToFit = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.commandBarSeparator4 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.tbbCancel = new Telerik.WinControls.UI.CommandBarButton();
            this.sbXYPixelValue = new System.Windows.Forms.StatusBar();
            this.mToolbarButtonImageList = new Cognex.Explorer.ExplorerImageList(this.components);
            this.picGradient = new System.Windows.Forms.PictureBox();
            this.picBlackWhiteOnly = new System.Windows.Forms.PictureBox();
            this.optDrawBlack = new Cognex.InSight.Controls.UI.RadioButton();
            this.optDrawWhite = new Cognex.InSight.Controls.UI.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGreyLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbImageEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGradient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBlackWhiteOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optDrawBlack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optDrawWhite)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // trackBarGreyLevel
            // 
            resources.ApplyResources(this.trackBarGreyLevel, "trackBarGreyLevel");
            this.trackBarGreyLevel.LargeChange = 10;
            this.trackBarGreyLevel.Maximum = 255;
            this.trackBarGreyLevel.Name = "trackBarGreyLevel";
            this.trackBarGreyLevel.TickFrequency = 16;
            this.trackBarGreyLevel.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarGreyLevel.Scroll += new System.EventHandler(this.trackBarGreyLevel_Scroll);
            // 
            // ctlSolmetorInSightDisplay
            // 
            this.ctlSolmetorInSightDisplay.DefaultTextScaleMode = SolmetorInSightDisplay.TextScaleModeType.Proportional;
            this.ctlSolmetorInSightDisplay.DialogIcon = null;
            resources.ApplyResources(this.ctlSolmetorInSightDisplay, "ctlSolmetorInSightDisplay");
            this.ctlSolmetorInSightDisplay.Name = "ctlSolmetorInSightDisplay";
            this.ctlSolmetorInSightDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlSolmetorInSightDisplay_MouseDown);
            this.ctlSolmetorInSightDisplay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctlSolmetorInSightDisplay_MouseMove);
            this.ctlSolmetorInSightDisplay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlSolmetorInSightDisplay_MouseUp);
            // 
            // tbImageEditor
            // 
            resources.ApplyResources(this.tbImageEditor, "tbImageEditor");
            this.mToolbarButtonImageList.SetImageSource(this.tbImageEditor, Cognex.Explorer.ImageListType.Common);
            this.tbImageEditor.Name = "tbImageEditor";
            this.tbImageEditor.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tbImageEditor.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
            // 
            // commandBarStripElement1
            // 
            resources.ApplyResources(this.commandBarStripElement1, "commandBarStripElement1");
            this.commandBarStripElement1.GradientAngle = 360F;
            this.commandBarStripElement1.Grip.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform")));
            this.commandBarStripElement1.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.tbbSave,
            this.commandBarSeparator1,
            this.tbbUndo,
            this.tbbRedo,
            this.commandBarSeparator2,
            this.tbbPointer,
            this.tbbEyeDropper,
            this.tbbThinPencil,
            this.tbbPaintBrush,
            this.commandBarSeparator3,
            this.tbbZoomIn,
            this.tbbZoomOut,
            this.tbbZoom1To1,
            this.tbbZoomToFit,
            this.commandBarSeparator4,
            this.tbbCancel});
            this.commandBarStripElement1.OverflowButton.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform1")));
            this.commandBarStripElement1.StretchHorizontally = false;
            this.commandBarStripElement1.StretchVertically = false;
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform2")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform3")));
            // 
            // tbbSave
            // 
            resources.ApplyResources(this.tbbSave, "tbbSave");
            this.tbbSave.Image = ((System.Drawing.Image)(resources.GetObject("tbbSave.Image")));
            this.tbbSave.ImageIndex = 5;
            this.tbbSave.Name = "tbbSave";
            this.tbbSave.StretchHorizontally = false;
            this.tbbSave.StretchVertically = false;
            this.tbbSave.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator1
            // 
            resources.ApplyResources(this.commandBarSeparator1, "commandBarSeparator1");
            this.commandBarSeparator1.Name = "commandBarSeparator1";
            this.commandBarSeparator1.StretchVertically = false;
            this.commandBarSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator1.VisibleInOverflowMenu = false;
            // 
            // tbbUndo
            // 
            resources.ApplyResources(this.tbbUndo, "tbbUndo");
            this.tbbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tbbUndo.Image")));
            this.tbbUndo.ImageIndex = 27;
            this.tbbUndo.Name = "tbbUndo";
            this.tbbUndo.StretchHorizontally = false;
            this.tbbUndo.StretchVertically = false;
            this.tbbUndo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbRedo
            // 
            resources.ApplyResources(this.tbbRedo, "tbbRedo");
            this.tbbRedo.Image = ((System.Drawing.Image)(resources.GetObject("tbbRedo.Image")));
            this.tbbRedo.ImageIndex = 25;
            this.tbbRedo.Name = "tbbRedo";
            this.tbbRedo.StretchHorizontally = false;
            this.tbbRedo.StretchVertically = false;
            this.tbbRedo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator2
            // 
            resources.ApplyResources(this.commandBarSeparator2, "commandBarSeparator2");
            this.commandBarSeparator2.Name = "commandBarSeparator2";
            this.commandBarSeparator2.StretchVertically = false;
            this.commandBarSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator2.VisibleInOverflowMenu = false;
            // 
            // tbbPointer
            // 
            resources.ApplyResources(this.tbbPointer, "tbbPointer");
            this.tbbPointer.Image = ((System.Drawing.Image)(resources.GetObject("tbbPointer.Image")));
            this.tbbPointer.ImageIndex = 129;
            this.tbbPointer.Name = "tbbPointer";
            this.tbbPointer.StretchHorizontally = false;
            this.tbbPointer.StretchVertically = false;
            this.tbbPointer.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbEyeDropper
            // 
            resources.ApplyResources(this.tbbEyeDropper, "tbbEyeDropper");
            this.tbbEyeDropper.Image = ((System.Drawing.Image)(resources.GetObject("tbbEyeDropper.Image")));
            this.tbbEyeDropper.ImageIndex = 123;
            this.tbbEyeDropper.Name = "tbbEyeDropper";
            this.tbbEyeDropper.StretchHorizontally = false;
            this.tbbEyeDropper.StretchVertically = false;
            this.tbbEyeDropper.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbThinPencil
            // 
            resources.ApplyResources(this.tbbThinPencil, "tbbThinPencil");
            this.tbbThinPencil.Image = ((System.Drawing.Image)(resources.GetObject("tbbThinPencil.Image")));
            this.tbbThinPencil.ImageIndex = 121;
            this.tbbThinPencil.Name = "tbbThinPencil";
            this.tbbThinPencil.StretchHorizontally = false;
            this.tbbThinPencil.StretchVertically = false;
            this.tbbThinPencil.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbPaintBrush
            // 
            resources.ApplyResources(this.tbbPaintBrush, "tbbPaintBrush");
            this.tbbPaintBrush.Image = ((System.Drawing.Image)(resources.GetObject("tbbPaintBrush.Image")));
            this.tbbPaintBrush.ImageIndex = 395;
            this.tbbPaintBrush.Name = "tbbPaintBrush";
            this.tbbPaintBrush.StretchHorizontally = false;
            this.tbbPaintBrush.StretchVertically = false;
            this.tbbPaintBrush.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator3
            // 
            resources.ApplyResources(this.commandBarSeparator3, "commandBarSeparator3");
            this.commandBarSeparator3.Name = "commandBarSeparator3";
            this.commandBarSeparator3.StretchVertically = false;
            this.commandBarSeparator3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator3.VisibleInOverflowMenu = false;
            // 
            // tbbZoomIn
            // 
            resources.ApplyResources(this.tbbZoomIn, "tbbZoomIn");
            this.tbbZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("tbbZoomIn.Image")));
            this.tbbZoomIn.ImageIndex = 113;
            this.tbbZoomIn.Name = "tbbZoomIn";
            this.tbbZoomIn.StretchHorizontally = false;
            this.tbbZoomIn.StretchVertically = false;
            this.tbbZoomIn.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbZoomOut
            // 
            resources.ApplyResources(this.tbbZoomOut, "tbbZoomOut");
            this.tbbZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("tbbZoomOut.Image")));
            this.tbbZoomOut.ImageIndex = 111;
            this.tbbZoomOut.Name = "tbbZoomOut";
            this.tbbZoomOut.StretchHorizontally = false;
            this.tbbZoomOut.StretchVertically = false;
            this.tbbZoomOut.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbZoom1To1
            // 
            resources.ApplyResources(this.tbbZoom1To1, "tbbZoom1To1");
            this.tbbZoom1To1.Image = ((System.Drawing.Image)(resources.GetObject("tbbZoom1To1.Image")));
            this.tbbZoom1To1.ImageIndex = 109;
            this.tbbZoom1To1.Name = "tbbZoom1To1";
            this.tbbZoom1To1.StretchHorizontally = false;
            this.tbbZoom1To1.StretchVertically = false;
            this.tbbZoom1To1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbZoomToFit
            // 
            resources.ApplyResources(this.tbbZoomToFit, "tbbZoomToFit");
            this.tbbZoomToFit.Image = ((System.Drawing.Image)(resources.GetObject("tbbZoomToFit.Image")));
            this.tbbZoomToFit.ImageIndex = 117;
            this.tbbZoomToFit.Name = "tbbZoomToFit";
            this.tbbZoomToFit.StretchHorizontally = false;
            this.tbbZoomToFit.StretchVertically = false;
            this.tbbZoomToFit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator4
            // 
            resources.ApplyResources(this.commandBarSeparator4, "commandBarSeparator4");
            this.commandBarSeparator4.Name = "commandBarSeparator4";
            this.commandBarSeparator4.StretchVertically = false;
            this.commandBarSeparator4.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator4.VisibleInOverflowMenu = false;
            // 
            // tbbCancel
            // 
            resources.ApplyResources(this.tbbCancel, "tbbCancel");
            this.tbbCancel.Image = ((System.Drawing.Image)(resources.GetObject("tbbCancel.Image")));
            this.tbbCancel.ImageIndex = 187;
            this.tbbCancel.Name = "tbbCancel";
            this.tbbCancel.StretchHorizontally = false;
            this.tbbCancel.StretchVertically = false;
            this.tbbCancel.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // sbXYPixelValue
            // 
            resources.ApplyResources(this.sbXYPixelValue, "sbXYPixelValue");
            this.sbXYPixelValue.Name = "sbXYPixelValue";
            this.sbXYPixelValue.SizingGrip = false;
            // 
            // picGradient
            // 
            resources.ApplyResources(this.picGradient, "picGradient");
            this.picGradient.Name = "picGradient";
            this.picGradient.TabStop = false;
            // 
            // picBlackWhiteOnly
            // 
            resources.ApplyResources(this.picBlackWhiteOnly, "picBlackWhiteOnly");
            this.picBlackWhiteOnly.Name = "picBlackWhiteOnly";
            this.picBlackWhiteOnly.TabStop = false;
            // 
            // optDrawBlack
            // 
            resources.ApplyResources(this.optDrawBlack, "optDrawBlack");
            this.optDrawBlack.Checked = false;
            this.optDrawBlack.Name = "optDrawBlack";
            this.optDrawBlack.CheckedChanged += new System.EventHandler(this.optDrawBlack_CheckedChanged);
            // 
            // optDrawWhite
            // 
            resources.ApplyResources(this.optDrawWhite, "optDrawWhite");
            this.optDrawWhite.Checked = false;
            this.optDrawWhite.Name = "optDrawWhite";
            this.optDrawWhite.CheckedChanged += new System.EventHandler(this.optDrawWhite_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ctlSolmetorInSightDisplay, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.optDrawWhite, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.trackBarGreyLevel, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.sbXYPixelValue, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.picGradient, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.picBlackWhiteOnly, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.optDrawBlack, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // SolmetorImageEditor
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tbImageEditor);
            this.Name = "SolmetorImageEditor";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGreyLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbImageEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGradient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBlackWhiteOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optDrawBlack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optDrawWhite)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Gives the tab order for the layout panel's children: display, status bar, black option,
        /// white option, then track bar. For any other container it returns null.
        /// </summary>
        System.Windows.Forms.Control[] UI.Behavior.ITabOrderProvider.GetChildrenInTabOrder(System.Windows.Forms.Control parentControl)
        {
            if (parentControl == this.tableLayoutPanel1)
                return new System.Windows.Forms.Control[] { this.ctlSolmetorInSightDisplay, this.sbXYPixelValue, this.optDrawBlack, this.optDrawWhite, this.trackBarGreyLevel };
            else
                return null;
        }
        #endregion

        #region private event handlers
        /// <summary>
        /// Reacts only when black becomes checked, selecting level 0. The unchecking event does
        /// nothing.
        /// </summary>
        private void optDrawBlack_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optDrawBlack.Checked == true)
                this.SetBinaryGreyLevel(this.optDrawBlack.Checked);
        }

        private void optDrawWhite_CheckedChanged(object sender, EventArgs e)
        {
            // Passes the black option's state. When black reads unchecked this selects white, 255.
            if (this.optDrawWhite.Checked == true)
                this.SetBinaryGreyLevel(this.optDrawBlack.Checked);
        }

        private System.Windows.Forms.TrackBar trackBarGreyLevel;
        /// <summary>
        /// The inner display that shows mImage, converts client points to image coordinates, raises
        /// the mouse events, and reports the status text read for the eyedropper.
        /// </summary>
        private SolmetorInSightDisplay ctlSolmetorInSightDisplay;
        private Cognex.InSight.Controls.UI.CommandBar tbImageEditor;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement1;
        private Telerik.WinControls.UI.CommandBarButton tbbCancel;
        private Telerik.WinControls.UI.CommandBarToggleButton tbbZoomToFit;
        private Telerik.WinControls.UI.CommandBarButton tbbZoom1To1;
        private Telerik.WinControls.UI.CommandBarButton tbbZoomOut;
        private Telerik.WinControls.UI.CommandBarToggleButton tbbPointer;
        private Telerik.WinControls.UI.CommandBarToggleButton tbbPaintBrush;
        private Telerik.WinControls.UI.CommandBarToggleButton tbbThinPencil;
        private Telerik.WinControls.UI.CommandBarToggleButton tbbEyeDropper;
        private Telerik.WinControls.UI.CommandBarButton tbbUndo;
        private Telerik.WinControls.UI.CommandBarButton tbbSave;
        private Telerik.WinControls.UI.CommandBarButton tbbZoomIn;
        private Telerik.WinControls.UI.CommandBarButton tbbRedo;
        private System.Windows.Forms.StatusBar sbXYPixelValue;
        private Cognex.Explorer.ExplorerImageList mToolbarButtonImageList;
        private System.Windows.Forms.PictureBox picGradient;
        private System.Windows.Forms.PictureBox picBlackWhiteOnly;
        private Cognex.InSight.Controls.UI.RadioButton optDrawBlack;
        private Cognex.InSight.Controls.UI.RadioButton optDrawWhite;


        // Required designer variable
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator1;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator2;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator3;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator4;
        #endregion
    }
}
