/*
 * Lets a user edit the backlight idle timeout and the administrator password on a touch screen.
 * The Settings and AdminPassword setters load values into working fields and refresh the display
 * through UpdateControls. The up and down buttons step the working timeout along a fixed ladder,
 * and the timeout reaches the settings object only when the OK handler runs. A new password stays
 * in the working field, read back through AdminPassword; clicking the masked password label starts
 * the same edit flow as its button.
 */
using System;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.VisionView;
using Cognex.VisionView.Common;

namespace Cognex.Telvaren.VisionView.Controls
{
    internal partial class TelvarenVisionViewAdminSettingsScreen : TelvarenScreen
    {
        /// <summary>
        /// Starts as a default instance so the screen works before Settings is assigned; the setter
        /// replaces it by reference, and the OK handler writes into whichever object it then holds.
        /// </summary>
        private TelvarenVisionViewSettings _settings = new TelvarenVisionViewSettings();

        private int _idleTimeout = 0; // Max idle time before backlight turns off (in minutes)
        /// <summary>
        /// While null, UpdateControls leaves the masked password label unchanged.
        /// </summary>
        private String _adminPassword;

        private TelvarenOKCancelPresenter _closePresenter;
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;

        public TelvarenVisionViewAdminSettingsScreen()
        {
            InitializeComponent();

            // btnOk_Click is the only handler given here, so the timeout is committed on OK alone
            // and Cancel leaves the settings object untouched.
            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel, new System.ComponentModel.CancelEventHandler(btnOk_Click), null, true);
            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpHidden, false);
        }

        public TelvarenVisionViewSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                UpdateControlsFromSettings();
            }
        }

        public String AdminPassword
        {
            get { return _adminPassword; }
            set
            {
                _adminPassword = value;
                UpdateControlsFromSettings();
            }
        }

        /// <summary>
        /// Only the idle timeout is copied in; the password has its own property, and out-of-range
        /// timeouts are clamped later by UpdateControls.
        /// </summary>
        private void UpdateControlsFromSettings()
        {
            // VisionView settings:
            _idleTimeout = _settings.IdleTimeout;

            // Final update
            UpdateControls();
        }

        private String DisplayPasswordString(String p)
        {
            // One asterisk per character, so only the length is shown; null gives an empty string.
            return p == null ? "" : new String('*', p.Length);
        }

        private void btnEditAdministratorPassword_Click(object sender, EventArgs e)
        {
            try
            {
                // The password is stored only if both prompts return OK with equal text;
                // cancelling either changes nothing, and a mismatch shows a message instead.
                TelvarenTextEntryScreen.Show(this.ScreenContainer, Strings.EnterTheNewAdministratorPassword, "", true, 62, null, delegate(TelvarenDialogResult rslt, String pwd)
                {
                    if (rslt == TelvarenDialogResult.OK)
                    {
                        TelvarenTextEntryScreen.Show(this.ScreenContainer, Strings.ReenterTheNewAdministratorPassword, "", true, 62, null, delegate(TelvarenDialogResult rslt2, String verpwd)
                        {
                            if (rslt2 == TelvarenDialogResult.OK)
                            {
                                if (verpwd == pwd)
                                {
                                    _adminPassword = pwd;
                                    UpdateControls();
                                }
                                else
                                    TelvarenMessageBox.Show(this, Strings.TheTwoPasswordsDidNotMatch, Strings.AdministratorPasswordWasNotChanged, MessageBoxButtons.OK, null);
                            }
                        });
                    }
                });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnEditAdministratorPassword_Click", ex);
            }
        }

        private void btnOk_Click(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _settings.IdleTimeout = _idleTimeout;
        }

        private void btnTimeoutUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Rounds up to the next rung of 2, 5, 10, 20, 30, 45, 60; off-ladder values snap
                // up, e.g. 7 gives (12/5)*5 = 10 and 50 gives (65/15)*15 = 60.
                if (_idleTimeout < 2)
                    _idleTimeout = 2;
                else if (_idleTimeout < 10)
                    _idleTimeout = ((_idleTimeout + 5) / 5) * 5;
                else if (_idleTimeout < 30)
                    _idleTimeout = ((_idleTimeout + 10) / 10) * 10;
                else if (_idleTimeout < 60)
                    _idleTimeout = ((_idleTimeout + 15) / 15) * 15;
                else
                    _idleTimeout = 60;

                _idleTimeout = Math.Max(1, Math.Min(60, _idleTimeout));
                UpdateControls();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnTimeoutUp_Click", ex);
            }
        }

        private void btnTimeoutDown_Click(object sender, EventArgs e)
        {
            try
            {
                // Walks the same ladder down: 60 gives (59/15)*15 = 45, 30 gives (29/10)*10 = 20,
                // 10 gives 5, 5 gives 2, and 2 or less gives 0, shown as never.
                if (_idleTimeout > 30)
                    _idleTimeout = ((_idleTimeout - 1) / 15) * 15;
                else if (_idleTimeout > 10)
                    _idleTimeout = ((_idleTimeout - 1) / 10) * 10;
                else if (_idleTimeout > 5)
                    _idleTimeout = ((_idleTimeout - 1) / 5) * 5;
                else if (_idleTimeout > 2)
                    _idleTimeout = 2;
                else
                    _idleTimeout = 0;

                UpdateControls();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnTimeoutDown_Click", ex);
            }
        }

        private void UpdateControls()
        {
            // Clamping to 0..60 also covers values loaded from settings; the buttons disable at
            // each end so the ladder cannot run past it.
            _idleTimeout = Math.Max(0, Math.Min(60, _idleTimeout));
            btnTimeoutDown.Enabled = _idleTimeout > 0;
            btnTimeoutUp.Enabled = _idleTimeout < 60;
            txtTimeout.Text = (_idleTimeout > 0) ? String.Format(Strings.BacklightInactivityTimeout_1, _idleTimeout.ToString()) : Strings.BacklightIntensityTimeoutNever;

            if (_adminPassword != null)
                txtAdministratorPassword.Text = DisplayPasswordString(_adminPassword);
        }
    }
}
