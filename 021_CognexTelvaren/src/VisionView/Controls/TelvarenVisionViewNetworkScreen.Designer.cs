namespace Cognex.Telvaren.VisionView.Controls
{
    partial class TelvarenVisionViewNetworkScreen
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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenVisionViewNetworkScreen));
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.mcp_controls = new Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel();
            this.grpAutoIP = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.selAutoIP = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.btnEditManualSettings = new Cognex.Telvaren.Controls.TelvarenButton();
            this.txtIPAddress = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblIPAddress = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblDeviceName = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnEditDeviceName = new Cognex.Telvaren.Controls.TelvarenButton();
            this.txtDeviceName = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.grpPlugInTemplate = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnPlugInOptionsTemplate = new Cognex.Telvaren.Controls.TelvarenButton();
            this.chkPlugInTemplate = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.lblLegend = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpNetwork = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpInner.SuspendLayout();
            this.mcp_controls.SuspendLayout();
            this.grpAutoIP.SuspendLayout();
            this.grpPlugInTemplate.SuspendLayout();
            this.grpNetwork.SuspendLayout();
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
            this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.VerticalCenter)));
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
            this.btnOk.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.VerticalCenter)));
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // grpInner
            // 
            resources.ApplyResources(this.grpInner, "grpInner");
            this.grpInner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpInner.Border.IndentSize = 0;
            this.grpInner.Border.Inset = true;
            this.grpInner.Border.Size = 4;
            this.grpInner.Controls.Add(this.mcp_controls);
            this.grpInner.Controls.Add(this.txtIPAddress);
            this.grpInner.Controls.Add(this.lblIPAddress);
            this.grpInner.Controls.Add(this.lblDeviceName);
            this.grpInner.Controls.Add(this.btnEditDeviceName);
            this.grpInner.Controls.Add(this.txtDeviceName);
            this.grpInner.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.grpInner.Name = "grpInner";
            this.grpInner.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // mcp_controls
            // 
            resources.ApplyResources(this.mcp_controls, "mcp_controls");
            this.mcp_controls.BackColor = System.Drawing.Color.Transparent;
            this.mcp_controls.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Bevelled;
            this.mcp_controls.Border.IndentSize = 0;
            this.mcp_controls.Border.Margin = 0;
            this.mcp_controls.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.mcp_controls.Border.Size = 0;
            this.mcp_controls.Controls.Add(this.grpAutoIP);
            this.mcp_controls.HorizontalGap = 2;
            this.mcp_controls.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.mcp_controls.Name = "mcp_controls";
            this.mcp_controls.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.mcp_controls.VerticalGap = 2;
            // 
            // grpAutoIP
            // 
            resources.ApplyResources(this.grpAutoIP, "grpAutoIP");
            this.grpAutoIP.BackColor = System.Drawing.Color.Gray;
            this.grpAutoIP.Border.IndentSize = 2;
            this.grpAutoIP.Border.Margin = 0;
            this.grpAutoIP.Border.Size = 4;
            this.grpAutoIP.Controls.Add(this.selAutoIP);
            this.grpAutoIP.Controls.Add(this.btnEditManualSettings);
            this.grpAutoIP.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.grpAutoIP.Name = "grpAutoIP";
            this.grpAutoIP.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // selAutoIP
            // 
            this.selAutoIP.BackColor = System.Drawing.Color.Transparent;
            this.selAutoIP.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption1.Image = null;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 1;
            telvarenSelectionOption2.Image = null;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 0;
            this.selAutoIP.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption1,
        telvarenSelectionOption2};
            resources.ApplyResources(this.selAutoIP, "selAutoIP");
            this.selAutoIP.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selAutoIP.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.selAutoIP.MaxSelections = 2;
            this.selAutoIP.Name = "selAutoIP";
            this.selAutoIP.RenderVertical = true;
            this.selAutoIP.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.selAutoIP.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selAutoIP.SelectedIndex = 0;
            this.selAutoIP.SelectedValue = 1;
            this.selAutoIP.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.VerticalCenter)));
            this.selAutoIP.TextDecoration.DropShadow = true;
            this.selAutoIP.SelectedIndexChanged += new System.EventHandler(this.selAutoIP_Changed);
            // 
            // btnEditManualSettings
            // 
            resources.ApplyResources(this.btnEditManualSettings, "btnEditManualSettings");
            this.btnEditManualSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditManualSettings.TelvarenDisabledImage = null;
            this.btnEditManualSettings.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditManualSettings.DisabledImage = null;
            this.btnEditManualSettings.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditManualSettings.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnEditManualSettings.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.btnEditManualSettings.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditManualSettings.Latched = false;
            this.btnEditManualSettings.Name = "btnEditManualSettings";
            this.btnEditManualSettings.Pushed = false;
            this.btnEditManualSettings.PushedBackgroundImage = null;
            this.btnEditManualSettings.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.VerticalCenter)));
            this.btnEditManualSettings.TextDecoration.DropShadow = true;
            this.btnEditManualSettings.Click += new System.EventHandler(this.btnManualSettings_Click);
            // 
            // txtIPAddress
            // 
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.BackColor = System.Drawing.Color.LightGray;
            this.txtIPAddress.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Bevelled;
            this.txtIPAddress.Border.IndentSize = 2;
            this.txtIPAddress.TelvarenImage = null;
            this.txtIPAddress.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtIPAddress.Image = null;
            this.txtIPAddress.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.TabStop = false;
            this.txtIPAddress.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.VerticalCenter)));
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblIPAddress.Border.IndentSize = 0;
            this.lblIPAddress.Border.Margin = 0;
            this.lblIPAddress.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblIPAddress.Border.Size = 0;
            this.lblIPAddress.TelvarenImage = null;
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblIPAddress.Image = null;
            this.lblIPAddress.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.TabStop = false;
            this.lblIPAddress.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.VerticalCenter)));
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceName.Border.IndentSize = 0;
            this.lblDeviceName.Border.Margin = 0;
            this.lblDeviceName.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblDeviceName.Border.Size = 0;
            resources.ApplyResources(this.lblDeviceName, "lblDeviceName");
            this.lblDeviceName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblDeviceName.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.GoldDiamond;
            this.lblDeviceName.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.lblDeviceName.Name = "lblDeviceName";
            this.lblDeviceName.TabStop = false;
            this.lblDeviceName.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.VerticalCenter)));
            // 
            // btnEditDeviceName
            // 
            resources.ApplyResources(this.btnEditDeviceName, "btnEditDeviceName");
            this.btnEditDeviceName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditDeviceName.TelvarenDisabledImage = null;
            this.btnEditDeviceName.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditDeviceName.DisabledImage = null;
            this.btnEditDeviceName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditDeviceName.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnEditDeviceName.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.btnEditDeviceName.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditDeviceName.Latched = false;
            this.btnEditDeviceName.Name = "btnEditDeviceName";
            this.btnEditDeviceName.Pushed = false;
            this.btnEditDeviceName.PushedBackgroundImage = null;
            this.btnEditDeviceName.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.VerticalCenter)));
            this.btnEditDeviceName.TextDecoration.DropShadow = true;
            this.btnEditDeviceName.Click += new System.EventHandler(this.btnEditDeviceName_Click);
            // 
            // txtDeviceName
            // 
            resources.ApplyResources(this.txtDeviceName, "txtDeviceName");
            this.txtDeviceName.BackColor = System.Drawing.Color.LightGray;
            this.txtDeviceName.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Bevelled;
            this.txtDeviceName.Border.IndentSize = 2;
            this.txtDeviceName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDeviceName.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.txtDeviceName.Name = "txtDeviceName";
            this.txtDeviceName.TabStop = false;
            this.txtDeviceName.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.VerticalCenter)));
            this.txtDeviceName.Click += new System.EventHandler(this.btnEditDeviceName_Click);
            // 
            // grpPlugInTemplate
            // 
            resources.ApplyResources(this.grpPlugInTemplate, "grpPlugInTemplate");
            this.grpPlugInTemplate.BackColor = System.Drawing.Color.Gray;
            this.grpPlugInTemplate.Border.IndentSize = 2;
            this.grpPlugInTemplate.Border.Margin = 0;
            this.grpPlugInTemplate.Border.Size = 4;
            this.grpPlugInTemplate.Controls.Add(this.btnPlugInOptionsTemplate);
            this.grpPlugInTemplate.Controls.Add(this.chkPlugInTemplate);
            this.grpPlugInTemplate.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.grpPlugInTemplate.Name = "grpPlugInTemplate";
            this.grpPlugInTemplate.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // btnPlugInOptionsTemplate
            // 
            resources.ApplyResources(this.btnPlugInOptionsTemplate, "btnPlugInOptionsTemplate");
            this.btnPlugInOptionsTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnPlugInOptionsTemplate.TelvarenDisabledImage = null;
            this.btnPlugInOptionsTemplate.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnPlugInOptionsTemplate.DisabledImage = null;
            this.btnPlugInOptionsTemplate.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnPlugInOptionsTemplate.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnPlugInOptionsTemplate.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.btnPlugInOptionsTemplate.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnPlugInOptionsTemplate.Latched = false;
            this.btnPlugInOptionsTemplate.Name = "btnPlugInOptionsTemplate";
            this.btnPlugInOptionsTemplate.Pushed = false;
            this.btnPlugInOptionsTemplate.PushedBackgroundImage = null;
            this.btnPlugInOptionsTemplate.TabStop = false;
            this.btnPlugInOptionsTemplate.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.VerticalCenter)));
            this.btnPlugInOptionsTemplate.TextDecoration.DropShadow = true;
            // 
            // chkPlugInTemplate
            // 
            resources.ApplyResources(this.chkPlugInTemplate, "chkPlugInTemplate");
            this.chkPlugInTemplate.BackColor = System.Drawing.Color.Transparent;
            this.chkPlugInTemplate.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Bevelled;
            this.chkPlugInTemplate.Border.IndentSize = 0;
            this.chkPlugInTemplate.Border.Margin = 2;
            this.chkPlugInTemplate.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.chkPlugInTemplate.Border.Size = 0;
            this.chkPlugInTemplate.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkPlugInTemplate.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkPlugInTemplate.BoxSize = 0;
            this.chkPlugInTemplate.Checked = true;
            this.chkPlugInTemplate.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            this.chkPlugInTemplate.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkPlugInTemplate.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter))); 
            this.chkPlugInTemplate.Name = "chkPlugInTemplate";
            this.chkPlugInTemplate.Text = null;
            this.chkPlugInTemplate.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.VerticalCenter)));
            this.chkPlugInTemplate.TextDecoration.DropShadow = true;
            // 
            // lblLegend
            // 
            resources.ApplyResources(this.lblLegend, "lblLegend");
            this.lblLegend.BackColor = System.Drawing.Color.Transparent;
            this.lblLegend.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Bevelled;
            this.lblLegend.Border.IndentSize = 0;
            this.lblLegend.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblLegend.Border.Size = 0;
            this.lblLegend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(219)))), ((int)(((byte)(66)))));
            this.lblLegend.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.GoldDiamond;
            this.lblLegend.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft;
            this.lblLegend.Name = "lblLegend";
            this.lblLegend.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.BottomEdge;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Top) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            // 
            // grpNetwork
            // 
            resources.ApplyResources(this.grpNetwork, "grpNetwork");
            this.grpNetwork.BackColor = System.Drawing.Color.Gray;
            this.grpNetwork.Controls.Add(this.grpInner);
            this.grpNetwork.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.Left) 
                        | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            this.grpNetwork.Name = "grpNetwork";
            this.grpNetwork.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // TelvarenVisionViewNetworkScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.grpNetwork);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblLegend);
            this.Controls.Add(this.grpPlugInTemplate);
            resources.ApplyResources(this, "$this");
            this.Name = "TelvarenVisionViewNetworkScreen";
            this.grpInner.ResumeLayout(false);
            this.mcp_controls.ResumeLayout(false);
            this.grpAutoIP.ResumeLayout(false);
            this.grpPlugInTemplate.ResumeLayout(false);
            this.grpNetwork.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
        private Cognex.Telvaren.Controls.TelvarenButton btnOk;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpInner;
        private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
        private Cognex.Telvaren.Controls.TelvarenLabel lblDeviceName;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditDeviceName;
        private Cognex.Telvaren.Controls.TelvarenScrollableLabel txtDeviceName;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpNetwork;
        private Cognex.Telvaren.Controls.TelvarenLabel txtIPAddress;
        private Cognex.Telvaren.Controls.TelvarenLabel lblIPAddress;
        private Cognex.Telvaren.Controls.TelvarenLabel lblLegend;
        private Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel mcp_controls;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpAutoIP;
        private Cognex.Telvaren.Controls.TelvarenSelector selAutoIP;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditManualSettings;
        private Cognex.Telvaren.Controls.TelvarenButton btnPlugInOptionsTemplate;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpPlugInTemplate;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkPlugInTemplate;
    }
}
