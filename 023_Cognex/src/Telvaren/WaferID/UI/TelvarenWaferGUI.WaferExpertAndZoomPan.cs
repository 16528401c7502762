using System;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.Telvaren;
using Cognex.Telvaren.WaferID.Controls;
using Cognex.Telvaren.Services;



namespace Cognex.Telvaren.WaferID.UI
{
	public partial class TelvarenWaferGUI : System.Windows.Forms.UserControl, ITelvarenZoomPanViewControllerService
	{


		#region FOR_WAFER_EXPERT
		/// <summary>
		/// In order to use the WaferExpert control, the Checkbox for the size must be visible
		/// This will be used by the TelvarenWaferPlugView implementation of IWaferSizeCheckServices
		/// </summary>
		public CheckBox SizeCheckBox
		{
			// The setter replaces the field that the rest of this control refers to. Controls that
			// are already placed on the form are not moved or re-parented by the assignment.
			get { return sizeCheckBox; }
			set { sizeCheckBox = value; }
		}

		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this button. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Button StartPauseButton
		{
			get { return startPauseButton; }
			set { startPauseButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this button. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Button AcceptButton
		{
			get { return acceptButton; }
			set { acceptButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this button. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Button ResetTuningButton
		{
			// This property is named ResetTuningButton but maps to resetButton2. The separate
			// ResetButton property maps to resetButton.
			get { return resetButton2; }
			set { resetButton2 = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TextBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TextBox TuneResultStringTextBox
		{
			get { return stringTextBox; }
			set { stringTextBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TextBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TextBox ScoreTextBox
		{
			get { return scoreTextBox; }
			set { scoreTextBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TextBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TextBox TuningScoreTextBox
		{
			get { return tuningScoreTextBox; }
			set { tuningScoreTextBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Label. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Label ScoreLabel
		{
			get { return lblScore; }
			set { lblScore = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TextBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TextBox PassedTextBox
		{
			get { return passedTextBox; }
			set { passedTextBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TextBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TextBox TriedTextBox
		{
			get { return triedTextBox; }
			set { triedTextBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ProgressBar. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ProgressBar TuneProgressBar
		{
			get { return tuneProgressBar; }
			set { tuneProgressBar = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Button. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Button TuningLimitsButton
		{
			get { return tuningLimitsButton; }
			set { tuningLimitsButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox CustomTuningCheckBox
		{
			get { return customTuningCheckBox; }
			set { customTuningCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox UpdateImagesCheckBox
		{
			get { return updateImagesCheckBox; }
			set { updateImagesCheckBox = value; }
		}

		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain a copy of the TuningLimits array. If it is null we just create an empty
		/// limits array for the wafer expert to use
		/// </summary>
		public TelvarenWaferGUIController.TuneConfigData[] TuningLimits
		{
			get
			{
				if( this._tuningLimits == null )
				{
					// The limits list is created lazily, so the first read with nothing assigned
					// returns a one-entry array holding a default TuneConfigData rather than null.
					// Later reads return that same array instance, so changes made by the caller
					// stay in place. Assigning null brings the one-entry default back on the next
					// read.
					this._tuningLimits = new TelvarenWaferGUIController.TuneConfigData[] { new TelvarenWaferGUIController.TuneConfigData() };
				}
				return this._tuningLimits;
			}
			set { this._tuningLimits = value; }
		}

		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this GroupBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public GroupBox TuningSelectionsGroupBox
		{
			// This property is read-only, so the group box can be reached but not swapped out.
			get{ return tuningSelectionsGroupBox; }
		}

		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox OptimizationComboBox
		{
			get { return optimizationComboBox; }
			set { optimizationComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this RadioButton. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public RadioButton StandardRadioButton
		{
			get { return standardRadioButton; }
			set { standardRadioButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this RadioButton. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public RadioButton RelaxedRadioButton
		{
			get { return relaxedRadioButton; }
			set { relaxedRadioButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this RadioButton. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public RadioButton FilterReplaceRadioButton
		{
			get { return filterReplaceRadioButton; }
			set { filterReplaceRadioButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this RadioButton. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public RadioButton FilterOptimizeRadioButton
		{
			get { return filterOptimizeRadioButton; }
			set { filterOptimizeRadioButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Label. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Label OptimizationLabel
		{
			get { return optimizationLabel; }
			set { optimizationLabel = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox AppendSemiChecksumToT7CheckBox
		{
			get { return appendSemiChecksumToT7CheckBox; }
			set { appendSemiChecksumToT7CheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox RemoveSemiChecksumCheckBox
		{
			get { return removeSemiChecksum; }
			set { removeSemiChecksum = value; }
		}

		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Group Box. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public GroupBox TwoDGroupBox
		{
			get { return twoDGroupBox; }
			set { twoDGroupBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox CompressionComboBox
		{
			get{ return compressionComboBox; }
			set { compressionComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox HyphenCheckBox
		{
			get{ return hyphenCheckBox; }
			set { hyphenCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox ThreeDigitCheckBox
		{
			get{ return threeDigitCheckBox; }
			set { threeDigitCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TextBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TextBox SelectedMarkTextBox
		{
			get { return selectedMarkTextBox; }
			set { selectedMarkTextBox = value; }
		}

		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this OCR options 
		/// </summary>
		public GroupBox OcrOptionsGroupBox
		{
			get{ return ocrOptionsGroupBox; }
			set { ocrOptionsGroupBox = value; }
		}
		
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Barcode options 
		/// </summary>
		public GroupBox BarcodeOptionsGroupBox
		{
			get { return barcodeOptionsGroupBox; }
			set { barcodeOptionsGroupBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain the OCR options label 
		/// </summary>
		public Label ReportLabel
		{
			get { return reportLabel; }
			set { reportLabel = value; }
		}

		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain the OCR options label
		/// </summary>
		public Label SpacingLabel
		{
			get { return spacingLabel; }
			set { spacingLabel = value; }
		}

		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Button
		/// </summary>
		public Button EditFilterButton
		{
			get { return editFilterButton; }
			set { editFilterButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Button
		/// </summary>
		public Button CopyFilterButton
		{
			get { return copyFilterButton; }
			set { copyFilterButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Button
		/// </summary>
		public Button DeleteOperationButton
		{
			get { return deleteOperationButton; }
			set { deleteOperationButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Button
		/// </summary>
		public Button AddOperationButton
		{
			get { return addOperationButton; }
			set { addOperationButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Button
		/// </summary>
		public Button OperationUpButton
		{
			get { return operationUpButton; }
			set { operationUpButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Button
		/// </summary>
		public Button OperationDownButton
		{
			get { return operationDownButton; }
			set { operationDownButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this group box
		/// </summary>
		public GroupBox FilterListGroupBox
		{
			get { return filterListGroupBox; }
			set { filterListGroupBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this group box
		/// </summary>
		public GroupBox OperationsGroupBox
		{
			get { return operationsGroupBox; }
			set { operationsGroupBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TextBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TextBox FilterNameTextBox
		{
			get { return filterNameTextBox; }
			set { filterNameTextBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox FilterEnableCheckBox
		{
			get { return filterEnableCheckBox; }
			set { filterEnableCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ListBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ListBox AvailableOperationListBox
		{
			get { return availableOperationListBox; }
			set { availableOperationListBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this DataGridView. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CustomClipboardDataGridView FilterDataGridView
		{
			get
			{
				// The grid is exposed under the name FilterDataGridView, while the field it maps
				// to is dataGridView1.
				return dataGridView1;
			}
			set
			{
				dataGridView1 = value;
			}
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox OperationComboBox
		{
			get { return operationComboBox; }
			set { operationComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain the amount of filter operations. In this way the plug has fine grain control 
		/// over the wafer expert and its UI components.
		/// </summary>
		public int FilterOperationsCount
		{
			// This is a plain stored count. It is not computed from the grid or list contents, so
			// whoever changes the operations has to keep it in step.
			get { return filterOperationsCount; }
			set { filterOperationsCount = value; }
		}

		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TabControl. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TabControl OptionsTabSubTabs
		{
			// The sub-tab control is exposed as OptionsTabSubTabs, while the field it maps to is
			// tabControl3.
			get { return tabControl3; }
			set { tabControl3 = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this NumericUpDown. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public NumericUpDown TimeoutNumericUpDown
		{
			get { return timeoutNumericUpDown; }
			set { timeoutNumericUpDown = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox OrderComboBox
		{
			get { return orderComboBox; }
			set { orderComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox RegionToleranceComboBox
		{
			get { return regionTolerance; }
			set { regionTolerance = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox RegionToleranceCheckBox
		{
			get { return regionToleranceCheckBox; }
			set { regionToleranceCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox FailOutsideRegionCheckBox
		{
			get { return failOutsideRegionCheckBox; }
			set { failOutsideRegionCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox CompatibilityModeComboBox
		{
			get{ return compatibilityModeComboBox; }
			set { compatibilityModeComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox DisableAcquireCheckBox
		{
			get{ return disableAcquireCheckBox; }
			set { disableAcquireCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox ShowOutputGraphicsCheckBox
		{
			get{ return showOutputGraphicsCheckBox; }
			set { showOutputGraphicsCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox AllowRotatedAndArcCheckBox
		{
			get{ return allowRotatedAndArcCheckBox; }
			set { allowRotatedAndArcCheckBox = value; }
		}

		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Label. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Label AutoScoreLabel
		{
			get { return autoScoreLabel; }
			set { autoScoreLabel = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox AutoScoreComboBox
		{
			get { return autoScoreComboBox; }
			set { autoScoreComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox TriggerComboBox
		{
			get { return triggerComboBox; }
			set { triggerComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox OutputDestinationComboBox
		{
			get { return outputDestinationComboBox; }
			set { outputDestinationComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox ProtocolComboBox
		{
			get { return protocolComboBox; }
			set { protocolComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this NumericUpDown. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public NumericUpDown PortNumericUpDown
		{
			get { return portNumericUpDown; }
			set { portNumericUpDown = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox OutputStringCheckBox
		{
			get { return outputStringCheckBox; }
			set { outputStringCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox OutputScoreCheckBox
		{
			get { return outputScoreCheckBox; }
			set { outputScoreCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox OutputPassedCheckBox
		{
			get { return outputPassedCheckBox; }
			set { outputPassedCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox OutputTimeCheckBox
		{
			get { return outputTimeCheckBox; }
			set { outputTimeCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox BaudComboBox
		{
			get { return baudComboBox; }
			set { baudComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox DataBitsComboBox
		{
			get { return dataBitsComboBox; }
			set { dataBitsComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox ParityComboBox
		{
			get { return parityComboBox; }
			set { parityComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox StopBitsComboBox
		{
			get { return stopBitsComboBox; }
			set { stopBitsComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox FlowControlComboBox
		{
			get { return flowControlComboBox; }
			set { flowControlComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox DataModeComboBox
		{
			get { return dataModeComboBox; }
			set { dataModeComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox FixedInputLengthCheckBox
		{
			get { return fixedInputLengthCheckBox; }
			set { fixedInputLengthCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this NumericUpDown. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public NumericUpDown FixedInputLengthNumericUpDown
		{
			get { return fixedInputLengthNumericUpDown; }
			set { fixedInputLengthNumericUpDown = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this NumericUpDown. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public NumericUpDown InputTerminatorNumericUpDown
		{
			get { return inputTerminatorNumericUpDown; }
			set { inputTerminatorNumericUpDown = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this NumericUpDown. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public NumericUpDown OutputTerminatorNumericUpDown
		{
			get { return outputTerminatorNumericUpDown; }
			set { outputTerminatorNumericUpDown = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Label. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Label InputTermValueLabel
		{
			get { return inputTermValueLabel; }
			set { inputTermValueLabel = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Label. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Label OutputTermValueLabel
		{
			get { return outputTermValueLabel; }
			set { outputTermValueLabel = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TextBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TextBox HostNameTextBox2
		{
			get { return hostNameTextBox2; }
			set { hostNameTextBox2 = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TextBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TextBox FileNameTextBox2
		{
			get { return fileNameTextBox2; }
			set { fileNameTextBox2 = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TextBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TextBox UserTextBox2
		{
			get { return userTextBox2; }
			set { userTextBox2 = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TextBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TextBox PasswordTextBox2
		{
			get { return passwordTextBox2; }
			set { passwordTextBox2 = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox LogStringCheckBox
		{
			get { return logStringCheckBox; }
			set { logStringCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox LogScoreCheckBox
		{
			get { return logScoreCheckBox; }
			set { logScoreCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox LogPassedCheckBox
		{
			get { return logPassedCheckBox; }
			set { logPassedCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox LogTimeCheckBox
		{
			get { return logTimeCheckBox; }
			set { logTimeCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox LogFailedImageCheckBox
		{
			get { return logFailedImageCheckBox; }
			set { logFailedImageCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TextBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TextBox ReadLogTextBox
		{
			get { return readLogTextBox; }
			set { readLogTextBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Label. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Label AttemptsLabel
		{
			get { return attemptsLabel; }
			set { attemptsLabel = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Label. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Label PassedLabel2
		{
			get { return passedLabel2; }
			set { passedLabel2 = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Label. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Label FailedLabel
		{
			get { return failedLabel; }
			set { failedLabel = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Label. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Label AvgResponseLabel
		{
			get { return avgResponseLabel; }
			set { avgResponseLabel = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this GroupBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public GroupBox StatisticsGroupBox
		{
			get { return statisticsGroupBox2; }
			set { statisticsGroupBox2 = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this GroupBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public GroupBox ReadLogGroupBox
		{
			get { return readLogGroupBox; }
			set { readLogGroupBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this GroupBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public GroupBox RecoveryConfigGroupBox
		{
			get { return recoveryConfigGroupBox; }
			set { recoveryConfigGroupBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this GroupBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public GroupBox LightModeTelvarenGroupBox
		{
			get { return lightModeTelvarenGroupBox; }
			set { lightModeTelvarenGroupBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ListView. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ListView StatisticsListView
		{
			get { return statisticsListView; }
			set { statisticsListView = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox OnlineCheckBox
		{
			get { return onlineCheckBox; }
			set { onlineCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Button. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Button ResetButton
		{
			get { return resetButton; }
			set { resetButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Button. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Button ReadButton
		{
			get { return readButton; }
			set { readButton = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TextBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TextBox ReadResultTextBox
		{
			get { return txtReadResult; }
			set { txtReadResult = value; }
		}

		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this TabPage. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public TabPage RecoveryTab
		{
			// This property is read-only, so the tab page can be reached but not replaced.
			get { return recoveryTabPage; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this CheckBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public CheckBox EnhanceContrastCheckBox
		{
			get { return enhanceContrastCheckBox; }
			set { enhanceContrastCheckBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ComboBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ComboBox LightModeComboBox
		{
			get { return lightModeComboBox; }
			set { lightModeComboBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this HScrollBar. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public HScrollBar PowerHScrollBar
		{
			get { return powerHScrollBar; }
			set { powerHScrollBar = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this ListBox. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public ListBox RecoveryConfigListBox
		{
			get { return recoveryConfigListBox; }
			set { recoveryConfigListBox = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Label. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Label LightModeLabel2
		{
			get { return lightModelabel2; }
			set { lightModelabel2 = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this Label. In this way the plug has fine grain control over the wafer
		/// expert and its UI components.
		/// </summary>
		public Label PowerLabel2
		{
			get { return powerLabel2; }
			set { powerLabel2 = value; }
		}

		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this value.
		/// </summary>
		public bool OcrCheckBox
		{
			// Unlike most members here, this property passes the checked state instead of the
			// control itself, so callers can read or set the flag but cannot reach the CheckBox.
			get { return ocrCheckBox.Checked; }
			set { ocrCheckBox.Checked = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this value.
		/// </summary>
		public bool BarcodeCheckBox
		{
			get { return barcodeCheckBox.Checked; }
			set { barcodeCheckBox.Checked = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this value.
		/// </summary>
		public bool TwoDimensionCheckBox
		{
			get { return twoDimensionCheckBox.Checked; }
			set { twoDimensionCheckBox.Checked = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this value.
		/// </summary>
		public string SerialNumber
		{
			// This property passes only the text box contents. Setting it overwrites whatever the
			// text box currently shows.
			get { return serialNumberTextBox.Text; }
			set { serialNumberTextBox.Text = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this value.
		/// </summary>
		public string FirmwareVersion
		{
			get { return firmwareVersionTextBox.Text; }
			set { firmwareVersionTextBox.Text = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this value.
		/// </summary>
		public string MacAddress
		{
			get { return macAddressTextBox.Text; }
			set { macAddressTextBox.Text = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this value.
		/// </summary>
		public string IPAddress
		{
			get { return ipAddressTextBox.Text; }
			set { ipAddressTextBox.Text = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this value.
		/// </summary>
		public string HostName
		{
			get { return hostNameTextBox.Text; }
			set { hostNameTextBox.Text = value; }
		}
		/// <summary>
		/// Cognex.Telvaren.WaferID.Tuning.WaferExpert provides an exposed ServiceProvider that the plugview
		/// will use to obtain this value.
		/// </summary>
		public string AppVersion
		{
			get { return versionTextBox.Text; }
			set { versionTextBox.Text = value; }
		}

		/// <summary>
		/// Builds the title bar text from the application version, the machine name
		/// and the selected configuration.
		/// </summary>
		/// <param name="machine">Machine name, or null to omit it.</param>
		/// <param name="configIndex">Index of the configuration to append.</param>
		/// <returns>The formatted title bar text.</returns>
		public string GetFormatedTitleBarString(string machine, int configIndex)
		{
			// The title is built as WaferTitle, then " - version", then " - machine", then " -
			// config". Each part after the title appears only when its input qualifies, and each
			// brings its own " - " separator.
			string	result;

			try
			{
				string	machineString = "";
				string	configString = "";

				if(machine != null)
				{
					// A null machine leaves the machine part out. An empty string still adds a
					// bare " - ".
					machineString = " - " + machine;
				}

				// The index must lie in 0..49 and also be within the configuration list's item
				// count. Otherwise the config part stays empty and no out-of-range access is made.
				// For example, index 2 with three items appends " - " plus the text of the third
				// item, while index 50 never appends anything, however many items there are.
				if((configIndex >= 0 && configIndex < 50) && (ConfigurationListBox.Items.Count>configIndex))
				{
					configString = " - " + ConfigurationListBox.Items[configIndex].Text;
				}

				if (this.versionTextBox.Text.Length >= 5)
				{
					result = LocalStrings.WaferTitle + " - " + versionTextBox.Text.Substring(0, 5) + machineString + configString;
				}
				else
				{
					string	wfrVersionNumbers = string.Empty;

					try
					{
						// The fallback version is read from the assembly that defines this
						// control's runtime type, which is not necessarily the running executable.
						System.Reflection.Assembly	execAssembly = System.Reflection.Assembly.GetAssembly(this.GetType());
						Version						fileVersion = execAssembly.GetName().Version;

						wfrVersionNumbers = string.Format(" - {0}.{1}.{2}", fileVersion.Major, fileVersion.Minor, fileVersion.Revision);
					}
					catch
					{
						// If the assembly version can't be read, the title simply carries no
						// version part, and the machine and config parts are still appended.
						wfrVersionNumbers = string.Empty;
					}

					result = LocalStrings.WaferTitle + wfrVersionNumbers + machineString + configString;
				}
			}
			catch(Exception ex)
			{
				// Any failure while building the title falls back to the bare localized title,
				// without version, machine or configuration.
				result = LocalStrings.WaferTitle;
			}

			return result;
		}


		/// <summary>
		/// Allow UI to enable/disable the sensor information groupbox control
		/// </summary>
		public bool SensorInformationGroupBox
		{
			// Setting this enables or disables the whole group box. Under Windows Forms, a
			// disabled container also disables the child controls inside it.
			get { return sensorInformationGroupBox.Enabled; }
			set { sensorInformationGroupBox.Enabled = value; }
		}
		/// <summary>
		/// Allow UI to enable/disable the supported mark types groupbox control
		/// </summary>
		public bool SupportedMarkTypesGroupBox
		{
			// As with the sensor information group box, disabling this container also disables
			// every control it holds.
			get { return supportedMarkTypesGroupBox.Enabled; }
			set { supportedMarkTypesGroupBox.Enabled = value; }
		}

		#region Copied from 4.2 TELVAREN

		/// <summary>
		/// Although the name says group box, this property returns a Panel.
		/// </summary>
		public Panel CurrentJobGroupBox
		{
			get
			{
				return this.currentJobGroupBox;
			}
			set
			{
				this.currentJobGroupBox = value;
			}
		}
		public Label CurrentJobLabel
		{
			get
			{
				return this.currentJobLabel;
			}
			set
			{
				this.currentJobLabel = value;
			}
		}

		public Panel UserNameGroupBox
		{
			get
			{
				return this.userNameGroupBox;
			}
			set
			{
				this.userNameGroupBox = value;
			}
		}
		public Label UserNameLabel3
		{
			get
			{
				return this.userNameLabel3;
			}
			set
			{
				this.userNameLabel3 = value;
			}
		}

		public Panel AccessGroupBox
		{
			get
			{
				return this.accessGroupBox;
			}
			set
			{
				this.accessGroupBox = value;
			}
		}
		public Label AccessLabel
		{
			get
			{
				return this.accessLabel;
			}
			set
			{
				this.accessLabel = value;
			}
		}

		public Panel ConnectionStateGroupBox
		{
			get
			{
				return this.connectionStateGroupBox;
			}
			set
			{
				this.connectionStateGroupBox = value;
			}
		}
		public Label ConnectionStateLabel
		{
			get
			{
				return this.connectionStateLabel;
			}
			set
			{
				this.connectionStateLabel = value;
			}
		}

		public Cognex.Telvaren.WaferID.Controls.FocusMetric FocusMetricControl
		{
			// This exposes the FocusMetric control itself, so callers work directly on the
			// instance hosted in this panel.
			get { return this.focusMetric1; }
			set { this.focusMetric1 = value; }
		}
		#endregion

		#endregion FOR_WAFER_EXPERT

		#region Copied from 4.2 TELVAREN
		// ITelvarenZoomPanViewControllerService implementation
		public Cognex.Telvaren.Services.ZoomPanFlags ZoomPanState
		{
			get { return this._zoomPanState; }
			set 
			{
				// The event fires only on a real change, so assigning the current value again
				// raises nothing. This lets listeners write the state back without starting an
				// endless loop of notifications.
				if (this._zoomPanState != value)
				{
					this._zoomPanState = value;
					if (this.ZoomPanStateChanged != null)
						this.ZoomPanStateChanged( this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Issues report when the <see cref="ZoomPanState"/> member changes.
		/// </summary>
		public event System.EventHandler ZoomPanStateChanged;

		/// <summary>
		/// Specifies whether the user is in the process of defining a zoom region by clicking and dragging.
		/// </summary>
		public bool ClickToZoomIn
		{
			get { return this._clickToZoomIn; }
			set
			{
				// As with ZoomPanState, the change event is raised only when the value actually
				// differs from the stored one.
				if (this._clickToZoomIn != value)
				{
					this._clickToZoomIn = value;
					if (this.ClickToZoomInChanged != null)
						this.ClickToZoomInChanged( this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Issues report when the <see cref="ClickToZoomIn"/> member changes.
		/// </summary>
		public event System.EventHandler ClickToZoomInChanged;

		/// <summary>
		/// Specifies whether the mouse interactively edits the scroll region.
		/// </summary>
		public bool ZoomPanGraphicsEnabled
		{
			get { return this._zoomPanGraphicsEnabled; }
			set 
			{
				// The change event is raised only when the value actually differs, so writing back
				// the same value is silent.
				if (this._zoomPanGraphicsEnabled != value)
				{
					this._zoomPanGraphicsEnabled = value;
					if (this.ZoomPanGraphicsEnabledChanged != null)
						this.ZoomPanGraphicsEnabledChanged( this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Issues report when the <see cref="ZoomPanGraphicsEnabled"/> member changes.
		/// </summary>
		public event System.EventHandler ZoomPanGraphicsEnabledChanged;

		/// <summary>
		/// Requests that the associated image be scaled to fit in the display.
		/// </summary>
		public void ZoomToFit() 
		{
			// These request methods do nothing to the image themselves. They only raise the
			// matching event, so with no subscriber attached the call has no effect. The display
			// that subscribes does the actual zooming, rotating or flipping.
			if (this.ZoomToFitRequest != null)
				this.ZoomToFitRequest( this, EventArgs.Empty);
		}

		/// <summary>
		/// Requests that the associated image be scaled to fill the display.
		/// </summary>
		public void ZoomToFill()
		{
			if (this.ZoomToFillRequest != null)
				this.ZoomToFillRequest( this, EventArgs.Empty);
		}

		/// <summary>
		/// Issues report when the <see cref="ZoomToFit"/> method is called.
		/// </summary>
		public event System.EventHandler ZoomToFitRequest;

		/// <summary>
		/// Issues report when the <see cref="ZoomToFill"/> method is called.
		/// </summary>
		public event System.EventHandler ZoomToFillRequest;

		/// <summary>
		/// Issues report when the <see cref="RotateCounterClockwise"/> method is called.
		/// </summary>
		public event System.EventHandler RotateCounterClockwiseRequest;

		/// <summary>
		/// Rotates the associated image 90 degrees counter-clockwise.
		/// </summary>
		public void RotateCounterClockwise()
		{
			// The rotation happens only if a display has subscribed to this request event.
			// Otherwise the call is a no-op.
			if (this.RotateCounterClockwiseRequest != null)
				this.RotateCounterClockwiseRequest( this, EventArgs.Empty);
		}

		/// <summary>
		/// Issues report when the <see cref="RotateClockwise"/> method is called.
		/// </summary>
		public event System.EventHandler RotateClockwiseRequest;

		/// <summary>
		/// Rotates the associated image 90 degrees clockwise.
		/// </summary>
		public void RotateClockwise()
		{
			if (this.RotateClockwiseRequest != null)
				this.RotateClockwiseRequest( this, EventArgs.Empty);
		}

		/// <summary>
		/// Issues report when the <see cref="FlipVertical"/> method is called.
		/// </summary>
		public event System.EventHandler FlipVerticalRequest;

		/// <summary>
		/// Flip the associated image vertically.
		/// </summary>
		public void FlipVertical()
		{
			if (this.FlipVerticalRequest != null)
				this.FlipVerticalRequest( this, EventArgs.Empty);
		}

		/// <summary>
		/// Issues report when the <see cref="FlipHorizontal"/> method is called.
		/// </summary>
		public event System.EventHandler FlipHorizontalRequest;

		/// <summary>
		/// Flip the associated image horizontally.
		/// </summary>
		public void FlipHorizontal()
		{
			if (this.FlipHorizontalRequest != null)
				this.FlipHorizontalRequest( this, EventArgs.Empty);
		}

		/// <summary>
		/// Issues report when the <see cref="ZoomOut"/> method is called.
		/// </summary>
		public event System.EventHandler ZoomOutRequest;

		/// <summary>
		/// Zoom the display out by a fixed ratio.
		/// </summary>
		public void ZoomOut()
		{
			if (this.ZoomOutRequest != null)
				this.ZoomOutRequest( this, EventArgs.Empty);
		}

		/// <summary>
		/// Issues report when the <see cref="ZoomIn"/> method is called.
		/// </summary>
		public event System.EventHandler ZoomInRequest;

		/// <summary>
		/// Zoom the display in by a fixed ratio.
		/// </summary>
		public void ZoomIn()
		{
			if (this.ZoomInRequest != null)
				this.ZoomInRequest( this, EventArgs.Empty);
		}

		/// <summary>
		/// Issues report when the <see cref="ZoomReset"/> method is called.
		/// </summary>
		public event System.EventHandler ZoomResetRequest;

		/// <summary>
		/// Reset the display back to it's 'native' resolution (1:1 if possible).
		/// </summary>
		public void ZoomReset()
		{
			if (this.ZoomResetRequest != null)
				this.ZoomResetRequest( this, EventArgs.Empty);
		}

		/// <summary>
		/// Issues report when the <see cref="ZoomManual"/> method is called.
		/// </summary>
		public event System.EventHandler ZoomManualRequest;

		/// <summary>
		/// Toggles on and off the manual zoom feature.
		/// </summary>
		public void ZoomManual()
		{
			// Each call only raises the request. Any on/off toggling state is kept by the
			// subscriber, not here.
			if (this.ZoomManualRequest != null)
				this.ZoomManualRequest( this, EventArgs.Empty);
		}
		#endregion

		private void EnableInputPanel(object sender, EventArgs e)
		{
		}

		private void DisableInputPanel(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Updates the expand image button text from the ControlStrings class
		/// for the current culture.
		/// </summary>
		public void UpdateUIStrings()
		{
			// A button with no tag is treated as being in the expand state, so the first call
			// always shows the expand text.
			if (expandImageButton.Tag == null)
			{
				expandImageButton.Tag = ExpandImgStringTag;
			}

			// The tag, not the current text, decides which string is shown. This lets the text be
			// re-localized for the current culture without losing track of whether the image is
			// expanded or collapsed.
			if (expandImageButton.Tag.ToString() == ExpandImgStringTag)
			{
				expandImageButton.Text = Cognex.Telvaren.WaferID.Controls.ControlStrings.ExpandImage;
			}
			else
			{
				expandImageButton.Text = Cognex.Telvaren.WaferID.Controls.ControlStrings.CollapseImage;
			}
		}
	}
}
