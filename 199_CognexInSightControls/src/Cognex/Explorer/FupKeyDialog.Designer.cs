namespace Cognex.Explorer
{
  using Cognex.InSight.Controls.UI;
  using Cognex.InSight.Controls.Internal;

  partial class FupKeyDialog
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private Cognex.InSight.Controls.UI.Label lblFupKeyMessage;
    private Cognex.InSight.Controls.UI.Label lblFilename;
    private Cognex.InSight.Controls.UI.TextBox txtFilename;
    private Cognex.InSight.Controls.UI.Button btnBrowse;
    private Cognex.InSight.Controls.UI.Button btnRegister;
    private Cognex.InSight.Controls.UI.Button btnHelp;
    private System.Windows.Forms.ErrorProvider errorProvider1;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private Cognex.InSight.Controls.UI.Button btnClose;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
     
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.openFileDialog1 != null) 
        {
          this.openFileDialog1.Dispose();
        }

        if (components != null)
        {
          components.Dispose();
        }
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.Explorer.FupKeyDialog));
      this.lblFupKeyMessage = new Cognex.InSight.Controls.UI.Label();
      this.lblFilename = new Cognex.InSight.Controls.UI.Label();
      this.txtFilename = new Cognex.InSight.Controls.UI.TextBox();
      this.btnBrowse = new Cognex.InSight.Controls.UI.Button();
      this.btnRegister = new Cognex.InSight.Controls.UI.Button();
      this.btnHelp = new Cognex.InSight.Controls.UI.Button();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.btnClose = new Cognex.InSight.Controls.UI.Button();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.lblFupKeyMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblFilename)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtFilename)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnRegister)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // lblFupKeyMessage
      // 
      resources.ApplyResources(this.lblFupKeyMessage, "lblFupKeyMessage");
      this.lblFupKeyMessage.BackColor = System.Drawing.Color.Transparent;
      this.errorProvider1.SetError(this.lblFupKeyMessage, resources.GetString("lblFupKeyMessage.Error"));
      this.errorProvider1.SetIconAlignment(this.lblFupKeyMessage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFupKeyMessage.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.lblFupKeyMessage, ((int)(resources.GetObject("lblFupKeyMessage.IconPadding"))));
      this.lblFupKeyMessage.Name = "lblFupKeyMessage";
      this.lblFupKeyMessage.RootElement.AccessibleDescription = resources.GetString("lblFupKeyMessage.RootElement.AccessibleDescription");
      this.lblFupKeyMessage.RootElement.AccessibleName = resources.GetString("lblFupKeyMessage.RootElement.AccessibleName");
      this.lblFupKeyMessage.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFupKeyMessage.RootElement.Alignment")));
      this.lblFupKeyMessage.RootElement.AngleTransform = ((float)(resources.GetObject("lblFupKeyMessage.RootElement.AngleTransform")));
      this.lblFupKeyMessage.RootElement.FlipText = ((bool)(resources.GetObject("lblFupKeyMessage.RootElement.FlipText")));
      this.lblFupKeyMessage.RootElement.KeyTip = resources.GetString("lblFupKeyMessage.RootElement.KeyTip");
      this.lblFupKeyMessage.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblFupKeyMessage.RootElement.Margin")));
      this.lblFupKeyMessage.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblFupKeyMessage.RootElement.Padding")));
      this.lblFupKeyMessage.RootElement.Text = resources.GetString("lblFupKeyMessage.RootElement.Text");
      this.lblFupKeyMessage.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblFupKeyMessage.RootElement.TextOrientation")));
      this.lblFupKeyMessage.RootElement.ToolTipText = resources.GetString("lblFupKeyMessage.RootElement.ToolTipText");
      // 
      // lblFilename
      // 
      resources.ApplyResources(this.lblFilename, "lblFilename");
      this.lblFilename.BackColor = System.Drawing.Color.Transparent;
      this.errorProvider1.SetError(this.lblFilename, resources.GetString("lblFilename.Error"));
      this.errorProvider1.SetIconAlignment(this.lblFilename, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFilename.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.lblFilename, ((int)(resources.GetObject("lblFilename.IconPadding"))));
      this.lblFilename.Name = "lblFilename";
      this.lblFilename.RootElement.AccessibleDescription = resources.GetString("lblFilename.RootElement.AccessibleDescription");
      this.lblFilename.RootElement.AccessibleName = resources.GetString("lblFilename.RootElement.AccessibleName");
      this.lblFilename.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFilename.RootElement.Alignment")));
      this.lblFilename.RootElement.AngleTransform = ((float)(resources.GetObject("lblFilename.RootElement.AngleTransform")));
      this.lblFilename.RootElement.FlipText = ((bool)(resources.GetObject("lblFilename.RootElement.FlipText")));
      this.lblFilename.RootElement.KeyTip = resources.GetString("lblFilename.RootElement.KeyTip");
      this.lblFilename.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblFilename.RootElement.Margin")));
      this.lblFilename.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblFilename.RootElement.Padding")));
      this.lblFilename.RootElement.Text = resources.GetString("lblFilename.RootElement.Text");
      this.lblFilename.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblFilename.RootElement.TextOrientation")));
      this.lblFilename.RootElement.ToolTipText = resources.GetString("lblFilename.RootElement.ToolTipText");
      // 
      // txtFilename
      // 
      resources.ApplyResources(this.txtFilename, "txtFilename");
      this.errorProvider1.SetError(this.txtFilename, resources.GetString("txtFilename.Error"));
      this.errorProvider1.SetIconAlignment(this.txtFilename, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtFilename.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.txtFilename, ((int)(resources.GetObject("txtFilename.IconPadding"))));
      this.txtFilename.Name = "txtFilename";
      this.txtFilename.RootElement.AccessibleDescription = resources.GetString("txtFilename.RootElement.AccessibleDescription");
      this.txtFilename.RootElement.AccessibleName = resources.GetString("txtFilename.RootElement.AccessibleName");
      this.txtFilename.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtFilename.RootElement.Alignment")));
      this.txtFilename.RootElement.AngleTransform = ((float)(resources.GetObject("txtFilename.RootElement.AngleTransform")));
      this.txtFilename.RootElement.FlipText = ((bool)(resources.GetObject("txtFilename.RootElement.FlipText")));
      this.txtFilename.RootElement.KeyTip = resources.GetString("txtFilename.RootElement.KeyTip");
      this.txtFilename.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtFilename.RootElement.Margin")));
      this.txtFilename.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("txtFilename.RootElement.Padding")));
      this.txtFilename.RootElement.Text = resources.GetString("txtFilename.RootElement.Text");
      this.txtFilename.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtFilename.RootElement.TextOrientation")));
      this.txtFilename.RootElement.ToolTipText = resources.GetString("txtFilename.RootElement.ToolTipText");
      this.txtFilename.TextChanged += new System.EventHandler(this.txtFilename_TextChanged);
      this.txtFilename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilename_KeyDown);
      this.txtFilename.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFilename_KeyPress);
      // 
      // btnBrowse
      // 
      resources.ApplyResources(this.btnBrowse, "btnBrowse");
      this.errorProvider1.SetError(this.btnBrowse, resources.GetString("btnBrowse.Error"));
      this.errorProvider1.SetIconAlignment(this.btnBrowse, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnBrowse.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.btnBrowse, ((int)(resources.GetObject("btnBrowse.IconPadding"))));
      this.btnBrowse.Name = "btnBrowse";
      this.btnBrowse.RootElement.AccessibleDescription = resources.GetString("btnBrowse.RootElement.AccessibleDescription");
      this.btnBrowse.RootElement.AccessibleName = resources.GetString("btnBrowse.RootElement.AccessibleName");
      this.btnBrowse.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowse.RootElement.Alignment")));
      this.btnBrowse.RootElement.AngleTransform = ((float)(resources.GetObject("btnBrowse.RootElement.AngleTransform")));
      this.btnBrowse.RootElement.FlipText = ((bool)(resources.GetObject("btnBrowse.RootElement.FlipText")));
      this.btnBrowse.RootElement.KeyTip = resources.GetString("btnBrowse.RootElement.KeyTip");
      this.btnBrowse.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnBrowse.RootElement.Margin")));
      this.btnBrowse.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnBrowse.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnBrowse.RootElement.Padding")));
      this.btnBrowse.RootElement.Text = resources.GetString("btnBrowse.RootElement.Text");
      this.btnBrowse.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnBrowse.RootElement.TextOrientation")));
      this.btnBrowse.RootElement.ToolTipText = resources.GetString("btnBrowse.RootElement.ToolTipText");
      this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
      // 
      // btnRegister
      // 
      resources.ApplyResources(this.btnRegister, "btnRegister");
      this.errorProvider1.SetError(this.btnRegister, resources.GetString("btnRegister.Error"));
      this.errorProvider1.SetIconAlignment(this.btnRegister, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnRegister.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.btnRegister, ((int)(resources.GetObject("btnRegister.IconPadding"))));
      this.btnRegister.Name = "btnRegister";
      this.btnRegister.RootElement.AccessibleDescription = resources.GetString("btnRegister.RootElement.AccessibleDescription");
      this.btnRegister.RootElement.AccessibleName = resources.GetString("btnRegister.RootElement.AccessibleName");
      this.btnRegister.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRegister.RootElement.Alignment")));
      this.btnRegister.RootElement.AngleTransform = ((float)(resources.GetObject("btnRegister.RootElement.AngleTransform")));
      this.btnRegister.RootElement.FlipText = ((bool)(resources.GetObject("btnRegister.RootElement.FlipText")));
      this.btnRegister.RootElement.KeyTip = resources.GetString("btnRegister.RootElement.KeyTip");
      this.btnRegister.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnRegister.RootElement.Margin")));
      this.btnRegister.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnRegister.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRegister.RootElement.Padding")));
      this.btnRegister.RootElement.Text = resources.GetString("btnRegister.RootElement.Text");
      this.btnRegister.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnRegister.RootElement.TextOrientation")));
      this.btnRegister.RootElement.ToolTipText = resources.GetString("btnRegister.RootElement.ToolTipText");
      this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.errorProvider1.SetError(this.btnHelp, resources.GetString("btnHelp.Error"));
      this.errorProvider1.SetIconAlignment(this.btnHelp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnHelp.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.btnHelp, ((int)(resources.GetObject("btnHelp.IconPadding"))));
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.RootElement.AccessibleDescription = resources.GetString("btnHelp.RootElement.AccessibleDescription");
      this.btnHelp.RootElement.AccessibleName = resources.GetString("btnHelp.RootElement.AccessibleName");
      this.btnHelp.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.RootElement.Alignment")));
      this.btnHelp.RootElement.AngleTransform = ((float)(resources.GetObject("btnHelp.RootElement.AngleTransform")));
      this.btnHelp.RootElement.FlipText = ((bool)(resources.GetObject("btnHelp.RootElement.FlipText")));
      this.btnHelp.RootElement.KeyTip = resources.GetString("btnHelp.RootElement.KeyTip");
      this.btnHelp.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnHelp.RootElement.Margin")));
      this.btnHelp.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnHelp.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnHelp.RootElement.Padding")));
      this.btnHelp.RootElement.Text = resources.GetString("btnHelp.RootElement.Text");
      this.btnHelp.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnHelp.RootElement.TextOrientation")));
      this.btnHelp.RootElement.ToolTipText = resources.GetString("btnHelp.RootElement.ToolTipText");
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      resources.ApplyResources(this.errorProvider1, "errorProvider1");
      // 
      // btnClose
      // 
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.errorProvider1.SetError(this.btnClose, resources.GetString("btnClose.Error"));
      this.errorProvider1.SetIconAlignment(this.btnClose, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnClose.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.btnClose, ((int)(resources.GetObject("btnClose.IconPadding"))));
      this.btnClose.Name = "btnClose";
      this.btnClose.RootElement.AccessibleDescription = resources.GetString("btnClose.RootElement.AccessibleDescription");
      this.btnClose.RootElement.AccessibleName = resources.GetString("btnClose.RootElement.AccessibleName");
      this.btnClose.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClose.RootElement.Alignment")));
      this.btnClose.RootElement.AngleTransform = ((float)(resources.GetObject("btnClose.RootElement.AngleTransform")));
      this.btnClose.RootElement.FlipText = ((bool)(resources.GetObject("btnClose.RootElement.FlipText")));
      this.btnClose.RootElement.KeyTip = resources.GetString("btnClose.RootElement.KeyTip");
      this.btnClose.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnClose.RootElement.Margin")));
      this.btnClose.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnClose.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnClose.RootElement.Padding")));
      this.btnClose.RootElement.Text = resources.GetString("btnClose.RootElement.Text");
      this.btnClose.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnClose.RootElement.TextOrientation")));
      this.btnClose.RootElement.ToolTipText = resources.GetString("btnClose.RootElement.ToolTipText");
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // openFileDialog1
      // 
      resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
      this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.lblFupKeyMessage, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.btnClose, 0, 6);
      this.tableLayoutPanel1.Controls.Add(this.btnRegister, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.btnHelp, 0, 4);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
      this.errorProvider1.SetError(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
      this.errorProvider1.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.lblFilename, 1, 0);
      this.tableLayoutPanel2.Controls.Add(this.btnBrowse, 4, 0);
      this.tableLayoutPanel2.Controls.Add(this.txtFilename, 2, 0);
      this.errorProvider1.SetError(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.Error"));
      this.errorProvider1.SetIconAlignment(this.tableLayoutPanel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel2.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.tableLayoutPanel2, ((int)(resources.GetObject("tableLayoutPanel2.IconPadding"))));
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // FupKeyDialog
      // 
      this.AcceptButton = this.btnClose;
      resources.ApplyResources(this, "$this");
      this.CancelButton = this.btnClose;
      this.Controls.Add(this.tableLayoutPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FupKeyDialog";
      this.RootElement.AccessibleDescription = resources.GetString("FupKeyDialog.RootElement.AccessibleDescription");
      this.RootElement.AccessibleName = resources.GetString("FupKeyDialog.RootElement.AccessibleName");
      this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("FupKeyDialog.RootElement.Alignment")));
      this.RootElement.AngleTransform = ((float)(resources.GetObject("FupKeyDialog.RootElement.AngleTransform")));
      this.RootElement.ApplyShapeToControl = true;
      this.RootElement.FlipText = ((bool)(resources.GetObject("FupKeyDialog.RootElement.FlipText")));
      this.RootElement.KeyTip = resources.GetString("FupKeyDialog.RootElement.KeyTip");
      this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("FupKeyDialog.RootElement.Margin")));
      this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("FupKeyDialog.RootElement.Padding")));
      this.RootElement.Text = resources.GetString("FupKeyDialog.RootElement.Text");
      this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("FupKeyDialog.RootElement.TextOrientation")));
      this.RootElement.ToolTipText = resources.GetString("FupKeyDialog.RootElement.ToolTipText");
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FupKeyDialog_HelpRequested);
      ((System.ComponentModel.ISupportInitialize)(this.lblFupKeyMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblFilename)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtFilename)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnRegister)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    
  }
}
