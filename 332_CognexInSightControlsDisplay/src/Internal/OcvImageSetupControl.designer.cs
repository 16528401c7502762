#pragma warning disable 1591
using System;
using System.Globalization;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.ExplorerPlugin;
using Cognex.InSight.Internal;
using Cognex.InSight.Explorer.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
/// <summary>
/// Image setup panel of the OCV font tool.
/// </summary>
internal class OcvImageSetupControl : System.Windows.Forms.UserControl, IOcvImageSetupView
{
    #region Controls definition

    private System.Windows.Forms.GroupBox grpImageSetup;
    private System.Windows.Forms.Button btnStartStopLive;
    private System.Windows.Forms.Button btnOpenImage;
    private System.Windows.Forms.Button btnSelectReferenceImage;
    private System.Windows.Forms.Label lblImageReferenceCell;

    private OcvImageSetupController mController = null;

    /// <summary>
    /// Display Subject.
    /// </summary>
    private SolmetorInSightDisplay mDisplay; 

    /// <summary>
    /// Parent dialog box.
    /// </summary>
    private OcvImageSetupDialog mParentDialog;

    /// <summary>
    /// Image reference cell without '$' characters.
    /// </summary>
    private string mImageReferenceCell;

    /// <summary> Required designer variable.</summary>
    private System.ComponentModel.Container components = null;
    #endregion

