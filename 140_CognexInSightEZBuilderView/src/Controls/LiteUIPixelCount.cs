/*
 * Edits a pixel-counting tool by binding each child control to a cell location on that tool and on
 * the shared InSight connection. The constructor wires the controls, subscribes to the system's
 * ResultsChanged event and routes every child's value-changed event to the contract's
 * HandleInSightValueChanged. Each results update refreshes the pass/fail icon, the auto buttons,
 * the enabled dropdown and any pending auto pixel selection. The auto pixel selection happens in
 * two steps: a click sets auto threshold mode, and the next results update switches back to manual
 * with the updated values. Dispose undoes the subscriptions and clears the contract.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Cognex.Controls;
using Cognex.Explorer;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Tools;

using SD = System.Drawing;

namespace Cognex.InSight.EZBuilderView.Controls
{
	/// <summary>Lite Part Sensor (pixel counting) user interface.</summary>
	public partial class LiteUIPixelCount : UserControl
	{
		private readonly SD.Bitmap mPassImage = IconResources.results_LedPass_16;
		private readonly SD.Bitmap mFailImage = IconResources.results_LedFail_16;
		private readonly EasyBuilderTool mTool;
		private readonly SolmetorInSight mInSight;
		private readonly EasyBuilderSystem mEasyBuilderSystem;
		private Boolean mPassFail;
		/// <summary>
		/// Set from the constructor's contract; FireInSightValueChanged does nothing while this is
		/// null; Dispose clears it.
		/// </summary>
		private IInspectMyPartManager mInputImageContract;
		private Boolean mUpdateSelectedPixels;

		/// <summary>Constructor.</summary>
		/// <param name="focusTool">The focus EasyBuilder tool.</param>
		/// <param name="easyBuilderSystem">The EasyBuilder System containing the focus EasyBuilder tool.</param>
		/// <param name="contract">The current IInspectMyPartManager contract.</param>
		public LiteUIPixelCount(EasyBuilderTool focusTool, EasyBuilderSystem easyBuilderSystem, IInspectMyPartManager contract)
		{
			// If any argument is null, the constructor returns before InitializeComponent, so no
			// child controls exist and every field stays at its default; the null checks in
			// Dispose allow for this.
			if(focusTool == null || easyBuilderSystem == null || contract == null)
				return;

			this.InitializeComponent();
			// Taken after InitializeComponent, so the laid-out designer size becomes the smallest
			// size the control can shrink to.
			this.MinimumSize = this.Size;

			mTool = focusTool;
			mEasyBuilderSystem = easyBuilderSystem;
			mInputImageContract = contract;
			mInSight = easyBuilderSystem.InSight;
			mEasyBuilderSystem.ResultsChanged += this.mEasyBuilderSystem_ResultsChanged;

			this.InitPassFailPictureBox();
			this.InitWhiteRangeTrackBar();
			this.InitPixelCountTrackBar();
			this.InitAutoRangeButtons();
			this.InitPolarityToggleButton();
			this.InitInvertToggleButton();
			this.InitExecutionTimeDisplay();
			this.InitToolNameTextBox();
			this.InitIncludeInJobPassCheckBox();
			this.InitEnabledComboBox();
			this.InitFixtureToggleButton();
			this.InitDescriptionTextBox();
			this.InitShowDetailsToggleButton();
			// This step may remove the image input label and dropdown from the layout, so it runs
			// after the other child controls are bound.
			this.InitImageInputComboBox(contract);

			// Handlers are attached only after every child has been bound to its cell and InSight.
			this.AttachInSightValueChangedEventHandlers();

			this.UpdateEnableDropdown();
		}

		#region Cleanup

		/// <summary>Releases unmanaged and - optionally - managed resources.</summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose(Boolean disposing)
		{
			// A non-null mTool means the constructor ran to the end, so the handlers in
			// AttachInSightValueChangedEventHandlers were attached and must be detached here.
			if(disposing && mTool != null)
			{
				this.DetachInSightValueChangedEventHandlers();
			}
			if(disposing && mEasyBuilderSystem != null)
			{
				mEasyBuilderSystem.ResultsChanged -= this.mEasyBuilderSystem_ResultsChanged;
			}
			if(disposing && txtName != null)
			{
				// Clearing the name box's system reference stops it from holding the EasyBuilder
				// system after disposal.
				txtName.EasyBuilderSystem = null;
			}
			if(disposing)
			{
				mInputImageContract = null;
			}
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion //Cleanup

		#region Initialization

		private void UpdateEnableDropdown()
		{
			// The enabled dropdown is locked whenever the tool has a parent; with no tool or no
			// parent, it stays editable.
			this.cboEnabled.ForceDisabled = mTool?.Parent != null;
		}

		private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
		{
			this.UpdatePassFailPictureBox();
			this.UpdateAutoRangeButtonsEnabledStatus();
			// A pending auto pixel selection is completed here, after the results produced by auto
			// threshold mode have arrived.
			this.EndUpdateSelectedPixelsIfItsNeeded();
			this.UpdateEnableDropdown();
		}

		private void btnPixelSelectorAuto_Click(object sender, EventArgs e)
		{
			this.BeginUpdateSelectedPixels();
		}

		private void btnPassRangeAuto_Click(object sender, EventArgs e)
		{
			if(mTool != null)
			{
				// The tool recomputes its own pass range limits, and the contract is then
				// notified, because no child control raised a value-changed event for this change.
				mTool.SetRangeLimits();
				this.FireInSightValueChanged();
			}
		}

		private void control_InSightValueChanged(object sender, EventArgs e)
		{
			this.FireInSightValueChanged();
		}

		private void txtName_ToolNameChanged(object sender, SolmetorEditToolNameControl.ToolNameChangedEventArgs e)
		{
			this.FireInSightValueChanged();
		}

		private void InitPassFailPictureBox()
		{
			// The pass status is cached so UpdatePassFailPictureBox swaps the image only when the
			// status flips. The box is sized once, from the first image.
			mPassFail = mTool.PassStatus;
			picPassFail.Image = mPassFail ? (SD.Image)mPassImage : mFailImage;
			picPassFail.Width = picPassFail.Image.Width;
			picPassFail.Height = picPassFail.Image.Height;
		}

		private void InitWhiteRangeTrackBar()
		{
			// The low and high thresholds come from tagged cells. The trackbar's main cell is the
			// polarity tag, the same cell btnPolarity edits.
			trbThreshold.StartCellLocation = ((EasyBuilderSnippet)mTool).FindTaggedLocation("Tag:Low Threshold");
			trbThreshold.EndCellLocation = ((EasyBuilderSnippet)mTool).FindTaggedLocation("Tag:High Threshold");
			trbThreshold.CellLocation = ((EasyBuilderSnippet)mTool).FindTaggedLocation("Tag:Polarity");
			trbThreshold.InSight = mInSight;
		}

		private void InitPixelCountTrackBar()
		{
			trbPixelCount.StartCellLocation = mTool.MinLimitLocation;
			trbPixelCount.EndCellLocation = mTool.MaxLimitLocation;
			trbPixelCount.CellLocation = mTool.ResultLocation;
			trbPixelCount.InvertCellLocation = mTool.InvertLimitLocation;
			trbPixelCount.NumPixelsCellLocation = mTool.NumPixelsLocation;
			// Only the first edit-shape cell is used; if the tool has none, GraphicCellLocation is
			// left unset.
			SolmetorCell cell = mTool.EditShapeCells.FirstOrDefault();
			if(cell != null)
			{
				trbPixelCount.GraphicCellLocation = cell.Location;
			}
			trbPixelCount.InSight = mInSight;
		}

		private void InitAutoRangeButtons()
		{
			btnPixelSelectorAuto.Click += this.btnPixelSelectorAuto_Click;
			btnPassRangeAuto.Click += this.btnPassRangeAuto_Click;
			this.UpdateAutoRangeButtonsEnabledStatus();
		}

		private void InitPolarityToggleButton()
		{
			btnPolarity.CellLocation = ((EasyBuilderSnippet)mTool).FindTaggedLocation("Tag:Polarity");
			btnPolarity.InSight = mInSight;
		}

		private void InitInvertToggleButton()
		{
			btnInvert.CellLocation = mTool.InvertLimitLocation;
			btnInvert.InSight = mInSight;
		}

		private void InitShowDetailsToggleButton()
		{
			btnShowDetails.CellLocation = mTool.ShowDetailsLocation;
			btnShowDetails.InSight = mInSight;
		}

		private void InitExecutionTimeDisplay()
		{
			dispExecutionTime.CellLocation = mTool.ExecutionTimeLocation;
			dispExecutionTime.InSight = mInSight;
		}

		private void InitToolNameTextBox()
		{
			txtName.Tool = mTool;
			txtName.EasyBuilderSystem = mEasyBuilderSystem;
		}

		private void InitIncludeInJobPassCheckBox()
		{
			chkIncludeInJobPass.CellLocation = mTool.IncludeInJobPassLocation;
			chkIncludeInJobPass.InSight = mInSight;
		}

		private void InitEnabledComboBox()
		{
			cboEnabled.CellLocation = mTool.EnableLocation;
			cboEnabled.InSight = mInSight;
		}

		private void InitFixtureToggleButton()
		{
			btnFixture.Init(mEasyBuilderSystem, mTool);
		}

		private void InitDescriptionTextBox()
		{
			txtDescription.CellLocation = mTool.DescriptionLocation;
			txtDescription.InSight = mInSight;
		}

		private void UpdatePassFailPictureBox()
		{
			if(mPassFail != mTool.PassStatus)
			{
				mPassFail = mTool.PassStatus;
				picPassFail.Image = mPassFail ? (SD.Image)mPassImage : mFailImage;
			}
		}

		private void InitImageInputComboBox(IInspectMyPartManager contract)
		{
			cboImageInput.Init(mTool, mEasyBuilderSystem, contract);
			// When the dropdown reports the input image as unsupported, its row is taken out of
			// the layout instead of shown disabled.
			if(!cboImageInput.IsSupported)
				this.HideInputImage();
		}

		private void HideInputImage()
		{
			tlpToolParameters.Controls.Remove(lblImageInput);
			tlpToolParameters.Controls.Remove(cboImageInput);
			cboImageInput.Visible = false;
		}

		private void UpdateAutoRangeButtonsEnabledStatus()
		{
			// Both auto buttons follow the tool's enabled status, and each is written only when it
			// differs from the current value.
			if(btnPixelSelectorAuto.Enabled != mTool.EnabledStatus)
			{
				btnPixelSelectorAuto.Enabled = mTool.EnabledStatus;
			}
			if(btnPassRangeAuto.Enabled != mTool.EnabledStatus)
			{
				btnPassRangeAuto.Enabled = mTool.EnabledStatus;
			}
		}

		private void FireInSightValueChanged()
		{
			// Does nothing once Dispose has cleared the contract.
			mInputImageContract?.HandleInSightValueChanged();
		}

		/// <summary>
		/// This list must stay in step with DetachInSightValueChangedEventHandlers; a control added
		/// here but not there keeps this handler attached after disposal.
		/// </summary>
		private void AttachInSightValueChangedEventHandlers()
		{
			trbThreshold.InSightValueChanged += this.control_InSightValueChanged;
			trbPixelCount.InSightValueChanged += this.control_InSightValueChanged;
			btnPolarity.InSightValueChanged += this.control_InSightValueChanged;
			btnInvert.InSightValueChanged += this.control_InSightValueChanged;
			txtName.ToolNameChanged += this.txtName_ToolNameChanged;
			cboEnabled.InSightValueChanged += this.control_InSightValueChanged;
			btnFixture.InSightValueChanged += this.control_InSightValueChanged;
			txtDescription.InSightValueChanged += this.control_InSightValueChanged;
			btnShowDetails.InSightValueChanged += this.control_InSightValueChanged;
			chkIncludeInJobPass.InSightValueChanged += this.control_InSightValueChanged;
		}

		private void DetachInSightValueChangedEventHandlers()
		{
			trbThreshold.InSightValueChanged -= this.control_InSightValueChanged;
			trbPixelCount.InSightValueChanged -= this.control_InSightValueChanged;
			btnPolarity.InSightValueChanged -= this.control_InSightValueChanged;
			btnInvert.InSightValueChanged -= this.control_InSightValueChanged;
			txtName.ToolNameChanged -= this.txtName_ToolNameChanged;
			cboEnabled.InSightValueChanged -= this.control_InSightValueChanged;
			btnFixture.InSightValueChanged -= this.control_InSightValueChanged;
			txtDescription.InSightValueChanged -= this.control_InSightValueChanged;
			btnShowDetails.InSightValueChanged -= this.control_InSightValueChanged;
			chkIncludeInJobPass.InSightValueChanged -= this.control_InSightValueChanged;
		}

		#endregion //Initialization

		#region Update SelectedPixels

		/// <summary>
		/// Example: a click sets threshold mode to CountPixels.AutoThresholdModeIndex and raises
		/// the flag. The next ResultsChanged calls EndUpdateSelectedPixelsIfItsNeeded, which clears
		/// the flag, sets manual mode with the new threshold values and notifies the contract once.
		/// A second click before results arrive just sets auto mode again.
		/// </summary>
		private void BeginUpdateSelectedPixels()
		{
			CountPixels.UpdateThresholdModeIndex(mEasyBuilderSystem, mTool, CountPixels.AutoThresholdModeIndex);
			mUpdateSelectedPixels = true;
		}

		private void EndUpdateSelectedPixelsIfItsNeeded()
		{
			if(mUpdateSelectedPixels)
			{
				// The flag is cleared before the manual-mode update, so a results update raised
				// during that call does not repeat the step.
				mUpdateSelectedPixels = false;
				CountPixels.SetThresholdModeToManualAndUpdateManualThresholdValuesForLiteUI(mEasyBuilderSystem, mTool);
				this.FireInSightValueChanged();
			}
		}

		#endregion //Update SelectedPixels
	}
}
