/*
 * Provides a Windows Forms editor for a Cog2DSymbolPattern held as the edit subject. Designer code
 * builds the controls and registers each one with mPropertyProvider under a subject property path.
 * LocalizeGUI then replaces the placeholder texts and fills combo-box Tags with lookup tables.
 * RefreshControl decides which panels and buttons show or are enabled from the subject's operating
 * mode, symbology, train image and in-use state, and it runs again when the subject changes. Train
 * and Save act on the subject directly, while Grab Train Image and Load Pattern only raise events
 * for the host to handle.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.TwoDSymbol.Implementation.Resources;

namespace Cognex.VisionPro.TwoDSymbol
{
  /// <summary>
  /// Training and saving run on the UI thread, and the whole control is disabled while the subject
  /// is in use.
  /// </summary>
  public class Cog2DSymbolPatternEditV2 : CogEditControlBaseV2
  {
    #region Fields

    private System.ComponentModel.IContainer components;
    private GroupBox grpAdvancedOptions;
    private CheckBox chkPerspectiveEnabled;
    private CheckBox chkNonConformantModulesEnabled;
    private Label lblTopDecodedStringCodePage;
    private ComboBox cboDecodedStringCodePage;
    private GroupBox grpOperatingMode;
    private RadioButton radOperatingMode1;
    private RadioButton radOperatingMode;
    private Label lblTopSymbology;
    private ComboBox cboSymbology;
    private Button btnGrabTrainImage;
    private Button btnTrain;
    private GroupBox grpInitialTrainParams;
    private GroupBox grpPolarity;
    private CheckBox chkLearnPolarity;
    private RadioButton radPolarityLightOnDark;
    private RadioButton radPolarityDarkOnLight;
    private GroupBox groupBox2;
    private Panel pnlDMGridSize;
    private Label lblColumns;
    private Label lblRows;
    private CogNumericUpDown numColumns;
    private CogNumericUpDown numRows;
    private CheckBox chkLearnGridSize;
    private Panel pnlQRGridSize;
    private Label lblGridSize;
    private ComboBox cboQRGridSize;
    private GroupBox groupBox1;
    private Panel pnlQRModel;
    private Panel pnlECCLevel;
    private CheckBox chkLearnNominalGrid;
    private CheckBox chkMirrored;
    private CheckBox chkAIMCompliant;
    private Label lblRightTrainTimeout;
    private Button btnLoadPattern;
    private Button btnSavePattern;
    private CheckBox chkTrainTimeoutEnable;
    private CheckBox chkLearnQRCodeModel;
    private CheckBox chkLearnECCLevel;
    private Label lblECCLevel;
    private ComboBox cboECCLevel;
    private Label lblQRCodeModelType;
    private ComboBox cboQRCodeModel;
    private CogNumericUpDown numTrainTimeout;
    /// <summary>
    /// Defaults to false, so the Grab Train Image button stays disabled until the host sets
    /// GrabTrainImageButtonEnabled, even when a subject is present.
    /// </summary>
    private bool mGrabTrainImageButtonEnabled;

    #endregion

    #region Constructor/Destructor

    public Cog2DSymbolPatternEditV2()
      : this(false, false)
    {
    }

    /// <summary>
    /// The base receives false for subject-in-use; the real value is applied last, after the
    /// controls exist and RefreshControl has run, so SubjectInUseChanged acts on built controls.
    /// </summary>
    public Cog2DSymbolPatternEditV2(bool subjectInUse, bool enableDelegateQueuing)
      : base(false, enableDelegateQueuing)
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();
      // Must follow InitializeComponent because it writes to controls the designer code creates;
      // RefreshControl depends on the same order.
      LocalizeGUI();
      RefreshControl();
      SubjectInUse = subjectInUse;
    }

    protected override void Dispose(bool disposing)
    {
      // Only managed components are released when called from Dispose(); the base call still runs
      // in both cases.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Radio buttons sharing a property path, such as the two operating-mode or polarity buttons,
    /// are told apart by SetValue; the button without a value is the other choice. The Learn check
    /// boxes share the TrainFlags path and each gets a bit mask: 8 polarity, 2 grid size, 4 nominal
    /// grid, and 1 for both QR model and ECC level. RefreshControl never shows the QR and ECC
    /// panels at once. DataMatrix rows range from 8 to 144 and columns from 9 to 144, each starting
    /// at its minimum. The train timeout has a floor of 0.
    /// </summary>
    private void InitializeComponent()
    {
      grpAdvancedOptions = new GroupBox();
      chkPerspectiveEnabled = new CheckBox();
      chkNonConformantModulesEnabled = new CheckBox();
      lblTopDecodedStringCodePage = new Label();
      cboDecodedStringCodePage = new ComboBox();
      grpOperatingMode = new GroupBox();
      radOperatingMode1 = new RadioButton();
      radOperatingMode = new RadioButton();
      lblTopSymbology = new Label();
      cboSymbology = new ComboBox();
      btnGrabTrainImage = new Button();
      btnTrain = new Button();
      grpInitialTrainParams = new GroupBox();
      grpPolarity = new GroupBox();
      chkLearnPolarity = new CheckBox();
      radPolarityLightOnDark = new RadioButton();
      radPolarityDarkOnLight = new RadioButton();
      groupBox2 = new GroupBox();
      chkLearnGridSize = new CheckBox();
      pnlQRGridSize = new Panel();
      lblGridSize = new Label();
      cboQRGridSize = new ComboBox();
      pnlDMGridSize = new Panel();
      lblColumns = new Label();
      lblRows = new Label();
      numColumns = new CogNumericUpDown();
      numRows = new CogNumericUpDown();
      groupBox1 = new GroupBox();
      pnlQRModel = new Panel();
      lblQRCodeModelType = new Label();
      cboQRCodeModel = new ComboBox();
      chkLearnQRCodeModel = new CheckBox();
      pnlECCLevel = new Panel();
      lblECCLevel = new Label();
      cboECCLevel = new ComboBox();
      chkLearnECCLevel = new CheckBox();
      chkLearnNominalGrid = new CheckBox();
      chkMirrored = new CheckBox();
      chkAIMCompliant = new CheckBox();
      lblRightTrainTimeout = new Label();
      btnLoadPattern = new Button();
      btnSavePattern = new Button();
      chkTrainTimeoutEnable = new CheckBox();
      numTrainTimeout = new CogNumericUpDown();
      grpAdvancedOptions.SuspendLayout();
      grpOperatingMode.SuspendLayout();
      grpInitialTrainParams.SuspendLayout();
      grpPolarity.SuspendLayout();
      groupBox2.SuspendLayout();
      pnlQRGridSize.SuspendLayout();
      pnlDMGridSize.SuspendLayout();
      groupBox1.SuspendLayout();
      pnlQRModel.SuspendLayout();
      pnlECCLevel.SuspendLayout();
      SuspendLayout();
      // 
      // grpAdvancedOptions
      // 
      grpAdvancedOptions.Controls.Add(chkPerspectiveEnabled);
      grpAdvancedOptions.Controls.Add(chkNonConformantModulesEnabled);
      grpAdvancedOptions.Location = new System.Drawing.Point(4, 150);
      grpAdvancedOptions.Name = "grpAdvancedOptions";
      grpAdvancedOptions.Size = new System.Drawing.Size(465, 41);
      grpAdvancedOptions.TabIndex = 10;
      grpAdvancedOptions.TabStop = false;
      grpAdvancedOptions.Text = "~Advanced Train Options";
      // 
      // chkPerspectiveEnabled
      // 
      chkPerspectiveEnabled.AutoSize = true;
      chkPerspectiveEnabled.Location = new System.Drawing.Point(8, 16);
      chkPerspectiveEnabled.Name = "chkPerspectiveEnabled";
      mPropertyProvider.SetPath(chkPerspectiveEnabled, "PerspectiveEnabled");
      chkPerspectiveEnabled.Size = new System.Drawing.Size(131, 17);
      chkPerspectiveEnabled.TabIndex = 0;
      chkPerspectiveEnabled.Text = "~Perspective Enabled";
      chkPerspectiveEnabled.UseVisualStyleBackColor = true;
      // 
      // chkNonConformantModulesEnabled
      // 
      chkNonConformantModulesEnabled.AutoSize = true;
      chkNonConformantModulesEnabled.Location = new System.Drawing.Point(239, 16);
      chkNonConformantModulesEnabled.Name = "chkNonConformantModulesEnabled";
      mPropertyProvider.SetPath(chkNonConformantModulesEnabled, "NonConformantModulesEnabled");
      chkNonConformantModulesEnabled.Size = new System.Drawing.Size(195, 17);
      chkNonConformantModulesEnabled.TabIndex = 0;
      chkNonConformantModulesEnabled.Text = "~Non-Conformant Modules Enabled";
      chkNonConformantModulesEnabled.UseVisualStyleBackColor = true;
      // 
      // lblTopDecodedStringCodePage
      // 
      lblTopDecodedStringCodePage.AutoSize = true;
      lblTopDecodedStringCodePage.Location = new System.Drawing.Point(260, 45);
      lblTopDecodedStringCodePage.Name = "lblTopDecodedStringCodePage";
      lblTopDecodedStringCodePage.Size = new System.Drawing.Size(147, 13);
      lblTopDecodedStringCodePage.TabIndex = 12;
      lblTopDecodedStringCodePage.Text = "~Decoded String Code Page:";
      // 
      // cboDecodedStringCodePage
      // 
      cboDecodedStringCodePage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      cboDecodedStringCodePage.DropDownStyle = ComboBoxStyle.DropDownList;
      cboDecodedStringCodePage.FormattingEnabled = true;
      cboDecodedStringCodePage.Location = new System.Drawing.Point(260, 62);
      cboDecodedStringCodePage.Name = "cboDecodedStringCodePage";
      mPropertyProvider.SetPath(cboDecodedStringCodePage, "DecodedStringCodePage");
      cboDecodedStringCodePage.Size = new System.Drawing.Size(217, 21);
      cboDecodedStringCodePage.TabIndex = 11;
      // 
      // grpOperatingMode
      // 
      grpOperatingMode.Controls.Add(radOperatingMode1);
      grpOperatingMode.Controls.Add(radOperatingMode);
      grpOperatingMode.Location = new System.Drawing.Point(4, 6);
      grpOperatingMode.Name = "grpOperatingMode";
      grpOperatingMode.Size = new System.Drawing.Size(249, 65);
      grpOperatingMode.TabIndex = 15;
      grpOperatingMode.TabStop = false;
      grpOperatingMode.Text = "~Operating Mode";
      // 
      // radOperatingMode1
      // 
      radOperatingMode1.AutoSize = true;
      radOperatingMode1.Location = new System.Drawing.Point(8, 40);
      radOperatingMode1.Name = "radOperatingMode1";
      mPropertyProvider.SetPath(radOperatingMode1, "OperatingMode");
      radOperatingMode1.Size = new System.Drawing.Size(153, 17);
      radOperatingMode1.TabIndex = 0;
      radOperatingMode1.Text = "~Highly Degraded Symbols";
      radOperatingMode1.UseVisualStyleBackColor = true;
      mPropertyProvider.SetValue(radOperatingMode1, 1);
      // 
      // radOperatingMode
      // 
      radOperatingMode.AutoSize = true;
      radOperatingMode.Location = new System.Drawing.Point(8, 16);
      radOperatingMode.Name = "radOperatingMode";
      mPropertyProvider.SetPath(radOperatingMode, "OperatingMode");
      radOperatingMode.Size = new System.Drawing.Size(108, 17);
      radOperatingMode.TabIndex = 0;
      radOperatingMode.Text = "~Typical Symbols";
      radOperatingMode.UseVisualStyleBackColor = true;
      // 
      // lblTopSymbology
      // 
      lblTopSymbology.AutoSize = true;
      lblTopSymbology.Location = new System.Drawing.Point(260, 3);
      lblTopSymbology.Name = "lblTopSymbology";
      lblTopSymbology.Size = new System.Drawing.Size(68, 13);
      lblTopSymbology.TabIndex = 14;
      lblTopSymbology.Text = "~Symbology:";
      // 
      // cboSymbology
      // 
      cboSymbology.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      cboSymbology.DropDownStyle = ComboBoxStyle.DropDownList;
      cboSymbology.FormattingEnabled = true;
      cboSymbology.Location = new System.Drawing.Point(260, 20);
      cboSymbology.Name = "cboSymbology";
      mPropertyProvider.SetPath(cboSymbology, "Symbology");
      cboSymbology.Size = new System.Drawing.Size(217, 21);
      cboSymbology.TabIndex = 13;
      // 
      // btnGrabTrainImage
      // 
      btnGrabTrainImage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      btnGrabTrainImage.FlatStyle = FlatStyle.System;
      btnGrabTrainImage.Location = new System.Drawing.Point(295, 86);
      btnGrabTrainImage.Margin = new Padding(2);
      btnGrabTrainImage.Name = "btnGrabTrainImage";
      btnGrabTrainImage.Size = new System.Drawing.Size(176, 25);
      btnGrabTrainImage.TabIndex = 9;
      btnGrabTrainImage.Text = "~Grab Train Image";
      btnGrabTrainImage.UseCompatibleTextRendering = true;
      btnGrabTrainImage.UseVisualStyleBackColor = false;
      btnGrabTrainImage.Click += new System.EventHandler(btnGrabTrainImage_Click);
      // 
      // btnTrain
      // 
      btnTrain.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      btnTrain.FlatStyle = FlatStyle.System;
      btnTrain.Location = new System.Drawing.Point(295, 116);
      btnTrain.Margin = new Padding(2);
      btnTrain.Name = "btnTrain";
      btnTrain.Size = new System.Drawing.Size(175, 25);
      btnTrain.TabIndex = 5;
      btnTrain.Text = "~Train";
      btnTrain.UseCompatibleTextRendering = true;
      btnTrain.UseVisualStyleBackColor = false;
      btnTrain.Click += new System.EventHandler(btnTrain_Click);
      // 
      // grpInitialTrainParams
      // 
      grpInitialTrainParams.Controls.Add(grpPolarity);
      grpInitialTrainParams.Controls.Add(groupBox2);
      grpInitialTrainParams.Controls.Add(groupBox1);
      grpInitialTrainParams.Controls.Add(chkLearnNominalGrid);
      grpInitialTrainParams.Controls.Add(chkMirrored);
      grpInitialTrainParams.Controls.Add(chkAIMCompliant);
      grpInitialTrainParams.Location = new System.Drawing.Point(4, 198);
      grpInitialTrainParams.Name = "grpInitialTrainParams";
      grpInitialTrainParams.Size = new System.Drawing.Size(465, 193);
      grpInitialTrainParams.TabIndex = 16;
      grpInitialTrainParams.TabStop = false;
      grpInitialTrainParams.Text = "~Train Parameters";
      // 
      // grpPolarity
      // 
      grpPolarity.Controls.Add(chkLearnPolarity);
      grpPolarity.Controls.Add(radPolarityLightOnDark);
      grpPolarity.Controls.Add(radPolarityDarkOnLight);
      grpPolarity.Location = new System.Drawing.Point(223, 19);
      grpPolarity.Name = "grpPolarity";
      grpPolarity.Size = new System.Drawing.Size(236, 83);
      grpPolarity.TabIndex = 2;
      grpPolarity.TabStop = false;
      grpPolarity.Text = "~Polarity";
      // 
      // chkLearnPolarity
      // 
      chkLearnPolarity.AutoSize = true;
      chkLearnPolarity.Location = new System.Drawing.Point(16, 59);
      mPropertyProvider.SetMask(chkLearnPolarity, 8);
      mPropertyProvider.SetMaskEnabled(chkLearnPolarity, true);
      chkLearnPolarity.Name = "chkLearnPolarity";
      mPropertyProvider.SetPath(chkLearnPolarity, "TrainFlags");
      chkLearnPolarity.Size = new System.Drawing.Size(97, 17);
      chkLearnPolarity.TabIndex = 3;
      chkLearnPolarity.Text = "~Learn Polarity";
      chkLearnPolarity.UseVisualStyleBackColor = true;
      // 
      // radPolarityLightOnDark
      // 
      radPolarityLightOnDark.AutoSize = true;
      radPolarityLightOnDark.Location = new System.Drawing.Point(16, 33);
      radPolarityLightOnDark.Name = "radPolarityLightOnDark";
      mPropertyProvider.SetPath(radPolarityLightOnDark, "Polarity");
      radPolarityLightOnDark.Size = new System.Drawing.Size(98, 17);
      radPolarityLightOnDark.TabIndex = 1;
      radPolarityLightOnDark.TabStop = true;
      radPolarityLightOnDark.Text = "~Light On Dark";
      radPolarityLightOnDark.UseVisualStyleBackColor = true;
      mPropertyProvider.SetValue(radPolarityLightOnDark, 1);
      // 
      // radPolarityDarkOnLight
      // 
      radPolarityDarkOnLight.AutoSize = true;
      radPolarityDarkOnLight.Location = new System.Drawing.Point(16, 16);
      radPolarityDarkOnLight.Name = "radPolarityDarkOnLight";
      mPropertyProvider.SetPath(radPolarityDarkOnLight, "Polarity");
      radPolarityDarkOnLight.Size = new System.Drawing.Size(98, 17);
      radPolarityDarkOnLight.TabIndex = 0;
      radPolarityDarkOnLight.TabStop = true;
      radPolarityDarkOnLight.Text = "~Dark On Light";
      radPolarityDarkOnLight.UseVisualStyleBackColor = true;
      // 
      // groupBox2
      // 
      groupBox2.Controls.Add(chkLearnGridSize);
      groupBox2.Controls.Add(pnlQRGridSize);
      groupBox2.Controls.Add(pnlDMGridSize);
      groupBox2.Location = new System.Drawing.Point(6, 108);
      groupBox2.Name = "groupBox2";
      groupBox2.Size = new System.Drawing.Size(211, 79);
      groupBox2.TabIndex = 2;
      groupBox2.TabStop = false;
      // 
      // chkLearnGridSize
      // 
      chkLearnGridSize.AutoSize = true;
      chkLearnGridSize.Location = new System.Drawing.Point(16, 60);
      mPropertyProvider.SetMask(chkLearnGridSize, 2);
      mPropertyProvider.SetMaskEnabled(chkLearnGridSize, true);
      chkLearnGridSize.Name = "chkLearnGridSize";
      mPropertyProvider.SetPath(chkLearnGridSize, "TrainFlags");
      chkLearnGridSize.Size = new System.Drawing.Size(105, 17);
      chkLearnGridSize.TabIndex = 3;
      chkLearnGridSize.Text = "~Learn Grid Size";
      chkLearnGridSize.UseVisualStyleBackColor = true;
      // 
      // pnlQRGridSize
      // 
      pnlQRGridSize.Controls.Add(lblGridSize);
      pnlQRGridSize.Controls.Add(cboQRGridSize);
      pnlQRGridSize.Location = new System.Drawing.Point(8, 8);
      pnlQRGridSize.Name = "pnlQRGridSize";
      pnlQRGridSize.Size = new System.Drawing.Size(191, 50);
      pnlQRGridSize.TabIndex = 2;
      // 
      // lblGridSize
      // 
      lblGridSize.AutoSize = true;
      lblGridSize.Location = new System.Drawing.Point(8, 5);
      lblGridSize.Name = "lblGridSize";
      lblGridSize.Size = new System.Drawing.Size(59, 13);
      lblGridSize.TabIndex = 1;
      lblGridSize.Text = "~Grid Size:";
      // 
      // cboQRGridSize
      // 
      cboQRGridSize.FormattingEnabled = true;
      cboQRGridSize.Location = new System.Drawing.Point(8, 18);
      cboQRGridSize.Name = "cboQRGridSize";
      mPropertyProvider.SetPath(cboQRGridSize, "QRCodeGridSize");
      cboQRGridSize.Size = new System.Drawing.Size(171, 21);
      cboQRGridSize.TabIndex = 0;
      // 
      // pnlDMGridSize
      // 
      pnlDMGridSize.Controls.Add(lblColumns);
      pnlDMGridSize.Controls.Add(lblRows);
      pnlDMGridSize.Controls.Add(numColumns);
      pnlDMGridSize.Controls.Add(numRows);
      pnlDMGridSize.Location = new System.Drawing.Point(8, 8);
      pnlDMGridSize.Name = "pnlDMGridSize";
      pnlDMGridSize.Size = new System.Drawing.Size(191, 50);
      pnlDMGridSize.TabIndex = 3;
      // 
      // lblColumns
      // 
      lblColumns.AutoSize = true;
      lblColumns.Location = new System.Drawing.Point(6, 31);
      lblColumns.Name = "lblColumns";
      lblColumns.Size = new System.Drawing.Size(50, 13);
      lblColumns.TabIndex = 3;
      lblColumns.Text = "Columns:";
      // 
      // lblRows
      // 
      lblRows.AutoSize = true;
      lblRows.Location = new System.Drawing.Point(7, 7);
      lblRows.Name = "lblRows";
      lblRows.Size = new System.Drawing.Size(37, 13);
      lblRows.TabIndex = 2;
      lblRows.Text = "Rows:";
      // 
      // numColumns
      // 
      numColumns.Location = new System.Drawing.Point(119, 25);
      numColumns.Maximum = 144D;
      numColumns.Minimum = 9D;
      numColumns.Name = "numColumns";
      mPropertyProvider.SetPath(numColumns, "DataMatrixColumns");
      numColumns.Size = new System.Drawing.Size(50, 20);
      numColumns.TabIndex = 1;
      numColumns.Value = 9D;
      // 
      // numRows
      // 
      numRows.Location = new System.Drawing.Point(119, 3);
      numRows.Maximum = 144D;
      numRows.Minimum = 8D;
      numRows.Name = "numRows";
      mPropertyProvider.SetPath(numRows, "DataMatrixRows");
      numRows.Size = new System.Drawing.Size(50, 20);
      numRows.TabIndex = 0;
      numRows.Value = 8D;
      // 
      // groupBox1
      // 
      groupBox1.Controls.Add(pnlQRModel);
      groupBox1.Controls.Add(pnlECCLevel);
      groupBox1.Location = new System.Drawing.Point(8, 19);
      groupBox1.Name = "groupBox1";
      groupBox1.Size = new System.Drawing.Size(209, 83);
      groupBox1.TabIndex = 1;
      groupBox1.TabStop = false;
      // 
      // pnlQRModel
      // 
      pnlQRModel.Controls.Add(lblQRCodeModelType);
      pnlQRModel.Controls.Add(cboQRCodeModel);
      pnlQRModel.Controls.Add(chkLearnQRCodeModel);
      pnlQRModel.Location = new System.Drawing.Point(8, 8);
      pnlQRModel.Name = "pnlQRModel";
      pnlQRModel.Size = new System.Drawing.Size(191, 66);
      pnlQRModel.TabIndex = 1;
      // 
      // lblQRCodeModelType
      // 
      lblQRCodeModelType.AutoSize = true;
      lblQRCodeModelType.Location = new System.Drawing.Point(6, 2);
      lblQRCodeModelType.Name = "lblQRCodeModelType";
      lblQRCodeModelType.Size = new System.Drawing.Size(120, 13);
      lblQRCodeModelType.TabIndex = 5;
      lblQRCodeModelType.Text = "~QR Code Model Type:";
      // 
      // cboQRCodeModel
      // 
      cboQRCodeModel.FormattingEnabled = true;
      cboQRCodeModel.Location = new System.Drawing.Point(8, 15);
      cboQRCodeModel.Name = "cboQRCodeModel";
      mPropertyProvider.SetPath(cboQRCodeModel, "QRCodeModel");
      cboQRCodeModel.Size = new System.Drawing.Size(169, 21);
      cboQRCodeModel.TabIndex = 2;
      // 
      // chkLearnQRCodeModel
      // 
      chkLearnQRCodeModel.AutoSize = true;
      chkLearnQRCodeModel.Location = new System.Drawing.Point(9, 42);
      mPropertyProvider.SetMask(chkLearnQRCodeModel, 1);
      mPropertyProvider.SetMaskEnabled(chkLearnQRCodeModel, true);
      chkLearnQRCodeModel.Name = "chkLearnQRCodeModel";
      mPropertyProvider.SetPath(chkLearnQRCodeModel, "TrainFlags");
      chkLearnQRCodeModel.Size = new System.Drawing.Size(139, 17);
      chkLearnQRCodeModel.TabIndex = 1;
      chkLearnQRCodeModel.Text = "~Learn QR Code Model";
      chkLearnQRCodeModel.UseVisualStyleBackColor = true;
      // 
      // pnlECCLevel
      // 
      pnlECCLevel.Controls.Add(lblECCLevel);
      pnlECCLevel.Controls.Add(cboECCLevel);
      pnlECCLevel.Controls.Add(chkLearnECCLevel);
      pnlECCLevel.Location = new System.Drawing.Point(8, 8);
      pnlECCLevel.Name = "pnlECCLevel";
      pnlECCLevel.Size = new System.Drawing.Size(191, 66);
      pnlECCLevel.TabIndex = 0;
      // 
      // lblECCLevel
      // 
      lblECCLevel.AutoSize = true;
      lblECCLevel.Location = new System.Drawing.Point(3, 2);
      lblECCLevel.Name = "lblECCLevel";
      lblECCLevel.Size = new System.Drawing.Size(67, 13);
      lblECCLevel.TabIndex = 4;
      lblECCLevel.Text = "~ECC Level:";
      // 
      // cboECCLevel
      // 
      cboECCLevel.FormattingEnabled = true;
      cboECCLevel.Location = new System.Drawing.Point(6, 18);
      cboECCLevel.Name = "cboECCLevel";
      mPropertyProvider.SetPath(cboECCLevel, "DataMatrixECCLevel");
      cboECCLevel.Size = new System.Drawing.Size(171, 21);
      cboECCLevel.TabIndex = 3;
      // 
      // chkLearnECCLevel
      // 
      chkLearnECCLevel.AutoSize = true;
      chkLearnECCLevel.Location = new System.Drawing.Point(6, 46);
      mPropertyProvider.SetMask(chkLearnECCLevel, 1);
      mPropertyProvider.SetMaskEnabled(chkLearnECCLevel, true);
      chkLearnECCLevel.Name = "chkLearnECCLevel";
      mPropertyProvider.SetPath(chkLearnECCLevel, "TrainFlags");
      chkLearnECCLevel.Size = new System.Drawing.Size(113, 17);
      chkLearnECCLevel.TabIndex = 0;
      chkLearnECCLevel.Text = "~Learn ECC Level";
      chkLearnECCLevel.UseVisualStyleBackColor = true;
      // 
      // chkLearnNominalGrid
      // 
      chkLearnNominalGrid.AutoSize = true;
      chkLearnNominalGrid.Location = new System.Drawing.Point(239, 120);
      mPropertyProvider.SetMask(chkLearnNominalGrid, 4);
      mPropertyProvider.SetMaskEnabled(chkLearnNominalGrid, true);
      chkLearnNominalGrid.Name = "chkLearnNominalGrid";
      mPropertyProvider.SetPath(chkLearnNominalGrid, "TrainFlags");
      chkLearnNominalGrid.Size = new System.Drawing.Size(123, 17);
      chkLearnNominalGrid.TabIndex = 0;
      chkLearnNominalGrid.Text = "~Learn Nominal Grid";
      chkLearnNominalGrid.UseVisualStyleBackColor = true;
      // 
      // chkMirrored
      // 
      chkMirrored.AutoSize = true;
      chkMirrored.Location = new System.Drawing.Point(239, 136);
      chkMirrored.Name = "chkMirrored";
      mPropertyProvider.SetPath(chkMirrored, "MirrorImageEnabled");
      chkMirrored.Size = new System.Drawing.Size(71, 17);
      chkMirrored.TabIndex = 0;
      chkMirrored.Text = "~Mirrored";
      chkMirrored.UseVisualStyleBackColor = true;
      // 
      // chkAIMCompliant
      // 
      chkAIMCompliant.AutoSize = true;
      chkAIMCompliant.Location = new System.Drawing.Point(239, 152);
      chkAIMCompliant.Name = "chkAIMCompliant";
      mPropertyProvider.SetPath(chkAIMCompliant, "DataMatrixAIMComplianceEnabled");
      chkAIMCompliant.Size = new System.Drawing.Size(101, 17);
      chkAIMCompliant.TabIndex = 0;
      chkAIMCompliant.Text = "~AIM Compliant";
      chkAIMCompliant.UseVisualStyleBackColor = true;
      // 
      // lblRightTrainTimeout
      // 
      lblRightTrainTimeout.AutoSize = true;
      lblRightTrainTimeout.Location = new System.Drawing.Point(249, 118);
      lblRightTrainTimeout.Name = "lblRightTrainTimeout";
      lblRightTrainTimeout.Size = new System.Drawing.Size(27, 13);
      lblRightTrainTimeout.TabIndex = 4;
      lblRightTrainTimeout.Text = "~ms";
      // 
      // btnLoadPattern
      // 
      btnLoadPattern.FlatStyle = FlatStyle.System;
      btnLoadPattern.Location = new System.Drawing.Point(4, 86);
      btnLoadPattern.Margin = new Padding(2);
      btnLoadPattern.Name = "btnLoadPattern";
      btnLoadPattern.Size = new System.Drawing.Size(135, 25);
      btnLoadPattern.TabIndex = 8;
      btnLoadPattern.Text = "~Load Pattern";
      btnLoadPattern.UseCompatibleTextRendering = true;
      btnLoadPattern.UseVisualStyleBackColor = false;
      btnLoadPattern.Click += new System.EventHandler(btnLoadPattern_Click);
      // 
      // btnSavePattern
      // 
      btnSavePattern.FlatStyle = FlatStyle.System;
      btnSavePattern.Location = new System.Drawing.Point(148, 86);
      btnSavePattern.Margin = new Padding(2);
      btnSavePattern.Name = "btnSavePattern";
      btnSavePattern.Size = new System.Drawing.Size(135, 25);
      btnSavePattern.TabIndex = 7;
      btnSavePattern.Text = "~Save Pattern";
      btnSavePattern.UseCompatibleTextRendering = true;
      btnSavePattern.UseVisualStyleBackColor = false;
      btnSavePattern.Click += new System.EventHandler(btnSavePattern_Click);
      // 
      // chkTrainTimeoutEnable
      // 
      chkTrainTimeoutEnable.AutoSize = true;
      chkTrainTimeoutEnable.Location = new System.Drawing.Point(12, 118);
      chkTrainTimeoutEnable.Name = "chkTrainTimeoutEnable";
      mPropertyProvider.SetPath(chkTrainTimeoutEnable, "TrainTimeoutEnabled");
      chkTrainTimeoutEnable.Size = new System.Drawing.Size(101, 17);
      chkTrainTimeoutEnable.TabIndex = 6;
      chkTrainTimeoutEnable.Text = "~Train Timeout:";
      chkTrainTimeoutEnable.UseVisualStyleBackColor = true;
      // 
      // numTrainTimeout
      // 
      numTrainTimeout.Location = new System.Drawing.Point(148, 116);
      numTrainTimeout.Minimum = 0D;
      numTrainTimeout.Name = "numTrainTimeout";
      mPropertyProvider.SetPath(numTrainTimeout, "TrainTimeout");
      numTrainTimeout.Size = new System.Drawing.Size(95, 20);
      numTrainTimeout.TabIndex = 17;
      // 
      // Cog2DSymbolPatternEditV2
      // 
      Controls.Add(numTrainTimeout);
      Controls.Add(grpAdvancedOptions);
      Controls.Add(lblTopDecodedStringCodePage);
      Controls.Add(cboDecodedStringCodePage);
      Controls.Add(grpOperatingMode);
      Controls.Add(lblTopSymbology);
      Controls.Add(cboSymbology);
      Controls.Add(btnGrabTrainImage);
      Controls.Add(btnTrain);
      Controls.Add(grpInitialTrainParams);
      Controls.Add(lblRightTrainTimeout);
      Controls.Add(btnLoadPattern);
      Controls.Add(btnSavePattern);
      Controls.Add(chkTrainTimeoutEnable);
      Name = "Cog2DSymbolPatternEditV2";
      Size = new System.Drawing.Size(481, 394);
      grpAdvancedOptions.ResumeLayout(false);
      grpAdvancedOptions.PerformLayout();
      grpOperatingMode.ResumeLayout(false);
      grpOperatingMode.PerformLayout();
      grpInitialTrainParams.ResumeLayout(false);
      grpInitialTrainParams.PerformLayout();
      grpPolarity.ResumeLayout(false);
      grpPolarity.PerformLayout();
      groupBox2.ResumeLayout(false);
      groupBox2.PerformLayout();
      pnlQRGridSize.ResumeLayout(false);
      pnlQRGridSize.PerformLayout();
      pnlDMGridSize.ResumeLayout(false);
      pnlDMGridSize.PerformLayout();
      groupBox1.ResumeLayout(false);
      pnlQRModel.ResumeLayout(false);
      pnlQRModel.PerformLayout();
      pnlECCLevel.ResumeLayout(false);
      pnlECCLevel.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    #region Localization
    /// <summary>
    /// Looks up localized text by key in the Cog2DSymbolResourceKeys resources through
    /// CogLocalizer.
    /// </summary>
    private String GString(string key)
    {
      return CogLocalizer.GetString(typeof(Cog2DSymbolResourceKeys), key);
    }

    /// <summary>
    /// Every text set in the designer code is a placeholder starting with "~", and most are
    /// overwritten here. Some controls reuse a key: the timeout label and the numeric box share
    /// one, and several combos share a tooltip with their label.
    /// </summary>
    private void LocalizeGUI()
    {
      chkTrainTimeoutEnable.Text = GString("Rk2087");
      mToolTips.SetToolTip(chkTrainTimeoutEnable, GString("Rk2088"));

      lblRightTrainTimeout.Text = GString("RkPDF417Edit1026");

      btnSavePattern.Text = GString("Rk2138");
      mToolTips.SetToolTip(btnSavePattern, GString("Rk2139"));

      btnLoadPattern.Text = GString("Rk2140");
      mToolTips.SetToolTip(btnLoadPattern, GString("Rk2141"));

      numTrainTimeout.Text = GString("RkPDF417Edit1026");
      mToolTips.SetToolTip(numTrainTimeout, GString("Rk2143"));

      grpInitialTrainParams.Text = GString("Rk2152");
      mToolTips.SetToolTip(grpInitialTrainParams, GString("Rk2153"));

      chkAIMCompliant.Text = GString("Rk2154");
      mToolTips.SetToolTip(chkAIMCompliant, GString("Rk2155"));

      lblTopDecodedStringCodePage.Text = GString("Rk2198");
      mToolTips.SetToolTip(lblTopDecodedStringCodePage, GString("Rk2199"));

      grpPolarity.Text = GString("Rk2156");
      radPolarityDarkOnLight.Text = GString("Rk1112");
      mToolTips.SetToolTip(radPolarityDarkOnLight, GString("Rk1112"));

      radPolarityLightOnDark.Text = GString("Rk1111");
      mToolTips.SetToolTip(radPolarityLightOnDark, GString("Rk1111"));

      chkLearnPolarity.Text = GString("Rk2162");
      mToolTips.SetToolTip(chkLearnPolarity, GString("Rk2163"));


      lblECCLevel.Text = GString("Rk1049");
      mToolTips.SetToolTip(cboECCLevel, GString("Rk2166"));
      mToolTips.SetToolTip(lblECCLevel, GString("Rk2166"));

      chkLearnECCLevel.Text = GString("Rk2167");
      mToolTips.SetToolTip(chkLearnECCLevel, GString("Rk2168"));


      lblQRCodeModelType.Text = GString("Rk2169");
      mToolTips.SetToolTip(cboQRCodeModel, GString("Rk2170"));
      mToolTips.SetToolTip(lblQRCodeModelType, GString("Rk2170"));

      chkLearnQRCodeModel.Text = GString("Rk2171");
      mToolTips.SetToolTip(chkLearnQRCodeModel, GString("Rk2172"));


      lblRows.Text = GString("Rk1047");
      mToolTips.SetToolTip(lblRows, GString("Rk2175"));
      mToolTips.SetToolTip(numRows, GString("Rk2175"));

      lblColumns.Text = GString("Rk1048");
      mToolTips.SetToolTip(lblColumns, GString("Rk2177"));
      mToolTips.SetToolTip(numColumns, GString("Rk2177"));

      chkLearnGridSize.Text = GString("Rk2178");
      mToolTips.SetToolTip(chkLearnGridSize, GString("Rk2179"));


      lblGridSize.Text = GString("Rk1044");
      mToolTips.SetToolTip(cboQRGridSize, GString("Rk2181"));
      mToolTips.SetToolTip(lblGridSize, GString("Rk2181"));


      chkMirrored.Text = GString("Rk2182");
      mToolTips.SetToolTip(chkMirrored, GString("Rk2183"));

      chkLearnNominalGrid.Text = GString("Rk2184");
      mToolTips.SetToolTip(chkLearnNominalGrid, GString("Rk2185"));

      btnTrain.Text = GString("Rk2186");
      mToolTips.SetToolTip(btnTrain, GString("Rk2187"));

      btnGrabTrainImage.Text = GString("Rk2188");
      mToolTips.SetToolTip(btnGrabTrainImage, GString("Rk2189"));

      lblTopSymbology.Text = GString("Rk1057");
      mToolTips.SetToolTip(cboSymbology, GString("Rk2191"));
      mToolTips.SetToolTip(lblTopSymbology, GString("Rk2191"));

      grpOperatingMode.Text = GString("Rk2192");
      mToolTips.SetToolTip(grpOperatingMode, GString("Rk2193"));

      radOperatingMode.Text = GString("Rk2194");
      mToolTips.SetToolTip(radOperatingMode, GString("Rk2195"));

      radOperatingMode1.Text = GString("Rk2196");
      mToolTips.SetToolTip(radOperatingMode1, GString("Rk2197"));

      cboDecodedStringCodePage.Text = GString("Rk2198");
      mToolTips.SetToolTip(cboDecodedStringCodePage, GString("Rk2199"));

      grpAdvancedOptions.Text = GString("Rk2246");
      mToolTips.SetToolTip(grpAdvancedOptions, GString("Rk2247"));

      chkNonConformantModulesEnabled.Text = GString("Rk2248");
      chkPerspectiveEnabled.Text = GString("Rk2250");

      mToolTips.SetToolTip(chkNonConformantModulesEnabled, GString("Rk2249"));
      mToolTips.SetToolTip(chkPerspectiveEnabled, GString("Rk2251"));
      // Each combo-box Tag receives a Hashtable that maps an enum constant to its display text,
      // one table per enumerated property.
      var symDict = new Hashtable
      {
        { Cog2DSymbolSymbologyConstants.DataMatrix, GString("Rk1046") },
        { Cog2DSymbolSymbologyConstants.QRCode, GString("Rk1043") },
      };
      cboSymbology.Tag = symDict;

      var eccLevelDictionary = new Hashtable
      {
        { Cog2DSymbolDataMatrixECCLevelConstants.Ecc0, GString("Rk2229") },
        { Cog2DSymbolDataMatrixECCLevelConstants.Ecc050, GString("Rk2230") },
        { Cog2DSymbolDataMatrixECCLevelConstants.Ecc080, GString("Rk2231") },
        { Cog2DSymbolDataMatrixECCLevelConstants.Ecc100, GString("Rk2232") },
        { Cog2DSymbolDataMatrixECCLevelConstants.Ecc140, GString("Rk2233") },
        { Cog2DSymbolDataMatrixECCLevelConstants.Ecc200, GString("Rk2234") }
      };
      cboECCLevel.Tag = eccLevelDictionary;

      var qrModelDictionary = new Hashtable
      {
        { Cog2DSymbolQRCodeModelConstants.Model1, GString("Rk2235") },
        { Cog2DSymbolQRCodeModelConstants.Model2, GString("Rk2236") },
        { Cog2DSymbolQRCodeModelConstants.Micro, GString("Rk2245") }
      };
      cboQRCodeModel.Tag = qrModelDictionary;

      // Grid-size entries use plain numbers, not resource strings, since each entry is the side
      // length. For example, S21x21 shows as "21".
      var gridSizeTable = new Hashtable
      {
        { Cog2DSymbolQRCodeGridSizeConstants.S11x11, "11" },
        { Cog2DSymbolQRCodeGridSizeConstants.S13x13, "13" },
        { Cog2DSymbolQRCodeGridSizeConstants.S15x15, "15" },
        { Cog2DSymbolQRCodeGridSizeConstants.S17x17, "17" },
        { Cog2DSymbolQRCodeGridSizeConstants.S21x21, "21" },
        { Cog2DSymbolQRCodeGridSizeConstants.S25x25, "25" },
        { Cog2DSymbolQRCodeGridSizeConstants.S29x29, "29" },
        { Cog2DSymbolQRCodeGridSizeConstants.S33x33, "33" },
        { Cog2DSymbolQRCodeGridSizeConstants.S37x37, "37" },
        { Cog2DSymbolQRCodeGridSizeConstants.S41x41, "41" },
        { Cog2DSymbolQRCodeGridSizeConstants.S45x45, "45" },
        { Cog2DSymbolQRCodeGridSizeConstants.S49x49, "49" }
      };
      cboQRGridSize.Tag = gridSizeTable;

      var codePageDictionary = new Hashtable
      {
        { Cog2DSymbolCodePageConstants.CodePage_1252_ANSI_Latin_1, GString("Rk2241") },
        { Cog2DSymbolCodePageConstants.CodePage_932_ANSI_Japanese_Shift_JIS, GString("Rk2242") },
        { Cog2DSymbolCodePageConstants.CodePage_949_ANSI_Korean_Jhab, GString("Rk1261") },
        { Cog2DSymbolCodePageConstants.CodePage_936_ANSI_Simplified_Chinses_GBK, GString("Rk1262") }
      };
      cboDecodedStringCodePage.Tag = codePageDictionary;
    }
    #endregion

    #region properties
    /// <summary>
    /// Casts whatever the base holds as subject. Setting it goes through SetSubject, which leads to
    /// InitializeFromSubject and a full refresh.
    /// </summary>
    public Cog2DSymbolPattern Subject
    {
        get{ return (Cog2DSymbolPattern)GetSubject(); }
        set{ SetSubject(value); }
    }

    /// <summary>
    /// Setting this refreshes only the grab button. The button is enabled only when this is true
    /// and a subject is assigned.
    /// </summary>
    public Boolean GrabTrainImageButtonEnabled
    {
      get { return mGrabTrainImageButtonEnabled; }
      set
      {
        mGrabTrainImageButtonEnabled = value;
        RefreshGrabTrainImageButtonState();
      }
    }


    #endregion

    #region IInitializeableByCogTool Members

    /// <summary>
    /// Refreshes after the base has attached the new subject, so visibility reflects the new
    /// subject's mode and symbology.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      RefreshControl();
    }

    #endregion

    #region ICogEditControlV2 Members

    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();
      // Uses the same rule as RefreshTrainImageButtonState: training needs a subject, a train
      // image and a subject not in use.
      btnTrain.Enabled = 
        Subject != null && Subject.TrainImage != null && !SubjectInUse;
      // Disables the whole editor, including all child controls, while the subject is in use.
      Enabled = !SubjectInUse;
    }

    #endregion

    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);

      // StateFlags is a bit set. Any overlap with the operating-mode or symbology bits gives a
      // nonzero result and triggers a full layout refresh.
      if ((e.StateFlags & 
        (Cog2DSymbolPattern.SfOperatingMode | Cog2DSymbolPattern.SfSymbology)) > 0x00)
      {
        RefreshControl();
      }
      // A train-image change only affects whether Train can be pressed, so only that button is
      // refreshed.
      if ((e.StateFlags & Cog2DSymbolPattern.SfTrainImage) > 0x00)
      {
        RefreshTrainImageButtonState();
      }
    }
    /// <summary>
    /// With no subject, the train parameters group is hidden, isDmCode is false so the QR panels
    /// show, and Save, Grab and Train are all disabled.
    /// </summary>
    protected void RefreshControl()
    {
        AssertSafe();
      // Initial train parameters are shown only in the Highly operating mode; the Typical mode
      // hides the whole group.
      grpInitialTrainParams.Visible = 
        (Subject != null) && (Subject.OperatingMode == Cog2DSymbolOperatingModeConstants.Highly);

      // Any symbology other than DataMatrix, QR Code included, counts as non-DataMatrix and gets
      // the QR grid-size and model panels.
      Boolean isDmCode = (Subject != null && Subject.Symbology == Cog2DSymbolSymbologyConstants.DataMatrix);
      chkNonConformantModulesEnabled.Visible = isDmCode;
      chkAIMCompliant.Visible = isDmCode;
      pnlDMGridSize.Visible = isDmCode;
      pnlECCLevel.Visible = isDmCode;

      pnlQRGridSize.Visible = !isDmCode;
      pnlQRModel.Visible = !isDmCode;
      RefreshSavePatternButtonState();
      RefreshGrabTrainImageButtonState();
      RefreshTrainImageButtonState();
    }

    private void RefreshSavePatternButtonState()
    {
      btnSavePattern.Enabled = (Subject != null);
    }

    private void RefreshGrabTrainImageButtonState()
    {
      btnGrabTrainImage.Enabled = ((Subject != null) && mGrabTrainImageButtonEnabled);      
    }

    private void RefreshTrainImageButtonState()
    {
        AssertSafe();
      // The SubjectInUse check keeps Train disabled while the subject is in use, even after a new
      // train image arrives.
      btnTrain.Enabled = (Subject != null) &&
        (Subject.TrainImage != null) && 
        !SubjectInUse;
    }
    
    #region Events

    /// <summary>
    /// Grab and Load are not done by this control; the host must subscribe to these events and
    /// supply the image or pattern.
    /// </summary>
    public event System.EventHandler GrabTrainImageButtonClicked;
    public event System.EventHandler LoadPatternButtonClicked;

    private void btnGrabTrainImage_Click(object sender, System.EventArgs e)
    {
      OnGrabTrainImageButtonClicked(e);
    }

    protected virtual void OnGrabTrainImageButtonClicked(System.EventArgs e)
    {
      // Raises the event with a new EventArgs rather than the click's arguments, and does nothing
      // when there are no subscribers.
      GrabTrainImageButtonClicked?.Invoke(this, new EventArgs());
    }

    private void btnLoadPattern_Click(object sender, System.EventArgs e)
    {
        OnLoadPatternButtonClicked(e);
    }

    protected virtual void OnLoadPatternButtonClicked(System.EventArgs e)
    {
      LoadPatternButtonClicked?.Invoke(this, new EventArgs());
    }

    private void btnTrain_Click(object sender, System.EventArgs e)
    {
        AssertSafe();
        // A click with no subject or no train image does nothing and shows no message.
        if (Subject != null && Subject.TrainImage != null)
        {
            // The wait cursor is reset in finally, so it returns to normal whether Train succeeds,
            // fails or throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Subject.Train();
                // An untrained result is reported in three cases checked in order: no symbol
                // found, found but not decoded, or any other failure, which shows a generic
                // message.
                if ((Subject != null) && (!Subject.TrainResult.Trained))
                {
                    if (!Subject.TrainResult.Result.Found)
                    {
                        MessageBox.Show(GString("Rk2212") + "\n" +
                                        GString("Rk2213") + "\n" +
                                        GString("Rk2214"),
                                        "Cog2DSymbolCtl");
                    }
                    else if (!Subject.TrainResult.Result.Decoded)
                    {
                        MessageBox.Show(GString("Rk2215"),
                                        "Cog2DSymbolCtl");
                    }
                    else
                    {
                        MessageBox.Show(GString("Rk2216"),
                                        "Cog2DSymbolCtl");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from Train shows the same generic failure text as an untrained
                // result, with the exception message appended.
                MessageBox.Show(GString("Rk2216") +
                    "\n" + ex.Message, "Cog2DSymbolCtl");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }

    private void btnSavePattern_Click(object sender, System.EventArgs e)
    {
        AssertSafe();
      if (Subject == null)
      {
        return;
      }
      SaveFileDialog saveFileDialog;
      saveFileDialog = new SaveFileDialog();
      try
      {
      saveFileDialog.Title = GString("Rk2210");
      saveFileDialog.Filter = GString("Rk2211");
      // Subject state is checked again after the modal dialog closes, so the save uses the
      // subject's state at that moment. If it is in use or gone, a message is shown and nothing is
      // written.
      if (saveFileDialog.ShowDialog() == DialogResult.OK)
      {
        if (SubjectInUse || (Subject == null))
        {
          MessageBox.Show(GString("Rk2401"), "Cog2DSymbolCtl");
          return;
        }
        // Serializes the whole pattern object to the chosen file. Any exception propagates to the
        // caller after the finally block runs.
        CogSerializer.SaveObjectToFile(Subject, saveFileDialog.FileName);
      }
      }
      finally
      {
        // Runs on every path, including the early return and a cancelled dialog.
        saveFileDialog.Dispose();
      }
    }

    #endregion
  }
}
