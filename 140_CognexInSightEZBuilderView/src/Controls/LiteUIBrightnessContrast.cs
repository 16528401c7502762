/*
 * Settings panel for a brightness or contrast measuring tool. The constructor binds each child
 * editor to one of the tool's cell locations and to the system's InSight object. It picks
 * brightness or contrast wording depending on whether the tool's manager is MeasureContrast. It
 * also subscribes to the system's ResultsChanged event, which refreshes the pass/fail icon, the
 * Auto Range button and the Enabled dropdown. Edits in any bound child, a rename in the name box,
 * or an Auto Range click are all forwarded to the context-pane manager's
 * HandleInSightValueChanged. Dispose removes these subscriptions before releasing components.
 */
using Cognex.Common;
using Cognex.Explorer;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight.Controls.Display.EZBuilder;
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{
	public class LiteUIBrightnessContrast : UserControl
    {
        #region Member variables
        /// <summary>
        /// The two icons are swapped into pbPassFail according to the tool's pass status.
        /// </summary>
        private readonly System.Drawing.Bitmap mPassImage = IconResources.results_LedPass_16;
        private readonly System.Drawing.Bitmap mFailImage = IconResources.results_LedFail_16;

        private readonly EasyBuilderTool mTool;
        private readonly SolmetorInSight mInSight;
        private readonly EasyBuilderSystem mEasyBuilderSystem;

        /// <summary>
        /// Last pass status shown, so the icon is replaced only when the status actually changes.
        /// </summary>
        private bool mPassStatus;
        private bool mIsContrastTool;

        /// <summary>
        /// Cleared in Dispose. FireInSightValueChanged uses a null-conditional call, so
        /// notifications that arrive after disposal are dropped.
        /// </summary>
        private ContextPane.IInspectMyPartManager mInputImageContract;
        #endregion

        #region Constructors

        public LiteUIBrightnessContrast(EasyBuilderTool focusTool, EasyBuilderSystem easyBuilderSystem, ContextPane.IInspectMyPartManager contract)
        {
            // If any argument is null, the constructor returns before InitializeComponent, leaving
            // no child controls and no subscriptions. Dispose's null checks on trbResultRange,
            // mEasyBuilderSystem and txtName cover that case.
            if (focusTool is null || easyBuilderSystem is null || contract is null)
                return;

            InitializeComponent();

            // The size set by the designer and its resources becomes the floor, so the panel
            // cannot be laid out smaller.
            this.MinimumSize = this.Size;

            mTool = focusTool;
            mEasyBuilderSystem = easyBuilderSystem;
            mInSight = easyBuilderSystem.InSight;
            mInputImageContract = contract;
            // Subscribes to the system, so Dispose must remove this handler.
            mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;
            mIsContrastTool = mTool.Manager is Tools.MeasureContrast;

            // Each Init step reads mTool or mInSight, so the steps must run after the field
            // assignments above.
            InitPassFailPictureBox();
            InitBrightnessContrastLabel();
            InitBrightnessContrastTrackBar();
            InitAutoRangeButton();
            InitInvertToggleButton();
            InitExecutionTimeDisplay();
            InitToolNameTextBox();
            InitIncludeInJobPassCheckBox();
            InitEnabledComboBox();
            InitFixtureToggleButton();
            InitDescriptionTextBox();
            InitImageInputComboBox(contract);
            AttachInSightValueChangedEventHandlers();
            // Also re-run on every ResultsChanged, because the tool's Parent can change after
            // construction.
            UpdateEnableDropdown();
        }

        #endregion

        #region Control Events

        private void UpdateEnableDropdown()
        {
            // The Enabled dropdown is forced disabled whenever the tool has a parent, and forced
            // enabled otherwise.
            cboEnabled.ForceDisabled = mTool?.Parent != null;
        }

        protected override void Dispose(bool disposing)
        {
            // A non-null trbResultRange shows that InitializeComponent ran, and so that
            // AttachInSightValueChangedEventHandlers ran too.
            if (disposing && trbResultRange != null)
            {
                DetachInSightValueChangedEventHandlers();
            }

            if (disposing && mEasyBuilderSystem != null)
            {
                mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
            }

            if (disposing && txtName != null)
            {
                txtName.EasyBuilderSystem = null;
            }

            if (disposing)
            {
                mInputImageContract = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
        {
            UpdatePassFailPictureBox();
            UpdateAutoRangeButtonEnabledStatus();

            UpdateEnableDropdown();
        }

        private void btnAutoRange_Click(object sender, EventArgs e)
        {
            if (mTool != null)
            {
                // The manager is notified explicitly here, since the Auto Range button is not
                // among the controls whose InSightValueChanged events are forwarded.
                mTool.SetRangeLimits();

                FireInSightValueChanged();
            }
        }

        private void control_InSightValueChanged(object sender, EventArgs e)
        {
            FireInSightValueChanged();
        }

        private void txtName_ToolNameChanged(object sender, SolmetorEditToolNameControl.ToolNameChangedEventArgs e)
        {
            FireInSightValueChanged();
        }

        #endregion

        #region Helper Methods

        private void InitPassFailPictureBox()
        {
            mPassStatus = mTool.PassStatus;
            pbPassFail.Image = mPassStatus ? mPassImage : mFailImage;
            // The picture box is sized to the icon only here. UpdatePassFailPictureBox later swaps
            // the image without resizing the box.
            pbPassFail.Width = pbPassFail.Image.Width;
            pbPassFail.Height = pbPassFail.Image.Height;
        }

        private void InitBrightnessContrastLabel()
        {
            String ContrastOrBrightness = mIsContrastTool ? FrameworkStrings.Contrast : FrameworkStrings.Brightness;
            // For a contrast tool, the MeterAndPassRange format string receives the Contrast
            // string in its placeholder; otherwise it receives Brightness.
            lblBrightnessMeterAndPassRange.Text = string.Format(FrameworkStrings.MeterAndPassRange, ContrastOrBrightness);
        }

        private void InitBrightnessContrastTrackBar()
        {
            // The track bar takes four cells: the result, the minimum and maximum limits, and the
            // invert flag. The invert cell is also bound to btnInvert below.
            trbResultRange.IsContrastTrackBar = mIsContrastTool;
            trbResultRange.CellLocation = mTool.ResultLocation;
            trbResultRange.StartCellLocation = mTool.MinLimitLocation;
            trbResultRange.EndCellLocation = mTool.MaxLimitLocation;
            trbResultRange.InvertCellLocation = mTool.InvertLimitLocation;
            trbResultRange.InSight = mInSight;
        }

        private void InitAutoRangeButton()
        {
            btnAutoRange.Click += btnAutoRange_Click;
            // Sets the starting enabled state from the tool. Later changes come from
            // ResultsChanged.
            UpdateAutoRangeButtonEnabledStatus();
        }

        private void InitInvertToggleButton()
        {
            btnInvert.CellLocation = mTool.InvertLimitLocation;
            btnInvert.InSight = mInSight;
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
        private void InitImageInputComboBox(ContextPane.IInspectMyPartManager contract)
        {
            cboImageInput.Init(mTool, mEasyBuilderSystem, contract);
            // When the tool has no image input, the whole input-image row is taken out of the
            // layout.
            if (!cboImageInput.IsSupported)
            {
                HideInputImage();
            }
        }
        private void HideInputImage()
        {
            // Both controls are removed from the table, not just hidden, so their row holds no
            // controls. The combo is also made invisible.
            tlpToolParameters.Controls.Remove(lblImageInput);
            tlpToolParameters.Controls.Remove(cboImageInput);
            cboImageInput.Visible = false;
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
            // Unlike the other cell-bound editors, the fixture control is set up from the system
            // and the tool rather than from a cell location.
            btnFixture.Init(mEasyBuilderSystem, mTool);
        }

        private void InitDescriptionTextBox()
        {
            txtDescription.CellLocation = mTool.DescriptionLocation;
            txtDescription.InSight = mInSight;
        }

        private void UpdatePassFailPictureBox()
        {
            // Compares first so that a ResultsChanged event with an unchanged status does not
            // reassign the image.
            if (mPassStatus != mTool.PassStatus)
            {
                mPassStatus = mTool.PassStatus;
                pbPassFail.Image = mPassStatus ? mPassImage : mFailImage;
            }
        }

        private void UpdateAutoRangeButtonEnabledStatus()
        {
            // Tracks the tool's EnabledStatus, so Auto Range is available only while the tool is
            // enabled.
            if (btnAutoRange.Enabled != mTool.EnabledStatus)
            {
                btnAutoRange.Enabled = mTool.EnabledStatus;
            }
        }

        private void FireInSightValueChanged()
        {
            mInputImageContract?.HandleInSightValueChanged();
        }

        private void AttachInSightValueChangedEventHandlers()
        {
            // The name box reports renames through ToolNameChanged, which uses its own event-args
            // type, so it needs a separate handler.
            trbResultRange.InSightValueChanged += control_InSightValueChanged;
            btnInvert.InSightValueChanged += control_InSightValueChanged;
            txtName.ToolNameChanged += txtName_ToolNameChanged;
            cboEnabled.InSightValueChanged += control_InSightValueChanged;
            btnFixture.InSightValueChanged += control_InSightValueChanged;
            txtDescription.InSightValueChanged += control_InSightValueChanged;
            chkIncludeInJobPass.InSightValueChanged += control_InSightValueChanged;
        }

        private void DetachInSightValueChangedEventHandlers()
        {
            // Must list the same controls and handlers as AttachInSightValueChangedEventHandlers,
            // or a child would keep a reference to this panel after Dispose.
            trbResultRange.InSightValueChanged -= control_InSightValueChanged;
            btnInvert.InSightValueChanged -= control_InSightValueChanged;
            txtName.ToolNameChanged -= txtName_ToolNameChanged;
            cboEnabled.InSightValueChanged -= control_InSightValueChanged;
            btnFixture.InSightValueChanged -= control_InSightValueChanged;
            txtDescription.InSightValueChanged -= control_InSightValueChanged;
            chkIncludeInJobPass.InSightValueChanged -= control_InSightValueChanged;
        }
    #endregion

        #region Component Designer generated code

        /// <summary>
        /// Most layout values come from the resource file through ApplyResources. HideInputImage
        /// relies on lblImageInput and cboImageInput being placed in tlpToolParameters here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiteUIBrightnessContrast));
            this.tblSettings = new System.Windows.Forms.TableLayoutPanel();
            this.trbResultRange = new SolmetorLiteBrightnessContrastResultAndPassRangeTrackBarControl();
            this.lblBrightnessMeterAndPassRange = new EZLabel();
            this.btnAutoRange = new Cognex.Controls.Button();
            this.trackBarRange1 = new Telerik.WinControls.UI.TrackBarRange();
            this.default2 = new Telerik.WinControls.UI.TrackBarRange();
            this.pbPassFail = new System.Windows.Forms.PictureBox();
            this.tlpToolParameters = new System.Windows.Forms.TableLayoutPanel();
            this.lblImageInput = new EZLabel();
            this.ezLabel1 = new EZLabel();
            this.lblToolName = new EZLabel();
            this.txtName = new SolmetorEditToolNameControl();
            this.btnFixture = new SolmetorLiteFixtureControl();
            this.lblEnabled = new EZLabel();
            this.cboEnabled = new SolmetorComboBoxControl();
            this.txtDescription = new SolmetorEditStringControl();
            this.lblDescription = new EZLabel();
            this.lblFixture = new EZLabel();
            this.chkIncludeInJobPass = new SolmetorCheckBoxControl();
            this.cboImageInput = new ImageDropdownControl();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpPassFailParameters = new System.Windows.Forms.TableLayoutPanel();
            this.tlpPassFail = new System.Windows.Forms.TableLayoutPanel();
            this.lblPassFail = new EZLabel();
            this.tlpAutoRange = new System.Windows.Forms.TableLayoutPanel();
            this.btnInvert = new SolmetorLiteInvertControl();
            this.lblExecutionTime = new EZLabel();
            this.dispExecutionTime = new SolmetorFloatDisplayControl();
            this.tblSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPassFail)).BeginInit();
            this.tlpToolParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageInput)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.tlpPassFailParameters.SuspendLayout();
            this.tlpPassFail.SuspendLayout();
            this.tlpAutoRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblSettings
            // 
            resources.ApplyResources(this.tblSettings, "tblSettings");
            this.tblSettings.Controls.Add(this.trbResultRange, 1, 1);
            this.tblSettings.Controls.Add(this.lblBrightnessMeterAndPassRange, 0, 0);
            this.tblSettings.Controls.Add(this.btnAutoRange, 0, 1);
            this.tblSettings.Name = "tblSettings";
            // 
            // trbResultRange
            // 
            resources.ApplyResources(this.trbResultRange, "trbResultRange");
            this.trbResultRange.ForceDisabled = false;
            this.trbResultRange.IsContrastTrackBar = false;
            this.trbResultRange.Name = "trbResultRange";
            this.trbResultRange.TabStop = false;
            // 
            // lblBrightnessMeterAndPassRange
            // 
            resources.ApplyResources(this.lblBrightnessMeterAndPassRange, "lblBrightnessMeterAndPassRange");
            this.tblSettings.SetColumnSpan(this.lblBrightnessMeterAndPassRange, 2);
            this.lblBrightnessMeterAndPassRange.Name = "lblBrightnessMeterAndPassRange";
            this.lblBrightnessMeterAndPassRange.TabStop = false;
            // 
            // btnAutoRange
            // 
            resources.ApplyResources(this.btnAutoRange, "btnAutoRange");
            this.btnAutoRange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAutoRange.Name = "btnAutoRange";
            this.btnAutoRange.TextWrap = false;
            this.btnAutoRange.UseVisualStyleBackColor = true;
            // 
            // trackBarRange1
            // 
            this.trackBarRange1.End = 120F;
            // 
            // default2
            // 
            this.default2.End = 128F;
            this.default2.Text = "default2";
            // 
            // pbPassFail
            // 
            resources.ApplyResources(this.pbPassFail, "pbPassFail");
            this.pbPassFail.Name = "pbPassFail";
            this.pbPassFail.TabStop = false;
            // 
            // tlpToolParameters
            // 
            resources.ApplyResources(this.tlpToolParameters, "tlpToolParameters");
            this.tlpToolParameters.Controls.Add(this.lblImageInput, 0, 1);
            this.tlpToolParameters.Controls.Add(this.ezLabel1, 0, 2);
            this.tlpToolParameters.Controls.Add(this.lblToolName, 0, 0);
            this.tlpToolParameters.Controls.Add(this.txtName, 1, 0);
            this.tlpToolParameters.Controls.Add(this.btnFixture, 1, 4);
            this.tlpToolParameters.Controls.Add(this.lblEnabled, 0, 3);
            this.tlpToolParameters.Controls.Add(this.cboEnabled, 1, 3);
            this.tlpToolParameters.Controls.Add(this.txtDescription, 1, 5);
            this.tlpToolParameters.Controls.Add(this.lblDescription, 0, 5);
            this.tlpToolParameters.Controls.Add(this.lblFixture, 0, 4);
            this.tlpToolParameters.Controls.Add(this.chkIncludeInJobPass, 1, 2);
            this.tlpToolParameters.Controls.Add(this.cboImageInput, 1, 1);
            this.tlpToolParameters.Name = "tlpToolParameters";
            // 
            // lblImageInput
            // 
            resources.ApplyResources(this.lblImageInput, "lblImageInput");
            this.lblImageInput.Name = "lblImageInput";
            this.lblImageInput.TabStop = false;
            // 
            // ezLabel1
            // 
            resources.ApplyResources(this.ezLabel1, "ezLabel1");
            this.ezLabel1.Name = "ezLabel1";
            this.ezLabel1.TabStop = false;
            // 
            // lblToolName
            // 
            resources.ApplyResources(this.lblToolName, "lblToolName");
            this.lblToolName.Name = "lblToolName";
            this.lblToolName.TabStop = false;
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // btnFixture
            // 
            resources.ApplyResources(this.btnFixture, "btnFixture");
            this.btnFixture.Name = "btnFixture";
            // 
            // lblEnabled
            // 
            resources.ApplyResources(this.lblEnabled, "lblEnabled");
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.TabStop = false;
            // 
            // cboEnabled
            // 
            resources.ApplyResources(this.cboEnabled, "cboEnabled");
            this.cboEnabled.ForceDisabled = false;
            this.cboEnabled.Name = "cboEnabled";
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = false;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.ForceDisabled = false;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.TabStop = false;
            // 
            // lblFixture
            // 
            resources.ApplyResources(this.lblFixture, "lblFixture");
            this.lblFixture.Name = "lblFixture";
            this.lblFixture.TabStop = false;
            // 
            // chkIncludeInJobPass
            // 
            resources.ApplyResources(this.chkIncludeInJobPass, "chkIncludeInJobPass");
            this.chkIncludeInJobPass.CheckBoxText = null;
            this.chkIncludeInJobPass.ForceDisabled = false;
            this.chkIncludeInJobPass.ListBoxText = null;
            this.chkIncludeInJobPass.ListBoxToolTip = null;
            this.chkIncludeInJobPass.Name = "chkIncludeInJobPass";
            this.chkIncludeInJobPass.UseCheckBoxText = false;
            // 
            // cboImageInput
            // 
            resources.ApplyResources(this.cboImageInput, "cboImageInput");
            this.cboImageInput.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboImageInput.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboImageInput.Name = "cboImageInput";
            this.cboImageInput.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboImageInput.SelectedTextValue = null;
            this.cboImageInput.SuspendSelectionEvents = false;
            this.cboImageInput.ThemeName = "ControlDefault";
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.tlpPassFailParameters, 0, 0);
            this.tlpMain.Controls.Add(this.tlpToolParameters, 2, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // tlpPassFailParameters
            // 
            resources.ApplyResources(this.tlpPassFailParameters, "tlpPassFailParameters");
            this.tlpPassFailParameters.Controls.Add(this.tlpPassFail, 0, 0);
            this.tlpPassFailParameters.Controls.Add(this.tblSettings, 0, 1);
            this.tlpPassFailParameters.Controls.Add(this.tlpAutoRange, 0, 2);
            this.tlpPassFailParameters.Name = "tlpPassFailParameters";
            // 
            // tlpPassFail
            // 
            resources.ApplyResources(this.tlpPassFail, "tlpPassFail");
            this.tlpPassFail.Controls.Add(this.pbPassFail, 0, 0);
            this.tlpPassFail.Controls.Add(this.lblPassFail, 1, 0);
            this.tlpPassFail.Name = "tlpPassFail";
            // 
            // lblPassFail
            // 
            resources.ApplyResources(this.lblPassFail, "lblPassFail");
            this.lblPassFail.Name = "lblPassFail";
            this.lblPassFail.TabStop = false;
            // 
            // tlpAutoRange
            // 
            resources.ApplyResources(this.tlpAutoRange, "tlpAutoRange");
            this.tlpAutoRange.Controls.Add(this.btnInvert, 1, 0);
            this.tlpAutoRange.Controls.Add(this.lblExecutionTime, 3, 0);
            this.tlpAutoRange.Controls.Add(this.dispExecutionTime, 4, 0);
            this.tlpAutoRange.Name = "tlpAutoRange";
            // 
            // btnInvert
            // 
            resources.ApplyResources(this.btnInvert, "btnInvert");
            this.btnInvert.ForceDisabled = false;
            this.btnInvert.Name = "btnInvert";
            // 
            // lblExecutionTime
            // 
            resources.ApplyResources(this.lblExecutionTime, "lblExecutionTime");
            this.lblExecutionTime.Name = "lblExecutionTime";
            this.lblExecutionTime.TabStop = false;
            // 
            // dispExecutionTime
            // 
            resources.ApplyResources(this.dispExecutionTime, "dispExecutionTime");
            this.dispExecutionTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dispExecutionTime.ForceDisabled = false;
            this.dispExecutionTime.Name = "dispExecutionTime";
            this.dispExecutionTime.TabStop = false;
            // 
            // LiteUIBrightnessContrast
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.tlpMain);
            this.Name = "LiteUIBrightnessContrast";
            this.tblSettings.ResumeLayout(false);
            this.tblSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPassFail)).EndInit();
            this.tlpToolParameters.ResumeLayout(false);
            this.tlpToolParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageInput)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpPassFailParameters.ResumeLayout(false);
            this.tlpPassFailParameters.PerformLayout();
            this.tlpPassFail.ResumeLayout(false);
            this.tlpAutoRange.ResumeLayout(false);
            this.tlpAutoRange.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private EZLabel lblToolName;
        private EZLabel lblEnabled;
        private EZLabel lblDescription;
        private EZLabel lblExecutionTime;
        private System.Windows.Forms.TableLayoutPanel tblSettings;
        private Telerik.WinControls.UI.TrackBarRange trackBarRange1;
        private Telerik.WinControls.UI.TrackBarRange default2;
        private EZLabel lblPassFail;
        private SolmetorFloatDisplayControl dispExecutionTime;
        private System.Windows.Forms.PictureBox pbPassFail;
        private System.Windows.Forms.TableLayoutPanel tlpToolParameters;
        private SolmetorLiteInvertControl btnInvert;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpPassFailParameters;
        private System.Windows.Forms.TableLayoutPanel tlpPassFail;
        private System.Windows.Forms.TableLayoutPanel tlpAutoRange;
        private SolmetorLiteBrightnessContrastResultAndPassRangeTrackBarControl trbResultRange;
        private EZLabel lblFixture;
        private EZLabel lblBrightnessMeterAndPassRange;
        private Cognex.Controls.Button btnAutoRange;
        private EZLabel ezLabel1;
        private EZLabel lblImageInput;
        private SolmetorEditToolNameControl txtName;
        private SolmetorLiteFixtureControl btnFixture;
        private SolmetorComboBoxControl cboEnabled;
        private SolmetorEditStringControl txtDescription;
        private SolmetorCheckBoxControl chkIncludeInJobPass;
        private ImageDropdownControl cboImageInput;
}
}
