using System.ComponentModel;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    partial class SerialPortSettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialPortSettingsControl));
            this.grpDetails = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblOutputTerminatorChoice = new Cognex.InSight.Controls.UI.Label();
            this.lblByteUnits2 = new Cognex.InSight.Controls.UI.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.chkTriggerOnFirstByte = new Cognex.InSight.Controls.UI.CheckBox();
            this.chkFixedInputLength = new Cognex.InSight.Controls.UI.CheckBox();
            this.numOutputPacketSize = new Cognex.InSight.Controls.UI.NumericEdit();
            this.numOutputTerminator = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblByteUnits1 = new Cognex.InSight.Controls.UI.Label();
            this.numFixedInputLength = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblInputTerminatorChoice = new Cognex.InSight.Controls.UI.Label();
            this.lblOutputTerminator = new Cognex.InSight.Controls.UI.Label();
            this.lblOutputPacketSize = new Cognex.InSight.Controls.UI.Label();
            this.lblInputPacketSize = new Cognex.InSight.Controls.UI.Label();
            this.numInputPacketSize = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblInputTerminator = new Cognex.InSight.Controls.UI.Label();
            this.numInputTerminator = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblStopBits = new Cognex.InSight.Controls.UI.Label();
            this.cboHandshake = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblBaudRate = new Cognex.InSight.Controls.UI.Label();
            this.cboParity = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblDataBits = new Cognex.InSight.Controls.UI.Label();
            this.cboStopBits = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblParity = new Cognex.InSight.Controls.UI.Label();
            this.cboDataBits = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblHandshake = new Cognex.InSight.Controls.UI.Label();
            this.cboBaudRate = new Cognex.InSight.Controls.UI.DropDownList();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.ioModuleCtrl = new Cognex.InSight.EZBuilderView.ContextPane.EasyIoModuleDisplayControl();
            ((System.ComponentModel.ISupportInitialize)(this.grpDetails)).BeginInit();
            this.grpDetails.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputTerminatorChoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblByteUnits2)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkTriggerOnFirstByte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFixedInputLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOutputPacketSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOutputTerminator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblByteUnits1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFixedInputLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputTerminatorChoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputTerminator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputPacketSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputPacketSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInputPacketSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputTerminator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInputTerminator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStopBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboHandshake)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBaudRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboParity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStopBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblParity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHandshake)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBaudRate)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDetails
            // 
            this.grpDetails.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpDetails.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.grpDetails, "grpDetails");
            this.grpDetails.Name = "grpDetails";
            // 
            // 
            // 
            this.grpDetails.RootElement.AccessibleDescription = resources.GetString("grpDetails.RootElement.AccessibleDescription");
            this.grpDetails.RootElement.AccessibleName = resources.GetString("grpDetails.RootElement.AccessibleName");
            this.grpDetails.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpDetails.RootElement.Alignment")));
            this.grpDetails.RootElement.AngleTransform = ((float)(resources.GetObject("grpDetails.RootElement.AngleTransform")));
            this.grpDetails.RootElement.FlipText = ((bool)(resources.GetObject("grpDetails.RootElement.FlipText")));
            this.grpDetails.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpDetails.RootElement.Margin")));
            this.grpDetails.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpDetails.RootElement.Padding")));
            this.grpDetails.RootElement.Text = resources.GetString("grpDetails.RootElement.Text");
            this.grpDetails.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpDetails.RootElement.TextOrientation")));
            this.tableLayoutPanel1.SetRowSpan(this.grpDetails, 6);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblOutputTerminatorChoice, 4, 4);
            this.tableLayoutPanel2.Controls.Add(this.lblByteUnits2, 4, 3);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.numOutputPacketSize, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.numOutputTerminator, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this.lblByteUnits1, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.numFixedInputLength, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblInputTerminatorChoice, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblOutputTerminator, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.lblOutputPacketSize, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.lblInputPacketSize, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.numInputPacketSize, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblInputTerminator, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.numInputTerminator, 3, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblOutputTerminatorChoice
            // 
            resources.ApplyResources(this.lblOutputTerminatorChoice, "lblOutputTerminatorChoice");
            this.lblOutputTerminatorChoice.BackColor = System.Drawing.Color.Transparent;
            this.lblOutputTerminatorChoice.Name = "lblOutputTerminatorChoice";
            // 
            // 
            // 
            this.lblOutputTerminatorChoice.RootElement.AccessibleDescription = resources.GetString("lblOutputTerminatorChoice.RootElement.AccessibleDescription");
            this.lblOutputTerminatorChoice.RootElement.AccessibleName = resources.GetString("lblOutputTerminatorChoice.RootElement.AccessibleName");
            this.lblOutputTerminatorChoice.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOutputTerminatorChoice.RootElement.Alignment")));
            this.lblOutputTerminatorChoice.RootElement.AngleTransform = ((float)(resources.GetObject("lblOutputTerminatorChoice.RootElement.AngleTransform")));
            this.lblOutputTerminatorChoice.RootElement.FlipText = ((bool)(resources.GetObject("lblOutputTerminatorChoice.RootElement.FlipText")));
            this.lblOutputTerminatorChoice.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblOutputTerminatorChoice.RootElement.Margin")));
            this.lblOutputTerminatorChoice.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblOutputTerminatorChoice.RootElement.Padding")));
            this.lblOutputTerminatorChoice.RootElement.Text = resources.GetString("lblOutputTerminatorChoice.RootElement.Text");
            this.lblOutputTerminatorChoice.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblOutputTerminatorChoice.RootElement.TextOrientation")));
            // 
            // lblByteUnits2
            // 
            resources.ApplyResources(this.lblByteUnits2, "lblByteUnits2");
            this.lblByteUnits2.BackColor = System.Drawing.Color.Transparent;
            this.lblByteUnits2.Name = "lblByteUnits2";
            // 
            // 
            // 
            this.lblByteUnits2.RootElement.AccessibleDescription = resources.GetString("lblByteUnits2.RootElement.AccessibleDescription");
            this.lblByteUnits2.RootElement.AccessibleName = resources.GetString("lblByteUnits2.RootElement.AccessibleName");
            this.lblByteUnits2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblByteUnits2.RootElement.Alignment")));
            this.lblByteUnits2.RootElement.AngleTransform = ((float)(resources.GetObject("lblByteUnits2.RootElement.AngleTransform")));
            this.lblByteUnits2.RootElement.FlipText = ((bool)(resources.GetObject("lblByteUnits2.RootElement.FlipText")));
            this.lblByteUnits2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblByteUnits2.RootElement.Margin")));
            this.lblByteUnits2.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblByteUnits2.RootElement.Padding")));
            this.lblByteUnits2.RootElement.Text = resources.GetString("lblByteUnits2.RootElement.Text");
            this.lblByteUnits2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblByteUnits2.RootElement.TextOrientation")));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel3, 2);
            this.tableLayoutPanel3.Controls.Add(this.chkTriggerOnFirstByte, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.chkFixedInputLength, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // chkTriggerOnFirstByte
            // 
            resources.ApplyResources(this.chkTriggerOnFirstByte, "chkTriggerOnFirstByte");
            this.chkTriggerOnFirstByte.Name = "chkTriggerOnFirstByte";
            // 
            // 
            // 
            this.chkTriggerOnFirstByte.RootElement.AccessibleDescription = resources.GetString("chkTriggerOnFirstByte.RootElement.AccessibleDescription");
            this.chkTriggerOnFirstByte.RootElement.AccessibleName = resources.GetString("chkTriggerOnFirstByte.RootElement.AccessibleName");
            this.chkTriggerOnFirstByte.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkTriggerOnFirstByte.RootElement.Alignment")));
            this.chkTriggerOnFirstByte.RootElement.AngleTransform = ((float)(resources.GetObject("chkTriggerOnFirstByte.RootElement.AngleTransform")));
            this.chkTriggerOnFirstByte.RootElement.FlipText = ((bool)(resources.GetObject("chkTriggerOnFirstByte.RootElement.FlipText")));
            this.chkTriggerOnFirstByte.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkTriggerOnFirstByte.RootElement.Margin")));
            this.chkTriggerOnFirstByte.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("chkTriggerOnFirstByte.RootElement.Padding")));
            this.chkTriggerOnFirstByte.RootElement.Text = resources.GetString("chkTriggerOnFirstByte.RootElement.Text");
            this.chkTriggerOnFirstByte.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkTriggerOnFirstByte.RootElement.TextOrientation")));
            this.chkTriggerOnFirstByte.CheckedChanged += new System.EventHandler(this.chkTriggerOnFirstByte_CheckedChanged);
            // 
            // chkFixedInputLength
            // 
            resources.ApplyResources(this.chkFixedInputLength, "chkFixedInputLength");
            this.chkFixedInputLength.Name = "chkFixedInputLength";
            // 
            // 
            // 
            this.chkFixedInputLength.RootElement.AccessibleDescription = resources.GetString("chkFixedInputLength.RootElement.AccessibleDescription");
            this.chkFixedInputLength.RootElement.AccessibleName = resources.GetString("chkFixedInputLength.RootElement.AccessibleName");
            this.chkFixedInputLength.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFixedInputLength.RootElement.Alignment")));
            this.chkFixedInputLength.RootElement.AngleTransform = ((float)(resources.GetObject("chkFixedInputLength.RootElement.AngleTransform")));
            this.chkFixedInputLength.RootElement.FlipText = ((bool)(resources.GetObject("chkFixedInputLength.RootElement.FlipText")));
            this.chkFixedInputLength.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkFixedInputLength.RootElement.Margin")));
            this.chkFixedInputLength.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("chkFixedInputLength.RootElement.Padding")));
            this.chkFixedInputLength.RootElement.Text = resources.GetString("chkFixedInputLength.RootElement.Text");
            this.chkFixedInputLength.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkFixedInputLength.RootElement.TextOrientation")));
            this.chkFixedInputLength.CheckedChanged += new System.EventHandler(this.chkFixedInputLength_CheckedChanged);
            // 
            // numOutputPacketSize
            // 
            resources.ApplyResources(this.numOutputPacketSize, "numOutputPacketSize");
            this.numOutputPacketSize.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numOutputPacketSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numOutputPacketSize.Name = "numOutputPacketSize";
            // 
            // 
            // 
            this.numOutputPacketSize.RootElement.AccessibleDescription = resources.GetString("numOutputPacketSize.RootElement.AccessibleDescription");
            this.numOutputPacketSize.RootElement.AccessibleName = resources.GetString("numOutputPacketSize.RootElement.AccessibleName");
            this.numOutputPacketSize.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numOutputPacketSize.RootElement.Alignment")));
            this.numOutputPacketSize.RootElement.AngleTransform = ((float)(resources.GetObject("numOutputPacketSize.RootElement.AngleTransform")));
            this.numOutputPacketSize.RootElement.FlipText = ((bool)(resources.GetObject("numOutputPacketSize.RootElement.FlipText")));
            this.numOutputPacketSize.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numOutputPacketSize.RootElement.Margin")));
            this.numOutputPacketSize.RootElement.MinSize = new System.Drawing.Size(48, 20);
            this.numOutputPacketSize.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("numOutputPacketSize.RootElement.Padding")));
            this.numOutputPacketSize.RootElement.Text = resources.GetString("numOutputPacketSize.RootElement.Text");
            this.numOutputPacketSize.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numOutputPacketSize.RootElement.TextOrientation")));
            this.numOutputPacketSize.TabStop = false;
            this.numOutputPacketSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numOutputPacketSize.ValueChanged += new System.EventHandler(this.numOutputPacketSize_ValueChanged);
            // 
            // numOutputTerminator
            // 
            resources.ApplyResources(this.numOutputTerminator, "numOutputTerminator");
            this.numOutputTerminator.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numOutputTerminator.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numOutputTerminator.Name = "numOutputTerminator";
            // 
            // 
            // 
            this.numOutputTerminator.RootElement.AccessibleDescription = resources.GetString("numOutputTerminator.RootElement.AccessibleDescription");
            this.numOutputTerminator.RootElement.AccessibleName = resources.GetString("numOutputTerminator.RootElement.AccessibleName");
            this.numOutputTerminator.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numOutputTerminator.RootElement.Alignment")));
            this.numOutputTerminator.RootElement.AngleTransform = ((float)(resources.GetObject("numOutputTerminator.RootElement.AngleTransform")));
            this.numOutputTerminator.RootElement.FlipText = ((bool)(resources.GetObject("numOutputTerminator.RootElement.FlipText")));
            this.numOutputTerminator.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numOutputTerminator.RootElement.Margin")));
            this.numOutputTerminator.RootElement.MinSize = new System.Drawing.Size(48, 20);
            this.numOutputTerminator.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("numOutputTerminator.RootElement.Padding")));
            this.numOutputTerminator.RootElement.Text = resources.GetString("numOutputTerminator.RootElement.Text");
            this.numOutputTerminator.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numOutputTerminator.RootElement.TextOrientation")));
            this.numOutputTerminator.TabStop = false;
            this.numOutputTerminator.ValueChanged += new System.EventHandler(this.numOutputTerminator_ValueChanged);
            // 
            // lblByteUnits1
            // 
            resources.ApplyResources(this.lblByteUnits1, "lblByteUnits1");
            this.lblByteUnits1.BackColor = System.Drawing.Color.Transparent;
            this.lblByteUnits1.Name = "lblByteUnits1";
            // 
            // 
            // 
            this.lblByteUnits1.RootElement.AccessibleDescription = resources.GetString("lblByteUnits1.RootElement.AccessibleDescription");
            this.lblByteUnits1.RootElement.AccessibleName = resources.GetString("lblByteUnits1.RootElement.AccessibleName");
            this.lblByteUnits1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblByteUnits1.RootElement.Alignment")));
            this.lblByteUnits1.RootElement.AngleTransform = ((float)(resources.GetObject("lblByteUnits1.RootElement.AngleTransform")));
            this.lblByteUnits1.RootElement.FlipText = ((bool)(resources.GetObject("lblByteUnits1.RootElement.FlipText")));
            this.lblByteUnits1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblByteUnits1.RootElement.Margin")));
            this.lblByteUnits1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblByteUnits1.RootElement.Padding")));
            this.lblByteUnits1.RootElement.Text = resources.GetString("lblByteUnits1.RootElement.Text");
            this.lblByteUnits1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblByteUnits1.RootElement.TextOrientation")));
            // 
            // numFixedInputLength
            // 
            resources.ApplyResources(this.numFixedInputLength, "numFixedInputLength");
            this.numFixedInputLength.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numFixedInputLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFixedInputLength.Name = "numFixedInputLength";
            // 
            // 
            // 
            this.numFixedInputLength.RootElement.AccessibleDescription = resources.GetString("numFixedInputLength.RootElement.AccessibleDescription");
            this.numFixedInputLength.RootElement.AccessibleName = resources.GetString("numFixedInputLength.RootElement.AccessibleName");
            this.numFixedInputLength.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numFixedInputLength.RootElement.Alignment")));
            this.numFixedInputLength.RootElement.AngleTransform = ((float)(resources.GetObject("numFixedInputLength.RootElement.AngleTransform")));
            this.numFixedInputLength.RootElement.FlipText = ((bool)(resources.GetObject("numFixedInputLength.RootElement.FlipText")));
            this.numFixedInputLength.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numFixedInputLength.RootElement.Margin")));
            this.numFixedInputLength.RootElement.MinSize = new System.Drawing.Size(48, 20);
            this.numFixedInputLength.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("numFixedInputLength.RootElement.Padding")));
            this.numFixedInputLength.RootElement.Text = resources.GetString("numFixedInputLength.RootElement.Text");
            this.numFixedInputLength.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numFixedInputLength.RootElement.TextOrientation")));
            this.numFixedInputLength.TabStop = false;
            this.numFixedInputLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFixedInputLength.ValueChanged += new System.EventHandler(this.numFixedInputLength_ValueChanged);
            // 
            // lblInputTerminatorChoice
            // 
            resources.ApplyResources(this.lblInputTerminatorChoice, "lblInputTerminatorChoice");
            this.lblInputTerminatorChoice.BackColor = System.Drawing.Color.Transparent;
            this.lblInputTerminatorChoice.Name = "lblInputTerminatorChoice";
            // 
            // 
            // 
            this.lblInputTerminatorChoice.RootElement.AccessibleDescription = resources.GetString("lblInputTerminatorChoice.RootElement.AccessibleDescription");
            this.lblInputTerminatorChoice.RootElement.AccessibleName = resources.GetString("lblInputTerminatorChoice.RootElement.AccessibleName");
            this.lblInputTerminatorChoice.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInputTerminatorChoice.RootElement.Alignment")));
            this.lblInputTerminatorChoice.RootElement.AngleTransform = ((float)(resources.GetObject("lblInputTerminatorChoice.RootElement.AngleTransform")));
            this.lblInputTerminatorChoice.RootElement.FlipText = ((bool)(resources.GetObject("lblInputTerminatorChoice.RootElement.FlipText")));
            this.lblInputTerminatorChoice.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblInputTerminatorChoice.RootElement.Margin")));
            this.lblInputTerminatorChoice.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblInputTerminatorChoice.RootElement.Padding")));
            this.lblInputTerminatorChoice.RootElement.Text = resources.GetString("lblInputTerminatorChoice.RootElement.Text");
            this.lblInputTerminatorChoice.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblInputTerminatorChoice.RootElement.TextOrientation")));
            // 
            // lblOutputTerminator
            // 
            resources.ApplyResources(this.lblOutputTerminator, "lblOutputTerminator");
            this.lblOutputTerminator.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.SetColumnSpan(this.lblOutputTerminator, 2);
            this.lblOutputTerminator.Name = "lblOutputTerminator";
            // 
            // 
            // 
            this.lblOutputTerminator.RootElement.AccessibleDescription = resources.GetString("lblOutputTerminator.RootElement.AccessibleDescription");
            this.lblOutputTerminator.RootElement.AccessibleName = resources.GetString("lblOutputTerminator.RootElement.AccessibleName");
            this.lblOutputTerminator.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOutputTerminator.RootElement.Alignment")));
            this.lblOutputTerminator.RootElement.AngleTransform = ((float)(resources.GetObject("lblOutputTerminator.RootElement.AngleTransform")));
            this.lblOutputTerminator.RootElement.FlipText = ((bool)(resources.GetObject("lblOutputTerminator.RootElement.FlipText")));
            this.lblOutputTerminator.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblOutputTerminator.RootElement.Margin")));
            this.lblOutputTerminator.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblOutputTerminator.RootElement.Padding")));
            this.lblOutputTerminator.RootElement.Text = resources.GetString("lblOutputTerminator.RootElement.Text");
            this.lblOutputTerminator.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblOutputTerminator.RootElement.TextOrientation")));
            // 
            // lblOutputPacketSize
            // 
            resources.ApplyResources(this.lblOutputPacketSize, "lblOutputPacketSize");
            this.lblOutputPacketSize.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.SetColumnSpan(this.lblOutputPacketSize, 2);
            this.lblOutputPacketSize.Name = "lblOutputPacketSize";
            // 
            // 
            // 
            this.lblOutputPacketSize.RootElement.AccessibleDescription = resources.GetString("lblOutputPacketSize.RootElement.AccessibleDescription");
            this.lblOutputPacketSize.RootElement.AccessibleName = resources.GetString("lblOutputPacketSize.RootElement.AccessibleName");
            this.lblOutputPacketSize.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOutputPacketSize.RootElement.Alignment")));
            this.lblOutputPacketSize.RootElement.AngleTransform = ((float)(resources.GetObject("lblOutputPacketSize.RootElement.AngleTransform")));
            this.lblOutputPacketSize.RootElement.FlipText = ((bool)(resources.GetObject("lblOutputPacketSize.RootElement.FlipText")));
            this.lblOutputPacketSize.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblOutputPacketSize.RootElement.Margin")));
            this.lblOutputPacketSize.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblOutputPacketSize.RootElement.Padding")));
            this.lblOutputPacketSize.RootElement.Text = resources.GetString("lblOutputPacketSize.RootElement.Text");
            this.lblOutputPacketSize.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblOutputPacketSize.RootElement.TextOrientation")));
            // 
            // lblInputPacketSize
            // 
            resources.ApplyResources(this.lblInputPacketSize, "lblInputPacketSize");
            this.lblInputPacketSize.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.SetColumnSpan(this.lblInputPacketSize, 2);
            this.lblInputPacketSize.Name = "lblInputPacketSize";
            // 
            // 
            // 
            this.lblInputPacketSize.RootElement.AccessibleDescription = resources.GetString("lblInputPacketSize.RootElement.AccessibleDescription");
            this.lblInputPacketSize.RootElement.AccessibleName = resources.GetString("lblInputPacketSize.RootElement.AccessibleName");
            this.lblInputPacketSize.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInputPacketSize.RootElement.Alignment")));
            this.lblInputPacketSize.RootElement.AngleTransform = ((float)(resources.GetObject("lblInputPacketSize.RootElement.AngleTransform")));
            this.lblInputPacketSize.RootElement.FlipText = ((bool)(resources.GetObject("lblInputPacketSize.RootElement.FlipText")));
            this.lblInputPacketSize.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblInputPacketSize.RootElement.Margin")));
            this.lblInputPacketSize.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblInputPacketSize.RootElement.Padding")));
            this.lblInputPacketSize.RootElement.Text = resources.GetString("lblInputPacketSize.RootElement.Text");
            this.lblInputPacketSize.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblInputPacketSize.RootElement.TextOrientation")));
            // 
            // numInputPacketSize
            // 
            resources.ApplyResources(this.numInputPacketSize, "numInputPacketSize");
            this.numInputPacketSize.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numInputPacketSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numInputPacketSize.Name = "numInputPacketSize";
            // 
            // 
            // 
            this.numInputPacketSize.RootElement.AccessibleDescription = resources.GetString("numInputPacketSize.RootElement.AccessibleDescription");
            this.numInputPacketSize.RootElement.AccessibleName = resources.GetString("numInputPacketSize.RootElement.AccessibleName");
            this.numInputPacketSize.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numInputPacketSize.RootElement.Alignment")));
            this.numInputPacketSize.RootElement.AngleTransform = ((float)(resources.GetObject("numInputPacketSize.RootElement.AngleTransform")));
            this.numInputPacketSize.RootElement.FlipText = ((bool)(resources.GetObject("numInputPacketSize.RootElement.FlipText")));
            this.numInputPacketSize.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numInputPacketSize.RootElement.Margin")));
            this.numInputPacketSize.RootElement.MinSize = new System.Drawing.Size(48, 20);
            this.numInputPacketSize.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("numInputPacketSize.RootElement.Padding")));
            this.numInputPacketSize.RootElement.Text = resources.GetString("numInputPacketSize.RootElement.Text");
            this.numInputPacketSize.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numInputPacketSize.RootElement.TextOrientation")));
            this.numInputPacketSize.TabStop = false;
            this.numInputPacketSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numInputPacketSize.ValueChanged += new System.EventHandler(this.numInputPacketSize_ValueChanged);
            // 
            // lblInputTerminator
            // 
            resources.ApplyResources(this.lblInputTerminator, "lblInputTerminator");
            this.lblInputTerminator.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.SetColumnSpan(this.lblInputTerminator, 2);
            this.lblInputTerminator.Name = "lblInputTerminator";
            // 
            // 
            // 
            this.lblInputTerminator.RootElement.AccessibleDescription = resources.GetString("lblInputTerminator.RootElement.AccessibleDescription");
            this.lblInputTerminator.RootElement.AccessibleName = resources.GetString("lblInputTerminator.RootElement.AccessibleName");
            this.lblInputTerminator.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInputTerminator.RootElement.Alignment")));
            this.lblInputTerminator.RootElement.AngleTransform = ((float)(resources.GetObject("lblInputTerminator.RootElement.AngleTransform")));
            this.lblInputTerminator.RootElement.FlipText = ((bool)(resources.GetObject("lblInputTerminator.RootElement.FlipText")));
            this.lblInputTerminator.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblInputTerminator.RootElement.Margin")));
            this.lblInputTerminator.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblInputTerminator.RootElement.Padding")));
            this.lblInputTerminator.RootElement.Text = resources.GetString("lblInputTerminator.RootElement.Text");
            this.lblInputTerminator.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblInputTerminator.RootElement.TextOrientation")));
            // 
            // numInputTerminator
            // 
            resources.ApplyResources(this.numInputTerminator, "numInputTerminator");
            this.numInputTerminator.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numInputTerminator.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numInputTerminator.Name = "numInputTerminator";
            // 
            // 
            // 
            this.numInputTerminator.RootElement.AccessibleDescription = resources.GetString("numInputTerminator.RootElement.AccessibleDescription");
            this.numInputTerminator.RootElement.AccessibleName = resources.GetString("numInputTerminator.RootElement.AccessibleName");
            this.numInputTerminator.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numInputTerminator.RootElement.Alignment")));
            this.numInputTerminator.RootElement.AngleTransform = ((float)(resources.GetObject("numInputTerminator.RootElement.AngleTransform")));
            this.numInputTerminator.RootElement.FlipText = ((bool)(resources.GetObject("numInputTerminator.RootElement.FlipText")));
            this.numInputTerminator.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numInputTerminator.RootElement.Margin")));
            this.numInputTerminator.RootElement.MinSize = new System.Drawing.Size(48, 20);
            this.numInputTerminator.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("numInputTerminator.RootElement.Padding")));
            this.numInputTerminator.RootElement.Text = resources.GetString("numInputTerminator.RootElement.Text");
            this.numInputTerminator.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numInputTerminator.RootElement.TextOrientation")));
            this.numInputTerminator.TabStop = false;
            this.numInputTerminator.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numInputTerminator.ValueChanged += new System.EventHandler(this.numInputTerminator_ValueChanged);
            // 
            // lblStopBits
            // 
            resources.ApplyResources(this.lblStopBits, "lblStopBits");
            this.lblStopBits.BackColor = System.Drawing.Color.Transparent;
            this.lblStopBits.Name = "lblStopBits";
            // 
            // 
            // 
            this.lblStopBits.RootElement.AccessibleDescription = resources.GetString("lblStopBits.RootElement.AccessibleDescription");
            this.lblStopBits.RootElement.AccessibleName = resources.GetString("lblStopBits.RootElement.AccessibleName");
            this.lblStopBits.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStopBits.RootElement.Alignment")));
            this.lblStopBits.RootElement.AngleTransform = ((float)(resources.GetObject("lblStopBits.RootElement.AngleTransform")));
            this.lblStopBits.RootElement.FlipText = ((bool)(resources.GetObject("lblStopBits.RootElement.FlipText")));
            this.lblStopBits.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblStopBits.RootElement.Margin")));
            this.lblStopBits.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblStopBits.RootElement.Padding")));
            this.lblStopBits.RootElement.Text = resources.GetString("lblStopBits.RootElement.Text");
            this.lblStopBits.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblStopBits.RootElement.TextOrientation")));
            // 
            // cboHandshake
            // 
            resources.ApplyResources(this.cboHandshake, "cboHandshake");
            this.cboHandshake.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboHandshake.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboHandshake.Name = "cboHandshake";
            // 
            // 
            // 
            this.cboHandshake.RootElement.AccessibleDescription = resources.GetString("cboHandshake.RootElement.AccessibleDescription");
            this.cboHandshake.RootElement.AccessibleName = resources.GetString("cboHandshake.RootElement.AccessibleName");
            this.cboHandshake.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboHandshake.RootElement.Alignment")));
            this.cboHandshake.RootElement.AngleTransform = ((float)(resources.GetObject("cboHandshake.RootElement.AngleTransform")));
            this.cboHandshake.RootElement.FlipText = ((bool)(resources.GetObject("cboHandshake.RootElement.FlipText")));
            this.cboHandshake.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboHandshake.RootElement.Margin")));
            this.cboHandshake.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboHandshake.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("cboHandshake.RootElement.Padding")));
            this.cboHandshake.RootElement.Text = resources.GetString("cboHandshake.RootElement.Text");
            this.cboHandshake.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboHandshake.RootElement.TextOrientation")));
            this.cboHandshake.SelectedTextValue = null;
            this.cboHandshake.SuspendSelectionEvents = false;
            this.cboHandshake.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboHandshake_SelectedIndexChanged);
            // 
            // lblBaudRate
            // 
            resources.ApplyResources(this.lblBaudRate, "lblBaudRate");
            this.lblBaudRate.BackColor = System.Drawing.Color.Transparent;
            this.lblBaudRate.Name = "lblBaudRate";
            // 
            // 
            // 
            this.lblBaudRate.RootElement.AccessibleDescription = resources.GetString("lblBaudRate.RootElement.AccessibleDescription");
            this.lblBaudRate.RootElement.AccessibleName = resources.GetString("lblBaudRate.RootElement.AccessibleName");
            this.lblBaudRate.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBaudRate.RootElement.Alignment")));
            this.lblBaudRate.RootElement.AngleTransform = ((float)(resources.GetObject("lblBaudRate.RootElement.AngleTransform")));
            this.lblBaudRate.RootElement.FlipText = ((bool)(resources.GetObject("lblBaudRate.RootElement.FlipText")));
            this.lblBaudRate.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblBaudRate.RootElement.Margin")));
            this.lblBaudRate.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblBaudRate.RootElement.Padding")));
            this.lblBaudRate.RootElement.Text = resources.GetString("lblBaudRate.RootElement.Text");
            this.lblBaudRate.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblBaudRate.RootElement.TextOrientation")));
            // 
            // cboParity
            // 
            resources.ApplyResources(this.cboParity, "cboParity");
            this.cboParity.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboParity.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboParity.Name = "cboParity";
            // 
            // 
            // 
            this.cboParity.RootElement.AccessibleDescription = resources.GetString("cboParity.RootElement.AccessibleDescription");
            this.cboParity.RootElement.AccessibleName = resources.GetString("cboParity.RootElement.AccessibleName");
            this.cboParity.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboParity.RootElement.Alignment")));
            this.cboParity.RootElement.AngleTransform = ((float)(resources.GetObject("cboParity.RootElement.AngleTransform")));
            this.cboParity.RootElement.FlipText = ((bool)(resources.GetObject("cboParity.RootElement.FlipText")));
            this.cboParity.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboParity.RootElement.Margin")));
            this.cboParity.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboParity.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("cboParity.RootElement.Padding")));
            this.cboParity.RootElement.Text = resources.GetString("cboParity.RootElement.Text");
            this.cboParity.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboParity.RootElement.TextOrientation")));
            this.cboParity.SelectedTextValue = null;
            this.cboParity.SuspendSelectionEvents = false;
            this.cboParity.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboParity_SelectedIndexChanged);
            // 
            // lblDataBits
            // 
            resources.ApplyResources(this.lblDataBits, "lblDataBits");
            this.lblDataBits.BackColor = System.Drawing.Color.Transparent;
            this.lblDataBits.Name = "lblDataBits";
            // 
            // 
            // 
            this.lblDataBits.RootElement.AccessibleDescription = resources.GetString("lblDataBits.RootElement.AccessibleDescription");
            this.lblDataBits.RootElement.AccessibleName = resources.GetString("lblDataBits.RootElement.AccessibleName");
            this.lblDataBits.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDataBits.RootElement.Alignment")));
            this.lblDataBits.RootElement.AngleTransform = ((float)(resources.GetObject("lblDataBits.RootElement.AngleTransform")));
            this.lblDataBits.RootElement.FlipText = ((bool)(resources.GetObject("lblDataBits.RootElement.FlipText")));
            this.lblDataBits.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblDataBits.RootElement.Margin")));
            this.lblDataBits.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblDataBits.RootElement.Padding")));
            this.lblDataBits.RootElement.Text = resources.GetString("lblDataBits.RootElement.Text");
            this.lblDataBits.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblDataBits.RootElement.TextOrientation")));
            // 
            // cboStopBits
            // 
            resources.ApplyResources(this.cboStopBits, "cboStopBits");
            this.cboStopBits.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboStopBits.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboStopBits.Name = "cboStopBits";
            // 
            // 
            // 
            this.cboStopBits.RootElement.AccessibleDescription = resources.GetString("cboStopBits.RootElement.AccessibleDescription");
            this.cboStopBits.RootElement.AccessibleName = resources.GetString("cboStopBits.RootElement.AccessibleName");
            this.cboStopBits.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboStopBits.RootElement.Alignment")));
            this.cboStopBits.RootElement.AngleTransform = ((float)(resources.GetObject("cboStopBits.RootElement.AngleTransform")));
            this.cboStopBits.RootElement.FlipText = ((bool)(resources.GetObject("cboStopBits.RootElement.FlipText")));
            this.cboStopBits.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboStopBits.RootElement.Margin")));
            this.cboStopBits.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboStopBits.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("cboStopBits.RootElement.Padding")));
            this.cboStopBits.RootElement.Text = resources.GetString("cboStopBits.RootElement.Text");
            this.cboStopBits.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboStopBits.RootElement.TextOrientation")));
            this.cboStopBits.SelectedTextValue = null;
            this.cboStopBits.SuspendSelectionEvents = false;
            this.cboStopBits.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboStopBits_SelectedIndexChanged);
            // 
            // lblParity
            // 
            resources.ApplyResources(this.lblParity, "lblParity");
            this.lblParity.BackColor = System.Drawing.Color.Transparent;
            this.lblParity.Name = "lblParity";
            // 
            // 
            // 
            this.lblParity.RootElement.AccessibleDescription = resources.GetString("lblParity.RootElement.AccessibleDescription");
            this.lblParity.RootElement.AccessibleName = resources.GetString("lblParity.RootElement.AccessibleName");
            this.lblParity.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblParity.RootElement.Alignment")));
            this.lblParity.RootElement.AngleTransform = ((float)(resources.GetObject("lblParity.RootElement.AngleTransform")));
            this.lblParity.RootElement.FlipText = ((bool)(resources.GetObject("lblParity.RootElement.FlipText")));
            this.lblParity.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblParity.RootElement.Margin")));
            this.lblParity.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblParity.RootElement.Padding")));
            this.lblParity.RootElement.Text = resources.GetString("lblParity.RootElement.Text");
            this.lblParity.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblParity.RootElement.TextOrientation")));
            // 
            // cboDataBits
            // 
            resources.ApplyResources(this.cboDataBits, "cboDataBits");
            this.cboDataBits.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboDataBits.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDataBits.Name = "cboDataBits";
            // 
            // 
            // 
            this.cboDataBits.RootElement.AccessibleDescription = resources.GetString("cboDataBits.RootElement.AccessibleDescription");
            this.cboDataBits.RootElement.AccessibleName = resources.GetString("cboDataBits.RootElement.AccessibleName");
            this.cboDataBits.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboDataBits.RootElement.Alignment")));
            this.cboDataBits.RootElement.AngleTransform = ((float)(resources.GetObject("cboDataBits.RootElement.AngleTransform")));
            this.cboDataBits.RootElement.FlipText = ((bool)(resources.GetObject("cboDataBits.RootElement.FlipText")));
            this.cboDataBits.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboDataBits.RootElement.Margin")));
            this.cboDataBits.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboDataBits.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("cboDataBits.RootElement.Padding")));
            this.cboDataBits.RootElement.Text = resources.GetString("cboDataBits.RootElement.Text");
            this.cboDataBits.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboDataBits.RootElement.TextOrientation")));
            this.cboDataBits.SelectedTextValue = null;
            this.cboDataBits.SuspendSelectionEvents = false;
            this.cboDataBits.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDataBits_SelectedIndexChanged);
            // 
            // lblHandshake
            // 
            resources.ApplyResources(this.lblHandshake, "lblHandshake");
            this.lblHandshake.BackColor = System.Drawing.Color.Transparent;
            this.lblHandshake.Name = "lblHandshake";
            // 
            // 
            // 
            this.lblHandshake.RootElement.AccessibleDescription = resources.GetString("lblHandshake.RootElement.AccessibleDescription");
            this.lblHandshake.RootElement.AccessibleName = resources.GetString("lblHandshake.RootElement.AccessibleName");
            this.lblHandshake.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHandshake.RootElement.Alignment")));
            this.lblHandshake.RootElement.AngleTransform = ((float)(resources.GetObject("lblHandshake.RootElement.AngleTransform")));
            this.lblHandshake.RootElement.FlipText = ((bool)(resources.GetObject("lblHandshake.RootElement.FlipText")));
            this.lblHandshake.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblHandshake.RootElement.Margin")));
            this.lblHandshake.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblHandshake.RootElement.Padding")));
            this.lblHandshake.RootElement.Text = resources.GetString("lblHandshake.RootElement.Text");
            this.lblHandshake.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblHandshake.RootElement.TextOrientation")));
            // 
            // cboBaudRate
            // 
            resources.ApplyResources(this.cboBaudRate, "cboBaudRate");
            this.cboBaudRate.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboBaudRate.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboBaudRate.Name = "cboBaudRate";
            // 
            // 
            // 
            this.cboBaudRate.RootElement.AccessibleDescription = resources.GetString("cboBaudRate.RootElement.AccessibleDescription");
            this.cboBaudRate.RootElement.AccessibleName = resources.GetString("cboBaudRate.RootElement.AccessibleName");
            this.cboBaudRate.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboBaudRate.RootElement.Alignment")));
            this.cboBaudRate.RootElement.AngleTransform = ((float)(resources.GetObject("cboBaudRate.RootElement.AngleTransform")));
            this.cboBaudRate.RootElement.FlipText = ((bool)(resources.GetObject("cboBaudRate.RootElement.FlipText")));
            this.cboBaudRate.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboBaudRate.RootElement.Margin")));
            this.cboBaudRate.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboBaudRate.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("cboBaudRate.RootElement.Padding")));
            this.cboBaudRate.RootElement.Text = resources.GetString("cboBaudRate.RootElement.Text");
            this.cboBaudRate.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboBaudRate.RootElement.TextOrientation")));
            this.cboBaudRate.SelectedTextValue = null;
            this.cboBaudRate.SuspendSelectionEvents = false;
            this.cboBaudRate.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboBaudRate_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblBaudRate, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboBaudRate, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpDetails, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDataBits, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboHandshake, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblStopBits, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblHandshake, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cboParity, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboDataBits, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblParity, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboStopBits, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.radPanel1, 4, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.ioModuleCtrl);
            resources.ApplyResources(this.radPanel1, "radPanel1");
            this.radPanel1.Name = "radPanel1";
            // 
            // 
            // 
            this.radPanel1.RootElement.AccessibleDescription = resources.GetString("radPanel1.RootElement.AccessibleDescription");
            this.radPanel1.RootElement.AccessibleName = resources.GetString("radPanel1.RootElement.AccessibleName");
            this.radPanel1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radPanel1.RootElement.Alignment")));
            this.radPanel1.RootElement.AngleTransform = ((float)(resources.GetObject("radPanel1.RootElement.AngleTransform")));
            this.radPanel1.RootElement.FlipText = ((bool)(resources.GetObject("radPanel1.RootElement.FlipText")));
            this.radPanel1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radPanel1.RootElement.Margin")));
            this.radPanel1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("radPanel1.RootElement.Padding")));
            this.radPanel1.RootElement.Text = resources.GetString("radPanel1.RootElement.Text");
            this.radPanel1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radPanel1.RootElement.TextOrientation")));
            this.tableLayoutPanel1.SetRowSpan(this.radPanel1, 6);
            // 
            // ioModuleCtrl
            // 
            this.ioModuleCtrl.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.ioModuleCtrl, "ioModuleCtrl");
            this.ioModuleCtrl.Name = "ioModuleCtrl";
            // 
            // SerialPortSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SerialPortSettingsControl";
            ((System.ComponentModel.ISupportInitialize)(this.grpDetails)).EndInit();
            this.grpDetails.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputTerminatorChoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblByteUnits2)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkTriggerOnFirstByte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFixedInputLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOutputPacketSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOutputTerminator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblByteUnits1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFixedInputLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputTerminatorChoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputTerminator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputPacketSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputPacketSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInputPacketSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputTerminator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInputTerminator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStopBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboHandshake)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBaudRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboParity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStopBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblParity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHandshake)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBaudRate)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private ContextPane.EasyIoModuleDisplayControl ioModuleCtrl;
        private GroupBox grpDetails;
        private CheckBox chkTriggerOnFirstByte;
        private Label lblByteUnits2;
        private Label lblByteUnits1;
        private NumericEdit numOutputPacketSize;
        private NumericEdit numInputPacketSize;
        private Label lblInputPacketSize;
        private Label lblOutputTerminatorChoice;
        private Label lblInputTerminatorChoice;
        private NumericEdit numOutputTerminator;
        private NumericEdit numInputTerminator;
        private Label lblInputTerminator;
        private NumericEdit numFixedInputLength;
        private CheckBox chkFixedInputLength;
        private Label lblOutputPacketSize;
        private Label lblOutputTerminator;
        private Label lblStopBits;
        private DropDownList cboHandshake;
        private Label lblBaudRate;
        private DropDownList cboParity;
        private Label lblDataBits;
        private DropDownList cboStopBits;
        private Label lblParity;
        private DropDownList cboDataBits;
        private Label lblHandshake;
        private DropDownList cboBaudRate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadPanel radPanel1;
    }
}
