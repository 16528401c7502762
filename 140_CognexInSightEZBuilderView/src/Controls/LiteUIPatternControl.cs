/*
 * Binds child editors to the cells of one EasyBuilder tool and forwards their edits. The
 * constructor runs a series of Init methods that give each child a cell location, mostly found by
 * tag on the tool, plus the InSight connection. The same step removes controls that do not apply:
 * the invert button for locate tools, the train input when it offers fewer than two items, the
 * fixture row on one camera family check, and the image input when it is unsupported. Once setup
 * is done, every child value change is routed to the IInspectMyPartManager contract. System
 * ResultsChanged events refresh the pass/fail LED and the Enabled dropdown, and Dispose unhooks
 * the handlers that were attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.Extensions;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Controls
{
    public partial class LiteUIPatternControl : UserControl
    {
        private readonly EasyBuilderTool mTool;
        private readonly EasyBuilderSystem mEasyBuilderSystem;
        private readonly SolmetorInSight mInSight;
        private readonly EventHandler mTrainButtonHandler;
        private readonly Bitmap mPassImage = IconResources.results_LedPass_16;
        private readonly Bitmap mFailImage = IconResources.results_LedFail_16;
        private readonly bool mIsLocationPattern;
        private bool mPassStatus;
        private IInspectMyPartManager mInputImageContract;

        /// <summary>
        /// If any argument is null the constructor returns before InitializeComponent, leaving an
        /// empty control with every field unset; Dispose's null checks exist for that case.
        /// </summary>
        public LiteUIPatternControl(EasyBuilderTool focusTool,
            EasyBuilderSystem easyBuilderSystem,
            EventHandler trainButtonHandler,
            IInspectMyPartManager contract)
        {
            if (focusTool == null || easyBuilderSystem == null || trainButtonHandler == null || contract == null)
            {
                return;
            }

            InitializeComponent();

            // Captures the size applied by the resources in InitializeComponent, so the control
            // cannot be shrunk below its laid-out size.
            MinimumSize = Size;
            mTool = focusTool;
            mEasyBuilderSystem = easyBuilderSystem;
            mInSight = easyBuilderSystem.InSight;
            mTrainButtonHandler = trainButtonHandler;
            mInputImageContract = contract;
            // This flag decides which rotation tag is read, whether the invert cell is used, and
            // whether the invert button and fixture row are kept.
            mIsLocationPattern = mTool.Manager.IsLocateTool;

            // Must be paired with the unsubscription in Dispose, or the system would keep this
            // control alive and keep calling it after disposal.
            mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;
            InitPassFailPictureBox();
            InitAngleToleranceTrackBar();
            InitPartFindingMeterTrackBar();
            InitScaleToleranceToggleButton();
            InitTimeoutControl();
            InitInvertToggleButton();
            InitExecutionTimeDisplay();
            InitToolNameTextBox();
            InitIncludeInJobPassCheckBox();
            InitEnabledComboBox();
            InitTrainInputComboBox();
            InitFixtureLabel();
            InitFixtureToggleButton();
            InitDescriptionTextBox();
            InitPictureTrainBox();
            InitImageInputComboBox(contract);
            AttachInSightValueChangedEventHandlers();
            UpdateEnableDropdown();
        }

        protected override void Dispose(bool disposing)
        {
            // Each guard checks the field its cleanup needs, because the early-return constructor
            // path leaves mTool, mEasyBuilderSystem and the designer controls null.
            if (disposing && mTool != null)
            {
                DetachInSightValueChangedEventHandlers();
            }

            if (disposing && mEasyBuilderSystem != null)
            {
                mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
            }

            if (disposing && txtToolName != null)
            {
                txtToolName.EasyBuilderSystem = null;
            }

            if (disposing)
            {
                // Clearing the contract makes FireInSightValueChanged a no-op for any event that
                // arrives during or after disposal.
                mInputImageContract = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void UpdateEnableDropdown()
        {
            // The Enabled choice is locked whenever the tool has a parent; this is re-evaluated at
            // startup and on every results change.
            cboEnabled.ForceDisabled = mTool?.Parent != null;
        }

        private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
        {
            UpdatePassFailPictureBox();
            UpdateEnableDropdown();
        }

        private void control_InSightValueChanged(object sender, EventArgs e)
        {
            FireInSightValueChanged();
        }
        
        private void cboTrainInput_InSightValueChanged(object sender, EventArgs e)
        {
            FireInSightValueChanged();
            ValidateTrainInputType();
        }
        
        /// <summary>
        /// Takes the selected text and the display text of each valid input cell, then pairs the
        /// match position with the IO module input line at the same position. For example, if the
        /// selection equals the third valid cell's text (index 2), lines[2] must be an
        /// EventTrigger, otherwise the error shows the formatted message. A selection with no match
        /// gives index -1, so errorMsg stays null and any error is cleared.
        /// </summary>
        private void ValidateTrainInputType()
        {
            try
            {
                var selection = cboTrainInput.RootComboBoxControl.SelectedText;
                var filteredTools = mTool.GetValidInputCells(x => x.SignalNamesRange).Select(x => mEasyBuilderSystem.GetCell(x).Text);

                var lines = mEasyBuilderSystem.InSight.Sensor.GetSettings().ActiveIOModuleLines.Inputs.Items;
                var index = filteredTools.IndexOf(s => s == selection);
                string errorMsg = null;

                if (index >= 0 && lines[index].Type != SolmetorInputType.EventTrigger)
                {
                    errorMsg = String.Format(EZBuilderView.Resources.EZBuilderView.EventInputMustBeEventTrigger, selection);
                }
                
                // A null message clears the error icon, so a valid or unmatched selection removes
                // a previous warning.
                errorProvider.SetError(cboTrainInput, errorMsg);
                errorProvider.SetIconAlignment(cboTrainInput, ErrorIconAlignment.MiddleLeft);
            }
            catch
            {
                // Any exception, such as an index beyond the input lines or missing settings,
                // clears the error rather than propagating.
                errorProvider.SetError(cboTrainInput, null);
            }
        }

        private void txtToolName_ToolNameChanged(object sender, SolmetorEditToolNameControl.ToolNameChangedEventArgs e)
        {
            FireInSightValueChanged();
        }

        private void InitPassFailPictureBox()
        {
            // The cached status lets UpdatePassFailPictureBox swap the image only when the status
            // actually changes; the box is sized to the bitmap here once.
            mPassStatus = mTool.PassStatus;
            pbPassFail.Image = mPassStatus ? mPassImage : mFailImage;
            pbPassFail.Width = pbPassFail.Image.Width;
            pbPassFail.Height = pbPassFail.Image.Height;
        }

        private void InitAngleToleranceTrackBar()
        {
            trbAngleTolerance.GraphicCellLocation = mTool.ModelImageLocation;
            // Locate tools expose the tolerance under "Rotation Tolerance", other pattern tools
            // under "Angle Tolerance".
            trbAngleTolerance.CellLocation = mIsLocationPattern
                ? mTool.FindTaggedLocation("Tag:Rotation Tolerance")
                : mTool.FindTaggedLocation("Tag:Angle Tolerance");
            trbAngleTolerance.InSight = mInSight;
        }

        private void InitPartFindingMeterTrackBar()
        {
            trbPartFindingMeter.ValueCellLocation = mTool.FindTaggedLocation("Score");
            trbPartFindingMeter.CellLocation = mTool.FindTaggedLocation("Tag:Accept Threshold");
            trbPartFindingMeter.ToolPassCellLocation = mTool.ToolPassLocation;
            // Only non-locate tools have an invert cell, matching InitInvertToggleButton, which
            // removes the invert button for locate tools.
            trbPartFindingMeter.UseInvertCell = !mIsLocationPattern;
            if (trbPartFindingMeter.UseInvertCell)
            {
                trbPartFindingMeter.InvertCellLocation = mTool.FindTaggedLocation("Tag:Invert");
            }
            trbPartFindingMeter.InSight = mInSight;
        }

        private void InitScaleToleranceToggleButton()
        {
            btnScaleTolerance.CellLocation = mTool.FindTaggedLocation("Tag:Scale Tolerance");
            btnScaleTolerance.InSight = mInSight;
        }

        private void InitTimeoutControl()
        {
            ctlTimeout.EnabledStatusCellLocation = mTool.EnabledStatusLocation;
            ctlTimeout.ManualTimeoutCellLocation = mTool.FindTaggedLocation("Tag:Manual Timeout");
            ctlTimeout.TimeoutCellLocation = mTool.FindTaggedLocation("Tag:Timeout");
            ctlTimeout.InSight = mInSight;
        }

        private void InitInvertToggleButton()
        {
            // For locate tools the button is taken out of the layout and never gets a cell
            // location or InSight connection.
            if (mIsLocationPattern)
            {
                tlpInvert.Controls.Remove(btnInvert);
                return;
            }

            btnInvert.CellLocation = mTool.FindTaggedLocation("Tag:Invert");
            btnInvert.InSight = mInSight;
        }

        private void InitExecutionTimeDisplay()
        {
            fdcExecutionTime.CellLocation = mTool.ExecutionTimeLocation;
            fdcExecutionTime.InSight = mInSight;
        }

        private void InitToolNameTextBox()
        {
            txtToolName.Tool = mTool;
            txtToolName.EasyBuilderSystem = mEasyBuilderSystem;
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
        
        private void InitTrainInputComboBox()
        {
            cboTrainInput.CellLocation = mTool.EventInputLocation;
            cboTrainInput.InSight = mInSight;

            // With fewer than two items there is nothing to choose, so the combo and its label are
            // removed; validation below still runs on the combo.
            if (cboTrainInput.RootComboBoxControl.Items.Count < 2)
            {
                tlpToolParameters.Controls.Remove(cboTrainInput);
                tlpToolParameters.Controls.Remove(lblTrainInput);
            }

            ValidateTrainInputType();
        }

        private void InitFixtureLabel()
        {
            // Uses the same condition as InitFixtureToggleButton so the label and button are
            // removed together.
            if (mIsLocationPattern && mEasyBuilderSystem.Family.IsIs2000_100SeriesLowEnd())
            {
                tlpToolParameters.Controls.Remove(lblFixture);
            }
        }

        private void InitFixtureToggleButton()
        {
            if (mIsLocationPattern && mEasyBuilderSystem.Family.IsIs2000_100SeriesLowEnd())
            {
                tlpToolParameters.Controls.Remove(btnFixture);
            }
            else
            {
                // Only the kept button is initialised; a removed one is never given the system or
                // tool.
                btnFixture.Init(mEasyBuilderSystem, mTool);
            }
        }

        private void InitDescriptionTextBox()
        {
            txtDescription.CellLocation = mTool.DescriptionLocation;
            txtDescription.InSight = mInSight;
        }

        private void InitImageInputComboBox(IInspectMyPartManager contract)
        {
            cboImageInput.Init(mTool, mEasyBuilderSystem, contract);

            // Support is known only after Init, so this check must follow it.
            if (!cboImageInput.IsSupported)
            {
                HideInputImage();
            }
        }

        private void HideInputImage()
        {
            tlpToolParameters.Controls.Remove(lblImageInput);
            tlpToolParameters.Controls.Remove(cboImageInput);
            // Hidden as well as removed from the table.
            cboImageInput.Visible = false;
        }

        /// <summary>
        /// Builds the model picture with the train button handler and places it in row 0, two
        /// columns right of the pass/fail table. With the designer putting tlpPassFailParameters in
        /// column 0, it lands in column 2, between it and the tool parameters in column 4. It needs
        /// tlpMain from InitializeComponent, and the layout keeps the only reference to it.
        /// </summary>
        private void InitPictureTrainBox()
        {
            var pictureWindow = new EasyBuilderPictureBox(mEasyBuilderSystem, mTool, mTrainButtonHandler);
            pictureWindow.UpdateTrainButtonPositionForLiteUI();
            pictureWindow.Dock = DockStyle.Top;
            var passCellPosition = tlpMain.GetCellPosition(tlpPassFailParameters);
            var passFailColumn = passCellPosition.Column + 2;
            tlpMain.Controls.Add(pictureWindow, passFailColumn, 0);
        }

        private void UpdatePassFailPictureBox()
        {
            // Called on every results change; comparing with the cached value avoids reassigning
            // the image when nothing changed.
            if (mPassStatus != mTool.PassStatus)
            {
                mPassStatus = mTool.PassStatus;
                pbPassFail.Image = mPassStatus ? mPassImage : mFailImage;
            }
        }

        /// <summary>
        /// Every subscription here has a matching removal in
        /// DetachInSightValueChangedEventHandlers; the scale tolerance guard is repeated there so
        /// both sides agree.
        /// </summary>
        private void AttachInSightValueChangedEventHandlers()
        {
            trbAngleTolerance.InSightValueChanged += control_InSightValueChanged;
            trbPartFindingMeter.InSightValueChanged += control_InSightValueChanged;
            btnInvert.InSightValueChanged += control_InSightValueChanged;
            if (tlpInvert.Controls.Contains(btnScaleTolerance))
            {
                btnScaleTolerance.InSightValueChanged += control_InSightValueChanged;
            }

            ctlTimeout.InSightValueChanged += control_InSightValueChanged;
            // The tool name editor raises its own event type, so it needs a separate handler.
            txtToolName.ToolNameChanged += txtToolName_ToolNameChanged;
            cboEnabled.InSightValueChanged += control_InSightValueChanged;
            // The train input also revalidates its event-trigger requirement on each change.
            cboTrainInput.InSightValueChanged += cboTrainInput_InSightValueChanged;
            btnFixture.InSightValueChanged += control_InSightValueChanged;
            txtDescription.InSightValueChanged += control_InSightValueChanged;
            chkIncludeInJobPass.InSightValueChanged += control_InSightValueChanged;
        }

        private void DetachInSightValueChangedEventHandlers()
        {
            trbAngleTolerance.InSightValueChanged -= control_InSightValueChanged;
            trbPartFindingMeter.InSightValueChanged -= control_InSightValueChanged;
            btnInvert.InSightValueChanged -= control_InSightValueChanged;
            if (tlpInvert.Controls.Contains(btnScaleTolerance))
            {
                btnScaleTolerance.InSightValueChanged -= control_InSightValueChanged;
            }

            ctlTimeout.InSightValueChanged -= control_InSightValueChanged;
            txtToolName.ToolNameChanged -= txtToolName_ToolNameChanged;
            cboEnabled.InSightValueChanged -= control_InSightValueChanged;
            cboTrainInput.InSightValueChanged -= cboTrainInput_InSightValueChanged;
            btnFixture.InSightValueChanged -= control_InSightValueChanged;
            txtDescription.InSightValueChanged -= control_InSightValueChanged;
            chkIncludeInJobPass.InSightValueChanged -= control_InSightValueChanged;
        }

        private void FireInSightValueChanged()
        {
            // The contract is null after Dispose, so late events are ignored instead of reaching a
            // released contract.
            mInputImageContract?.HandleInSightValueChanged();
        }
    }
}
