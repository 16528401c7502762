/*
 * Edits an affine transform tool: the designer layout binds each control to a property path on the
 * tool, and gates watching paths on the tool keep dependent controls enabled or disabled to match.
 * The constructor builds the layout first, then wires the gates, then replaces the "~" designer
 * texts with localized strings. Every gate is made through CreateGate, which adds it to mGates;
 * InitializeFromSubject points each stored gate at the current tool and Dispose releases them.
 * Each gate handler is also run once at wiring time with CogChangedEventArgs(-1), so the controls
 * match the tool before any change is reported.
 */
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.ImageProcessing
{
    /// <summary>This control provides an edit control for a CogAffineTransformTool.</summary>
    /// <remarks>
    /// <p>
    /// Simply supply the runtime instance of the tool whose parameters you want to edit to this control and it will 
    /// maintain a binding between itself and the tool. The component-based nature of the VisionPro controls means the 
    /// developer gets automatic data synchronization with no need to dig into the tool parameters manually. You also get 
    /// a persistent binding between the control and the tool, so you can fire the tool off to a remote machine and still 
    /// pull down information like the captured image or original region of interest, or push operator edits 
    /// immediately.
    /// <img src="Ip-rotationimageapp-bitmap.png"></img>
    /// </p>
    /// <p>
    /// You also get localized runtime result reporting to give users instant feedback.  They can also launch the 
    /// statistics page and reset the cumulative timing information.
    /// <img src="Ip-rotationimagestats-bitmap.png"></img>
    /// </p>
    /// <p>Advanced users wanting their own GUI can use the internal/protected members to recreate this control.</p>
    /// </remarks>
    [ToolboxBitmap(typeof(CogAffineTransformEditV2))]
    [ToolboxItem(true)]
    public class CogAffineTransformEditV2 : CogToolEditControlBaseV2
    {
        /// <summary>
        /// Creates a <c>CogAffineTransformEditV2</c>.
        /// </summary>
        public CogAffineTransformEditV2()
        {
            // The designer code must run first because every later initializer reads or changes
            // controls it creates; gates made afterwards capture whatever GetSubject returns at
            // this point and are rebound later in InitializeFromSubject.
            InitializeComponent();
            InitializeCtrlToolRegion1();
            InitializeCboSamplingMode();
            InitializeCboClipMode();
            InitializeLblClipFillValue();
            InitializeNumClipFillValue();
            InitializeChkCreateMaskImage();
            InitializeChkLastRunRecordEnable1();
            // Runs last so the localized texts replace the "~" texts assigned inside
            // InitializeComponent.
            LocalizeStrings();
        }

        /// <summary>
        /// Gets or sets the affine transformtool to display/edit.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogAffineTransformTool Subject
        {
            // The as cast yields null both when no subject is set and when the subject is some
            // other tool type, so callers of Subject must handle null.
            get { return GetSubject() as CogAffineTransformTool; }
            set { SetSubject(value); }
        }

        /// <summary>
        /// Called whenever the subject changes or we become visible for the first time
        /// </summary>
        /// <remarks>
        /// Allows us to let the UI will lazy loading upon display or lazy refreshing when invalidated.
        /// </remarks>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            // Gates keep the subject they were given when created; reassigning it here makes each
            // stored gate watch the current tool instead of the one present at construction.
            foreach (ICogGate mGate in mGates)
            {
                mGate.Subject = GetSubject();
            }

            // The region editor is not in mGates, so it needs its own rebinding to the new tool.
            ctrlToolRegion1.Subject = Subject;
        }

        /// <summary>
        /// Help is requested, so display the tool's help file.
        /// </summary>
        protected override void OnHelpClick()
        {
            ShowBrowsigatorHelp(
                "CogAffineTransformEditV2",
                CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBrowsigatorCogAffineTransformEditV2"),
                "ControlReference.chm",
                "Cognex.AffineTransform.html");
        }

        private void InitializeCtrlToolRegion1()
        {
            AssertSafe();

            RegisterComponent(ctrlToolRegion1);
            ctrlToolRegion1.Subject = Subject;

            // Copies the tool's InputImage into the region editor so the region is drawn over the
            // current input; with no tool the editor's image is set to null.
            CogChangedEventHandler delInputImageLoaded = delegate(object sender, CogChangedEventArgs e)
            {
                AssertSafe();
                ctrlToolRegion1.Image = Subject != null ? Subject.InputImage : null;
            };

            ICogGate gate = CreateGate("InputImage");
            gate.Changed += delInputImageLoaded;
            // Called once immediately so the region editor shows the input image without waiting
            // for the first InputImage change.
            delInputImageLoaded(this, new CogChangedEventArgs(-1));
        }

        private void InitializeCboSamplingMode()
        {
            // Tag holds a map from each sampling mode to its localized display text; the combo box
            // itself is bound to RunParams.SamplingMode in InitializeComponent.
            Hashtable ht = new Hashtable();
            ht[CogAffineTransformSamplingModeConstants.Average] = LocalizeString("RkAffineTransform1025");
            ht[CogAffineTransformSamplingModeConstants.Center] = LocalizeString("RkAffineTransform1026");
            ht[CogAffineTransformSamplingModeConstants.Pixilate] = LocalizeString("RkAffineTransform1030");
            cboSamplingMode.Tag = ht;
        }

        private void InitializeCboClipMode()
        {
            // Same scheme as the sampling modes: each of the three clip modes maps to its
            // localized text, stored in the Tag of cboClipMode, which is bound to
            // RunParams.ClipMode.
            Hashtable ht = new Hashtable();
            ht[CogAffineTransformClipModeConstants.ClipToOriginal] = LocalizeString("RkAffineTransform1027");
            ht[CogAffineTransformClipModeConstants.ClipToFill] = LocalizeString("RkAffineTransform1028");
            ht[CogAffineTransformClipModeConstants.ClipToOriginalWithMask] = LocalizeString("RkAffineTransform1029");
            cboClipMode.Tag = ht;
        }

        private void InitializeLblClipFillValue()
        {
            // Each of the three clip-mode initializers creates its own gate on RunParams.ClipMode,
            // so one clip-mode change raises three separate handlers.
            ICogGate gateClippingFillChanged = CreateGate("RunParams.ClipMode");

            CogChangedEventHandler delClippingFillChanged = delegate(object sender, CogChangedEventArgs e)
            {
                AssertSafe();
                // The four fill labels are enabled only in ClipToFill mode; for example
                // ClipToOriginal disables all four. With no tool they stay enabled, unlike the
                // numeric boxes below.
                bool blnEnabled = RunParams != null ? RunParams.ClipMode == CogAffineTransformClipModeConstants.ClipToFill : true;
                lblClipFillValue.Enabled = blnEnabled;
                lblClipFillPlane0Value.Enabled = blnEnabled;
                lblClipFillPlane1Value.Enabled = blnEnabled;
                lblClipFillPlane2Value.Enabled = blnEnabled;
            };

            gateClippingFillChanged.Changed += delClippingFillChanged;
            delClippingFillChanged(gateClippingFillChanged, new CogChangedEventArgs(-1));
        }

        private void InitializeNumClipFillValue()
        {
            ICogGate gateClippingFillChanged = CreateGate("RunParams.ClipMode");

            CogChangedEventHandler delClippingFillChanged = delegate(object sender, CogChangedEventArgs e)
            {
                AssertSafe();
                // The opposite test of the label rule: the four fill values are force-disabled
                // unless the mode is ClipToFill, and also when there is no tool at all.
                bool blnForceDisabled = RunParams != null ? RunParams.ClipMode != CogAffineTransformClipModeConstants.ClipToFill : true;
                mPropertyProvider.SetForceDisabled(numClipFillValue, blnForceDisabled);
                mPropertyProvider.SetForceDisabled(numClipFillPlane0Value, blnForceDisabled);
                mPropertyProvider.SetForceDisabled(numClipFillPlane1Value, blnForceDisabled);
                mPropertyProvider.SetForceDisabled(numClipFillPlane2Value, blnForceDisabled);
            };

            gateClippingFillChanged.Changed += delClippingFillChanged;
            delClippingFillChanged(gateClippingFillChanged, new CogChangedEventArgs(-1));
        }

        private void InitializeChkCreateMaskImage()
        {
            ICogGate gateClippingFillChanged = CreateGate("RunParams.ClipMode");

            CogChangedEventHandler delClippingFillChanged = delegate(object sender, CogChangedEventArgs e)
            {
                AssertSafe();
                // The mask checkbox is force-disabled when the mode is ClipToOriginalWithMask and
                // also when there is no tool; in the other two modes it stays editable.
                mPropertyProvider.SetForceDisabled(chkCreateMaskImage, RunParams != null ? RunParams.ClipMode == CogAffineTransformClipModeConstants.ClipToOriginalWithMask : true);
            };

            gateClippingFillChanged.Changed += delClippingFillChanged;
            delClippingFillChanged(gateClippingFillChanged, new CogChangedEventArgs(-1));
        }

        private void InitializeChkLastRunRecordEnable1()
        {
            ICogGate gateCreateOutputImageMask = CreateGate("CreateOutputImageMask");

            CogChangedEventHandler delCreateOutputImageMask = delegate(object sender, CogChangedEventArgs e)
            {
                AssertSafe();
                // The Show Output Image Mask checkbox is usable only while the tool's
                // CreateOutputImageMask is true, and chkCreateMaskImage is bound to that same
                // property, so ticking that box enables this one through the gate.
                mPropertyProvider.SetForceDisabled(chkLastRunRecordEnable1, Subject != null ? !Subject.CreateOutputImageMask : true);
            };

            gateCreateOutputImageMask.Changed += delCreateOutputImageMask;
            delCreateOutputImageMask(gateCreateOutputImageMask, new CogChangedEventArgs(-1));
        }

        private static string LocalizeString(string key)
        {
            // Every key in this control is looked up in CogControlsResourceKeys.
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }

        private void LocalizeStrings()
        {
            tpgSettings.Text = LocalizeString("RkIPOneImage1001");
            tpgGraphics.Text = LocalizeString("Rk1002");

            grpClipping.Text = LocalizeString("RkAffineTransform1003");
            lblClipMode.Text = LocalizeString("RkAffineTransform1005");
            lblClipFillValue.Text = LocalizeString("RkAffineTransform1006");

            lblClipFillPlane0Value.Text = LocalizeString("RkAffineTransformColorPlane0Fill");
            lblClipFillPlane1Value.Text = LocalizeString("RkAffineTransformColorPlane1Fill");
            lblClipFillPlane2Value.Text = LocalizeString("RkAffineTransformColorPlane2Fill");

            chkCreateMaskImage.Text = LocalizeString("RkAffineTransform1007");

            lblSamplingMode.Text = LocalizeString("RkAffineTransform1008");

            lblLeftScalingX.Text = LocalizeString("RkAffineTransform1009");

            grpResultGraphics.Text = LocalizeString("Rk1003");
            chkLastRunRecordEnable.Text = LocalizeString("RkAffineTransform1012");
            chkLastRunRecordEnable1.Text = LocalizeString("RkAffineTransform1013");

            grpDiagnosticGraphics.Text = LocalizeString("Rk1018");
            chkLastRunRecordDiagEnable.Text = LocalizeString("Rk1026");
            radShowInputImage.Text = LocalizeString("Rk1020");
            radShowInputImage1.Text = LocalizeString("Rk1022");
            radShowInputImage2.Text = LocalizeString("Rk1024");
            lblShowInputImg.Text = LocalizeString("Rk1028");

            lblLeftScalingY.Text = LocalizeString("RkAffineTransform1021");

            // Some tooltip keys are shared, so each label and its input control show the same tip,
            // for example lblClipMode and cboClipMode.
            mToolTips.SetToolTip(grpClipping, LocalizeString("RkAffineTransform1004"));
            mToolTips.SetToolTip(grpResultGraphics, LocalizeString("RkAffineTransform1011"));
            mToolTips.SetToolTip(grpDiagnosticGraphics, LocalizeString("RkAffineTransform1015"));
            mToolTips.SetToolTip(chkLastRunRecordEnable, LocalizeString("RkAffineTransform1023"));
            mToolTips.SetToolTip(chkLastRunRecordEnable1, LocalizeString("RkAffineTransform1033"));
            mToolTips.SetToolTip(chkLastRunRecordDiagEnable, LocalizeString("RkAffineTransform1034"));
            mToolTips.SetToolTip(lblShowInputImg, LocalizeString("RkIPOneImage1307"));
            mToolTips.SetToolTip(radShowInputImage, LocalizeString("RkAffineTransform1035"));
            mToolTips.SetToolTip(radShowInputImage1, LocalizeString("RkAffineTransform1036"));
            mToolTips.SetToolTip(radShowInputImage2, LocalizeString("RkAffineTransform1037"));
            mToolTips.SetToolTip(lblClipMode, LocalizeString("RkAffineTransform1038"));
            mToolTips.SetToolTip(cboClipMode, LocalizeString("RkAffineTransform1038"));
            mToolTips.SetToolTip(lblClipFillValue, LocalizeString("RkAffineTransform1039"));

            mToolTips.SetToolTip(lblClipFillPlane0Value, LocalizeString("RkAffineTransformColorPlane0Tip"));
            mToolTips.SetToolTip(lblClipFillPlane1Value, LocalizeString("RkAffineTransformColorPlane1Tip"));
            mToolTips.SetToolTip(lblClipFillPlane2Value, LocalizeString("RkAffineTransformColorPlane2Tip"));

            mToolTips.SetToolTip(numClipFillValue, LocalizeString("RkAffineTransform1039"));
            mToolTips.SetToolTip(numClipFillPlane0Value, LocalizeString("RkAffineTransformColorPlane0Tip"));
            mToolTips.SetToolTip(numClipFillPlane1Value, LocalizeString("RkAffineTransformColorPlane1Tip"));
            mToolTips.SetToolTip(numClipFillPlane2Value, LocalizeString("RkAffineTransformColorPlane2Tip"));

            mToolTips.SetToolTip(chkCreateMaskImage, LocalizeString("RkAffineTransform1040"));
            mToolTips.SetToolTip(lblSamplingMode, LocalizeString("RkAffineTransform1041"));
            mToolTips.SetToolTip(cboSamplingMode, LocalizeString("RkAffineTransform1041"));
            mToolTips.SetToolTip(lblLeftScalingX, LocalizeString("RkAffineTransform1042"));
            mToolTips.SetToolTip(numScalingX, LocalizeString("RkAffineTransform1042"));
            mToolTips.SetToolTip(lblLeftScalingY, LocalizeString("RkAffineTransform1043"));
            mToolTips.SetToolTip(numScalingY, LocalizeString("RkAffineTransform1043"));
        }

        /// <summary>
        /// The gate captures GetSubject() at the time of the call and the given property path;
        /// storing it in mGates is what lets InitializeFromSubject rebind it and Dispose release
        /// it.
        /// </summary>
        private ICogGate CreateGate(params string[] path)
        {
            AssertSafe();
            ICogGate gate = new CogGate(this, GetSubject(), path);
            mGates.Add(gate);
            return gate;
        }

        /// <summary>
        /// Gives null when there is no tool; each gate handler tests this to choose its no-tool
        /// default instead of reading ClipMode.
        /// </summary>
        private CogAffineTransform RunParams
        {
            get
            {
                AssertSafe();
                if (Subject == null)
                {
                    return null;
                }
                return Subject.RunParams;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each gate made by CreateGate is disposed here, before the designer components
                // and the base control.
                foreach (ICogGate gate in mGates)
                {
                    gate.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SetPath binds each control to a tool property path. The three radio buttons share
        /// LastRunRecordDiagEnable through bit masks: None clears 5 (bits 1 and 4), Without Copy
        /// sets 1 and clears 4, With Copy sets 4 and clears 1. The checkboxes toggle single bits:
        /// Show Region uses 8 on that property, and the result checkboxes use 1 and 2 on
        /// LastRunRecordEnable. The grey fill allows 0 to 65535, each colour-plane fill 0 to 255,
        /// and each scaling 0.001 to 1000 in steps of 0.1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogAffineTransformEditV2));
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.grpDiagnosticGraphics = new System.Windows.Forms.GroupBox();
            this.lblShowInputImg = new System.Windows.Forms.Label();
            this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage = new System.Windows.Forms.RadioButton();
            this.chkLastRunRecordDiagEnable = new System.Windows.Forms.CheckBox();
            this.grpResultGraphics = new System.Windows.Forms.GroupBox();
            this.chkLastRunRecordEnable1 = new System.Windows.Forms.CheckBox();
            this.chkLastRunRecordEnable = new System.Windows.Forms.CheckBox();
            this.grpClipping = new System.Windows.Forms.GroupBox();
            this.lblClipFillPlane2Value = new System.Windows.Forms.Label();
            this.lblClipFillPlane1Value = new System.Windows.Forms.Label();
            this.lblClipFillPlane0Value = new System.Windows.Forms.Label();
            this.numClipFillPlane2Value = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numClipFillPlane1Value = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numClipFillPlane0Value = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkCreateMaskImage = new System.Windows.Forms.CheckBox();
            this.lblClipFillValue = new System.Windows.Forms.Label();
            this.numClipFillValue = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblClipMode = new System.Windows.Forms.Label();
            this.cboClipMode = new System.Windows.Forms.ComboBox();
            this.lblSamplingMode = new System.Windows.Forms.Label();
            this.cboSamplingMode = new System.Windows.Forms.ComboBox();
            this.lblLeftScalingX = new System.Windows.Forms.Label();
            this.numScalingX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftScalingY = new System.Windows.Forms.Label();
            this.numScalingY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.ctrlToolRegion1 = new Cognex.VisionPro.CogToolRegionEditV2();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.grpDiagnosticGraphics.SuspendLayout();
            this.grpResultGraphics.SuspendLayout();
            this.grpClipping.SuspendLayout();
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
            this.tabControl.Size = new System.Drawing.Size(489, 357);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.ctrlToolRegion1);
            this.tpgSettings.Controls.Add(this.lblLeftScalingY);
            this.tpgSettings.Controls.Add(this.numScalingY);
            this.tpgSettings.Controls.Add(this.lblLeftScalingX);
            this.tpgSettings.Controls.Add(this.numScalingX);
            this.tpgSettings.Controls.Add(this.lblSamplingMode);
            this.tpgSettings.Controls.Add(this.cboSamplingMode);
            this.tpgSettings.Controls.Add(this.grpClipping);
            this.tpgSettings.Size = new System.Drawing.Size(481, 331);
            this.tpgSettings.Text = "~Settings";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 487);
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.grpDiagnosticGraphics);
            this.tpgGraphics.Controls.Add(this.grpResultGraphics);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(481, 458);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "~Graphics";
            // 
            // grpDiagnosticGraphics
            // 
            this.grpDiagnosticGraphics.Controls.Add(this.lblShowInputImg);
            this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage2);
            this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage1);
            this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage);
            this.grpDiagnosticGraphics.Controls.Add(this.chkLastRunRecordDiagEnable);
            this.grpDiagnosticGraphics.Location = new System.Drawing.Point(8, 94);
            this.grpDiagnosticGraphics.Name = "grpDiagnosticGraphics";
            this.grpDiagnosticGraphics.Size = new System.Drawing.Size(467, 69);
            this.grpDiagnosticGraphics.TabIndex = 0;
            this.grpDiagnosticGraphics.TabStop = false;
            this.grpDiagnosticGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // lblShowInputImg
            // 
            this.lblShowInputImg.AutoSize = true;
            this.lblShowInputImg.Location = new System.Drawing.Point(46, 21);
            this.lblShowInputImg.Name = "lblShowInputImg";
            this.lblShowInputImg.Size = new System.Drawing.Size(100, 13);
            this.lblShowInputImg.TabIndex = 0;
            this.lblShowInputImg.Text = "~Show Input Image";
            // 
            // radShowInputImage2
            // 
            this.radShowInputImage2.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, System.Convert.ToUInt64(5));
            this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage2, true);
            this.radShowInputImage2.Location = new System.Drawing.Point(389, 21);
            this.radShowInputImage2.Name = "radShowInputImage2";
            this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
            this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.radShowInputImage2.TabIndex = 0;
            this.radShowInputImage2.Text = "~None";
            this.radShowInputImage2.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage1
            // 
            this.radShowInputImage1.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, System.Convert.ToUInt64(4));
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 1);
            this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
            this.radShowInputImage1.Location = new System.Drawing.Point(164, 21);
            this.radShowInputImage1.Name = "radShowInputImage1";
            this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
            this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.radShowInputImage1.TabIndex = 0;
            this.radShowInputImage1.Text = "~Without Copy";
            this.radShowInputImage1.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage
            // 
            this.radShowInputImage.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, System.Convert.ToUInt64(1));
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, 4);
            this.mElectricProvider.SetElectric(this.radShowInputImage, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage, true);
            this.radShowInputImage.Location = new System.Drawing.Point(283, 21);
            this.radShowInputImage.Name = "radShowInputImage";
            this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
            this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.radShowInputImage.TabIndex = 0;
            this.radShowInputImage.Text = "~With Copy";
            this.radShowInputImage.UseVisualStyleBackColor = true;
            // 
            // chkLastRunRecordDiagEnable
            // 
            this.chkLastRunRecordDiagEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkLastRunRecordDiagEnable, true);
            this.chkLastRunRecordDiagEnable.Location = new System.Drawing.Point(18, 42);
            this.mPropertyProvider.SetMask(this.chkLastRunRecordDiagEnable, System.Convert.ToUInt64(8));
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordDiagEnable, true);
            this.chkLastRunRecordDiagEnable.Name = "chkLastRunRecordDiagEnable";
            this.mPropertyProvider.SetPath(this.chkLastRunRecordDiagEnable, "LastRunRecordDiagEnable");
            this.chkLastRunRecordDiagEnable.Size = new System.Drawing.Size(97, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordDiagEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.chkLastRunRecordDiagEnable.TabIndex = 0;
            this.chkLastRunRecordDiagEnable.Text = "~Show Region";
            this.chkLastRunRecordDiagEnable.UseVisualStyleBackColor = true;
            // 
            // grpResultGraphics
            // 
            this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable1);
            this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable);
            this.grpResultGraphics.Location = new System.Drawing.Point(8, 14);
            this.grpResultGraphics.Name = "grpResultGraphics";
            this.grpResultGraphics.Size = new System.Drawing.Size(467, 68);
            this.grpResultGraphics.TabIndex = 1;
            this.grpResultGraphics.TabStop = false;
            this.grpResultGraphics.Text = "~Results";
            // 
            // chkLastRunRecordEnable1
            // 
            this.chkLastRunRecordEnable1.AutoSize = true;
            this.chkLastRunRecordEnable1.Location = new System.Drawing.Point(18, 41);
            this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable1, System.Convert.ToUInt64(2));
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable1, true);
            this.chkLastRunRecordEnable1.Name = "chkLastRunRecordEnable1";
            this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable1, "LastRunRecordEnable");
            this.chkLastRunRecordEnable1.Size = new System.Drawing.Size(156, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable1, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.chkLastRunRecordEnable1.TabIndex = 0;
            this.chkLastRunRecordEnable1.Text = "~Show Output Image Mask";
            this.chkLastRunRecordEnable1.UseVisualStyleBackColor = true;
            // 
            // chkLastRunRecordEnable
            // 
            this.chkLastRunRecordEnable.AutoSize = true;
            this.chkLastRunRecordEnable.Location = new System.Drawing.Point(18, 18);
            this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable, System.Convert.ToUInt64(1));
            this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable, true);
            this.chkLastRunRecordEnable.Name = "chkLastRunRecordEnable";
            this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable, "LastRunRecordEnable");
            this.chkLastRunRecordEnable.Size = new System.Drawing.Size(127, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.chkLastRunRecordEnable.TabIndex = 0;
            this.chkLastRunRecordEnable.Text = "~Show Output Image";
            this.chkLastRunRecordEnable.UseVisualStyleBackColor = true;
            // 
            // grpClipping
            // 
            this.grpClipping.Controls.Add(this.lblClipFillPlane2Value);
            this.grpClipping.Controls.Add(this.lblClipFillPlane1Value);
            this.grpClipping.Controls.Add(this.lblClipFillPlane0Value);
            this.grpClipping.Controls.Add(this.numClipFillPlane2Value);
            this.grpClipping.Controls.Add(this.numClipFillPlane1Value);
            this.grpClipping.Controls.Add(this.numClipFillPlane0Value);
            this.grpClipping.Controls.Add(this.chkCreateMaskImage);
            this.grpClipping.Controls.Add(this.lblClipFillValue);
            this.grpClipping.Controls.Add(this.numClipFillValue);
            this.grpClipping.Controls.Add(this.lblClipMode);
            this.grpClipping.Controls.Add(this.cboClipMode);
            this.grpClipping.Location = new System.Drawing.Point(254, 100);
            this.grpClipping.Name = "grpClipping";
            this.grpClipping.Size = new System.Drawing.Size(217, 177);
            this.grpClipping.TabIndex = 2;
            this.grpClipping.TabStop = false;
            this.grpClipping.Text = "~Clipping";
            // 
            // lblClipFillPlane2Value
            // 
            this.lblClipFillPlane2Value.AutoSize = true;
            this.lblClipFillPlane2Value.Location = new System.Drawing.Point(6, 131);
            this.lblClipFillPlane2Value.Name = "lblClipFillPlane2Value";
            this.lblClipFillPlane2Value.Size = new System.Drawing.Size(95, 13);
            this.lblClipFillPlane2Value.TabIndex = 6;
            this.lblClipFillPlane2Value.Text = "~Color Plane 2 Fill:";
            // 
            // lblClipFillPlane1Value
            // 
            this.lblClipFillPlane1Value.AutoSize = true;
            this.lblClipFillPlane1Value.Location = new System.Drawing.Point(6, 108);
            this.lblClipFillPlane1Value.Name = "lblClipFillPlane1Value";
            this.lblClipFillPlane1Value.Size = new System.Drawing.Size(95, 13);
            this.lblClipFillPlane1Value.TabIndex = 5;
            this.lblClipFillPlane1Value.Text = "~Color Plane 1 Fill:";
            // 
            // lblClipFillPlane0Value
            // 
            this.lblClipFillPlane0Value.AutoSize = true;
            this.lblClipFillPlane0Value.Location = new System.Drawing.Point(6, 85);
            this.lblClipFillPlane0Value.Name = "lblClipFillPlane0Value";
            this.lblClipFillPlane0Value.Size = new System.Drawing.Size(95, 13);
            this.lblClipFillPlane0Value.TabIndex = 4;
            this.lblClipFillPlane0Value.Text = "~Color Plane 0 Fill:";
            // 
            // numClipFillPlane2Value
            // 
            this.mElectricProvider.SetElectric(this.numClipFillPlane2Value, true);
            this.numClipFillPlane2Value.Location = new System.Drawing.Point(146, 127);
            this.numClipFillPlane2Value.Maximum = 255D;
            this.numClipFillPlane2Value.Minimum = 0D;
            this.numClipFillPlane2Value.Name = "numClipFillPlane2Value";
            this.mPropertyProvider.SetPath(this.numClipFillPlane2Value, "RunParams.ClipFillPlane2Value");
            this.numClipFillPlane2Value.Size = new System.Drawing.Size(59, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numClipFillPlane2Value, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.numClipFillPlane2Value.TabIndex = 3;
            // 
            // numClipFillPlane1Value
            // 
            this.mElectricProvider.SetElectric(this.numClipFillPlane1Value, true);
            this.numClipFillPlane1Value.Location = new System.Drawing.Point(146, 104);
            this.numClipFillPlane1Value.Maximum = 255D;
            this.numClipFillPlane1Value.Minimum = 0D;
            this.numClipFillPlane1Value.Name = "numClipFillPlane1Value";
            this.mPropertyProvider.SetPath(this.numClipFillPlane1Value, "RunParams.ClipFillPlane1Value");
            this.numClipFillPlane1Value.Size = new System.Drawing.Size(59, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numClipFillPlane1Value, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.numClipFillPlane1Value.TabIndex = 2;
            // 
            // numClipFillPlane0Value
            // 
            this.mElectricProvider.SetElectric(this.numClipFillPlane0Value, true);
            this.numClipFillPlane0Value.Location = new System.Drawing.Point(146, 81);
            this.numClipFillPlane0Value.Maximum = 255D;
            this.numClipFillPlane0Value.Minimum = 0D;
            this.numClipFillPlane0Value.Name = "numClipFillPlane0Value";
            this.mPropertyProvider.SetPath(this.numClipFillPlane0Value, "RunParams.ClipFillPlane0Value");
            this.numClipFillPlane0Value.Size = new System.Drawing.Size(59, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numClipFillPlane0Value, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.numClipFillPlane0Value.TabIndex = 1;
            // 
            // chkCreateMaskImage
            // 
            this.chkCreateMaskImage.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkCreateMaskImage, true);
            this.chkCreateMaskImage.Location = new System.Drawing.Point(11, 154);
            this.chkCreateMaskImage.Name = "chkCreateMaskImage";
            this.mPropertyProvider.SetPath(this.chkCreateMaskImage, "CreateOutputImageMask");
            this.chkCreateMaskImage.Size = new System.Drawing.Size(160, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkCreateMaskImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.chkCreateMaskImage.TabIndex = 0;
            this.chkCreateMaskImage.Text = "~Create Output Image Mask";
            this.chkCreateMaskImage.UseVisualStyleBackColor = true;
            // 
            // lblClipFillValue
            // 
            this.lblClipFillValue.AutoSize = true;
            this.lblClipFillValue.Location = new System.Drawing.Point(6, 62);
            this.lblClipFillValue.Name = "lblClipFillValue";
            this.lblClipFillValue.Size = new System.Drawing.Size(79, 13);
            this.lblClipFillValue.TabIndex = 0;
            this.lblClipFillValue.Text = "~Greyscale Fill:";
            // 
            // numClipFillValue
            // 
            this.mElectricProvider.SetElectric(this.numClipFillValue, true);
            this.numClipFillValue.Location = new System.Drawing.Point(146, 58);
            this.numClipFillValue.Maximum = 65535D;
            this.numClipFillValue.Minimum = 0D;
            this.numClipFillValue.Name = "numClipFillValue";
            this.mPropertyProvider.SetPath(this.numClipFillValue, "RunParams.ClipFillValue");
            this.numClipFillValue.Size = new System.Drawing.Size(59, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numClipFillValue, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.numClipFillValue.TabIndex = 0;
            // 
            // lblClipMode
            // 
            this.lblClipMode.Location = new System.Drawing.Point(8, 17);
            this.lblClipMode.Name = "lblClipMode";
            this.lblClipMode.Size = new System.Drawing.Size(197, 11);
            this.lblClipMode.TabIndex = 0;
            this.lblClipMode.Text = "~Mode:";
            // 
            // cboClipMode
            // 
            this.cboClipMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboClipMode, true);
            this.cboClipMode.FormattingEnabled = true;
            this.cboClipMode.Location = new System.Drawing.Point(11, 31);
            this.cboClipMode.Name = "cboClipMode";
            this.mPropertyProvider.SetPath(this.cboClipMode, "RunParams.ClipMode");
            this.cboClipMode.Size = new System.Drawing.Size(197, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboClipMode, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.cboClipMode.TabIndex = 0;
            // 
            // lblSamplingMode
            // 
            this.lblSamplingMode.Location = new System.Drawing.Point(251, 60);
            this.lblSamplingMode.Name = "lblSamplingMode";
            this.lblSamplingMode.Size = new System.Drawing.Size(217, 13);
            this.lblSamplingMode.TabIndex = 0;
            this.lblSamplingMode.Text = "~Sampling Mode:";
            // 
            // cboSamplingMode
            // 
            this.cboSamplingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboSamplingMode, true);
            this.cboSamplingMode.FormattingEnabled = true;
            this.cboSamplingMode.Location = new System.Drawing.Point(254, 75);
            this.cboSamplingMode.Name = "cboSamplingMode";
            this.mPropertyProvider.SetPath(this.cboSamplingMode, "RunParams.SamplingMode");
            this.cboSamplingMode.Size = new System.Drawing.Size(217, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboSamplingMode, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.cboSamplingMode.TabIndex = 0;
            // 
            // lblLeftScalingX
            // 
            this.lblLeftScalingX.AutoSize = true;
            this.lblLeftScalingX.Location = new System.Drawing.Point(251, 18);
            this.lblLeftScalingX.Name = "lblLeftScalingX";
            this.lblLeftScalingX.Size = new System.Drawing.Size(62, 13);
            this.lblLeftScalingX.TabIndex = 0;
            this.lblLeftScalingX.Text = "~Scaling X:";
            // 
            // numScalingX
            // 
            this.mElectricProvider.SetElectric(this.numScalingX, true);
            this.numScalingX.Increment = 0.1D;
            this.numScalingX.Location = new System.Drawing.Point(401, 14);
            this.numScalingX.Maximum = 1000D;
            this.numScalingX.Minimum = 0.001D;
            this.numScalingX.Name = "numScalingX";
            this.mPropertyProvider.SetPath(this.numScalingX, "RunParams.ScalingX");
            this.numScalingX.Size = new System.Drawing.Size(70, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScalingX, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.numScalingX.TabIndex = 0;
            this.numScalingX.Value = 0.0010000000000001D;
            // 
            // lblLeftScalingY
            // 
            this.lblLeftScalingY.AutoSize = true;
            this.lblLeftScalingY.Location = new System.Drawing.Point(251, 40);
            this.lblLeftScalingY.Name = "lblLeftScalingY";
            this.lblLeftScalingY.Size = new System.Drawing.Size(62, 13);
            this.lblLeftScalingY.TabIndex = 0;
            this.lblLeftScalingY.Text = "~Scaling Y:";
            // 
            // numScalingY
            // 
            this.mElectricProvider.SetElectric(this.numScalingY, true);
            this.numScalingY.Increment = 0.1D;
            this.numScalingY.Location = new System.Drawing.Point(401, 38);
            this.numScalingY.Maximum = 1000D;
            this.numScalingY.Minimum = 0.001D;
            this.numScalingY.Name = "numScalingY";
            this.mPropertyProvider.SetPath(this.numScalingY, "RunParams.ScalingY");
            this.numScalingY.Size = new System.Drawing.Size(70, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScalingY, Cognex.VisionPro.CogSubjectInUseModeConstants.Assign);
            this.numScalingY.TabIndex = 0;
            this.numScalingY.Value = 0.0010000000000001D;
            // 
            // ctrlToolRegion1
            // 
            this.ctrlToolRegion1.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Rectangle | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Inherit;
            this.ctrlToolRegion1.Location = new System.Drawing.Point(3, 14);
            this.ctrlToolRegion1.Name = "ctrlToolRegion1";
            this.ctrlToolRegion1.Path = "Region";
            this.ctrlToolRegion1.Size = new System.Drawing.Size(223, 263);
            this.ctrlToolRegion1.TabIndex = 4;
            // 
            // CogAffineTransformEditV2
            // 
            this.Name = "CogAffineTransformEditV2";
            this.Size = new System.Drawing.Size(748, 402);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.tpgSettings.PerformLayout();
            this.tpgGraphics.ResumeLayout(false);
            this.grpDiagnosticGraphics.ResumeLayout(false);
            this.grpDiagnosticGraphics.PerformLayout();
            this.grpResultGraphics.ResumeLayout(false);
            this.grpResultGraphics.PerformLayout();
            this.grpClipping.ResumeLayout(false);
            this.grpClipping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Holds every gate made by CreateGate; readonly so the list itself is never replaced, and
        /// its items are rebound and disposed as a group.
        /// </summary>
        private readonly List<ICogGate> mGates = new List<ICogGate>();

        /// <summary>
        /// Released in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        private Label lblShowInputImg;
        private RadioButton radShowInputImage2;
        private RadioButton radShowInputImage1;
        private RadioButton radShowInputImage;
        private CheckBox chkLastRunRecordDiagEnable;
        private GroupBox grpDiagnosticGraphics;
        /// <summary>
        /// Bound to bit 2 of LastRunRecordEnable and force-disabled by the CreateOutputImageMask
        /// gate.
        /// </summary>
        private CheckBox chkLastRunRecordEnable1;
        private CheckBox chkLastRunRecordEnable;
        private GroupBox grpResultGraphics;
        private CogNumericUpDown numScalingY;
        private Label lblLeftScalingY;
        private CogNumericUpDown numScalingX;
        private Label lblLeftScalingX;
        private ComboBox cboSamplingMode;
        private Label lblSamplingMode;
        private CheckBox chkCreateMaskImage;
        /// <summary>
        /// Grey fill value bound to RunParams.ClipFillValue; force-disabled outside ClipToFill
        /// mode.
        /// </summary>
        private CogNumericUpDown numClipFillValue;
        private Label lblClipFillValue;
        private ComboBox cboClipMode;
        private Label lblClipMode;
        private GroupBox grpClipping;
        private TabPage tpgGraphics;
        /// <summary>
        /// Edits the tool's Region path and allows only rectangle or inherited shapes; its subject
        /// and image are set in code, not by a gate.
        /// </summary>
        private CogToolRegionEditV2 ctrlToolRegion1;
        /// <summary>
        /// The three colour-plane fill values share the ClipToFill rule with numClipFillValue.
        /// </summary>
        private CogNumericUpDown numClipFillPlane2Value;
        private CogNumericUpDown numClipFillPlane1Value;
        private CogNumericUpDown numClipFillPlane0Value;
        private Label lblClipFillPlane2Value;
        private Label lblClipFillPlane1Value;
        private Label lblClipFillPlane0Value;
    }
}
