/*
 * Options page for the FTP port, passive FTP, online backups and backup folder. It acts as a
 * passive view. The controller built in the constructor holds the options and the logic, and it
 * pushes values into the controls through the public properties. Control events are forwarded back
 * to the controller. The property setters for the port and the two check boxes unhook their change
 * handlers while writing, so programmatic updates are not reported as user edits. Validity follows
 * whatever error text the controller last set for the backup folder.
 */
using System;
using System.Windows.Forms;

using Cognex.Explorer.Resources;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.Explorer.Internal {
  public class OptionsFileUtilitiesControl : OptionsControl, IOptionsFileUtilitiesView, IHaveLayoutConstraints {
    public OptionsFileUtilitiesControl() {
      InitializeComponent();
      // Created after InitializeComponent so the controller receives a view whose controls already
      // exist.
      mController = new OptionsFileUtilitiesController(this);
    }

    public ExplorerOptions Options {
      get { return mController.Options; }
      set {
        mController.Options = value;
      }
    }

    public override String Category {
      get { return Resources.Explorer.Options_FileUtilitiesCategory; }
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

    public override bool IsValid {
      get { return mIsValid; }
    }

    /// <summary>
    /// Seeds the dialog with the current folder. The dialog result is not checked, so after a
    /// cancel SelectedPath still holds that seed and the same text is written back.
    /// </summary>
    private void btnBrowse_Click(object sender, EventArgs e) {
      folderBrowserDialog1.SelectedPath = BackupDirectory;
      folderBrowserDialog1.ShowDialog();
      BackupDirectory = folderBrowserDialog1.SelectedPath;
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public int ExplorerFtpPort {
      get { return (int) numExplorerFtpPort.Value; }
      set {
        // Unhooking the handler keeps the controller from being told about a value it set itself.
        // The control accepts 1 to 65535, as set in InitializeComponent.
        numExplorerFtpPort.ValueChanged -= numExplorerFtpPort_ValueChanged;
        numExplorerFtpPort.Value = value;
        numExplorerFtpPort.ValueChanged += numExplorerFtpPort_ValueChanged;
      }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public bool AllowOnlineBackups {
      get { return chkAllowOnlineBackups.Checked; }
      set {
        chkAllowOnlineBackups.CheckedChanged -= chkAllowOnlineBackups_CheckedChanged;
        chkAllowOnlineBackups.Checked = value;
        chkAllowOnlineBackups.CheckedChanged += chkAllowOnlineBackups_CheckedChanged;
      }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public bool EnablePassiveFTP {
      get { return chkEnablePassiveFTP.Checked; }
      set {
        chkEnablePassiveFTP.CheckedChanged -= chkEnablePassiveFTP_CheckedChanged;
        chkEnablePassiveFTP.Checked = value;
        chkEnablePassiveFTP.CheckedChanged += chkEnablePassiveFTP_CheckedChanged;
      }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public String BackupDirectory {
      get { return txtBackupDirectory.Text; }
      // Unlike the other setters, this keeps TextChanged attached, so setting it also calls the
      // controller's OnBackupDirectoryChanged.
      set { txtBackupDirectory.Text = value; }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public String BackupDirectoryErrorString {
      get { return errorProvider1.GetError(txtBackupDirectory); }
      set {
        errorProvider1.SetError(txtBackupDirectory, value);
        // An empty string clears the error and makes the page valid, and any non-empty message
        // makes it invalid.
        mIsValid = value.Length == 0;
      }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public void FireOptionsChanged() {
      this.OnOptionsChanged();
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        // The dialog is created without the components container, so it has to be disposed here.
        folderBrowserDialog1.Dispose();
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Telerik Generated
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsFileUtilitiesControl));
      this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.grpFileUtilities = new Cognex.InSight.Controls.UI.GroupBox();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.chkAllowOnlineBackups = new Cognex.InSight.Controls.UI.CheckBox();
      this.txtBackupDirectory = new Cognex.InSight.Controls.UI.TextBox();
      this.lblBackupDirectory = new Cognex.InSight.Controls.UI.Label();
      this.btnBrowse = new Cognex.InSight.Controls.UI.Button();
      this.lblExplorerFtpPort = new Cognex.InSight.Controls.UI.Label();
      this.numExplorerFtpPort = new Cognex.InSight.Controls.UI.NumericEdit();
      this.chkEnablePassiveFTP = new Cognex.InSight.Controls.UI.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grpFileUtilities)).BeginInit();
      this.grpFileUtilities.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkAllowOnlineBackups)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtBackupDirectory)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblBackupDirectory)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblExplorerFtpPort)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numExplorerFtpPort)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEnablePassiveFTP)).BeginInit();
      this.SuspendLayout();
      // 
      // folderBrowserDialog1
      // 
      resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      resources.ApplyResources(this.errorProvider1, "errorProvider1");
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.grpFileUtilities, 0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // grpFileUtilities
      // 
      this.grpFileUtilities.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this.grpFileUtilities.Controls.Add(this.tableLayoutPanel2);
      resources.ApplyResources(this.grpFileUtilities, "grpFileUtilities");
      this.grpFileUtilities.Name = "grpFileUtilities";
      // 
      // 
      // 
      this.grpFileUtilities.RootElement.AccessibleDescription = resources.GetString("grpFileUtilities.RootElement.AccessibleDescription");
      this.grpFileUtilities.RootElement.AccessibleName = resources.GetString("grpFileUtilities.RootElement.AccessibleName");
      this.grpFileUtilities.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpFileUtilities.RootElement.Alignment")));
      this.grpFileUtilities.RootElement.AngleTransform = ((float)(resources.GetObject("grpFileUtilities.RootElement.AngleTransform")));
      this.grpFileUtilities.RootElement.FlipText = ((bool)(resources.GetObject("grpFileUtilities.RootElement.FlipText")));
      this.grpFileUtilities.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpFileUtilities.RootElement.Margin")));
      this.grpFileUtilities.RootElement.Text = resources.GetString("grpFileUtilities.RootElement.Text");
      this.grpFileUtilities.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpFileUtilities.RootElement.TextOrientation")));
      this.grpFileUtilities.TabStop = false;
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.chkAllowOnlineBackups, 1, 6);
      this.tableLayoutPanel2.Controls.Add(this.txtBackupDirectory, 1, 4);
      this.tableLayoutPanel2.Controls.Add(this.lblBackupDirectory, 1, 3);
      this.tableLayoutPanel2.Controls.Add(this.btnBrowse, 6, 4);
      this.tableLayoutPanel2.Controls.Add(this.lblExplorerFtpPort, 1, 1);
      this.tableLayoutPanel2.Controls.Add(this.numExplorerFtpPort, 3, 1);
      this.tableLayoutPanel2.Controls.Add(this.chkEnablePassiveFTP, 1, 8);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // chkAllowOnlineBackups
      // 
      resources.ApplyResources(this.chkAllowOnlineBackups, "chkAllowOnlineBackups");
      this.chkAllowOnlineBackups.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
      this.tableLayoutPanel2.SetColumnSpan(this.chkAllowOnlineBackups, 6);
      this.chkAllowOnlineBackups.Name = "chkAllowOnlineBackups";
      // 
      // 
      // 
      this.chkAllowOnlineBackups.RootElement.AccessibleDescription = resources.GetString("chkAllowOnlineBackups.RootElement.AccessibleDescription");
      this.chkAllowOnlineBackups.RootElement.AccessibleName = resources.GetString("chkAllowOnlineBackups.RootElement.AccessibleName");
      this.chkAllowOnlineBackups.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAllowOnlineBackups.RootElement.Alignment")));
      this.chkAllowOnlineBackups.RootElement.AngleTransform = ((float)(resources.GetObject("chkAllowOnlineBackups.RootElement.AngleTransform")));
      this.chkAllowOnlineBackups.RootElement.FlipText = ((bool)(resources.GetObject("chkAllowOnlineBackups.RootElement.FlipText")));
      this.chkAllowOnlineBackups.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkAllowOnlineBackups.RootElement.Margin")));
      this.chkAllowOnlineBackups.RootElement.Text = resources.GetString("chkAllowOnlineBackups.RootElement.Text");
      this.chkAllowOnlineBackups.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkAllowOnlineBackups.RootElement.TextOrientation")));
      this.chkAllowOnlineBackups.CheckedChanged += new System.EventHandler(this.chkAllowOnlineBackups_CheckedChanged);
      // 
      // txtBackupDirectory
      // 
      resources.ApplyResources(this.txtBackupDirectory, "txtBackupDirectory");
      this.tableLayoutPanel2.SetColumnSpan(this.txtBackupDirectory, 4);
      this.txtBackupDirectory.Name = "txtBackupDirectory";
      // 
      // 
      // 
      this.txtBackupDirectory.RootElement.AccessibleDescription = resources.GetString("txtBackupDirectory.RootElement.AccessibleDescription");
      this.txtBackupDirectory.RootElement.AccessibleName = resources.GetString("txtBackupDirectory.RootElement.AccessibleName");
      this.txtBackupDirectory.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtBackupDirectory.RootElement.Alignment")));
      this.txtBackupDirectory.RootElement.AngleTransform = ((float)(resources.GetObject("txtBackupDirectory.RootElement.AngleTransform")));
      this.txtBackupDirectory.RootElement.FlipText = ((bool)(resources.GetObject("txtBackupDirectory.RootElement.FlipText")));
      this.txtBackupDirectory.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtBackupDirectory.RootElement.Margin")));
      this.txtBackupDirectory.RootElement.Text = resources.GetString("txtBackupDirectory.RootElement.Text");
      this.txtBackupDirectory.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtBackupDirectory.RootElement.TextOrientation")));
      this.txtBackupDirectory.TextChanged += new System.EventHandler(this.txtBackupDirectory_TextChanged);
      this.txtBackupDirectory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBackupDirectory_KeyDown);
      this.txtBackupDirectory.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBackupDirectory_KeyPress);
      // 
      // lblBackupDirectory
      // 
      resources.ApplyResources(this.lblBackupDirectory, "lblBackupDirectory");
      this.lblBackupDirectory.BackColor = System.Drawing.Color.Transparent;
      this.tableLayoutPanel2.SetColumnSpan(this.lblBackupDirectory, 6);
      this.lblBackupDirectory.Name = "lblBackupDirectory";
      // 
      // 
      // 
      this.lblBackupDirectory.RootElement.AccessibleDescription = resources.GetString("lblBackupDirectory.RootElement.AccessibleDescription");
      this.lblBackupDirectory.RootElement.AccessibleName = resources.GetString("lblBackupDirectory.RootElement.AccessibleName");
      this.lblBackupDirectory.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBackupDirectory.RootElement.Alignment")));
      this.lblBackupDirectory.RootElement.AngleTransform = ((float)(resources.GetObject("lblBackupDirectory.RootElement.AngleTransform")));
      this.lblBackupDirectory.RootElement.FlipText = ((bool)(resources.GetObject("lblBackupDirectory.RootElement.FlipText")));
      this.lblBackupDirectory.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblBackupDirectory.RootElement.Margin")));
      this.lblBackupDirectory.RootElement.Text = resources.GetString("lblBackupDirectory.RootElement.Text");
      this.lblBackupDirectory.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblBackupDirectory.RootElement.TextOrientation")));
      // 
      // btnBrowse
      // 
      resources.ApplyResources(this.btnBrowse, "btnBrowse");
      this.btnBrowse.Name = "btnBrowse";
      // 
      // 
      // 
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
      // lblExplorerFtpPort
      // 
      resources.ApplyResources(this.lblExplorerFtpPort, "lblExplorerFtpPort");
      this.lblExplorerFtpPort.BackColor = System.Drawing.Color.Transparent;
      this.lblExplorerFtpPort.Name = "lblExplorerFtpPort";
      // 
      // 
      // 
      this.lblExplorerFtpPort.RootElement.AccessibleDescription = resources.GetString("lblExplorerFtpPort.RootElement.AccessibleDescription");
      this.lblExplorerFtpPort.RootElement.AccessibleName = resources.GetString("lblExplorerFtpPort.RootElement.AccessibleName");
      this.lblExplorerFtpPort.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblExplorerFtpPort.RootElement.Alignment")));
      this.lblExplorerFtpPort.RootElement.AngleTransform = ((float)(resources.GetObject("lblExplorerFtpPort.RootElement.AngleTransform")));
      this.lblExplorerFtpPort.RootElement.FlipText = ((bool)(resources.GetObject("lblExplorerFtpPort.RootElement.FlipText")));
      this.lblExplorerFtpPort.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblExplorerFtpPort.RootElement.Margin")));
      this.lblExplorerFtpPort.RootElement.Text = resources.GetString("lblExplorerFtpPort.RootElement.Text");
      this.lblExplorerFtpPort.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblExplorerFtpPort.RootElement.TextOrientation")));
      // 
      // numExplorerFtpPort
      // 
      resources.ApplyResources(this.numExplorerFtpPort, "numExplorerFtpPort");
      // 
      // numExplorerFtpPort
      // 
      this.numExplorerFtpPort.AutoCommitOnTextChanged = true;
      this.numExplorerFtpPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
      this.numExplorerFtpPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numExplorerFtpPort.Name = "numExplorerFtpPort";
      // 
      // 
      // 
      this.numExplorerFtpPort.RootElement.AccessibleDescription = resources.GetString("numExplorerFtpPort.RootElement.AccessibleDescription");
      this.numExplorerFtpPort.RootElement.AccessibleName = resources.GetString("numExplorerFtpPort.RootElement.AccessibleName");
      this.numExplorerFtpPort.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numExplorerFtpPort.RootElement.Alignment")));
      this.numExplorerFtpPort.RootElement.AngleTransform = ((float)(resources.GetObject("numExplorerFtpPort.RootElement.AngleTransform")));
      this.numExplorerFtpPort.RootElement.FlipText = ((bool)(resources.GetObject("numExplorerFtpPort.RootElement.FlipText")));
      this.numExplorerFtpPort.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numExplorerFtpPort.RootElement.Margin")));
      this.numExplorerFtpPort.RootElement.Text = resources.GetString("numExplorerFtpPort.RootElement.Text");
      this.numExplorerFtpPort.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numExplorerFtpPort.RootElement.TextOrientation")));
      this.numExplorerFtpPort.TabStop = false;
      this.numExplorerFtpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.numExplorerFtpPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numExplorerFtpPort.ValueChanged += new System.EventHandler(this.numExplorerFtpPort_ValueChanged);
      // 
      // chkEnablePassiveFTP
      // 
      resources.ApplyResources(this.chkEnablePassiveFTP, "chkEnablePassiveFTP");
      this.chkEnablePassiveFTP.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
      this.chkEnablePassiveFTP.CheckState = System.Windows.Forms.CheckState.Checked;
      this.tableLayoutPanel2.SetColumnSpan(this.chkEnablePassiveFTP, 6);
      this.chkEnablePassiveFTP.Name = "chkEnablePassiveFTP";
      // 
      // 
      // 
      this.chkEnablePassiveFTP.RootElement.AccessibleDescription = resources.GetString("chkEnablePassiveFTP.RootElement.AccessibleDescription");
      this.chkEnablePassiveFTP.RootElement.AccessibleName = resources.GetString("chkEnablePassiveFTP.RootElement.AccessibleName");
      this.chkEnablePassiveFTP.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnablePassiveFTP.RootElement.Alignment")));
      this.chkEnablePassiveFTP.RootElement.AngleTransform = ((float)(resources.GetObject("chkEnablePassiveFTP.RootElement.AngleTransform")));
      this.chkEnablePassiveFTP.RootElement.Enabled = true;
      this.chkEnablePassiveFTP.RootElement.FlipText = ((bool)(resources.GetObject("chkEnablePassiveFTP.RootElement.FlipText")));
      this.chkEnablePassiveFTP.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkEnablePassiveFTP.RootElement.Margin")));
      this.chkEnablePassiveFTP.RootElement.Text = resources.GetString("chkEnablePassiveFTP.RootElement.Text");
      this.chkEnablePassiveFTP.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkEnablePassiveFTP.RootElement.TextOrientation")));
      this.chkEnablePassiveFTP.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
      this.chkEnablePassiveFTP.CheckedChanged += new System.EventHandler(this.chkEnablePassiveFTP_CheckedChanged);
      // 
      // OptionsFileUtilitiesControl
      // 
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "OptionsFileUtilitiesControl";
      resources.ApplyResources(this, "$this");
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grpFileUtilities)).EndInit();
      this.grpFileUtilities.ResumeLayout(false);
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkAllowOnlineBackups)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtBackupDirectory)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblBackupDirectory)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblExplorerFtpPort)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numExplorerFtpPort)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkEnablePassiveFTP)).EndInit();
      this.ResumeLayout(false);

    }

    // NOTE: Required by the Telerik WinForms Designer.
    private System.ComponentModel.IContainer components;
    private Cognex.InSight.Controls.UI.GroupBox grpFileUtilities;
    private Cognex.InSight.Controls.UI.Button btnBrowse;
    private Cognex.InSight.Controls.UI.Label lblBackupDirectory;
    private Cognex.InSight.Controls.UI.Label lblExplorerFtpPort;
    private Cognex.InSight.Controls.UI.NumericEdit numExplorerFtpPort;
    private Cognex.InSight.Controls.UI.TextBox txtBackupDirectory;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    private System.Windows.Forms.ErrorProvider errorProvider1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private Cognex.InSight.Controls.UI.CheckBox chkAllowOnlineBackups;
    private Cognex.InSight.Controls.UI.CheckBox chkEnablePassiveFTP;
    #endregion

    private void numExplorerFtpPort_ValueChanged(object sender, EventArgs e) {
      mController.OnExplorerFtpPortChanged();
    }

    /// <summary>
    /// Passes the current text so the controller can validate it on each edit.
    /// </summary>
    private void txtBackupDirectory_TextChanged(object sender, EventArgs e) {
      mController.OnBackupDirectoryChanged(this.txtBackupDirectory.Text);
    }

    /// <summary>
    /// Filters typed characters through the shared folder-path rule.
    /// </summary>
    private void txtBackupDirectory_KeyPress(object sender, KeyPressEventArgs e) {
      CommonControlSupport.ValidateKeyPressForFolderPath(e);
    }

    /// <summary>
    /// Routes cut, copy and paste keys through the shared handler for this box.
    /// </summary>
    private void txtBackupDirectory_KeyDown(object sender, KeyEventArgs e) {
      CommonControlSupport.ValidateKeyDownForCutCopyPaste(txtBackupDirectory, e);
    }

    private void chkAllowOnlineBackups_CheckedChanged(object sender, EventArgs e) {
      mController.OnAllowOnlineBackupsChanged();
    }

    private void chkEnablePassiveFTP_CheckedChanged(object sender, EventArgs e) {
      mController.OnEnablePassiveFTPChanged();
    }

    /// <summary>
    /// Tells the hosting options dialog that its buttons should autosize for this page.
    /// </summary>
    LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints() {
      return new LayoutConstraints {
                                     ButtonsShouldAutosize = true
                                   };
    }

    /// <summary>
    /// Starts true so the page counts as valid until an error message is set.
    /// </summary>
    private bool mIsValid = true;

    private readonly OptionsFileUtilitiesController mController;
  }
}
