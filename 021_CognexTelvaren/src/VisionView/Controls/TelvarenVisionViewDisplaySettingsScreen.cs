using System;
using System.ComponentModel;
using System.Globalization;
using Cognex.VisionView.Common;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.ComponentModel;
using Microsoft.Win32;

namespace Cognex.Telvaren.VisionView.Controls
{
    using Cognex.Telvaren.Controls;
    using Strings = Cognex.Telvaren.VisionView.Strings;
    using Cognex.Telvaren.UserInterface;
    using Cognex.VisionView.Platform.Services;

    /// <summary>
    /// A screen to display and edit value related to the screen backlight. 
    /// </summary>
	internal partial class TelvarenVisionViewDisplaySettingsScreen : TelvarenScreen
    {
        private TelvarenVisionViewSettings _settings = new TelvarenVisionViewSettings();
        private int _intensity = 70;
        private int _dimIntensity = 10;
        private int _timeout = 30 * 60; // seconds, then minutes once loaded
        private int _initIntensity = 50;
        private int _initDimIntensity = 50;
        private int _initTimeout = 30;
        private bool _intensitySupported = false;
        TelvarenOKCancelPresenter _closePresenter;
		
        /// <summary>
        /// Initializes a new instance of the TelvarenVisionViewDisplaySettingsScreen class.
        /// </summary>
        public TelvarenVisionViewDisplaySettingsScreen()
        {
            InitializeComponent();

#if !SIMULATOR
            try
            {
				IBackLightService _backlightService = (IBackLightService)TelvarenPlatformServices.GetPlatform().GetService(typeof(IBackLightService));
                _intensitySupported = _backlightService.IsIntensitySupported();
                if (_intensitySupported)
                {
                    _intensity = _backlightService.BacklightGetActiveIntensity();
                    _dimIntensity = _backlightService.BacklightGetIdleIntensity();
                }
                else
                {
                    _intensity = 100;
                    _dimIntensity = 0;
                }
                _timeout = _backlightService.GetIdleTimeout();
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("TelvarenVisionViewDisplaySettingsScreen(): " + ex.Message);

                _intensity = 70;
                _dimIntensity = 40;
                _timeout = 30 * 60;
            }
#endif //!SIMULATOR

            _initIntensity = _intensity;
            _initDimIntensity = _dimIntensity;
            _initTimeout = _timeout;
            _timeout = _timeout < 0 ? 0 : (_timeout + 59) / 60;

            _closePresenter = new TelvarenOKCancelPresenter(
                this, //ParentScreen
                btnOk, //OK button
                btnCancel, //Cancel button
                new CancelEventHandler(btnOk_Click), //optional OK button event handler
                new EventHandler(btnCancel_Click) //optional Cancel button event handler
            );

            UpdateControls();
            UpdateControlsFromSettings();
        }

        #region Public properties

        /// <summary>
        /// Gets or sets the instance of TelvarenVisionViewSettings the screen is editing.
        /// </summary>
        public TelvarenVisionViewSettings Settings
        {
            get { return _settings; }
            set 
            { 
                _settings = value; 
                UpdateControlsFromSettings(); 
            }
        }
        #endregion //Public properties

        #region Event handlers

        private void btnOk_Click(object sender, CancelEventArgs e)
        {
            try
            {
                _settings.ResetPowerStateOnNewImage = chkNoImages.Checked;
                Registry.LocalMachine.Flush();
            }
            catch (Exception exp)
            {
                TelvarenApplication.LogCriticalException("btnOk_Click", exp);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
#if !SIMULATOR
                try
                {
					IBackLightService _backlightService = (IBackLightService)TelvarenPlatformServices.GetPlatform().GetService(typeof(IBackLightService));
                    _backlightService.SetIdleTimeout(_initTimeout);
                    if (_backlightService.IsIntensitySupported())
                    {
                        _backlightService.BacklightSetIdleIntensity(_initDimIntensity);
                        _backlightService.BacklightSetActiveIntensity(_initIntensity);
                    }
                }
                catch (Exception ex)
                {
                    TelvarenTrace.TraceError("TelvarenVisionViewDisplaySettingsScreen.btnCancel_Click: " + ex.Message);
                }
#endif // !SIMULATOR

                Registry.LocalMachine.Flush();
            }
            catch (Exception exp)
            {
                TelvarenApplication.LogCriticalException("btnCancel_Click", exp);
            }
        }

        /// <summary>
        /// Responds to the calibrate button.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event state.</param>
        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            try
            {
                if (TelvarenBullInChinaShop.AutomatedTestingActive)
                    return;

                TelvarenTouchCalibrationScreen screen = new TelvarenTouchCalibrationScreen();
                ScreenContainer.ShowScreen(screen);
            }
            catch (Exception exp)
            {
                TelvarenApplication.LogCriticalException("btnCalibrate_Click", exp);
            }
        }

        /// <summary>
        /// Responds to the intensity up button.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event state.</param>
        private void btnIntensityUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (_intensity < 100)
                {
                    _intensity = (_intensity + 10) / 10 * 10;
                }

                _intensity = Math.Max(10, Math.Min(100, _intensity));

