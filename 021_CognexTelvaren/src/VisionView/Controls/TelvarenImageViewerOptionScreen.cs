/*
 * A modal options screen that edits a TelvarenImageViewerPlugInSettings object in place. The
 * constructor loads two flags into check boxes, and OK writes them back before closing, while
 * Cancel closes without writing. The settings button opens an edit session for the default file
 * location through the current screen's edit service. Its apply-to-all callback asks Yes/No before
 * calling ApplyToAll.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.PlugIn.Embedded.ExternalImages;
using Cognex.Telvaren.UserInterface;


namespace Cognex.Telvaren.VisionView.Controls
{
    internal partial class TelvarenImageViewerOptionScreen : TelvarenScreen
    {
        #region Fields

        /// <summary>
        /// Caller-owned settings written to directly; file-location edits made through the settings
        /// button are stored at once, so a later Cancel on this screen does not undo them.
        /// </summary>
        TelvarenImageViewerPlugInSettings _settings;

        TelvarenOKCancelPresenter _closePresenter;
        TelvarenGroupAlignmentPresenter _alignmentPresenter;
        #endregion

        #region Methods

        public TelvarenImageViewerOptionScreen(TelvarenImageViewerPlugInSettings settings)
        {
            _settings = settings; 

            InitializeComponent();         
           
            // Overrides the designer default of Checked = true on both boxes, which is why this
            // must follow InitializeComponent.
            chkSendToSensor.Checked = _settings.EnableSendImageToSensor;
            chkSettingConfig.Checked = _settings.EnableSettingForOperator;
           
            // Setup the close presenter.
            _closePresenter = new TelvarenOKCancelPresenter(this, btnOK, btnCancel, 
                new CancelEventHandler(btnOK_Click), new EventHandler(btnCancel_Click), true);

            // Setup the alignment presenter.
            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpPanel, false);           
        }

        #region Event Handlers
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close(TelvarenDialogResult.Cancel);
        }        

        /// <summary>
        /// The two flags change only here, so Cancel leaves them as they were.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            _settings.EnableSendImageToSensor = chkSendToSensor.Checked;
            _settings.EnableSettingForOperator = chkSettingConfig.Checked;
            
            Close(TelvarenDialogResult.OK);
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // With no current screen or no edit service, the button does nothing.
                ITelvarenServiceProvider screenService = ScreenContainer.CurrentScreen; 

                ITelvarenEditService editSvc = screenService == null ? null : (ITelvarenEditService)screenService.GetService(typeof(ITelvarenEditService));

                if ( null != editSvc )
                {
                    // Falls back to a new local-file location when no default exists yet; the
                    // edited value is read back from this same wrapper.
                    var editLocationConfig = new TelvarenEditableValue<TelvarenFileLocationScreenConfig>(null, 
                        new TelvarenFileLocationScreenConfig( new ApplyToAllCallBack(SettingAppyToAllClick ),
                        _settings.FileLocations.DefaultFilelocation ??
                        new TelvarenFileLocation( TelvarenFileLocation.LocationType.LocalFile)
                    )); 

                    editSvc.BeginEdit(editLocationConfig, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, Strings.ImageLocationSettings,
                        result =>
                        {                            
                            // The callback runs when editing ends, and only OK copies the edited
                            // location into the settings.
                            if (result == TelvarenDialogResult.OK)
                            {
                                _settings.FileLocations.DefaultFilelocation = editLocationConfig.Value.FileLocation;
                            }
                        } );

                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, so the screen stays open.
                TelvarenApplication.LogCriticalException("btnSetting_Click", ex);
            }           
        }

        void SettingAppyToAllClick(TelvarenFileLocation location)
        {
            TelvarenMessageBox.Show(this, Strings.SettingsApplyToAll, null, MessageBoxButtons.YesNo,result=> {
                // Only Yes applies the location; No leaves every setting unchanged.
                if (result == TelvarenDialogResult.Yes)
                    _settings.FileLocations.ApplyToAll(location);
            } );
           
        }
        
        #endregion // Event Handlers  	  
        #endregion // Methods 
    }
}