    #region Constructors/Destructors
    /// <summary>
    /// The constructor of class OcvImageSetupControl.
    /// </summary>
    public OcvImageSetupControl()
    {
        // This call is required by the designer.
        InitializeComponent();

        mController = new OcvImageSetupController(this);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if( disposing )
        {
            if( components != null )
                components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Subject of the image setup control.
    /// </summary>
    public SolmetorOcvFontTrainer Subject
    {
        get 
        {
            return mController.Subject; 
        }
        set 
        {
            mController.Subject = value;
        }
    }

    /// <summary>
    /// Sensor used by the image setup control.
    /// </summary>
    public SolmetorInSight InSight
    {
        get 
        {
            return mController.InSight; 
        }
        set 
        {
            mController.InSight = value;
        }
    }

    /// <summary>
    /// Display used by the image setup control.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public SolmetorInSightDisplay Display
    {
        get 
        {
            return mDisplay; 
        }
        set 
        {
            mDisplay = value;
            mController.Display = value;
        }
    }

    /// <summary>
    /// Ocv font expression.
    /// </summary>
    public string Expression
    {
        get 
        {
            return mController.Expression; 
        }
        set 
        {
            mController.Expression = value;
        }
    }

    /// <summary>
    /// Main controller of the OCV font tool panel.
    /// </summary>
    public OcvFontMainController MainController
    {
        get 
        {
            return mController.MainController; 
        }
        set 
        {
            mController.MainController = value;
        }
    }

    /// <summary>
    /// Parent dialog.
    /// </summary>
    public OcvImageSetupDialog ParentDialog
    {
        get {return mParentDialog;}
        set {mParentDialog = value;}
    }
    #endregion

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        ResourceManager resources = new ResourceManager(typeof(OcvImageSetupControl));
        this.grpImageSetup = new System.Windows.Forms.GroupBox();
        this.lblImageReferenceCell = new System.Windows.Forms.Label();
        this.btnSelectReferenceImage = new System.Windows.Forms.Button();
        this.btnOpenImage = new System.Windows.Forms.Button();
        this.btnStartStopLive = new System.Windows.Forms.Button();
        this.grpImageSetup.SuspendLayout();
        this.SuspendLayout();
        // 
        // grpImageSetup
        // 
        this.grpImageSetup.AccessibleDescription = ((string)(resources.GetObject("grpImageSetup.AccessibleDescription")));
        this.grpImageSetup.AccessibleName = ((string)(resources.GetObject("grpImageSetup.AccessibleName")));
        this.grpImageSetup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpImageSetup.Anchor")));
        this.grpImageSetup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpImageSetup.BackgroundImage")));
        this.grpImageSetup.Controls.Add(this.lblImageReferenceCell);
        this.grpImageSetup.Controls.Add(this.btnSelectReferenceImage);
        this.grpImageSetup.Controls.Add(this.btnOpenImage);
        this.grpImageSetup.Controls.Add(this.btnStartStopLive);
        this.grpImageSetup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpImageSetup.Dock")));
        this.grpImageSetup.Enabled = ((bool)(resources.GetObject("grpImageSetup.Enabled")));
        this.grpImageSetup.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.grpImageSetup.Font = ((System.Drawing.Font)(resources.GetObject("grpImageSetup.Font")));
        this.grpImageSetup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpImageSetup.ImeMode")));
        this.grpImageSetup.Location = ((System.Drawing.Point)(resources.GetObject("grpImageSetup.Location")));
        this.grpImageSetup.Name = "grpImageSetup";
        this.grpImageSetup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpImageSetup.RightToLeft")));
        this.grpImageSetup.Size = ((System.Drawing.Size)(resources.GetObject("grpImageSetup.Size")));
        this.grpImageSetup.TabIndex = ((int)(resources.GetObject("grpImageSetup.TabIndex")));
        this.grpImageSetup.TabStop = false;
        this.grpImageSetup.Text = resources.GetString("grpImageSetup.Text");
        this.grpImageSetup.Visible = ((bool)(resources.GetObject("grpImageSetup.Visible")));
        // 
        // lblImageReferenceCell
        // 
        this.lblImageReferenceCell.AccessibleDescription = ((string)(resources.GetObject("lblImageReferenceCell.AccessibleDescription")));
        this.lblImageReferenceCell.AccessibleName = ((string)(resources.GetObject("lblImageReferenceCell.AccessibleName")));
        this.lblImageReferenceCell.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblImageReferenceCell.Anchor")));
        this.lblImageReferenceCell.AutoSize = ((bool)(resources.GetObject("lblImageReferenceCell.AutoSize")));
        this.lblImageReferenceCell.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblImageReferenceCell.Dock")));
        this.lblImageReferenceCell.Enabled = ((bool)(resources.GetObject("lblImageReferenceCell.Enabled")));
        this.lblImageReferenceCell.Font = ((System.Drawing.Font)(resources.GetObject("lblImageReferenceCell.Font")));
        this.lblImageReferenceCell.Image = ((System.Drawing.Image)(resources.GetObject("lblImageReferenceCell.Image")));
        this.lblImageReferenceCell.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImageReferenceCell.ImageAlign")));
        this.lblImageReferenceCell.ImageIndex = ((int)(resources.GetObject("lblImageReferenceCell.ImageIndex")));
        this.lblImageReferenceCell.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblImageReferenceCell.ImeMode")));
        this.lblImageReferenceCell.Location = ((System.Drawing.Point)(resources.GetObject("lblImageReferenceCell.Location")));
        this.lblImageReferenceCell.Name = "lblImageReferenceCell";
        this.lblImageReferenceCell.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblImageReferenceCell.RightToLeft")));
        this.lblImageReferenceCell.Size = ((System.Drawing.Size)(resources.GetObject("lblImageReferenceCell.Size")));
        this.lblImageReferenceCell.TabIndex = ((int)(resources.GetObject("lblImageReferenceCell.TabIndex")));
        this.lblImageReferenceCell.Text = resources.GetString("lblImageReferenceCell.Text");
        this.lblImageReferenceCell.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImageReferenceCell.TextAlign")));
        this.lblImageReferenceCell.Visible = ((bool)(resources.GetObject("lblImageReferenceCell.Visible")));
        // 
        // btnSelectReferenceImage
        // 
        this.btnSelectReferenceImage.AccessibleDescription = ((string)(resources.GetObject("btnSelectReferenceImage.AccessibleDescription")));
        this.btnSelectReferenceImage.AccessibleName = ((string)(resources.GetObject("btnSelectReferenceImage.AccessibleName")));
        this.btnSelectReferenceImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSelectReferenceImage.Anchor")));
        this.btnSelectReferenceImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelectReferenceImage.BackgroundImage")));
        this.btnSelectReferenceImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSelectReferenceImage.Dock")));
        this.btnSelectReferenceImage.Enabled = ((bool)(resources.GetObject("btnSelectReferenceImage.Enabled")));
        this.btnSelectReferenceImage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSelectReferenceImage.FlatStyle")));
        this.btnSelectReferenceImage.Font = ((System.Drawing.Font)(resources.GetObject("btnSelectReferenceImage.Font")));
        this.btnSelectReferenceImage.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectReferenceImage.Image")));
        this.btnSelectReferenceImage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSelectReferenceImage.ImageAlign")));
        this.btnSelectReferenceImage.ImageIndex = ((int)(resources.GetObject("btnSelectReferenceImage.ImageIndex")));
        this.btnSelectReferenceImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSelectReferenceImage.ImeMode")));
        this.btnSelectReferenceImage.Location = ((System.Drawing.Point)(resources.GetObject("btnSelectReferenceImage.Location")));
        this.btnSelectReferenceImage.Name = "btnSelectReferenceImage";
        this.btnSelectReferenceImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSelectReferenceImage.RightToLeft")));
        this.btnSelectReferenceImage.Size = ((System.Drawing.Size)(resources.GetObject("btnSelectReferenceImage.Size")));
        this.btnSelectReferenceImage.TabIndex = ((int)(resources.GetObject("btnSelectReferenceImage.TabIndex")));
        this.btnSelectReferenceImage.Text = resources.GetString("btnSelectReferenceImage.Text");
        this.btnSelectReferenceImage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSelectReferenceImage.TextAlign")));
        this.btnSelectReferenceImage.Visible = ((bool)(resources.GetObject("btnSelectReferenceImage.Visible")));
        this.btnSelectReferenceImage.Click += new System.EventHandler(this.btnSelectReferenceImage_Click);
        // 
        // btnOpenImage
        // 
        this.btnOpenImage.AccessibleDescription = ((string)(resources.GetObject("btnOpenImage.AccessibleDescription")));
        this.btnOpenImage.AccessibleName = ((string)(resources.GetObject("btnOpenImage.AccessibleName")));
        this.btnOpenImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOpenImage.Anchor")));
        this.btnOpenImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOpenImage.BackgroundImage")));
        this.btnOpenImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOpenImage.Dock")));
        this.btnOpenImage.Enabled = ((bool)(resources.GetObject("btnOpenImage.Enabled")));
        this.btnOpenImage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOpenImage.FlatStyle")));
        this.btnOpenImage.Font = ((System.Drawing.Font)(resources.GetObject("btnOpenImage.Font")));
        this.btnOpenImage.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenImage.Image")));
        this.btnOpenImage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOpenImage.ImageAlign")));
        this.btnOpenImage.ImageIndex = ((int)(resources.GetObject("btnOpenImage.ImageIndex")));
        this.btnOpenImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOpenImage.ImeMode")));
        this.btnOpenImage.Location = ((System.Drawing.Point)(resources.GetObject("btnOpenImage.Location")));
        this.btnOpenImage.Name = "btnOpenImage";
        this.btnOpenImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOpenImage.RightToLeft")));
        this.btnOpenImage.Size = ((System.Drawing.Size)(resources.GetObject("btnOpenImage.Size")));
        this.btnOpenImage.TabIndex = ((int)(resources.GetObject("btnOpenImage.TabIndex")));
        this.btnOpenImage.Text = resources.GetString("btnOpenImage.Text");
        this.btnOpenImage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOpenImage.TextAlign")));
        this.btnOpenImage.Visible = ((bool)(resources.GetObject("btnOpenImage.Visible")));
        this.btnOpenImage.Click += new System.EventHandler(this.btnOpenImage_Click);
        // 
        // btnStartStopLive
        // 
        this.btnStartStopLive.AccessibleDescription = ((string)(resources.GetObject("btnStartStopLive.AccessibleDescription")));
        this.btnStartStopLive.AccessibleName = ((string)(resources.GetObject("btnStartStopLive.AccessibleName")));
        this.btnStartStopLive.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnStartStopLive.Anchor")));
        this.btnStartStopLive.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStartStopLive.BackgroundImage")));
        this.btnStartStopLive.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnStartStopLive.Dock")));
        this.btnStartStopLive.Enabled = ((bool)(resources.GetObject("btnStartStopLive.Enabled")));
        this.btnStartStopLive.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnStartStopLive.FlatStyle")));
        this.btnStartStopLive.Font = ((System.Drawing.Font)(resources.GetObject("btnStartStopLive.Font")));
        this.btnStartStopLive.Image = ((System.Drawing.Image)(resources.GetObject("btnStartStopLive.Image")));
        this.btnStartStopLive.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnStartStopLive.ImageAlign")));
        this.btnStartStopLive.ImageIndex = ((int)(resources.GetObject("btnStartStopLive.ImageIndex")));
        this.btnStartStopLive.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnStartStopLive.ImeMode")));
        this.btnStartStopLive.Location = ((System.Drawing.Point)(resources.GetObject("btnStartStopLive.Location")));
        this.btnStartStopLive.Name = "btnStartStopLive";
        this.btnStartStopLive.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnStartStopLive.RightToLeft")));
        this.btnStartStopLive.Size = ((System.Drawing.Size)(resources.GetObject("btnStartStopLive.Size")));
        this.btnStartStopLive.TabIndex = ((int)(resources.GetObject("btnStartStopLive.TabIndex")));
        this.btnStartStopLive.Text = resources.GetString("btnStartStopLive.Text");
        this.btnStartStopLive.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnStartStopLive.TextAlign")));
        this.btnStartStopLive.Visible = ((bool)(resources.GetObject("btnStartStopLive.Visible")));
        this.btnStartStopLive.Click += new System.EventHandler(this.btnStartStopLive_Click);
        // 
        // OcvImageSetupControl
        // 
        this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
        this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
        this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        this.Controls.Add(this.grpImageSetup);
        this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
        this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
        this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
        this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
        this.Name = "OcvImageSetupControl";
        this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
        this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
        this.grpImageSetup.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion
    
    #region Internal method

    /// <summary>
    /// Called when close the dialog.
    /// </summary>
    /// <returns>true: it can be closed; false: it couldn't be closed</returns>
    internal bool OnClose()
    {
        bool status = mController.OnClose();
        return status;
    }

    #region Event handlers.
    private void btnStartStopLive_Click(object sender, System.EventArgs e)
    {
        mController.OnStartStopLiveButtonClick();
    }

    private void btnOpenImage_Click(object sender, System.EventArgs e)
    {
        mController.OnOpenImageButtonClick();
    }

    private void btnSelectReferenceImage_Click(object sender, System.EventArgs e)
    {
        mController.OnSelectReferenceImageButtonClick();
    }
    #endregion
    #endregion

    #region IOcvImageSetupView Members

    /// <summary>
    /// Image reference cell, shown without '$' characters.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string ImageReferenceCell
    {
        get 
        {
            return mImageReferenceCell;
        }
        set 
        {
            string tempString = value;
            string returnString = String.Empty;
            char[] chars = tempString.ToCharArray();
            for (int i = 0; i < tempString.Length; i++)
            {
                if (chars[i] != '$')
                    returnString += chars[i].ToString();
            }

            mImageReferenceCell = returnString;
            string cellDisplay = string.Format(CultureInfo.CurrentCulture, Strings.NL("{0}{1}"), mImageRefCellPrefixString, mImageReferenceCell);
            lblImageReferenceCell.Text = cellDisplay;
        }
    }

    /// <summary>
    /// Start/Stop live button's text.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string StartStopLiveButtonText
    {
        get 
        {
            return this.btnStartStopLive.Text;
        }
        set 
        {
            this.btnStartStopLive.Text = value;
        }
    }

    /// <summary>
    /// OpenImage button enable or not.
    /// </summary>
    public bool OpenImageEnabled
    {
        set 
        {
            btnOpenImage.Enabled = value;
        }
    }

    /// <summary>
    /// Select reference image enabled or not.
    /// </summary>
    public bool SelectReferenceImageEnabled
    {
        set 
        {
            btnSelectReferenceImage.Enabled = value;
        }
    }

    /// <summary>
    /// Close button in the dialog  enabled or not.
    /// </summary>
    public bool CloseDialogButtonEnabled
    {
        set 
        {
            mParentDialog.CloseButtonEnable = value;
        }
    }
    #endregion

    private static string mImageRefCellPrefixString = Cognex.InSight.Explorer.Resources.GlobalResources.GetString("OcvImageReferenceCell");
}
}