                UpdateControls();
            }
            catch (Exception exp)
            {
                TelvarenApplication.LogCriticalException("btnIntensityUp_Click", exp);
            }
        }

        /// <summary>
        /// Responds to the intensity down button.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event state.</param>
        private void btnIntensityDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (_intensity > 10)
                {
                    _intensity = (_intensity - 1) / 10 * 10;
                }

                _intensity = Math.Max(10, Math.Min(100, _intensity));
                _dimIntensity = Math.Min(_dimIntensity, _intensity);

                UpdateControls();
            }
            catch (Exception exp)
            {
                TelvarenApplication.LogCriticalException("btnIntensityDown_Click", exp);
            }
        }

        /// <summary>
        /// Responds to the dim intensity up button.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event state.</param>
        private void btnDimIntensityUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (_dimIntensity < 100)
                {
                    _dimIntensity = (_dimIntensity + 10) / 10 * 10;
                    _dimIntensity = Math.Max(10, Math.Min(100, _dimIntensity));
                    _intensity = Math.Max(_dimIntensity, _intensity);
                }

                UpdateControls();
            }
            catch (Exception exp)
            {
                TelvarenApplication.LogCriticalException("btnDimIntensityUp_Click", exp);
            }
        }

        /// <summary>
        /// Responds to the dim intensity down button.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event state.</param>
        private void btnDimIntensityDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (_dimIntensity > 10)
                {
                    _dimIntensity = (_dimIntensity - 1) / 10 * 10;
                }

                _dimIntensity = Math.Max(10, Math.Min(100, _dimIntensity));
                
                UpdateControls();
            }
            catch (Exception exp)
            {
                TelvarenApplication.LogCriticalException("btnDimIntensityDown_Click", exp);
            }
        }

        /// <summary>
        /// Responds to the timeout up button.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event state.</param>
        private void btnTimeoutUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (_timeout < 10)
                {
                    _timeout = (_timeout + 5) / 5 * 5;
                }
                else if (_timeout < 30)
                {
                    _timeout = (_timeout + 10) / 10 * 10;
                }
                else if (_timeout < 60)
                {
                    _timeout = (_timeout + 15) / 15 * 15;
                }
                else
                {
                    _timeout = 60;
                }

                _timeout = Math.Max(1, Math.Min(60, _timeout));

                UpdateControls();
            }
            catch (Exception exp)
            {
                TelvarenApplication.LogCriticalException("btnTimeoutUp_Click", exp);
            }
        }

        /// <summary>
        /// Responds to the timeout down button.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event state.</param>
        private void btnTimeoutDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (_timeout > 30)
                {
                    _timeout = (_timeout - 1) / 15 * 15;
                }
                else if (_timeout > 10)
                {
                    _timeout = (_timeout - 1) / 10 * 10;
                }
                else if (_timeout > 0)
                {
                    _timeout = (_timeout - 1) / 5 * 5;
                }
                else
                {
                    _timeout = 0;
                }

                _timeout = Math.Max(0, Math.Min(60, _timeout));

                UpdateControls();
            }
            catch (Exception exp)
            {
                TelvarenApplication.LogCriticalException("btnTimeoutDown_Click", exp);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Updates the controls.
        /// </summary>
        private void UpdateControls()
        {
            txtTimeout.Text = _timeout > 0 ? string.Format(CultureInfo.CurrentCulture, Strings.BacklightInactivityTimeout_1, _timeout.ToString(CultureInfo.CurrentCulture)) : Strings.BacklightIntensityTimeoutNever;
            txtIntensity.Text = _intensity > 0 ? _intensity.ToString(CultureInfo.CurrentCulture) + "%" : Strings.BacklightDimmingOff;
            txtIntensity.Enabled = _intensitySupported;
            btnIntensityDown.Enabled = _intensity > 10 && _intensitySupported;
            btnIntensityUp.Enabled = _intensity < 100 && _intensitySupported;
            txtDimIntensity.Text = _dimIntensity > 0 ? _dimIntensity.ToString(CultureInfo.CurrentCulture) + "%" : Strings.BacklightDimmingOff;
            txtDimIntensity.Enabled = _intensitySupported;
            btnDimIntensityDown.Enabled = _dimIntensity > 10 && _intensitySupported;
            btnDimIntensityUp.Enabled = _dimIntensity < 100 && _intensitySupported;
            btnTimeoutDown.Enabled = _timeout > 0;
            btnTimeoutUp.Enabled = _timeout < 60;

      // Update the hardware
      try
      {
        IBackLightService _backlightService = (IBackLightService)TelvarenPlatformServices.GetPlatform().GetService(typeof(IBackLightService));
        _backlightService.SetIdleTimeout(_timeout * 60);
        if (_intensitySupported)
        {
          _backlightService.BacklightSetIdleIntensity(_dimIntensity);
          _backlightService.BacklightSetActiveIntensity(_intensity);
        }
      }
      catch (Exception ex)
      {
        TelvarenTrace.TraceError("TelvarenVisionViewDisplaySettingsScreen.UpdateControls: " + ex.Message);
      }
    }//End of UpdateControls()

        /// <summary>
        /// Updates the values in the controls based on the Settings.
        /// </summary>
        private void UpdateControlsFromSettings()
        {
            chkNoImages.Checked = _settings.ResetPowerStateOnNewImage;
        }

        #endregion
        /// <summary>
        /// Disposes of child resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
