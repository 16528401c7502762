/*
 * Editor control for a histogram tool: the designer layout builds three tabs whose controls are
 * bound to tool properties by path through the property provider, and the code here keeps enable
 * states and result views in step with the tool. The constructor builds the layout, creates an
 * in-use flag and a gate that watches the two bin parameters, then replaces the placeholder
 * captions with localized text. When a tool is set, InitializeFromSubject repoints the gate and
 * refreshes the settings tab and both result views. After that, SubjectValuesChanged refreshes
 * only the parts that match the change flags, and the gate refreshes the settings tab when a bin
 * parameter changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ImageProcessing.Implementation;
using Cognex.VisionPro.ImageProcessing.Implementation.Internal;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;

namespace Cognex.VisionPro.ImageProcessing
{
    //===========================================================================================

    [ToolboxItem(true), ToolboxBitmap(typeof(CogHistogramEditV2))]
    public class CogHistogramEditV2 : CogToolEditControlBaseV2
    {
        //-------------------------------------------------
        // Constructor

        public CogHistogramEditV2()
            : base(true)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // The flag is held through StartUsing only while the control refreshes itself from the
            // tool, and the using blocks dispose the returned object when each refresh ends.
            mToolOKFlag = new CogInUseFlag();
            // These are the only two paths the gate watches, and a change to either reaches
            // mBinGate_Changed, which decides again whether the bin count editor is enabled.
            string[] binParams = { "RunParams.NumBins", 
                                   "RunParams.BinMode" };
            // The gate starts on whatever Subject exists at construction, and
            // InitializeFromSubject reassigns it so it follows any tool set later.
            mBinGate = new CogGate(this, this.Subject, binParams);
            mBinGate.Changed += new CogChangedEventHandler(this.mBinGate_Changed);
            // ctrlRegion gets its Subject and Image later, in SetupSettingsRegionTab.
            RegisterComponent(ctrlRegion);
            // This must run after InitializeComponent, because the designer assigns the "~"
            // placeholder captions that these localized strings overwrite.
            LocalizeStrings();         
        }        

        /// <summary>
        /// Every caption and tooltip in LocalizeStrings goes through this lookup against the
        /// CogControlsResourceKeys resource table, and the keys are opaque identifiers passed
        /// through unchanged.
        /// </summary>
        private string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key); 
        }
        /// <summary>
        /// Sets the caption of each tab, group and option, then the tooltips, and touches no tool
        /// state, so calling it again only reassigns the same texts.
        /// </summary>
        private void LocalizeStrings()
        {
            #region Local Strings

            //Section 1
            this.tpgSettings.Text = LocalizeString("Rk1001");
            this.tpgGraphics.Text = LocalizeString("Rk1002");
            // The Results tab and the Results group further down read the same key, so they always
            // show the same caption.
            this.tpgResults.Text = LocalizeString("Rk1003");

            this.grpRegionMode.Text = LocalizeString("Rk1033");  //Region Mode
            this.radMaskedRegion.Text = LocalizeString("Rk1035"); // masked region
            this.radBoundingBox.Text = LocalizeString("Rk1037"); // bounding box

            // Each bin-mode caption and tip uses its own named key, one for each of the three
            // modes.
            this.grpBinMode.Text = LocalizeString("RkHistogramBinMode"); 
            this.radBinModeAuto.Text = LocalizeString("RkHistogramBinModeAuto");
            this.radBinModeUniform.Text = LocalizeString("RkHistogramBinModeUniform");
            this.radBinModeCompatibility.Text = LocalizeString("RkHistogramBinModeCompatibility");

            this.lblNumBins.Text = LocalizeString("Rk1006");

            //Section 2
            this.lblSomeGraphics.Text = LocalizeString("Rk1070");

            this.grpInputs.Text = LocalizeString("Rk1236");
            this.chkInputMask.Text = LocalizeString("Rk1234");

            this.grpResults.Text = LocalizeString("Rk1003"); //"Results";
            this.chkHistogram.Text = LocalizeString("Rk1010"); //"Show Histogram";
            this.chkCumHistogram.Text = LocalizeString("Rk1012"); //"Show Cumulative Histogram";
            this.chkMean.Text = LocalizeString("Rk1016"); //"Show Mean"
            this.chkMedian.Text = LocalizeString("Rk1014");//"Show Median"

            this.grpDiagnostics.Text = LocalizeString("Rk1018"); //"Diagnostics (re-run the tool to see the effect)";       
            this.lblShowInputImage.Text = LocalizeString("Rk1028"); //"Show Input Image";
            this.radNoCopy.Text = LocalizeString("Rk1022");  //"Without Copy";
            this.radCopyImg.Text = LocalizeString("Rk1020"); //"With Copy";
            this.radNoImg.Text = LocalizeString("Rk1024"); //"None";
            this.chkRegion.Text = LocalizeString("Rk1026");//"Show Region";
            this.chkDiagMask.Text = LocalizeString("Rk1232");//"Show Diagnostic Input Image Mask";


            //Tool Tips
            //Section 1  
            this.mToolTips.SetToolTip(this.grpRegionMode, LocalizeString("Rk1034")); //"To calculate the histogram over a specified region of an image you may select to use either a bounding box or masked region training mode. In Masked Region mode, the region mask is the actual specified region of the image. In Bounding Box mode, the region mask is the smallest bounding box that contains the training region.");
            this.mToolTips.SetToolTip(this.radMaskedRegion, LocalizeString("Rk1036")); //"Set the RegionMode to MaskedRegion to calculate the histogram over a specified region of an image. In Masked Region mode, the specified region of the image is the actual specified region and consists of only pixels inside the user-defined region. If Mask Region has been chosen then pixels in the user-defined region that possess certain pixel values can be further specified using the Masking tab.");
            this.mToolTips.SetToolTip(this.radBoundingBox, LocalizeString("Rk1038")); //"Set the RegionMode to Bounding Box to calculate the histogram inside the smallest bounding box that contains a training region.");

            this.mToolTips.SetToolTip(this.grpBinMode, LocalizeString("RkHistogramBinModeTip"));
            this.mToolTips.SetToolTip(this.radBinModeAuto, LocalizeString("RkHistogramBinModeAutoTip"));
            this.mToolTips.SetToolTip(this.radBinModeUniform, LocalizeString("RkHistogramBinModeUniformTip"));
            this.mToolTips.SetToolTip(this.radBinModeCompatibility, LocalizeString("RkHistogramBinModeCompatibilityTip"));

            this.mToolTips.SetToolTip(this.lblNumBins, LocalizeString("Rk1007")); // "Set the number of bins to be used when calculating the histogram output. The domain of the pixel values within the region (i.e. the highest and lowest values) is divided into equal parts equal to the number of bins specified. Each pixel known to be within the region is placed in its appropriate bin according to its value.");
            // The label and the spinner share one tip key, so hovering over either shows the same
            // text.
            this.mToolTips.SetToolTip(this.numNumBins, LocalizeString("Rk1007")); // "Set the number of bins to be used when calculating the histogram output. The domain of the pixel values within the region (i.e. the highest and lowest values) is divided into equal parts equal to the number of bins specified. Each pixel known to be within the region is placed in its appropriate bin according to its value.");

            //Section 2
            this.mToolTips.SetToolTip(this.grpInputs, LocalizeString("Rk1237")); // "To be sure that inputs are correct, the output of the tool may be shown by selecting any of the following input options.");
            this.mToolTips.SetToolTip(this.chkInputMask, LocalizeString("Rk1235")); //"Check the Show Input Image Mask option to draw the output of passing the selected region through to the tool. This allows you to check the region mask that is actually used by the tool. To see the changes to the output of the tool, you must rerun the tool.");


            this.mToolTips.SetToolTip(this.chkHistogram, LocalizeString("Rk1011"));//"Check the Show Histogram option to show the tool's calculated histogram in the result image display area. The histogram is displayed by default in purple.");
            this.mToolTips.SetToolTip(this.chkCumHistogram, LocalizeString("Rk1013"));//"Check the Show Cumulative Histogram option to show the tool's calculated cumulative histogram in the result image display area. The cumulative histogram is displayed by default in gray.");
            this.mToolTips.SetToolTip(this.chkMean, LocalizeString("Rk1017"));//"Check the Show Mean option to show the tool's calculated mean in the result image display area.");
            this.mToolTips.SetToolTip(this.chkMedian, LocalizeString("Rk1015"));//"Check the Show Median option to show the the tool's calculated median in the result image display area.");
             
            this.mToolTips.SetToolTip(this.lblShowInputImage, LocalizeString("Rk1029")); //"These controls allow you to obtain diagnostic information about the tool, as well as check the status flags on the last result.");
            this.mToolTips.SetToolTip(this.radNoCopy, LocalizeString("Rk1023"));//"Check the Without Copy option to record the input image and region (clipped from the input image) so that you can see what the tool saw while running.");
            this.mToolTips.SetToolTip(this.radCopyImg, LocalizeString("Rk1021"));//"Check the With Copy option to record a copy of the input image and the explicit clipped image with the tool results.");
            this.mToolTips.SetToolTip(this.radNoImg, LocalizeString("Rk1025"));//"Check the None option to not record the input image or the clipped region.");
            this.mToolTips.SetToolTip(this.chkRegion, LocalizeString("Rk1027"));//"Check the Show Region option to show the region used by the tool.");

            this.mToolTips.SetToolTip(this.chkDiagMask, LocalizeString("Rk1233"));//"Check the Show Input Image Mask option to draw the output of passing the selected region through to the tool. This allows you to check the region mask that is actually used by the tool. To see the changes to the output of the tool, you must rerun the tool.");

            #endregion
        }

        //--------------------------------------------
        // Properties, public

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogHistogramTool Subject
        {
            // Yields null when no tool is set or the subject is of another type, which is why
            // every helper below checks Subject for null before reading it.
            get { return GetSubject() as CogHistogramTool; }
            set { SetSubject(value); }
        }

        //-------------------------------------------
        // Methods, protected

        protected override void InitializeFromSubject()
        {
            using (mToolOKFlag.StartUsing())
            {
                base.InitializeFromSubject();
                // The gate is repointed before the settings tab is rebuilt, so later NumBins or
                // BinMode changes on the new tool reach mBinGate_Changed.
                mBinGate.Subject = this.Subject;
                SetupSettingsRegionTab();
                SetupResultTab();
            }
        }

        /// <summary>
        /// Lets the base handle the change first, then refreshes selectively: bit 2048, 256 or 1024
        /// in StateFlags rebuilds the settings tab, and bit 512 rebuilds the results. For example,
        /// flags 768 (512 | 256) trigger both refreshes.
        /// </summary>
        protected override void SubjectValuesChanged(Object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            using (mToolOKFlag.StartUsing())
            {
                // Each bit is tested on its own, so a change that carries none of these four bits
                // causes no refresh here.
                if ((e.StateFlags & 2048L) != 0L 
                 || (e.StateFlags & 256L) != 0L
                 || (e.StateFlags & 1024L) != 0L)
                {
                    SetupSettingsRegionTab();
                }
                if ((e.StateFlags & 512L) != 0L)
                {
                    SetupResultTab();
                }
            }
        }

        /// <summary>
        /// Supplies a fresh result control for the floating results view, and SetupFloatingResults
        /// sets its subject.
        /// </summary>
        protected override Control CreateFloatingResultsControl()
        {
            return new CogHistogramResultCtrl();
        }

        protected override void InitializeFloatingResults()
        {
            SetupFloatingResults();
        }

        /// <summary>
        /// Looks up the localized help key and opens the histogram page of the control reference
        /// help file.
        /// </summary>
        protected override void OnHelpClick()
        {
            string key = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBrowsigatorCogHistogramEditV2");

            this.ShowBrowsigatorHelp("CogHistogramEditV2", key, "ControlReference.chm", "CognexImageProcessing.Histogram.html");
        }

        protected override void ShowToolTipsChanged()
        {
            base.ShowToolTipsChanged();
            // The embedded result control keeps its own tooltip setting, so it is copied over each
            // time the editor's setting changes.
            this.ctrlHistogramResult.ShowToolTips = this.ShowToolTips;
        }

        //-------------------------------------
        // Helpers - private

        private void SetupSettingsRegionTab()
        {
            // The region-mode options are usable only when a tool exists and it has a Region, so
            // they are disabled for a null tool or a null region.
            this.grpRegionMode.Enabled = (Subject != null && Subject.Region != null);
            this.ctrlRegion.Subject = Subject;
            // With no tool, the region editor gets a null image.
            this.ctrlRegion.Image = (Subject != null ? Subject.InputImage : null);
            // Reads the Auto radio's checked state rather than the tool directly. With Uniform or
            // Compatibility checked, the bin count label and spinner are enabled; with Auto
            // checked, both are disabled.
            this.lblNumBins.Enabled = !this.radBinModeAuto.Checked;
            this.numNumBins.Enabled = this.lblNumBins.Enabled;
        }

        private void mBinGate_Changed(object sender, CogChangedEventArgs e)
        {
            AssertSafe();
            // This rebuilds the whole settings tab, not only the bin controls, so the region
            // controls are reassigned on each bin change as well.
            SetupSettingsRegionTab();
        }

        /// <summary>
        /// The cumulative, mean and median options stay enabled only while the histogram option is
        /// checked, and their checked states are left as they are.
        /// </summary>
        private void chkHistogram_CheckedChanged(object sender, EventArgs e)
        {
            this.chkCumHistogram.Enabled =  this.chkHistogram.Checked;
            this.chkMean.Enabled = this.chkHistogram.Checked;
            this.chkMedian.Enabled = this.chkHistogram.Checked;
        }

        private void SetupResultTab()
        {
            // The embedded results tab and the floating view both receive Subject.Result, or null
            // when no tool is set.
            this.ctrlHistogramResult.Subject = (Subject != null ? Subject.Result : null);
            SetupFloatingResults();
        }

        private void SetupFloatingResults()
        {
            SetFloatingResultsSubject(Subject != null ? Subject.Result : null);
        }

        //-------------------------------------
        // Data

        CogInUseFlag mToolOKFlag;
        /// <summary>
        /// Owned by this control and disposed in Dispose.
        /// </summary>
        CogGate mBinGate;

        //===========================================================================================

        // Component Designer-generated code below
        // =========================================================================================

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TabPage tpgGraphics;
        private System.Windows.Forms.TabPage tpgResults;
        private Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogHistogramResultCtrl ctrlHistogramResult;
        private System.Windows.Forms.GroupBox grpRegionMode;
        /// <summary>
        /// Bound to RunParams.NumBins, with a range of 1 to 65536 and a designer value of 256.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogNumericUpDown numNumBins;
        private System.Windows.Forms.Label lblNumBins;
        /// <summary>
        /// Bound to RunParams.RegionMode: sets bit 1, clears bit 2 and carries the value 1.
        /// radMaskedRegion clears bits 3 (1 | 2) and sets none.
        /// </summary>
        private System.Windows.Forms.RadioButton radBoundingBox;
        private System.Windows.Forms.RadioButton radMaskedRegion;
        private System.Windows.Forms.GroupBox grpDiagnostics;
        /// <summary>
        /// The three image options share LastRunRecordDiagEnable. Without Copy sets 1 and clears 4,
        /// With Copy sets 4 and clears 1, and None clears 5 (1 | 4), so at most one of the two bits
        /// stays set.
        /// </summary>
        private System.Windows.Forms.RadioButton radNoCopy;
        private System.Windows.Forms.RadioButton radCopyImg;
        private System.Windows.Forms.RadioButton radNoImg;
        /// <summary>
        /// Toggles bit 256 of LastRunRecordDiagEnable, and chkDiagMask toggles bit 4096 of the same
        /// value.
        /// </summary>
        private System.Windows.Forms.CheckBox chkRegion;
        private System.Windows.Forms.Label lblShowInputImage;
        private System.Windows.Forms.GroupBox grpResults;
        private System.Windows.Forms.GroupBox grpInputs;
        private System.Windows.Forms.Label lblSomeGraphics;
        /// <summary>
        /// The four result options toggle bits 8, 4, 2 and 1 of LastRunRecordEnable, for median,
        /// mean, cumulative histogram and histogram in that order.
        /// </summary>
        private System.Windows.Forms.CheckBox chkMedian;
        private System.Windows.Forms.CheckBox chkMean;
        private System.Windows.Forms.CheckBox chkCumHistogram;
        private System.Windows.Forms.CheckBox chkHistogram;
        /// <summary>
        /// Toggles bit 8 of CurrentRecordEnable, a separate value from the run records, so it does
        /// not clash with the median option's bit 8.
        /// </summary>
        private System.Windows.Forms.CheckBox chkInputMask;
        private System.Windows.Forms.CheckBox chkDiagMask;
        private Cognex.VisionPro.CogToolRegionEditV2 ctrlRegion;
        private System.Windows.Forms.GroupBox grpBinMode;
        /// <summary>
        /// All three bin modes write RunParams.BinMode. Auto sets 3 and clears nothing, Uniform
        /// sets 2 and clears 1, and Compatibility sets 1 and clears 2.
        /// </summary>
        private System.Windows.Forms.RadioButton radBinModeAuto;
        private System.Windows.Forms.RadioButton radBinModeCompatibility;
        private System.Windows.Forms.RadioButton radBinModeUniform;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            // Owned objects are released only on an explicit Dispose: the gate first, then the
            // designer components.
            if (disposing)
            {
                if (mBinGate != null) mBinGate.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base runs in both the disposing and non-disposing cases, after this control's
            // own cleanup.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogHistogramEditV2));
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.grpDiagnostics = new System.Windows.Forms.GroupBox();
            this.chkDiagMask = new System.Windows.Forms.CheckBox();
            this.lblShowInputImage = new System.Windows.Forms.Label();
            this.radNoCopy = new System.Windows.Forms.RadioButton();
            this.radCopyImg = new System.Windows.Forms.RadioButton();
            this.radNoImg = new System.Windows.Forms.RadioButton();
            this.chkRegion = new System.Windows.Forms.CheckBox();
            this.grpResults = new System.Windows.Forms.GroupBox();
            this.chkMedian = new System.Windows.Forms.CheckBox();
            this.chkMean = new System.Windows.Forms.CheckBox();
            this.chkCumHistogram = new System.Windows.Forms.CheckBox();
            this.chkHistogram = new System.Windows.Forms.CheckBox();
            this.grpInputs = new System.Windows.Forms.GroupBox();
            this.chkInputMask = new System.Windows.Forms.CheckBox();
            this.lblSomeGraphics = new System.Windows.Forms.Label();
            this.tpgResults = new System.Windows.Forms.TabPage();
            this.ctrlHistogramResult = new Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogHistogramResultCtrl();
            this.radBoundingBox = new System.Windows.Forms.RadioButton();
            this.radMaskedRegion = new System.Windows.Forms.RadioButton();
            this.numNumBins = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.grpRegionMode = new System.Windows.Forms.GroupBox();
            this.lblNumBins = new System.Windows.Forms.Label();
            this.ctrlRegion = new Cognex.VisionPro.CogToolRegionEditV2();
            this.grpBinMode = new System.Windows.Forms.GroupBox();
            this.radBinModeAuto = new System.Windows.Forms.RadioButton();
            this.radBinModeUniform = new System.Windows.Forms.RadioButton();
            this.radBinModeCompatibility = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.grpDiagnostics.SuspendLayout();
            this.grpResults.SuspendLayout();
            this.grpInputs.SuspendLayout();
            this.tpgResults.SuspendLayout();
            this.grpRegionMode.SuspendLayout();
            this.grpBinMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 385);
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(748, 28);
            // 
            // sbpStatusMessage
            // 
            this.sbpStatusMessage.Width = 502;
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
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 357);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Controls.Add(this.tpgResults);
            this.tabControl.Size = new System.Drawing.Size(489, 357);
            this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.grpBinMode);
            this.tpgSettings.Controls.Add(this.ctrlRegion);
            this.tpgSettings.Controls.Add(this.grpRegionMode);
            this.tpgSettings.Size = new System.Drawing.Size(481, 331);
            this.tpgSettings.Text = "~Settings / Region";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 487);
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.grpDiagnostics);
            this.tpgGraphics.Controls.Add(this.grpResults);
            this.tpgGraphics.Controls.Add(this.grpInputs);
            this.tpgGraphics.Controls.Add(this.lblSomeGraphics);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(481, 458);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "~Graphics";
            // 
            // grpDiagnostics
            // 
            this.grpDiagnostics.Controls.Add(this.chkDiagMask);
            this.grpDiagnostics.Controls.Add(this.lblShowInputImage);
            this.grpDiagnostics.Controls.Add(this.radNoCopy);
            this.grpDiagnostics.Controls.Add(this.radCopyImg);
            this.grpDiagnostics.Controls.Add(this.radNoImg);
            this.grpDiagnostics.Controls.Add(this.chkRegion);
            this.grpDiagnostics.Location = new System.Drawing.Point(4, 196);
            this.grpDiagnostics.Name = "grpDiagnostics";
            this.grpDiagnostics.Size = new System.Drawing.Size(475, 95);
            this.grpDiagnostics.TabIndex = 3;
            this.grpDiagnostics.TabStop = false;
            this.grpDiagnostics.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // chkDiagMask
            // 
            this.chkDiagMask.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkDiagMask, true);
            this.chkDiagMask.Location = new System.Drawing.Point(20, 72);
            this.mPropertyProvider.SetMask(this.chkDiagMask, 4096);
            this.mPropertyProvider.SetMaskEnabled(this.chkDiagMask, true);
            this.chkDiagMask.Name = "chkDiagMask";
            this.mPropertyProvider.SetPath(this.chkDiagMask, "LastRunRecordDiagEnable");
            this.chkDiagMask.Size = new System.Drawing.Size(201, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkDiagMask, CogSubjectInUseModeConstants.Run);
            this.chkDiagMask.TabIndex = 5;
            this.chkDiagMask.Text = "~Show Diagnostic Input Image Mask";
            this.chkDiagMask.UseVisualStyleBackColor = true;
            // 
            // lblShowInputImage
            // 
            this.lblShowInputImage.AutoSize = true;
            this.lblShowInputImage.Location = new System.Drawing.Point(35, 26);
            this.lblShowInputImage.Name = "lblShowInputImage";
            this.lblShowInputImage.Size = new System.Drawing.Size(100, 13);
            this.lblShowInputImage.TabIndex = 0;
            this.lblShowInputImage.Text = "~Show Input Image";
            // 
            // radNoCopy
            // 
            this.radNoCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radNoCopy, ((uint)(4u)));
            this.mPropertyProvider.SetBitsToSetMask(this.radNoCopy, ((uint)(1u)));
            this.mElectricProvider.SetElectric(this.radNoCopy, true);
            this.radNoCopy.Location = new System.Drawing.Point(155, 24);
            this.radNoCopy.Name = "radNoCopy";
            this.mPropertyProvider.SetPath(this.radNoCopy, "LastRunRecordDiagEnable");
            this.radNoCopy.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radNoCopy, CogSubjectInUseModeConstants.Run);
            this.radNoCopy.TabIndex = 1;
            this.radNoCopy.TabStop = true;
            this.radNoCopy.Text = "~Without Copy";
            this.radNoCopy.UseVisualStyleBackColor = true;
            // 
            // radCopyImg
            // 
            this.radCopyImg.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radCopyImg, ((uint)(1u)));
            this.mPropertyProvider.SetBitsToSetMask(this.radCopyImg, ((uint)(4u)));
            this.mElectricProvider.SetElectric(this.radCopyImg, true);
            this.mElectricProvider.SetElectricIconHidden(this.radCopyImg, true);
            this.radCopyImg.Location = new System.Drawing.Point(275, 24);
            this.radCopyImg.Name = "radCopyImg";
            this.mPropertyProvider.SetPath(this.radCopyImg, "LastRunRecordDiagEnable");
            this.radCopyImg.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radCopyImg, CogSubjectInUseModeConstants.Run);
            this.radCopyImg.TabIndex = 2;
            this.radCopyImg.TabStop = true;
            this.radCopyImg.Text = "~With Copy";
            this.radCopyImg.UseVisualStyleBackColor = true;
            // 
            // radNoImg
            // 
            this.radNoImg.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radNoImg, ((uint)(5u)));
            this.mElectricProvider.SetElectric(this.radNoImg, true);
            this.mElectricProvider.SetElectricIconHidden(this.radNoImg, true);
            this.radNoImg.Location = new System.Drawing.Point(395, 24);
            this.radNoImg.Name = "radNoImg";
            this.mPropertyProvider.SetPath(this.radNoImg, "LastRunRecordDiagEnable");
            this.radNoImg.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radNoImg, CogSubjectInUseModeConstants.Run);
            this.radNoImg.TabIndex = 3;
            this.radNoImg.TabStop = true;
            this.radNoImg.Text = "~None";
            this.radNoImg.UseVisualStyleBackColor = true;
            // 
            // chkRegion
            // 
            this.chkRegion.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkRegion, true);
            this.chkRegion.Location = new System.Drawing.Point(20, 50);
            this.mPropertyProvider.SetMask(this.chkRegion, 256);
            this.mPropertyProvider.SetMaskEnabled(this.chkRegion, true);
            this.chkRegion.Name = "chkRegion";
            this.mPropertyProvider.SetPath(this.chkRegion, "LastRunRecordDiagEnable");
            this.chkRegion.Size = new System.Drawing.Size(97, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkRegion, CogSubjectInUseModeConstants.Run);
            this.chkRegion.TabIndex = 4;
            this.chkRegion.Text = "~Show Region";
            this.chkRegion.UseVisualStyleBackColor = true;
            // 
            // grpResults
            // 
            this.grpResults.Controls.Add(this.chkMedian);
            this.grpResults.Controls.Add(this.chkMean);
            this.grpResults.Controls.Add(this.chkCumHistogram);
            this.grpResults.Controls.Add(this.chkHistogram);
            this.grpResults.Location = new System.Drawing.Point(4, 78);
            this.grpResults.Name = "grpResults";
            this.grpResults.Size = new System.Drawing.Size(475, 112);
            this.grpResults.TabIndex = 2;
            this.grpResults.TabStop = false;
            this.grpResults.Text = "~Results";
            // 
            // chkMedian
            // 
            this.chkMedian.AutoSize = true;
            this.chkMedian.Location = new System.Drawing.Point(20, 86);
            this.mPropertyProvider.SetMask(this.chkMedian, 8);
            this.mPropertyProvider.SetMaskEnabled(this.chkMedian, true);
            this.chkMedian.Name = "chkMedian";
            this.mPropertyProvider.SetPath(this.chkMedian, "LastRunRecordEnable");
            this.chkMedian.Size = new System.Drawing.Size(98, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkMedian, CogSubjectInUseModeConstants.Run);
            this.chkMedian.TabIndex = 3;
            this.chkMedian.Text = "~Show Median";
            this.chkMedian.UseVisualStyleBackColor = true;
            // 
            // chkMean
            // 
            this.chkMean.AutoSize = true;
            this.chkMean.Location = new System.Drawing.Point(20, 64);
            this.mPropertyProvider.SetMask(this.chkMean, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkMean, true);
            this.chkMean.Name = "chkMean";
            this.mPropertyProvider.SetPath(this.chkMean, "LastRunRecordEnable");
            this.chkMean.Size = new System.Drawing.Size(90, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkMean, CogSubjectInUseModeConstants.Run);
            this.chkMean.TabIndex = 2;
            this.chkMean.Text = "~Show Mean";
            this.chkMean.UseVisualStyleBackColor = true;
            // 
            // chkCumHistogram
            // 
            this.chkCumHistogram.AutoSize = true;
            this.chkCumHistogram.Location = new System.Drawing.Point(20, 42);
            this.mPropertyProvider.SetMask(this.chkCumHistogram, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkCumHistogram, true);
            this.chkCumHistogram.Name = "chkCumHistogram";
            this.mPropertyProvider.SetPath(this.chkCumHistogram, "LastRunRecordEnable");
            this.chkCumHistogram.Size = new System.Drawing.Size(165, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkCumHistogram, CogSubjectInUseModeConstants.Run);
            this.chkCumHistogram.TabIndex = 1;
            this.chkCumHistogram.Text = "~Show Cumulative Histogram";
            this.chkCumHistogram.UseVisualStyleBackColor = true;
            // 
            // chkHistogram
            // 
            this.chkHistogram.AutoSize = true;
            this.chkHistogram.Location = new System.Drawing.Point(20, 20);
            this.mPropertyProvider.SetMask(this.chkHistogram, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkHistogram, true);
            this.chkHistogram.Name = "chkHistogram";
            this.mPropertyProvider.SetPath(this.chkHistogram, "LastRunRecordEnable");
            this.chkHistogram.Size = new System.Drawing.Size(110, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkHistogram, CogSubjectInUseModeConstants.Run);
            this.chkHistogram.TabIndex = 0;
            this.chkHistogram.Text = "~Show Histogram";
            this.chkHistogram.UseVisualStyleBackColor = true;
            this.chkHistogram.CheckedChanged += new System.EventHandler(this.chkHistogram_CheckedChanged);
            // 
            // grpInputs
            // 
            this.grpInputs.Controls.Add(this.chkInputMask);
            this.grpInputs.Location = new System.Drawing.Point(3, 30);
            this.grpInputs.Name = "grpInputs";
            this.grpInputs.Size = new System.Drawing.Size(475, 42);
            this.grpInputs.TabIndex = 1;
            this.grpInputs.TabStop = false;
            this.grpInputs.Text = "~Inputs";
            // 
            // chkInputMask
            // 
            this.chkInputMask.AutoSize = true;
            this.chkInputMask.Location = new System.Drawing.Point(20, 19);
            this.mPropertyProvider.SetMask(this.chkInputMask, 8);
            this.mPropertyProvider.SetMaskEnabled(this.chkInputMask, true);
            this.chkInputMask.Name = "chkInputMask";
            this.mPropertyProvider.SetPath(this.chkInputMask, "CurrentRecordEnable");
            this.chkInputMask.Size = new System.Drawing.Size(148, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkInputMask, CogSubjectInUseModeConstants.Run);
            this.chkInputMask.TabIndex = 0;
            this.chkInputMask.Text = "~Show Input Image Mask";
            this.chkInputMask.UseVisualStyleBackColor = true;
            // 
            // lblSomeGraphics
            // 
            this.lblSomeGraphics.AutoSize = true;
            this.lblSomeGraphics.Location = new System.Drawing.Point(9, 14);
            this.lblSomeGraphics.Name = "lblSomeGraphics";
            this.lblSomeGraphics.Size = new System.Drawing.Size(256, 13);
            this.lblSomeGraphics.TabIndex = 0;
            this.lblSomeGraphics.Text = "~Some graphics may not appear based on tool state.";
            // 
            // tpgResults
            // 
            this.tpgResults.Controls.Add(this.ctrlHistogramResult);
            this.tpgResults.Location = new System.Drawing.Point(4, 22);
            this.tpgResults.Name = "tpgResults";
            this.tpgResults.Size = new System.Drawing.Size(481, 458);
            this.tpgResults.TabIndex = 2;
            this.tpgResults.Text = "~Results";
            // 
            // ctrlHistogramResult
            // 
            this.ctrlHistogramResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlHistogramResult.Location = new System.Drawing.Point(0, 0);
            this.ctrlHistogramResult.MaximumSize = new System.Drawing.Size(481, 6000);
            this.ctrlHistogramResult.MinimumSize = new System.Drawing.Size(481, 236);
            this.ctrlHistogramResult.Name = "ctrlHistogramResult";
            this.ctrlHistogramResult.Size = new System.Drawing.Size(481, 458);
            this.ctrlHistogramResult.TabIndex = 0;
            // 
            // radBoundingBox
            // 
            this.radBoundingBox.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radBoundingBox, ((uint)(2u)));
            this.mPropertyProvider.SetBitsToSetMask(this.radBoundingBox, ((uint)(1u)));
            this.mElectricProvider.SetElectric(this.radBoundingBox, true);
            this.radBoundingBox.Location = new System.Drawing.Point(22, 42);
            this.radBoundingBox.Name = "radBoundingBox";
            this.mPropertyProvider.SetPath(this.radBoundingBox, "RunParams.RegionMode");
            this.radBoundingBox.Size = new System.Drawing.Size(98, 17);
            this.radBoundingBox.TabIndex = 1;
            this.radBoundingBox.TabStop = true;
            this.radBoundingBox.Text = "~Bounding Box";
            this.radBoundingBox.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radBoundingBox, ((object)(1)));
            // 
            // radMaskedRegion
            // 
            this.radMaskedRegion.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radMaskedRegion, ((uint)(3u)));
            this.mElectricProvider.SetElectric(this.radMaskedRegion, true);
            this.radMaskedRegion.Location = new System.Drawing.Point(22, 19);
            this.radMaskedRegion.Name = "radMaskedRegion";
            this.mPropertyProvider.SetPath(this.radMaskedRegion, "RunParams.RegionMode");
            this.radMaskedRegion.Size = new System.Drawing.Size(107, 17);
            this.radMaskedRegion.TabIndex = 0;
            this.radMaskedRegion.TabStop = true;
            this.radMaskedRegion.Text = "~Masked Region";
            this.radMaskedRegion.UseVisualStyleBackColor = true;
            // 
            // numNumBins
            // 
            this.mElectricProvider.SetElectric(this.numNumBins, true);
            this.numNumBins.Location = new System.Drawing.Point(106, 91);
            this.numNumBins.Maximum = 65536;
            this.numNumBins.Minimum = 1;
            this.numNumBins.Name = "numNumBins";
            this.mPropertyProvider.SetPath(this.numNumBins, "RunParams.NumBins");
            this.numNumBins.Size = new System.Drawing.Size(68, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numNumBins, CogSubjectInUseModeConstants.Run);
            this.numNumBins.TabIndex = 3;
            this.numNumBins.Value = 256;
            // 
            // grpRegionMode
            // 
            this.grpRegionMode.Controls.Add(this.radBoundingBox);
            this.grpRegionMode.Controls.Add(this.radMaskedRegion);
            this.grpRegionMode.Location = new System.Drawing.Point(278, 5);
            this.grpRegionMode.Name = "grpRegionMode";
            this.grpRegionMode.Size = new System.Drawing.Size(200, 72);
            this.grpRegionMode.TabIndex = 1;
            this.grpRegionMode.TabStop = false;
            this.grpRegionMode.Text = "~Region Mode";
            // 
            // lblNumBins
            // 
            this.lblNumBins.AutoSize = true;
            this.lblNumBins.Location = new System.Drawing.Point(22, 95);
            this.lblNumBins.Name = "lblNumBins";
            this.lblNumBins.Size = new System.Drawing.Size(59, 13);
            this.lblNumBins.TabIndex = 2;
            this.lblNumBins.Text = "~Num Bins";
            // 
            // ctrlRegion
            // 
            this.ctrlRegion.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
            this.ctrlRegion.Location = new System.Drawing.Point(8, 4);
            this.ctrlRegion.Name = "ctrlRegion";
            this.ctrlRegion.Path = "Region";
            this.ctrlRegion.Size = new System.Drawing.Size(230, 262);
            this.ctrlRegion.TabIndex = 4;
            // 
            // grpBinMode
            // 
            this.grpBinMode.Controls.Add(this.radBinModeCompatibility);
            this.grpBinMode.Controls.Add(this.radBinModeUniform);
            this.grpBinMode.Controls.Add(this.lblNumBins);
            this.grpBinMode.Controls.Add(this.numNumBins);
            this.grpBinMode.Controls.Add(this.radBinModeAuto);
            this.grpBinMode.Location = new System.Drawing.Point(278, 90);
            this.grpBinMode.Name = "grpBinMode";
            this.grpBinMode.Size = new System.Drawing.Size(200, 120);
            this.grpBinMode.TabIndex = 5;
            this.grpBinMode.TabStop = false;
            this.grpBinMode.Text = "~Bin Mode";
            // 
            // radBinModeAuto
            // 
            this.radBinModeAuto.AutoSize = true;
            this.mPropertyProvider.SetBitsToSetMask(this.radBinModeAuto, ((uint)(3u)));
            this.mElectricProvider.SetElectric(this.radBinModeAuto, true);
            this.radBinModeAuto.Location = new System.Drawing.Point(22, 19);
            this.radBinModeAuto.Name = "radBinModeAuto";
            this.mPropertyProvider.SetPath(this.radBinModeAuto, "RunParams.BinMode");
            this.radBinModeAuto.Size = new System.Drawing.Size(54, 17);
            this.radBinModeAuto.TabIndex = 0;
            this.radBinModeAuto.TabStop = true;
            this.radBinModeAuto.Text = "~Auto";
            this.radBinModeAuto.UseVisualStyleBackColor = true;
            // 
            // radBinModeUniform
            // 
            this.radBinModeUniform.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radBinModeUniform, ((uint)(1u)));
            this.mPropertyProvider.SetBitsToSetMask(this.radBinModeUniform, ((uint)(2u)));
            this.mElectricProvider.SetElectric(this.radBinModeUniform, true);
            this.radBinModeUniform.Location = new System.Drawing.Point(22, 42);
            this.radBinModeUniform.Name = "radBinModeUniform";
            this.mPropertyProvider.SetPath(this.radBinModeUniform, "RunParams.BinMode");
            this.radBinModeUniform.Size = new System.Drawing.Size(68, 17);
            this.radBinModeUniform.TabIndex = 1;
            this.radBinModeUniform.TabStop = true;
            this.radBinModeUniform.Text = "~Uniform";
            this.radBinModeUniform.UseVisualStyleBackColor = true;
            // 
            // radBinModeCompatibility
            // 
            this.radBinModeCompatibility.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radBinModeCompatibility, ((uint)(2u)));
            this.mPropertyProvider.SetBitsToSetMask(this.radBinModeCompatibility, ((uint)(1u)));
            this.mElectricProvider.SetElectric(this.radBinModeCompatibility, true);
            this.radBinModeCompatibility.Location = new System.Drawing.Point(22, 65);
            this.radBinModeCompatibility.Name = "radBinModeCompatibility";
            this.mPropertyProvider.SetPath(this.radBinModeCompatibility, "RunParams.BinMode");
            this.radBinModeCompatibility.Size = new System.Drawing.Size(90, 17);
            this.radBinModeCompatibility.TabIndex = 2;
            this.radBinModeCompatibility.TabStop = true;
            this.radBinModeCompatibility.Text = "~Compatibility";
            this.radBinModeCompatibility.UseVisualStyleBackColor = true;
            // 
            // CogHistogramEditV2
            // 
            this.Name = "CogHistogramEditV2";
            this.Size = new System.Drawing.Size(748, 402);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.tpgGraphics.ResumeLayout(false);
            this.tpgGraphics.PerformLayout();
            this.grpDiagnostics.ResumeLayout(false);
            this.grpDiagnostics.PerformLayout();
            this.grpResults.ResumeLayout(false);
            this.grpResults.PerformLayout();
            this.grpInputs.ResumeLayout(false);
            this.grpInputs.PerformLayout();
            this.tpgResults.ResumeLayout(false);
            this.grpRegionMode.ResumeLayout(false);
            this.grpRegionMode.PerformLayout();
            this.grpBinMode.ResumeLayout(false);
            this.grpBinMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // =========================================================================================

    }
    //===========================================================================================
}
