namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.Text;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Explorer.Resources;
    using Cognex.InSight.Internal;
    using Cognex.Telvaren.Framework;
    using Cognex.Telvaren.Controls;
    using Cognex.Telvaren.Core;

    /// <summary>
    /// <para>The controller containing all business logic for the
    /// add characters to font view</para> 
    /// </summary>
    internal class OcvAddCharactersController
    {
        private IOcvAddCharactersView mView;
        private SolmetorOcvFontTrainer mOcvFontTrainer;
        private SolmetorInSight mInSight;
        private SolmetorInSightDisplay mDisplay;
        private OcvFontMainController mMainController;
        private SolmetorGraphicRegion mSearchRegion;
        private SolmetorDisplayableRegion mDisplayableSearchRegion;
        private SolmetorDisplayableRegion[] mSegments;
        private SolmetorGraphicImage mUnwarpedImageGraphic;
        private SolmetorDisplayableGraphic mDisplayableUnwarpedImageGraphic;
        private bool mRegionGraphicInImage;
        private bool mWantToShowUnwarpedImage;
        private string mExpression;
        private bool mModifySegmentInProgress;
        private bool mExpectingUnbentRegionGraphic;
        /// <summary>
        /// Starts true so that setting Subject can push the trainer's last segment string into the
        /// view without prompting about unsaved segments. It is cleared only once a non-null
        /// Subject has been set up.
        /// </summary>
        private bool mBypassSegmentCheck = true;

        public OcvAddCharactersController(IOcvAddCharactersView iControl)
        {
            mView = iControl;
        }

        /// <summary>The tool subject of this control</summary>
        /// <exclude/>
        public SolmetorOcvFontTrainer Subject
        {
            // Restores the trainer's last segment string and search region, so the region graphic
            // appears at once and the buttons reflect the current segment count. A null value
            // leaves the view and display untouched.
            set
            {
                mOcvFontTrainer = value;
                if (mOcvFontTrainer != null)
                {
                    string lastSegment = mOcvFontTrainer.GetLastSegmentString();
                    if (lastSegment != null)
                    {
                        mView.SegmentString = lastSegment;
                        UpdateSegmentButtonState(lastSegment);
                    }
                    else
                    {
                        mView.SegmentString = "";
                        UpdateSegmentButtonState("");
                    }
                    // InitRegion shows nothing if the trainer has no last region. In that case
                    // mDisplayableSearchRegion stays null until a region edit is accepted.
                    mSearchRegion = mOcvFontTrainer.GetLastSegmentRegion();
                    InitRegion();
                    UpdateGUIState();

                    mBypassSegmentCheck = false;
                }
            }
            get { return mOcvFontTrainer; }
        }

        /// <summary>The InSight sensor object this controller monitors</summary>
        /// <exclude/>
        public SolmetorInSight InSight
        {
            // Unhooks the old sensor before hooking the new one, so results from a replaced sensor
            // never reach this controller. Assigning the same sensor twice still leaves exactly
            // one subscription.
            set
            {
                if (mInSight != null)
                {
                    mInSight.ResultsChanged -= new EventHandler(HandleInSight_ResultsChanged);
                }
                mInSight = value;
                if (mInSight != null)
                {
                    mInSight.ResultsChanged += new EventHandler(HandleInSight_ResultsChanged);
                }
            }
            get { return mInSight; }
        }

        /// <summary>The InSight Display this control works with</summary>
        /// <exclude/>
        public SolmetorInSightDisplay Display
        {
            set
            {
                mDisplay = value;
            }
            get { return mDisplay; }
        }

        /// <summary>Stores the expression to run</summary>
        /// <exclude/>
        public String Expression
        {
            set
            {
                mExpression = value;
            }

            get { return mExpression; }
        }

        /// <summary>The main ocv font controller to indirectly set changes as well 
        /// as propagate any in the main controller</summary>
        /// <exclude/>
        public OcvFontMainController MainController
        {
            set
            {
                mMainController = value;
            }

            get { return mMainController; }
        }

        /// <summary>Handles when this dialog is closing</summary>
        /// <exclude/>
        public bool OnClose()
        {
            // Returns false only when the user cancels the prompt about segments not yet added to
            // the font. With no sensor attached the dialog always closes without touching the
            // display.
            bool okClicked = false;
            if ( mInSight != null ) 
            {
                if ( mView.AddToFontButtonEnabled && mOcvFontTrainer != null ) 
                {
                    // Yes adds the pending segments to the font and No discards them. Errors from
                    // either are swallowed so the dialog can still close.
                    SolmetorDialogResult result = mView.ShowMessageBox(GlobalResources.GetString("CloseOcvSegmentsNotAddedMessage"), GlobalResources.GetString("CloseOcvSegmentsNotAddedCaption"), SolmetorMessageBoxButtons.YesNoCancel, SolmetorMessageBoxIcons.Question);
                    if ( result == SolmetorDialogResult.Yes )
                    {
                        okClicked = true;
                        try 
                        {
                            ExtractSegmentedCharacters();
                        }
                        catch (SolmetorNotConnectedException)
                        {
                        }
                        catch (Exception)
                        {
                        }
                    } 
                    else if ( result == SolmetorDialogResult.No )
                    {
                        try 
                        {
                            mOcvFontTrainer.DeleteAllSegments();
                        }
                        catch (SolmetorNotConnectedException)
                        {
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {                         
                            okClicked = true;
                        }
                    }
                }
                else
                {
                    okClicked = true;
                }
    
                if ( okClicked )
                {
                    // The region is hidden and all temporary graphics are removed before the tree
                    // is rebuilt, so the display is left clean after the dialog closes.
                    mView.CurrentCursor = Cursors.WaitCursor;
                    try
                    {
                        UpdateRegion(false,true);
                        RemoveSegmentsAndUnwarpedImageFromDisplay();

                        // The cursor is reset here and again in the finally block, so an exception
                        // thrown before this line does not leave the wait cursor up.
                        mView.CurrentCursor = Cursors.Default;

                        if ( mMainController != null )
                        {
                            mMainController.RebuildTree();
                        }                   
                    }
                    catch (SolmetorNotConnectedException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        mView.CurrentCursor = Cursors.Default;
                    }
                }
            }
            else
            {
                okClicked = true;
            }

            return okClicked;
        }

        /// <summary>
        /// Determines if a text string change should be invalidated.
        /// This must be done because of Gui design, this method will
        /// delete the extracted characters and regions and prompt
        /// the user for accepting the invalidation
        /// </summary>
        public bool ValidatePendingTextStringChange()
        {
            // Returns false while the bypass is active or when the user cancels. A caller should
            // keep the new text only on true.
            bool textStringValid = false;
            if (!mBypassSegmentCheck) 
            {
                if ( mView.AddToFontButtonEnabled ) 
                {
                    SolmetorDialogResult result = mView.ShowMessageBox(GlobalResources.GetString("OcvSegmentsNotAddedMessage"), GlobalResources.GetString("OcvSegmentsNotAddedCaption"), SolmetorMessageBoxButtons.YesNoCancel, SolmetorMessageBoxIcons.Question);
                    if ( result == SolmetorDialogResult.Yes )
                    {
                        ExtractSegmentedCharacters();
                        textStringValid = true;
                    } 
                    else if ( result == SolmetorDialogResult.No )
                    {
                        // Answering No discards the segments and also restores the search region,
                        // so the user is back at the state before segmentation.
                        mOcvFontTrainer.DeleteAllSegments();
                        RemoveSegmentsAndUnwarpedImageFromDisplay();
                        UpdateRegion(false,false);
                        UpdateGUIState();

                        textStringValid = true;
                    }
                }
                else
                {
                    textStringValid = true;
                }
            }
            return textStringValid;
        }

        /// <summary>Handles when the results of InSight changes</summary>
        /// <see cref="SolmetorInSight.ResultsChanged"/>
        /// <exclude/>
        void HandleInSight_ResultsChanged(object sender, System.EventArgs e)
        {
            // Results raised by the sensor during a modify, delete or relabel must not rebuild the
            // segment graphics that the display is currently editing.
            if ( !mModifySegmentInProgress )
            {
                // Any earlier unwarped image is always cleared first, so a stale image is never
                // shown after a run whose graphics no longer include it.
                RemoveUnwarpedImage();
                if ( mWantToShowUnwarpedImage && mExpectingUnbentRegionGraphic )
                {
                    // Only graphics with an id below zero are images this run generated. If
                    // several match, the last one in the collection wins.
                    SolmetorGraphicCollection graphics = mInSight.Results.Graphics.GetCellGraphics(new SolmetorCellLocation(-1, -1));
                    foreach ( SolmetorGraphic graph in graphics )
                    {
                        // Must get the unbent region image in the list
                        // only graphics with id less than zero here are the ones we generated
                        if ( graph is SolmetorGraphicImage && graph.Id < 0 )
                        {
                            mUnwarpedImageGraphic = (SolmetorGraphicImage) graph;
                        }
                    }
                    if ( mUnwarpedImageGraphic != null )
                    {
                        if ( mDisplayableUnwarpedImageGraphic != null )
                        {
                             mDisplay.TemporaryGraphics.Remove(mDisplayableUnwarpedImageGraphic);
                            mDisplay.Invalidate();
                        }
                        mDisplayableUnwarpedImageGraphic = new SolmetorDisplayableImage(mUnwarpedImageGraphic);
                        mDisplay.TemporaryGraphics.Add(mDisplayableUnwarpedImageGraphic);

                        // update the segments too
                        // same update as updatesegments
                        // no use to save the return rectangle since this is only
                        // done when the unwarped image appears.
                        UpdateSegments(false, false, false);
                    }
                }
            }
        }

        /// <summary>Removes the unwarped image from the display</summary>
        /// <exclude/>
        void RemoveUnwarpedImage()
        {
            // make sure the unwarpedgraphic is not null
            // this means we are cleaning up.
            if ( mUnwarpedImageGraphic != null && mDisplay != null )
            {
                // The check is on the image graphic, not its displayable. Both are assigned
                // together in HandleInSight_ResultsChanged, so they are always set or null as a
                // pair.
                mDisplay.TemporaryGraphics.Remove(mDisplayableUnwarpedImageGraphic);
                mDisplayableUnwarpedImageGraphic = null;
                mUnwarpedImageGraphic = null;
                mDisplay.Invalidate();
            }
        }

        /// <summary>Removes the segments from the display</summary>
        /// <exclude/>
        void RemoveSegments()
        {
            if ( mSegments != null )
            {
                for ( int i = 0; i < mSegments.Length; i++ )
                {
                    // Every displayable is taken off the display before the array is dropped.
                    // Otherwise old boxes would stay drawn after a rebuild.
                    mDisplay.TemporaryGraphics.Remove(mSegments[i]);
                    mSegments[i] = null;
                }

                mSegments = null;
            }

            if(mDisplay != null)
            {
                mDisplay.Invalidate();
            }
        }

        /// <summary>Extracts the segmented characters</summary>
        /// <exclude/>
        void ExtractSegmentedCharacters()
        {
            // The characters go into the font before the segments are deleted, because ExtractFont
            // reads the current segments.
            mOcvFontTrainer.ExtractFont();
            mOcvFontTrainer.DeleteAllSegments();
            RemoveSegmentsAndUnwarpedImageFromDisplay();
            UpdateRegion(false, false);
            UpdateGUIState();
        }

        /// <summary>Removes the segment and the unwarped image from the display</summary>
        /// <exclude/>
        void RemoveSegmentsAndUnwarpedImageFromDisplay()
        {
            RemoveSegments();
            // The flag is cleared before removal, so a later results event will not bring the
            // unwarped image back.
            mWantToShowUnwarpedImage = false;
            RemoveUnwarpedImage();
        }

        /// <summary>Updates the enabled state of the segment button</summary>
        /// <exclude/>
        void UpdateSegmentButtonState(String text)
        {
            if ( text.Length > 0 )
            {
                mView.SegmentButtonEnabled = true;
            }
            else
            {
                mView.SegmentButtonEnabled = false;
            }
        }

        /// <summary>Updates the displayed segments in the display</summary>
        /// <exclude/>
        private void UpdateSegments(bool editable, bool selectable, bool deleteMode)
        {
            // if unwarped image is a segment edit 
            // then add the offset to the edit bounds
            RectangleF segmentEditBounds;
            // When an unwarped image is showing, segments live in its coordinates. For example, an
            // image starting at column 100, row 40 and sized 200 by 50 gives bounds of (100, 40,
            // 200, 50). Otherwise the whole image edit bounds are used.
            if (mUnwarpedImageGraphic != null)
            {
                segmentEditBounds = new Rectangle(mUnwarpedImageGraphic.Image.StartColumn,
                    mUnwarpedImageGraphic.Image.StartRow,
                    mUnwarpedImageGraphic.Image.Width,
                    mUnwarpedImageGraphic.Image.Height);
            }
            else
            {
                segmentEditBounds = mDisplay.GetGraphicsEditBounds(new SolmetorCellLocation(-1, -1));
            }

            // The search region is hidden while segments are being edited or selected, so clicks
            // go to the boxes rather than the region. With no segments it is always shown.
            if (mOcvFontTrainer.GetSegmentCount() > 0)
            {
                if (editable || selectable)
                {
                    UpdateRegion(false, true);
                }
                else
                {
                    UpdateRegion(false, false);
                }
            }
            else
            {
                UpdateRegion(false, false);
            }

            RemoveSegments();

            // The array length is always the trainer's segment count. The delete and relabel
            // handlers rely on index i matching trainer segment i.
            mSegments = new SolmetorDisplayableRegion[mOcvFontTrainer.GetSegmentCount()];
            for (int i = 0; i < mOcvFontTrainer.GetSegmentCount(); i++)
            {
                SolmetorGraphicRegion tempRegion = mOcvFontTrainer.GetSegment(i).GetRegion();
                mSegments[i] = new SolmetorDisplayableRegion(tempRegion);
                mSegments[i].Color = SolmetorColorHelper.InSightToARGB(InSightColors.YELLOW);
                mSegments[i].LabelBackgroundColor = Color.Yellow;
                mSegments[i].LabelForegroundColor = Color.Black;
                mSegments[i].DisplayAxisLabels = SolmetorDisplayableRegion.AxisLabel.None;
                mSegments[i].EditBounds = segmentEditBounds;
                bool checkInBounds = mSegments[i].IsInBounds();
            
                // Editable segments can be moved and resized. Segments in select-only mode (delete
                // or relabel) stay fixed and can only be picked.
                if (editable)
                {
                    mSegments[i].EditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation;
                }
                else
                {
                    mSegments[i].EditFlags = SolmetorEditFlags.None;
                }
            }
            // Edit or select mode hands the segments to the display's editor, which calls one of
            // the completion handlers. View mode just draws them as temporary graphics.
            if (editable)
            {
                mDisplay.EditInternalGraphics(mSegments, null, new SolmetorEditEventHandler(EditSegmentGraphicsCompleted));
            }
            else if(selectable)
            {
                if(deleteMode)
                {
                    mDisplay.EditInternalGraphics(mSegments, null, new SolmetorEditEventHandler(EditDeleteSegmentGraphicsCompleted));
                }
                else
                {
                    mDisplay.EditInternalGraphics(mSegments, null, new SolmetorEditEventHandler(EditRelabelSegmentGraphicsCompleted));
                }
            }
            else
            {
                for (int i = 0; i < mSegments.Length; i++)
                {
                    mDisplay.TemporaryGraphics.Add(mSegments[i]);
                }
                mDisplay.Invalidate();
            }
        }

        /// <summary>
        /// Updates the region to show or hide depending on whether 
        /// the image needs it to or not
        /// </summary>
        /// <exclude/>
        private void UpdateRegion(bool editable, bool hideRegion)
        {
            // mRegionGraphicInImage keeps add and remove balanced, so the region is never added
            // twice or removed when absent. The editable argument is not used.
            if (hideRegion)
            {
                if (mRegionGraphicInImage)
                {
                    mDisplay.TemporaryGraphics.Remove(mDisplayableSearchRegion);
                    mDisplay.Invalidate();
                    mRegionGraphicInImage = false;
                }
            }
            else
            {
                if (!mRegionGraphicInImage)
                {
                    mDisplay.TemporaryGraphics.Add(mDisplayableSearchRegion);
                    mDisplay.Invalidate();
                    mRegionGraphicInImage = true;
                }
            }
        }

        /// <summary>Initializes the display to use the region graphic</summary>
        /// <exclude/>
        private void InitRegion()
        {
            if (mSearchRegion != null)
            {
                // Displays a copy, so edits on the display do not change mSearchRegion until
                // EditGraphicsCompleted copies the result back.
                SolmetorGraphicRegion tempRegion = new SolmetorGraphicRegion(mSearchRegion);
                mDisplayableSearchRegion = new SolmetorDisplayableRegion(tempRegion);

                mDisplay.TemporaryGraphics.Add(mDisplayableSearchRegion);
                mDisplayableSearchRegion.Color = SolmetorColorHelper.InSightToARGB(InSightColors.YELLOW);
                mDisplay.Invalidate();

                mRegionGraphicInImage = true;
            }
        }

        /// <summary>
        /// Updates various GUI state elements based on current OCV trainer state
        /// </summary>
        /// <exclude/>
        private void UpdateGUIState()
        {
            if ( mOcvFontTrainer != null && mOcvFontTrainer.GetSegmentCount() > 0 )
            {
                mView.EnableSegmentAdjustmentGroupBox = true;
                mView.AddToFontButtonEnabled = true;
            }
            else
            {
                mView.EnableSegmentAdjustmentGroupBox = false;
                mView.AddToFontButtonEnabled = false;
            }
        }

        /// <summary>Handles the text sting change</summary>
        /// <param name="text">The new string to segment</param>
        public void OnTextStringChange(String text)
        {
            UpdateSegmentButtonState(text);
        }

        /// <summary>Handles when the region button clicks</summary>
        public void OnRegionButtonClick()
        {
            // The static region is hidden while a separate editable copy is shown. Both completion
            // paths show it again.
            UpdateRegion(false,true);
            SolmetorDisplayableRegion sceneRegion = new SolmetorDisplayableRegion(mSearchRegion);
            SolmetorCellLocation cell = new SolmetorCellLocation(-1, -1);
            sceneRegion.EditBounds = mDisplay.GetGraphicsEditBounds(cell);
            if (mOcvFontTrainer.BentRegionsSupported)
            {
                // The selection bar edit, which allows a curved region, is enabled only when the
                // trainer supports bent regions.
                sceneRegion.EditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation | SolmetorEditFlags.Bend;
            }
            else
            {
                sceneRegion.EditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation;
            }
            mDisplay.EditInternalGraphics(new SolmetorEditableDisplayGraphic[] { sceneRegion }, null, new SolmetorEditEventHandler(EditGraphicsCompleted));
        }

        /// <summary>Handles when the segment button is clicked</summary>
        public void OnSegmentButtonClick()
        {
            mView.CurrentCursor = Cursors.WaitCursor;
            mWantToShowUnwarpedImage = true;
            // Curve is checked before segmenting. A result image is expected only for a curved
            // region, and straight regions never show one.
            mOcvFontTrainer.CleanUpBentRegionGraphic();
            mExpectingUnbentRegionGraphic = mSearchRegion.Curve != 0;
            mOcvFontTrainer.SegmentFont(mSearchRegion, mView.SegmentString);
            // this needs to be run single run in order for the graphic changes to be posted.
            try
            {
                if ( mInSight != null )
                {
                    // SegmentFont's graphic changes appear only after a single run. Without a
                    // connection, segmentation continues and no unwarped image arrives.
                    mInSight.GetInternalIsp().SendRunSingleRun(mExpression, false, true);
                }
            }
            catch (SolmetorNotConnectedException)
            {
            }
            mView.CurrentCursor = Cursors.Default;
            UpdateSegments(false, false, false);
            UpdateGUIState();

            // protection against segmentation faults when no segments
            // are found.
            if ( mOcvFontTrainer.GetSegmentCount() == 0 )
            {
                // With zero segments the unwarped image is not wanted, so a results event arriving
                // later will not show an empty image.
                mWantToShowUnwarpedImage = false;
                SolmetorDialogResult result = mView.ShowMessageBox(GlobalResources.GetString("OcvNoSegmentsFoundMessage"),
                    GlobalResources.GetString("err.5000"),
                    SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
            }
        }

        /// <summary>Handles when the modify button is clicked</summary>
        public void OnModifyButtonClick()
        {
            // The flag blocks HandleInSight_ResultsChanged from rebuilding segments until the
            // matching completion handler clears it.
            mModifySegmentInProgress = true;
            UpdateSegments(true, true, false);
        }

        /// <summary>Handles when the delete button is clicked</summary>
        public void OnDeleteButtonClick()
        {
            mModifySegmentInProgress = true;
            UpdateSegments(false, true, true);
        }

        /// <summary>Handles when the relabel button is clicked</summary>
        public void OnRelabelButtonClick()
        {
            mModifySegmentInProgress = true;
             UpdateSegments(false,true,false);
       }

        /// <summary>Handles when the add to font button is clicked</summary>
        public void OnAddToFontButtonClick()
        {
            mView.CurrentCursor = Cursors.WaitCursor;
            ExtractSegmentedCharacters();
            mView.CurrentCursor = Cursors.Default;
        }

        /// <summary>Handles when the edit of a graphic completes</summary>
        /// <see cref="SolmetorInSightDisplay.EditCompleted"/>
        /// <exclude/>
        void EditGraphicsCompleted(object sender, SolmetorEditEventArgs e)
        {
            if ( e.Accept ) 
            {
                // On accept, the edited copy becomes the displayed region and mSearchRegion gets a
                // new copy of its geometry.
                ISolmetorEditableDisplayGraphic[] editedGraphics = (ISolmetorEditableDisplayGraphic[]) e.Value;
                mDisplayableSearchRegion = (SolmetorDisplayableRegion) editedGraphics[0];

                try
                {
                     SolmetorGraphicRegion tempRegion = mDisplayableSearchRegion.Region;
                     mSearchRegion = new SolmetorGraphicRegion(tempRegion);
                     UpdateRegion(false,false);
                }
                catch (ArgumentNullException)
                {
                     // ignore error - should never happen because should be initialized already
                }
                catch (NotSupportedException)
                {
                     // ignore error - should never happen because should be initialized already
                }
            } 
            else 
            {
                try
                {
                    // On cancel, mSearchRegion is copied back from the region that was already
                    // displayed. The region is shown again either way.
                    SolmetorGraphicRegion tempRegion = mDisplayableSearchRegion.Region;
                    mSearchRegion = new SolmetorGraphicRegion(tempRegion);                      
                }
                catch (ArgumentNullException)
                {
                    // ignore error - should never happen because should be initialized already
                }
                catch (NotSupportedException)
                {
                    // ignore error - should never happen because should be initialized already
                }
                UpdateRegion(false,false);
            }
        }

        /// <summary>
        /// This event is fired when the segment graphics edit has completed
        /// </summary>
        private void EditSegmentGraphicsCompleted(object sender, SolmetorEditEventArgs e)
        {
            // update segment graphics
            if(e.Accept)
            {
                mView.CurrentCursor = Cursors.WaitCursor;
                mModifySegmentInProgress = true;
                // Each edited box is written back to the trainer segment with the same index. The
                // array was built in trainer order.
                for(int i = 0; i < mSegments.Length; i++)
                {
                    try
                    {
                        SolmetorDisplayableRegion r = mSegments[i];
                        SolmetorGraphicRegion tempRegion = r.Region;
                        mOcvFontTrainer.GetSegment(i).SetRegion(tempRegion);
                    }
                    catch (ArgumentNullException)
                    {
                        // ignore error because should never happen.
                    }
                }
                mModifySegmentInProgress = false;
                UpdateSegments(false, false, false);
                mView.CurrentCursor = Cursors.Default;
            }
            else
            {
                UpdateSegments(false, false, false);
            }
            mModifySegmentInProgress = false;
        }

        /// <summary>
        /// This event is fired when the delete segment counter end has an
        /// interactive edit finish.  This gets the graphic that was selected
        /// and removes it from the list.  The graphics are reloaded
        /// to remove them from the display.
        /// </summary>
        private void EditDeleteSegmentGraphicsCompleted(object sender, SolmetorEditEventArgs e)
        {
            int deletionIndex = 0;

            mModifySegmentInProgress = true;
            // update segment graphics
            if(e.Accept)
            {
                // get selected graphic
                ISolmetorEditableDisplayGraphic[] edGraphics = (ISolmetorEditableDisplayGraphic[]) e.Value;
                SolmetorDisplayableRegion buttonRegion = (SolmetorDisplayableRegion) edGraphics[0];
                // Finds the picked box by reference. If none matches, the index ends equal to the
                // count and nothing is deleted.
                for (deletionIndex = 0; deletionIndex < mOcvFontTrainer.GetSegmentCount(); deletionIndex ++ ) 
                {        
                    if (mSegments[deletionIndex] == buttonRegion)
                    {
                        break;
                    } 
                }

                // remove graphic from list
                if ( deletionIndex < mOcvFontTrainer.GetSegmentCount() ) 
                {
                    SolmetorDialogResult result = mView.ShowMessageBox(GlobalResources.GetString("ConfirmDeleteOcvSegmentMessage"), GlobalResources.GetString("ConfirmDeleteOcvSegmentCaption"), SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Question);
                    if ( result == SolmetorDialogResult.OK )
                    {
                        // After the delete, the segments are rebuilt so the array indices match
                        // the trainer again.
                        mOcvFontTrainer.DeleteSegment(mOcvFontTrainer.GetSegment(deletionIndex));
                    }
                }

                UpdateSegments(false, false, false);
                UpdateGUIState();
            }
            else
            {
                UpdateSegments(false, false, false);                
            }
            mModifySegmentInProgress = false;
        }

        /// <summary>
        /// This event is fired when the relabel segment counter end has an
        /// interactive edit finish.  This gets the graphic that was selected
        /// and shows the relabel dialog
        /// </summary>
        private void EditRelabelSegmentGraphicsCompleted(object sender, SolmetorEditEventArgs e)
        {
            int segmentIndex = 0;

            mModifySegmentInProgress = true;
            // update segment graphics
            if(e.Accept)
            {
                // get selected graphic
                ISolmetorEditableDisplayGraphic[] edGraphics = (ISolmetorEditableDisplayGraphic[]) e.Value;
                SolmetorDisplayableRegion buttonRegion = (SolmetorDisplayableRegion) edGraphics[0];
                for (segmentIndex = 0; segmentIndex < mOcvFontTrainer.GetSegmentCount(); segmentIndex ++ ) 
                {        
                    if (mSegments[segmentIndex] == buttonRegion)
                    {
                        break;
                    } 
                }

                if ( segmentIndex < mOcvFontTrainer.GetSegmentCount() ) 
                {
                    // present the dialog
                    String currentLabel = mOcvFontTrainer.GetSegment(segmentIndex).GetLabel().ToString();
                    RelabelDialog dialog = new RelabelDialog(segmentIndex);
                    dialog.LabelString = currentLabel;
                    ((Form) dialog).Closed += new EventHandler(RelabelDialog_Closed);

                    // If a box was picked, segments are not rebuilt here. RelabelDialog_Closed
                    // does that once the dialog shuts.
                    mDisplay.OpenDialog(dialog, true);
                }
                else
                {
                    UpdateSegments(false, false, false);
                }
            }
            else
            {
                UpdateSegments(false, false, false);                
            }
            mModifySegmentInProgress = false;
        }

        /// <summary>Handles the relabel dialog being closed</summary>
        /// <exclude/>
        void RelabelDialog_Closed(object sender, EventArgs e)
        {
            RelabelDialog dialog = (RelabelDialog) sender;
            if ( dialog.DialogResult == DialogResult.OK )
            {
                String outString = dialog.LabelString;
                // Only the first character becomes the label, so "AB" sets 'A'. An empty string
                // leaves the label unchanged.
                if ( outString.Length > 0 ) 
                {
                   // only set the first character of the string
                   char[] szChar = outString.ToCharArray(0,1);
                   mOcvFontTrainer.GetSegment(dialog.Index).SetLabel(szChar[0]);
                }
            }
            UpdateSegments(false, false, false);
        }
    }
}
