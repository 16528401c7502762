namespace Cognex.VisionPro3D
{
    partial class Cog3DRobotFixtureToolEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cog3DRobotFixtureToolEditor));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCalib22 = new System.Windows.Forms.Label();
            this.lblCalib21 = new System.Windows.Forms.Label();
            this.lblCalib20 = new System.Windows.Forms.Label();
            this.lblCalib12 = new System.Windows.Forms.Label();
            this.lblCalib11 = new System.Windows.Forms.Label();
            this.lblCalib10 = new System.Windows.Forms.Label();
            this.lblCalib02 = new System.Windows.Forms.Label();
            this.lblCalib01 = new System.Windows.Forms.Label();
            this.lblCalib00 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCalibZ = new System.Windows.Forms.Label();
            this.lblCalibY = new System.Windows.Forms.Label();
            this.lblCalibX = new System.Windows.Forms.Label();
            this.btnLoadCalib = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.numImagingRz = new System.Windows.Forms.NumericUpDown();
            this.numImagingRy = new System.Windows.Forms.NumericUpDown();
            this.numImagingRx = new System.Windows.Forms.NumericUpDown();
            this.numImagingZ = new System.Windows.Forms.NumericUpDown();
            this.numImagingY = new System.Windows.Forms.NumericUpDown();
            this.numImagingX = new System.Windows.Forms.NumericUpDown();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.grpImagingPose = new System.Windows.Forms.GroupBox();
            this.grpHandEye = new System.Windows.Forms.GroupBox();
            this.cmbStitchMode = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numImagingRz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numImagingRy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numImagingRx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numImagingZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numImagingY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numImagingX)).BeginInit();
            this.grpImagingPose.SuspendLayout();
            this.grpHandEye.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(718, 28);
            // 
            // sbpStatusMessage
            // 
            this.sbpStatusMessage.Width = 471;
            // 
            // imlButtons
            // 
            this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
            this.imlButtons.Images.SetKeyName(0, "");
            this.imlButtons.Images.SetKeyName(1, "");
            this.imlButtons.Images.SetKeyName(2, "");
            this.imlButtons.Images.SetKeyName(3, "");
            this.imlButtons.Images.SetKeyName(4, "");
            this.imlButtons.Images.SetKeyName(5, "");
            this.imlButtons.Images.SetKeyName(6, "");
            this.imlButtons.Images.SetKeyName(7, "");
            this.imlButtons.Images.SetKeyName(8, "");
            this.imlButtons.Images.SetKeyName(9, "");
            this.imlButtons.Images.SetKeyName(10, "");
            // 
            // tpgSettings
            // 
            this.tpgSettings.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpgSettings.Controls.Add(this.cmbStitchMode);
            this.tpgSettings.Controls.Add(this.label15);
            this.tpgSettings.Controls.Add(this.grpImagingPose);
            this.tpgSettings.Controls.Add(this.grpHandEye);
            this.tpgSettings.Text = "Params";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(8, 356);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.lblCalib22, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCalib21, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCalib20, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCalib12, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCalib11, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCalib10, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCalib02, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCalib01, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCalib00, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 23);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(210, 60);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblCalib22
            // 
            this.lblCalib22.AutoSize = true;
            this.lblCalib22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalib22.Location = new System.Drawing.Point(142, 39);
            this.lblCalib22.Name = "lblCalib22";
            this.lblCalib22.Size = new System.Drawing.Size(64, 20);
            this.lblCalib22.TabIndex = 8;
            this.lblCalib22.Text = "0.00";
            this.lblCalib22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalib21
            // 
            this.lblCalib21.AutoSize = true;
            this.lblCalib21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalib21.Location = new System.Drawing.Point(73, 39);
            this.lblCalib21.Name = "lblCalib21";
            this.lblCalib21.Size = new System.Drawing.Size(62, 20);
            this.lblCalib21.TabIndex = 7;
            this.lblCalib21.Text = "0.00";
            this.lblCalib21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalib20
            // 
            this.lblCalib20.AutoSize = true;
            this.lblCalib20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalib20.Location = new System.Drawing.Point(4, 39);
            this.lblCalib20.Name = "lblCalib20";
            this.lblCalib20.Size = new System.Drawing.Size(62, 20);
            this.lblCalib20.TabIndex = 6;
            this.lblCalib20.Text = "0.00";
            this.lblCalib20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalib12
            // 
            this.lblCalib12.AutoSize = true;
            this.lblCalib12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalib12.Location = new System.Drawing.Point(142, 20);
            this.lblCalib12.Name = "lblCalib12";
            this.lblCalib12.Size = new System.Drawing.Size(64, 18);
            this.lblCalib12.TabIndex = 5;
            this.lblCalib12.Text = "0.00";
            this.lblCalib12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalib11
            // 
            this.lblCalib11.AutoSize = true;
            this.lblCalib11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalib11.Location = new System.Drawing.Point(73, 20);
            this.lblCalib11.Name = "lblCalib11";
            this.lblCalib11.Size = new System.Drawing.Size(62, 18);
            this.lblCalib11.TabIndex = 4;
            this.lblCalib11.Text = "0.00";
            this.lblCalib11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalib10
            // 
            this.lblCalib10.AutoSize = true;
            this.lblCalib10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalib10.Location = new System.Drawing.Point(4, 20);
            this.lblCalib10.Name = "lblCalib10";
            this.lblCalib10.Size = new System.Drawing.Size(62, 18);
            this.lblCalib10.TabIndex = 3;
            this.lblCalib10.Text = "0.00";
            this.lblCalib10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalib02
            // 
            this.lblCalib02.AutoSize = true;
            this.lblCalib02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalib02.Location = new System.Drawing.Point(142, 1);
            this.lblCalib02.Name = "lblCalib02";
            this.lblCalib02.Size = new System.Drawing.Size(64, 18);
            this.lblCalib02.TabIndex = 2;
            this.lblCalib02.Text = "0.00";
            this.lblCalib02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalib01
            // 
            this.lblCalib01.AutoSize = true;
            this.lblCalib01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalib01.Location = new System.Drawing.Point(73, 1);
            this.lblCalib01.Name = "lblCalib01";
            this.lblCalib01.Size = new System.Drawing.Size(62, 18);
            this.lblCalib01.TabIndex = 1;
            this.lblCalib01.Text = "0.00";
            this.lblCalib01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalib00
            // 
            this.lblCalib00.AutoSize = true;
            this.lblCalib00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalib00.Location = new System.Drawing.Point(4, 1);
            this.lblCalib00.Name = "lblCalib00";
            this.lblCalib00.Size = new System.Drawing.Size(62, 18);
            this.lblCalib00.TabIndex = 0;
            this.lblCalib00.Text = "0.00";
            this.lblCalib00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Controls.Add(this.lblCalibZ, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblCalibY, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblCalibX, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(226, 23);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(70, 60);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // lblCalibZ
            // 
            this.lblCalibZ.AutoSize = true;
            this.lblCalibZ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalibZ.Location = new System.Drawing.Point(4, 39);
            this.lblCalibZ.Name = "lblCalibZ";
            this.lblCalibZ.Size = new System.Drawing.Size(62, 20);
            this.lblCalibZ.TabIndex = 3;
            this.lblCalibZ.Text = "0.00";
            this.lblCalibZ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalibY
            // 
            this.lblCalibY.AutoEllipsis = true;
            this.lblCalibY.AutoSize = true;
            this.lblCalibY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalibY.Location = new System.Drawing.Point(4, 20);
            this.lblCalibY.Name = "lblCalibY";
            this.lblCalibY.Size = new System.Drawing.Size(62, 18);
            this.lblCalibY.TabIndex = 2;
            this.lblCalibY.Text = "0.00";
            this.lblCalibY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCalibY.UseCompatibleTextRendering = true;
            // 
            // lblCalibX
            // 
            this.lblCalibX.AutoSize = true;
            this.lblCalibX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalibX.Location = new System.Drawing.Point(4, 1);
            this.lblCalibX.Name = "lblCalibX";
            this.lblCalibX.Size = new System.Drawing.Size(62, 18);
            this.lblCalibX.TabIndex = 0;
            this.lblCalibX.Text = "0.00";
            this.lblCalibX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnLoadCalib
            // 
            this.btnLoadCalib.Location = new System.Drawing.Point(6, 93);
            this.btnLoadCalib.Name = "btnLoadCalib";
            this.btnLoadCalib.Size = new System.Drawing.Size(210, 23);
            this.btnLoadCalib.TabIndex = 2;
            this.btnLoadCalib.Text = "Load Calibration";
            this.btnLoadCalib.UseVisualStyleBackColor = true;
            this.btnLoadCalib.Click += new System.EventHandler(this.btnLoadCalib_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(20, 150);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(209, 25);
            this.label13.TabIndex = 28;
            this.label13.Text = "HandEye Calibration";
            // 
            // numImagingRz
            // 
            this.numImagingRz.DecimalPlaces = 2;
            this.numImagingRz.Location = new System.Drawing.Point(148, 60);
            this.numImagingRz.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numImagingRz.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numImagingRz.Name = "numImagingRz";
            this.numImagingRz.Size = new System.Drawing.Size(70, 20);
            this.numImagingRz.TabIndex = 63;
            this.numImagingRz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numImagingRz.ValueChanged += new System.EventHandler(this.ImagingPose_valueChanged);
            this.numImagingRz.Click += new System.EventHandler(this.NumImagingRz_Click);
            this.numImagingRz.Enter += new System.EventHandler(this.NumImagingRz_Enter);
            // 
            // numImagingRy
            // 
            this.numImagingRy.DecimalPlaces = 2;
            this.numImagingRy.Location = new System.Drawing.Point(148, 40);
            this.numImagingRy.Maximum = new decimal(new int[] {
            899999999,
            0,
            0,
            458752});
            this.numImagingRy.Minimum = new decimal(new int[] {
            899999999,
            0,
            0,
            -2147024896});
            this.numImagingRy.Name = "numImagingRy";
            this.numImagingRy.Size = new System.Drawing.Size(70, 20);
            this.numImagingRy.TabIndex = 62;
            this.numImagingRy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numImagingRy.ValueChanged += new System.EventHandler(this.ImagingPose_valueChanged);
            this.numImagingRy.Click += new System.EventHandler(this.NumImagingRy_Click);
            this.numImagingRy.Enter += new System.EventHandler(this.NumImagingRy_Enter);
            // 
            // numImagingRx
            // 
            this.numImagingRx.DecimalPlaces = 2;
            this.numImagingRx.Location = new System.Drawing.Point(148, 20);
            this.numImagingRx.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numImagingRx.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numImagingRx.Name = "numImagingRx";
            this.numImagingRx.Size = new System.Drawing.Size(70, 20);
            this.numImagingRx.TabIndex = 61;
            this.numImagingRx.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numImagingRx.ValueChanged += new System.EventHandler(this.ImagingPose_valueChanged);
            this.numImagingRx.Click += new System.EventHandler(this.NumImagingRx_Click);
            this.numImagingRx.Enter += new System.EventHandler(this.NumImagingRx_Enter);
            // 
            // numImagingZ
            // 
            this.numImagingZ.DecimalPlaces = 2;
            this.numImagingZ.Location = new System.Drawing.Point(38, 60);
            this.numImagingZ.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numImagingZ.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.numImagingZ.Name = "numImagingZ";
            this.numImagingZ.Size = new System.Drawing.Size(70, 20);
            this.numImagingZ.TabIndex = 60;
            this.numImagingZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numImagingZ.ValueChanged += new System.EventHandler(this.ImagingPose_valueChanged);
            this.numImagingZ.Click += new System.EventHandler(this.NumImagingZ_Click);
            this.numImagingZ.Enter += new System.EventHandler(this.NumImagingZ_Enter);
            // 
            // numImagingY
            // 
            this.numImagingY.DecimalPlaces = 2;
            this.numImagingY.Location = new System.Drawing.Point(38, 40);
            this.numImagingY.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numImagingY.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.numImagingY.Name = "numImagingY";
            this.numImagingY.Size = new System.Drawing.Size(70, 20);
            this.numImagingY.TabIndex = 59;
            this.numImagingY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numImagingY.ValueChanged += new System.EventHandler(this.ImagingPose_valueChanged);
            this.numImagingY.Click += new System.EventHandler(this.NumImagingY_Click);
            this.numImagingY.Enter += new System.EventHandler(this.NumImagingY_Enter);
            // 
            // numImagingX
            // 
            this.numImagingX.DecimalPlaces = 2;
            this.numImagingX.Location = new System.Drawing.Point(38, 20);
            this.numImagingX.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numImagingX.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.numImagingX.Name = "numImagingX";
            this.numImagingX.Size = new System.Drawing.Size(70, 20);
            this.numImagingX.TabIndex = 58;
            this.numImagingX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numImagingX.ValueChanged += new System.EventHandler(this.ImagingPose_valueChanged);
            this.numImagingX.Click += new System.EventHandler(this.NumImagingX_Click);
            this.numImagingX.Enter += new System.EventHandler(this.NumImagingX_Enter);
            // 
            // button3
            // 
            this.button3.Enabled = false;
            this.button3.Location = new System.Drawing.Point(225, 60);
            this.button3.Margin = new System.Windows.Forms.Padding(0);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(35, 20);
            this.button3.TabIndex = 57;
            this.button3.Text = "deg";
            this.button3.UseCompatibleTextRendering = true;
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Enabled = false;
            this.button4.Location = new System.Drawing.Point(225, 40);
            this.button4.Margin = new System.Windows.Forms.Padding(0);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(35, 20);
            this.button4.TabIndex = 56;
            this.button4.Text = "deg";
            this.button4.UseCompatibleTextRendering = true;
            this.button4.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            this.button5.Enabled = false;
            this.button5.Location = new System.Drawing.Point(225, 20);
            this.button5.Margin = new System.Windows.Forms.Padding(0);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(35, 20);
            this.button5.TabIndex = 55;
            this.button5.Text = "deg";
            this.button5.UseCompatibleTextRendering = true;
            this.button5.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(118, 62);
            this.label7.MinimumSize = new System.Drawing.Size(20, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(20, 13);
            this.label7.TabIndex = 55;
            this.label7.Text = "Rz";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(118, 42);
            this.label8.MinimumSize = new System.Drawing.Size(20, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 13);
            this.label8.TabIndex = 54;
            this.label8.Text = "Ry";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(118, 22);
            this.label9.MinimumSize = new System.Drawing.Size(20, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 13);
            this.label9.TabIndex = 53;
            this.label9.Text = "Rx";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 62);
            this.label10.MinimumSize = new System.Drawing.Size(20, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(20, 13);
            this.label10.TabIndex = 52;
            this.label10.Text = "Z";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 42);
            this.label11.MinimumSize = new System.Drawing.Size(20, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(20, 13);
            this.label11.TabIndex = 51;
            this.label11.Text = "Y";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 22);
            this.label12.MinimumSize = new System.Drawing.Size(20, 10);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(20, 13);
            this.label12.TabIndex = 50;
            this.label12.Text = "X";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpImagingPose
            // 
            this.grpImagingPose.Controls.Add(this.button3);
            this.grpImagingPose.Controls.Add(this.button4);
            this.grpImagingPose.Controls.Add(this.button5);
            this.grpImagingPose.Controls.Add(this.label7);
            this.grpImagingPose.Controls.Add(this.label8);
            this.grpImagingPose.Controls.Add(this.label9);
            this.grpImagingPose.Controls.Add(this.label10);
            this.grpImagingPose.Controls.Add(this.label11);
            this.grpImagingPose.Controls.Add(this.label12);
            this.grpImagingPose.Controls.Add(this.numImagingX);
            this.grpImagingPose.Controls.Add(this.numImagingY);
            this.grpImagingPose.Controls.Add(this.numImagingZ);
            this.grpImagingPose.Controls.Add(this.numImagingRx);
            this.grpImagingPose.Controls.Add(this.numImagingRy);
            this.grpImagingPose.Controls.Add(this.numImagingRz);
            this.grpImagingPose.Location = new System.Drawing.Point(8, 21);
            this.grpImagingPose.Name = "grpImagingPose";
            this.grpImagingPose.Size = new System.Drawing.Size(280, 95);
            this.grpImagingPose.TabIndex = 58;
            this.grpImagingPose.TabStop = false;
            this.grpImagingPose.Text = "Imaging Pose";
            // 
            // grpHandEye
            // 
            this.grpHandEye.Controls.Add(this.btnLoadCalib);
            this.grpHandEye.Controls.Add(this.tableLayoutPanel1);
            this.grpHandEye.Controls.Add(this.tableLayoutPanel2);
            this.grpHandEye.Location = new System.Drawing.Point(8, 122);
            this.grpHandEye.Name = "grpHandEye";
            this.grpHandEye.Size = new System.Drawing.Size(310, 130);
            this.grpHandEye.TabIndex = 61;
            this.grpHandEye.TabStop = false;
            this.grpHandEye.Text = "HandEye Calibration";
            // 
            // cmbStitchMode
            // 
            this.cmbStitchMode.BackColor = System.Drawing.SystemColors.Window;
            this.cmbStitchMode.FormattingEnabled = true;
            this.cmbStitchMode.Items.AddRange(new object[] {
            "Stationary Camera",
            "Moving Camera",
            "Multi-Camera"});
            this.cmbStitchMode.Location = new System.Drawing.Point(323, 41);
            this.cmbStitchMode.Name = "cmbStitchMode";
            this.cmbStitchMode.Size = new System.Drawing.Size(120, 21);
            this.cmbStitchMode.TabIndex = 63;
            this.cmbStitchMode.SelectedIndexChanged += new System.EventHandler(this.cmbStitchMode_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(323, 21);
            this.label15.MinimumSize = new System.Drawing.Size(20, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(67, 13);
            this.label15.TabIndex = 62;
            this.label15.Text = "Stitch Mode:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Cog3DRobotFixtureToolEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Cog3DRobotFixtureToolEditor";
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.tpgSettings.PerformLayout();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numImagingRz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numImagingRy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numImagingRx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numImagingZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numImagingY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numImagingX)).EndInit();
            this.grpImagingPose.ResumeLayout(false);
            this.grpImagingPose.PerformLayout();
            this.grpHandEye.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnLoadCalib;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblCalibZ;
        private System.Windows.Forms.Label lblCalibX;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblCalib22;
        private System.Windows.Forms.Label lblCalib21;
        private System.Windows.Forms.Label lblCalib20;
        private System.Windows.Forms.Label lblCalib12;
        private System.Windows.Forms.Label lblCalib11;
        private System.Windows.Forms.Label lblCalib10;
        private System.Windows.Forms.Label lblCalib02;
        private System.Windows.Forms.Label lblCalib01;
        private System.Windows.Forms.Label lblCalib00;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblCalibY;
        private System.Windows.Forms.NumericUpDown numImagingRz;
        private System.Windows.Forms.NumericUpDown numImagingRy;
        private System.Windows.Forms.NumericUpDown numImagingRx;
        private System.Windows.Forms.NumericUpDown numImagingZ;
        private System.Windows.Forms.NumericUpDown numImagingY;
        private System.Windows.Forms.NumericUpDown numImagingX;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox grpHandEye;
        private System.Windows.Forms.GroupBox grpImagingPose;
        private System.Windows.Forms.ComboBox cmbStitchMode;
        private System.Windows.Forms.Label label15;
    }
}
