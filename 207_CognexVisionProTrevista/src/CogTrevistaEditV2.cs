/*
 * Provides the editing panel for a Trevista tool. It shows the input image's scan type and
 * lighting sequence, and lets the user pick one enabled result image and edit that image's
 * parameters. It draws a histogram for the selected image and enables or disables the CPU/GPU and
 * sensor-correction fields on the Advanced tab. Gates made by CreateGate watch property paths on
 * the subject, and their Changed events drive those updates; InitializeFromSubject points every
 * gate at each new subject. Two cached parameter objects carry hand-attached Changed handlers that
 * redraw the histogram. Dispose releases these handlers, the gates and the two indicator bitmaps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Trevista.Controls.Resources;
using Cognex.VisionPro.Trevista.Internal;
using CogResourceKeys = Cognex.VisionPro.Trevista.Controls.Resources.CogResourceKeys;

namespace Cognex.VisionPro.Trevista
{
	/// <summary>
	/// Implements an edit control for CogTrevistaTool.
	/// </summary>
	/// <seealso cref="CogTrevistaTool"/>
	[ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogTrevistaEditV2), "Bitmaps.CogTrevistaEditV2.bmp")]
	public class CogTrevistaEditV2 : CogToolEditControlBaseV2
	{

        #region Intialization

        /// <summary>
        /// Creates a new CogTrevistaEditV2.
        /// </summary>
        public CogTrevistaEditV2() : base(true)
        {
            // This call is required by the Windows.Forms designer.
            InitializeComponent();
            // Takes the floating-results button off the inherited toolbar, so this editor never
            // shows it.
            tbrButtons.Buttons.Remove(tbbFloatingResults);

            // These calls must follow InitializeComponent because they wire events and gates onto
            // the controls it creates. Each gate they make is stored in mGates, so it is later
            // retargeted and disposed with the control.
            this.InitializeInputImageInformation();
            this.InitializeLstEnabledImages();
            this.InitializeCustDynamicEdit();
            this.InitializeHist();
            this.InitializeAdvancedTab();

            // Paints a red and a green circle into the two 16x16 bitmaps; LocalizeStrings then
            // shows one of them as the GPU-detected indicator.
            FillCircle(mRedBmp,Color.Red);
            FillCircle(mGreenBmp, Color.Green);
            // Add any initialization after the InitializeComponent() call
            this.LocalizeStrings();
        }

        /// <summary>
        /// The CogTrevistaTool edited by this tool edit control
        /// </summary>
        /// <remarks>
        /// Accesses the same object as the CogToolEditControlBaseV2.Subject property.
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogTrevistaTool Subject
        {
            get
            {
                // An explicit cast, so a null subject comes back as null, but a subject of any
                // other type would throw InvalidCastException here.
                return (CogTrevistaTool)GetSubject();
            }
            set
            {
                // Goes through the base setter, which per the comment below is followed by
                // InitializeFromSubject, where the gates are rebound.
                SetSubject(value);
            }
        }
        #endregion

        #region Updating the UI

        //  Called after the subject changes.  Initialize all state in the UI from the subject here.
        //  This method is not called when subject state changes.
        protected override void InitializeFromSubject()
		{
			// The base state is set up first, then each gate is pointed at the new tool, so its
			// path (for example "RunParams.ProcessorType") now reports that tool's changes.
			base.InitializeFromSubject();
            foreach(ICogGate gate in this.mGates)
            {
                gate.Subject = this.Subject;
            }
		}

        //  Called when a change is begun or ended to the subject state or the run params,
        //  but as soon as the edit control is cleared or reinitialized also.  This usually
        //  has the effect of clearing the current graphic interaction and adjusting the control
        //  state to prevent state changes by the user without committing the change.  Do not
        //  do any of the actual state initialization here, do it in InitializeFromSubject.
        //  This method is the first method called when SubjectInUse changes.
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            // The null sender and arguments are harmless because neither handler reads them; both
            // return every field to disabled while SubjectInUse is true.
            this.GPUParametersEnablementChanged(null, null);
            this.SensorCorrectionParametersEnablementChanged(null, null);
            // The histogram is cleared while the subject is in use and redrawn once it is
            // released, because DrawSelectedHist checks SubjectInUse.
            this.DrawSelectedHist();
        }
        /// <summary>
        /// Called if the context sensitive help button (the button on the right of the title bar containing
        /// a question mark) is pressed when this edit control is active, indicating that the
        /// user wants to see more about how this tool edit control works.  This implementation
        /// calls ShowBrowsigatorHelp to link to help for this control.
        /// </summary>
        protected override void OnHelpClick()
        {
            // Arguments are the topic name, its localized caption, the help file and the page
            // inside it.
            ShowBrowsigatorHelp("CogTrevistaEditV2",
                LocalizeString("RkBrowsigatorCogTrevistaEditV2"),
                "VisionPro.Documentation.chm",
                "62DB8B24-ED2A-4ea8-9E57-0641D2A34202.htm");
        }
        private static string LocalizeString(string key)
        {
            // Reads from the Trevista controls resource set chosen by the alias at the top, not
            // from the implementation resources that are also imported.
            return CogLocalizer.GetString(typeof(CogResourceKeys), key);
        }
        private void ToolTipSet(Control target, string key)
        {
            // Wraps the localized tip at a width of 100 before it is assigned.
            this.mToolTips.SetToolTip(target, CogHandy.WrapText(LocalizeString(key), 100));
        }
        private void FormattedToolTipSet(Control target, string key1, string key2)
        {
            // key1 names a format string and the localized text of key2 is placed into it. For
            // example, the depth check box gets RkGraphicsResultImagesTip formatted with the text
            // of RkDepth, so all nine result check boxes share one tip pattern.
            this.mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.FormatString(typeof(CogResourceKeys), 
                key1, LocalizeString(key2)), 100));
        }
        private void FillCircle(Bitmap bmp, Color c)
        {
            using (Graphics graphics = Graphics.FromImage(bmp))
            using (Brush brush = new SolidBrush(c))
            {
                // The circle's bounding box runs from 0,0 with width and height 15, so it nearly
                // fills the 16x16 bitmap; the using blocks dispose the Graphics and brush after
                // drawing.
                graphics.FillEllipse(brush, 0, 0,15,15);
            }
        }
        private void LocalizeStrings()
        {
            // Replaces the designer placeholder texts (those starting with "~") with resource
            // strings; some captions come from the shared controls resources instead of this
            // assembly's.
            this.tpgSettings.Text = LocalizeString("RkSettingsTab");
            this.tpgAdvanced.Text = LocalizeString("RkAdvancedTab");
            this.grpEnabledResultImages.Text = LocalizeString("RkEnabledResultImages");
            this.grpInputImageInfo.Text = LocalizeString("RkInputImageInfo");
            this.lblLightSequenceMode.Text = LocalizeString("RkLightSequence");
            this.lblImageScanType.Text = LocalizeString("RkImageScanType");
            this.grpSensorCorrectionParameters.Text = LocalizeString("RkSensorCorrectionParams");
            this.chkSensorCorrectionParameters.Text = LocalizeString("RkEnabled");
            this.lblDomeDiameter.Text = LocalizeString("RkDomeDiameter");
            this.lblPixelSize.Text = LocalizeString("RkPixelSize");
            this.lblSensorCompensationModifier.Text = LocalizeString("RkSensorCompensationModifier");
            this.grpProcessingParams.Text = LocalizeString("RkCPUProcessingParams");
            this.lblThreadCount.Text = LocalizeString("RkThreadCount");
            this.radGpu.Text = LocalizeString("RkGpu");
            this.radCpu.Text = LocalizeString("RkCpu");
            this.lblGpuIndex.Text = LocalizeString("RkGpuDeviceIndex");
            // GPU availability is read only here, during construction, so the label and indicator
            // keep this state for the life of the control.
            if(CogTrevista.IsGpuAvailable)
            {
                this.lblGpuDetected.Text = LocalizeString("RkGpuDectected");
                this.picBoxGpuDetected.Image = this.mGreenBmp;
            }
            else
            {
                this.lblGpuDetected.Text = LocalizeString("RkGpuNotDectected");
                this.picBoxGpuDetected.Image = this.mRedBmp;
            }

            this.tpgGraphics.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkFitShape1003");
            this.grpResultGraphics.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkDataAnalysisEdit1002");
            // The check box name suffixes do not follow display order. Each box is paired with its
            // label key here and with its mask bit in InitializeComponent, so changing one image
            // means updating both places.
            this.chkLastRunRecordEnable.Text = LocalizeString("RkShapeVertical");
            this.chkLastRunRecordEnable1.Text = LocalizeString("RkShapeHorizontal");
            this.chkLastRunRecordEnable2.Text = LocalizeString("RkContour");
            this.chkLastRunRecordEnable3.Text = LocalizeString("RkDepth");
            this.chkLastRunRecordEnable4.Text = LocalizeString("RkGreyscale");
            this.chkLastRunRecordEnable5.Text = LocalizeString("RkShading4");
            this.chkLastRunRecordEnable6.Text = LocalizeString("RkShading3");
            this.chkLastRunRecordEnable7.Text = LocalizeString("RkShading2");
            this.chkLastRunRecordEnable8.Text = LocalizeString("RkShading1");
            this.lblShowInputImg.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkFitShape1020");
            this.radShowInputImage1.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkFitShape1018");
            this.radShowInputImage.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkFitShape1017");
            this.radShowInputImage2.Text = LocalizeString("RkNone");
            this.grpDiagnosticGraphics.Text = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkFitShape1016");

            // Each tip is set on both the caption label and its value or input control, so
            // hovering either shows the same text.
            ToolTipSet(this.lblImageScanTypeValue, "RkImageScanTypeTip");
            ToolTipSet(this.lblImageScanType, "RkImageScanTypeTip");
            ToolTipSet(this.lblLightSequenceModeValue, "RkLightSequenceTip");
            ToolTipSet(this.lblLightSequenceMode, "RkLightSequenceTip");
            ToolTipSet(this.grpEnabledResultImages, "RkEnabledResultImagesTip");
            ToolTipSet(this.cogTrevistaHistPanel1, "RkHistogramTip");

            ToolTipSet(this.grpProcessingParams, "RkProcessingParamsTip");
            ToolTipSet(this.threadCountUpDown, "RkThreadCountToolTip");
            ToolTipSet(this.lblThreadCount, "RkThreadCountToolTip");
            ToolTipSet(this.lblGpuDetected, "RkGpuDectectedTip");
            ToolTipSet(this.GpuIndexUpDown, "RkGpuDeviceIndexTip");
            ToolTipSet(this.lblGpuIndex, "RkGpuDeviceIndexTip");
            ToolTipSet(this.radGpu, "RkGpuTip");
            ToolTipSet(this.radCpu, "RkCpuTip");
            ToolTipSet(this.grpSensorCorrectionParameters, "RkSensorCorrectionParamsTip");
            ToolTipSet(this.numDomeDiameter, "RkDomeDiameterTip");
            ToolTipSet(this.lblDomeDiameter, "RkDomeDiameterTip");
            ToolTipSet(this.numPixelSize, "RkPixelSizeTip");
            ToolTipSet(this.lblPixelSize, "RkPixelSizeTip");


            ToolTipSet(this.numSensorCompensationModifier, "RkSensorCompensationModifierToolTip");
            ToolTipSet(this.lblSensorCompensationModifier, "RkSensorCompensationModifierToolTip");
            ToolTipSet(this.grpResultGraphics, "RkGraphicsResultsLabelTip");
            // The pattern and the image name combine, so these tips differ only in the name passed
            // as key2.
            FormattedToolTipSet(this.chkLastRunRecordEnable, "RkGraphicsResultImagesTip", "RkShapeVertical");
            FormattedToolTipSet(this.chkLastRunRecordEnable1, "RkGraphicsResultImagesTip", "RkShapeHorizontal");
            FormattedToolTipSet(this.chkLastRunRecordEnable2, "RkGraphicsResultImagesTip", "RkContour");
            FormattedToolTipSet(this.chkLastRunRecordEnable3, "RkGraphicsResultImagesTip", "RkDepth");
            FormattedToolTipSet(this.chkLastRunRecordEnable4, "RkGraphicsResultImagesTip", "RkGreyscale");
            FormattedToolTipSet(this.chkLastRunRecordEnable5, "RkGraphicsResultImagesTip", "RkShading4");
            FormattedToolTipSet(this.chkLastRunRecordEnable6, "RkGraphicsResultImagesTip", "RkShading3");
            FormattedToolTipSet(this.chkLastRunRecordEnable7, "RkGraphicsResultImagesTip", "RkShading2");
            FormattedToolTipSet(this.chkLastRunRecordEnable8, "RkGraphicsResultImagesTip", "RkShading1");
            ToolTipSet(this.grpDiagnosticGraphics, "RkDiagnosticsLabelTip");
            // The three radio buttons below choose how the input image appears in diagnostics;
            // each gets its own tip.
            ToolTipSet(this.lblShowInputImg, "RkTipShowInputImageTip");
            ToolTipSet(this.radShowInputImage1, "RkWithoutCopyTip");
            ToolTipSet(this.radShowInputImage, "RkWithCopyTip");
            ToolTipSet(this.radShowInputImage2, "RkNoDiagnosticsTip");
        }
        #endregion

        #region Gates

        /// <summary>
        /// The gate starts with whatever Subject is current, which is null during construction, so
        /// it depends on InitializeFromSubject to receive a real tool. Adding it to mGates is what
        /// lets that method and Dispose reach it.
        /// </summary>
        private ICogGate CreateGate(params string[] path)
        {
            this.AssertSafe();
            ICogGate gate = new CogGate(this, this.Subject, path);
            this.mGates.Add(gate);
            return gate;
        }

        #endregion

        #region Adjust Input Image Information

        private ICogImage InputImage
        {
            get
            {
                this.AssertSafe();
                // Null when there is no tool, and also when InputImage does not implement
                // ICogImage, because of the as cast.
                return (this.Subject == null) ? null : this.Subject.InputImage as ICogImage;
            }
        }

        private void InitializeInputImageInformation()
        {
            // The Changed event fires when the tool's InputImage property changes and refreshes
            // the two information labels.
            ICogGate gate = this.CreateGate("InputImage");
            (gate as ICogChangedEvent).Changed += this.InputImageChanged_AdjustInputImageInfo;
        }

        private void InputImageChanged_AdjustInputImageInfo(object sender, EventArgs e)
        {
            // Three outcomes: no image shows the "no input" text, a non-interlaced image blanks
            // both labels, and an interlaced image maps its scan type and lighting sequence.
            if (this.InputImage != null)
            {
                CogImage8Interlaced interlacedInputImage = this.InputImage as CogImage8Interlaced;
                if (interlacedInputImage != null)
                {
                    switch (interlacedInputImage.ScanType)
                    {
                        case CogImageInterlacedScanTypeConstants.Area:
                            this.lblImageScanTypeValue.Text = LocalizeString("RkScanTypeArea");
                            break;
                        case CogImageInterlacedScanTypeConstants.Line:
                            this.lblImageScanTypeValue.Text = LocalizeString("RkScanTypeLine");
                            break;
                        default:
                            // Enum values not listed above are shown after the localized unknown
                            // text, by concatenating the enum's ToString result.
                            this.lblImageScanTypeValue.Text = LocalizeString("RkUnknown") + interlacedInputImage.ScanType;
                            break;
                    }
                    switch (interlacedInputImage.LightingSequenceType)
                    {
                        case CogImageInterlacedLightingSequenceTypeConstants.Diagonal:
                            this.lblLightSequenceModeValue.Text = LocalizeString("RkDiagonal");
                            break;
                        case CogImageInterlacedLightingSequenceTypeConstants.Axial:
                            this.lblLightSequenceModeValue.Text = LocalizeString("RkAxial");
                            break;

                        default:
                            this.lblLightSequenceModeValue.Text = LocalizeString("RkUnknown") + interlacedInputImage.LightingSequenceType;
                            break;
                    }
                }
                else
                {
                    // Other image types carry no scan type or lighting sequence, so both value
                    // labels are left empty rather than showing stale text.
                    this.lblImageScanTypeValue.Text = "";
                    this.lblLightSequenceModeValue.Text = "";               
                }
            }
            else
            {
                this.lblImageScanTypeValue.Text = LocalizeString("RkNoInput"); 
                this.lblLightSequenceModeValue.Text = LocalizeString("RkNoInput");
            }
        }

        #endregion

        #region Adjust Image Settings

        private void InitializeLstEnabledImages() 
        {
            this.RegisterComponent(this.lstEnabledImages);
            // Binds the list to the subject's RunParams path, so its entries follow the tool's run
            // parameters.
            RegisterSubcontrolPath(this.lstEnabledImages, "RunParams");
        }

        /// <summary>
        /// Walks from the display's top record to the "LastRun" subrecord and then to the requested
        /// key, returning silently at the first missing step. An image absent from the last run
        /// therefore leaves the display's selection unchanged. For example, "OutputDepthImage"
        /// selects "LastRun.OutputDepthImage".
        /// </summary>
        private void SetDisplayedRecordIfAvailable(string lastRunRecordKey)
        {
            ICogRecord record = this.mCogRecordsDisplay.Subject;

            if (record == null)
                return;

            if (!record.SubRecords.ContainsKey("LastRun"))
                return;

            // The as cast also returns when the LastRun entry exists but is not a CogRecord.
            CogRecord toolRecord = record.SubRecords["LastRun"] as CogRecord;

            if (toolRecord == null)
                return;

            if (!toolRecord.SubRecords.ContainsKey(lastRunRecordKey))
                return;

            this.mCogRecordsDisplay.SelectedRecordKey = "LastRun." + lastRunRecordKey;
        }

        private void UpdateDisplayedRecordIfAvailable()
        {
            string recordkey = "";

            // The list index is compared with CogTrevistaOutputImageConstants values, so the list
            // order must match that enum. Any index outside the five cases, such as -1 with
            // nothing selected, returns before the tooltip or display is touched.
            switch (this.lstEnabledImages.SelectedIndex)
            {
                case (int)CogTrevistaOutputImageConstants.Greyscale:
                    recordkey = "OutputGreyscaleImage";
                    this.mToolTips.SetToolTip(this.grpImageSettings, LocalizeString("RkGreyscaleTip"));
                    break;
                case (int)CogTrevistaOutputImageConstants.Depth:
                    recordkey = "OutputDepthImage";
                    this.mToolTips.SetToolTip(this.grpImageSettings, LocalizeString("RkDepthTip"));
                    break;
                case (int)CogTrevistaOutputImageConstants.Contour:
                    recordkey = "OutputContourImage";
                    this.mToolTips.SetToolTip(this.grpImageSettings, LocalizeString("RkContourTip"));
                    break;
                case (int)CogTrevistaOutputImageConstants.ShapeHorizontal:
                    recordkey = "OutputShapeHorizontalImage";
                    this.mToolTips.SetToolTip(this.grpImageSettings, LocalizeString("RkShapeHorizontalTip"));
                    break;
                case (int)CogTrevistaOutputImageConstants.ShapeVertical:
                    recordkey = "OutputShapeVerticalImage";
                    this.mToolTips.SetToolTip(this.grpImageSettings, LocalizeString("RkShapeVerticalTip"));
                    break;
                default:
                    return;
            }

            // Reached only after a case assigned recordkey, so an empty key is never passed on.
            this.SetDisplayedRecordIfAvailable(recordkey);
        }
        #endregion

        #region Adjust Dynamic Edit Control

        private void InitializeCustDynamicEdit()
        {
            // Sets the group caption and editor subject from the current selection once here;
            // afterwards the selection-changed handler keeps them in step.
            this.RegisterComponent(this.custDynamicEdit);
            this.lstEnabledImages.SelectedEnabledImageChanged += this.lstEnabledImages_SelectedEnabledImageChanged;
            this.grpImageSettings.Text = this.lstEnabledImages.SelectedImageParamsName;
            this.custDynamicEdit.Subject = this.lstEnabledImages.SelectedImageParams;
        }

        private void lstEnabledImages_SelectedEnabledImageChanged(object sender, System.EventArgs e)
        {
            this.AssertSafe();
            this.grpImageSettings.Text = this.lstEnabledImages.SelectedImageParamsName;
            this.custDynamicEdit.Subject = this.lstEnabledImages.SelectedImageParams;
            // The handler is moved from the previously selected parameter object to the new one.
            // This way only one object calls back at a time, and a deselected object can no longer
            // redraw the histogram.
            if (mCachedImageParams != null)
            {
                mCachedImageParams.Changed -= ImageParamsValuesChanged;
            }
            mCachedImageParams = this.lstEnabledImages.SelectedImageParams;
            if (mCachedImageParams != null)
            {
                mCachedImageParams.Changed += ImageParamsValuesChanged;
            }
            // The record display and histogram are refreshed last, after the editor and listener
            // already point at the new selection.
            UpdateDisplayedRecordIfAvailable();
            this.DrawSelectedHist();
        }

        private void ImageParamsValuesChanged(object sender, CogChangedEventArgs e)
        {
            // Redraws only when the change flags share at least one bit with the mask 13; other
            // parameter changes leave the histogram as drawn.
            if (0 != (e.StateFlags & 13L))
            {
                this.DrawSelectedHist();
            }
        }

        #endregion

        #region Update Histogram

        private void InitializeHist()
        {
            // This gate fires when the RunParams object itself is replaced, which is when the
            // value listener must move.
            ICogGate gate = this.CreateGate("RunParams");
            (gate as ICogChangedEvent).Changed += this.RunParamsChanged_AdjustListener;
        }

        private void RunParamsChanged_AdjustListener(object sender, EventArgs e)
        {
            this.AssertSafe();
            // The handler is detached from the old object before the new one is cached, so a
            // replaced object stops triggering redraws. With no tool, the ?. leaves the cache null
            // and nothing is attached.
            if (mCachedRunParams != null)
            {
                mCachedRunParams.Changed -= RunParamsValuesChanged;
            }
            mCachedRunParams = Subject?.RunParams;
            if (mCachedRunParams != null)
            {
                mCachedRunParams.Changed += RunParamsValuesChanged;
            }
        }

        private void RunParamsValuesChanged(object sender, CogChangedEventArgs e)
        {
            // Redraws only for changes whose flags include the 524288 bit.
            if (0 != (e.StateFlags & 524288L))
            {
                this.DrawSelectedHist();
            }
        }

        private void DrawSelectedHist()
        {
            // Draws only for an idle tool with a selected image whose parameters are enabled;
            // every other case clears the panel. The && order makes sure SelectedImageParams is
            // read only when the index is at least 0.
            if (this.Subject != null &&
                (!this.SubjectInUse) && 
                this.lstEnabledImages.SelectedIndex >= 0 &&
                this.lstEnabledImages.SelectedImageParams.Enabled)
            {
               // The list index doubles as the output image enum value here, the same mapping
               // UpdateDisplayedRecordIfAvailable uses.
               var index = (CogTrevistaOutputImageConstants)this.lstEnabledImages.SelectedIndex;
                double w,p;
               // Asks for one bin per usable pixel of panel width. With the designer width of 224
               // that is 216 bins. The returned counts and the two out values go straight to the
               // panel together with the image's black and white levels.
               int[] hist = this.Subject.RunParams.CreateFloatHistogram(index, this.cogTrevistaHistPanel1.Width - 8,out w,out p, true);
               this.cogTrevistaHistPanel1.SetHistParms(hist,w,p,
                   this.lstEnabledImages.SelectedImageParams.BlackLevel,
                   this.lstEnabledImages.SelectedImageParams.WhiteLevel);
            }
            else
            {
                // A null histogram with all zeros resets the panel.
                this.cogTrevistaHistPanel1.SetHistParms(null, 0, 0,0,0);
            }

        }
        private void InitializeAdvancedTab()
        {

            // Enablement is applied once immediately, because the gates only react to later
            // changes of SensorCorrectionEnabled and ProcessorType.
            this.SensorCorrectionParametersEnablementChanged(null, null);
            var gate = this.CreateGate("RunParams.SensorCorrectionEnabled");
            (gate as ICogChangedEvent).Changed += this.SensorCorrectionParametersEnablementChanged;
            this.GPUParametersEnablementChanged(null, null);
            var gate1 = this.CreateGate("RunParams.ProcessorType");
            (gate1 as ICogChangedEvent).Changed += this.GPUParametersEnablementChanged;
        }

        private void GPUParametersEnablementChanged(object sender, EventArgs e)
        {
            bool gpuEnable = false;
            bool cpuEnable = false;
            // The thread count stays enabled in both modes once an idle tool with run params
            // exists. The GPU index is enabled only when ProcessorType is Gpu, so in GPU mode both
            // inputs are editable.
            if (!this.SubjectInUse && this.Subject!=null&&this.Subject.RunParams != null)
            {
                cpuEnable = true;
                gpuEnable= this.Subject.RunParams.ProcessorType == CogTrevistaProcessorTypeConstants.Gpu;
            }
            this.lblGpuIndex.Enabled = gpuEnable;
            this.GpuIndexUpDown.Enabled=gpuEnable;
            this.lblThreadCount.Enabled = cpuEnable;
            this.threadCountUpDown.Enabled = cpuEnable;
        }

        private void SensorCorrectionParametersEnablementChanged(object sender, EventArgs e)
        {
            bool enable = false;
            // All six sensor-correction fields follow SensorCorrectionEnabled. The Enabled check
            // box itself is never disabled here, so the user can always turn correction back on.
            if ((!this.SubjectInUse) && (this.Subject != null) && (this.Subject.RunParams != null))
                enable = this.Subject.RunParams.SensorCorrectionEnabled;
            this.lblPixelSize.Enabled = enable;
            this.lblDomeDiameter.Enabled = enable;
            this.lblSensorCompensationModifier.Enabled = enable;
            this.numDomeDiameter.Enabled = enable;
            this.numPixelSize.Enabled = enable;
            this.numSensorCompensationModifier.Enabled = enable;
        }
        #endregion


        #region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            //You need to call dispose for all the gates
            if (disposing)
            {
                // Gates are disposed first, before the subject is cleared and before the cached
                // handlers are detached.
                foreach (ICogGate gate in this.mGates)
                {
                    gate.Dispose();
                }

                // Releases the tool through the same setter used for normal subject changes.
                this.Subject = null;

                // Detaching from the cached objects stops them from calling back into a disposed
                // control; nulling the fields drops the references.
                if (mCachedRunParams != null)
                {
                    mCachedRunParams.Changed -= RunParamsValuesChanged;
                    mCachedRunParams = null;
                }
                if (mCachedImageParams != null)
                {
                    mCachedImageParams.Changed -= ImageParamsValuesChanged;
                    mCachedImageParams = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }

                // The picture box stops referencing the indicator bitmap before both bitmaps are
                // disposed.
                this.picBoxGpuDetected.Image = null;
                this.mRedBmp.Dispose();
                this.mGreenBmp.Dispose();

            }
            // The base cleanup runs whether or not managed resources were released above.
            base.Dispose(disposing);
        }

        #endregion

        #region Member variables
        //Childs that need to be disposed
        private readonly List<ICogGate> mGates = new List<ICogGate>();
        /// <summary>
        /// Owned by this control: painted in the constructor and disposed in Dispose.
        /// </summary>
        private Bitmap mRedBmp = new Bitmap(16, 16);
        private Bitmap mGreenBmp = new Bitmap(16, 16);
        /// <summary>
        /// The run-params object that currently carries RunParamsValuesChanged, kept so the handler
        /// can be removed from that same object later.
        /// </summary>
        private CogTrevista mCachedRunParams;
        /// <summary>
        /// The selected image's parameter object that currently carries ImageParamsValuesChanged,
        /// replaced on every selection change.
        /// </summary>
        private CogTrevistaCommonImageParams mCachedImageParams;
        #endregion


        #region VS Designer generated code

        // Required designer variable.
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TabPage tpgAdvanced;
        /// <summary>
        /// Both radio buttons are bound to RunParams.ProcessorType; the designer gives the GPU
        /// button the value 1.
        /// </summary>
        private System.Windows.Forms.RadioButton radGpu;
        private System.Windows.Forms.RadioButton radCpu;
        private System.Windows.Forms.TabPage tpgGraphics;
        private System.Windows.Forms.GroupBox grpResultGraphics;
        private System.Windows.Forms.GroupBox grpEnabledResultImages;
        /// <summary>
        /// The nine check boxes each bind one bit of LastRunRecordEnable: Greyscale 1, Depth 2,
        /// Contour 4, Shape Horizontal 8, Shape Vertical 16, and Shading images 1 to 4 use 32, 64,
        /// 128 and 256.
        /// </summary>
        private System.Windows.Forms.CheckBox chkLastRunRecordEnable8;
        private System.Windows.Forms.CheckBox chkLastRunRecordEnable7;
        private System.Windows.Forms.CheckBox chkLastRunRecordEnable6;
        private System.Windows.Forms.CheckBox chkLastRunRecordEnable5;
        private System.Windows.Forms.CheckBox chkLastRunRecordEnable4;
        private System.Windows.Forms.CheckBox chkLastRunRecordEnable3;
        private System.Windows.Forms.CheckBox chkLastRunRecordEnable2;
        private System.Windows.Forms.CheckBox chkLastRunRecordEnable1;
        private System.Windows.Forms.CheckBox chkLastRunRecordEnable;
        /// <summary>
        /// Its SelectedIndex is read as a CogTrevistaOutputImageConstants value throughout this
        /// class.
        /// </summary>
        private CogEnabledImagesListBox lstEnabledImages;
        private CogDynamicEdit custDynamicEdit;
        private System.Windows.Forms.GroupBox grpImageSettings;
        private System.Windows.Forms.GroupBox grpInputImageInfo;
        private System.Windows.Forms.Label lblLightSequenceModeValue;
        private System.Windows.Forms.Label lblLightSequenceMode;
        private System.Windows.Forms.Label lblImageScanTypeValue;
        private System.Windows.Forms.Label lblImageScanType;
        private System.Windows.Forms.GroupBox grpSensorCorrectionParameters;
        /// <summary>
        /// Bound to RunParams.SensorCorrectionEnabled, the same path whose gate re-runs
        /// SensorCorrectionParametersEnablementChanged.
        /// </summary>
        private System.Windows.Forms.CheckBox chkSensorCorrectionParameters;
        /// <summary>
        /// Steps by 0.01 and is bound to RunParams.SensorPixelSize; it starts disabled until
        /// enablement is evaluated.
        /// </summary>
        private CogNumericUpDown numPixelSize;
        /// <summary>
        /// Bound to RunParams.DomeDiameter with a minimum of 1.
        /// </summary>
        private CogNumericUpDown numDomeDiameter;
        private System.Windows.Forms.Label lblPixelSize;
        private System.Windows.Forms.Label lblDomeDiameter;
        private System.Windows.Forms.GroupBox grpProcessingParams;
        /// <summary>
        /// Bound to RunParams.CpuProcessingThreadCountMax with a minimum of 0.
        /// </summary>
        private CogNumericUpDown threadCountUpDown;
        private System.Windows.Forms.Label lblThreadCount;
        /// <summary>
        /// Limited to the range -1 to 1 in steps of 0.1 and bound to
        /// RunParams.SensorCompensationModifier.
        /// </summary>
        private CogNumericUpDown numSensorCompensationModifier;
        private System.Windows.Forms.Label lblSensorCompensationModifier;
        private System.Windows.Forms.GroupBox grpDiagnosticGraphics;
        private System.Windows.Forms.Label lblShowInputImg;
        /// <summary>
        /// These three buttons share LastRunRecordDiagEnable through set and clear masks. "None"
        /// clears 3, both bits. "Without Copy" sets 1 and clears 2, and "With Copy" sets 2 and
        /// clears 1, so at most one of the two bits stays set.
        /// </summary>
        private System.Windows.Forms.RadioButton radShowInputImage2;
        private System.Windows.Forms.RadioButton radShowInputImage1;
        private System.Windows.Forms.RadioButton radShowInputImage;
        /// <summary>
        /// Bound to RunParams.GPUDeviceIndex with a minimum of 0; disabled unless the processor
        /// type is Gpu.
        /// </summary>
        private CogNumericUpDown GpuIndexUpDown;
        private System.Windows.Forms.Label lblGpuIndex;
        private System.Windows.Forms.PictureBox picBoxGpuDetected;
        private System.Windows.Forms.Label lblGpuDetected;
        /// <summary>
        /// Its width sets the number of histogram bins requested in DrawSelectedHist.
        /// </summary>
        private CogTrevistaHistPanel cogTrevistaHistPanel1;

        /// <summary>
        /// Builds and binds the controls with layout suspended. Each SetChildIndex call moves a tab
        /// to the front, so the final tab order is Settings, Advanced, then Results. Texts starting
        /// with "~" are placeholders that LocalizeStrings replaces.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogTrevistaEditV2));
            this.tpgAdvanced = new System.Windows.Forms.TabPage();
            this.grpProcessingParams = new System.Windows.Forms.GroupBox();
            this.picBoxGpuDetected = new System.Windows.Forms.PictureBox();
            this.lblGpuDetected = new System.Windows.Forms.Label();
            this.GpuIndexUpDown = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblGpuIndex = new System.Windows.Forms.Label();
            this.threadCountUpDown = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblThreadCount = new System.Windows.Forms.Label();
            this.radGpu = new System.Windows.Forms.RadioButton();
            this.radCpu = new System.Windows.Forms.RadioButton();
            this.grpSensorCorrectionParameters = new System.Windows.Forms.GroupBox();
            this.numSensorCompensationModifier = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblSensorCompensationModifier = new System.Windows.Forms.Label();
            this.numPixelSize = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numDomeDiameter = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblPixelSize = new System.Windows.Forms.Label();
            this.lblDomeDiameter = new System.Windows.Forms.Label();
            this.chkSensorCorrectionParameters = new System.Windows.Forms.CheckBox();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.grpDiagnosticGraphics = new System.Windows.Forms.GroupBox();
            this.lblShowInputImg = new System.Windows.Forms.Label();
            this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage = new System.Windows.Forms.RadioButton();
            this.grpResultGraphics = new System.Windows.Forms.GroupBox();
            this.chkLastRunRecordEnable8 = new System.Windows.Forms.CheckBox();
            this.chkLastRunRecordEnable7 = new System.Windows.Forms.CheckBox();
            this.chkLastRunRecordEnable6 = new System.Windows.Forms.CheckBox();
            this.chkLastRunRecordEnable5 = new System.Windows.Forms.CheckBox();
            this.chkLastRunRecordEnable4 = new System.Windows.Forms.CheckBox();
            this.chkLastRunRecordEnable3 = new System.Windows.Forms.CheckBox();
            this.chkLastRunRecordEnable2 = new System.Windows.Forms.CheckBox();
            this.chkLastRunRecordEnable1 = new System.Windows.Forms.CheckBox();
            this.chkLastRunRecordEnable = new System.Windows.Forms.CheckBox();
            this.custDynamicEdit = new Cognex.VisionPro.CogDynamicEdit();
            this.grpEnabledResultImages = new System.Windows.Forms.GroupBox();
            this.grpImageSettings = new System.Windows.Forms.GroupBox();
            this.grpInputImageInfo = new System.Windows.Forms.GroupBox();
            this.lblLightSequenceModeValue = new System.Windows.Forms.Label();
            this.lblLightSequenceMode = new System.Windows.Forms.Label();
            this.lblImageScanTypeValue = new System.Windows.Forms.Label();
            this.lblImageScanType = new System.Windows.Forms.Label();
            this.cogTrevistaHistPanel1 = new Cognex.VisionPro.Trevista.CogTrevistaHistPanel();
            this.lstEnabledImages = new Cognex.VisionPro.Trevista.Internal.CogEnabledImagesListBox();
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
            this.tpgAdvanced.SuspendLayout();
            this.grpProcessingParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGpuDetected)).BeginInit();
            this.grpSensorCorrectionParameters.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.grpDiagnosticGraphics.SuspendLayout();
            this.grpResultGraphics.SuspendLayout();
            this.grpEnabledResultImages.SuspendLayout();
            this.grpImageSettings.SuspendLayout();
            this.grpInputImageInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 416);
            this.sbrStatus.Size = new System.Drawing.Size(748, 17);
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(748, 28);
            // 
            // sbpStatusMessage
            // 
            this.sbpStatusMessage.Width = 501;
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
            this.imlButtons.Images.SetKeyName(11, "");
            this.imlButtons.Images.SetKeyName(12, "");
            this.imlButtons.Images.SetKeyName(13, "");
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
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 388);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgAdvanced);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Size = new System.Drawing.Size(489, 388);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgAdvanced, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.cogTrevistaHistPanel1);
            this.tpgSettings.Controls.Add(this.grpInputImageInfo);
            this.tpgSettings.Controls.Add(this.grpImageSettings);
            this.tpgSettings.Controls.Add(this.grpEnabledResultImages);
            this.tpgSettings.Size = new System.Drawing.Size(481, 362);
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 356);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Size = new System.Drawing.Size(748, 388);
            // 
            // tpgAdvanced
            // 
            this.tpgAdvanced.Controls.Add(this.grpProcessingParams);
            this.tpgAdvanced.Controls.Add(this.grpSensorCorrectionParameters);
            this.tpgAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpgAdvanced.Name = "tpgAdvanced";
            this.tpgAdvanced.Size = new System.Drawing.Size(481, 362);
            this.tpgAdvanced.TabIndex = 1;
            this.tpgAdvanced.Text = "~Advanced";
            // 
            // grpProcessingParams
            // 
            this.grpProcessingParams.Controls.Add(this.picBoxGpuDetected);
            this.grpProcessingParams.Controls.Add(this.lblGpuDetected);
            this.grpProcessingParams.Controls.Add(this.GpuIndexUpDown);
            this.grpProcessingParams.Controls.Add(this.lblGpuIndex);
            this.grpProcessingParams.Controls.Add(this.threadCountUpDown);
            this.grpProcessingParams.Controls.Add(this.lblThreadCount);
            this.grpProcessingParams.Controls.Add(this.radGpu);
            this.grpProcessingParams.Controls.Add(this.radCpu);
            this.grpProcessingParams.Location = new System.Drawing.Point(260, 3);
            this.grpProcessingParams.Name = "grpProcessingParams";
            this.grpProcessingParams.Size = new System.Drawing.Size(214, 126);
            this.grpProcessingParams.TabIndex = 1;
            this.grpProcessingParams.TabStop = false;
            this.grpProcessingParams.Text = "~Processing Parameters";
            // 
            // picBoxGpuDetected
            // 
            this.picBoxGpuDetected.Location = new System.Drawing.Point(32, 98);
            this.picBoxGpuDetected.Name = "picBoxGpuDetected";
            this.picBoxGpuDetected.Size = new System.Drawing.Size(16, 16);
            this.picBoxGpuDetected.TabIndex = 12;
            this.picBoxGpuDetected.TabStop = false;
            // 
            // lblGpuDetected
            // 
            this.lblGpuDetected.AutoSize = true;
            this.lblGpuDetected.Location = new System.Drawing.Point(52, 100);
            this.lblGpuDetected.Name = "lblGpuDetected";
            this.lblGpuDetected.Size = new System.Drawing.Size(84, 13);
            this.lblGpuDetected.TabIndex = 11;
            this.lblGpuDetected.Text = "~GPU Detected";
            // 
            // GpuIndexUpDown
            // 
            this.mElectricProvider.SetElectric(this.GpuIndexUpDown, true);
            this.GpuIndexUpDown.Location = new System.Drawing.Point(122, 67);
            this.GpuIndexUpDown.Minimum = 0D;
            this.GpuIndexUpDown.Name = "GpuIndexUpDown";
            this.mPropertyProvider.SetPath(this.GpuIndexUpDown, "RunParams.GPUDeviceIndex");
            this.GpuIndexUpDown.Size = new System.Drawing.Size(85, 20);
            this.GpuIndexUpDown.TabIndex = 10;
            // 
            // lblGpuIndex
            // 
            this.lblGpuIndex.AutoSize = true;
            this.lblGpuIndex.Location = new System.Drawing.Point(6, 70);
            this.lblGpuIndex.Name = "lblGpuIndex";
            this.lblGpuIndex.Size = new System.Drawing.Size(106, 13);
            this.lblGpuIndex.TabIndex = 9;
            this.lblGpuIndex.Text = "~GPU Device Index:";
            // 
            // threadCountUpDown
            // 
            this.mElectricProvider.SetElectric(this.threadCountUpDown, true);
            this.threadCountUpDown.Location = new System.Drawing.Point(122, 43);
            this.threadCountUpDown.Minimum = 0D;
            this.threadCountUpDown.Name = "threadCountUpDown";
            this.mPropertyProvider.SetPath(this.threadCountUpDown, "RunParams.CpuProcessingThreadCountMax");
            this.threadCountUpDown.Size = new System.Drawing.Size(85, 20);
            this.threadCountUpDown.TabIndex = 1;
            // 
            // lblThreadCount
            // 
            this.lblThreadCount.AutoSize = true;
            this.lblThreadCount.Location = new System.Drawing.Point(6, 46);
            this.lblThreadCount.Name = "lblThreadCount";
            this.lblThreadCount.Size = new System.Drawing.Size(105, 13);
            this.lblThreadCount.TabIndex = 0;
            this.lblThreadCount.Text = "~Max Thread Count:";
            // 
            // radGpu
            // 
            this.radGpu.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radGpu, true);
            this.radGpu.Location = new System.Drawing.Point(98, 19);
            this.radGpu.Name = "radGpu";
            this.mPropertyProvider.SetPath(this.radGpu, "RunParams.ProcessorType");
            this.radGpu.Size = new System.Drawing.Size(109, 17);
            this.radGpu.TabIndex = 1;
            this.radGpu.TabStop = true;
            this.radGpu.Text = "~GPU if Available";
            this.radGpu.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radGpu, 1);
            // 
            // radCpu
            // 
            this.radCpu.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radCpu, true);
            this.radCpu.Location = new System.Drawing.Point(6, 19);
            this.radCpu.Name = "radCpu";
            this.mPropertyProvider.SetPath(this.radCpu, "RunParams.ProcessorType");
            this.radCpu.Size = new System.Drawing.Size(54, 17);
            this.radCpu.TabIndex = 0;
            this.radCpu.TabStop = true;
            this.radCpu.Text = "~CPU";
            this.radCpu.UseVisualStyleBackColor = true;
            // 
            // grpSensorCorrectionParameters
            // 
            this.grpSensorCorrectionParameters.Controls.Add(this.numSensorCompensationModifier);
            this.grpSensorCorrectionParameters.Controls.Add(this.lblSensorCompensationModifier);
            this.grpSensorCorrectionParameters.Controls.Add(this.numPixelSize);
            this.grpSensorCorrectionParameters.Controls.Add(this.numDomeDiameter);
            this.grpSensorCorrectionParameters.Controls.Add(this.lblPixelSize);
            this.grpSensorCorrectionParameters.Controls.Add(this.lblDomeDiameter);
            this.grpSensorCorrectionParameters.Controls.Add(this.chkSensorCorrectionParameters);
            this.grpSensorCorrectionParameters.Location = new System.Drawing.Point(9, 3);
            this.grpSensorCorrectionParameters.Name = "grpSensorCorrectionParameters";
            this.grpSensorCorrectionParameters.Size = new System.Drawing.Size(245, 126);
            this.grpSensorCorrectionParameters.TabIndex = 0;
            this.grpSensorCorrectionParameters.TabStop = false;
            this.grpSensorCorrectionParameters.Text = "~Sensor Correction Parameters";
            // 
            // numSensorCompensationModifier
            // 
            this.mElectricProvider.SetElectric(this.numSensorCompensationModifier, true);
            this.numSensorCompensationModifier.Enabled = false;
            this.numSensorCompensationModifier.Increment = 0.1D;
            this.numSensorCompensationModifier.Location = new System.Drawing.Point(153, 91);
            this.numSensorCompensationModifier.Maximum = 1D;
            this.numSensorCompensationModifier.Minimum = -1D;
            this.numSensorCompensationModifier.Name = "numSensorCompensationModifier";
            this.mPropertyProvider.SetPath(this.numSensorCompensationModifier, "RunParams.SensorCompensationModifier");
            this.numSensorCompensationModifier.Size = new System.Drawing.Size(85, 20);
            this.numSensorCompensationModifier.TabIndex = 6;
            // 
            // lblSensorCompensationModifier
            // 
            this.lblSensorCompensationModifier.AutoSize = true;
            this.lblSensorCompensationModifier.Enabled = false;
            this.lblSensorCompensationModifier.Location = new System.Drawing.Point(5, 94);
            this.lblSensorCompensationModifier.Name = "lblSensorCompensationModifier";
            this.lblSensorCompensationModifier.Size = new System.Drawing.Size(54, 13);
            this.lblSensorCompensationModifier.TabIndex = 5;
            this.lblSensorCompensationModifier.Text = "~Modifier:";
            // 
            // numPixelSize
            // 
            this.mElectricProvider.SetElectric(this.numPixelSize, true);
            this.numPixelSize.Enabled = false;
            this.numPixelSize.Increment = 0.01D;
            this.numPixelSize.Location = new System.Drawing.Point(153, 67);
            this.numPixelSize.Name = "numPixelSize";
            this.mPropertyProvider.SetPath(this.numPixelSize, "RunParams.SensorPixelSize");
            this.numPixelSize.Size = new System.Drawing.Size(85, 20);
            this.numPixelSize.TabIndex = 4;
            // 
            // numDomeDiameter
            // 
            this.mElectricProvider.SetElectric(this.numDomeDiameter, true);
            this.numDomeDiameter.Enabled = false;
            this.numDomeDiameter.Location = new System.Drawing.Point(153, 43);
            this.numDomeDiameter.Minimum = 1D;
            this.numDomeDiameter.Name = "numDomeDiameter";
            this.mPropertyProvider.SetPath(this.numDomeDiameter, "RunParams.DomeDiameter");
            this.numDomeDiameter.Size = new System.Drawing.Size(85, 20);
            this.numDomeDiameter.TabIndex = 2;
            // 
            // lblPixelSize
            // 
            this.lblPixelSize.AutoSize = true;
            this.lblPixelSize.Enabled = false;
            this.lblPixelSize.Location = new System.Drawing.Point(5, 70);
            this.lblPixelSize.Name = "lblPixelSize";
            this.lblPixelSize.Size = new System.Drawing.Size(87, 13);
            this.lblPixelSize.TabIndex = 3;
            this.lblPixelSize.Text = "~Pixel Size (mm):";
            // 
            // lblDomeDiameter
            // 
            this.lblDomeDiameter.AutoSize = true;
            this.lblDomeDiameter.Enabled = false;
            this.lblDomeDiameter.Location = new System.Drawing.Point(5, 46);
            this.lblDomeDiameter.Name = "lblDomeDiameter";
            this.lblDomeDiameter.Size = new System.Drawing.Size(115, 13);
            this.lblDomeDiameter.TabIndex = 1;
            this.lblDomeDiameter.Text = "~Dome Diameter (mm):";
            // 
            // chkSensorCorrectionParameters
            // 
            this.chkSensorCorrectionParameters.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkSensorCorrectionParameters, true);
            this.chkSensorCorrectionParameters.Location = new System.Drawing.Point(7, 20);
            this.chkSensorCorrectionParameters.Name = "chkSensorCorrectionParameters";
            this.mPropertyProvider.SetPath(this.chkSensorCorrectionParameters, "RunParams.SensorCorrectionEnabled");
            this.chkSensorCorrectionParameters.Size = new System.Drawing.Size(72, 17);
            this.chkSensorCorrectionParameters.TabIndex = 0;
            this.chkSensorCorrectionParameters.Text = "~Enabled";
            this.chkSensorCorrectionParameters.UseVisualStyleBackColor = true;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.grpDiagnosticGraphics);
            this.tpgGraphics.Controls.Add(this.grpResultGraphics);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(481, 362);
            this.tpgGraphics.TabIndex = 3;
            this.tpgGraphics.Text = "~Results";
            // 
            // grpDiagnosticGraphics
            // 
            this.grpDiagnosticGraphics.Controls.Add(this.lblShowInputImg);
            this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage2);
            this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage1);
            this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage);
            this.grpDiagnosticGraphics.Location = new System.Drawing.Point(7, 115);
            this.grpDiagnosticGraphics.Name = "grpDiagnosticGraphics";
            this.grpDiagnosticGraphics.Size = new System.Drawing.Size(467, 51);
            this.grpDiagnosticGraphics.TabIndex = 5;
            this.grpDiagnosticGraphics.TabStop = false;
            this.grpDiagnosticGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // lblShowInputImg
            // 
            this.lblShowInputImg.AutoSize = true;
            this.lblShowInputImg.Location = new System.Drawing.Point(7, 19);
            this.lblShowInputImg.Name = "lblShowInputImg";
            this.lblShowInputImg.Size = new System.Drawing.Size(100, 13);
            this.lblShowInputImg.TabIndex = 0;
            this.lblShowInputImg.Text = "~Show Input Image";
            // 
            // radShowInputImage2
            // 
            this.radShowInputImage2.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, ((uint)(3u)));
            this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
            this.radShowInputImage2.Location = new System.Drawing.Point(387, 19);
            this.radShowInputImage2.Name = "radShowInputImage2";
            this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
            this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, CogSubjectInUseModeConstants.AlwaysHorizontal);
            this.radShowInputImage2.TabIndex = 0;
            this.radShowInputImage2.Text = "~None";
            this.radShowInputImage2.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage1
            // 
            this.radShowInputImage1.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, ((uint)(2u)));
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, ((uint)(1u)));
            this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
            this.radShowInputImage1.Location = new System.Drawing.Point(153, 19);
            this.radShowInputImage1.Name = "radShowInputImage1";
            this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
            this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, CogSubjectInUseModeConstants.AlwaysHorizontal);
            this.radShowInputImage1.TabIndex = 0;
            this.radShowInputImage1.Text = "~Without Copy";
            this.radShowInputImage1.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage
            // 
            this.radShowInputImage.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, ((uint)(1u)));
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, ((uint)(2u)));
            this.mElectricProvider.SetElectric(this.radShowInputImage, true);
            this.radShowInputImage.Location = new System.Drawing.Point(280, 19);
            this.radShowInputImage.Name = "radShowInputImage";
            this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
            this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, CogSubjectInUseModeConstants.AlwaysHorizontal);
            this.radShowInputImage.TabIndex = 0;
            this.radShowInputImage.Text = "~With Copy";
            this.radShowInputImage.UseVisualStyleBackColor = true;
            // 
            // grpResultGraphics
            // 
            this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable8);
            this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable7);
            this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable6);
            this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable5);
            this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable4);
            this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable3);
            this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable2);
            this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable1);
            this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable);
            this.grpResultGraphics.Location = new System.Drawing.Point(6, 4);
            this.grpResultGraphics.Name = "grpResultGraphics";
            this.grpResultGraphics.Size = new System.Drawing.Size(467, 104);
            this.grpResultGraphics.TabIndex = 4;
            this.grpResultGraphics.TabStop = false;
            this.grpResultGraphics.Text = "~Results";
            // 
            // chkLastRunRecordEnable8
            // 
            this.chkLastRunRecordEnable8.AutoSize = true;
            this.chkLastRunRecordEnable8.Location = new System.Drawing.Point(235, 14);
            this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable8, ((uint)(32u)));
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable8, true);
            this.chkLastRunRecordEnable8.Name = "chkLastRunRecordEnable8";
            this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable8, "LastRunRecordEnable");
            this.chkLastRunRecordEnable8.Size = new System.Drawing.Size(113, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable8, CogSubjectInUseModeConstants.AlwaysHorizontal);
            this.chkLastRunRecordEnable8.TabIndex = 0;
            this.chkLastRunRecordEnable8.Text = "~Shading Image 1";
            this.chkLastRunRecordEnable8.UseVisualStyleBackColor = true;
            // 
            // chkLastRunRecordEnable7
            // 
            this.chkLastRunRecordEnable7.AutoSize = true;
            this.chkLastRunRecordEnable7.Location = new System.Drawing.Point(235, 31);
            this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable7, ((uint)(64u)));
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable7, true);
            this.chkLastRunRecordEnable7.Name = "chkLastRunRecordEnable7";
            this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable7, "LastRunRecordEnable");
            this.chkLastRunRecordEnable7.Size = new System.Drawing.Size(113, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable7, CogSubjectInUseModeConstants.AlwaysHorizontal);
            this.chkLastRunRecordEnable7.TabIndex = 0;
            this.chkLastRunRecordEnable7.Text = "~Shading Image 2";
            this.chkLastRunRecordEnable7.UseVisualStyleBackColor = true;
            // 
            // chkLastRunRecordEnable6
            // 
            this.chkLastRunRecordEnable6.AutoSize = true;
            this.chkLastRunRecordEnable6.Location = new System.Drawing.Point(235, 48);
            this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable6, ((uint)(128u)));
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable6, true);
            this.chkLastRunRecordEnable6.Name = "chkLastRunRecordEnable6";
            this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable6, "LastRunRecordEnable");
            this.chkLastRunRecordEnable6.Size = new System.Drawing.Size(113, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable6, CogSubjectInUseModeConstants.AlwaysHorizontal);
            this.chkLastRunRecordEnable6.TabIndex = 0;
            this.chkLastRunRecordEnable6.Text = "~Shading Image 3";
            this.chkLastRunRecordEnable6.UseVisualStyleBackColor = true;
            // 
            // chkLastRunRecordEnable5
            // 
            this.chkLastRunRecordEnable5.AutoSize = true;
            this.chkLastRunRecordEnable5.Location = new System.Drawing.Point(235, 65);
            this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable5, ((uint)(256u)));
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable5, true);
            this.chkLastRunRecordEnable5.Name = "chkLastRunRecordEnable5";
            this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable5, "LastRunRecordEnable");
            this.chkLastRunRecordEnable5.Size = new System.Drawing.Size(113, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable5, CogSubjectInUseModeConstants.AlwaysHorizontal);
            this.chkLastRunRecordEnable5.TabIndex = 0;
            this.chkLastRunRecordEnable5.Text = "~Shading Image 4";
            this.chkLastRunRecordEnable5.UseVisualStyleBackColor = true;
            // 
            // chkLastRunRecordEnable4
            // 
            this.chkLastRunRecordEnable4.AutoSize = true;
            this.chkLastRunRecordEnable4.Checked = true;
            this.chkLastRunRecordEnable4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLastRunRecordEnable4.Location = new System.Drawing.Point(6, 14);
            this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable4, ((uint)(1u)));
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable4, true);
            this.chkLastRunRecordEnable4.Name = "chkLastRunRecordEnable4";
            this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable4, "LastRunRecordEnable");
            this.chkLastRunRecordEnable4.Size = new System.Drawing.Size(112, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable4, CogSubjectInUseModeConstants.AlwaysHorizontal);
            this.chkLastRunRecordEnable4.TabIndex = 0;
            this.chkLastRunRecordEnable4.Text = "~Greyscale Image";
            this.chkLastRunRecordEnable4.UseVisualStyleBackColor = true;
            // 
            // chkLastRunRecordEnable3
            // 
            this.chkLastRunRecordEnable3.AutoSize = true;
            this.chkLastRunRecordEnable3.Checked = true;
            this.chkLastRunRecordEnable3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLastRunRecordEnable3.Location = new System.Drawing.Point(6, 31);
            this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable3, ((uint)(2u)));
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable3, true);
            this.chkLastRunRecordEnable3.Name = "chkLastRunRecordEnable3";
            this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable3, "LastRunRecordEnable");
            this.chkLastRunRecordEnable3.Size = new System.Drawing.Size(94, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable3, CogSubjectInUseModeConstants.AlwaysHorizontal);
            this.chkLastRunRecordEnable3.TabIndex = 0;
            this.chkLastRunRecordEnable3.Text = "~Depth Image";
            this.chkLastRunRecordEnable3.UseVisualStyleBackColor = true;
            // 
            // chkLastRunRecordEnable2
            // 
            this.chkLastRunRecordEnable2.AutoSize = true;
            this.chkLastRunRecordEnable2.Checked = true;
            this.chkLastRunRecordEnable2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLastRunRecordEnable2.Location = new System.Drawing.Point(6, 48);
            this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable2, ((uint)(4u)));
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable2, true);
            this.chkLastRunRecordEnable2.Name = "chkLastRunRecordEnable2";
            this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable2, "LastRunRecordEnable");
            this.chkLastRunRecordEnable2.Size = new System.Drawing.Size(102, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable2, CogSubjectInUseModeConstants.AlwaysHorizontal);
            this.chkLastRunRecordEnable2.TabIndex = 0;
            this.chkLastRunRecordEnable2.Text = "~Contour Image";
            this.chkLastRunRecordEnable2.UseVisualStyleBackColor = true;
            // 
            // chkLastRunRecordEnable1
            // 
            this.chkLastRunRecordEnable1.AutoSize = true;
            this.chkLastRunRecordEnable1.Location = new System.Drawing.Point(6, 65);
            this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable1, ((uint)(8u)));
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable1, true);
            this.chkLastRunRecordEnable1.Name = "chkLastRunRecordEnable1";
            this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable1, "LastRunRecordEnable");
            this.chkLastRunRecordEnable1.Size = new System.Drawing.Size(146, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable1, CogSubjectInUseModeConstants.AlwaysHorizontal);
            this.chkLastRunRecordEnable1.TabIndex = 0;
            this.chkLastRunRecordEnable1.Text = "~Shape Horizontal Image";
            this.chkLastRunRecordEnable1.UseVisualStyleBackColor = true;
            // 
            // chkLastRunRecordEnable
            // 
            this.chkLastRunRecordEnable.AutoSize = true;
            this.chkLastRunRecordEnable.Location = new System.Drawing.Point(6, 82);
            this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable, ((uint)(16u)));
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable, true);
            this.chkLastRunRecordEnable.Name = "chkLastRunRecordEnable";
            this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable, "LastRunRecordEnable");
            this.chkLastRunRecordEnable.Size = new System.Drawing.Size(134, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable, CogSubjectInUseModeConstants.AlwaysHorizontal);
            this.chkLastRunRecordEnable.TabIndex = 0;
            this.chkLastRunRecordEnable.Text = "~Shape Vertical Image";
            this.chkLastRunRecordEnable.UseVisualStyleBackColor = true;
            // 
            // custDynamicEdit
            // 
            this.custDynamicEdit.AutoSize = true;
            this.custDynamicEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.custDynamicEdit.Location = new System.Drawing.Point(3, 16);
            this.custDynamicEdit.Name = "custDynamicEdit";
            this.custDynamicEdit.Size = new System.Drawing.Size(236, 81);
            this.custDynamicEdit.TabIndex = 0;
            // 
            // grpEnabledResultImages
            // 
            this.grpEnabledResultImages.Controls.Add(this.lstEnabledImages);
            this.grpEnabledResultImages.Location = new System.Drawing.Point(9, 50);
            this.grpEnabledResultImages.Name = "grpEnabledResultImages";
            this.grpEnabledResultImages.Size = new System.Drawing.Size(206, 243);
            this.grpEnabledResultImages.TabIndex = 1;
            this.grpEnabledResultImages.TabStop = false;
            this.grpEnabledResultImages.Text = "~Enabled Result Images";
            // 
            // grpImageSettings
            // 
            this.grpImageSettings.AutoSize = true;
            this.grpImageSettings.Controls.Add(this.custDynamicEdit);
            this.grpImageSettings.Location = new System.Drawing.Point(230, 50);
            this.grpImageSettings.Name = "grpImageSettings";
            this.grpImageSettings.Size = new System.Drawing.Size(242, 100);
            this.grpImageSettings.TabIndex = 2;
            this.grpImageSettings.TabStop = false;
            this.grpImageSettings.Text = "~Settings for Greyscale";
            // 
            // grpInputImageInfo
            // 
            this.grpInputImageInfo.Controls.Add(this.lblLightSequenceModeValue);
            this.grpInputImageInfo.Controls.Add(this.lblLightSequenceMode);
            this.grpInputImageInfo.Controls.Add(this.lblImageScanTypeValue);
            this.grpInputImageInfo.Controls.Add(this.lblImageScanType);
            this.grpInputImageInfo.Location = new System.Drawing.Point(9, 3);
            this.grpInputImageInfo.Name = "grpInputImageInfo";
            this.grpInputImageInfo.Size = new System.Drawing.Size(463, 40);
            this.grpInputImageInfo.TabIndex = 3;
            this.grpInputImageInfo.TabStop = false;
            this.grpInputImageInfo.Text = "~Input Image Information";
            // 
            // lblLightSequenceModeValue
            // 
            this.lblLightSequenceModeValue.AutoSize = true;
            this.lblLightSequenceModeValue.Location = new System.Drawing.Point(342, 19);
            this.lblLightSequenceModeValue.Name = "lblLightSequenceModeValue";
            this.lblLightSequenceModeValue.Size = new System.Drawing.Size(87, 13);
            this.lblLightSequenceModeValue.TabIndex = 3;
            this.lblLightSequenceModeValue.Text = "~No Input Image";
            // 
            // lblLightSequenceMode
            // 
            this.lblLightSequenceMode.AutoSize = true;
            this.lblLightSequenceMode.Location = new System.Drawing.Point(232, 19);
            this.lblLightSequenceMode.Name = "lblLightSequenceMode";
            this.lblLightSequenceMode.Size = new System.Drawing.Size(122, 13);
            this.lblLightSequenceMode.TabIndex = 2;
            this.lblLightSequenceMode.Text = "~Light Sequence Mode:";
            // 
            // lblImageScanTypeValue
            // 
            this.lblImageScanTypeValue.AutoSize = true;
            this.lblImageScanTypeValue.Location = new System.Drawing.Point(97, 19);
            this.lblImageScanTypeValue.Name = "lblImageScanTypeValue";
            this.lblImageScanTypeValue.Size = new System.Drawing.Size(87, 13);
            this.lblImageScanTypeValue.TabIndex = 1;
            this.lblImageScanTypeValue.Text = "~No Input Image";
            // 
            // lblImageScanType
            // 
            this.lblImageScanType.AutoSize = true;
            this.lblImageScanType.Location = new System.Drawing.Point(7, 19);
            this.lblImageScanType.Name = "lblImageScanType";
            this.lblImageScanType.Size = new System.Drawing.Size(101, 13);
            this.lblImageScanType.TabIndex = 0;
            this.lblImageScanType.Text = "~Image Scan Type:";
            // 
            // cogTrevistaHistPanel1
            // 
            this.cogTrevistaHistPanel1.Location = new System.Drawing.Point(239, 172);
            this.cogTrevistaHistPanel1.Name = "cogTrevistaHistPanel1";
            this.cogTrevistaHistPanel1.Size = new System.Drawing.Size(224, 119);
            this.cogTrevistaHistPanel1.TabIndex = 8;
            // 
            // lstEnabledImages
            // 
            this.lstEnabledImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstEnabledImages.Location = new System.Drawing.Point(3, 16);
            this.lstEnabledImages.Name = "lstEnabledImages";
            this.lstEnabledImages.Size = new System.Drawing.Size(200, 224);
            this.lstEnabledImages.TabIndex = 0;
            // 
            // CogTrevistaEditV2
            // 
            this.Name = "CogTrevistaEditV2";
            this.Size = new System.Drawing.Size(748, 433);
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
            this.tpgAdvanced.ResumeLayout(false);
            this.grpProcessingParams.ResumeLayout(false);
            this.grpProcessingParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGpuDetected)).EndInit();
            this.grpSensorCorrectionParameters.ResumeLayout(false);
            this.grpSensorCorrectionParameters.PerformLayout();
            this.tpgGraphics.ResumeLayout(false);
            this.grpDiagnosticGraphics.ResumeLayout(false);
            this.grpDiagnosticGraphics.PerformLayout();
            this.grpResultGraphics.ResumeLayout(false);
            this.grpResultGraphics.PerformLayout();
            this.grpEnabledResultImages.ResumeLayout(false);
            this.grpImageSettings.ResumeLayout(false);
            this.grpImageSettings.PerformLayout();
            this.grpInputImageInfo.ResumeLayout(false);
            this.grpInputImageInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
