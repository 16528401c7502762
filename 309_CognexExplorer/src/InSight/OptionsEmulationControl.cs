/*
 * A Windows Forms options page for emulator settings, acting as the view half of a view and
 * controller pair. Edits in its controls are written into an OptionsEmulationController, and the
 * controller reports changes back through PropertyChanged. The PropertyChanged handler copies
 * values into the controls, sets error icons, recomputes IsValid and tells the host the options
 * changed. The host's calls to Init, RestoreDefaults, BeforeApply and Apply pass straight to the
 * controller, which can also show message boxes through IOptionsEmulationView. While the
 * controller pushes a value into a control, that control's change handler is detached so the value
 * is not written back.
 */
using Cognex.Explorer.Framework;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.ExplorerPlugin.Resources;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Cognex.Explorer.InSight {
    /// <summary>
    /// Options emulation control.
    /// </summary>
    public class OptionsEmulationControl : OptionsControl, IOptionsEmulationView {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="explorer">Version Utility Explorer object providing core functionality.</param>
        /// <param name="options">A pointer to the options object.</param>
        public OptionsEmulationControl(ISolmetorExplorer explorer, InSightOptions options) {
            // The controls must exist before the controller is built and before the emulator mode
            // editor is handed the controller.
            InitializeComponent();
            mController = new OptionsEmulationController(this);
            ctrlEmulatorModeEdit.Initialize(mController);
            // Subscribing before Explorer and Options are assigned means any notifications raised
            // during those assignments already reach the view.
            mController.PropertyChanged += new PropertyChangedEventHandler(mController_PropertyChanged);
            mController.Explorer = explorer;
            mController.Options = options;

            // These UI handlers are attached only after the controller has its explorer and
            // options, so filling the controls cannot write into a half-set controller.
            chkUseEmulator.CheckedChanged += new EventHandler(chkUseEmulator_CheckedChanged);
            chkModelOverride.CheckedChanged += new EventHandler(chkModelOverride_CheckedChanged);
            numFtpServerLogins.TextChanged += new EventHandler(numFtpServerLogins_TextChanged);
            txtProgrammingKey.TextChanged += new EventHandler(txtProgrammingKey_TextChanged);
        }

        #endregion

        #region OptionsControl

        /// <summary>
        /// Provides an indication of the category to which the inherited dialog adheres.
        /// </summary>
        public override string Category {
            get {
                return InSightPlugin.OptionsCategoryEmulation;
            }
        }

        /// <summary>
        /// Initializes the options on startup.
        /// </summary>
        public override void Init() {
            mController.Init();
        }

        /// <summary>
        /// Restores the default options.
        /// </summary>
        public override void RestoreDefaults() {
            mController.RestoreDefaults();
        }

        /// <summary>
        /// Signals that we are about to apply options wherein the cancel event object allows
        /// for option parameter verifications.
        /// </summary>
        /// <param name="e">The cancel event object.</param>
        public override void BeforeApply(CancelEventArgs e) {
            // The controller gets the same CancelEventArgs, so it can set Cancel to stop the apply
            // after checking the entered values.
            mController.BeforeApply(e);
        }

        /// <summary>
        /// Applies the options.
        /// </summary>
        public override void Apply() {
            mController.Apply();
        }

        /// <summary>
        /// A flag indicating if the options contained within this dialog are error free.
        /// </summary>
        public override bool IsValid {
            get {
                // Holds the result of the last recompute in the PropertyChanged handler, and is
                // true until the first notification arrives.
                return mIsValid;
            }
        }

        #endregion

        #region IOptionsEmulationView

        /// <summary>
        /// Shows a message box either informational or warning in nature.
        /// </summary>
        SolmetorDialogResult IOptionsEmulationView.ShowMessageBox(string message, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon) {
            // ParentForm is used as the owner, so the box belongs to the dialog hosting this page.
            return SolmetorMessageBox.Show(this.ParentForm, message, caption, buttons, icon);
        }

        #endregion

        #region PropertyChangedEventHandler

        /// <summary>
        /// Signals that one of the option's properties within the view model has been changed.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Property changed event object.</param>
        void mController_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // The case labels must match the controller's property names exactly, and a name with
            // no case only triggers the validity recompute at the end. Only the directory,
            // emulator, emulator mode, FTP login and programming reference cases call
            // OnOptionsChanged.
            switch (e.PropertyName) {
                case "AuthorizedFtpDirectory":
                    this.txtAuthorizedFtpDirectory.Text = mController.AuthorizedFtpDirectory;
                    OnOptionsChanged();
                    break;
                case "AuthorizedFtpDirectoryErrorString":
                    mErrorProvider.SetError(this.txtAuthorizedFtpDirectory, mController.AuthorizedFtpDirectoryErrorString);
                    // A null, empty or whitespace-only error string counts as valid. For example,
                    // an error string of "x" makes this false, and then IsValid is false whatever
                    // the emulator mode editor reports.
                    mIsFtpDirectoryValid = string.IsNullOrWhiteSpace(mController.AuthorizedFtpDirectoryErrorString);
                    break;
                case "UseEmulator":
                    // Removing a new delegate works because delegates for the same method and
                    // target compare equal. Without the detach, setting Checked would raise
                    // CheckedChanged and write the same value back to the controller.
                    chkUseEmulator.CheckedChanged -= new EventHandler(chkUseEmulator_CheckedChanged);
                    chkUseEmulator.Checked = mController.UseEmulator;
                    chkUseEmulator.CheckedChanged += new EventHandler(chkUseEmulator_CheckedChanged);
                    OnOptionsChanged();
                    break;
                case "EmulatorMode":
                    OnOptionsChanged();
                    break;
                case "FtpServerLogins":
                    numFtpServerLogins.TextChanged -= new EventHandler(numFtpServerLogins_TextChanged);
                    // Assigning Value can raise TextChanged, so the handler is detached around the
                    // assignment.
                    numFtpServerLogins.Value = mController.FtpServerLogins;
                    numFtpServerLogins.TextChanged += new EventHandler(numFtpServerLogins_TextChanged);
                    OnOptionsChanged();
                    break;

                case "ProgrammingReference":
                    txtProgrammingKey.TextChanged -= new EventHandler(txtProgrammingKey_TextChanged);
                    // The reference box is read-only in the designer, so its text only ever comes
                    // from the controller.
                    txtProgrammingReference.Text = mController.ProgrammingReference;
                    txtProgrammingKey.TextChanged += new EventHandler(txtProgrammingKey_TextChanged);
                    OnOptionsChanged();
                    break;
                case "ProgrammingKey":
                    // The key text box's TextChanged handler is detached here, so setting it from
                    // the controller does not write the same text back to ProgrammingKey.
                    txtProgrammingKey.TextChanged -= new EventHandler(txtProgrammingKey_TextChanged);
                    txtProgrammingKey.Text = mController.ProgrammingKey;
                    txtProgrammingKey.TextChanged += new EventHandler(txtProgrammingKey_TextChanged);
                    break;
                case "ProgrammingKeyErrorInfo":
                    mErrorProvider.SetError(txtProgrammingKey, mController.ProgrammingKeyErrorInfo);
                    break;

                case "IsCustomEmulatorVisible":
                    // Hiding this panel hides both the override check box and its text box.
                    tpnlModelOverride.Visible = mController.IsCustomEmulatorVisible;
                    break;

                case "UseCustomEmulator":
                    chkModelOverride.CheckedChanged -= new EventHandler(chkModelOverride_CheckedChanged);
                    chkModelOverride.Checked = mController.UseCustomEmulator;
                    chkModelOverride.CheckedChanged += new EventHandler(chkModelOverride_CheckedChanged);
                    // The mode editor is disabled only when the override is both visible and in
                    // use. For example, visible true and use true gives false || false, so the
                    // editor is disabled; if the override is hidden, the editor stays enabled even
                    // when UseCustomEmulator is true.
                    ctrlEmulatorModeEdit.Enabled = !mController.IsCustomEmulatorVisible || !mController.UseCustomEmulator;
                    break;

                case "CustomEmulatorArgument":
                    txtModelOverride.TextChanged -= new EventHandler(txtModelOverride_TextChanged);
                    txtModelOverride.Text = mController.CustomEmulatorArgument;
                    txtModelOverride.TextChanged += new EventHandler(txtModelOverride_TextChanged);
                    break;
            }

            // Runs after every notification, so the page's validity always reflects the latest
            // directory error and the mode editor's state.
            mIsValid = mIsFtpDirectoryValid && ctrlEmulatorModeEdit.IsErrorFree;
        }

        #endregion

        #region Events - UI

        /// <summary>
        /// Handles the CheckedChanged event.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event parameters.</param>
        private void chkUseEmulator_CheckedChanged(object sender, EventArgs e) {
            // The controller echoes this back as a UseEmulator notification, which the handler
            // applies with this handler detached.
            mController.UseEmulator = chkUseEmulator.Checked;
        }

        /// <summary>
        /// Handles the CheckedChanged event.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event parameters.</param>
        private void chkModelOverride_CheckedChanged(object sender, EventArgs e) {
            mController.UseCustomEmulator = chkModelOverride.Checked;
        }

        /// <summary>
        /// Handles the TextChanged event.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event parameters.</param>
        private void txtModelOverride_TextChanged(object sender, EventArgs e) {
            mController.CustomEmulatorArgument = txtModelOverride.Text;
        }

        /// <summary>
        /// Handles the TextChanged event.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event parameters.</param>
        private void numFtpServerLogins_TextChanged(object sender, EventArgs e) {
            // The cast drops any fractional part of the decimal Value. The designer caps Value at
            // 32.
            mController.FtpServerLogins = (int)numFtpServerLogins.Value;
        }

        /// <summary>
        /// Handles the TextChanged event.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event parameters.</param>
        private void txtProgrammingKey_TextChanged(object sender, EventArgs e) {
            // The controller may answer with ProgrammingKey and ProgrammingKeyErrorInfo
            // notifications, and the first is applied with this handler detached.
            mController.ProgrammingKey = txtProgrammingKey.Text;
        }

        /// <summary>
        /// Handles the click event on the help button.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event parameters.</param>
        private void btnHelp_Click(object sender, EventArgs e) {
            try {
                // The address comes from application configuration and opens through the shell.
                // Any failure is shown to the user instead of escaping the click handler.
                Process.Start(AppConfigSettings.InSightEmulatorKeyUrl);
            } catch (Exception ex) {
                SolmetorAction.ShowError(ex);
            }
        }
        #endregion

        #region Events - Authorized FTP Directory

        /// <summary>
        /// Handles the KeyDown event on the authorized FTP directory text editor.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event parameters.</param>
        private void txtAuthorizedFtpDirectory_KeyDown(object sender, KeyEventArgs e) {
            // Passing the event args lets the controller inspect the key and mark it handled.
            mController.OnAuthorizedFtpDirectoryKeyDown(sender, e);
        }

        /// <summary>
        /// Handles the KeyPress event on the authorized FTP directory text editor.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event parameters.</param>
        private void txtAuthorizedFtpDirectory_KeyPress(object sender, KeyPressEventArgs e) {
            mController.OnAuthorizedFtpDirectoryKeyPress(sender, e);
        }

        /// <summary>
        /// Handles the text changed event on the authorized FTP directory text editor.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event parameters.</param>
        private void txtAuthorizedFtpDirectory_TextChanged(object sender, EventArgs e) {
            // The whole text goes to the controller on each change, and the controller may answer
            // with directory and error-string notifications.
            mController.OnAuthorizedFtpDirectoryChanged(txtAuthorizedFtpDirectory.Text);
        }

        /// <summary>
        /// Opens a folder picker rooted at My Computer and seeded with the current directory.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e) {
            try {
                folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
                folderBrowserDialog.SelectedPath = mController.AuthorizedFtpDirectory;
                folderBrowserDialog.ShowDialog();
                // The path is written back whatever button closed the dialog. Because the picker
                // was seeded with the current value, a cancelled dialog normally sends back the
                // same directory.
                mController.AuthorizedFtpDirectory = folderBrowserDialog.SelectedPath;
            }
            catch (Exception ex) {
                // Unlike the help button, failures here are reported in a plain error message box.
                SolmetorMessageBox.Show(ex.Message, Cognex.InSight.Resources.InSight.UnableToCompleteAction, MessageBoxButtons.OK, MessageBoxIcon.Error);         
            }
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// Release the resources used by the control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only managed resources are released when disposing. The components container owns
            // the error provider, and the base class disposes the child controls.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout and applies localized resources. Layout and initialization are
        /// suspended while properties are set and resumed at the end, so layout runs once. The
        /// help, browse and FTP directory events are wired here, and the other control events are
        /// wired in the constructor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsEmulationControl));
            this.grpEmulation = new Cognex.Controls.GroupBox();
            this.tpnlEmulation = new System.Windows.Forms.TableLayoutPanel();
            this.tpnlFTPServerLogins = new System.Windows.Forms.TableLayoutPanel();
            this.numFtpServerLogins = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblFtpServerLogins = new System.Windows.Forms.Label();
            this.grpRegistration = new Cognex.Controls.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblOfflineProrammingReference = new System.Windows.Forms.Label();
            this.btnHelp = new Cognex.InSight.Controls.UI.Button();
            this.txtProgrammingKey = new System.Windows.Forms.TextBox();
            this.txtProgrammingReference = new System.Windows.Forms.TextBox();
            this.lblOfflineProgrammingKey = new System.Windows.Forms.Label();
            this.chkUseEmulator = new Cognex.InSight.Controls.UI.CheckBox();
            this.lblEmulatorModel = new System.Windows.Forms.Label();
            this.tpnlEmulatorModel = new System.Windows.Forms.TableLayoutPanel();
            this.ctrlEmulatorModeEdit = new EmulatorModeEditControl();
            this.lblAuthorizedFtpDirectory = new System.Windows.Forms.Label();
            this.tpnlAuthorizedFTP = new System.Windows.Forms.TableLayoutPanel();
            this.btnBrowse = new Cognex.InSight.Controls.UI.Button();
            this.txtAuthorizedFtpDirectory = new Cognex.InSight.Controls.UI.TextBox();
            this.tpnlModelOverride = new System.Windows.Forms.TableLayoutPanel();
            this.chkModelOverride = new Cognex.InSight.Controls.UI.CheckBox();
            this.txtModelOverride = new Cognex.InSight.Controls.UI.TextBox();
            this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.grpEmulation.SuspendLayout();
            this.tpnlEmulation.SuspendLayout();
            this.tpnlFTPServerLogins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFtpServerLogins)).BeginInit();
            this.grpRegistration.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseEmulator)).BeginInit();
            this.tpnlEmulatorModel.SuspendLayout();
            this.tpnlAuthorizedFTP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthorizedFtpDirectory)).BeginInit();
            this.tpnlModelOverride.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkModelOverride)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtModelOverride)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpEmulation
            // 
            this.grpEmulation.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.grpEmulation, "grpEmulation");
            this.grpEmulation.Controls.Add(this.tpnlEmulation);
            this.grpEmulation.Name = "grpEmulation";
            this.grpEmulation.TabStop = false;
            // 
            // tpnlEmulation
            // 
            resources.ApplyResources(this.tpnlEmulation, "tpnlEmulation");
            this.tpnlEmulation.Controls.Add(this.tpnlFTPServerLogins, 1, 4);
            this.tpnlEmulation.Controls.Add(this.grpRegistration, 1, 7);
            this.tpnlEmulation.Controls.Add(this.chkUseEmulator, 1, 0);
            this.tpnlEmulation.Controls.Add(this.lblEmulatorModel, 1, 1);
            this.tpnlEmulation.Controls.Add(this.tpnlEmulatorModel, 1, 2);
            this.tpnlEmulation.Controls.Add(this.lblAuthorizedFtpDirectory, 1, 5);
            this.tpnlEmulation.Controls.Add(this.tpnlAuthorizedFTP, 1, 6);
            this.tpnlEmulation.Controls.Add(this.tpnlModelOverride, 1, 3);
            this.tpnlEmulation.Name = "tpnlEmulation";
            // 
            // tpnlFTPServerLogins
            // 
            resources.ApplyResources(this.tpnlFTPServerLogins, "tpnlFTPServerLogins");
            this.tpnlFTPServerLogins.Controls.Add(this.numFtpServerLogins, 1, 0);
            this.tpnlFTPServerLogins.Controls.Add(this.lblFtpServerLogins, 0, 0);
            this.tpnlFTPServerLogins.Name = "tpnlFTPServerLogins";
            // 
            // numFtpServerLogins
            // 
            resources.ApplyResources(this.numFtpServerLogins, "numFtpServerLogins");
            this.numFtpServerLogins.Maximum = new decimal(new int[] { 32, 0, 0, 0 });
            this.numFtpServerLogins.Name = "numFtpServerLogins";
            this.numFtpServerLogins.RootElement.AccessibleDescription = resources.GetString("numFtpServerLogins.RootElement.AccessibleDescription");
            this.numFtpServerLogins.RootElement.AccessibleName = resources.GetString("numFtpServerLogins.RootElement.AccessibleName");
            this.numFtpServerLogins.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numFtpServerLogins.RootElement.Alignment")));
            this.numFtpServerLogins.RootElement.AngleTransform = ((float)(resources.GetObject("numFtpServerLogins.RootElement.AngleTransform")));
            this.numFtpServerLogins.RootElement.FlipText = ((bool)(resources.GetObject("numFtpServerLogins.RootElement.FlipText")));
            this.numFtpServerLogins.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numFtpServerLogins.RootElement.Margin")));
            this.numFtpServerLogins.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.numFtpServerLogins.RootElement.Text = resources.GetString("numFtpServerLogins.RootElement.Text");
            this.numFtpServerLogins.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numFtpServerLogins.RootElement.TextOrientation")));
            this.numFtpServerLogins.TabStop = false;
            this.numFtpServerLogins.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // lblFtpServerLogins
            // 
            resources.ApplyResources(this.lblFtpServerLogins, "lblFtpServerLogins");
            this.lblFtpServerLogins.Name = "lblFtpServerLogins";
            // 
            // grpRegistration
            // 
            this.grpRegistration.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.grpRegistration, "grpRegistration");
            this.grpRegistration.Controls.Add(this.tableLayoutPanel3);
            this.grpRegistration.Name = "grpRegistration";
            this.grpRegistration.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.lblOfflineProrammingReference, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnHelp, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.txtProgrammingKey, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtProgrammingReference, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblOfflineProgrammingKey, 1, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lblOfflineProrammingReference
            // 
            resources.ApplyResources(this.lblOfflineProrammingReference, "lblOfflineProrammingReference");
            this.lblOfflineProrammingReference.Name = "lblOfflineProrammingReference";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.RootElement.AccessibleDescription = resources.GetString("btnHelp.RootElement.AccessibleDescription");
            this.btnHelp.RootElement.AccessibleName = resources.GetString("btnHelp.RootElement.AccessibleName");
            this.btnHelp.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.RootElement.Alignment")));
            this.btnHelp.RootElement.AngleTransform = ((float)(resources.GetObject("btnHelp.RootElement.AngleTransform")));
            this.btnHelp.RootElement.FlipText = ((bool)(resources.GetObject("btnHelp.RootElement.FlipText")));
            this.btnHelp.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnHelp.RootElement.Margin")));
            this.btnHelp.RootElement.MinSize = new System.Drawing.Size(96, 24);
            this.btnHelp.RootElement.Text = resources.GetString("btnHelp.RootElement.Text");
            this.btnHelp.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnHelp.RootElement.TextOrientation")));
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // txtProgrammingKey
            // 
            resources.ApplyResources(this.txtProgrammingKey, "txtProgrammingKey");
            this.txtProgrammingKey.Name = "txtProgrammingKey";
            // 
            // txtProgrammingReference
            // 
            resources.ApplyResources(this.txtProgrammingReference, "txtProgrammingReference");
            this.txtProgrammingReference.Name = "txtProgrammingReference";
            this.txtProgrammingReference.ReadOnly = true;
            // 
            // lblOfflineProgrammingKey
            // 
            resources.ApplyResources(this.lblOfflineProgrammingKey, "lblOfflineProgrammingKey");
            this.lblOfflineProgrammingKey.Name = "lblOfflineProgrammingKey";
            // 
            // chkUseEmulator
            // 
            resources.ApplyResources(this.chkUseEmulator, "chkUseEmulator");
            this.chkUseEmulator.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkUseEmulator.Name = "chkUseEmulator";
            this.chkUseEmulator.RootElement.AccessibleDescription = resources.GetString("chkUseEmulator.RootElement.AccessibleDescription");
            this.chkUseEmulator.RootElement.AccessibleName = resources.GetString("chkUseEmulator.RootElement.AccessibleName");
            this.chkUseEmulator.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUseEmulator.RootElement.Alignment")));
            this.chkUseEmulator.RootElement.AngleTransform = ((float)(resources.GetObject("chkUseEmulator.RootElement.AngleTransform")));
            this.chkUseEmulator.RootElement.FlipText = ((bool)(resources.GetObject("chkUseEmulator.RootElement.FlipText")));
            this.chkUseEmulator.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkUseEmulator.RootElement.Margin")));
            this.chkUseEmulator.RootElement.Text = resources.GetString("chkUseEmulator.RootElement.Text");
            this.chkUseEmulator.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkUseEmulator.RootElement.TextOrientation")));
            // 
            // lblEmulatorModel
            // 
            resources.ApplyResources(this.lblEmulatorModel, "lblEmulatorModel");
            this.lblEmulatorModel.Name = "lblEmulatorModel";
            // 
            // tpnlEmulatorModel
            // 
            resources.ApplyResources(this.tpnlEmulatorModel, "tpnlEmulatorModel");
            this.tpnlEmulatorModel.Controls.Add(this.ctrlEmulatorModeEdit, 0, 0);
            this.tpnlEmulatorModel.Name = "tpnlEmulatorModel";
            // 
            // ctrlEmulatorModeEdit
            // 
            resources.ApplyResources(this.ctrlEmulatorModeEdit, "ctrlEmulatorModeEdit");
            this.ctrlEmulatorModeEdit.Name = "ctrlEmulatorModeEdit";
            // 
            // lblAuthorizedFtpDirectory
            // 
            resources.ApplyResources(this.lblAuthorizedFtpDirectory, "lblAuthorizedFtpDirectory");
            this.lblAuthorizedFtpDirectory.Name = "lblAuthorizedFtpDirectory";
            // 
            // tpnlAuthorizedFTP
            // 
            resources.ApplyResources(this.tpnlAuthorizedFTP, "tpnlAuthorizedFTP");
            this.tpnlAuthorizedFTP.Controls.Add(this.btnBrowse, 2, 0);
            this.tpnlAuthorizedFTP.Controls.Add(this.txtAuthorizedFtpDirectory, 0, 0);
            this.tpnlAuthorizedFTP.Name = "tpnlAuthorizedFTP";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.RootElement.AccessibleDescription = resources.GetString("btnBrowse.RootElement.AccessibleDescription");
            this.btnBrowse.RootElement.AccessibleName = resources.GetString("btnBrowse.RootElement.AccessibleName");
            this.btnBrowse.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowse.RootElement.Alignment")));
            this.btnBrowse.RootElement.AngleTransform = ((float)(resources.GetObject("btnBrowse.RootElement.AngleTransform")));
            this.btnBrowse.RootElement.FlipText = ((bool)(resources.GetObject("btnBrowse.RootElement.FlipText")));
            this.btnBrowse.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnBrowse.RootElement.Margin")));
            this.btnBrowse.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.btnBrowse.RootElement.Text = resources.GetString("btnBrowse.RootElement.Text");
            this.btnBrowse.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnBrowse.RootElement.TextOrientation")));
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtAuthorizedFtpDirectory
            // 
            resources.ApplyResources(this.txtAuthorizedFtpDirectory, "txtAuthorizedFtpDirectory");
            this.txtAuthorizedFtpDirectory.MaxLength = 248;
            this.txtAuthorizedFtpDirectory.Name = "txtAuthorizedFtpDirectory";
            this.txtAuthorizedFtpDirectory.RootElement.AccessibleDescription = resources.GetString("txtAuthorizedFtpDirectory.RootElement.AccessibleDescription");
            this.txtAuthorizedFtpDirectory.RootElement.AccessibleName = resources.GetString("txtAuthorizedFtpDirectory.RootElement.AccessibleName");
            this.txtAuthorizedFtpDirectory.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtAuthorizedFtpDirectory.RootElement.Alignment")));
            this.txtAuthorizedFtpDirectory.RootElement.AngleTransform = ((float)(resources.GetObject("txtAuthorizedFtpDirectory.RootElement.AngleTransform")));
            this.txtAuthorizedFtpDirectory.RootElement.FlipText = ((bool)(resources.GetObject("txtAuthorizedFtpDirectory.RootElement.FlipText")));
            this.txtAuthorizedFtpDirectory.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtAuthorizedFtpDirectory.RootElement.Margin")));
            this.txtAuthorizedFtpDirectory.RootElement.Text = resources.GetString("txtAuthorizedFtpDirectory.RootElement.Text");
            this.txtAuthorizedFtpDirectory.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtAuthorizedFtpDirectory.RootElement.TextOrientation")));
            this.txtAuthorizedFtpDirectory.TextChanged += new System.EventHandler(this.txtAuthorizedFtpDirectory_TextChanged);
            this.txtAuthorizedFtpDirectory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAuthorizedFtpDirectory_KeyDown);
            this.txtAuthorizedFtpDirectory.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAuthorizedFtpDirectory_KeyPress);
            // 
            // tpnlModelOverride
            // 
            resources.ApplyResources(this.tpnlModelOverride, "tpnlModelOverride");
            this.tpnlModelOverride.Controls.Add(this.chkModelOverride, 1, 0);
            this.tpnlModelOverride.Controls.Add(this.txtModelOverride, 2, 0);
            this.tpnlModelOverride.Name = "tpnlModelOverride";
            // 
            // chkModelOverride
            // 
            resources.ApplyResources(this.chkModelOverride, "chkModelOverride");
            this.chkModelOverride.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkModelOverride.Name = "chkModelOverride";
            this.chkModelOverride.RootElement.AccessibleDescription = resources.GetString("chkModelOverride.RootElement.AccessibleDescription");
            this.chkModelOverride.RootElement.AccessibleName = resources.GetString("chkModelOverride.RootElement.AccessibleName");
            this.chkModelOverride.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkModelOverride.RootElement.Alignment")));
            this.chkModelOverride.RootElement.AngleTransform = ((float)(resources.GetObject("chkModelOverride.RootElement.AngleTransform")));
            this.chkModelOverride.RootElement.FlipText = ((bool)(resources.GetObject("chkModelOverride.RootElement.FlipText")));
            this.chkModelOverride.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkModelOverride.RootElement.Margin")));
            this.chkModelOverride.RootElement.Text = resources.GetString("chkModelOverride.RootElement.Text");
            this.chkModelOverride.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkModelOverride.RootElement.TextOrientation")));
            // 
            // txtModelOverride
            // 
            resources.ApplyResources(this.txtModelOverride, "txtModelOverride");
            this.txtModelOverride.MaxLength = 248;
            this.txtModelOverride.Name = "txtModelOverride";
            this.txtModelOverride.RootElement.AccessibleDescription = resources.GetString("txtModelOverride.RootElement.AccessibleDescription");
            this.txtModelOverride.RootElement.AccessibleName = resources.GetString("txtModelOverride.RootElement.AccessibleName");
            this.txtModelOverride.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtModelOverride.RootElement.Alignment")));
            this.txtModelOverride.RootElement.AngleTransform = ((float)(resources.GetObject("txtModelOverride.RootElement.AngleTransform")));
            this.txtModelOverride.RootElement.FlipText = ((bool)(resources.GetObject("txtModelOverride.RootElement.FlipText")));
            this.txtModelOverride.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtModelOverride.RootElement.Margin")));
            this.txtModelOverride.RootElement.Text = resources.GetString("txtModelOverride.RootElement.Text");
            this.txtModelOverride.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtModelOverride.RootElement.TextOrientation")));
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.mErrorProvider, "mErrorProvider");
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.grpEmulation, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // OptionsEmulationControl
            // 
            this.Controls.Add(this.tableLayoutPanel5);
            this.Name = "OptionsEmulationControl";
            resources.ApplyResources(this, "$this");
            this.grpEmulation.ResumeLayout(false);
            this.grpEmulation.PerformLayout();
            this.tpnlEmulation.ResumeLayout(false);
            this.tpnlEmulation.PerformLayout();
            this.tpnlFTPServerLogins.ResumeLayout(false);
            this.tpnlFTPServerLogins.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFtpServerLogins)).EndInit();
            this.grpRegistration.ResumeLayout(false);
            this.grpRegistration.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseEmulator)).EndInit();
            this.tpnlEmulatorModel.ResumeLayout(false);
            this.tpnlAuthorizedFTP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthorizedFtpDirectory)).EndInit();
            this.tpnlModelOverride.ResumeLayout(false);
            this.tpnlModelOverride.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkModelOverride)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtModelOverride)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container passed to the error provider, and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Cognex.Controls.GroupBox grpEmulation;
        private System.Windows.Forms.Label lblEmulatorModel;
        private Cognex.InSight.Controls.UI.CheckBox chkUseEmulator;
        private Cognex.InSight.Controls.UI.NumericEdit numFtpServerLogins;
        private System.Windows.Forms.Label lblFtpServerLogins;
        private System.Windows.Forms.ErrorProvider mErrorProvider;
        private Cognex.Controls.GroupBox grpRegistration;
        private Cognex.InSight.Controls.UI.Button btnHelp;
        private System.Windows.Forms.TextBox txtProgrammingKey;
        private System.Windows.Forms.TextBox txtProgrammingReference;
        private System.Windows.Forms.Label lblOfflineProgrammingKey;
        private System.Windows.Forms.Label lblOfflineProrammingReference;
        private System.Windows.Forms.TableLayoutPanel tpnlEmulation;
        private System.Windows.Forms.TableLayoutPanel tpnlFTPServerLogins;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tpnlEmulatorModel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label lblAuthorizedFtpDirectory;
        private System.Windows.Forms.TableLayoutPanel tpnlAuthorizedFTP;
        private Cognex.InSight.Controls.UI.TextBox txtAuthorizedFtpDirectory;
        private Cognex.InSight.Controls.UI.Button btnBrowse;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private EmulatorModeEditControl ctrlEmulatorModeEdit;
        private System.Windows.Forms.TableLayoutPanel tpnlModelOverride;
        private Cognex.InSight.Controls.UI.CheckBox chkModelOverride;
        private Cognex.InSight.Controls.UI.TextBox txtModelOverride;

        #endregion

        #region Private

        /// <summary>
        /// The one controller for this view, created in the constructor and never replaced.
        /// </summary>
        private readonly OptionsEmulationController mController;
        private bool mIsValid = true;
        /// <summary>
        /// Starts true and changes only when the controller reports an authorized FTP directory
        /// error string.
        /// </summary>
        private bool mIsFtpDirectoryValid = true;
        #endregion
    }
    }
