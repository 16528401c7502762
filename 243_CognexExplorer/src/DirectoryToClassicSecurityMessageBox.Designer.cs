using System.Diagnostics.CodeAnalysis;

namespace Cognex.Explorer
{
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using Cognex.Explorer.Resources;
  using Cognex.InSight.Controls.Resources;
  using Cognex.InSight.Controls.UI;
  using Cognex.InSight.UserAccess.Internal;

  public sealed class DirectoryToClassicSecurityMessageBox : Dialog
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private Cognex.InSight.Controls.UI.Label lblMessage;
    private TableLayoutPanel tblLayoutMain;
    private Cognex.InSight.Controls.UI.RadioButton radioButtonClassic;
    private Cognex.InSight.Controls.UI.RadioButton radioButtonFENVAVEL;
    private OkayCancelPanel pnlOkayCancel;

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    private DirectoryToClassicSecurityMessageBox()
      : base()
    {
      this.InitializeComponent();

      this.Selection = DirectoryToClassicSecurityResult.Unknown;
    }

    static DirectoryToClassicSecurityMessageBox()
    {
      LastSelection = DirectoryToClassicSecurityResult.Unknown;
    }

    private string Caption
    {
      get { return this.Text; }
      set { this.Text = value; }
    }

    private string Message
    {
      get { return this.lblMessage.Text; }
      set { this.lblMessage.Text = value; }
    }

    private bool ClassicModeButtonEnabled
    {
      get { return this.radioButtonClassic.Enabled; }
      set { this.radioButtonClassic.Enabled = value; }
    }

    private DirectoryToClassicSecurityResult Selection
    {
      get
      {
        if (radioButtonClassic.Checked)
        {
          return DirectoryToClassicSecurityResult.SwitchToClassic;
        }
        if (radioButtonFENVAVEL.Checked)
        {
          return DirectoryToClassicSecurityResult.ConfigureForFenvavel;
        }
        return DirectoryToClassicSecurityResult.Unknown;
      }
      set
      {
        switch (value)
        {
          case DirectoryToClassicSecurityResult.ConfigureForFenvavel:
            this.radioButtonFENVAVEL.Checked = true;
            this.pnlOkayCancel.OkayEnabled = true;
            return;
          case DirectoryToClassicSecurityResult.SwitchToClassic:
            this.radioButtonClassic.Checked = true;
            this.pnlOkayCancel.OkayEnabled = true;
            return;
          default:
            this.radioButtonClassic.Checked = false;
            this.radioButtonFENVAVEL.Checked = false;
            this.pnlOkayCancel.OkayEnabled = false;
            return;
        }
      }
    }

    private static DirectoryToClassicSecurityResult LastSelection { get; set; }

    public static DirectoryToClassicSecurityResult Show(string deviceName, Form parent)
    {
      using (var instance = new DirectoryToClassicSecurityMessageBox())
      {
        instance.Message = string.Format(Explorer.LogOnDirectoryToClassicModeMessage, deviceName);
        instance.Caption = Explorer.LogOnChangeModeCaption;

        if (SolmetorUserAccessFactory.ISEConnectedUser.FenvavelUser)
        {
          instance.ClassicModeButtonEnabled = SolmetorUserAccessFactory.ISEConnectedUser.HasModifyPermission("ISE.CFG");
          instance.Selection = DirectoryToClassicSecurityResult.ConfigureForFenvavel;
        }
        else if (LastSelection == DirectoryToClassicSecurityResult.ConfigureForFenvavel || LastSelection == DirectoryToClassicSecurityResult.SwitchToClassic)
        {
          instance.Selection = LastSelection;
        }
        else
        {
          instance.Selection = DirectoryToClassicSecurityResult.SwitchToClassic;
        }

        var result = instance.ShowDialog(parent);
        if (result == DialogResult.OK)
        {
          LastSelection = instance.Selection;
          return instance.Selection;
        }
        return DirectoryToClassicSecurityResult.Cancel;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectoryToClassicSecurityMessageBox));
      lblMessage = new Cognex.InSight.Controls.UI.Label();
      tblLayoutMain = new TableLayoutPanel();
      radioButtonClassic = new Cognex.InSight.Controls.UI.RadioButton();
      radioButtonFENVAVEL = new Cognex.InSight.Controls.UI.RadioButton();
      pnlOkayCancel = new OkayCancelPanel();
      ((System.ComponentModel.ISupportInitialize)(lblMessage)).BeginInit();
      tblLayoutMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(radioButtonClassic)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(radioButtonFENVAVEL)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      SuspendLayout();
      // 
      // lblMessage
      // 
      resources.ApplyResources(lblMessage, "lblMessage");
      lblMessage.BackColor = Color.Transparent;
      lblMessage.Name = "lblMessage";
      // 
      // tblLayoutMain
      // 
      resources.ApplyResources(tblLayoutMain, "tblLayoutMain");
      tblLayoutMain.Controls.Add(lblMessage, 0, 0);
      tblLayoutMain.Controls.Add(radioButtonClassic, 0, 1);
      tblLayoutMain.Controls.Add(radioButtonFENVAVEL, 0, 2);
      tblLayoutMain.Controls.Add(pnlOkayCancel, 0, 3);
      tblLayoutMain.Name = "tblLayoutMain";
      // 
      // radioButtonClassic
      // 
      radioButtonClassic.Checked = false;
      resources.ApplyResources(radioButtonClassic, "radioButtonClassic");
      radioButtonClassic.Name = "radioButtonClassic";
      radioButtonClassic.TabStop = true;
      // 
      // radioButtonFENVAVEL
      // 
      radioButtonFENVAVEL.Checked = false;
      resources.ApplyResources(radioButtonFENVAVEL, "radioButtonFENVAVEL");
      radioButtonFENVAVEL.Name = "radioButtonFENVAVEL";
      radioButtonFENVAVEL.TabStop = true;
      // 
      // pnlOkayCancel
      // 
      resources.ApplyResources(pnlOkayCancel, "pnlOkayCancel");
      pnlOkayCancel.Name = "pnlOkayCancel";
      pnlOkayCancel.OkayErrorProviderMessage = "";
      pnlOkayCancel.OkayWarningProviderMessage = "";
      pnlOkayCancel.OkEnabled = true;
      pnlOkayCancel.OkErrorProviderMessage = "";
      pnlOkayCancel.OkVisible = true;
      // 
      // DirectoryToClassicSecurityMessageBox
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(tblLayoutMain);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "DirectoryToClassicSecurityMessageBox";
      RootElement.ApplyShapeToControl = true;
      ShowIcon = false;
      ShowInTaskbar = false;
      SizeGripStyle = SizeGripStyle.Hide;
      ((System.ComponentModel.ISupportInitialize)(lblMessage)).EndInit();
      tblLayoutMain.ResumeLayout(false);
      tblLayoutMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(radioButtonClassic)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(radioButtonFENVAVEL)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      ResumeLayout(false);
    }
    #endregion
  }
}
