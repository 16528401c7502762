#region Using Directives

using System.ComponentModel;
using System.Data;
using System.Drawing;
using Cognex.VisionPro.ApplicationWizard.Implementation.Internal;
using Cognex.VisionPro.ApplicationWizard.Resources;

#endregion

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal {
  /// <summary>
  /// Summary description for CogQuickBuildSupportPage.
  /// </summary>
  public class CogQuickBuildSupportPage : CogWizardPage {
    private System.Windows.Forms.Panel _contentPanel;
    private System.Windows.Forms.CheckBox _includeQuickBuild;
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
    public CogQuickBuildSupportPage() : this(new CogDesignerApplicationInfo()) { }

    /* and this constructor is so that in your wizard defintion
     * you can pass me the appInfo to operate on.
     */
    public CogQuickBuildSupportPage(CogDesignerApplicationInfo appInfo)
      : base(appInfo, CogStepSizeConstants.Minor) {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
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
      this._includeQuickBuild = new System.Windows.Forms.CheckBox();
      this._contentPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // _contentPanel
      // 
      this._contentPanel.Controls.Add(this._includeQuickBuild);
      this._contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._contentPanel.Location = new System.Drawing.Point(0, 36);
      this._contentPanel.Name = "_contentPanel";
      this._contentPanel.Size = new System.Drawing.Size(264, 180);
      this._contentPanel.TabIndex = 6;
      // 
      // _includeQuickBuild
      // 
      this._includeQuickBuild.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this._includeQuickBuild.Location = new System.Drawing.Point(48, 48);
      this._includeQuickBuild.Name = "_includeQuickBuild";
      this._includeQuickBuild.Size = new System.Drawing.Size(256, 32);
      this._includeQuickBuild.TabIndex = 0;
      this._includeQuickBuild.Text = "Include QuickBuild access";
      // 
      // CogQuickBuildSupportPage
      // 
      this.Controls.Add(this._contentPanel);
      this.Name = "CogQuickBuildSupportPage";
      this.Size = new System.Drawing.Size(264, 216);
      this.Controls.SetChildIndex(this._contentPanel, 0);
      this._contentPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    public override string PageSummary {
      get {return CogLocalizer.GetString(typeof(CogResourceKeys), "RkQBSupport");}
    }

    /// <summary>
    /// The two localized paragraphs are joined with a blank line between them.
    /// </summary>
    public override string PageDescription {
      get {
        return CogLocalizer.GetString(typeof(CogResourceKeys), "RkQBSupportDescription1") + "\n\n" +
               CogLocalizer.GetString(typeof(CogResourceKeys), "RkQBSupportDescription2");
      }
    }

    /// <summary>
    /// The box is checked only for QuickBuild; any other access mode shows it unchecked.
    /// </summary>
    public override void OnShowingPage() {
      _includeQuickBuild.Checked = AppInfo.SelectedConfigurationModeAccess == CogConfigurationModeAccess.QuickBuild;
      base.OnShowingPage();
    }

    /// <summary>
    /// Unchecked always stores Classic, so leaving the page replaces any other mode that AppInfo
    /// held.
    /// </summary>
    public override bool OnSelectingNextPage() {
      AppInfo.SelectedConfigurationModeAccess = _includeQuickBuild.Checked ? CogConfigurationModeAccess.QuickBuild : CogConfigurationModeAccess.None;
      return base.OnSelectingNextPage();
    }

    /// <summary>
    /// Same mapping as going forward, so leaving in either direction saves the choice.
    /// </summary>
    public override bool OnSelectingPreviousPage() {
      AppInfo.SelectedConfigurationModeAccess = _includeQuickBuild.Checked ? CogConfigurationModeAccess.QuickBuild : CogConfigurationModeAccess.None;
      return base.OnSelectingPreviousPage();
    }

    private void localizeGUI() {
      this._includeQuickBuild.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkIncQBAccess");
    }
  }
}
