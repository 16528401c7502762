/*
 * A WinForms editor for a CogImageAverageTool, built on CogToolEditControlBaseV2, whose controls
 * are bound by path to the tool through the inherited property provider. Subject changes arrive
 * through InitializeFromSubject and SubjectValuesChanged. These refresh the cached run-parameter
 * flag and the Reset button, and pass the subject and its input image on to the region editor. A
 * Reset click goes to SafeReset, which queues Reset on the delegate queue while the subject is in
 * use and otherwise calls it at once. The constructor localizes all text after the designer setup
 * has assigned its placeholder strings.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;
using Cognex.VisionPro.Implementation;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Cognex.VisionPro.ImageProcessing
{
    /// <summary>
    /// Adds Region and Graphics tabs next to the inherited Settings tab, plus a Reset button and a
    /// read-only image count on the Settings tab.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogImageAverageEditV2))]
    public class CogImageAverageEditV2 : CogToolEditControlBaseV2
    {
        /// <summary>
        /// Records whether the subject had RunParams when last checked, so
        /// RefreshBtnResetEnablement can read a field instead of querying the subject.
        /// </summary>
        bool mHasRunParams;
        private System.ComponentModel.IContainer components = null;
        private Label lblShowInputImage;
        private CheckBox chkShowXformRgnImage;
        private CheckBox chkShowRegion;
        private RadioButton radShowInputImage2;
        private RadioButton radShowInputImage1;
        private RadioButton radShowInputImage;
        private GroupBox grpDiagDisplay;
        private CheckBox chkShowStandardDevImage;
        private CheckBox chkShowAvgImage;
        private GroupBox grpRslts;
        private ComboBox cboRegionMode;
        private Label lblRegionMode;
        /// <summary>
        /// The designer binds this control to the path "Region". This class gives it the same
        /// subject and input image as the editor.
        /// </summary>
        private CogToolRegionEditV2 ctrlToolRegion1;
        private CheckBox chkStandardDevEnabled;
        private Label lblNumImages;
        private Button btnReset;
        private TabPage tpgRegion;
        private TabPage tpgGraphics;
        /// <summary>
        /// Read-only and bound to RunParams.NumImages, so it only displays the count.
        /// </summary>
        private TextBox txtNumImages;

        // constructor
        public CogImageAverageEditV2()
        {
            // Required by the WinForms designer
            InitializeComponent();

            // Additional initialization
            InitializeBtnReset();
            // InitializeBtnReset runs before any subject is set, so mHasRunParams is still false
            // and the button starts disabled.
            InitializeCboRegionMode();
            InitializeCtrlToolRegion1();
            // Runs after InitializeComponent so the localized strings replace the "~"-prefixed
            // designer text.
            LocalizeStrings();
        }

        // Subject property
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogImageAverageTool Subject
        {
            get
            {
                // The as-cast returns null when there is no subject or it is not a
                // CogImageAverageTool, and both private accessors below then return null.
                return GetSubject() as CogImageAverageTool;
            }
            set
            {
                SetSubject(value);
            }
        }

        // handle change to subject and other controls
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            // A subject can lack RunParams, so the flag is recomputed on every new subject before
            // the button state is refreshed.
            mHasRunParams = RunParams != null;
            RefreshBtnResetEnablement();
            ctrlToolRegion1.Subject = Subject;
            ctrlToolRegion1.Image = InputImage;
        }
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            // When bit 1024 of the state flags is set, the RunParams presence is read again and
            // the button state follows it.
            if ((e.StateFlags & 1024L) != 0)
            {
                mHasRunParams = RunParams != null;
                RefreshBtnResetEnablement();
            }
            // When the input changes, also update the region
            if ((e.StateFlags & 256L) != 0)
            {
                ctrlToolRegion1.Image = InputImage;
            }
            // The base handler runs after the local updates.
            base.SubjectValuesChanged(sender, e);
        }
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            // Button enablement depends on SubjectInUse, so a change to it must refresh the
            // button.
            RefreshBtnResetEnablement();
        }
        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();
            // EnableDelegateQueuing is the other input to button enablement.
            RefreshBtnResetEnablement();
        }

        // handle help button
        protected override void OnHelpClick()
        {
            ShowBrowsigatorHelp("CogImageAverageEditV2", LocalizeString("RkBrowsigatorCogImageAverageEditV2"), "ControlReference.chm", "Cognex.ImageAverage.html");
        }

        // handle reset button
        private void InitializeBtnReset()
        {
            RefreshBtnResetEnablement();
            // hook the click to the button
            btnReset.Click += new System.EventHandler(btnReset_Click);
        }
        private void btnReset_Click(object sender, System.EventArgs e)
        {
            SafeReset();
        }
        /// <summary>
        /// While the subject is in use, Reset is enqueued with no arguments on the property
        /// provider's delegate queue instead of running now. The button is enabled in that state
        /// only when delegate queuing is on.
        /// </summary>
        private void SafeReset()
        {
            if (SubjectInUse)
            {
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(Reset), null));
            }
            else
            {
                Reset();
            }
        }
        private void Reset()
        {
            AssertSafe();
            // With no subject, or a subject without run parameters, the reset does nothing.
            if (RunParams != null)
            {
                RunParams.Reset();
            }
        }

        // handle Region Mode
        private void InitializeCboRegionMode()
        {
            // Keys are region-mode enum values and values are localized labels. Only these two
            // modes get an entry.
            Hashtable regionModeStrings = new Hashtable();
            regionModeStrings[CogRegionModeConstants.PixelAlignedBoundingBox] = LocalizeString("RkCopyRegion1036");
            regionModeStrings[CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask] = LocalizeString("RkIPOneImage1007");
            cboRegionMode.Tag = regionModeStrings;
        }

        // handle ctrlToolRegion1
        private void InitializeCtrlToolRegion1()
        {
            AssertSafe();
            // register ctrlToolRegion1
            RegisterComponent(ctrlToolRegion1);
            // forward the initial subject
            ctrlToolRegion1.Subject = Subject;
            // forward the initial image
            ctrlToolRegion1.Image = InputImage;
        }

        // helpers
        private void RefreshBtnResetEnablement()
        {
            // Example: in use with queuing off gives disabled; in use with queuing on and run
            // parameters present gives enabled; not in use and no run parameters gives disabled,
            // because mHasRunParams is false.
            btnReset.Enabled = ((!SubjectInUse || EnableDelegateQueuing) && mHasRunParams);
        }
        private string LocalizeString(string key)
        {
            // All keys are looked up against the CogControlsResourceKeys resource type.
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }
        private void LocalizeStrings()
        {
            // tab pages
            tpgSettings.Text = LocalizeString("RkIPOneImage1001");
            tpgRegion.Text = LocalizeString("RkImageConvRegion");               // "Region"
            tpgGraphics.Text = LocalizeString("Rk1002");

            // group and radio buttons
            grpDiagDisplay.Text = LocalizeString("Rk1018");
                // Items are indented to match the group box they sit in.
                radShowInputImage.Text = LocalizeString("Rk1022");
                radShowInputImage1.Text = LocalizeString("Rk1020");
                radShowInputImage2.Text = LocalizeString("Rk1024");
            grpRslts.Text = LocalizeString("Rk1003");
                chkShowAvgImage.Text = LocalizeString("RkImageAverage1032");
                chkShowStandardDevImage.Text = LocalizeString("RkImageAverage1033");
            chkShowRegion.Text = LocalizeString("Rk1026");
            chkShowXformRgnImage.Text = LocalizeString("RkIPOneImage1021");
            lblShowInputImage.Text = LocalizeString("Rk1028");
            lblRegionMode.Text = LocalizeString("RkCopyRegion1035");

            // button and labels 
            btnReset.Text = LocalizeString("RkImageAverage1001");
            lblNumImages.Text = LocalizeString("RkImageAverage1002");
            chkStandardDevEnabled.Text = LocalizeString("RkImageAverage1003");

            // Tooltips
            mToolTips.SetToolTip(btnReset, LocalizeString("RkImageAverage1007"));
            mToolTips.SetToolTip(grpRslts, LocalizeString("RkImageAverage1036"));
            mToolTips.SetToolTip(grpDiagDisplay, LocalizeString("RkImageAverage1008"));
            mToolTips.SetToolTip(chkStandardDevEnabled, LocalizeString("RkImageAverage1009"));
            mToolTips.SetToolTip(lblNumImages, LocalizeString("RkImageAverage1010"));
            // The label and the text box share one tooltip key.
            mToolTips.SetToolTip(txtNumImages, LocalizeString("RkImageAverage1010"));
            mToolTips.SetToolTip(lblShowInputImage, LocalizeString("RkIPOneImage1307"));
            mToolTips.SetToolTip(radShowInputImage, LocalizeString("RkImageAverage1012"));
            mToolTips.SetToolTip(radShowInputImage1, LocalizeString("RkImageAverage1013"));
            mToolTips.SetToolTip(radShowInputImage2, LocalizeString("RkImageAverage1014"));
            mToolTips.SetToolTip(chkShowAvgImage, LocalizeString("RkImageAverage1034"));
            mToolTips.SetToolTip(chkShowStandardDevImage, LocalizeString("RkImageAverage1035"));
            mToolTips.SetToolTip(chkShowRegion, LocalizeString("RkImageAverage1015"));
            mToolTips.SetToolTip(chkShowXformRgnImage, LocalizeString("RkImageAverage1016"));
            mToolTips.SetToolTip(lblRegionMode, LocalizeString("RkImageAverage1017"));
            // The label and the combo box share one tooltip key.
            mToolTips.SetToolTip(cboRegionMode, LocalizeString("RkImageAverage1017"));
        }

        /// <summary>
        /// Returns null when there is no subject. Otherwise it returns the subject's RunParams,
        /// which can itself be null.
        /// </summary>
        private CogImageAverage RunParams
        {
            get
            {
                if (Subject == null)
                {
                    return null;
                }
                return Subject.RunParams;
            }
        }

        /// <summary>
        /// Returns null when there is no subject. The region editor receives this value whenever
        /// the subject or its input changes.
        /// </summary>
        private ICogImage InputImage
        {
            get
            {
                if (Subject == null)
                {
                    return null;
                }
                return Subject.InputImage;
            }
        }

        /// <summary>
        /// The designer's component container is disposed only on explicit disposal, and the base
        /// class is disposed in both cases.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogImageAverageEditV2));
            this.tpgRegion = new System.Windows.Forms.TabPage();
            this.lblRegionMode = new System.Windows.Forms.Label();
            this.cboRegionMode = new System.Windows.Forms.ComboBox();
            this.ctrlToolRegion1 = new Cognex.VisionPro.CogToolRegionEditV2();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.grpDiagDisplay = new System.Windows.Forms.GroupBox();
            this.lblShowInputImage = new System.Windows.Forms.Label();
            this.chkShowXformRgnImage = new System.Windows.Forms.CheckBox();
            this.chkShowRegion = new System.Windows.Forms.CheckBox();
            this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage = new System.Windows.Forms.RadioButton();
            this.grpRslts = new System.Windows.Forms.GroupBox();
            this.chkShowStandardDevImage = new System.Windows.Forms.CheckBox();
            this.chkShowAvgImage = new System.Windows.Forms.CheckBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.lblNumImages = new System.Windows.Forms.Label();
            this.chkStandardDevEnabled = new System.Windows.Forms.CheckBox();
            this.txtNumImages = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            this.tpgRegion.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.grpDiagDisplay.SuspendLayout();
            this.grpRslts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 408);
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(748, 28);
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
            // tbbSave
            // 
            this.tbbSave.Enabled = true;
            // 
            // tbbSaveAs
            // 
            this.tbbSaveAs.Enabled = true;
            // 
            // sbpProcessingTime
            // 
            this.sbpProcessingTime.Text = "";
            // 
            // sbpTotalTime
            // 
            this.sbpTotalTime.Text = "";
            // 
            // mCogRecordsDisplay
            // 
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 380);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgRegion);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Size = new System.Drawing.Size(489, 380);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.txtNumImages);
            this.tpgSettings.Controls.Add(this.chkStandardDevEnabled);
            this.tpgSettings.Controls.Add(this.lblNumImages);
            this.tpgSettings.Controls.Add(this.btnReset);
            this.tpgSettings.Size = new System.Drawing.Size(481, 354);
            this.tpgSettings.Text = "~Settings";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 353);
            // 
            // tpgRegion
            // 
            this.tpgRegion.Controls.Add(this.lblRegionMode);
            this.tpgRegion.Controls.Add(this.cboRegionMode);
            this.tpgRegion.Controls.Add(this.ctrlToolRegion1);
            this.tpgRegion.Location = new System.Drawing.Point(4, 22);
            this.tpgRegion.Name = "tpgRegion";
            this.tpgRegion.Size = new System.Drawing.Size(481, 283);
            this.tpgRegion.TabIndex = 1;
            this.tpgRegion.Text = "~Region";
            // 
            // lblRegionMode
            // 
            this.lblRegionMode.Location = new System.Drawing.Point(8, 13);
            this.lblRegionMode.Name = "lblRegionMode";
            this.lblRegionMode.Size = new System.Drawing.Size(262, 13);
            this.lblRegionMode.TabIndex = 0;
            this.lblRegionMode.Text = "~Region Mode:";
            // 
            // cboRegionMode
            // 
            this.cboRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboRegionMode, true);
            this.cboRegionMode.FormattingEnabled = true;
            this.cboRegionMode.Location = new System.Drawing.Point(13, 27);
            this.cboRegionMode.Name = "cboRegionMode";
            this.mPropertyProvider.SetPath(this.cboRegionMode, "RunParams.RegionMode");
            this.cboRegionMode.Size = new System.Drawing.Size(262, 21);
            this.cboRegionMode.TabIndex = 0;
            // 
            // ctrlToolRegion1
            // 
            this.ctrlToolRegion1.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
            this.ctrlToolRegion1.Location = new System.Drawing.Point(8, 55);
            this.ctrlToolRegion1.Name = "ctrlToolRegion1";
            this.ctrlToolRegion1.Path = "Region";
            this.ctrlToolRegion1.Size = new System.Drawing.Size(230, 262);
            this.ctrlToolRegion1.TabIndex = 1;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.grpDiagDisplay);
            this.tpgGraphics.Controls.Add(this.grpRslts);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(481, 283);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "~Graphics";
            // 
            // grpDiagDisplay
            // 
            this.grpDiagDisplay.Controls.Add(this.lblShowInputImage);
            this.grpDiagDisplay.Controls.Add(this.chkShowXformRgnImage);
            this.grpDiagDisplay.Controls.Add(this.chkShowRegion);
            this.grpDiagDisplay.Controls.Add(this.radShowInputImage2);
            this.grpDiagDisplay.Controls.Add(this.radShowInputImage1);
            this.grpDiagDisplay.Controls.Add(this.radShowInputImage);
            this.grpDiagDisplay.Location = new System.Drawing.Point(8, 102);
            this.grpDiagDisplay.Name = "grpDiagDisplay";
            this.grpDiagDisplay.Size = new System.Drawing.Size(471, 109);
            this.grpDiagDisplay.TabIndex = 0;
            this.grpDiagDisplay.TabStop = false;
            this.grpDiagDisplay.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // lblShowInputImage
            // 
            this.lblShowInputImage.AutoSize = true;
            this.lblShowInputImage.Location = new System.Drawing.Point(31, 22);
            this.lblShowInputImage.Name = "lblShowInputImage";
            this.lblShowInputImage.Size = new System.Drawing.Size(103, 13);
            this.lblShowInputImage.TabIndex = 0;
            this.lblShowInputImage.Text = "~Show Input Image:";
            // 
            // chkShowXformRgnImage
            // 
            this.chkShowXformRgnImage.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowXformRgnImage, true);
            this.chkShowXformRgnImage.Location = new System.Drawing.Point(19, 78);
            this.mPropertyProvider.SetMask(this.chkShowXformRgnImage, 32);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowXformRgnImage, true);
            this.chkShowXformRgnImage.Name = "chkShowXformRgnImage";
            this.mPropertyProvider.SetPath(this.chkShowXformRgnImage, "LastRunRecordDiagEnable");
            this.chkShowXformRgnImage.Size = new System.Drawing.Size(191, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowXformRgnImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableIfInUseOrDelegateQueueing);
            this.chkShowXformRgnImage.TabIndex = 0;
            this.chkShowXformRgnImage.Text = "~Show Transformed Region Image";
            this.chkShowXformRgnImage.UseVisualStyleBackColor = true;
            // 
            // chkShowRegion
            // 
            this.chkShowRegion.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowRegion, true);
            this.chkShowRegion.Location = new System.Drawing.Point(19, 51);
            this.mPropertyProvider.SetMask(this.chkShowRegion, 16);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowRegion, true);
            this.chkShowRegion.Name = "chkShowRegion";
            this.mPropertyProvider.SetPath(this.chkShowRegion, "LastRunRecordDiagEnable");
            this.chkShowRegion.Size = new System.Drawing.Size(97, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableIfInUseOrDelegateQueueing);
            this.chkShowRegion.TabIndex = 0;
            this.chkShowRegion.Text = "~Show Region";
            this.chkShowRegion.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage2
            // 
            this.radShowInputImage2.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, 5);
            this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage2, true);
            this.radShowInputImage2.Location = new System.Drawing.Point(391, 21);
            this.radShowInputImage2.Name = "radShowInputImage2";
            this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
            this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableIfInUseOrDelegateQueueing);
            this.radShowInputImage2.TabIndex = 0;
            this.radShowInputImage2.Text = "~None";
            this.radShowInputImage2.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage1
            // 
            this.radShowInputImage1.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, 1);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 4);
            this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage1, true);
            this.radShowInputImage1.Location = new System.Drawing.Point(284, 21);
            this.radShowInputImage1.Name = "radShowInputImage1";
            this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
            this.radShowInputImage1.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableIfInUseOrDelegateQueueing);
            this.radShowInputImage1.TabIndex = 0;
            this.radShowInputImage1.Text = "~With Copy";
            this.radShowInputImage1.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage
            // 
            this.radShowInputImage.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, 4);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, 1);
            this.mElectricProvider.SetElectric(this.radShowInputImage, true);
            this.radShowInputImage.Location = new System.Drawing.Point(157, 21);
            this.radShowInputImage.Name = "radShowInputImage";
            this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
            this.radShowInputImage.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableIfInUseOrDelegateQueueing);
            this.radShowInputImage.TabIndex = 0;
            this.radShowInputImage.Text = "~Without Copy";
            this.radShowInputImage.UseVisualStyleBackColor = true;
            // 
            // grpRslts
            // 
            this.grpRslts.Controls.Add(this.chkShowStandardDevImage);
            this.grpRslts.Controls.Add(this.chkShowAvgImage);
            this.grpRslts.Location = new System.Drawing.Point(8, 16);
            this.grpRslts.Name = "grpRslts";
            this.grpRslts.Size = new System.Drawing.Size(471, 73);
            this.grpRslts.TabIndex = 1;
            this.grpRslts.TabStop = false;
            this.grpRslts.Text = "~Results";
            // 
            // chkShowStandardDevImage
            // 
            this.chkShowStandardDevImage.AutoSize = true;
            this.chkShowStandardDevImage.Location = new System.Drawing.Point(16, 47);
            this.mPropertyProvider.SetMask(this.chkShowStandardDevImage, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowStandardDevImage, true);
            this.chkShowStandardDevImage.Name = "chkShowStandardDevImage";
            this.mPropertyProvider.SetPath(this.chkShowStandardDevImage, "LastRunRecordEnable");
            this.chkShowStandardDevImage.Size = new System.Drawing.Size(186, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowStandardDevImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableIfInUseOrDelegateQueueing);
            this.chkShowStandardDevImage.TabIndex = 0;
            this.chkShowStandardDevImage.Text = "~Show Standard Deviation Image";
            this.chkShowStandardDevImage.UseVisualStyleBackColor = true;
            // 
            // chkShowAvgImage
            // 
            this.chkShowAvgImage.AutoSize = true;
            this.chkShowAvgImage.Location = new System.Drawing.Point(16, 23);
            this.mPropertyProvider.SetMask(this.chkShowAvgImage, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowAvgImage, true);
            this.chkShowAvgImage.Name = "chkShowAvgImage";
            this.mPropertyProvider.SetPath(this.chkShowAvgImage, "LastRunRecordEnable");
            this.chkShowAvgImage.Size = new System.Drawing.Size(135, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowAvgImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableIfInUseOrDelegateQueueing);
            this.chkShowAvgImage.TabIndex = 0;
            this.chkShowAvgImage.Text = "~Show Average Image";
            this.chkShowAvgImage.UseVisualStyleBackColor = true;
            // 
            // btnReset
            // 
            this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReset.Location = new System.Drawing.Point(16, 113);
            this.btnReset.Margin = new System.Windows.Forms.Padding(2);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(203, 34);
            this.btnReset.TabIndex = 0;
            this.btnReset.Text = "~Reset";
            this.btnReset.UseCompatibleTextRendering = true;
            this.btnReset.UseVisualStyleBackColor = false;
            // 
            // lblNumImages
            // 
            this.lblNumImages.AutoSize = true;
            this.lblNumImages.Location = new System.Drawing.Point(13, 70);
            this.lblNumImages.Name = "lblNumImages";
            this.lblNumImages.Size = new System.Drawing.Size(103, 13);
            this.lblNumImages.TabIndex = 0;
            this.lblNumImages.Text = "~Number of Images:";
            // 
            // chkStandardDevEnabled
            // 
            this.chkStandardDevEnabled.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkStandardDevEnabled, true);
            this.chkStandardDevEnabled.Location = new System.Drawing.Point(16, 33);
            this.chkStandardDevEnabled.Name = "chkStandardDevEnabled";
            this.mPropertyProvider.SetPath(this.chkStandardDevEnabled, "RunParams.StandardDeviationEnabled");
            this.chkStandardDevEnabled.Size = new System.Drawing.Size(166, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkStandardDevEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.DisableIfInUseOrDelegateQueueing);
            this.chkStandardDevEnabled.TabIndex = 0;
            this.chkStandardDevEnabled.Text = "~Standard Deviation Enabled";
            this.chkStandardDevEnabled.UseVisualStyleBackColor = true;
            // 
            // txtNumImages
            // 
            this.txtNumImages.Location = new System.Drawing.Point(200, 70);
            this.txtNumImages.Name = "txtNumImages";
            this.mPropertyProvider.SetPath(this.txtNumImages, "RunParams.NumImages");
            this.txtNumImages.ReadOnly = true;
            this.txtNumImages.Size = new System.Drawing.Size(74, 20);
            this.txtNumImages.TabIndex = 1;
            this.txtNumImages.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CogImageAverageEditV2
            // 
            this.Name = "CogImageAverageEditV2";
            this.Size = new System.Drawing.Size(748, 425);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.tpgSettings.PerformLayout();
            this.tpgRegion.ResumeLayout(false);
            this.tpgGraphics.ResumeLayout(false);
            this.grpDiagDisplay.ResumeLayout(false);
            this.grpDiagDisplay.PerformLayout();
            this.grpRslts.ResumeLayout(false);
            this.grpRslts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
