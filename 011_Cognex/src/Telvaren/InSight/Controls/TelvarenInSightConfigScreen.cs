using System;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Data.Implementation;

namespace Cognex.Telvaren.InSight.Controls
{
    /// <summary>
    /// Configuration screen for a <see cref="TelvarenInSightSystem"/> instance.
    /// </summary>
    internal partial class TelvarenInSightConfigScreen : TelvarenScreen
    {
        #region Data members

        /// <summary>
        /// Reference to the <see cref="TelvarenInSightSystem"/> for which the screen
        /// provides configuration.
        /// </summary>
        private readonly TelvarenInSightSystem _system;

        /// <summary>
        /// Presenter for the Done button. No close callback is passed, so closing this screen does
        /// not save settings by itself.
        /// </summary>
        private TelvarenOKCancelPresenter _closePresenter;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="system">The <see cref="TelvarenInSightSystem"/> for which the screen
        /// provides configuration.</param>
        public TelvarenInSightConfigScreen(TelvarenInSightSystem system)
        {
            _system = system;
            InitializeComponent();
            _closePresenter = new TelvarenOKCancelPresenter(this, btnDone, null);

            // The designer title text is a format string; its placeholder receives the system's
            // display name.
            lblTitle.Text = string.Format(lblTitle.Text, system.DisplayName);
        }

        /// <summary>
        /// Constructor for the designer.
        /// </summary>
        /// <param name="container">The design mode container.</param>
        public TelvarenInSightConfigScreen(System.ComponentModel.IContainer container) 
        {
            // Used only by the designer. It leaves _system unset, so the click handlers and
            // SaveSettings depend on the other constructor.
            container.Add(this);
            InitializeComponent();
        }


        #endregion

        #region Private methods

        /// <summary>
        /// Save the system's settings
        /// </summary>
        /// <param name="result"></param>
        private void SaveSettings(TelvarenDialogResult result)
        {
            // This runs as a callback after a child screen closes, so the screen or the system may
            // already be disposed. Saving happens only on OK and only while both are still alive.
            // Cancel never saves.
            if ((result == TelvarenDialogResult.OK) && !IsDisposed && !_system.IsDisposed)
            {
                // If the system provides no settings service, nothing is saved and no error is
                // raised.
                ITelvarenSystemSettingsService settingsService = (ITelvarenSystemSettingsService)_system.GetService(typeof(ITelvarenSystemSettingsService));
                if (settingsService != null)
                    settingsService.SaveSystemSettings();
            }
        }

        /// <summary>
        /// Launch the custom view settings screen.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event data.</param>
        private void btnCustomViewSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The custom view screen opens only when the container is an
                // TelvarenScreenContainer. Otherwise the click does nothing.
                TelvarenScreenContainer container = ((ITelvarenScreenContainerProvider)_system).ScreenContainer as TelvarenScreenContainer;
                if (container != null)
                    container.ShowScreen(new TelvarenInSightCustomViewConfigScreen(_system), SaveSettings);
            }
            catch(Exception exc)
            {
                TelvarenApplication.LogCriticalException("btnCustomViewSettings_Click", exc);
            }
        }

        /// <summary>
        /// Handles btnJobLocationSettings_Click events.
        /// Shows the job load location settings screen.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event data.</param>
        private void btnJobLocationSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The edit service comes from whichever screen is currently shown. If there is no
                // current screen or it has no edit service, the click does nothing.
                ITelvarenServiceProvider currentScreen = ScreenContainer.CurrentScreen;
                ITelvarenEditService editor = currentScreen == null ? null : (ITelvarenEditService)currentScreen.GetService(typeof(ITelvarenEditService));
                if (editor != null)
                {
                    // The edited config carries the current location and the ApplyToAll_Click
                    // callback, so the edit screen can offer "apply to all".
                    TelvarenEditableValue<TelvarenFileLocationScreenConfig> editLocationConfig = new TelvarenEditableValue<TelvarenFileLocationScreenConfig>(
                        null, 
                        new TelvarenFileLocationScreenConfig(ApplyToAll_Click, _system.JobLoadLocationConfiguration));
                    
                    editor.BeginEdit(
                        editLocationConfig, 
                        TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, 
                        string.Format(Strings.JobManagementSettings, _system.DisplayName),
                        result =>
                        {
                            if (result == TelvarenDialogResult.OK)
                            {
                                // Stores a clone, so the object held by the edit screen is never
                                // shared with the system. The location is assigned before saving
                                // so that the save includes it.
                                _system.JobLoadLocationConfiguration = (TelvarenFileLocation)editLocationConfig.Value.FileLocation.Clone();
                                SaveSettings(result);
                            }
                        });
                }
            }
            catch (Exception exc)
            {
                TelvarenApplication.LogCriticalException("btnSetting_Click", exc);
            }
        }

        /// <summary>
        /// If selected from the set job location screen applies the
        /// confirmed setting to all systems.
        /// </summary>
        /// <param name="location">The CnxfileLocation to apply to all systems.</param>
        private void ApplyToAll_Click(TelvarenFileLocation location)
        {
            // Nothing changes unless the user answers Yes. This method itself does not save
            // anything.
            TelvarenMessageBox.Show(this, Strings.ConfirmSetJobLocationDefaults, Strings.AreYouSure, System.Windows.Forms.MessageBoxButtons.YesNo, result =>
            {
                if (result == TelvarenDialogResult.Yes)
                {
                    // Each settings object gets its own clone, so no two systems share one
                    // location instance and a later change to one cannot alter the others.
                    _system.AllSystemsSettings.JobLoadLocationConfiguration = (TelvarenFileLocation)location.Clone();
                    foreach (TelvarenInSightSystemSettings settings in _system.AllSystemsSettings.InSightSystems)
                    {
                        settings.JobLoadLocationConfiguration = (TelvarenFileLocation)location.Clone();
                    }
                }
            });
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if maangaed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
