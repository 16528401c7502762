/*
 * Drives the image setup part of the OCV font training view: it holds the sensor, the display, a
 * cell expression and a font trainer, and pushes state into an IOcvImageSetupView. Setting Subject
 * reads the trainer's reference image cell and shows it. It also rewrites the expression's first
 * argument into "$"-marked form, resends it if it changed, and syncs the live-mode controls. The
 * button handlers toggle live acquisition, load an image file onto the sensor, or let the user
 * pick a new reference cell on the display grid. The callback for that pick rewrites and reruns
 * the expression. Set InSight and Expression before Subject, because the Subject setter reads
 * both.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class OcvImageSetupController
    {
        private IOcvImageSetupView mView;
        private SolmetorOcvFontTrainer mOcvFontTrainer = null;
        private SolmetorInSight mInSight;
        private SolmetorInSightDisplay mDisplay;
        /// <summary>
        /// The editable range shown on the grid while a reference pick is running; it is null again
        /// once EditCellReferencesCompleted runs.
        /// </summary>
        private SolmetorReferenceRange mReferenceCell;
        private OcvFontMainController mMainController;
        /// <summary>
        /// The expression whose argument 0 is the reference image cell; it is rewritten when the
        /// reference changes and sent again by OnClose.
        /// </summary>
        private string mExpression;
        /// <summary>
        /// Local copy of the live state: the button toggles it and OnClose reads it. The sensor is
        /// only written from it, never read back after Subject is set.
        /// </summary>
        private bool mInLiveMode;
        /// <summary>
        /// The cell that was shown before a pick started, so a declined pick can put the text back;
        /// it is Invalid when the box was empty.
        /// </summary>
        private SolmetorCellLocation mPreviousReferenceCell = SolmetorCellLocation.Invalid;

        public OcvImageSetupController(IOcvImageSetupView iControl)
        {
            this.mView = iControl;
        }

        public Cognex.InSight.Internal.SolmetorOcvFontTrainer Subject
        {
            get
            {
                    return this.mOcvFontTrainer;
            }
            set
            {
                this.mOcvFontTrainer = value;
                // Assigning null stores it and leaves the view untouched.
                if (this.mOcvFontTrainer != null)
                {
                    // Initialize view from reference cell.
                    int refCellCol = this.mOcvFontTrainer.GetReferenceImageCol();
                    int refCellRow = this.mOcvFontTrainer.GetReferenceImageRow();
                    // The column index becomes a letter by offset from 'A', so column 2 and row 5
                    // give "C5".
                    char column = (char)('A' + refCellCol);
                    string refCell = column.ToString(CultureInfo.CurrentCulture) + refCellRow.ToString(CultureInfo.CurrentCulture);
                    this.mView.ImageReferenceCell = refCell;
                    
                    // Edit the expression to match what should be there.
                    string refCellParam = Strings.NL("$") + refCell.Substring(0, 1) + Strings.NL("$") + refCell.Substring(1);
                    if (this.mExpression != null)
                    {
                        string arg1 = SolmetorParse.FindArg(this.mExpression, 0);
                        // Only a differing first argument causes a rewrite and a resend, so an
                        // expression that already matches is not rerun.
                        if (!refCellParam.Equals(arg1))
                        {
                            this.mExpression = SolmetorParse.ReplaceArg(this.mExpression, 0, refCellParam);
                            if (this.mInSight != null)
                            {
                                this.mInSight.GetInternalIsp().SendRunSingleRun(this.mExpression, false, true);
                            }
                        }
                    }

                    if (this.mInSight != null)
                    {
                        // The live state is taken from the sensor's current acquisition; with no
                        // sensor it counts as not live. SetLiveModeGUIState then writes it back to
                        // the sensor.
                        this.mInLiveMode = this.mInSight.LiveAcquisition;
                    }
                    else
                    {
                        this.mInLiveMode = false;
                    }
                    SetLiveModeGUIState(this.mInLiveMode);
                   
                }

            }
        }

        public SolmetorInSight InSight
        {
            get
            {
                return this.mInSight;
            }
            set
            {
                this.mInSight = value;
            }
        }

        public SolmetorInSightDisplay Display
        {
            get
            {
                return this.mDisplay;
            }
            set
            {
                this.mDisplay = value;
            }
        }

        public string Expression
        {
            get
            {
                return this.mExpression;
            }
            set
            {
                this.mExpression = value;
            }

        }

        public OcvFontMainController MainController
        {
            get
            {
                return this.mMainController;
            }
            set
            {
                this.mMainController = value;
            }

        }

        private void SetLiveModeGUIState(bool inLiveMode)
        {
            // While live, the button shows the stop caption, and opening an image, picking a
            // reference and closing are all disabled. The off branch re-enables all three.
            if (inLiveMode)
            {
                this.mView.StartStopLiveButtonText =
                    GlobalResources.GetString("OcvStopLiveCaption");
                this.mView.OpenImageEnabled = false;
                this.mView.SelectReferenceImageEnabled = false;
                this.mView.CloseDialogButtonEnabled = false;
                if (this.mInSight != null)
                {
                    this.mInSight.LiveAcquisition = true;
                }
            }
            else
            {
                this.mView.StartStopLiveButtonText =
                    GlobalResources.GetString("OcvStartLiveCaption");
                this.mView.OpenImageEnabled = true;
                this.mView.SelectReferenceImageEnabled = true;
                this.mView.CloseDialogButtonEnabled = true;
                if (this.mInSight != null)
                {
                    this.mInSight.LiveAcquisition = false;
                }
            }
        }

        public void OnStartStopLiveButtonClick()
        {
            // Flips the local flag and applies it; the sensor's acquisition is set from the flag,
            // not queried.
            this.mInLiveMode = !this.mInLiveMode;
            SetLiveModeGUIState(this.mInLiveMode);
            return;
        }

        public void OnOpenImageButtonClick()
        {
            // Uses the display's file device list and current device, with file names capped by
            // the sensor's MaxFileNameLength. Display and InSight must be set, because neither is
            // checked for null here.
            Cognex.InSight.Controls.FileDialog imageDialog = new Cognex.InSight.Controls.FileDialog(this.mDisplay.Edit.FileDialogDeviceEnumerator,
                this.mDisplay.Edit.FileDialogCurrentDevice, this.InSight.Sensor.ProcessorConstants.MaxFileNameLength);
            imageDialog.Filter = Strings.DisplayEditOpenImageFilter();

            imageDialog.SetOpenFileMode("");
            // The chosen file is loaded in FileDialog_Closed once the dialog closes.
            imageDialog.Closed += new System.EventHandler(this.FileDialog_Closed);
            this.mDisplay.OpenDialog(imageDialog, true);
        }

        private void FileDialog_Closed(object sender, System.EventArgs e)
        {
            Cognex.InSight.Controls.FileDialog fileDialog = (Cognex.InSight.Controls.FileDialog)sender;

            try
            {
                // A null FileName sends nothing.
                if (fileDialog.FileName != null)
                {
                    if (fileDialog.FileName.StartsWith(Strings.NL("ftp://")))
                    {
                        this.mInSight.GetInternalIsp().SendLoadFile(fileDialog.FileName, this.InSight.Username,
                            this.InSight.Password);

                    }
                    else
                    {
                        this.mInSight.GetInternalIsp().SendLoadBuf(fileDialog.FileName);
                    }
                }
            }
            catch (System.IO.FileNotFoundException ex)
            {
                // All three catch blocks show the same err.5506 warning, formatted with the file
                // name and the exception message.
                string loadImageDlgMsg = GlobalResources.GetString("err.5506");
                string caption = GlobalResources.GetString("GeneralStringError");
                SolmetorMessageBox.Show(String.Format(
                        CultureInfo.CurrentCulture, loadImageDlgMsg, fileDialog.FileName, ex.Message),
                        caption,
                        SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
            }
            catch (System.IO.IOException ex)
            {
                string loadImageDlgMsg = GlobalResources.GetString("err.5506");
                string caption = GlobalResources.GetString("GeneralStringError");
                SolmetorMessageBox.Show(String.Format(
                    CultureInfo.CurrentCulture, loadImageDlgMsg, fileDialog.FileName, ex.Message),
                    caption,
                    SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
            }
            catch (System.Exception ex)
            {
                string loadImageDlgMsg = GlobalResources.GetString("err.5506");
                string caption = GlobalResources.GetString("GeneralStringError");
                SolmetorMessageBox.Show(String.Format(
                    CultureInfo.CurrentCulture, loadImageDlgMsg, fileDialog.FileName, ex.Message),
                    caption,
                    SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
            }

        }

        public void OnSelectReferenceImageButtonClick()
        {
            // One flag is used for all four header-editable arguments here, and for both ToString
            // arguments in EditCellReferencesCompleted.
            bool colAndRowHeadersAreEdittable = true;
            string referenceCell = this.mView.ImageReferenceCell;
            // A one-cell range at (0, 0) is used when the view's text is empty.
            SolmetorCellRange currentReferenceCell = new SolmetorCellRange(0, 0,
                    1, 1);
            if (referenceCell.Length > 0)
            {
                // The view text is parsed into a cell location and kept, so a declined pick can
                // restore it.
                mPreviousReferenceCell = new SolmetorCellLocation(referenceCell);
                currentReferenceCell = new SolmetorCellRange(mPreviousReferenceCell);
            }
            else
            {
                mPreviousReferenceCell = SolmetorCellLocation.Invalid;
            }

            this.mReferenceCell = new SolmetorReferenceRange(currentReferenceCell, System.Drawing.Color.Red,
                false, colAndRowHeadersAreEdittable, colAndRowHeadersAreEdittable,
                colAndRowHeadersAreEdittable, colAndRowHeadersAreEdittable);
            // The grid is shown for picking and hidden again in EditCellReferencesCompleted.
            this.mDisplay.ShowGrid = true;
            // The display edits the single range; EditCellReferencesCompleted runs whether the
            // user accepts or declines.
            this.mDisplay.EditCellReferences(new SolmetorReferenceRange[] { this.mReferenceCell }, null,
                    new SolmetorEditEventHandler(this.EditCellReferencesCompleted),
                    new SolmetorCellRange(this.mDisplay.CurrentCell));
           
        }

        public bool OnClose()
        {
            // Closing is refused while live mode is on.
            bool okToClose = !mInLiveMode;
            if (okToClose)
            {
                try
                {
                    if (this.mInSight != null)
                    {
                        // Sends the current expression one last time. A lost connection is
                        // ignored, so closing still goes ahead.
                        this.mInSight.GetInternalIsp().SendRunSingleRun(this.mExpression, false, true);
                    }

                }
                catch (SolmetorNotConnectedException)
                {
                    //ignore since closing.
                }
            }
            else
            {
                // While live, closing is allowed only if the sensor is disconnected; no expression
                // is sent in that case.
                if ((this.mInSight != null) && (this.mInSight.State == SolmetorInSightState.Disconnected))
                {
                    okToClose = true;
                }
            }
            return okToClose;
        }

        private void EditCellReferencesCompleted(object sender, SolmetorEditEventArgs e)
        {
            // The same flag value used when the range was built, passed to both ToString
            // arguments.
            bool colAndRowHeadersAreEditable = true;
            if (!e.Accept)
            {
                //User declined to select a new reference cell, set textbox back to original value.
                this.mView.ImageReferenceCell = mPreviousReferenceCell.ToString(colAndRowHeadersAreEditable, 
                    colAndRowHeadersAreEditable);
            }
            else
            {
                //User selected a new reference cell.
                string refCell = this.mReferenceCell.Range.Location.ToString(
                    colAndRowHeadersAreEditable, colAndRowHeadersAreEditable);
                // The picked location replaces argument 0 and is run first, so the trainer can
                // then read the new reference. mExpression itself is not changed yet.
                string newExpr = SolmetorParse.ReplaceArg(this.mExpression, 0, refCell);
                this.mInSight.GetInternalIsp().SendRunSingleRun(newExpr, false, true);
                // The trainer is refreshed after that run; its column and row are then read back
                // and shown in the same letter-and-number form as the Subject setter uses.
                this.mOcvFontTrainer.UpdateReferenceImageInfo();
                int refCellCol = this.mOcvFontTrainer.GetReferenceImageCol();
                int refCellRow = this.mOcvFontTrainer.GetReferenceImageRow();
                char column = (char)('A' + refCellCol);
                this.mView.ImageReferenceCell = column.ToString(CultureInfo.CurrentCulture) + refCellRow.ToString(CultureInfo.CurrentCulture);
                string refCellParam = Strings.NL("$") + this.mView.ImageReferenceCell.Substring(0, 1) + Strings.NL("$") +
                    this.mView.ImageReferenceCell.Substring(1);
                // Argument 0 of the stored expression is rewritten in the "$" form. It is resent
                // only if the result differs from the expression just run, so an identical text is
                // not run twice.
                this.mExpression = SolmetorParse.ReplaceArg(this.mExpression, 0, refCellParam);
                if (!this.mExpression.Equals(newExpr))
                {
                    this.mInSight.GetInternalIsp().SendRunSingleRun(this.mExpression, false, true);
                }
            }

            // The pick state is cleared and the grid hidden after both accept and decline.
            this.mReferenceCell = null;
            this.mDisplay.ShowGrid = false;
        }

    }
}
