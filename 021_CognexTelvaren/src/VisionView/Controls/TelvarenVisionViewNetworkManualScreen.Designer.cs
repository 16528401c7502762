namespace Cognex.Telvaren.VisionView.Controls
{
    partial class TelvarenVisionViewNetworkManualScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenVisionViewNetworkManualScreen));
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblIPAddress = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblSubnetMask = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblDefaultGateway = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnEditIPAddress = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnEditDefaultGateway = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnEditSubnetMask = new Cognex.Telvaren.Controls.TelvarenButton();
            this.txtIPAddress = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.txtSubnetMask = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.txtDefaultGateway = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpInnerSettings = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.txtDomainName = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.txtPrimaryDNS = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnEditDomainName = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnEditPrimaryDNS = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblDomainName = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblPrimaryDNS = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpSettings = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.lblLegend = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpInnerSettings.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = Properties.Resources.XMark;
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
            this.btnOk.Image = Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblIPAddress.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblIPAddress.Border.IndentSize = 0;
            this.lblIPAddress.Border.Margin = 0;
            this.lblIPAddress.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblIPAddress.Border.Size = 0;
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblIPAddress.Image = Properties.Resources.GoldDiamond;
            this.lblIPAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.TabStop = false;
            this.lblIPAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // lblSubnetMask
            // 
            this.lblSubnetMask.BackColor = System.Drawing.Color.Transparent;
            this.lblSubnetMask.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblSubnetMask.Border.IndentSize = 0;
            this.lblSubnetMask.Border.Margin = 0;
            this.lblSubnetMask.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblSubnetMask.Border.Size = 0;
            resources.ApplyResources(this.lblSubnetMask, "lblSubnetMask");
            this.lblSubnetMask.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblSubnetMask.Image = Properties.Resources.GoldDiamond;
            this.lblSubnetMask.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblSubnetMask.Name = "lblSubnetMask";
            this.lblSubnetMask.TabStop = false;
            this.lblSubnetMask.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // lblDefaultGateway
            // 
            this.lblDefaultGateway.BackColor = System.Drawing.Color.Transparent;
            this.lblDefaultGateway.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblDefaultGateway.Border.IndentSize = 0;
            this.lblDefaultGateway.Border.Margin = 0;
            this.lblDefaultGateway.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblDefaultGateway.Border.Size = 0;
            this.lblDefaultGateway.TelvarenImage = null;
            resources.ApplyResources(this.lblDefaultGateway, "lblDefaultGateway");
            this.lblDefaultGateway.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblDefaultGateway.Image = null;
            this.lblDefaultGateway.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblDefaultGateway.Name = "lblDefaultGateway";
            this.lblDefaultGateway.TabStop = false;
            this.lblDefaultGateway.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // btnEditIPAddress
            // 
            resources.ApplyResources(this.btnEditIPAddress, "btnEditIPAddress");
            this.btnEditIPAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditIPAddress.TelvarenDisabledImage = null;
            this.btnEditIPAddress.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditIPAddress.DisabledImage = null;
            this.btnEditIPAddress.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditIPAddress.Image = Properties.Resources.BlueCaret;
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
            // btnEditDefaultGateway
            // 
            resources.ApplyResources(this.btnEditDefaultGateway, "btnEditDefaultGateway");
            this.btnEditDefaultGateway.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditDefaultGateway.TelvarenDisabledImage = null;
            this.btnEditDefaultGateway.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditDefaultGateway.DisabledImage = null;
            this.btnEditDefaultGateway.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditDefaultGateway.Image = Properties.Resources.BlueCaret;
            this.btnEditDefaultGateway.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnEditDefaultGateway.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditDefaultGateway.Latched = false;
            this.btnEditDefaultGateway.Name = "btnEditDefaultGateway";
            this.btnEditDefaultGateway.Pushed = false;
            this.btnEditDefaultGateway.PushedBackgroundImage = null;
            this.btnEditDefaultGateway.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnEditDefaultGateway.TextDecoration.DropShadow = true;
            this.btnEditDefaultGateway.Click += new System.EventHandler(this.btnEditDefaultGateway_Click);
            // 
            // btnEditSubnetMask
            // 
            resources.ApplyResources(this.btnEditSubnetMask, "btnEditSubnetMask");
            this.btnEditSubnetMask.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditSubnetMask.TelvarenDisabledImage = null;
            this.btnEditSubnetMask.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditSubnetMask.DisabledImage = null;
            this.btnEditSubnetMask.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditSubnetMask.Image = Properties.Resources.BlueCaret;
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
            // txtIPAddress
            // 
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.BackColor = System.Drawing.Color.LightGray;
            this.txtIPAddress.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.txtIPAddress.Border.IndentSize = 2;
            this.txtIPAddress.TelvarenImage = null;
            this.txtIPAddress.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtIPAddress.Image = null;
            this.txtIPAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.TabStop = false;
            this.txtIPAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtIPAddress.Click += new System.EventHandler(this.btnEditIPAddress_Click);
            // 
            // txtSubnetMask
            // 
            resources.ApplyResources(this.txtSubnetMask, "txtSubnetMask");
            this.txtSubnetMask.BackColor = System.Drawing.Color.LightGray;
            this.txtSubnetMask.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.txtSubnetMask.Border.IndentSize = 2;
            this.txtSubnetMask.TelvarenImage = null;
            this.txtSubnetMask.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSubnetMask.Image = null;
            this.txtSubnetMask.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.txtSubnetMask.Name = "txtSubnetMask";
            this.txtSubnetMask.TabStop = false;
            this.txtSubnetMask.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtSubnetMask.Click += new System.EventHandler(this.btnEditSubnetMask_Click);
            // 
            // txtDefaultGateway
            // 
            resources.ApplyResources(this.txtDefaultGateway, "txtDefaultGateway");
            this.txtDefaultGateway.BackColor = System.Drawing.Color.LightGray;
            this.txtDefaultGateway.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.txtDefaultGateway.Border.IndentSize = 2;
            this.txtDefaultGateway.TelvarenImage = null;
            this.txtDefaultGateway.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDefaultGateway.Image = null;
            this.txtDefaultGateway.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.txtDefaultGateway.Name = "txtDefaultGateway";
            this.txtDefaultGateway.TabStop = false;
            this.txtDefaultGateway.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtDefaultGateway.Click += new System.EventHandler(this.btnEditDefaultGateway_Click);
            // 
            // grpInnerSettings
            // 
            resources.ApplyResources(this.grpInnerSettings, "grpInnerSettings");
            this.grpInnerSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpInnerSettings.Controls.Add(this.txtDomainName);
            this.grpInnerSettings.Controls.Add(this.txtDefaultGateway);
            this.grpInnerSettings.Controls.Add(this.txtPrimaryDNS);
            this.grpInnerSettings.Controls.Add(this.btnEditDomainName);
            this.grpInnerSettings.Controls.Add(this.txtSubnetMask);
            this.grpInnerSettings.Controls.Add(this.btnEditPrimaryDNS);
            this.grpInnerSettings.Controls.Add(this.txtIPAddress);
            this.grpInnerSettings.Controls.Add(this.lblDomainName);
            this.grpInnerSettings.Controls.Add(this.btnEditSubnetMask);
            this.grpInnerSettings.Controls.Add(this.lblPrimaryDNS);
            this.grpInnerSettings.Controls.Add(this.btnEditDefaultGateway);
            this.grpInnerSettings.Controls.Add(this.btnEditIPAddress);
            this.grpInnerSettings.Controls.Add(this.lblDefaultGateway);
            this.grpInnerSettings.Controls.Add(this.lblSubnetMask);
            this.grpInnerSettings.Controls.Add(this.lblIPAddress);
            this.grpInnerSettings.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpInnerSettings.Name = "grpInnerSettings";
            this.grpInnerSettings.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // txtDomainName
            // 
            resources.ApplyResources(this.txtDomainName, "txtDomainName");
            this.txtDomainName.BackColor = System.Drawing.Color.LightGray;
            this.txtDomainName.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.txtDomainName.Border.IndentSize = 2;
            this.txtDomainName.TelvarenImage = null;
            this.txtDomainName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDomainName.Image = null;
            this.txtDomainName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.txtDomainName.Name = "txtDomainName";
            this.txtDomainName.TabStop = false;
            this.txtDomainName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtDomainName.Click += new System.EventHandler(this.btnEditDomainName_Click);
            // 
            // txtPrimaryDNS
            // 
            resources.ApplyResources(this.txtPrimaryDNS, "txtPrimaryDNS");
            this.txtPrimaryDNS.BackColor = System.Drawing.Color.LightGray;
            this.txtPrimaryDNS.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.txtPrimaryDNS.Border.IndentSize = 2;
            this.txtPrimaryDNS.TelvarenImage = null;
            this.txtPrimaryDNS.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPrimaryDNS.Image = null;
            this.txtPrimaryDNS.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.txtPrimaryDNS.Name = "txtPrimaryDNS";
            this.txtPrimaryDNS.TabStop = false;
            this.txtPrimaryDNS.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.txtPrimaryDNS.Click += new System.EventHandler(this.btnEditPrimaryDNS_Click);
            // 
            // btnEditDomainName
            // 
            resources.ApplyResources(this.btnEditDomainName, "btnEditDomainName");
            this.btnEditDomainName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditDomainName.TelvarenDisabledImage = null;
            this.btnEditDomainName.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditDomainName.DisabledImage = null;
            this.btnEditDomainName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditDomainName.Image = Properties.Resources.BlueCaret;
            this.btnEditDomainName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnEditDomainName.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditDomainName.Latched = false;
            this.btnEditDomainName.Name = "btnEditDomainName";
            this.btnEditDomainName.Pushed = false;
            this.btnEditDomainName.PushedBackgroundImage = null;
            this.btnEditDomainName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnEditDomainName.TextDecoration.DropShadow = true;
            this.btnEditDomainName.Click += new System.EventHandler(this.btnEditDomainName_Click);
            // 
            // btnEditPrimaryDNS
            // 
            resources.ApplyResources(this.btnEditPrimaryDNS, "btnEditPrimaryDNS");
            this.btnEditPrimaryDNS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditPrimaryDNS.TelvarenDisabledImage = null;
            this.btnEditPrimaryDNS.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditPrimaryDNS.DisabledImage = null;
            this.btnEditPrimaryDNS.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditPrimaryDNS.Image = Properties.Resources.BlueCaret;
            this.btnEditPrimaryDNS.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnEditPrimaryDNS.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditPrimaryDNS.Latched = false;
            this.btnEditPrimaryDNS.Name = "btnEditPrimaryDNS";
            this.btnEditPrimaryDNS.Pushed = false;
            this.btnEditPrimaryDNS.PushedBackgroundImage = null;
            this.btnEditPrimaryDNS.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnEditPrimaryDNS.TextDecoration.DropShadow = true;
            this.btnEditPrimaryDNS.Click += new System.EventHandler(this.btnEditPrimaryDNS_Click);
            // 
            // lblDomainName
            // 
            this.lblDomainName.BackColor = System.Drawing.Color.Transparent;
            this.lblDomainName.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblDomainName.Border.IndentSize = 0;
            this.lblDomainName.Border.Margin = 0;
            this.lblDomainName.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblDomainName.Border.Size = 0;
            this.lblDomainName.TelvarenImage = null;
            resources.ApplyResources(this.lblDomainName, "lblDomainName");
            this.lblDomainName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblDomainName.Image = null;
            this.lblDomainName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblDomainName.Name = "lblDomainName";
            this.lblDomainName.TabStop = false;
            this.lblDomainName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // lblPrimaryDNS
            // 
            this.lblPrimaryDNS.BackColor = System.Drawing.Color.Transparent;
            this.lblPrimaryDNS.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblPrimaryDNS.Border.IndentSize = 0;
            this.lblPrimaryDNS.Border.Margin = 0;
            this.lblPrimaryDNS.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblPrimaryDNS.Border.Size = 0;
            this.lblPrimaryDNS.TelvarenImage = null;
            resources.ApplyResources(this.lblPrimaryDNS, "lblPrimaryDNS");
            this.lblPrimaryDNS.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblPrimaryDNS.Image = null;
            this.lblPrimaryDNS.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblPrimaryDNS.Name = "lblPrimaryDNS";
            this.lblPrimaryDNS.TabStop = false;
            this.lblPrimaryDNS.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.RoundedRectangle;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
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
            // lblLegend
            // 
            resources.ApplyResources(this.lblLegend, "lblLegend");
            this.lblLegend.BackColor = System.Drawing.Color.Transparent;
            this.lblLegend.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblLegend.Border.IndentSize = 0;
            this.lblLegend.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblLegend.Border.Size = 0;
            this.lblLegend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(219)))), ((int)(((byte)(66)))));
            this.lblLegend.Image = Properties.Resources.GoldDiamond;
            this.lblLegend.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblLegend.Name = "lblLegend";
            this.lblLegend.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // TelvarenVisionViewNetworkManualScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblLegend);
            this.Controls.Add(this.grpSettings);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTitle);
            resources.ApplyResources(this, "$this");
            this.Name = "TelvarenVisionViewNetworkManualScreen";
            this.grpInnerSettings.ResumeLayout(false);
            this.grpSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
        private Cognex.Telvaren.Controls.TelvarenButton btnOk;
        private Cognex.Telvaren.Controls.TelvarenLabel lblIPAddress;
        private Cognex.Telvaren.Controls.TelvarenLabel lblSubnetMask;
        private Cognex.Telvaren.Controls.TelvarenLabel lblDefaultGateway;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditIPAddress;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditDefaultGateway;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditSubnetMask;
        private Cognex.Telvaren.Controls.TelvarenLabel txtIPAddress;
        private Cognex.Telvaren.Controls.TelvarenLabel txtSubnetMask;
        private Cognex.Telvaren.Controls.TelvarenLabel txtDefaultGateway;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpInnerSettings;
        private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpSettings;
        private Cognex.Telvaren.Controls.TelvarenLabel txtDomainName;
        private Cognex.Telvaren.Controls.TelvarenLabel txtPrimaryDNS;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditDomainName;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditPrimaryDNS;
        private Cognex.Telvaren.Controls.TelvarenLabel lblDomainName;
        private Cognex.Telvaren.Controls.TelvarenLabel lblPrimaryDNS;
        private Cognex.Telvaren.Controls.TelvarenLabel lblLegend;
    }
}
