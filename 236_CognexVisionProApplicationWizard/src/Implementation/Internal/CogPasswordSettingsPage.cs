/*
 * Edits whether the generated application uses passwords and the default Administrator and
 * Supervisor passwords stored in AppInfo. Showing the page sizes both captions to the wider one,
 * loads all three values from AppInfo and sets the enabled state from the check box. Leaving in
 * either direction copies all three values back through ApplyPage without checking them and
 * returns the base result. Toggling the check box enables both password rows only while it is
 * checked.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Cognex.VisionPro.ApplicationWizard.Implementation.Internal;
using Cognex.VisionPro.ApplicationWizard.Resources;

#endregion

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal {
  /// <summary>
  /// Summary description for CogPasswordSettingsPage.
  /// </summary>
  public class CogPasswordSettingsPage : CogWizardPage {
    private System.Windows.Forms.Panel _contentPanel;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label _adminPasswordCaption;
    private System.Windows.Forms.TextBox _adminPassword;
    /// <summary>
    /// Hidden auto-sizing label, used only to measure caption text widths.
    /// </summary>
    private System.Windows.Forms.Label _autosizer;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.TextBox _supervisorPassword;
    private System.Windows.Forms.Label _supervisorPasswordCaption;
    private System.Windows.Forms.CheckBox _usePasswords;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components;

    /* What's with these 2 contructors?  Well, the first one is 
     * actually required by Microsoft's designer. When you drag
     * an instance of this class to the designer surface, the 
     * designer needs to call this constructor, because it doesn't
     * know how to call the one where I can pass you the appInfo.
     */
    public CogPasswordSettingsPage() : this(new CogDesignerApplicationInfo()) { }

    /* and this constructor is so that in your wizard defintion
     * you can pass me the appInfo to operate on.
     */
    public CogPasswordSettingsPage(CogDesignerApplicationInfo appInfo)
      : base(appInfo, CogStepSizeConstants.Minor) {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      // Runs after InitializeComponent so the localized texts replace the designer texts on
      // controls that now exist.
      localizeGUI();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }


    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this._contentPanel = new System.Windows.Forms.Panel();
      this._usePasswords = new System.Windows.Forms.CheckBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this._supervisorPassword = new System.Windows.Forms.TextBox();
      this._supervisorPasswordCaption = new System.Windows.Forms.Label();
      this._autosizer = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this._adminPassword = new System.Windows.Forms.TextBox();
      this._adminPasswordCaption = new System.Windows.Forms.Label();
      this._contentPanel.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // _contentPanel
      // 
      this._contentPanel.Controls.Add(this._usePasswords);
      this._contentPanel.Controls.Add(this.panel2);
      this._contentPanel.Controls.Add(this._autosizer);
      this._contentPanel.Controls.Add(this.panel1);
      this._contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._contentPanel.Location = new System.Drawing.Point(0, 18);
      this._contentPanel.Name = "_contentPanel";
      this._contentPanel.Size = new System.Drawing.Size(440, 166);
      this._contentPanel.TabIndex = 6;
      // 
      // _usePasswords
      // 
      this._usePasswords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this._usePasswords.Location = new System.Drawing.Point(48, 16);
      this._usePasswords.Name = "_usePasswords";
      this._usePasswords.Size = new System.Drawing.Size(384, 24);
      this._usePasswords.TabIndex = 5;
      this._usePasswords.Text = "Enable password support";
      this._usePasswords.CheckedChanged += new System.EventHandler(this._usePasswords_CheckedChanged);
      // 
      // panel2
      // 
      this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.panel2.Controls.Add(this._supervisorPassword);
      this.panel2.Controls.Add(this._supervisorPasswordCaption);
      this.panel2.Location = new System.Drawing.Point(72, 88);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(320, 24);
      this.panel2.TabIndex = 4;
      // 
      // _supervisorPassword
      // 
      this._supervisorPassword.Dock = System.Windows.Forms.DockStyle.Fill;
      this._supervisorPassword.Location = new System.Drawing.Point(176, 0);
      this._supervisorPassword.Name = "_supervisorPassword";
      this._supervisorPassword.Size = new System.Drawing.Size(144, 20);
      this._supervisorPassword.TabIndex = 3;
      this._supervisorPassword.Text = "";
      // 
      // _supervisorPasswordCaption
      // 
      this._supervisorPasswordCaption.Dock = System.Windows.Forms.DockStyle.Left;
      this._supervisorPasswordCaption.Location = new System.Drawing.Point(0, 0);
      this._supervisorPasswordCaption.Name = "_supervisorPasswordCaption";
      this._supervisorPasswordCaption.Size = new System.Drawing.Size(176, 24);
      this._supervisorPasswordCaption.TabIndex = 2;
      this._supervisorPasswordCaption.Text = "Default Supervisor password:";
      // 
      // _autosizer
      // 
      this._autosizer.AutoSize = true;
      this._autosizer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this._autosizer.Location = new System.Drawing.Point(32, 104);
      this._autosizer.Name = "_autosizer";
      this._autosizer.Size = new System.Drawing.Size(0, 19);
      this._autosizer.TabIndex = 3;
      this._autosizer.Visible = false;
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.panel1.Controls.Add(this._adminPassword);
      this.panel1.Controls.Add(this._adminPasswordCaption);
      this.panel1.Location = new System.Drawing.Point(72, 56);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(320, 24);
      this.panel1.TabIndex = 1;
      // 
      // _adminPassword
      // 
      this._adminPassword.Dock = System.Windows.Forms.DockStyle.Fill;
      this._adminPassword.Location = new System.Drawing.Point(176, 0);
      this._adminPassword.Name = "_adminPassword";
      this._adminPassword.Size = new System.Drawing.Size(144, 20);
      this._adminPassword.TabIndex = 2;
      this._adminPassword.Text = "";
      // 
      // _adminPasswordCaption
      // 
      this._adminPasswordCaption.Dock = System.Windows.Forms.DockStyle.Left;
      this._adminPasswordCaption.Location = new System.Drawing.Point(0, 0);
      this._adminPasswordCaption.Name = "_adminPasswordCaption";
      this._adminPasswordCaption.Size = new System.Drawing.Size(176, 24);
      this._adminPasswordCaption.TabIndex = 0;
      this._adminPasswordCaption.Text = "Default Administrator password:";
      // 
      // CogPasswordSettingsPage
      // 
      this.Controls.Add(this._contentPanel);
      this.Name = "CogPasswordSettingsPage";
      this.Size = new System.Drawing.Size(440, 184);
      this.Controls.SetChildIndex(this._contentPanel, 0);
      this._contentPanel.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    public override string PageSummary {
      get { return CogLocalizer.GetString(typeof(CogResourceKeys), "RkPswdSettings"); }
    }

    public override string PageDescription {
      get { return CogLocalizer.GetString(typeof(CogResourceKeys), "RkPswdSettingsDescription"); }
    }

    public override void OnShowingPage() {
      // Determine which label is widest, so we can get
      // the passwords to have the same left coordinate
      _autosizer.Font = _adminPasswordCaption.Font;
      _autosizer.Text = _adminPasswordCaption.Text;
      // With AutoSize on, Width follows the font and text just assigned, so this reads the
      // measured width of the Administrator caption.
      int width = _autosizer.Width;
      _autosizer.Font = _supervisorPasswordCaption.Font;
      _autosizer.Text = _supervisorPasswordCaption.Text;
      if (_autosizer.Width > width)
        width = _autosizer.Width;
      // For example, with widths of 160 and 172, both captions become 172 wide; the text boxes
      // dock Fill beside the Left-docked captions, so both start at the same x.
      _adminPasswordCaption.Width = width;
      _supervisorPasswordCaption.Width = width;

      // Fields are filled after sizing; the values come from AppInfo each time the page is shown.
      _adminPassword.Text = AppInfo.DefaultAdministratorPassword;
      _supervisorPassword.Text = AppInfo.DefaultSupervisorPassword;
      _usePasswords.Checked = AppInfo.UsePasswords;

      // Called explicitly because setting Checked to its current value raises no CheckedChanged,
      // so the handler might not run.
      UpdateControlStates();

      base.OnShowingPage();
    }

    /// <summary>
    /// Saves the password texts even when the check box is unchecked and the fields are disabled.
    /// </summary>
    private void ApplyPage() {
      AppInfo.DefaultAdministratorPassword = _adminPassword.Text;
      AppInfo.DefaultSupervisorPassword = _supervisorPassword.Text;
      AppInfo.UsePasswords = _usePasswords.Checked;
    }

    /// <summary>
    /// Never blocks the move; the result comes only from the base class.
    /// </summary>
    public override bool OnSelectingNextPage() {
      ApplyPage();
      return base.OnSelectingNextPage();
    }

    public override bool OnSelectingPreviousPage() {
      ApplyPage();
      return base.OnSelectingPreviousPage();
    }
    # region - Event Handlers

    private void _usePasswords_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    #endregion

    /// <summary>
    /// Captions and text boxes share one enabled state, taken from the check box.
    /// </summary>
    private void UpdateControlStates() {
      _adminPasswordCaption.Enabled = _usePasswords.Checked;
      _adminPassword.Enabled = _usePasswords.Checked;
      _supervisorPasswordCaption.Enabled = _usePasswords.Checked;
      _supervisorPassword.Enabled = _usePasswords.Checked;
    }

    /// <summary>
    /// Overwrites the designer texts of the check box and both captions with localized strings.
    /// </summary>
    private void localizeGUI() {
      _usePasswords.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkEnablPswd");
      _supervisorPasswordCaption.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkDefaultSupPswd");
      _adminPasswordCaption.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkDefaultAdminPswd");
    }
  }
}
