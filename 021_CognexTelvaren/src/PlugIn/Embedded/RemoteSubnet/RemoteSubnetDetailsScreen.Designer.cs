using System.Windows.Forms;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.VisionView.Controls.Properties;

namespace Cognex.Telvaren.PlugIn.Embedded.RemoteSubnet
{
    partial class RemoteSubnetDetailsScreen
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteSubnetDetailsScreen));
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnEditDomainName = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnEditPrimaryDNS = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpSettings = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpInnerSettings = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.txtGatewayAddress = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.txtSubnetMask = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.txtIPAddress = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.lblSearch = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.chkSearch = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.lblCustomGateway = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.chkCustomGateway = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.txtName = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.btnEditName = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblName = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnEditSubnetMask = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnEditGatewayAddress = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnEditIPAddress = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblGatewayAddress = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblSubnetMask = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblIPAddress = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblLegend = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpSettings.SuspendLayout();
            this.grpInnerSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.RoundedCornerBottomLeft;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // btnEditDomainName
            // 
            resources.ApplyResources(this.btnEditDomainName, "btnEditDomainName");
            this.btnEditDomainName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditDomainName.TelvarenButtonImage = null;
            this.btnEditDomainName.TelvarenDisabledImage = null;
            this.btnEditDomainName.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditDomainName.DisabledImage = null;
            this.btnEditDomainName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditDomainName.Image = null;
            this.btnEditDomainName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnEditDomainName.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditDomainName.Latched = false;
            this.btnEditDomainName.Name = "btnEditDomainName";
            this.btnEditDomainName.Pushed = false;
            this.btnEditDomainName.PushedBackgroundImage = null;
            this.btnEditDomainName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnEditDomainName.TextDecoration.DropShadow = true;
            // 
            // btnEditPrimaryDNS
            // 
            resources.ApplyResources(this.btnEditPrimaryDNS, "btnEditPrimaryDNS");
            this.btnEditPrimaryDNS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditPrimaryDNS.TelvarenButtonImage = null;
            this.btnEditPrimaryDNS.TelvarenDisabledImage = null;
            this.btnEditPrimaryDNS.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditPrimaryDNS.DisabledImage = null;
            this.btnEditPrimaryDNS.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditPrimaryDNS.Image = null;
            this.btnEditPrimaryDNS.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnEditPrimaryDNS.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditPrimaryDNS.Latched = false;
            this.btnEditPrimaryDNS.Name = "btnEditPrimaryDNS";
            this.btnEditPrimaryDNS.Pushed = false;
            this.btnEditPrimaryDNS.PushedBackgroundImage = null;
            this.btnEditPrimaryDNS.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnEditPrimaryDNS.TextDecoration.DropShadow = true;
            // 
            // grpSettings
            // 
            resources.ApplyResources(this.grpSettings, "grpSettings");
            this.grpSettings.BackColor = System.Drawing.Color.Gray;
            this.grpSettings.Controls.Add(this.grpInnerSettings);
            this.grpSettings.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // grpInnerSettings
            // 
            resources.ApplyResources(this.grpInnerSettings, "grpInnerSettings");
            this.grpInnerSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpInnerSettings.Controls.Add(this.txtGatewayAddress);
            this.grpInnerSettings.Controls.Add(this.txtSubnetMask);
            this.grpInnerSettings.Controls.Add(this.txtIPAddress);
            this.grpInnerSettings.Controls.Add(this.lblSearch);
            this.grpInnerSettings.Controls.Add(this.chkSearch);
            this.grpInnerSettings.Controls.Add(this.lblCustomGateway);
            this.grpInnerSettings.Controls.Add(this.chkCustomGateway);
            this.grpInnerSettings.Controls.Add(this.txtName);
            this.grpInnerSettings.Controls.Add(this.btnEditName);
            this.grpInnerSettings.Controls.Add(this.lblName);
            this.grpInnerSettings.Controls.Add(this.btnEditDomainName);
            this.grpInnerSettings.Controls.Add(this.btnEditPrimaryDNS);
            this.grpInnerSettings.Controls.Add(this.btnEditSubnetMask);
            this.grpInnerSettings.Controls.Add(this.btnEditGatewayAddress);
            this.grpInnerSettings.Controls.Add(this.btnEditIPAddress);
            this.grpInnerSettings.Controls.Add(this.lblGatewayAddress);
            this.grpInnerSettings.Controls.Add(this.lblSubnetMask);
            this.grpInnerSettings.Controls.Add(this.lblIPAddress);
            this.grpInnerSettings.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpInnerSettings.Name = "grpInnerSettings";
            this.grpInnerSettings.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // txtGatewayAddress
            // 
            resources.ApplyResources(this.txtGatewayAddress, "txtGatewayAddress");
            this.txtGatewayAddress.BackColor = System.Drawing.Color.LightGray;
            this.txtGatewayAddress.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.txtGatewayAddress.Border.IndentSize = 2;
            this.txtGatewayAddress.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtGatewayAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.txtGatewayAddress.Name = "txtGatewayAddress";
            this.txtGatewayAddress.Text = null;
            this.txtGatewayAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtGatewayAddress.Click += new System.EventHandler(this.btnEditGatewayAddress_Click);
            // 
            // txtSubnetMask
            // 
            resources.ApplyResources(this.txtSubnetMask, "txtSubnetMask");
            this.txtSubnetMask.BackColor = System.Drawing.Color.LightGray;
            this.txtSubnetMask.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.txtSubnetMask.Border.IndentSize = 2;
            this.txtSubnetMask.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSubnetMask.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.txtSubnetMask.Name = "txtSubnetMask";
            this.txtSubnetMask.Text = null;
            this.txtSubnetMask.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtSubnetMask.Click += new System.EventHandler(this.btnEditSubnetMask_Click);
            // 
            // txtIPAddress
            // 
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.BackColor = System.Drawing.Color.LightGray;
            this.txtIPAddress.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.txtIPAddress.Border.IndentSize = 2;
            this.txtIPAddress.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtIPAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Text = null;
            this.txtIPAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtIPAddress.Click += new System.EventHandler(this.btnEditIPAddress_Click);
            // 
            // lblSearch
            // 
            resources.ApplyResources(this.lblSearch, "lblSearch");
            this.lblSearch.BackColor = System.Drawing.Color.Transparent;
            this.lblSearch.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblSearch.Border.IndentSize = 0;
            this.lblSearch.Border.Margin = 0;
            this.lblSearch.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblSearch.Border.Size = 0;
            this.lblSearch.TelvarenImage = null;
            this.lblSearch.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblSearch.Image = null;
            this.lblSearch.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.TabStop = false;
            this.lblSearch.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            // 
            // chkSearch
            // 
            resources.ApplyResources(this.chkSearch, "chkSearch");
            this.chkSearch.BackColor = System.Drawing.Color.Transparent;
            this.chkSearch.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.chkSearch.Border.IndentSize = 0;
            this.chkSearch.Border.Margin = 2;
            this.chkSearch.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.chkSearch.Border.Size = 0;
            this.chkSearch.BoxFill.Color1 = System.Drawing.Color.White;
            this.chkSearch.BoxFill.Color2 = System.Drawing.Color.Gray;
            this.chkSearch.BoxSize = 0;
            this.chkSearch.Checked = true;
            this.chkSearch.CheckImage = null;
            this.chkSearch.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.chkSearch.Name = "chkSearch";
            this.chkSearch.Text = null;
            this.chkSearch.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // lblCustomGateway
            // 
            this.lblCustomGateway.BackColor = System.Drawing.Color.Transparent;
            this.lblCustomGateway.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblCustomGateway.Border.IndentSize = 0;
            this.lblCustomGateway.Border.Margin = 0;
            this.lblCustomGateway.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblCustomGateway.Border.Size = 0;
            this.lblCustomGateway.TelvarenImage = null;
            resources.ApplyResources(this.lblCustomGateway, "lblCustomGateway");
            this.lblCustomGateway.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblCustomGateway.Image = null;
            this.lblCustomGateway.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblCustomGateway.Name = "lblCustomGateway";
            this.lblCustomGateway.TabStop = false;
            this.lblCustomGateway.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // chkCustomGateway
            // 
            this.chkCustomGateway.BackColor = System.Drawing.Color.Transparent;
            this.chkCustomGateway.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.chkCustomGateway.Border.IndentSize = 0;
            this.chkCustomGateway.Border.Margin = 2;
            this.chkCustomGateway.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.chkCustomGateway.Border.Size = 0;
            this.chkCustomGateway.BoxFill.Color1 = System.Drawing.Color.White;
            this.chkCustomGateway.BoxFill.Color2 = System.Drawing.Color.Gray;
            this.chkCustomGateway.BoxSize = 0;
            this.chkCustomGateway.Checked = true;
            this.chkCustomGateway.CheckImage = ((System.Drawing.Image)(resources.GetObject("chkCustomGateway.CheckImage")));
            resources.ApplyResources(this.chkCustomGateway, "chkCustomGateway");
            this.chkCustomGateway.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.chkCustomGateway.Name = "chkCustomGateway";
            this.chkCustomGateway.Text = null;
            this.chkCustomGateway.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.chkCustomGateway.CheckStateChanged += new System.EventHandler(this.chkCustomGateway_CheckStateChanged);
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.BackColor = System.Drawing.Color.LightGray;
            this.txtName.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.txtName.Border.IndentSize = 2;
            this.txtName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.txtName.Name = "txtName";
            this.txtName.Text = null;
            this.txtName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtName.Click += new System.EventHandler(this.btnEditName_Click);
            // 
            // btnEditName
            // 
            resources.ApplyResources(this.btnEditName, "btnEditName");
            this.btnEditName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditName.TelvarenDisabledImage = null;
            this.btnEditName.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditName.DisabledImage = null;
            this.btnEditName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditName.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnEditName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnEditName.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditName.Latched = false;
            this.btnEditName.Name = "btnEditName";
            this.btnEditName.Pushed = false;
            this.btnEditName.PushedBackgroundImage = null;
            this.btnEditName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnEditName.TextDecoration.DropShadow = true;
            this.btnEditName.Click += new System.EventHandler(this.btnEditName_Click);
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblName.Border.IndentSize = 0;
            this.lblName.Border.Margin = 0;
            this.lblName.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblName.Border.Size = 0;
            this.lblName.TelvarenImage = null;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblName.Image = null;
            this.lblName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblName.Name = "lblName";
            this.lblName.TabStop = false;
            this.lblName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // btnEditSubnetMask
            // 
            resources.ApplyResources(this.btnEditSubnetMask, "btnEditSubnetMask");
            this.btnEditSubnetMask.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditSubnetMask.TelvarenDisabledImage = null;
            this.btnEditSubnetMask.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditSubnetMask.DisabledImage = null;
            this.btnEditSubnetMask.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditSubnetMask.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnEditSubnetMask.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnEditSubnetMask.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditSubnetMask.Latched = false;
            this.btnEditSubnetMask.Name = "btnEditSubnetMask";
            this.btnEditSubnetMask.Pushed = false;
            this.btnEditSubnetMask.PushedBackgroundImage = null;
            this.btnEditSubnetMask.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnEditSubnetMask.TextDecoration.DropShadow = true;
            this.btnEditSubnetMask.Click += new System.EventHandler(this.btnEditSubnetMask_Click);
            // 
            // btnEditGatewayAddress
            // 
            resources.ApplyResources(this.btnEditGatewayAddress, "btnEditGatewayAddress");
            this.btnEditGatewayAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditGatewayAddress.TelvarenDisabledImage = null;
            this.btnEditGatewayAddress.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditGatewayAddress.DisabledImage = null;
            this.btnEditGatewayAddress.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditGatewayAddress.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnEditGatewayAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnEditGatewayAddress.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditGatewayAddress.Latched = false;
            this.btnEditGatewayAddress.Name = "btnEditGatewayAddress";
            this.btnEditGatewayAddress.Pushed = false;
            this.btnEditGatewayAddress.PushedBackgroundImage = null;
            this.btnEditGatewayAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnEditGatewayAddress.TextDecoration.DropShadow = true;
            this.btnEditGatewayAddress.Click += new System.EventHandler(this.btnEditGatewayAddress_Click);
            // 
            // btnEditIPAddress
            // 
            resources.ApplyResources(this.btnEditIPAddress, "btnEditIPAddress");
            this.btnEditIPAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditIPAddress.TelvarenDisabledImage = null;
            this.btnEditIPAddress.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditIPAddress.DisabledImage = null;
            this.btnEditIPAddress.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditIPAddress.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnEditIPAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnEditIPAddress.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditIPAddress.Latched = false;
            this.btnEditIPAddress.Name = "btnEditIPAddress";
            this.btnEditIPAddress.Pushed = false;
            this.btnEditIPAddress.PushedBackgroundImage = null;
            this.btnEditIPAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnEditIPAddress.TextDecoration.DropShadow = true;
            this.btnEditIPAddress.Click += new System.EventHandler(this.btnEditIPAddress_Click);
            // 
            // lblGatewayAddress
            // 
            this.lblGatewayAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblGatewayAddress.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblGatewayAddress.Border.IndentSize = 0;
            this.lblGatewayAddress.Border.Margin = 0;
            this.lblGatewayAddress.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblGatewayAddress.Border.Size = 0;
            resources.ApplyResources(this.lblGatewayAddress, "lblGatewayAddress");
            this.lblGatewayAddress.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblGatewayAddress.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.GoldDiamond;
            this.lblGatewayAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblGatewayAddress.Name = "lblGatewayAddress";
            this.lblGatewayAddress.TabStop = false;
            this.lblGatewayAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // lblSubnetMask
            // 
            this.lblSubnetMask.BackColor = System.Drawing.Color.Transparent;
            this.lblSubnetMask.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblSubnetMask.Border.IndentSize = 0;
            this.lblSubnetMask.Border.Margin = 0;
            this.lblSubnetMask.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblSubnetMask.Border.Size = 0;
            resources.ApplyResources(this.lblSubnetMask, "lblSubnetMask");
            this.lblSubnetMask.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblSubnetMask.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.GoldDiamond;
            this.lblSubnetMask.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblSubnetMask.Name = "lblSubnetMask";
            this.lblSubnetMask.TabStop = false;
            this.lblSubnetMask.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblIPAddress.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblIPAddress.Border.IndentSize = 0;
            this.lblIPAddress.Border.Margin = 0;
            this.lblIPAddress.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblIPAddress.Border.Size = 0;
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblIPAddress.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.GoldDiamond;
            this.lblIPAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.TabStop = false;
            this.lblIPAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // lblLegend
            // 
            resources.ApplyResources(this.lblLegend, "lblLegend");
            this.lblLegend.BackColor = System.Drawing.Color.Transparent;
            this.lblLegend.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblLegend.Border.IndentSize = 0;
            this.lblLegend.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblLegend.Border.Size = 0;
            this.lblLegend.ForeColor = System.Drawing.Color.FromArgb(255, 219, 66);
            this.lblLegend.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.GoldDiamond;
            this.lblLegend.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblLegend.Name = "lblLegend";
            this.lblLegend.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // RemoteSubnetDetailsScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpSettings);
            this.Controls.Add(this.lblLegend);
            this.Name = "RemoteSubnetDetailsScreen";
            resources.ApplyResources(this, "$this");
            this.grpSettings.ResumeLayout(false);
            this.grpInnerSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        TelvarenLabel lblTitle;
        TelvarenButton btnCancel;
        TelvarenButton btnOk;
        private TelvarenButton btnEditDomainName;
        private TelvarenButton btnEditPrimaryDNS;
        private TelvarenGroupBox grpSettings;
        private TelvarenGroupBox grpInnerSettings;
        private TelvarenButton btnEditSubnetMask;
        private TelvarenButton btnEditGatewayAddress;
        private TelvarenButton btnEditIPAddress;
        private TelvarenLabel lblGatewayAddress;
        private TelvarenLabel lblSubnetMask;
        private TelvarenLabel lblIPAddress;
        private TelvarenButton btnEditName;
        private TelvarenLabel lblName;
        private TelvarenCheckBox chkCustomGateway;
        private TelvarenScrollableLabel txtName;
        private TelvarenLabel lblSearch;
        private TelvarenCheckBox chkSearch;
        private TelvarenLabel lblCustomGateway;
        private TelvarenScrollableLabel txtIPAddress;
        private TelvarenScrollableLabel txtGatewayAddress;
        private TelvarenScrollableLabel txtSubnetMask;
        private TelvarenLabel lblLegend;

    }
}
