/*
 * Edits one filmstrip options object through this screen. The constructor copies the options into
 * the controls, and UpdateSaveControls then keeps the auto-save buttons, location text and OK
 * button consistent whenever a checkbox, arrow button or location change touches them. The
 * auto-save count is held as an index into a fixed table that the arrow buttons move up and down.
 * On OK, btnOk_Click writes every control back into the options object, which the location
 * sub-screen may have replaced by then.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.UserInterface;
using Cognex.VisionView.Common;

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// This screen allows the user to configure the filmstrip options.
    /// </summary>
    public partial class TelvarenFilmstripOptionsScreen : TelvarenScreen
    {
        /// <summary>
        /// Allowed auto-save counts in ascending order; the last entry, -1, is shown as the
        /// FilmStripOptionsAll string rather than as a number.
        /// </summary>
        private static int[] __autoSaveOptions = new int[] { 10, 25, 50, 100, 250, 500, 1000, -1};
        #region Member Variables

        private TelvarenFilmstripOptions _filmstripOptions;
        /// <summary>
        /// Holds an index into __autoSaveOptions, not a count; it stays within 0..7 because
        /// UpdateSaveControls disables the down button at 0 and the up button at the last index.
        /// </summary>
        private int _numberOfAutoSaveImages;
        private TelvarenOKCancelPresenter _closePresenter;
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;

        #endregion

        #region Constructor

        public TelvarenFilmstripOptionsScreen(TelvarenFilmstripOptions filmstripOptions)
        {
            // The caller's object is kept by reference, so btnOk_Click changes it in place unless
            // btnChangeLocation_Click swaps in the sub-screen's result.
            _filmstripOptions = filmstripOptions;

            InitializeComponent();

            chkChangeRejectAction.Checked = _filmstripOptions.AllowChangeRejectAction;
            chkSaveImages.Checked = _filmstripOptions.AllowSaveImages;

            // These indexes must match the order of the selector's Choices in the designer
            // (Continue, Pause, Freeze); any other action leaves no selection, which btnOk_Click
            // maps back to None.
            switch (_filmstripOptions.FilmstripRejectAction) {
                case TelvarenFilmstripRejectAction.Continue:
                    selectRejectAction.SelectedIndex = 0;
                    break;
                case TelvarenFilmstripRejectAction.Pause:
                    selectRejectAction.SelectedIndex = 1;
                    break;
                case TelvarenFilmstripRejectAction.Freeze:
                    selectRejectAction.SelectedIndex = 2;
                    break;
                default:
                    selectRejectAction.SelectedIndex = -1;
                    break;
            }

            numPauseDelay.Value = _filmstripOptions.PauseInterval;
            txtLocation.Text = _filmstripOptions.SaveImageNetworkLocation;

            chkAutoSave.Checked = _filmstripOptions.AutomaticallySaveRejectedImages;
            chkDisableAutoSaveFailureWarnings.Checked = _filmstripOptions.DisableAutoSaveWarnings;
            
            // Example: a stored count of 100 gives index 3; a count missing from the table, such
            // as 75, gives -1 and falls back to index 7, the -1 entry.
            int i = Array.IndexOf(__autoSaveOptions, _filmstripOptions.NumberOfAutoSaveImages);
            _numberOfAutoSaveImages = i == -1 ? __autoSaveOptions.Length - 1 : i;

            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel, btnOk_Click, null, true);

            // Has to run after _numberOfAutoSaveImages is set, because it indexes the table with
            // it to fill txtAutoSave.
            UpdateSaveControls(this, EventArgs.Empty);

            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpPanel, false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the filmstrip options.
        /// </summary>
        public TelvarenFilmstripOptions FilmstripOptions
        {
            get { return _filmstripOptions; }
        }

        #endregion


        #region Event Handlers

        /// <summary>
        /// Runs when the OK presenter fires; any exception is logged and swallowed, so e is never
        /// cancelled here.
        /// </summary>
        private void btnOk_Click(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                _filmstripOptions.AllowChangeRejectAction = chkChangeRejectAction.Checked;
                _filmstripOptions.AllowSaveImages = chkSaveImages.Checked;

                TelvarenFilmstripRejectAction rejectAction;
                switch (selectRejectAction.SelectedIndex) {
                    case 0:
                        rejectAction = TelvarenFilmstripRejectAction.Continue;
                        break;
                    case 1:
                        rejectAction = TelvarenFilmstripRejectAction.Pause;
                        break;
                    case 2:
                        rejectAction = TelvarenFilmstripRejectAction.Freeze;
                        break;
                    default:
                        rejectAction = TelvarenFilmstripRejectAction.None;
                        break;
                }
                // The comparison has to come before the assignment below, or the old and new
                // actions would always be equal and the settings would never be cleared.
                if (rejectAction != _filmstripOptions.FilmstripRejectAction) {
                    TelvarenVisionViewRejectActionSettings.Clear();
                }

                _filmstripOptions.FilmstripRejectAction = rejectAction;

                _filmstripOptions.AutomaticallySaveRejectedImages = chkAutoSave.Checked;
                _filmstripOptions.DisableAutoSaveWarnings = chkDisableAutoSaveFailureWarnings.Checked;
                _filmstripOptions.NumberOfAutoSaveImages = __autoSaveOptions[_numberOfAutoSaveImages];
                // Math.Round uses banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4, although
                // DecimalPlaces is 0.
                _filmstripOptions.PauseInterval = (int)Math.Round(numPauseDelay.Value);
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("btnOk_Click", exception);
            }
        }

        /// <summary>
        /// Shows the screen that allows the user to change the directory to save images to.
        /// </summary>
        private void btnChangeLocation_Click(object sender, EventArgs e)
        {
            try
            {
                // The sub-screen starts from the current options; on OK its result replaces
                // _filmstripOptions, so later writes and the FilmstripOptions property use the new
                // object.
                TelvarenFileLocationConfigurationScreen screen = new TelvarenFileLocationConfigurationScreen(_filmstripOptions);
                ScreenContainer.ShowScreen(screen,
                    delegate(TelvarenDialogResult rslt)
                    {
                        if (rslt == TelvarenDialogResult.OK)
                        {
                            _filmstripOptions = screen.FilmstripOptions;
                            UpdateSaveControls(this, EventArgs.Empty);
                        }
                    });
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("btnChangeLocation_Click", exception);
            }
        }

        /// <summary>
        /// Wired to CheckStateChanged of chkAutoSave and chkSaveImages and also called directly
        /// after each index or location change, so it recomputes everything from the current state.
        /// </summary>
        private void UpdateSaveControls(object sender, EventArgs e)
        {
            try
            {
                //Update buttons
                btnAutoOptionDown.Enabled = chkAutoSave.Checked && _numberOfAutoSaveImages != 0;
                btnAutoOptionUp.Enabled = chkAutoSave.Checked && _numberOfAutoSaveImages != __autoSaveOptions.Length - 1;

                txtAutoSave.Enabled = chkAutoSave.Checked;
                chkDisableAutoSaveFailureWarnings.Enabled = chkAutoSave.Checked;

                // Example: index 2 shows "50"; index 7 holds -1 and shows the FilmStripOptionsAll
                // string.
                txtAutoSave.Text = __autoSaveOptions[_numberOfAutoSaveImages] == -1
                    ? Strings.FilmStripOptionsAll
                    : __autoSaveOptions[_numberOfAutoSaveImages].ToString();

                // For a network location, OK is disabled only when saving or auto-saving is
                // checked and the location is null or empty; otherwise OK stays enabled.
                if (!_filmstripOptions.SaveImagesToUsb)
                {
                    txtLocation.Text = _filmstripOptions.SaveImageNetworkLocation;
                    if (chkSaveImages.Checked || chkAutoSave.Checked)
                    {
                        if (String.IsNullOrEmpty(txtLocation.Text))
                        {
                            btnOk.Enabled = false;
                            lblLocation.Text = Strings.SaveImageStorageLocationIsRequired;
                        }
                        else
                        {
                            lblLocation.Text = Strings.SaveImageStorageLocation;
                            btnOk.Enabled = true;
                        }
                    }
                    else
                    {
                        lblLocation.Text = Strings.SaveImageStorageLocation;
                        btnOk.Enabled = true;
                    }
                }
                else
                {
                    lblLocation.Text = Strings.SaveImageStorageLocation;
                    // The USB branch shows a media-type prefix followed by the USB location and
                    // never blocks OK.
                    string storageType = TelvarenPlatformServices.GetService<IHardwareService>().SupportsRemovableMedia()? 
                        Strings.SaveImageRemovableMedia: Strings.SaveImageUsbDisk;
                    txtLocation.Text = storageType + _filmstripOptions.SaveImageUsbLocation;
                    btnOk.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("UpdateSaveControls", exception);
            }
        }


        /// <summary>
        /// Decrements the index in __autoSaveOptions.
        /// </summary>
        private void btnAutoSaveOptionDown_Click(object sender, EventArgs e)
        {
            // Never goes below 0, because the down button is disabled at index 0 and this handler
            // only runs from that button.
            _numberOfAutoSaveImages--;
            UpdateSaveControls(this, EventArgs.Empty);
        }

        private void btnAutoSaveOptionUp_Click(object sender, EventArgs e)
        {
            // Never passes the last index, because UpdateSaveControls disables the up button
            // there.
            _numberOfAutoSaveImages++;
            UpdateSaveControls(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles the Click event of the chkAutoSave control.
        /// </summary>
        private void UpdateAutoSaveEnabled(object sender, EventArgs e)
        {
            // On a click, only the arrow buttons and txtAutoSave are refreshed here; the
            // CheckStateChanged handler also updates the warnings checkbox and the OK button.
            btnAutoOptionDown.Enabled = chkAutoSave.Checked && _numberOfAutoSaveImages != 0;
            btnAutoOptionUp.Enabled = chkAutoSave.Checked && _numberOfAutoSaveImages != __autoSaveOptions.Length - 1;

            txtAutoSave.Enabled = chkAutoSave.Checked;
        }

        #endregion
    }
}
