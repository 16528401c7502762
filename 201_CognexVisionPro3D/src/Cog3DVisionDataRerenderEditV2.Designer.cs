using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Core;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro3D;
using Cognex.VisionPro3D.Controls.Resources;
using Cognex.VisionPro3D.Display.Controls;
using Cognex.VisionPro3D.Properties;

namespace Cognex.VisionPro3D
{
    [
      ToolboxItem(true),
      ToolboxBitmap(typeof(Cog3DVisionDataRerenderEditV2), "Bitmaps.Cog3DVisionDataRerenderEditV2.bmp")
    ]
    public class Cog3DVisionDataRerenderEditV2 : CogToolEditControlBaseV2
    {
        #region Read/Write Property Declarations
        private CogInUseFlag mWritingToOutputSpaceName3DControlFlag;
        #endregion
        #region Broadcasted Event Handler Declarations
        private Cog3DDisplayV2Form m3DDisplayV2Form;
        #endregion

        #region Constructors
        public Cog3DVisionDataRerenderEditV2() : base(false)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // read/write properties
            mWritingToOutputSpaceName3DControlFlag = new CogInUseFlag();

            // broadcasted event handlers
            m3DDisplayV2Form = null;

            // move 3d display to better location
            ToolBarButton tbbControlToMove = tbrButtons.Buttons["tbb3DDisplay"];
            tbrButtons.Buttons.Remove(tbbControlToMove);
            tbrButtons.Buttons.Insert(4, tbbControlToMove);

            // create gates
            {
                CogChangedEventHandler handler = OnOutputSpaceName3DChanged;
                CreateGate("RunParams.OutputSpaceName3D").Changed += handler;
            }
            {
                CogChangedEventHandler handler = OnScaleModeChanged;
                CreateGate("RunParams.OutputImageScaleMode").Changed += handler;
            }
            {
                CogChangedEventHandler handler = OnXYModeChanged;
                CreateGate("RunParams.OutputImageXYMode").Changed += handler;
            }
            {
                CogChangedEventHandler handler = OnZModeChanged;
                CreateGate("RunParams.OutputImageZMode").Changed += handler;
            }
            {
                CogChangedEventHandler handler = OnZContinuityThresholdEnabledChanged;
                CreateGate("RunParams.OutputImageZContinuityThresholdEnabled").Changed += handler;
            }

            // LocalizeStrings
            LocalizeStrings();
        }
        #endregion
        #region Tool Extensions
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Cog3DVisionDataRerenderTool Subject
        {
            get
            {
                return (Cog3DVisionDataRerenderTool)base.GetSubject();
            }
            set
            {
                base.SetSubject(value);
            }
        }
        private void Refresh3DDisplay()
        {
            if (null == m3DDisplayV2Form)
                return;

            Cog3DDisplayV2WF display = m3DDisplayV2Form.Display;
            display.Clear();
            if (null != Subject && null != Subject.Result)
            {
                Cog3DVisionDataGraphicBase graphic = Cog3DGraphicFactory.Create(Subject.Result.VisionData, false);
                if (null != graphic)
                {
                    display.Add(graphic, "__default");
                    display.FitView();
                }
            }
            m3DDisplayV2Form.Show();
        }
        #endregion
        #region CogToolEditControlBaseV2 Overrides
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            
            foreach (ICogGate gate in mGates)
                gate.Subject = Subject;
            
