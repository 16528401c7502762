/*
 * Lets the user pick the folder for the generated application, stored in
 * AppInfo.ApplicationOutputDirectory. Showing the page loads the text box from AppInfo. The browse
 * button opens a folder dialog that starts at the current text and writes back only on OK. Moving
 * forward first rejects text that has invalid path characters or is not rooted, showing a message
 * and returning false so the page stays current. Moving back copies the text without those checks,
 * and both directions write AppInfo only when the text differs.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cognex.VisionPro.ApplicationWizard.Implementation.Internal;
using Cognex.VisionPro.ApplicationWizard.Resources;

#endregion

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal {
  /// <summary>
  /// Summary description for CogOutputDirectoryPage.
  /// </summary>
  public class CogOutputDirectoryPage : CogWizardPage {
    private System.Windows.Forms.Panel _contentPanel;
    private System.Windows.Forms.Panel _outputDirectoryPanel;
    private System.Windows.Forms.Label _outputDirectoryCaption;
    private System.Windows.Forms.Button _browseForOutputDirectory;
    private System.Windows.Forms.TextBox _outputDirectory;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components;

    /// <summary>
    /// Chains to the main constructor with a fresh CogDesignerApplicationInfo, so the page can be
    /// built with no argument.
    /// </summary>
    public CogOutputDirectoryPage() : this(new CogDesignerApplicationInfo()) { }

    public CogOutputDirectoryPage(CogDesignerApplicationInfo appInfo)
      : base(appInfo, CogStepSizeConstants.Minor) {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      // Must follow InitializeComponent: the caption label is created there, and its designer text
      // is then overwritten with the localized one.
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
      this._outputDirectoryPanel = new System.Windows.Forms.Panel();
      this._outputDirectory = new System.Windows.Forms.TextBox();
      this._browseForOutputDirectory = new System.Windows.Forms.Button();
      this._outputDirectoryCaption = new System.Windows.Forms.Label();
      this._contentPanel.SuspendLayout();
      this._outputDirectoryPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // _contentPanel
      // 
      this._contentPanel.Controls.Add(this._outputDirectoryPanel);
      this._contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._contentPanel.Location = new System.Drawing.Point(0, 54);
      this._contentPanel.Name = "_contentPanel";
      this._contentPanel.Size = new System.Drawing.Size(632, 306);
      this._contentPanel.TabIndex = 6;
      // 
      // _outputDirectoryPanel
      // 
      this._outputDirectoryPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this._outputDirectoryPanel.Controls.Add(this._outputDirectory);
      this._outputDirectoryPanel.Controls.Add(this._browseForOutputDirectory);
      this._outputDirectoryPanel.Controls.Add(this._outputDirectoryCaption);
      this._outputDirectoryPanel.Location = new System.Drawing.Point(24, 40);
      this._outputDirectoryPanel.Name = "_outputDirectoryPanel";
      this._outputDirectoryPanel.Size = new System.Drawing.Size(584, 21);
      this._outputDirectoryPanel.TabIndex = 20;
      // 
      // _outputDirectory
      // 
      this._outputDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
      this._outputDirectory.Location = new System.Drawing.Point(53, 0);
      this._outputDirectory.Name = "_outputDirectory";
      this._outputDirectory.Size = new System.Drawing.Size(507, 20);
      this._outputDirectory.TabIndex = 21;
      this._outputDirectory.Text = "";
      // 
      // _browseForOutputDirectory
      // 
      this._browseForOutputDirectory.Dock = System.Windows.Forms.DockStyle.Right;
      this._browseForOutputDirectory.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this._browseForOutputDirectory.Font = new System.Drawing.Font("Gill Sans MT", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this._browseForOutputDirectory.Location = new System.Drawing.Point(560, 0);
      this._browseForOutputDirectory.Name = "_browseForOutputDirectory";
      this._browseForOutputDirectory.Size = new System.Drawing.Size(26, 21);
      this._browseForOutputDirectory.TabIndex = 20;
      this._browseForOutputDirectory.Text = "...";
      this._browseForOutputDirectory.Click += new System.EventHandler(this._browseForOutputDirectory_Click);
      // 
      // _outputDirectoryCaption
      // 
      this._outputDirectoryCaption.AutoSize = true;
      this._outputDirectoryCaption.Dock = System.Windows.Forms.DockStyle.Left;
      this._outputDirectoryCaption.Location = new System.Drawing.Point(0, 0);
      this._outputDirectoryCaption.Name = "_outputDirectoryCaption";
      this._outputDirectoryCaption.Size = new System.Drawing.Size(53, 16);
      this._outputDirectoryCaption.TabIndex = 0;
      this._outputDirectoryCaption.Text = "Directory:";
      // 
      // CogOutputDirectoryPage
      // 
      this.Controls.Add(this._contentPanel);
      this.Name = "CogOutputDirectoryPage";
      this.Size = new System.Drawing.Size(632, 360);
      this.Controls.SetChildIndex(this._contentPanel, 0);
      this._contentPanel.ResumeLayout(false);
      this._outputDirectoryPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// The navigator uses PageSummary as the text of this page's link.
    /// </summary>
    public override string PageSummary {
      get { return CogLocalizer.GetString(typeof(CogResourceKeys), "RkOutputDirectory");}
    }

    public override string PageDescription {
      get { return CogLocalizer.GetString(typeof(CogResourceKeys), "RkSelectOutputDirectory"); }
    }

    /// <summary>
    /// Reloads from AppInfo on every show, so the box always starts from the stored value rather
    /// than earlier unsaved typing.
    /// </summary>
    public override void OnShowingPage() {
      _outputDirectory.Text = AppInfo.ApplicationOutputDirectory;
      base.OnShowingPage();
    }

    public override bool OnSelectingNextPage() {
      // IndexOfAny returns -1 only when none of the characters from Path.GetInvalidPathChars
      // appear; returning false keeps the user on this page.
      if (_outputDirectory.Text.IndexOfAny(Path.GetInvalidPathChars()) != -1) {
        MessageBox.Show(CogLocalizer.GetString(typeof(CogResourceKeys), "RkContainInvalidChar"), CogLocalizer.GetString(typeof(CogResourceKeys), "RkContainInvalidOutputCaption"));
        return false;
      }

      // Relative text such as "out\bin" fails here while "C:\out" passes; an empty box is also not
      // rooted, so it is rejected too.
      if (!Path.IsPathRooted(_outputDirectory.Text)) {
        MessageBox.Show(CogLocalizer.GetString(typeof(CogResourceKeys), "RkAbsolutePath"), CogLocalizer.GetString(typeof(CogResourceKeys), "RkContainInvalidOutputCaption"));
        return false;
      }

      if (AppInfo.ApplicationOutputDirectory != _outputDirectory.Text) {
        AppInfo.ApplicationOutputDirectory = _outputDirectory.Text;
      }
      return base.OnSelectingNextPage();
    }

    public override bool OnSelectingPreviousPage() {
      // Going back stores the text unchecked, so a relative or invalid path can sit in AppInfo
      // until the next forward move checks it.
      if (AppInfo.ApplicationOutputDirectory != _outputDirectory.Text) {
        AppInfo.ApplicationOutputDirectory = _outputDirectory.Text;
      }
      return base.OnSelectingPreviousPage();
    }

    private void _browseForOutputDirectory_Click(object sender, EventArgs e) {
      // The using block disposes the dialog once it closes.
      using (FolderBrowserDialog dialog = new FolderBrowserDialog()) {
        dialog.Description = CogLocalizer.GetString(typeof(CogResourceKeys), "RkSeleteOutDir");
        // Seeding SelectedPath with the current text opens the browser at that folder.
        dialog.SelectedPath = _outputDirectory.Text;

        // Cancel leaves the text box untouched.
        if (dialog.ShowDialog() == DialogResult.OK) {
          _outputDirectory.Text = dialog.SelectedPath;
        }
      }
    }

    /// <summary>
    /// Replaces the designer caption "Directory:" with the localized string.
    /// </summary>
    private void localizeGUI() {
      _outputDirectoryCaption.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkDirectory");
    }
  }
}
