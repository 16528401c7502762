namespace Cognex.Telvaren.WaferID.UI
{
	partial class TuningLimits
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel panel1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TuningLimits));
            this.cancelButton = new System.Windows.Forms.Button();
            this.filterGroupBox = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.HighPassCheckBox = new System.Windows.Forms.CheckBox();
            this.FilterDepthComboBox = new System.Windows.Forms.ComboBox();
            this.FilterTuneCheckBox = new System.Windows.Forms.CheckBox();
            this.ErodeCheckBox = new System.Windows.Forms.CheckBox();
            this.BottomHatCheckBox = new System.Windows.Forms.CheckBox();
            this.LowPassCheckBox = new System.Windows.Forms.CheckBox();
            this.EqualizeCheckBox = new System.Windows.Forms.CheckBox();
            this.OpenCheckBox = new System.Windows.Forms.CheckBox();
            this.ClippingCheckBox = new System.Windows.Forms.CheckBox();
            this.CloseCheckBox = new System.Windows.Forms.CheckBox();
            this.TopHatCheckBox = new System.Windows.Forms.CheckBox();
            this.DilateCheckBox = new System.Windows.Forms.CheckBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.CharacterSizeGroupBox = new System.Windows.Forms.GroupBox();
            this.CharSizeFromSensorTextBox = new System.Windows.Forms.TextBox();
            this.PixelsDropDown = new System.Windows.Forms.ComboBox();
            this.CharSizeCheckBox = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.LightModesGroupBox = new System.Windows.Forms.GroupBox();
            this.LightModeAuxiliaryCheckBox = new System.Windows.Forms.CheckBox();
            this.LightModeExternalCheckBox = new System.Windows.Forms.CheckBox();
            this.LightModesCheckBox = new System.Windows.Forms.CheckBox();
            this.LightMode4CheckBox = new System.Windows.Forms.CheckBox();
            this.LightMode1CheckBox = new System.Windows.Forms.CheckBox();
            this.LightMode3CheckBox = new System.Windows.Forms.CheckBox();
            this.LightMode5CheckBox = new System.Windows.Forms.CheckBox();
            this.LightMode6CheckBox = new System.Windows.Forms.CheckBox();
            this.LightMode2CheckBox = new System.Windows.Forms.CheckBox();
            this.LightMode11CheckBox = new System.Windows.Forms.CheckBox();
            this.LightMode7CheckBox = new System.Windows.Forms.CheckBox();
            this.LightModeCustomCheckBox = new System.Windows.Forms.CheckBox();
            this.LightMode8CheckBox = new System.Windows.Forms.CheckBox();
            this.LightMode9CheckBox = new System.Windows.Forms.CheckBox();
            this.LightMode10CheckBox = new System.Windows.Forms.CheckBox();
            this.LightPowerGroupBox = new System.Windows.Forms.GroupBox();
            this.AutoTextBox2 = new System.Windows.Forms.TextBox();
            this.LightPowerStepSizeUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.ManualRadioButton = new System.Windows.Forms.RadioButton();
            this.AutoRadioButton = new System.Windows.Forms.RadioButton();
            this.AutoTextBox = new System.Windows.Forms.TextBox();
            this.LightPowerStepsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.LightPowerMaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.LightPowerMinNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.LightPowerCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.groupbox1 = new System.Windows.Forms.GroupBox();
            panel1 = new System.Windows.Forms.Panel();
            panel1.SuspendLayout();
            this.filterGroupBox.SuspendLayout();
            this.CharacterSizeGroupBox.SuspendLayout();
            this.LightModesGroupBox.SuspendLayout();
            this.LightPowerGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LightPowerStepSizeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightPowerStepsNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightPowerMaxNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightPowerMinNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(this.cancelButton);
            panel1.Controls.Add(this.filterGroupBox);
            panel1.Controls.Add(this.OKButton);
            panel1.Controls.Add(this.CharacterSizeGroupBox);
            panel1.Controls.Add(this.LightModesGroupBox);
            panel1.Controls.Add(this.LightPowerGroupBox);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // filterGroupBox
            // 
            this.filterGroupBox.Controls.Add(this.textBox1);
            this.filterGroupBox.Controls.Add(this.HighPassCheckBox);
            this.filterGroupBox.Controls.Add(this.FilterDepthComboBox);
            this.filterGroupBox.Controls.Add(this.FilterTuneCheckBox);
            this.filterGroupBox.Controls.Add(this.ErodeCheckBox);
            this.filterGroupBox.Controls.Add(this.BottomHatCheckBox);
            this.filterGroupBox.Controls.Add(this.LowPassCheckBox);
            this.filterGroupBox.Controls.Add(this.EqualizeCheckBox);
            this.filterGroupBox.Controls.Add(this.OpenCheckBox);
            this.filterGroupBox.Controls.Add(this.ClippingCheckBox);
            this.filterGroupBox.Controls.Add(this.CloseCheckBox);
            this.filterGroupBox.Controls.Add(this.TopHatCheckBox);
            this.filterGroupBox.Controls.Add(this.DilateCheckBox);
            resources.ApplyResources(this.filterGroupBox, "filterGroupBox");
            this.filterGroupBox.Name = "filterGroupBox";
            this.filterGroupBox.TabStop = false;
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // HighPassCheckBox
            // 
            this.HighPassCheckBox.Checked = true;
            this.HighPassCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.HighPassCheckBox, "HighPassCheckBox");
            this.HighPassCheckBox.Name = "HighPassCheckBox";
            this.HighPassCheckBox.Tag = "2";
            // 
            // FilterDepthComboBox
            // 
            this.FilterDepthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FilterDepthComboBox.FormattingEnabled = true;
            this.FilterDepthComboBox.Items.AddRange(new object[] {
            resources.GetString("FilterDepthComboBox.Items"),
            resources.GetString("FilterDepthComboBox.Items1"),
            resources.GetString("FilterDepthComboBox.Items2")});
            resources.ApplyResources(this.FilterDepthComboBox, "FilterDepthComboBox");
            this.FilterDepthComboBox.Name = "FilterDepthComboBox";
            // 
            // FilterTuneCheckBox
            // 
            this.FilterTuneCheckBox.Checked = true;
            this.FilterTuneCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.FilterTuneCheckBox, "FilterTuneCheckBox");
            this.FilterTuneCheckBox.Name = "FilterTuneCheckBox";
            this.FilterTuneCheckBox.CheckedChanged += new System.EventHandler(this.LimitsFilterTuneCheckBox_CheckedChanged);
            // 
            // ErodeCheckBox
            // 
            this.ErodeCheckBox.Checked = true;
            this.ErodeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ErodeCheckBox, "ErodeCheckBox");
            this.ErodeCheckBox.Name = "ErodeCheckBox";
            this.ErodeCheckBox.Tag = "12";
            // 
            // BottomHatCheckBox
            // 
            this.BottomHatCheckBox.Checked = true;
            this.BottomHatCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.BottomHatCheckBox, "BottomHatCheckBox");
            this.BottomHatCheckBox.Name = "BottomHatCheckBox";
            this.BottomHatCheckBox.Tag = "14";
            // 
            // LowPassCheckBox
            // 
            this.LowPassCheckBox.Checked = true;
            this.LowPassCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LowPassCheckBox, "LowPassCheckBox");
            this.LowPassCheckBox.Name = "LowPassCheckBox";
            this.LowPassCheckBox.Tag = "1";
            // 
            // EqualizeCheckBox
            // 
            this.EqualizeCheckBox.Checked = true;
            this.EqualizeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.EqualizeCheckBox, "EqualizeCheckBox");
            this.EqualizeCheckBox.Name = "EqualizeCheckBox";
            this.EqualizeCheckBox.Tag = "9";
            // 
            // OpenCheckBox
            // 
            this.OpenCheckBox.Checked = true;
            this.OpenCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.OpenCheckBox, "OpenCheckBox");
            this.OpenCheckBox.Name = "OpenCheckBox";
            this.OpenCheckBox.Tag = "15";
            // 
            // ClippingCheckBox
            // 
            this.ClippingCheckBox.Checked = true;
            this.ClippingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ClippingCheckBox, "ClippingCheckBox");
            this.ClippingCheckBox.Name = "ClippingCheckBox";
            this.ClippingCheckBox.Tag = "3";
            // 
            // CloseCheckBox
            // 
            this.CloseCheckBox.Checked = true;
            this.CloseCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.CloseCheckBox, "CloseCheckBox");
            this.CloseCheckBox.Name = "CloseCheckBox";
            this.CloseCheckBox.Tag = "16";
            // 
            // TopHatCheckBox
            // 
            this.TopHatCheckBox.Checked = true;
            this.TopHatCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.TopHatCheckBox, "TopHatCheckBox");
            this.TopHatCheckBox.Name = "TopHatCheckBox";
            this.TopHatCheckBox.Tag = "4";
            // 
            // DilateCheckBox
            // 
            this.DilateCheckBox.Checked = true;
            this.DilateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.DilateCheckBox, "DilateCheckBox");
            this.DilateCheckBox.Name = "DilateCheckBox";
            this.DilateCheckBox.Tag = "13";
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Name = "OKButton";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CharacterSizeGroupBox
            // 
            this.CharacterSizeGroupBox.Controls.Add(this.CharSizeFromSensorTextBox);
            this.CharacterSizeGroupBox.Controls.Add(this.PixelsDropDown);
            this.CharacterSizeGroupBox.Controls.Add(this.CharSizeCheckBox);
            this.CharacterSizeGroupBox.Controls.Add(this.label18);
            resources.ApplyResources(this.CharacterSizeGroupBox, "CharacterSizeGroupBox");
            this.CharacterSizeGroupBox.Name = "CharacterSizeGroupBox";
            this.CharacterSizeGroupBox.TabStop = false;
            // 
            // CharSizeFromSensorTextBox
            // 
            this.CharSizeFromSensorTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.CharSizeFromSensorTextBox, "CharSizeFromSensorTextBox");
            this.CharSizeFromSensorTextBox.Name = "CharSizeFromSensorTextBox";
            this.CharSizeFromSensorTextBox.ReadOnly = true;
            // 
            // PixelsDropDown
            // 
            this.PixelsDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PixelsDropDown.FormattingEnabled = true;
            this.PixelsDropDown.Items.AddRange(new object[] {
            resources.GetString("PixelsDropDown.Items"),
            resources.GetString("PixelsDropDown.Items1"),
            resources.GetString("PixelsDropDown.Items2"),
            resources.GetString("PixelsDropDown.Items3"),
            resources.GetString("PixelsDropDown.Items4"),
            resources.GetString("PixelsDropDown.Items5"),
            resources.GetString("PixelsDropDown.Items6"),
            resources.GetString("PixelsDropDown.Items7"),
            resources.GetString("PixelsDropDown.Items8"),
            resources.GetString("PixelsDropDown.Items9")});
            resources.ApplyResources(this.PixelsDropDown, "PixelsDropDown");
            this.PixelsDropDown.Name = "PixelsDropDown";
            // 
            // CharSizeCheckBox
            // 
            resources.ApplyResources(this.CharSizeCheckBox, "CharSizeCheckBox");
            this.CharSizeCheckBox.Checked = true;
            this.CharSizeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CharSizeCheckBox.Name = "CharSizeCheckBox";
            this.CharSizeCheckBox.UseVisualStyleBackColor = true;
            this.CharSizeCheckBox.CheckedChanged += new System.EventHandler(this.CharSizeCheckBox_CheckedChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // LightModesGroupBox
            // 
            this.LightModesGroupBox.Controls.Add(this.LightModeAuxiliaryCheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightModeExternalCheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightModesCheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightMode4CheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightMode1CheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightMode3CheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightMode5CheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightMode6CheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightMode2CheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightMode11CheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightMode7CheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightModeCustomCheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightMode8CheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightMode9CheckBox);
            this.LightModesGroupBox.Controls.Add(this.LightMode10CheckBox);
            resources.ApplyResources(this.LightModesGroupBox, "LightModesGroupBox");
            this.LightModesGroupBox.Name = "LightModesGroupBox";
            this.LightModesGroupBox.TabStop = false;
            // 
            // LightModeAuxiliaryCheckBox
            // 
            this.LightModeAuxiliaryCheckBox.Checked = true;
            this.LightModeAuxiliaryCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightModeAuxiliaryCheckBox, "LightModeAuxiliaryCheckBox");
            this.LightModeAuxiliaryCheckBox.Name = "LightModeAuxiliaryCheckBox";
            // 
            // LightModeExternalCheckBox
            // 
            this.LightModeExternalCheckBox.Checked = true;
            this.LightModeExternalCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightModeExternalCheckBox, "LightModeExternalCheckBox");
            this.LightModeExternalCheckBox.Name = "LightModeExternalCheckBox";
            // 
            // LightModesCheckBox
            // 
            this.LightModesCheckBox.Checked = true;
            this.LightModesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightModesCheckBox, "LightModesCheckBox");
            this.LightModesCheckBox.Name = "LightModesCheckBox";
            this.LightModesCheckBox.CheckedChanged += new System.EventHandler(this.LightModesCheckBox_CheckedChanged);
            // 
            // LightMode4CheckBox
            // 
            this.LightMode4CheckBox.Checked = true;
            this.LightMode4CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightMode4CheckBox, "LightMode4CheckBox");
            this.LightMode4CheckBox.Name = "LightMode4CheckBox";
            // 
            // LightMode1CheckBox
            // 
            this.LightMode1CheckBox.Checked = true;
            this.LightMode1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightMode1CheckBox, "LightMode1CheckBox");
            this.LightMode1CheckBox.Name = "LightMode1CheckBox";
            // 
            // LightMode3CheckBox
            // 
            this.LightMode3CheckBox.Checked = true;
            this.LightMode3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightMode3CheckBox, "LightMode3CheckBox");
            this.LightMode3CheckBox.Name = "LightMode3CheckBox";
            // 
            // LightMode5CheckBox
            // 
            this.LightMode5CheckBox.Checked = true;
            this.LightMode5CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightMode5CheckBox, "LightMode5CheckBox");
            this.LightMode5CheckBox.Name = "LightMode5CheckBox";
            // 
            // LightMode6CheckBox
            // 
            this.LightMode6CheckBox.Checked = true;
            this.LightMode6CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightMode6CheckBox, "LightMode6CheckBox");
            this.LightMode6CheckBox.Name = "LightMode6CheckBox";
            // 
            // LightMode2CheckBox
            // 
            this.LightMode2CheckBox.Checked = true;
            this.LightMode2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightMode2CheckBox, "LightMode2CheckBox");
            this.LightMode2CheckBox.Name = "LightMode2CheckBox";
            // 
            // LightMode11CheckBox
            // 
            this.LightMode11CheckBox.Checked = true;
            this.LightMode11CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightMode11CheckBox, "LightMode11CheckBox");
            this.LightMode11CheckBox.Name = "LightMode11CheckBox";
            // 
            // LightMode7CheckBox
            // 
            this.LightMode7CheckBox.Checked = true;
            this.LightMode7CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightMode7CheckBox, "LightMode7CheckBox");
            this.LightMode7CheckBox.Name = "LightMode7CheckBox";
            // 
            // LightModeCustomCheckBox
            // 
            this.LightModeCustomCheckBox.Checked = true;
            this.LightModeCustomCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightModeCustomCheckBox, "LightModeCustomCheckBox");
            this.LightModeCustomCheckBox.Name = "LightModeCustomCheckBox";
            // 
            // LightMode8CheckBox
            // 
            this.LightMode8CheckBox.Checked = true;
            this.LightMode8CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightMode8CheckBox, "LightMode8CheckBox");
            this.LightMode8CheckBox.Name = "LightMode8CheckBox";
            // 
            // LightMode9CheckBox
            // 
            this.LightMode9CheckBox.Checked = true;
            this.LightMode9CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightMode9CheckBox, "LightMode9CheckBox");
            this.LightMode9CheckBox.Name = "LightMode9CheckBox";
            // 
            // LightMode10CheckBox
            // 
            this.LightMode10CheckBox.Checked = true;
            this.LightMode10CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.LightMode10CheckBox, "LightMode10CheckBox");
            this.LightMode10CheckBox.Name = "LightMode10CheckBox";
            // 
            // LightPowerGroupBox
            // 
            this.LightPowerGroupBox.Controls.Add(this.AutoTextBox2);
            this.LightPowerGroupBox.Controls.Add(this.LightPowerStepSizeUpDown);
            this.LightPowerGroupBox.Controls.Add(this.label4);
            this.LightPowerGroupBox.Controls.Add(this.ManualRadioButton);
            this.LightPowerGroupBox.Controls.Add(this.AutoRadioButton);
            this.LightPowerGroupBox.Controls.Add(this.AutoTextBox);
            this.LightPowerGroupBox.Controls.Add(this.LightPowerStepsNumericUpDown);
            this.LightPowerGroupBox.Controls.Add(this.LightPowerMaxNumericUpDown);
            this.LightPowerGroupBox.Controls.Add(this.LightPowerMinNumericUpDown);
            this.LightPowerGroupBox.Controls.Add(this.LightPowerCheckBox);
            this.LightPowerGroupBox.Controls.Add(this.label1);
            this.LightPowerGroupBox.Controls.Add(this.label2);
            this.LightPowerGroupBox.Controls.Add(this.label3);
            resources.ApplyResources(this.LightPowerGroupBox, "LightPowerGroupBox");
            this.LightPowerGroupBox.Name = "LightPowerGroupBox";
            this.LightPowerGroupBox.TabStop = false;
            // 
            // AutoTextBox2
            // 
            resources.ApplyResources(this.AutoTextBox2, "AutoTextBox2");
            this.AutoTextBox2.Name = "AutoTextBox2";
            // 
            // LightPowerStepSizeUpDown
            // 
            this.LightPowerStepSizeUpDown.DecimalPlaces = 2;
            this.LightPowerStepSizeUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            resources.ApplyResources(this.LightPowerStepSizeUpDown, "LightPowerStepSizeUpDown");
            this.LightPowerStepSizeUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.LightPowerStepSizeUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.LightPowerStepSizeUpDown.Name = "LightPowerStepSizeUpDown";
            this.LightPowerStepSizeUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.LightPowerStepSizeUpDown.ValueChanged += new System.EventHandler(this.LightPowerStepSizeUpDown_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ManualRadioButton
            // 
            resources.ApplyResources(this.ManualRadioButton, "ManualRadioButton");
            this.ManualRadioButton.Name = "ManualRadioButton";
            this.ManualRadioButton.TabStop = true;
            this.ManualRadioButton.UseVisualStyleBackColor = true;
            this.ManualRadioButton.CheckedChanged += new System.EventHandler(this.ManualRadioButton_CheckedChanged);
            // 
            // AutoRadioButton
            // 
            resources.ApplyResources(this.AutoRadioButton, "AutoRadioButton");
            this.AutoRadioButton.Name = "AutoRadioButton";
            this.AutoRadioButton.TabStop = true;
            this.AutoRadioButton.UseVisualStyleBackColor = true;
            this.AutoRadioButton.CheckedChanged += new System.EventHandler(this.AutoRadioButton_CheckedChanged);
            // 
            // AutoTextBox
            // 
            resources.ApplyResources(this.AutoTextBox, "AutoTextBox");
            this.AutoTextBox.Name = "AutoTextBox";
            // 
            // LightPowerStepsNumericUpDown
            // 
            resources.ApplyResources(this.LightPowerStepsNumericUpDown, "LightPowerStepsNumericUpDown");
            this.LightPowerStepsNumericUpDown.Maximum = new decimal(new int[] {
            2539,
            0,
            0,
            0});
            this.LightPowerStepsNumericUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.LightPowerStepsNumericUpDown.Name = "LightPowerStepsNumericUpDown";
            this.LightPowerStepsNumericUpDown.Value = new decimal(new int[] {
            11,
            0,
            0,
            0});
            this.LightPowerStepsNumericUpDown.ValueChanged += new System.EventHandler(this.LightPowerStepsNumericUpDown_ValueChanged);
            // 
            // LightPowerMaxNumericUpDown
            // 
            this.LightPowerMaxNumericUpDown.DecimalPlaces = 2;
            resources.ApplyResources(this.LightPowerMaxNumericUpDown, "LightPowerMaxNumericUpDown");
            this.LightPowerMaxNumericUpDown.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.LightPowerMaxNumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.LightPowerMaxNumericUpDown.Name = "LightPowerMaxNumericUpDown";
            this.LightPowerMaxNumericUpDown.Value = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.LightPowerMaxNumericUpDown.ValueChanged += new System.EventHandler(this.LightPowerMaxNumericUpDown_ValueChanged);
            // 
            // LightPowerMinNumericUpDown
            // 
            this.LightPowerMinNumericUpDown.DecimalPlaces = 2;
            resources.ApplyResources(this.LightPowerMinNumericUpDown, "LightPowerMinNumericUpDown");
            this.LightPowerMinNumericUpDown.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.LightPowerMinNumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.LightPowerMinNumericUpDown.Name = "LightPowerMinNumericUpDown";
            this.LightPowerMinNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.LightPowerMinNumericUpDown.ValueChanged += new System.EventHandler(this.LightPowerMinNumericUpDown_ValueChanged);
            // 
            // LightPowerCheckBox
            // 
            resources.ApplyResources(this.LightPowerCheckBox, "LightPowerCheckBox");
            this.LightPowerCheckBox.Checked = true;
            this.LightPowerCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.LightPowerCheckBox.Name = "LightPowerCheckBox";
            this.LightPowerCheckBox.UseVisualStyleBackColor = true;
            this.LightPowerCheckBox.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupbox1
            // 
            resources.ApplyResources(this.groupbox1, "groupbox1");
            this.groupbox1.Name = "groupbox1";
            this.groupbox1.TabStop = false;
            // 
            // TuningLimits
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.cancelButton;
            this.Controls.Add(panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "TuningLimits";
            this.ShowInTaskbar = false;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TuningLimits_HelpRequested);
            panel1.ResumeLayout(false);
            this.filterGroupBox.ResumeLayout(false);
            this.filterGroupBox.PerformLayout();
            this.CharacterSizeGroupBox.ResumeLayout(false);
            this.CharacterSizeGroupBox.PerformLayout();
            this.LightModesGroupBox.ResumeLayout(false);
            this.LightPowerGroupBox.ResumeLayout(false);
            this.LightPowerGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LightPowerStepSizeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightPowerStepsNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightPowerMaxNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightPowerMinNumericUpDown)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.GroupBox groupbox1;
		private System.Windows.Forms.CheckBox LightModesCheckBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox LightMode1CheckBox;
		private System.Windows.Forms.CheckBox LightMode2CheckBox;
		private System.Windows.Forms.CheckBox LightMode3CheckBox;
		private System.Windows.Forms.CheckBox LightMode4CheckBox;
		private System.Windows.Forms.CheckBox LightMode5CheckBox;
		private System.Windows.Forms.CheckBox LightMode6CheckBox;
		private System.Windows.Forms.CheckBox LightMode7CheckBox;
		private System.Windows.Forms.CheckBox LightMode8CheckBox;
		private System.Windows.Forms.CheckBox LightMode9CheckBox;
		private System.Windows.Forms.CheckBox LightMode10CheckBox;
		private System.Windows.Forms.CheckBox LightMode11CheckBox;
		private System.Windows.Forms.CheckBox LightModeCustomCheckBox;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.GroupBox LightPowerGroupBox;
		private System.Windows.Forms.CheckBox LightPowerCheckBox;
		private System.Windows.Forms.GroupBox LightModesGroupBox;
		private System.Windows.Forms.GroupBox CharacterSizeGroupBox;
		private System.Windows.Forms.ComboBox PixelsDropDown;
		private System.Windows.Forms.CheckBox CharSizeCheckBox;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.GroupBox filterGroupBox;
		private System.Windows.Forms.TextBox CharSizeFromSensorTextBox;
		private System.Windows.Forms.NumericUpDown LightPowerMinNumericUpDown;
		private System.Windows.Forms.NumericUpDown LightPowerStepsNumericUpDown;
		private System.Windows.Forms.NumericUpDown LightPowerMaxNumericUpDown;
		private System.Windows.Forms.TextBox AutoTextBox;
		private System.Windows.Forms.CheckBox FilterTuneCheckBox;
		private System.Windows.Forms.RadioButton ManualRadioButton;
		private System.Windows.Forms.RadioButton AutoRadioButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.CheckBox LightModeAuxiliaryCheckBox;
		private System.Windows.Forms.CheckBox LightModeExternalCheckBox;
		private System.Windows.Forms.CheckBox HighPassCheckBox;
		private System.Windows.Forms.CheckBox ErodeCheckBox;
		private System.Windows.Forms.CheckBox BottomHatCheckBox;
		private System.Windows.Forms.CheckBox LowPassCheckBox;
		private System.Windows.Forms.CheckBox EqualizeCheckBox;
		private System.Windows.Forms.CheckBox OpenCheckBox;
		private System.Windows.Forms.CheckBox ClippingCheckBox;
		private System.Windows.Forms.CheckBox CloseCheckBox;
		private System.Windows.Forms.CheckBox TopHatCheckBox;
		private System.Windows.Forms.CheckBox DilateCheckBox;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ComboBox FilterDepthComboBox;
		private System.Windows.Forms.NumericUpDown LightPowerStepSizeUpDown;
		private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox AutoTextBox2;

    }
}