            Refresh3DDisplay();
        }
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            
            if (0 != (e.StateFlags & 1024L))
                Refresh3DDisplay();
        }
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();

            bool bEnable = !SubjectInUse;
            tbb3DDisplay.Enabled = bEnable;
            cboOutputSpaceName3D.Enabled = bEnable;

            if (bEnable)
            {
                bool continuityEnabled = false;
                bool scaling = false;
                bool bounding = false;
                bool zEnabled = false;
                if (null != Subject)
                {
                    if (null != Subject.RunParams)
                    {
                        continuityEnabled = Subject.RunParams.OutputImageZContinuityThresholdEnabled;
                        Cog3DVisionDataStitchScaleModeConstants scaleMode = Subject.RunParams.OutputImageScaleMode;
                        scaling = Cog3DVisionDataStitchScaleModeConstants.ManualScale == scaleMode;
                        Cog3DVisionDataStitchXYModeConstants xymode = Subject.RunParams.OutputImageXYMode;
                        bounding = Cog3DVisionDataStitchXYModeConstants.ManualBounds == xymode;
                        Cog3DVisionDataStitchZModeConstants zmode = Subject.RunParams.OutputImageZMode;
                        zEnabled = Cog3DVisionDataStitchZModeConstants.ManualZ == zmode;
                    }
                }

                // determine which controls are enabled depending on continuity threshold enabled
                numZContinuityThreshold.Enabled = continuityEnabled;

                // determine which controls are enabled depending on the scale mode
                numScaleX.Enabled = scaling;
                numScaleY.Enabled = scaling;
                numScaleZ.Enabled = scaling;

                // determine which controls are enabled depending on the XY mode
                numXMin.Enabled = bounding;
                numXMax.Enabled = bounding;
                numYMin.Enabled = bounding;
                numYMax.Enabled = bounding;
                btnComputeSetupImage.Enabled = bounding;
                btnClearSetupImage.Enabled = bounding;

                // determine which controls are enabled depending on the z mode
                numZMin.Enabled = zEnabled;
            }
            else
            {
                // determine which controls are enabled depending on continuity threshold enabled
                numZContinuityThreshold.Enabled = false;

                // determine which controls are enabled depending on the scale mode
                numScaleX.Enabled = false;
                numScaleY.Enabled = false;
                numScaleZ.Enabled = false;

                // determine which controls are enabled depending on the XY mode
                numXMin.Enabled = false;
                numXMax.Enabled = false;
                numYMin.Enabled = false;
                numYMax.Enabled = false;
                btnComputeSetupImage.Enabled = false;
                btnClearSetupImage.Enabled = false;

                // determine which controls are enabled depending on the z mode
                numZMin.Enabled = false;
            }
        }
        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();
        }
        protected override void OnHelpClick()
        {
            base.ShowBrowsigatorHelp(
                "Cog3DVisionDataRerenderEditV2",
                LocalizeString("RkBrowsigatorCog3DVisionDataRerenderEditV2"),
                "VisionPro.Documentation.chm",
                "62DB8B24-ED2A-4ea8-9E57-0641D2A34202.htm");
        }
        #endregion
        #region Event Handling
        protected override void tbrButtons_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            base.tbrButtons_ButtonClick(sender, e);
            if ((String)e.Button.Tag == "3DDisplay")
            {
                if (SubjectInUse)
                    return;
                On3DDisplayClick();
            }
        }
        protected override void ShowToolTipsChanged()
        {
            base.ShowToolTipsChanged();
        }
        private void On3DDisplayClick()
        {
            // just say no while running
            if (SubjectInUse)
                return;

            // if the form exists, we're done
            if (m3DDisplayV2Form != null)
                return;

            try
            {
                // use wait cursor during the creation
                using (new CogWaitCursor())
                {
                    // create the form
                    m3DDisplayV2Form = new Cog3DDisplayV2Form();
                    m3DDisplayV2Form.Text = "Cog3DVisionDataRerender";
                    m3DDisplayV2Form.FormClosed += new FormClosedEventHandler(m3DDisplayV2Form_FormClosed);
                    Refresh3DDisplay();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "3D Display", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void m3DDisplayV2Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // be sure we're not registered
            if (m3DDisplayV2Form != null)
                m3DDisplayV2Form.FormClosed -= new FormClosedEventHandler(m3DDisplayV2Form_FormClosed);

            // release memory
            m3DDisplayV2Form = null;
        }
        #endregion
        #region Utility Methods
        static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
        }
        static string WrapLocalizeString(string key)
        {
            return CogHandy.WrapText(LocalizeString(key), 100);
        }
        void ToolTipSet(Control target, string key)
        {
            mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(Cog3DResourceKeys), key), 100));
        }
        void LocalizeStrings()
        {
            // the tabs
            tpgSettings.Text = LocalizeString("RkStitchEditSettingsTab");
            tpgOutputParams.Text = LocalizeString("RkStitchEditOutputParamsTab");
            tpgGraphics.Text = LocalizeString("RkStitchEditGraphicsTab");

            // the settings tab
            lblOutputSpaceName3D.Text = LocalizeString("RkStitchEditOutputSpaceName3D");
            chkZContinuityThresholdEnabled.Text = LocalizeString("RkStitchEditZContinuityThreshold");

            // the output params tab
            grpOutputEnable.Text = LocalizeString("RkStitchEditOutputEnableGroup");
            chkEnableRangeImage.Text = LocalizeString("RkStitchEditRangeImage");
            chkEnableGreyImage.Text = LocalizeString("RkStitchEditGreyImage");
            grpScale.Text = LocalizeString("RkStitchEditScaleGroup");
            lblScaleMode.Text = LocalizeString("RkStitchEditScaleMode");
            lblScaleX.Text = LocalizeString("RkStitchEditXScale");
            lblScaleY.Text = LocalizeString("RkStitchEditYScale");
            lblScaleZ.Text = LocalizeString("RkStitchEditZScale");
            grpXY.Text = LocalizeString("RkStitchEditXYGroup");
            lblXYMode.Text = LocalizeString("RkStitchEditXYMode");
            lblXMin.Text = LocalizeString("RkStitchEditXMin");
            lblXMax.Text = LocalizeString("RkStitchEditXMax");
            lblYMin.Text = LocalizeString("RkStitchEditYMin");
            lblYMax.Text = LocalizeString("RkStitchEditYMax");
            lblSetupImage.Text = LocalizeString("RkStitchEditSetupImage");
            grpZ.Text = LocalizeString("RkStitchEditZGroup");
            lblZMode.Text = LocalizeString("RkStitchEditZMode");
            lblZMin.Text = LocalizeString("RkStitchEditZMin");

            // the graphics tab
            grpGraphicsInputs.Text = LocalizeString("RkStitchEditGraphicsInputsGroup");
            chkShowInputRangeImage.Text = LocalizeString("RkRerenderEditGraphicsShowInputRangeImage");
            chkShowInputGreyImage.Text = LocalizeString("RkRerenderEditGraphicsShowInputGreyImage");
            chkShowSetupImage.Text = LocalizeString("RkStitchEditGraphicsInputsShowSetupImage");
            chkShowDestinationRectangle.Text = LocalizeString("RkStitchEditGraphicsInputsShowDestinationRectangle"); 
            grpGraphicsResults.Text = LocalizeString("RkStitchEditGraphicsResultsGroup");
            chkShowOutputRangeImage.Text = LocalizeString("RkStitchEditGraphicsResultsShowOutputRangeImage");
            chkShowOutputGreyImage.Text = LocalizeString("RkStitchEditGraphicsResultsShowOutputGreyImage");
            grpGraphicsDiagnostics.Text = LocalizeString("RkStitchEditGraphicsDiagnosticsGroup");
            chkDiagnosticShowInputRangeImage.Text = LocalizeString("RkRerenderEditGraphicsShowInputRangeImage");
            chkDiagnosticShowInputGreyImage.Text = LocalizeString("RkRerenderEditGraphicsShowInputGreyImage");
            chkDiagnosticShowDestinationRectangle.Text = LocalizeString("RkStitchEditGraphicsDiagnosticsShowDestinationRectangle");

            // tooltips
            ToolTipSet(lblOutputSpaceName3D, "RkStitchEditOutputSpaceName3DTip");
            ToolTipSet(cboOutputSpaceName3D, "RkStitchEditOutputSpaceName3DTip");
            ToolTipSet(chkZContinuityThresholdEnabled, "RkStitchEditZContinuityThresholdEnabledTip");
            ToolTipSet(numZContinuityThreshold, "RkStitchEditZContinuityThresholdTip");
            ToolTipSet(chkEnableRangeImage, "RkStitchEditEnableRangeImageTip");
            ToolTipSet(chkEnableGreyImage, "RkStitchEditEnableGreyImageTip");
            ToolTipSet(lblScaleMode, "RkStitchEditScaleModeTip");
            ToolTipSet(cboScaleMode, "RkStitchEditScaleModeTip");
            ToolTipSet(lblScaleX, "RkStitchEditScaleXTip");
            ToolTipSet(numScaleX, "RkStitchEditScaleXTip");
            ToolTipSet(lblScaleY, "RkStitchEditScaleYTip");
            ToolTipSet(numScaleY, "RkStitchEditScaleYTip");
            ToolTipSet(lblScaleZ, "RkStitchEditScaleZTip");
            ToolTipSet(numScaleZ, "RkStitchEditScaleZTip");
            ToolTipSet(lblXYMode, "RkStitchEditXYModeTip");
            ToolTipSet(cboXYMode, "RkStitchEditXYModeTip");
            ToolTipSet(lblXMin, "RkStitchEditXMinTip");
            ToolTipSet(numXMin, "RkStitchEditXMinTip");
            ToolTipSet(lblXMax, "RkStitchEditXMaxTip");
            ToolTipSet(numXMax, "RkStitchEditXMaxTip");
            ToolTipSet(lblYMin, "RkStitchEditYMinTip");
            ToolTipSet(numYMin, "RkStitchEditYMinTip");
            ToolTipSet(lblYMax, "RkStitchEditYMaxTip");
            ToolTipSet(numYMax, "RkStitchEditYMaxTip");
            ToolTipSet(btnClearSetupImage, "RkStitchEditClearSetupImageTip");
            ToolTipSet(btnComputeSetupImage, "RkStitchEditComputeSetupImageTip");
            ToolTipSet(lblZMode, "RkStitchEditZModeTip");
            ToolTipSet(cboZMode, "RkStitchEditZModeTip");
            ToolTipSet(lblZMin, "RkStitchEditZMinTip");
            ToolTipSet(numZMin, "RkStitchEditZMinTip");

            ToolTipSet(chkShowInputRangeImage, "RkRerenderEditShowInputRangeImageTip");
            ToolTipSet(chkShowInputGreyImage, "RkRerenderEditShowInputGreyImageTip");
            ToolTipSet(chkShowSetupImage, "RkStitchEditShowSetupImageTip");
            ToolTipSet(chkShowDestinationRectangle, "RkStitchEditShowDestinationRectangleTip");
            ToolTipSet(chkShowOutputRangeImage, "RkStitchEditShowOutputRangeImageTip");
            ToolTipSet(chkShowOutputGreyImage, "RkStitchEditShowOutputGreyImageTip");
            ToolTipSet(chkDiagnosticShowInputRangeImage, "RkRerenderEditDiagnosticShowInputRangeImageTip");
            ToolTipSet(chkDiagnosticShowInputGreyImage, "RkRerenderEditDiagnosticShowInputGreyImageTip");
            ToolTipSet(chkDiagnosticShowDestinationRectangle, "RkRerenderEditDiagnosticShowDestinationRectangleTip");
        }
        #endregion
        #region RunParams Gate
        readonly List<ICogGate> mGates = new List<ICogGate>();
        private ICogGate CreateGate(params string[] path)
        {
            base.AssertSafe();
            ICogGate gate = new CogGate(this, Subject, path);
            mGates.Add(gate);
            return gate;
        }
        #endregion
        #region String Helper Methods
        private void SetComboBoxText(object oBox, string sTxt)
        {
            ComboBox aBox = oBox as ComboBox;
            if (null != aBox)
                aBox.Text = sTxt;
        }
        #endregion
        #region Output Space Name 3D Stuff
        private void SetOutputSpaceName3D(string sNewValue)
        {
            if (null == Subject)
                return;
            if (null == Subject.RunParams)
                return;

            string sNewOutputSpace = SpaceName3DShortFromLong(sNewValue);
            try
            {
                Subject.RunParams.OutputSpaceName3D = sNewOutputSpace;
            }
            catch (System.Exception ex)
            {
                cboOutputSpaceName3D.BackColor = CogToolPropertyProvider.ErrorBackColor;
                MessageBox.Show(ex.Message, "Output Space Name 3D", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private delegate void StringDelegate(string sValue);
        private void SetOutputSpaceName3DSafely(string sValue)
        {
            if (SubjectInUse)
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new StringDelegate(SetOutputSpaceName3D), new object[] { sValue }));
            else
                SetOutputSpaceName3D(sValue);
        }
        private void SetOutputSpaceProperty(ComboBox aBox, string sValue)
        {
            if (!(aBox.Name == "cboOutputSpaceName3D"))
                return;
            SetOutputSpaceName3DSafely(sValue);
        }
        private bool OutputSpaceComboBoxInUse(ComboBox aBox)
        {
            return mWritingToOutputSpaceName3DControlFlag.InUse;
        }
        // returns true if the tree contains the input space name
        private bool TreeContainsSpace(Cog3DCoordinateSpaceTree aTree, string sName)
        {
            bool bContains = false;
            try
            {
                string sVerifiedName = "";
                bContains = aTree.VerifyName(sName, default(CogSpaceTreePathnameConstants), out sVerifiedName);
            }
            catch (System.Exception)
            {
                bContains = false;
            }
            return bContains;
        }
        private void OnOutputSpaceName3DChanged(object sender, CogChangedEventArgs e)
        {
            if (null == Subject)
                return;
            if (null == Subject.RunParams)
                return;
            string sNewValue = Subject.RunParams.OutputSpaceName3D;
            using (mWritingToOutputSpaceName3DControlFlag.StartUsing())
            {
                cboOutputSpaceName3D.Items.Clear();
                cboOutputSpaceName3D.Text = SpaceName3DLongFromShort(sNewValue);
                cboOutputSpaceName3D.SelectedIndex = -1;
                cboOutputSpaceName3D.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
            }
        }
        private void OnScaleModeChanged(object sender, CogChangedEventArgs e)
        {
            bool scaling = false;
            if (null != Subject && null != Subject.RunParams)
            {
                Cog3DVisionDataStitchScaleModeConstants scaleMode = Subject.RunParams.OutputImageScaleMode;
                scaling = Cog3DVisionDataStitchScaleModeConstants.ManualScale == scaleMode;
            }

            // determine which controls are enabled depending on the mode
            numScaleX.Enabled = scaling;
            numScaleY.Enabled = scaling;
            numScaleZ.Enabled = scaling;
        }
        private void OnXYModeChanged(object sender, CogChangedEventArgs e)
        {
            bool bounding = false;
            if (null != Subject && null != Subject.RunParams)
            {
                Cog3DVisionDataStitchXYModeConstants xymode = Subject.RunParams.OutputImageXYMode;
                bounding = Cog3DVisionDataStitchXYModeConstants.ManualBounds == xymode;
            }

            // determine which controls are enabled depending on the mode
            numXMin.Enabled = bounding;
            numXMax.Enabled = bounding;
            numYMin.Enabled = bounding;
            numYMax.Enabled = bounding;
            btnComputeSetupImage.Enabled = bounding;
            btnClearSetupImage.Enabled = bounding;
        }
        private void OnZModeChanged(object sender, CogChangedEventArgs e)
        {
            bool zEnabled = false;
            if (null != Subject && null != Subject.RunParams)
            {
                Cog3DVisionDataStitchZModeConstants zmode = Subject.RunParams.OutputImageZMode;
                zEnabled = Cog3DVisionDataStitchZModeConstants.ManualZ == zmode;
            }

            // determine which controls are enabled depending on the mode
            numZMin.Enabled = zEnabled;
        }
        private void OnZContinuityThresholdEnabledChanged(object sender, CogChangedEventArgs e)
        {
            bool continuityEnabled = false;
            if (null != Subject && null != Subject.RunParams)
            {
                continuityEnabled = Subject.RunParams.OutputImageZContinuityThresholdEnabled;
            }

            // determine which controls are enabled depending on continuity threshold enabled
            numZContinuityThreshold.Enabled = continuityEnabled;
        }
        private string SpaceName3DShortFromLong(string sLongName)
        {
            string sSegmentsEndingWord = "." + Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkSSNUseInputImageSpace");
            string sShortName;
            if (sLongName == sSegmentsEndingWord)
                sShortName = ".";
            else
                sShortName = sLongName;
            return sShortName;
        }
        private string SpaceName3DLongFromShort(string sShortName)
        {
            string sSegmentsEndingWord = "." + Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkSSNUseInputImageSpace");
            string sLongName;
            if (sShortName == ".")
                sLongName = sSegmentsEndingWord;
            else
                sLongName = sShortName;
            return sLongName;
        }
        private void cboOutputSpaceName3D_DropDown(object sender, EventArgs e)
        {
            using (mWritingToOutputSpaceName3DControlFlag.StartUsing())
            {
                cboOutputSpaceName3D.Items.Clear();
                cboOutputSpaceName3D.SelectedIndex = -1;
                if (SubjectInUse)
                    return;
                if (null == Subject)
                    return;
                IPellaRioData inputVisionData = Subject.InputVisionData;
                CogImage16Range inputImage = null;
                if (null == inputVisionData)
                    inputImage = null;
                else if (inputVisionData is CogImage16Range)
                    inputImage = inputVisionData as CogImage16Range;
                else if (inputVisionData is PellaRioDataContainer)
                {
                    PellaRioDataContainer vdc = inputVisionData as PellaRioDataContainer;
                    if (2 == vdc.Count)
                    {
                        if (vdc[0] is CogImage16Range)
                            inputImage = vdc[0] as CogImage16Range;
                        else if (vdc[1] is CogImage16Range)
                            inputImage = vdc[1] as CogImage16Range;
                    }
                }
                // add the space special case
                {
                    string sNewItem = SpaceName3DLongFromShort(".");
                    cboOutputSpaceName3D.Items.Add(sNewItem);
                }
                // add the real spaces
                if (null != inputImage)
                {
                    List<string> spaceNames = new List<string>();
                    try
                    {
                        List<string> spaces = inputImage.CoordinateSpaceTree3D.AllChildNames("^", default(CogSpaceTreePathnameConstants), true);
                        spaceNames.AddRange(spaces);
                    }
                    catch (System.Exception) { }   // absorb on purpose
                    foreach (string sSpaceName in spaceNames)
                        cboOutputSpaceName3D.Items.Add(sSpaceName);
                }
                cboOutputSpaceName3D.SelectedIndex = -1;
            }
        }
        private void OnOutputSpaceComboBoxKeyDown(object sender, KeyEventArgs e)
        {
            ComboBox aBox = sender as ComboBox;
            System.Windows.Forms.Keys kc = e.KeyCode;
            if (kc != System.Windows.Forms.Keys.Return)
            {
                aBox.BackColor = CogToolPropertyProvider.UserChangeNotWrittenBackColor;
                return;
            }
            aBox.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
            string sNewValue = aBox.Text;
            SetOutputSpaceName3DSafely(sNewValue);
        }
        private void OnOutputSpaceComboBoxLeave(object sender, EventArgs e)
        {
            ComboBox aBox = sender as ComboBox;
            if (!(aBox.BackColor == CogToolPropertyProvider.UserChangeNotWrittenBackColor))
                return;
            string sNewValue = aBox.Text;
            SetOutputSpaceName3DSafely(sNewValue);
            aBox.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
        }
        private delegate void StringStringStringDelegate(string sArg1, string sArg2, string sArg3);
        private delegate void ObjectStringDelegate(object oObj, string sTxt);
        private void OnOutputSpaceComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox aBox = sender as ComboBox;
            if (OutputSpaceComboBoxInUse(aBox))
                return;
            string sNewValue = aBox.SelectedItem.ToString();
            SetOutputSpaceName3DSafely(sNewValue);
            BeginInvoke(new ObjectStringDelegate(SetComboBoxText), new object[] { sender, sNewValue });
        }
        #endregion

        #region Setup Image Buttons
        private void btnComputeSetupImage_Click(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;
            if (null == Subject)
                return;
            try
            {
                Subject.ComputeSetupImage();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Compute Setup Image", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClearSetupImage_Click(object sender, EventArgs e)
        {
            if (SubjectInUse)
                return;
            if (null == Subject)
                return;
            try
            {
                Subject.ClearSetupImage();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Clear Setup Image", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // destroy gates
                foreach (var gate in mGates)
                    gate.Dispose();

                // destroy the 3d display
                if (null != m3DDisplayV2Form)
                    m3DDisplayV2Form.Dispose();

                m3DDisplayV2Form = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private Cognex.VisionPro.Implementation.CogNumericUpDown numScaleX;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numScaleZ;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numScaleY;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numYMax;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numYMin;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numXMax;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numXMin;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numZMin;
        private CheckBox chkZContinuityThresholdEnabled;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numZContinuityThreshold;
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabPage tpgOutputParams;
        private System.Windows.Forms.TabPage tpgGraphics;
        private System.Windows.Forms.GroupBox grpGraphicsDiagnostics;
        private System.Windows.Forms.CheckBox chkDiagnosticShowDestinationRectangle;
        private System.Windows.Forms.CheckBox chkDiagnosticShowInputGreyImage;
        private System.Windows.Forms.CheckBox chkDiagnosticShowInputRangeImage;
        private System.Windows.Forms.GroupBox grpGraphicsResults;
        private System.Windows.Forms.CheckBox chkShowOutputGreyImage;
        private System.Windows.Forms.CheckBox chkShowOutputRangeImage;
        private System.Windows.Forms.GroupBox grpGraphicsInputs;
        private System.Windows.Forms.CheckBox chkShowDestinationRectangle;
        private System.Windows.Forms.CheckBox chkShowSetupImage;
        private System.Windows.Forms.CheckBox chkShowInputGreyImage;
        private System.Windows.Forms.CheckBox chkShowInputRangeImage;
        private System.Windows.Forms.GroupBox grpXY;
        private System.Windows.Forms.GroupBox grpScale;
        private System.Windows.Forms.GroupBox grpZ;
        private System.Windows.Forms.GroupBox grpOutputEnable;
        private System.Windows.Forms.CheckBox chkEnableGreyImage;
        private System.Windows.Forms.CheckBox chkEnableRangeImage;
        private System.Windows.Forms.Label lblScaleZ;
        private System.Windows.Forms.Label lblScaleY;
        private System.Windows.Forms.Label lblScaleX;
        private System.Windows.Forms.Label lblScaleMode;
        private System.Windows.Forms.ComboBox cboScaleMode;
        private System.Windows.Forms.Label lblXMax;
        private System.Windows.Forms.Label lblYMax;
        private System.Windows.Forms.Label lblYMin;
        private System.Windows.Forms.Label lblXMin;
        private System.Windows.Forms.Label lblXYMode;
        private System.Windows.Forms.ComboBox cboXYMode;
        private System.Windows.Forms.Label lblZMin;
        private System.Windows.Forms.Label lblZMode;
        private System.Windows.Forms.ComboBox cboZMode;
        private System.Windows.Forms.Button btnClearSetupImage;
        private System.Windows.Forms.Button btnComputeSetupImage;
        private System.Windows.Forms.Label lblSetupImage;
        private ToolBarButton tbb3DDisplay;
        private Label lblOutputSpaceName3D;
        private ComboBox cboOutputSpaceName3D;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cog3DVisionDataRerenderEditV2));
            this.tpgOutputParams = new System.Windows.Forms.TabPage();
            this.grpXY = new System.Windows.Forms.GroupBox();
            this.numYMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numYMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numXMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numXMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.btnClearSetupImage = new System.Windows.Forms.Button();
            this.btnComputeSetupImage = new System.Windows.Forms.Button();
            this.lblSetupImage = new System.Windows.Forms.Label();
            this.lblXMax = new System.Windows.Forms.Label();
            this.lblYMax = new System.Windows.Forms.Label();
            this.lblYMin = new System.Windows.Forms.Label();
            this.lblXMin = new System.Windows.Forms.Label();
            this.lblXYMode = new System.Windows.Forms.Label();
            this.cboXYMode = new System.Windows.Forms.ComboBox();
            this.grpScale = new System.Windows.Forms.GroupBox();
            this.numScaleZ = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numScaleY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numScaleX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblScaleZ = new System.Windows.Forms.Label();
            this.lblScaleY = new System.Windows.Forms.Label();
            this.lblScaleX = new System.Windows.Forms.Label();
            this.lblScaleMode = new System.Windows.Forms.Label();
            this.cboScaleMode = new System.Windows.Forms.ComboBox();
            this.grpZ = new System.Windows.Forms.GroupBox();
            this.numZMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblZMin = new System.Windows.Forms.Label();
            this.lblZMode = new System.Windows.Forms.Label();
            this.cboZMode = new System.Windows.Forms.ComboBox();
            this.grpOutputEnable = new System.Windows.Forms.GroupBox();
            this.chkEnableGreyImage = new System.Windows.Forms.CheckBox();
            this.chkEnableRangeImage = new System.Windows.Forms.CheckBox();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.grpGraphicsDiagnostics = new System.Windows.Forms.GroupBox();
            this.chkDiagnosticShowDestinationRectangle = new System.Windows.Forms.CheckBox();
            this.chkDiagnosticShowInputGreyImage = new System.Windows.Forms.CheckBox();
            this.chkDiagnosticShowInputRangeImage = new System.Windows.Forms.CheckBox();
            this.grpGraphicsResults = new System.Windows.Forms.GroupBox();
            this.chkShowOutputGreyImage = new System.Windows.Forms.CheckBox();
            this.chkShowOutputRangeImage = new System.Windows.Forms.CheckBox();
            this.grpGraphicsInputs = new System.Windows.Forms.GroupBox();
            this.chkShowDestinationRectangle = new System.Windows.Forms.CheckBox();
            this.chkShowSetupImage = new System.Windows.Forms.CheckBox();
            this.chkShowInputGreyImage = new System.Windows.Forms.CheckBox();
            this.chkShowInputRangeImage = new System.Windows.Forms.CheckBox();
            this.tbb3DDisplay = new System.Windows.Forms.ToolBarButton();
            this.cboOutputSpaceName3D = new System.Windows.Forms.ComboBox();
            this.lblOutputSpaceName3D = new System.Windows.Forms.Label();
            this.numZContinuityThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkZContinuityThresholdEnabled = new System.Windows.Forms.CheckBox();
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
            this.tpgOutputParams.SuspendLayout();
            this.grpXY.SuspendLayout();
            this.grpScale.SuspendLayout();
            this.grpZ.SuspendLayout();
            this.grpOutputEnable.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.grpGraphicsDiagnostics.SuspendLayout();
            this.grpGraphicsResults.SuspendLayout();
            this.grpGraphicsInputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 409);
            this.sbrStatus.Size = new System.Drawing.Size(748, 17);
            // 
            // tbrButtons
            // 
            this.tbrButtons.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] { this.tbb3DDisplay });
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
            this.imlButtons.Images.SetKeyName(11, "RangeImageDisplay.ico");
            // 
            // tbbSave
            // 
            this.tbbSave.Enabled = true;
            // 
            // tbbSaveAs
            // 
            this.tbbSaveAs.Enabled = true;
            // 
            // mCogRecordsDisplay
            // 
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 381);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgOutputParams);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Size = new System.Drawing.Size(489, 381);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgOutputParams, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.chkZContinuityThresholdEnabled);
            this.tpgSettings.Controls.Add(this.numZContinuityThreshold);
            this.tpgSettings.Controls.Add(this.lblOutputSpaceName3D);
            this.tpgSettings.Controls.Add(this.cboOutputSpaceName3D);
            this.mElectricProvider.SetElectric(this.tpgSettings, true);
            this.tpgSettings.Size = new System.Drawing.Size(481, 355);
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 356);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Size = new System.Drawing.Size(748, 381);
            // 
            // mToolTips
            // 
            this.mToolTips.AutoPopDelay = 45000;
            // 
            // tpgOutputParams
            // 
            this.tpgOutputParams.Controls.Add(this.grpXY);
            this.tpgOutputParams.Controls.Add(this.grpScale);
            this.tpgOutputParams.Controls.Add(this.grpZ);
            this.tpgOutputParams.Controls.Add(this.grpOutputEnable);
            this.tpgOutputParams.Location = new System.Drawing.Point(4, 22);
            this.tpgOutputParams.Name = "tpgOutputParams";
            this.tpgOutputParams.Size = new System.Drawing.Size(481, 325);
            this.tpgOutputParams.TabIndex = 1;
            this.tpgOutputParams.Text = "Output Params";
            // 
            // grpXY
            // 
            this.grpXY.Controls.Add(this.numYMax);
            this.grpXY.Controls.Add(this.numYMin);
            this.grpXY.Controls.Add(this.numXMax);
            this.grpXY.Controls.Add(this.numXMin);
            this.grpXY.Controls.Add(this.btnClearSetupImage);
            this.grpXY.Controls.Add(this.btnComputeSetupImage);
            this.grpXY.Controls.Add(this.lblSetupImage);
            this.grpXY.Controls.Add(this.lblXMax);
            this.grpXY.Controls.Add(this.lblYMax);
            this.grpXY.Controls.Add(this.lblYMin);
            this.grpXY.Controls.Add(this.lblXMin);
            this.grpXY.Controls.Add(this.lblXYMode);
            this.grpXY.Controls.Add(this.cboXYMode);
            this.grpXY.Location = new System.Drawing.Point(18, 137);
            this.grpXY.Name = "grpXY";
            this.grpXY.Size = new System.Drawing.Size(444, 106);
            this.grpXY.TabIndex = 8;
            this.grpXY.TabStop = false;
            this.grpXY.Text = "~Output Image XY Bounds";
            // 
            // numYMax
            // 
            this.mElectricProvider.SetElectric(this.numYMax, true);
            this.numYMax.Location = new System.Drawing.Point(231, 74);
            this.numYMax.Name = "numYMax";
            this.mPropertyProvider.SetPath(this.numYMax, "RunParams.OutputImageYMax");
            this.numYMax.Size = new System.Drawing.Size(80, 20);
            this.numYMax.TabIndex = 17;
            this.numYMax.Value = 100;
            // 
            // numYMin
            // 
            this.mElectricProvider.SetElectric(this.numYMin, true);
            this.numYMin.Location = new System.Drawing.Point(75, 74);
            this.numYMin.Name = "numYMin";
            this.mPropertyProvider.SetPath(this.numYMin, "RunParams.OutputImageYMin");
            this.numYMin.Size = new System.Drawing.Size(80, 20);
            this.numYMin.TabIndex = 16;
            this.numYMin.Value = -100;
            // 
            // numXMax
            // 
            this.mElectricProvider.SetElectric(this.numXMax, true);
            this.numXMax.Location = new System.Drawing.Point(231, 47);
            this.numXMax.Name = "numXMax";
            this.mPropertyProvider.SetPath(this.numXMax, "RunParams.OutputImageXMax");
            this.numXMax.Size = new System.Drawing.Size(80, 20);
            this.numXMax.TabIndex = 15;
            this.numXMax.Value = 100;
            // 
            // numXMin
            // 
            this.mElectricProvider.SetElectric(this.numXMin, true);
            this.numXMin.Location = new System.Drawing.Point(75, 47);
            this.numXMin.Name = "numXMin";
            this.mPropertyProvider.SetPath(this.numXMin, "RunParams.OutputImageXMin");
            this.numXMin.Size = new System.Drawing.Size(80, 20);
            this.numXMin.TabIndex = 14;
            this.numXMin.Value = -100;
            // 
            // btnClearSetupImage
            // 
            this.btnClearSetupImage.Image = global::Cognex.VisionPro3D.Properties.Resources.Cancel;
            this.btnClearSetupImage.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClearSetupImage.Location = new System.Drawing.Point(393, 70);
            this.btnClearSetupImage.Name = "btnClearSetupImage";
            this.btnClearSetupImage.Size = new System.Drawing.Size(36, 24);
            this.btnClearSetupImage.TabIndex = 13;
            this.btnClearSetupImage.UseVisualStyleBackColor = true;
            this.btnClearSetupImage.Click += new System.EventHandler(this.btnClearSetupImage_Click);
            // 
            // btnComputeSetupImage
            // 
            this.btnComputeSetupImage.Image = global::Cognex.VisionPro3D.Properties.Resources.Encore;
            this.btnComputeSetupImage.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnComputeSetupImage.Location = new System.Drawing.Point(349, 70);
            this.btnComputeSetupImage.Name = "btnComputeSetupImage";
            this.btnComputeSetupImage.Size = new System.Drawing.Size(36, 24);
            this.btnComputeSetupImage.TabIndex = 12;
            this.btnComputeSetupImage.UseVisualStyleBackColor = true;
            this.btnComputeSetupImage.Click += new System.EventHandler(this.btnComputeSetupImage_Click);
            // 
            // lblSetupImage
            // 
            this.lblSetupImage.AutoSize = true;
            this.lblSetupImage.Location = new System.Drawing.Point(346, 51);
            this.lblSetupImage.Name = "lblSetupImage";
            this.lblSetupImage.Size = new System.Drawing.Size(77, 13);
            this.lblSetupImage.TabIndex = 11;
            this.lblSetupImage.Text = "~Setup Image:";
            // 
            // lblXMax
            // 
            this.lblXMax.AutoSize = true;
            this.lblXMax.Location = new System.Drawing.Point(174, 51);
            this.lblXMax.Name = "lblXMax";
            this.lblXMax.Size = new System.Drawing.Size(47, 13);
            this.lblXMax.TabIndex = 10;
            this.lblXMax.Text = "~X Max:";
            // 
            // lblYMax
            // 
            this.lblYMax.AutoSize = true;
            this.lblYMax.Location = new System.Drawing.Point(174, 78);
            this.lblYMax.Name = "lblYMax";
            this.lblYMax.Size = new System.Drawing.Size(47, 13);
            this.lblYMax.TabIndex = 9;
            this.lblYMax.Text = "~Y Max:";
            // 
            // lblYMin
            // 
            this.lblYMin.AutoSize = true;
            this.lblYMin.Location = new System.Drawing.Point(19, 78);
            this.lblYMin.Name = "lblYMin";
            this.lblYMin.Size = new System.Drawing.Size(44, 13);
            this.lblYMin.TabIndex = 8;
            this.lblYMin.Text = "~Y Min:";
            // 
            // lblXMin
            // 
            this.lblXMin.AutoSize = true;
            this.lblXMin.Location = new System.Drawing.Point(19, 51);
            this.lblXMin.Name = "lblXMin";
            this.lblXMin.Size = new System.Drawing.Size(44, 13);
            this.lblXMin.TabIndex = 7;
            this.lblXMin.Text = "~X Min:";
            // 
            // lblXYMode
            // 
            this.lblXYMode.AutoSize = true;
            this.lblXYMode.Location = new System.Drawing.Point(19, 22);
            this.lblXYMode.Name = "lblXYMode";
            this.lblXYMode.Size = new System.Drawing.Size(61, 13);
            this.lblXYMode.TabIndex = 6;
            this.lblXYMode.Text = "~XY Mode:";
            // 
            // cboXYMode
            // 
            this.cboXYMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboXYMode, true);
            this.cboXYMode.FormattingEnabled = true;
            this.cboXYMode.Location = new System.Drawing.Point(145, 19);
            this.cboXYMode.Name = "cboXYMode";
            this.mPropertyProvider.SetPath(this.cboXYMode, "RunParams.OutputImageXYMode");
            this.cboXYMode.Size = new System.Drawing.Size(284, 21);
            this.cboXYMode.TabIndex = 1;
            // 
            // grpScale
            // 
            this.grpScale.Controls.Add(this.numScaleZ);
            this.grpScale.Controls.Add(this.numScaleY);
            this.grpScale.Controls.Add(this.numScaleX);
            this.grpScale.Controls.Add(this.lblScaleZ);
            this.grpScale.Controls.Add(this.lblScaleY);
            this.grpScale.Controls.Add(this.lblScaleX);
            this.grpScale.Controls.Add(this.lblScaleMode);
            this.grpScale.Controls.Add(this.cboScaleMode);
            this.grpScale.Location = new System.Drawing.Point(18, 61);
            this.grpScale.Name = "grpScale";
            this.grpScale.Size = new System.Drawing.Size(444, 70);
            this.grpScale.TabIndex = 7;
            this.grpScale.TabStop = false;
            this.grpScale.Text = "~Output Image Scale";
            // 
            // numScaleZ
            // 
            this.mElectricProvider.SetElectric(this.numScaleZ, true);
            this.numScaleZ.Increment = 0.01;
            this.numScaleZ.Location = new System.Drawing.Point(349, 44);
            this.numScaleZ.Name = "numScaleZ";
            this.mPropertyProvider.SetPath(this.numScaleZ, "RunParams.OutputImageZScale");
            this.numScaleZ.Size = new System.Drawing.Size(80, 20);
            this.numScaleZ.TabIndex = 9;
            this.numScaleZ.Value = 1;
            // 
            // numScaleY
            // 
            this.mElectricProvider.SetElectric(this.numScaleY, true);
            this.numScaleY.Location = new System.Drawing.Point(203, 44);
            this.numScaleY.Name = "numScaleY";
            this.mPropertyProvider.SetPath(this.numScaleY, "RunParams.OutputImageYScale");
            this.numScaleY.Size = new System.Drawing.Size(80, 20);
            this.numScaleY.TabIndex = 8;
            this.numScaleY.Value = 1;
            // 
            // numScaleX
            // 
            this.mElectricProvider.SetElectric(this.numScaleX, true);
            this.numScaleX.Location = new System.Drawing.Point(57, 44);
            this.numScaleX.Name = "numScaleX";
            this.mPropertyProvider.SetPath(this.numScaleX, "RunParams.OutputImageXScale");
            this.numScaleX.Size = new System.Drawing.Size(80, 20);
            this.numScaleX.TabIndex = 4;
            this.numScaleX.Value = 1;
            // 
            // lblScaleZ
            // 
            this.lblScaleZ.AutoSize = true;
            this.lblScaleZ.Location = new System.Drawing.Point(309, 46);
            this.lblScaleZ.Name = "lblScaleZ";
            this.lblScaleZ.Size = new System.Drawing.Size(24, 13);
            this.lblScaleZ.TabIndex = 7;
            this.lblScaleZ.Text = "~Z:";
            // 
            // lblScaleY
            // 
            this.lblScaleY.AutoSize = true;
            this.lblScaleY.Location = new System.Drawing.Point(164, 46);
            this.lblScaleY.Name = "lblScaleY";
            this.lblScaleY.Size = new System.Drawing.Size(24, 13);
            this.lblScaleY.TabIndex = 6;
            this.lblScaleY.Text = "~Y:";
            // 
            // lblScaleX
            // 
            this.lblScaleX.AutoSize = true;
            this.lblScaleX.Location = new System.Drawing.Point(19, 46);
            this.lblScaleX.Name = "lblScaleX";
            this.lblScaleX.Size = new System.Drawing.Size(24, 13);
            this.lblScaleX.TabIndex = 5;
            this.lblScaleX.Text = "~X:";
            // 
            // lblScaleMode
            // 
            this.lblScaleMode.AutoSize = true;
            this.lblScaleMode.Location = new System.Drawing.Point(19, 20);
            this.lblScaleMode.Name = "lblScaleMode";
            this.lblScaleMode.Size = new System.Drawing.Size(74, 13);
            this.lblScaleMode.TabIndex = 2;
            this.lblScaleMode.Text = "~Scale Mode:";
            // 
            // cboScaleMode
            // 
            this.cboScaleMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboScaleMode, true);
            this.cboScaleMode.FormattingEnabled = true;
            this.cboScaleMode.Location = new System.Drawing.Point(145, 17);
            this.cboScaleMode.Name = "cboScaleMode";
            this.mPropertyProvider.SetPath(this.cboScaleMode, "RunParams.OutputImageScaleMode");
            this.cboScaleMode.Size = new System.Drawing.Size(284, 21);
            this.cboScaleMode.TabIndex = 0;
            // 
            // grpZ
            // 
            this.grpZ.Controls.Add(this.numZMin);
            this.grpZ.Controls.Add(this.lblZMin);
            this.grpZ.Controls.Add(this.lblZMode);
            this.grpZ.Controls.Add(this.cboZMode);
            this.grpZ.Location = new System.Drawing.Point(18, 249);
            this.grpZ.Name = "grpZ";
            this.grpZ.Size = new System.Drawing.Size(444, 48);
            this.grpZ.TabIndex = 6;
            this.grpZ.TabStop = false;
            this.grpZ.Text = "~Output Image Z Min";
            // 
            // numZMin
            // 
            this.mElectricProvider.SetElectric(this.numZMin, true);
            this.numZMin.Location = new System.Drawing.Point(349, 17);
            this.numZMin.Name = "numZMin";
            this.mPropertyProvider.SetPath(this.numZMin, "RunParams.OutputImageZMin");
            this.numZMin.Size = new System.Drawing.Size(80, 20);
            this.numZMin.TabIndex = 15;
            this.numZMin.Value = -100;
            // 
            // lblZMin
            // 
            this.lblZMin.AutoSize = true;
            this.lblZMin.Location = new System.Drawing.Point(285, 20);
            this.lblZMin.Name = "lblZMin";
            this.lblZMin.Size = new System.Drawing.Size(44, 13);
            this.lblZMin.TabIndex = 10;
            this.lblZMin.Text = "~Z Min:";
            // 
            // lblZMode
            // 
            this.lblZMode.AutoSize = true;
            this.lblZMode.Location = new System.Drawing.Point(19, 20);
            this.lblZMode.Name = "lblZMode";
            this.lblZMode.Size = new System.Drawing.Size(54, 13);
            this.lblZMode.TabIndex = 9;
            this.lblZMode.Text = "~Z Mode:";
            // 
            // cboZMode
            // 
            this.cboZMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboZMode, true);
            this.cboZMode.FormattingEnabled = true;
            this.cboZMode.Location = new System.Drawing.Point(85, 17);
            this.cboZMode.Name = "cboZMode";
            this.mPropertyProvider.SetPath(this.cboZMode, "RunParams.OutputImageZMode");
            this.cboZMode.Size = new System.Drawing.Size(177, 21);
            this.cboZMode.TabIndex = 2;
            // 
            // grpOutputEnable
            // 
            this.grpOutputEnable.Controls.Add(this.chkEnableGreyImage);
            this.grpOutputEnable.Controls.Add(this.chkEnableRangeImage);
            this.grpOutputEnable.Location = new System.Drawing.Point(18, 15);
            this.grpOutputEnable.Name = "grpOutputEnable";
            this.grpOutputEnable.Size = new System.Drawing.Size(444, 43);
            this.grpOutputEnable.TabIndex = 5;
            this.grpOutputEnable.TabStop = false;
            this.grpOutputEnable.Text = "~Output Enable";
            // 
            // chkEnableGreyImage
            // 
            this.chkEnableGreyImage.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkEnableGreyImage, true);
            this.chkEnableGreyImage.Location = new System.Drawing.Point(145, 17);
            this.mPropertyProvider.SetMask(this.chkEnableGreyImage, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkEnableGreyImage, true);
            this.chkEnableGreyImage.Name = "chkEnableGreyImage";
            this.mPropertyProvider.SetPath(this.chkEnableGreyImage, "RunParams.OutputEnable");
            this.chkEnableGreyImage.Size = new System.Drawing.Size(87, 17);
            this.chkEnableGreyImage.TabIndex = 2;
            this.chkEnableGreyImage.Text = "~Grey Image";
            this.chkEnableGreyImage.UseVisualStyleBackColor = true;
            // 
            // chkEnableRangeImage
            // 
            this.chkEnableRangeImage.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkEnableRangeImage, true);
            this.chkEnableRangeImage.Location = new System.Drawing.Point(22, 17);
            this.mPropertyProvider.SetMask(this.chkEnableRangeImage, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkEnableRangeImage, true);
            this.chkEnableRangeImage.Name = "chkEnableRangeImage";
            this.mPropertyProvider.SetPath(this.chkEnableRangeImage, "RunParams.OutputEnable");
            this.chkEnableRangeImage.Size = new System.Drawing.Size(97, 17);
            this.chkEnableRangeImage.TabIndex = 0;
            this.chkEnableRangeImage.Text = "~Range Image";
            this.chkEnableRangeImage.UseVisualStyleBackColor = true;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.grpGraphicsDiagnostics);
            this.tpgGraphics.Controls.Add(this.grpGraphicsResults);
            this.tpgGraphics.Controls.Add(this.grpGraphicsInputs);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Padding = new System.Windows.Forms.Padding(3);
            this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
            this.tpgGraphics.TabIndex = 2;
            this.tpgGraphics.Text = "Graphics";
            this.tpgGraphics.UseVisualStyleBackColor = true;
            // 
            // grpGraphicsDiagnostics
            // 
            this.grpGraphicsDiagnostics.Controls.Add(this.chkDiagnosticShowDestinationRectangle);
            this.grpGraphicsDiagnostics.Controls.Add(this.chkDiagnosticShowInputGreyImage);
            this.grpGraphicsDiagnostics.Controls.Add(this.chkDiagnosticShowInputRangeImage);
            this.grpGraphicsDiagnostics.Location = new System.Drawing.Point(19, 164);
            this.grpGraphicsDiagnostics.Name = "grpGraphicsDiagnostics";
            this.grpGraphicsDiagnostics.Size = new System.Drawing.Size(444, 103);
            this.grpGraphicsDiagnostics.TabIndex = 5;
            this.grpGraphicsDiagnostics.TabStop = false;
            this.grpGraphicsDiagnostics.Text = "~Diagnostics";
            // 
            // chkDiagnosticShowDestinationRectangle
            // 
            this.chkDiagnosticShowDestinationRectangle.AutoSize = true;
            this.chkDiagnosticShowDestinationRectangle.Location = new System.Drawing.Point(22, 71);
            this.mPropertyProvider.SetMask(this.chkDiagnosticShowDestinationRectangle, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkDiagnosticShowDestinationRectangle, true);
            this.chkDiagnosticShowDestinationRectangle.Name = "chkDiagnosticShowDestinationRectangle";
            this.mPropertyProvider.SetPath(this.chkDiagnosticShowDestinationRectangle, "LastRunRecordDiagEnable");
            this.chkDiagnosticShowDestinationRectangle.Size = new System.Drawing.Size(168, 17);
            this.chkDiagnosticShowDestinationRectangle.TabIndex = 3;
            this.chkDiagnosticShowDestinationRectangle.Text = "~Show Destination Rectangle";
            this.chkDiagnosticShowDestinationRectangle.UseVisualStyleBackColor = true;
            // 
            // chkDiagnosticShowInputGreyImage
            // 
            this.chkDiagnosticShowInputGreyImage.AutoSize = true;
            this.chkDiagnosticShowInputGreyImage.Location = new System.Drawing.Point(22, 45);
            this.mPropertyProvider.SetMask(this.chkDiagnosticShowInputGreyImage, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkDiagnosticShowInputGreyImage, true);
            this.chkDiagnosticShowInputGreyImage.Name = "chkDiagnosticShowInputGreyImage";
            this.mPropertyProvider.SetPath(this.chkDiagnosticShowInputGreyImage, "LastRunRecordDiagEnable");
            this.chkDiagnosticShowInputGreyImage.Size = new System.Drawing.Size(144, 17);
            this.chkDiagnosticShowInputGreyImage.TabIndex = 1;
            this.chkDiagnosticShowInputGreyImage.Text = "~Show Input Grey Image";
            this.chkDiagnosticShowInputGreyImage.UseVisualStyleBackColor = true;
            // 
            // chkDiagnosticShowInputRangeImage
            // 
            this.chkDiagnosticShowInputRangeImage.AutoSize = true;
            this.chkDiagnosticShowInputRangeImage.Location = new System.Drawing.Point(22, 19);
            this.mPropertyProvider.SetMask(this.chkDiagnosticShowInputRangeImage, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkDiagnosticShowInputRangeImage, true);
            this.chkDiagnosticShowInputRangeImage.Name = "chkDiagnosticShowInputRangeImage";
            this.mPropertyProvider.SetPath(this.chkDiagnosticShowInputRangeImage, "LastRunRecordDiagEnable");
            this.chkDiagnosticShowInputRangeImage.Size = new System.Drawing.Size(154, 17);
            this.chkDiagnosticShowInputRangeImage.TabIndex = 0;
            this.chkDiagnosticShowInputRangeImage.Text = "~Show Input Range Image";
            this.chkDiagnosticShowInputRangeImage.UseVisualStyleBackColor = true;
            // 
            // grpGraphicsResults
            // 
            this.grpGraphicsResults.Controls.Add(this.chkShowOutputGreyImage);
            this.grpGraphicsResults.Controls.Add(this.chkShowOutputRangeImage);
            this.grpGraphicsResults.Location = new System.Drawing.Point(19, 102);
            this.grpGraphicsResults.Name = "grpGraphicsResults";
            this.grpGraphicsResults.Size = new System.Drawing.Size(444, 49);
            this.grpGraphicsResults.TabIndex = 4;
            this.grpGraphicsResults.TabStop = false;
            this.grpGraphicsResults.Text = "~Results";
            // 
            // chkShowOutputGreyImage
            // 
            this.chkShowOutputGreyImage.AutoSize = true;
            this.chkShowOutputGreyImage.Location = new System.Drawing.Point(233, 19);
            this.mPropertyProvider.SetMask(this.chkShowOutputGreyImage, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowOutputGreyImage, true);
            this.chkShowOutputGreyImage.Name = "chkShowOutputGreyImage";
            this.mPropertyProvider.SetPath(this.chkShowOutputGreyImage, "LastRunRecordEnable");
            this.chkShowOutputGreyImage.Size = new System.Drawing.Size(152, 17);
            this.chkShowOutputGreyImage.TabIndex = 2;
            this.chkShowOutputGreyImage.Text = "~Show Output Grey Image";
            this.chkShowOutputGreyImage.UseVisualStyleBackColor = true;
            // 
            // chkShowOutputRangeImage
            // 
            this.chkShowOutputRangeImage.AutoSize = true;
            this.chkShowOutputRangeImage.Location = new System.Drawing.Point(22, 19);
            this.mPropertyProvider.SetMask(this.chkShowOutputRangeImage, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowOutputRangeImage, true);
            this.chkShowOutputRangeImage.Name = "chkShowOutputRangeImage";
            this.mPropertyProvider.SetPath(this.chkShowOutputRangeImage, "LastRunRecordEnable");
            this.chkShowOutputRangeImage.Size = new System.Drawing.Size(162, 17);
            this.chkShowOutputRangeImage.TabIndex = 0;
            this.chkShowOutputRangeImage.Text = "~Show Output Range Image";
            this.chkShowOutputRangeImage.UseVisualStyleBackColor = true;
            // 
            // grpGraphicsInputs
            // 
            this.grpGraphicsInputs.Controls.Add(this.chkShowDestinationRectangle);
            this.grpGraphicsInputs.Controls.Add(this.chkShowSetupImage);
            this.grpGraphicsInputs.Controls.Add(this.chkShowInputGreyImage);
            this.grpGraphicsInputs.Controls.Add(this.chkShowInputRangeImage);
            this.grpGraphicsInputs.Location = new System.Drawing.Point(19, 16);
            this.grpGraphicsInputs.Name = "grpGraphicsInputs";
            this.grpGraphicsInputs.Size = new System.Drawing.Size(444, 73);
            this.grpGraphicsInputs.TabIndex = 3;
            this.grpGraphicsInputs.TabStop = false;
            this.grpGraphicsInputs.Text = "~Inputs";
            // 
            // chkShowDestinationRectangle
            // 
            this.chkShowDestinationRectangle.AutoSize = true;
            this.chkShowDestinationRectangle.Location = new System.Drawing.Point(233, 45);
            this.mPropertyProvider.SetMask(this.chkShowDestinationRectangle, 8);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowDestinationRectangle, true);
            this.chkShowDestinationRectangle.Name = "chkShowDestinationRectangle";
            this.mPropertyProvider.SetPath(this.chkShowDestinationRectangle, "CurrentRecordEnable");
            this.chkShowDestinationRectangle.Size = new System.Drawing.Size(168, 17);
            this.chkShowDestinationRectangle.TabIndex = 3;
            this.chkShowDestinationRectangle.Text = "~Show Destination Rectangle";
            this.chkShowDestinationRectangle.UseVisualStyleBackColor = true;
            // 
            // chkShowSetupImage
            // 
            this.chkShowSetupImage.AutoSize = true;
            this.chkShowSetupImage.Location = new System.Drawing.Point(233, 19);
            this.mPropertyProvider.SetMask(this.chkShowSetupImage, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowSetupImage, true);
            this.chkShowSetupImage.Name = "chkShowSetupImage";
            this.mPropertyProvider.SetPath(this.chkShowSetupImage, "CurrentRecordEnable");
            this.chkShowSetupImage.Size = new System.Drawing.Size(123, 17);
            this.chkShowSetupImage.TabIndex = 2;
            this.chkShowSetupImage.Text = "~Show Setup Image";
            this.chkShowSetupImage.UseVisualStyleBackColor = true;
            // 
            // chkShowInputGreyImage
            // 
            this.chkShowInputGreyImage.AutoSize = true;
            this.chkShowInputGreyImage.Location = new System.Drawing.Point(22, 45);
            this.mPropertyProvider.SetMask(this.chkShowInputGreyImage, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowInputGreyImage, true);
            this.chkShowInputGreyImage.Name = "chkShowInputGreyImage";
            this.mPropertyProvider.SetPath(this.chkShowInputGreyImage, "CurrentRecordEnable");
            this.chkShowInputGreyImage.Size = new System.Drawing.Size(144, 17);
            this.chkShowInputGreyImage.TabIndex = 1;
            this.chkShowInputGreyImage.Text = "~Show Input Grey Image";
            this.chkShowInputGreyImage.UseVisualStyleBackColor = true;
            // 
            // chkShowInputRangeImage
            // 
            this.chkShowInputRangeImage.AutoSize = true;
            this.chkShowInputRangeImage.Location = new System.Drawing.Point(22, 19);
            this.mPropertyProvider.SetMask(this.chkShowInputRangeImage, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowInputRangeImage, true);
            this.chkShowInputRangeImage.Name = "chkShowInputRangeImage";
            this.mPropertyProvider.SetPath(this.chkShowInputRangeImage, "CurrentRecordEnable");
            this.chkShowInputRangeImage.Size = new System.Drawing.Size(154, 17);
            this.chkShowInputRangeImage.TabIndex = 0;
            this.chkShowInputRangeImage.Text = "~Show Input Range Image";
            this.chkShowInputRangeImage.UseVisualStyleBackColor = true;
            // 
            // tbb3DDisplay
            // 
            this.tbb3DDisplay.ImageKey = "RangeImageDisplay.ico";
            this.tbb3DDisplay.Name = "tbb3DDisplay";
            this.tbb3DDisplay.Tag = "3DDisplay";
            this.tbb3DDisplay.ToolTipText = "3D Display";
            // 
            // cboOutputSpaceName3D
            // 
            this.mElectricProvider.SetElectric(this.cboOutputSpaceName3D, true);
            this.cboOutputSpaceName3D.Location = new System.Drawing.Point(16, 50);
            this.cboOutputSpaceName3D.Name = "cboOutputSpaceName3D";
            this.cboOutputSpaceName3D.Size = new System.Drawing.Size(364, 21);
            this.cboOutputSpaceName3D.TabIndex = 9;
            this.cboOutputSpaceName3D.DropDown += new System.EventHandler(this.cboOutputSpaceName3D_DropDown);
            this.cboOutputSpaceName3D.SelectedIndexChanged += new System.EventHandler(this.OnOutputSpaceComboBoxSelectedIndexChanged);
            this.cboOutputSpaceName3D.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnOutputSpaceComboBoxKeyDown);
            this.cboOutputSpaceName3D.Leave += new System.EventHandler(this.OnOutputSpaceComboBoxLeave);
            // 
            // lblOutputSpaceName3D
            // 
            this.lblOutputSpaceName3D.AutoSize = true;
            this.lblOutputSpaceName3D.Location = new System.Drawing.Point(16, 30);
            this.lblOutputSpaceName3D.Name = "lblOutputSpaceName3D";
            this.lblOutputSpaceName3D.Size = new System.Drawing.Size(131, 13);
            this.lblOutputSpaceName3D.TabIndex = 10;
            this.lblOutputSpaceName3D.Text = "~Output Space Name 3D:";
            // 
            // numZContinuityThreshold
            // 
            this.mElectricProvider.SetElectric(this.numZContinuityThreshold, true);
            this.numZContinuityThreshold.Location = new System.Drawing.Point(200, 87);
            this.numZContinuityThreshold.Minimum = 0;
            this.numZContinuityThreshold.Name = "numZContinuityThreshold";
            this.mPropertyProvider.SetPath(this.numZContinuityThreshold, "RunParams.OutputImageZContinuityThreshold");
            this.numZContinuityThreshold.Size = new System.Drawing.Size(80, 20);
            this.numZContinuityThreshold.TabIndex = 13;
            this.numZContinuityThreshold.Value = 10;
            // 
            // chkZContinuityThresholdEnabled
            // 
            this.chkZContinuityThresholdEnabled.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkZContinuityThresholdEnabled, true);
            this.chkZContinuityThresholdEnabled.Location = new System.Drawing.Point(16, 89);
            this.mPropertyProvider.SetMask(this.chkZContinuityThresholdEnabled, 1);
            this.chkZContinuityThresholdEnabled.Name = "chkZContinuityThresholdEnabled";
            this.mPropertyProvider.SetPath(this.chkZContinuityThresholdEnabled, "RunParams.OutputImageZContinuityThresholdEnabled");
            this.chkZContinuityThresholdEnabled.Size = new System.Drawing.Size(142, 17);
            this.chkZContinuityThresholdEnabled.TabIndex = 14;
            this.chkZContinuityThresholdEnabled.Text = "~Z Continuity Threshold:";
            this.chkZContinuityThresholdEnabled.UseVisualStyleBackColor = true;
            // 
            // Cog3DVisionDataRerenderEditV2
            // 
            this.Name = "Cog3DVisionDataRerenderEditV2";
            this.Size = new System.Drawing.Size(748, 426);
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
            this.tpgOutputParams.ResumeLayout(false);
            this.grpXY.ResumeLayout(false);
            this.grpXY.PerformLayout();
            this.grpScale.ResumeLayout(false);
            this.grpScale.PerformLayout();
            this.grpZ.ResumeLayout(false);
            this.grpZ.PerformLayout();
            this.grpOutputEnable.ResumeLayout(false);
            this.grpOutputEnable.PerformLayout();
            this.tpgGraphics.ResumeLayout(false);
            this.grpGraphicsDiagnostics.ResumeLayout(false);
            this.grpGraphicsDiagnostics.PerformLayout();
            this.grpGraphicsResults.ResumeLayout(false);
            this.grpGraphicsResults.PerformLayout();
            this.grpGraphicsInputs.ResumeLayout(false);
            this.grpGraphicsInputs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
