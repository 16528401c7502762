using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
     /// <summary>
     /// Keeps the sensor's pass/fail settings in mPassFailSettings between InitializeGui and
     /// OnClosing. Nothing is sent to the sensor until the dialog closes with OK.
     /// </summary>
     [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Required by controller.")]
    public class OverallPassFailController
    {
        private SolmetorPassFailSettings mPassFailSettings;
        private SolmetorReferenceRange mReferenceSelectModeCell; 
        private SolmetorCellLocation mDisplayCurrentCellLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mPreviousReferenceLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mPassFailCellLocation = SolmetorCellLocation.Invalid;
        private bool mPassFailCellInUse;
        private readonly IOverallPassFailView mView;
        private SolmetorInSight mInSight;
        private SolmetorInSightDisplay mDisplay;

        /// <summary>
        /// Create an instance that manages the OverallPassFailStatistics view.
        /// </summary>
        /// <param name="view">The OverallPassFailStatistics view this presenter is controlling.</param>
        public OverallPassFailController(IOverallPassFailView view)
        {
            mView = view;
        }

        /// <summary>
        /// Gets or sets the reference to the InSight object for which this controller is managing an GUI.
        /// </summary>
        /// <value>The in sight.</value>
        public SolmetorInSight InSight
        {
            get { return this.mInSight; }
            set { mInSight = value; }
        }

        /// <summary>
        /// The display this class is attached to
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            get { return this.mDisplay;}
            set { mDisplay = value; }
        }

        /// <summary>
        /// Gets or sets the display's current cell.
        /// </summary>
        /// <value>The display current cell location.</value>
        public SolmetorCellLocation DisplayCurrentCellLocation
        {
            get { return this.mDisplayCurrentCellLocation; }
            set { this.mDisplayCurrentCellLocation = value; }
        }

        /// <summary>
        /// Gets the pass fail cell location.
        /// </summary>
        /// <value>The pass fail cell location.</value>
        public SolmetorCellLocation PassFailCellLocation
        {
            get { return this.mPassFailCellLocation; }
        }

        #region Control Logic

        /// <summary>
        /// Read the current setup from the sensor and update the GUI to reflect it.
        /// </summary>
        public void InitializeGui()
        {
            try
            {
                // Read the current overall test settings from the sensor and set the GUI 
                // text boxes and list boxes to the appropriate values.  Enable the appropriate
                // controls based on the current information in the overall pass/fail test.
                mPassFailSettings = InSight.GetInternalIsp().SendGetPassFail();
                if (mPassFailSettings != null)
                {
                    mView.NegativeValueSelectedIndex = (int)mPassFailSettings.StatusNeg;
                    mView.PositiveValueSelectedIndex = (int)mPassFailSettings.StatusPos;
                    mView.ZeroValueSelectedIndex = (int)mPassFailSettings.StatusZero;
                    // A valid display current cell takes priority over the location stored on the
                    // sensor. Opening the dialog while a cell is selected proposes that cell.
                    if (mDisplayCurrentCellLocation.IsValid)
                    {
                        mPassFailCellLocation = mDisplayCurrentCellLocation;
                        mPassFailCellInUse = true;
                        mView.UseOverallPassFailCellChecked = true;
                        WriteCellTextToGui();
                    }
                    else
                    {
                        // A row of -1 marks that no pass/fail cell is set. The same marker is
                        // written back in OnClosing when the checkbox is cleared.
                        if (mPassFailSettings.Location.Row != -1)
                        {
                            mPassFailCellLocation = mPassFailSettings.Location;
                            if (mPassFailCellLocation.IsValid)
                            {
                                mPassFailCellInUse = true;
                                mView.UseOverallPassFailCellChecked = true;
                                WriteCellTextToGui();
                            }
                            else
                            {
                                mPassFailCellInUse = false;
                                mView.UseOverallPassFailCellChecked = false;
                                ClearCellText();
                            }
                        }
                        else
                        {
                            mPassFailCellInUse = false;
                            mView.UseOverallPassFailCellChecked = false;
                            ClearCellText();
                        }
                    }
                    SetGuiControlEnabledStates(mPassFailCellInUse);
                }
                else
                {
                    HandleErrorsDuringLaunch();
                }
            }
            catch (SolmetorCommunicationException e)
            {
                HandleExceptionDuringLaunch(e.Message);                
            }
            catch (SolmetorException e)
            {
                HandleExceptionDuringLaunch(e.Message);                
            }
            catch (System.ArgumentOutOfRangeException e) //CR 16091 - added AOOE catch in case the GUI says Overall Pass/Fail 
                                                         //could not be launched while the GUI is busy with a long operation
                                                         //like a download or Edit>Cells exit
            {
                HandleExceptionDuringLaunch(e.Message);                
            }
        }

        private void HandleExceptionDuringLaunch(string message)
        {
            SolmetorMessageBox.Show(message, InSightDisplay.InSightDisplayUnableToCompleteActionCaption, SolmetorMessageBoxButtons.Close, SolmetorMessageBoxIcons.Error);
            HandleErrorsDuringLaunch();
        }

        private void HandleErrorsDuringLaunch()
        {
            SetGuiControlEnabledStates(false);
            // On a failed launch the checkbox itself is disabled too, so the user cannot turn
            // controls back on when no settings were read.
            mView.UseOverallPassFailCellEnabled = false;
        }

        private void SetGuiControlEnabledStates(bool passFailCellInUse)
        {
            mView.SelectCellEnabled = passFailCellInUse;
            mView.NegativeValueEnabled = passFailCellInUse;
            mView.PositiveValueEnabled = passFailCellInUse;
            mView.ZeroValueEnabled = passFailCellInUse; 
            mView.CellValueEqualZeroEnabled = passFailCellInUse; 
            mView.CellValueNegativeEnabled = passFailCellInUse;
            mView.CellValuePositiveEnabled = passFailCellInUse; 
            mView.StatusEnabled = passFailCellInUse; 
            mView.OverallPassFailCellEnabled = passFailCellInUse; 
            mView.CellInUseEnabled = passFailCellInUse;
        }

        /// <summary>
        /// Handle the "Use overall pass/fail cell" checkbox changed event by enabling and disabling GUI
        /// controls.  In addition, remove the cell text from the text box if the checkbox is unchecked
        /// or update textbox to the shown cell otherwise.
        /// </summary>
        public void OnUseOverallPassFailCellCheckedChanged()
        {
            mPassFailCellInUse = mView.UseOverallPassFailCellChecked;
            if (mPassFailCellInUse)
            {
                // Fallback order when the checkbox is turned on: the last chosen cell, then the
                // display's current cell, then cell 0,0 on the current sheet.
                if (mPassFailCellLocation.IsValid)
                {
                    WriteCellTextToGui();
                }
                else if (mDisplayCurrentCellLocation.IsValid)
                {                    
                    mPassFailCellLocation = mDisplayCurrentCellLocation;
                    WriteCellTextToGui();
                }
                else
                {
                    mPassFailCellLocation = new SolmetorCellLocation(Display.SheetContext.CurrentSheet, 0, 0);
                    WriteCellTextToGui();
                }
            }
            else
            {
                ClearCellText();
            }
            SetGuiControlEnabledStates(mPassFailCellInUse);
        }

        /// <summary>
        /// Handle the "Select Cell" button event using the appropriate tools in the Display class.
        /// </summary>
        public void OnSelectCell()
        {
            if(mPassFailCellLocation.IsValid)
            {
                mPreviousReferenceLocation = mPassFailCellLocation;
            }
            else
            {
                // With no valid cell, selection mode starts at 0,0 so the reference range always
                // has an anchor.
                mPreviousReferenceLocation = new SolmetorCellLocation(0,0);
            }
            mReferenceSelectModeCell  = new SolmetorReferenceRange(new SolmetorCellRange(mPreviousReferenceLocation), System.Drawing.Color.Red, false, true, true, true, true);
            Display.EditCellReferences(new SolmetorReferenceRange[] { mReferenceSelectModeCell}, null, new SolmetorEditEventHandler(EditCellReferencesCompleted), SolmetorCellRange.Empty);
        }

        /// <summary>
        /// When the cells are done being selected, update the GUI with the cell.
        /// </summary>
        /// <param name="sender">Who called EditCellReferencesCompleted.</param>
        /// <param name="e">Any parameters passed to the callback.</param>
        private void EditCellReferencesCompleted(object sender, SolmetorEditEventArgs e)
        {
            // Cancelling selection mode keeps the previous cell. The reference is cleared in both
            // cases so a stale range is never read later.
            if (e.Accept && mReferenceSelectModeCell != null)
            {
                mPassFailCellLocation = mReferenceSelectModeCell.Range.Location;
                WriteCellTextToGui();
            }
            mReferenceSelectModeCell = null;
        }

        /// <summary>
        /// Save changes made in the GUI to the InSight device.
        /// </summary>
        /// <param name="dlgResult">The result of the dialog.</param>
        public void OnClosing(DialogResult dlgResult)
        {
            if (dlgResult == DialogResult.OK)
            {
                if (mPassFailSettings != null)
                {
                    // Clearing the checkbox only resets the row to -1. The other location fields
                    // and the status levels are still sent as edited.
                    if (!mView.UseOverallPassFailCellChecked)
                    {
                        mPassFailSettings.Location.Row = -1;
                    }
                    else
                    {
                        // If the checkbox is on but no valid cell was ever chosen, the location
                        // read from the sensor is kept unchanged.
                        if (mPassFailCellLocation.IsValid)
                        {
                            mPassFailSettings.Location = mPassFailCellLocation;
                        }
                    }
                    try
                    {
                        InSight.GetInternalIsp().SendSetPassFail(mPassFailSettings);
                    }
                    catch (SolmetorCommunicationException e)
                    {
                        SolmetorMessageBox.Show(e.Message, InSightDisplay.InSightDisplayUnableToCompleteActionCaption, SolmetorMessageBoxButtons.Close, SolmetorMessageBoxIcons.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Update the Gui's cell text box with the cell location.
        /// </summary>
        private void WriteCellTextToGui()
        {
            if (mPassFailCellLocation.IsValid)
            {
                // Writes the location without its sheet. An invalid location leaves the previous
                // text in place.
                mView.CellInUseText = mPassFailCellLocation.ToString(SheetToStringOptions.Omit, 
                                                                             false, false);
            }
        }

        /// <summary>
        /// Clear the cell text box.
        /// </summary>
        private void ClearCellText()
        {
            mView.CellInUseText = string.Empty;
        }
        /// <summary>
        /// Save the watch cell behavior.
        /// </summary>
        public void OnWatchCellStatusNegativeValueChanged()
        {
            if((mPassFailSettings != null) && 
                (mView.NegativeValueSelectedIndex >= 0) && (mView.NegativeValueSelectedIndex <= 3))
            {
                    mPassFailSettings.StatusNeg = (SolmetorStatusLevel)(mView.NegativeValueSelectedIndex);
            }
        }

        /// <summary>
        /// Save the zero behavior.
        /// </summary>
        public void OnWatchCellStatusZeroValueChanged()
        {
            if ((mPassFailSettings != null) &&
                (mView.ZeroValueSelectedIndex >= 0) && (mView.ZeroValueSelectedIndex <= 3))
            {
                    mPassFailSettings.StatusZero = (SolmetorStatusLevel)(mView.ZeroValueSelectedIndex);
            }
        }

        /// <summary>
        /// Save the positive behavior.
        /// </summary>
        public void OnWatchCellStatusPositiveValueChanged()
        {
            if ((mPassFailSettings != null) &&
                (mView.PositiveValueSelectedIndex >= 0) && (mView.PositiveValueSelectedIndex <= 3))
            {
                mPassFailSettings.StatusPos = (SolmetorStatusLevel)(mView.PositiveValueSelectedIndex);
            }
        }

        #endregion
    }
}
