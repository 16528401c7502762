/*
 * Lets an operator edit the sensor login name, the sensor password and an authentication mode held
 * in a TelvarenVisionViewSettings object. Assigning Settings loads its values into the controls.
 * Edits then live in the name label, the selector and a private password field until btnOk_Click
 * copies them back into the same object. The name and the password are entered through
 * TelvarenTextEntryScreen callbacks, and the password is entered twice for confirmation. Selector
 * values 0, 1 and 2 are converted to and from two boolean request flags in both directions.
 */
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.UserInterface;
using System;
using System.ComponentModel;
using Cognex.VisionView.Common;
using System.Windows.Forms;

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// Screen for configure connection settings for a Vision View sensor.
    /// </summary>
    internal partial class TelvarenVisionViewSensorSettingsScreen : TelvarenScreen
    {
        #region Members

        /// <summary>
        /// Passes btnOk_Click as the OK handler; that handler sets e.Cancel when its validation
        /// fails.
        /// </summary>
        private TelvarenOKCancelPresenter _closePresenter;
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;

        /// <summary>
        /// No InitControlsFromSettings call is made for this default, so the controls keep their
        /// designer values until Settings is assigned.
        /// </summary>
        private TelvarenVisionViewSettings _settings = new TelvarenVisionViewSettings();

        #region state variables
        /// <summary>
        /// Holds the password being edited apart from the label, which only shows a mask; it
        /// reaches the settings object only in btnOk_Click.
        /// </summary>
        private string _sensorPassword = string.Empty;
        #endregion

        #endregion


        /// <summary>
        /// Creates a new instance of TelvarenVisionViewSensorSettingsScreen.
        /// </summary>
        public TelvarenVisionViewSensorSettingsScreen()
        {
            // Must run first, because both presenters take controls that InitializeComponent
            // creates.
            InitializeComponent();

            _closePresenter = new TelvarenOKCancelPresenter(
                this,
                btnOk,
                btnCancel,
                btnOk_Click,
                null,
                true);

            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(
                this,
                grpSecurity,
                false);
        }

        #region properties
        /// <summary>
        /// Gets or sets Vision View Settings.
        /// </summary>
        public TelvarenVisionViewSettings Settings
        {
            get { return _settings; }
            set
            {
                // The screen keeps this reference and writes into it on OK, so the caller's own
                // instance receives the changes.
                _settings = value;
                InitControlsFromSettings();
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Initializes the control states based on the current connection settings.
        /// </summary>
        private void InitControlsFromSettings()
        {
            // An empty name is shown as the Strings.UserNameDefault placeholder; btnOk_Click turns
            // that placeholder back into an empty string.
            if (String.IsNullOrEmpty(_settings.ConnectedUserName))
                txtSensorUserName.Text = Strings.UserNameDefault;
            else
                txtSensorUserName.Text = _settings.ConnectedUserName;

            // The flag branches below are the reverse of the mapping in btnOk_Click;
            // RequestOperatorName set without RequestOperatorAuthentication loads as value 0.
            _sensorPassword = _settings.SensorUserPassword;

            // login radiobutton
            if (!_settings.RequestOperatorAuthentication)
                selAuthentication.SelectedValue = 0;
            else if (!_settings.RequestOperatorName)
                selAuthentication.SelectedValue = 1;
            else
                selAuthentication.SelectedValue = 2;

            UpdateControls();
        }

        private void UpdateControls()
        {
            // The label gets the mask, never the password itself.
            txtSensorPassword.Text = DisplayPasswordString(_sensorPassword);
        }

        /// <summary>
        /// Returns a masked placeholder for the password, or an empty string if there is none.
        /// </summary>
        private string DisplayPasswordString(string p)
        {
            // The mask has a fixed length, so it shows only whether a password exists, not how
            // long it is.
            if (!string.IsNullOrEmpty(p))
            {
                return "******";
            }
            else
                return string.Empty;
        }
        #endregion

        #region event handlers
        private void btnEditSensorPassword_Click(Object sender, EventArgs e)
        {
            try
            {
                // Opens two entry screens in sequence; the second opens only after the first
                // returns OK, and its callback compares its text with the first entry captured by
                // the closure. Cancelling either screen leaves _sensorPassword unchanged, and two
                // empty entries match, which clears the password.
                TelvarenTextEntryScreen.Show(
                        ScreenContainer,
                        Strings.EnterTheNewSensorPassword,
                        "",
                        true,
                        62,
                        null,
                        delegate(TelvarenDialogResult rslt, String pwd)
                        {
                            if (rslt == TelvarenDialogResult.OK)
                            {
                                TelvarenTextEntryScreen.Show(
                                    ScreenContainer,
                                    Strings.ReenterTheNewSensorPassword,
                                    "",
                                    true,
                                     62,
                                     null,
                                    delegate(TelvarenDialogResult rslt2, String verpwd)
                                    {
                                        if (rslt2 == TelvarenDialogResult.OK)
                                        {
                                            if (verpwd == pwd)
                                            {
                                                _sensorPassword = pwd;
                                                UpdateControls();
                                            }
                                            else
                                            {
                                                // On a mismatch the stored password and its mask
                                                // stay as they were.
                                                TelvarenMessageBox.Show(
                                                    this,
                                                    Strings.TheTwoPasswordsDidNotMatch,
                                                    Strings.SensorPasswordWasNotChanged,
                                                    MessageBoxButtons.OK,
                                                    null);
                                            }
                                        }
                                    });
                            }
                        });
            }
            catch (Exception ex)
            {
                // Catches exceptions raised while opening the first entry screen; the callbacks
                // run later, when the entry screens return.
                TelvarenApplication.LogCriticalException("btnEditSensorPassword_Click", ex);

            }
        }

        private void btnEditConnectionUserName_Click(object sender, EventArgs e)
        {
            try
            {
                // Pre-fills the entry with the current label text, which may be the placeholder.
                TelvarenTextEntryScreen.Show(
                                   ScreenContainer,
                                   Strings.EnterNewSensorUserNameOrEmpty,
                                   txtSensorUserName.Text,
                                    false,
                                    63,
                                    null,
                                   delegate(TelvarenDialogResult rslt, String name)
                                   {
                                       if (rslt == TelvarenDialogResult.OK)
                                       {
                                           // An empty entry and an entry equal to the placeholder
                                           // both show the placeholder, so the label is never left
                                           // blank.
                                           if (String.IsNullOrEmpty(name) || (name == Strings.UserNameDefault))
                                           {
                                               txtSensorUserName.Text = Strings.UserNameDefault;
                                           }
                                           else
                                           {
                                               txtSensorUserName.Text = name;
                                           }
                                       }
                                   });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnEditConnectionUserName_Click", ex);
            }
        }

        private void btnOk_Click(object sender, CancelEventArgs e)
        {
            // Value 1 requests authentication without an operator name, so the sensor password
            // must be non-empty; the OK is refused and nothing is written to the settings.
            if (string.IsNullOrEmpty(_sensorPassword) && selAuthentication.SelectedValue == 1)
            {
                TelvarenMessageBox.Show(
                    this,
                    Strings.PasswordOnlyNeedsPassword,
                    null,
                    MessageBoxButtons.OK,
                    null);
                e.Cancel = true;
            }
            else
            {
                // The label is the only store for the edited name, so it is read back here.
                String s = txtSensorUserName.Text;

                _settings.ConnectedUserName = (String.IsNullOrEmpty(s) || (s == Strings.UserNameDefault)) ?
                    String.Empty : s;
                _settings.SensorUserPassword = _sensorPassword;

                // Example: value 1 gives 1 > 0 true and 1 > 1 false, so authentication is
                // requested without a name. Value 0 sets both flags false, and value 2 sets both
                // true.
                _settings.RequestOperatorAuthentication = selAuthentication.SelectedValue > 0;
                _settings.RequestOperatorName = selAuthentication.SelectedValue > 1;

                // Operator-provided credentials are cleared unless both flags are true, which only
                // selector value 2 produces.
                if (_settings.RequestOperatorName == false || _settings.RequestOperatorAuthentication == false)
                {
                    _settings.OperatorProvidedSensorUserName = null;
                    _settings.OperatorProvidedSensorPassword = null;
                }
            }
        }
        #endregion
    }
}
