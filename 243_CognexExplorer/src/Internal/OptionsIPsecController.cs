using System;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display.Network;

namespace Cognex.Explorer.Internal {
    /// <summary>
    /// Provides model-control behavior for an <see cref="OptionsIPsecControl"/>.
    /// </summary>
    public class OptionsIPsecController {

        #region fields
        private readonly IOptionsIPsecView mView;
        private ExplorerOptions mExplorerOptions;
        #endregion

        #region constructor
        /// <summary>
        /// Creates a new <see cref="OptionsIPsecController"/>.
        /// </summary>
        /// <param name="view">the <see cref="IOptionsIPsecView"/> the controller works with.</param>
        public OptionsIPsecController( IOptionsIPsecView view ) {
            mView = view;
            // Writes to the view during construction, so the view's controls must already exist
            // when this controller is created.
            mView.ExportResults = string.Empty;
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets or sets the options pane for which Controller should provide Model-Control behavior.
        /// Setting this property initializes the controls to match the target model.
        /// </summary>
        public ExplorerOptions Options
        {
            get { return mExplorerOptions; }
            set
            {
                mExplorerOptions = value;
                // Assigning null stores it but leaves the view untouched.
                if( mExplorerOptions != null ) {
                    Init();
                }
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Initializes the given <see cref="ExplorerOptions"/> object and controls on the view.
        /// </summary>
        public void Init() {
            InternalInit( mExplorerOptions );
        }

        /// <summary>
        /// Restores default values for the controls.
        /// </summary>
        public void RestoreDefaults() {
            // Initializes from a fresh ExplorerOptions and leaves the stored options object
            // unchanged.
            InternalInit( new ExplorerOptions() );
        }

        /// <summary>
        /// Initialize model and control values from the given <see cref="ExplorerOptions"/> object.
        /// </summary>
        /// <param name="options"><see cref="ExplorerOptions"/> object used to initialize model and control values</param>
        private void InternalInit( ExplorerOptions options ) {
        }

        /// <summary>
        /// Applies settable values onto the <see cref="ExplorerOptions"/>.
        /// Values are not applied for any members with illegal values.
        /// </summary>
        internal void Apply() {
        }

        #endregion
        
        /// <summary>
        /// Exports the Device IPsec Settings to file.
        /// </summary>
        /// <param name="filename">the file name to save the settings</param>
        internal void ExportIPsecFile( string filename ) {
            try {
                // The success text is set only after the export returns. On an exception the label
                // keeps whatever it showed before.
                SolmetorIPsecHelper.ExportWindowsIPsec( filename );
                // The file name is passed as the format argument of the resource string.
                mView.ExportResults = string.Format( Cognex.Explorer.Resources.Explorer.ExportIPsecSucceeded, filename );
            }
            catch( Exception ex ) {
                // The user sees a fixed message, and the exception text goes only to the trace
                // log. Every exception is caught here, so none reaches the dialog's FileOk
                // handler.
                SolmetorMessageBox.Show( Cognex.Explorer.Resources.Explorer.ExportIPsecFailed, Cognex.Explorer.Resources.Explorer.Error,
                    SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error );
                System.Diagnostics.Trace.TraceError( "Export IPsec file error: {0}", ex.Message );
            }
        }

        /// <summary>
        /// Imports the Device IPsec Settings from a saved file.
        /// </summary>
        /// <param name="filename">the file name to read the settings</param>
        internal void ImportIPsecFile( string filename ) {
            try {
                SolmetorIPsecHelper.ImportWindowsIPsec( filename );
                mView.ImportResults = string.Format( Cognex.Explorer.Resources.Explorer.ImportIPsecSucceeded, filename );
            }
            catch( Exception ex ) {
                // Unlike export, the user is shown the exception's own message. Catching
                // everything keeps failures out of the button's click handler.
                SolmetorMessageBox.Show( ex.Message, Cognex.Explorer.Resources.Explorer.Error,
                    SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error );
                System.Diagnostics.Trace.TraceError( ex.Message );
            }
        }
    }
}
