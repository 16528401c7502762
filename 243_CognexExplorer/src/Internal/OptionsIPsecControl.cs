/*
 * A WinForms options page that exports the current IPsec settings to a file chosen in a save
 * dialog, and imports them from a path that is typed or browsed. All work goes to an
 * OptionsIPsecController, which writes success text back through the ExportResults and
 * ImportResults view properties; failures show a message box instead. Init, RestoreDefaults and
 * Apply are forwarded to the controller unchanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Cognex.Explorer.Resources;
using Cognex.InSight.Controls.Display.Network;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.Explorer.Internal {
    /// <summary>
    /// Control for configuring IPsec settings.
    /// </summary>
    [SuppressMessage( "Microsoft.Maintainability", "CA1506", Justification = "auto-generated" )]
    public partial class OptionsIPsecControl : OptionsControl, IOptionsIPsecView, IHaveLayoutConstraints {

        #region fields
        private ExplorerForm mExplorerFormObject;
        private readonly OptionsIPsecController mController;
        #endregion

        #region ctor
        /// <summary>
        /// Constructs the object.
        /// </summary>
        public OptionsIPsecControl() {
            InitializeComponent();
            // The controller must be created after InitializeComponent, because its constructor
            // sets ExportResults, which writes to lblExportResults.
            mController = new OptionsIPsecController( this );

            // With the path cleared, the import button starts disabled.
            UpdateControls();
        }
        #endregion

        #region properties
        /// <summary>
        /// Sets the options to edit.
        /// </summary>
        public ExplorerOptions Options {
            get { return mController.Options; }
            set { mController.Options = value; }
        }

        /// <summary>
        /// Provides access to the main Explorer form.
        /// </summary>
        public ExplorerForm ExplorerFormObject {
            get { return mExplorerFormObject; }
            set { mExplorerFormObject = value; }
        }
        #endregion

        public override string Category {
            get { return Cognex.Explorer.Resources.Explorer.Options_IPsecCategory; }
        }

        public override void Init() {
            mController.Init();
        }

        public override void RestoreDefaults() {
            mController.RestoreDefaults();
        }

        public override void Apply() {
            mController.Apply();
        }

        protected override void OnLoad( EventArgs e ) {
            base.OnLoad( e );

            // Clearing again on load wipes any path or result text set between construction and
            // display.
            UpdateControls();
        }

        [Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
        public string ImportIPsecFilePath {
            get { return txtFileLocation.Text; }
            set { txtFileLocation.Text = value; }
        }

        [Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
        public string ExportResults {
            get { return lblExportResults.Text; }
            set { lblExportResults.Text = value; }
        }

        [Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
        public string ImportResults {
            get { return lblImportResults.Text; }
            set { lblImportResults.Text = value; }
        }

        #region Event Routing

        private void UpdateControls() {
            txtFileLocation.Text = string.Empty;
            lblExportResults.Text = string.Empty;
            lblImportResults.Text = string.Empty;
            // The enabled state is set here directly, so it is correct even if clearing the path
            // raised no TextChanged event.
            btnImport.Enabled = !string.IsNullOrEmpty( txtFileLocation.Text );
        }

        private void btnBrowse_Click( object sender, EventArgs e ) {
            // The dialog opens at the current path. Its result is not checked, so after a cancel
            // FileName normally still holds that path and the box stays the same.
            openFileDialog1.FileName = ImportIPsecFilePath;
            openFileDialog1.ShowDialog();
            ImportIPsecFilePath = openFileDialog1.FileName;
        }

        private void btnExport_Click( object sender, EventArgs e ) {
            // The old result is cleared before the dialog opens. The export itself runs only in
            // the FileOk handler, once the user confirms a file.
            lblExportResults.Text = string.Empty;
            saveFileDialog1.ShowDialog();
        }
        #endregion

        private void saveFileDialog1_FileOk( object sender, System.ComponentModel.CancelEventArgs e ) {
            // On success the controller puts a formatted message into ExportResults; on an
            // exception it shows an error box and traces the message.
            mController.ExportIPsecFile( saveFileDialog1.FileName );
        }

        private void btnImport_Click( object sender, EventArgs e ) {
            // The button is enabled only when the path is non-empty. Errors from the import appear
            // in a message box, not in the label.
            mController.ImportIPsecFile( ImportIPsecFilePath );
        }

        private void txtFileLocation_TextChanged( object sender, EventArgs e ) {
            btnImport.Enabled = !string.IsNullOrEmpty( txtFileLocation.Text );
            // Editing the path removes the result of an earlier import, so it can't be read as
            // applying to the new file.
            lblImportResults.Text = string.Empty;
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints() {
            var result = new LayoutConstraints {
                ButtonsShouldAutosize = true
            };

            return result;
        }

        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if( saveFileDialog1 != null ) {
                    // The FileOk handler is unhooked before the dialog is disposed.
                    saveFileDialog1.FileOk -= saveFileDialog1_FileOk;
                    saveFileDialog1.Dispose();
                }
                if( openFileDialog1 != null )
                    openFileDialog1.Dispose();
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
