/*
 * Edits a CogCreateGraphicLabelTool through tabs for the label's source, appearance, placement,
 * diagnostics and results. Most input controls are tied to tool properties by designer-set paths;
 * the code here handles only what those paths do not: picking a font, editing the selected space
 * name, enabling source inputs, and filling the read-only results. The constructor creates change
 * gates on property paths of the tool while no subject is set yet. InitializeFromSubject then
 * points each gate at the current tool and rebuilds both tabs. SubjectValuesChanged rebuilds only
 * the tabs whose flag mask matches a change, and Dispose releases every gate.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Dimensioning.Implementation.Resources;

#endregion

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// The overrides below are hooks for the base edit control, and every handler reads the tool
    /// through Subject, so each one must cope with Subject being null.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogCreateGraphicLabelEditV2))]
    public class CogCreateGraphicLabelEditV2 : CogToolEditControlBaseV2
    {
        public CogCreateGraphicLabelEditV2()
            :
            base(false)
        {
            // Must run first, because every following line touches controls this call creates;
            // moving it later would throw a null reference.
            InitializeComponent();

            // With all three 32-bit parts set to -1 and scale 0, these decimals are the most
            // negative and most positive values a decimal can hold, so the Y spinner never clamps
            // a coordinate.
            numY.Minimum = new decimal(-1, -1, -1, true, 0);
            numY.Maximum = new decimal(-1, -1, -1, false, 0);

            // Links the degree/radian button to the rotation spinner it acts on.
            btnDegRad.NumericControl = this.numRotation;

            // Same unbounded range for X as for Y above.
            numX.Minimum = new decimal(-1, -1, -1, true, 0);
            numX.Maximum = new decimal(-1, -1, -1, false, 0);

            // Subject is still null here, so each gate is made without a real target and only gets
            // one in InitializeFromSubject; the handlers are attached once for the control's whole
            // lifetime.
            RegisterComponent(ctrSelectedSpaceName);
            ((ICogChangedEvent)CreateGate("InputImage")).Changed += OnInputImageChanged;
            ((ICogChangedEvent)CreateGate("InputGraphicLabel.SelectedSpaceName")).Changed += OnSelectedSpaceNameChanged;
            ((ICogChangedEvent)CreateGate("InputGraphicLabel.Font")).Changed += OnFontChanged;

            // Runs after InitializeComponent so the localized strings replace the designer's
            // placeholder captions, which start with "~".
            LocalizeStrings();
        }

        /// <summary>
        /// The getter uses "as", so it yields null both when no subject is set and when the base
        /// holds an object of another type.
        /// </summary>
        public CogCreateGraphicLabelTool Subject
        {
            set
            {
                base.SetSubject(value);
            }
            get
            {
                return base.GetSubject() as CogCreateGraphicLabelTool;
            }
        }

        /// <summary>
        /// Order matters: the base runs first, then every gate is repointed to the new tool, and
        /// only then are the tabs rebuilt; without the repointing, the gates would keep following
        /// the previous tool.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            foreach (ICogGate gate in mGates)
            {
                gate.Subject = Subject;
            }

            SetupContentTab();
            SetupResultsTab();
        }

        /// <summary>
        /// Each mask is tested with a bitwise AND, so any shared bit triggers a rebuild. A single
        /// change can match both masks and rebuild both tabs, while a flag word sharing no bit with
        /// either mask leaves both tabs untouched.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            long stateFlags = 98048L;

            long resultFlags = 32768L;

            if ((e.StateFlags & stateFlags) != 0)
            {
                SetupContentTab();
            }

            if ((e.StateFlags & resultFlags) != 0)
            {
                SetupResultsTab();
            }
        }

        /// <summary>
        /// The font button and the degree/radian button have no electric setting in the designer,
        /// so their enabled state is set by hand whenever the in-use state flips.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            SetEnabledContentControls();
            SetEnabledPlacementControls();
        }

        protected override void OnHelpClick()
        {
            this.ShowBrowsigatorHelp(
                "CogCreateGraphicLabelEditV2",
                GetLocalText("RkBrowsigatorCogCreateGraphicLabelEditV2"),
                "ControlReference.chm",
                "CognexDimensioning.CreateGraphicLabel.html");
        }

        #region Event Handlers

        /// <summary>
        /// Keeps the space-name editor's image in step with the tool's input image, and clears it
        /// when there is no tool.
        /// </summary>
        private void OnInputImageChanged(object sender, CogChangedEventArgs e)
        {
            AssertSafe();
            ctrSelectedSpaceName.Image = (Subject != null ? Subject.InputImage : null);
        }

        /// <summary>
        /// Builds a fresh CogCircle only to carry the label's space name into the editor control,
        /// and subscribes to it before the swap. The handler is then detached from the circle being
        /// replaced, so edits to a discarded circle no longer write back. With no tool or no input
        /// label, the editor is given null.
        /// </summary>
        private void OnSelectedSpaceNameChanged(object sender, CogChangedEventArgs e)
        {
            AssertSafe();
            CogCircle circle = null;
            if (Subject != null && Subject.InputGraphicLabel != null)
            {
                circle = new CogCircle();
                circle.SelectedSpaceName = Subject.InputGraphicLabel.SelectedSpaceName;
                circle.Changed += new CogChangedEventHandler(OnShapeChanged);
            }
            if (ctrSelectedSpaceName.Subject != null)
            {
                ((ICogChangedEvent)ctrSelectedSpaceName.Subject).Changed -= new CogChangedEventHandler(OnShapeChanged);
            }
            ctrSelectedSpaceName.Subject = circle;
        }

        private void OnShapeChanged(object sender, CogChangedEventArgs e)
        {
            AssertSafe();
            // Only the lowest state bit is acted on; any other change to the scratch circle is
            // ignored.
            if ((e.StateFlags & 1L) != 0)
            {
                CogCircle circle = (CogCircle)sender;
                string str = circle.SelectedSpaceName;

                if (Subject != null && Subject.InputGraphicLabel != null)
                {
                    // Copies the name picked in the editor back onto the tool's input label, so
                    // the editor never holds the real value itself.
                    Subject.InputGraphicLabel.SelectedSpaceName = str;
                }
            }
        }
        /// <summary>
        /// Mirrors the input label's font into the read-only box, and shows an empty string when
        /// there is no tool, no label or no font.
        /// </summary>
        private void OnFontChanged(object sender, CogChangedEventArgs e)
        {
            AssertSafe();
            string fontstring = "";
            if (Subject != null && Subject.InputGraphicLabel != null)
            {
                fontstring = DescribeFont(Subject.InputGraphicLabel.Font);
            }
            txtFontName.Text = fontstring;
        }
        /// <summary>
        /// Does nothing without a tool and an input label. The dialog starts from the current font
        /// only when one exists, otherwise from its own default. Cancelling leaves the label's font
        /// unchanged.
        /// </summary>
        private void btnFontPick_Click(object sender, EventArgs e)
        {
            AssertSafe();

            if (Subject == null) return;
            if (Subject.InputGraphicLabel == null) return;

            FontDialog dlg = new FontDialog();
            dlg.ShowApply = false;
            dlg.ShowColor = false;
            dlg.ShowHelp = false;
            dlg.ShowEffects = true;
            if (Subject.InputGraphicLabel.Font != null)
            {
                dlg.Font = Subject.InputGraphicLabel.Font;
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Font newFont = dlg.Font;
                // The font box is not refreshed here; it is updated by OnFontChanged, which is
                // attached to the gate on this font path.
                Subject.InputGraphicLabel.Font = newFont;
            }
            dlg.Dispose();
        }
        #endregion

        #region Setup Helpers
        /// <summary>
        /// Only the font button is handled here; the source inputs get their enabled state from
        /// SetupContentTab.
        /// </summary>
        private void SetEnabledContentControls()
        {
            btnFontPick.Enabled = !SubjectInUse;
        }
        private void SetEnabledPlacementControls()
        {
            btnDegRad.Enabled = !this.SubjectInUse;
        }
        /// <summary>
        /// Joins the name, the style text and the size rounded to a whole number. For example,
        /// Arial, Bold, 10.5 gives "Arial, Bold, 10", because Math.Round rounds halves to even. A
        /// combined style such as Bold and Italic prints as "Bold, Italic", which adds extra commas
        /// to the result. A null font gives an empty string.
        /// </summary>
        private string DescribeFont(Font aF)
        {
            string result = "";
            if (aF != null)
            {
                string name = aF.Name;
                string style = aF.Style.ToString();
                string size = (Math.Round(aF.Size)).ToString();

                result = name + ", " + style + ", " + size;
            }
            return result;
        }
        /// <summary>
        /// Setup the content tab.
        /// </summary>
        private void SetupContentTab()
        {
            AssertSafe();

            // graphics
            string fontstring = "";
            if (Subject != null && Subject.InputGraphicLabel != null)
            {
                fontstring = DescribeFont(Subject.InputGraphicLabel.Font);
            }
            txtFontName.Text = fontstring;

            // source
            CogCreateGraphicLabelConstants src = CogCreateGraphicLabelConstants.String;
            // With no tool, the selector is treated as String, so only the text box is enabled.
            if (Subject != null)
                src = Subject.SourceSelector;

            // Everything is disabled first so each case only has to enable its own input;
            // otherwise controls from a previous selection would stay enabled.
            txtText.Enabled = false;
            chkBoolean.Enabled = false;
            numDouble.Enabled = false;
            numInteger.Enabled = false;
            cboToolResultConstant.Enabled = false;
            // Resets the selector tooltip because the Formatted case replaces it, and other
            // choices must show the normal tip again.
            SetLocalTip(cboSourceSelector, "RkCreateGraphicLabelSelectorTip");

            switch (src)
            {
                case CogCreateGraphicLabelConstants.String:
                    txtText.Enabled = true;
                    break;
                case CogCreateGraphicLabelConstants.Boolean:
                    chkBoolean.Enabled = true;
                    break;
                case CogCreateGraphicLabelConstants.Double:
                    numDouble.Enabled = true;
                    break;
                case CogCreateGraphicLabelConstants.Integer:
                    numInteger.Enabled = true;
                    break;
                case CogCreateGraphicLabelConstants.ToolResultConstant:
                    cboToolResultConstant.Enabled = true;
                    break;
                // Formatted is the only case that enables all five inputs, and it switches to its
                // own tooltip.
                case CogCreateGraphicLabelConstants.Formatted:
                    txtText.Enabled = true;
                    chkBoolean.Enabled = true;
                    numDouble.Enabled = true;
                    numInteger.Enabled = true;
                    cboToolResultConstant.Enabled = true;

                    SetLocalTip(cboSourceSelector, "RkCreateGraphicLabelSelectorFormattedTip");
                    break;
                // Any unlisted selector value falls back to the text box, the same as String.
                default:
                    txtText.Enabled = true;
                    break;
            }
        }
        /// <summary>
        /// Fills the results tab from the tool's output label, or blanks every value when there is
        /// none.
        /// </summary>
        private void SetupResultsTab()
        {
            AssertSafe();

            // Every value starts empty, so with no result each label is cleared instead of keeping
            // the previous run or the designer's sample text such as "text" or "12".
            string Text = "";
            string FontString = "";
            string Color = "";
            string X = "";
            string Y = "";
            string Rotation = "";
            string Alignment = "";
            string SelectedSpaceName = "";

            CogGraphicLabel labelResults = null;
            if (Subject != null)
            {
                // The output may not exist yet, and its getter can throw; any exception is treated
                // the same as having no result.
                try
                {
                    // The result may not be available

                    labelResults = Subject.GetOutputGraphicLabel();
                }
                catch (Exception)
                {
                    labelResults = null;
                }
            }

            if (labelResults != null)
            {
                Text = String.Copy(labelResults.Text);

                FontString = DescribeFont(labelResults.Font);

                Color = labelResults.Color.ToString();

                // "G3" keeps three significant digits, so 123.456 shows as "123" and 1234.5 as
                // "1.23E+03".
                X = labelResults.X.ToString("G3");

                Y = labelResults.Y.ToString("G3");

                // Rotation uses the default format, so unlike X and Y it is shown at full
                // precision.
                Rotation = labelResults.Rotation.ToString();

                Alignment = labelResults.Alignment.ToString();

                SelectedSpaceName = String.Copy(labelResults.SelectedSpaceName);
            }

            // Results > Text
            lblResultsTextValue.Text = Text;

            // Results > Font
            lblResultsFontValue.Text = FontString;

            // Results > Color
            lblResultsColorValue.Text = Color;

            // Results > X
            lblResultsXValue.Text = X;

            // Results > Y
            lblResultsYValue.Text = Y;

            // Results > Rotation
            lblResultsRotationValue.Text = Rotation;

            // Results > Alignment
            lblResultsAlignmentValue.Text = Alignment;

            // Results > Selected Space Name
            lblResultsSelectedSpaceNameValue.Text = SelectedSpaceName;
        }
        #endregion

        #region Localization Helpers
        /// <summary>
        /// Every caption and tip is looked up in CogControlsResourceKeys, so a key missing from
        /// that set affects both texts and tooltips.
        /// </summary>
        private string GetLocalText(string key)
        {
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }
        private void SetLocalText(Control ctrl, string key)
        {
            ctrl.Text = GetLocalText(key);
        }
        /// <summary>
        /// Tooltips go through the shared mToolTips provider, so a later call on the same control
        /// replaces its earlier tip, as SetupContentTab relies on.
        /// </summary>
        private void SetLocalTip(Control ctrl, string key)
        {
            mToolTips.SetToolTip(ctrl, GetLocalText(key));
        }

        /// <summary>
        /// Gives each visible control its localized caption and, where one exists, the same tip on
        /// both a label and its input. The results tab reuses the input keys so matching fields
        /// read alike.
        /// </summary>
        private void LocalizeStrings()
        {
            //stage tab
            SetLocalText(tpgSettings, "RkCreateGraphicLabelContentTabCaption");

            // source group
            SetLocalText(grpSource, "RkCreateGraphicLabelSource");
            SetLocalTip(grpSource, "RkCreateGraphicLabelSourceTip");

            //Selector
            SetLocalText(lblSelector, "RkCreateGraphicLabelSelector");
            SetLocalTip(lblSelector, "RkCreateGraphicLabelSelectorTip");
            SetLocalTip(cboSourceSelector, "RkCreateGraphicLabelSelectorTip");

            //Text
            SetLocalText(lblText, "RkCreateGraphicLabelText");
            SetLocalTip(lblText, "RkCreateGraphicLabelTextTip");
            SetLocalTip(txtText, "RkCreateGraphicLabelTextTip");

            //Integer
            SetLocalText(lblInteger, "RkCreateGraphicLabelInteger");
            SetLocalTip(lblInteger, "RkCreateGraphicLabelIntegerTip");
            SetLocalTip(numInteger, "RkCreateGraphicLabelIntegerTip");

            //Double
            SetLocalText(lblDouble, "RkCreateGraphicLabelDouble");
            SetLocalTip(lblDouble, "RkCreateGraphicLabelDoubleTip");
            SetLocalTip(numDouble, "RkCreateGraphicLabelDoubleTip");

            //Boolean
            SetLocalText(lblBoolean, "RkCreateGraphicLabelBoolean");
            SetLocalTip(lblBoolean, "RkCreateGraphicLabelBooleanTip");
            SetLocalTip(chkBoolean, "RkCreateGraphicLabelBooleanTip");

            //ToolResultConstant
            SetLocalText(lblToolResultConstant, "RkCreateGraphicLabelToolResultConstant");
            SetLocalTip(lblToolResultConstant, "RkCreateGraphicLabelToolResultConstantTip");
            SetLocalTip(cboToolResultConstant, "RkCreateGraphicLabelToolResultConstantTip");

            // appearance group
            SetLocalText(grpAppearance, "RkCreateGraphicLabelAppearance");
            SetLocalTip(grpAppearance, "RkCreateGraphicLabelAppearanceTip");

            // font
            SetLocalText(lblFont, "RkCreateGraphicLabelFont");
            SetLocalTip(lblFont, "RkCreateGraphicLabelFontTip");

            SetLocalTip(txtFontName, "RkCreateGraphicLabelFontTip");

            // color
            SetLocalText(lblColor, "RkDrawColor");
            SetLocalTip(lblColor, "RkCreateGraphicLabelColorTip");
            SetLocalTip(ctrColorPicker, "RkCreateGraphicLabelColorTip");

            // font
            SetLocalText(btnFontPick, "RkCreateGraphicLabelFontPick");
            SetLocalTip(btnFontPick, "RkCreateGraphicLabelFontPickTip");

            // placement tab
            SetLocalText(tpgPlacement, "RkCreateGraphicLabelPlacementTabCaption");

            // placement x
            SetLocalText(lblX, "RkX");
            SetLocalTip(lblX, "RkCreateGraphicLabelXTip");
            SetLocalTip(numX, "RkCreateGraphicLabelXTip");

            // placement y
            SetLocalText(lblY, "RkY");
            SetLocalTip(lblY, "RkCreateGraphicLabelYTip");
            SetLocalTip(numY, "RkCreateGraphicLabelYTip");

            // placement rotation
            SetLocalText(lblRotation, "RkCreateGraphicLabelRotation");
            SetLocalTip(lblRotation, "RkCreateGraphicLabelRotationTip");
            SetLocalTip(numRotation, "RkCreateGraphicLabelRotationTip");

            // placement alignment
            SetLocalText(lblAlignment, "RkCreateGraphicLabelAlignment");
            SetLocalTip(lblAlignment, "RkCreateGraphicLabelAlignmentTip");
            SetLocalTip(cboAlignment, "RkCreateGraphicLabelAlignmentTip");

            // graphics tab
            SetLocalText(tpgGraphics, "RkGraphicsTabCaption");

            // graphics diag
            SetLocalText(grpGraphicsDiag, "RkGraphicsTabDiagnosticsGroupBoxCaption");

            // Show input image
            SetLocalText(lblShowInputImage, "RkShowInputImage");
            SetLocalTip(lblShowInputImage, "RkTipShowInputImage");

            // Without copy
            SetLocalText(radWithoutCopy, "RkWithoutCopy");
            SetLocalTip(radWithoutCopy, "RkTipWithoutCopy");

            // With copy
            SetLocalText(radWithCopy, "RkWithCopy");
            SetLocalTip(radWithCopy, "RkTipWithCopy");

            // None
            SetLocalText(radNone, "RkNone");
            SetLocalTip(radNone, "RkTipNone");

            // Show output annotations.
            SetLocalText(chkShowOutputGraphicLabel, "RkCreateGraphicLabelShowOutputGraphicLabel");
            SetLocalTip(chkShowOutputGraphicLabel, "RkCreateGraphicLabelShowOutputGraphicLabelTip");

            // results tab
            SetLocalText(tpgResults, "RkResultsTabCaption");

            // Results > Text
            SetLocalText(lblResultsText, "RkCreateGraphicLabelText");
            SetLocalTip(lblResultsText, "RkCreateGraphicLabelTextTip");
            SetLocalTip(lblResultsTextValue, "RkCreateGraphicLabelTextTip");

            // Results > Font
            SetLocalText(lblResultsFont, "RkCreateGraphicLabelFont");
            SetLocalTip(lblResultsFont, "RkCreateGraphicLabelFontTip");
            SetLocalTip(lblResultsFontValue, "RkCreateGraphicLabelFontTip");

            // Results > Color
            SetLocalText(lblResultsColor, "RkDrawColor");
            SetLocalTip(lblResultsColor, "RkCreateGraphicLabelColorTip");
            SetLocalTip(lblResultsColorValue, "RkCreateGraphicLabelColorTip");

            // Results > X
            SetLocalText(lblResultsX, "RkX");
            SetLocalTip(lblResultsX, "RkCreateGraphicLabelXTip");
            SetLocalTip(lblResultsXValue, "RkCreateGraphicLabelXTip");

            // Results > Y
            SetLocalText(lblResultsY, "RkY");
            SetLocalTip(lblResultsY, "RkCreateGraphicLabelYTip");
            SetLocalTip(lblResultsYValue, "RkCreateGraphicLabelYTip");

            // Results > Rotation
            SetLocalText(lblResultsRotation, "RkCreateGraphicLabelRotation");
            SetLocalTip(lblResultsRotation, "RkCreateGraphicLabelRotationTip");
            SetLocalTip(lblResultsRotationValue, "RkCreateGraphicLabelRotationTip");

            // Results > Alignment
            SetLocalText(lblResultsAlignment, "RkCreateGraphicLabelAlignment");
            SetLocalTip(lblResultsAlignment, "RkCreateGraphicLabelAlignmentTip");
            SetLocalTip(lblResultsAlignmentValue, "RkCreateGraphicLabelAlignmentTip");

            // Results > Selected Space Name
            SetLocalText(lblResultsSelectedSpaceName, "RkCreateGraphicLabelSelectedSpaceName");
            SetLocalTip(lblResultsSelectedSpaceName, "RkCreateGraphicLabelSelectedSpaceNameTip");
            SetLocalTip(lblResultsSelectedSpaceNameValue, "RkCreateGraphicLabelSelectedSpaceNameTip");
        }
        #endregion

        #region Implementation Details

        /// <summary>
        /// Gates and designer components are released only on an explicit dispose, and before the
        /// base, which cleans up the shared parts of the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each gate is disposed so it lets go of the tool it follows.
                foreach (ICogGate gate in mGates)
                {
                    ((IDisposable)gate).Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each new gate is added to mGates so that InitializeFromSubject can retarget it and
        /// Dispose can release it; a gate made without this helper would be missed by both.
        /// </summary>
        private ICogGate CreateGate(params string[] path)
        {
            AssertSafe();
            ICogGate gate = new CogGate(this, Subject, path);
            mGates.Add(gate);

            return gate;
        }

        #endregion

        #region Windows Forms Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogCreateGraphicLabelEditV2));
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.grpGraphicsDiag = new System.Windows.Forms.GroupBox();
            this.chkShowOutputGraphicLabel = new System.Windows.Forms.CheckBox();
            this.lblShowInputImage = new System.Windows.Forms.Label();
            this.radNone = new System.Windows.Forms.RadioButton();
            this.radWithCopy = new System.Windows.Forms.RadioButton();
            this.radWithoutCopy = new System.Windows.Forms.RadioButton();
            this.tpgResults = new System.Windows.Forms.TabPage();
            this.lblResultsAlignmentValue = new System.Windows.Forms.Label();
            this.lblResultsAlignment = new System.Windows.Forms.Label();
            this.lblResultsRotationValue = new System.Windows.Forms.Label();
            this.lblResultsRotation = new System.Windows.Forms.Label();
            this.lblResultsColorValue = new System.Windows.Forms.Label();
            this.lblResultsColor = new System.Windows.Forms.Label();
            this.lblResultsYValue = new System.Windows.Forms.Label();
            this.lblResultsY = new System.Windows.Forms.Label();
            this.lblResultsXValue = new System.Windows.Forms.Label();
            this.lblResultsX = new System.Windows.Forms.Label();
            this.lblResultsSelectedSpaceNameValue = new System.Windows.Forms.Label();
            this.lblResultsSelectedSpaceName = new System.Windows.Forms.Label();
            this.lblResultsFontValue = new System.Windows.Forms.Label();
            this.lblResultsFont = new System.Windows.Forms.Label();
            this.lblResultsTextValue = new System.Windows.Forms.Label();
            this.lblResultsText = new System.Windows.Forms.Label();
            this.grpSource = new System.Windows.Forms.GroupBox();
            this.cboToolResultConstant = new System.Windows.Forms.ComboBox();
            this.lblToolResultConstant = new System.Windows.Forms.Label();
            this.lblBoolean = new System.Windows.Forms.Label();
            this.chkBoolean = new System.Windows.Forms.CheckBox();
            this.numDouble = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblDouble = new System.Windows.Forms.Label();
            this.numInteger = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblInteger = new System.Windows.Forms.Label();
            this.lblSelector = new System.Windows.Forms.Label();
            this.cboSourceSelector = new System.Windows.Forms.ComboBox();
            this.lblText = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.btnFontPick = new System.Windows.Forms.Button();
            this.txtFontName = new System.Windows.Forms.TextBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.ctrColorPicker = new Cognex.VisionPro.CogColorPicker();
            this.lblFont = new System.Windows.Forms.Label();
            this.grpAppearance = new System.Windows.Forms.GroupBox();
            this.tpgPlacement = new System.Windows.Forms.TabPage();
            this.ctrSelectedSpaceName = new Cognex.VisionPro.CogSelectedSpaceNameEditV2();
            this.cboAlignment = new System.Windows.Forms.ComboBox();
            this.lblAlignment = new System.Windows.Forms.Label();
            this.numY = new System.Windows.Forms.NumericUpDown();
            this.lblY = new System.Windows.Forms.Label();
            this.btnDegRad = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numRotation = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblRotation = new System.Windows.Forms.Label();
            this.numX = new System.Windows.Forms.NumericUpDown();
            this.lblX = new System.Windows.Forms.Label();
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
            this.tpgGraphics.SuspendLayout();
            this.grpGraphicsDiag.SuspendLayout();
            this.tpgResults.SuspendLayout();
            this.grpSource.SuspendLayout();
            this.grpAppearance.SuspendLayout();
            this.tpgPlacement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(718, 28);
            // 
            // sbpStatusMessage
            // 
            this.sbpStatusMessage.Width = 472;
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
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgPlacement);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Controls.Add(this.tpgResults);
            this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgPlacement, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.grpAppearance);
            this.tpgSettings.Controls.Add(this.grpSource);
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(8, 356);
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.grpGraphicsDiag);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "~Graphics";
            this.tpgGraphics.UseVisualStyleBackColor = true;
            // 
            // grpGraphicsDiag
            // 
            this.grpGraphicsDiag.Controls.Add(this.chkShowOutputGraphicLabel);
            this.grpGraphicsDiag.Controls.Add(this.lblShowInputImage);
            this.grpGraphicsDiag.Controls.Add(this.radNone);
            this.grpGraphicsDiag.Controls.Add(this.radWithCopy);
            this.grpGraphicsDiag.Controls.Add(this.radWithoutCopy);
            this.grpGraphicsDiag.Location = new System.Drawing.Point(8, 30);
            this.grpGraphicsDiag.Name = "grpGraphicsDiag";
            this.grpGraphicsDiag.Size = new System.Drawing.Size(459, 100);
            this.grpGraphicsDiag.TabIndex = 0;
            this.grpGraphicsDiag.TabStop = false;
            this.grpGraphicsDiag.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // chkShowOutputGraphicLabel
            // 
            this.chkShowOutputGraphicLabel.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowOutputGraphicLabel, true);
            this.chkShowOutputGraphicLabel.Location = new System.Drawing.Point(26, 65);
            this.mPropertyProvider.SetMask(this.chkShowOutputGraphicLabel, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowOutputGraphicLabel, true);
            this.chkShowOutputGraphicLabel.Name = "chkShowOutputGraphicLabel";
            this.mPropertyProvider.SetPath(this.chkShowOutputGraphicLabel, "LastRunRecordDiagEnable");
            this.chkShowOutputGraphicLabel.Size = new System.Drawing.Size(164, 17);
            this.chkShowOutputGraphicLabel.TabIndex = 4;
            this.chkShowOutputGraphicLabel.Text = "~Show Output Graphic Label";
            this.chkShowOutputGraphicLabel.UseVisualStyleBackColor = true;
            // 
            // lblShowInputImage
            // 
            this.lblShowInputImage.AutoSize = true;
            this.lblShowInputImage.Location = new System.Drawing.Point(23, 32);
            this.lblShowInputImage.Name = "lblShowInputImage";
            this.lblShowInputImage.Size = new System.Drawing.Size(103, 13);
            this.lblShowInputImage.TabIndex = 3;
            this.lblShowInputImage.Text = "~Show Input Image:";
            // 
            // radNone
            // 
            this.radNone.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radNone, 3);
            this.mElectricProvider.SetElectric(this.radNone, true);
            this.radNone.Location = new System.Drawing.Point(372, 30);
            this.radNone.Name = "radNone";
            this.mPropertyProvider.SetPath(this.radNone, "LastRunRecordDiagEnable");
            this.radNone.Size = new System.Drawing.Size(58, 17);
            this.radNone.TabIndex = 2;
            this.radNone.TabStop = true;
            this.radNone.Text = "~None";
            this.radNone.UseVisualStyleBackColor = true;
            // 
            // radWithCopy
            // 
            this.radWithCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radWithCopy, 1);
            this.mPropertyProvider.SetBitsToSetMask(this.radWithCopy, 2);
            this.mElectricProvider.SetElectric(this.radWithCopy, true);
            this.radWithCopy.Location = new System.Drawing.Point(269, 30);
            this.radWithCopy.Name = "radWithCopy";
            this.mPropertyProvider.SetPath(this.radWithCopy, "LastRunRecordDiagEnable");
            this.radWithCopy.Size = new System.Drawing.Size(81, 17);
            this.radWithCopy.TabIndex = 1;
            this.radWithCopy.TabStop = true;
            this.radWithCopy.Text = "~With Copy";
            this.radWithCopy.UseVisualStyleBackColor = true;
            // 
            // radWithoutCopy
            // 
            this.radWithoutCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radWithoutCopy, 2);
            this.mPropertyProvider.SetBitsToSetMask(this.radWithoutCopy, 1);
            this.mElectricProvider.SetElectric(this.radWithoutCopy, true);
            this.radWithoutCopy.Location = new System.Drawing.Point(151, 30);
            this.radWithoutCopy.Name = "radWithoutCopy";
            this.mPropertyProvider.SetPath(this.radWithoutCopy, "LastRunRecordDiagEnable");
            this.radWithoutCopy.Size = new System.Drawing.Size(96, 17);
            this.radWithoutCopy.TabIndex = 0;
            this.radWithoutCopy.TabStop = true;
            this.radWithoutCopy.Text = "~Without Copy";
            this.radWithoutCopy.UseVisualStyleBackColor = true;
            // 
            // tpgResults
            // 
            this.tpgResults.Controls.Add(this.lblResultsAlignmentValue);
            this.tpgResults.Controls.Add(this.lblResultsAlignment);
            this.tpgResults.Controls.Add(this.lblResultsRotationValue);
            this.tpgResults.Controls.Add(this.lblResultsRotation);
            this.tpgResults.Controls.Add(this.lblResultsColorValue);
            this.tpgResults.Controls.Add(this.lblResultsColor);
            this.tpgResults.Controls.Add(this.lblResultsYValue);
            this.tpgResults.Controls.Add(this.lblResultsY);
            this.tpgResults.Controls.Add(this.lblResultsXValue);
            this.tpgResults.Controls.Add(this.lblResultsX);
            this.tpgResults.Controls.Add(this.lblResultsSelectedSpaceNameValue);
            this.tpgResults.Controls.Add(this.lblResultsSelectedSpaceName);
            this.tpgResults.Controls.Add(this.lblResultsFontValue);
            this.tpgResults.Controls.Add(this.lblResultsFont);
            this.tpgResults.Controls.Add(this.lblResultsTextValue);
            this.tpgResults.Controls.Add(this.lblResultsText);
            this.tpgResults.Location = new System.Drawing.Point(4, 22);
            this.tpgResults.Name = "tpgResults";
            this.tpgResults.Size = new System.Drawing.Size(481, 325);
            this.tpgResults.TabIndex = 2;
            this.tpgResults.Text = "~Results";
            this.tpgResults.UseVisualStyleBackColor = true;
            // 
            // lblResultsAlignmentValue
            // 
            this.lblResultsAlignmentValue.AutoSize = true;
            this.lblResultsAlignmentValue.Location = new System.Drawing.Point(174, 188);
            this.lblResultsAlignmentValue.Name = "lblResultsAlignmentValue";
            this.lblResultsAlignmentValue.Size = new System.Drawing.Size(44, 13);
            this.lblResultsAlignmentValue.TabIndex = 24;
            this.lblResultsAlignmentValue.Text = "TopLeft";
            // 
            // lblResultsAlignment
            // 
            this.lblResultsAlignment.AutoSize = true;
            this.lblResultsAlignment.Location = new System.Drawing.Point(31, 188);
            this.lblResultsAlignment.Name = "lblResultsAlignment";
            this.lblResultsAlignment.Size = new System.Drawing.Size(63, 13);
            this.lblResultsAlignment.TabIndex = 23;
            this.lblResultsAlignment.Text = "~Alignment:";
            // 
            // lblResultsRotationValue
            // 
            this.lblResultsRotationValue.AutoSize = true;
            this.lblResultsRotationValue.Location = new System.Drawing.Point(174, 160);
            this.lblResultsRotationValue.Name = "lblResultsRotationValue";
            this.lblResultsRotationValue.Size = new System.Drawing.Size(28, 13);
            this.lblResultsRotationValue.TabIndex = 22;
            this.lblResultsRotationValue.Text = "0.56";
            // 
            // lblResultsRotation
            // 
            this.lblResultsRotation.AutoSize = true;
            this.lblResultsRotation.Location = new System.Drawing.Point(31, 160);
            this.lblResultsRotation.Name = "lblResultsRotation";
            this.lblResultsRotation.Size = new System.Drawing.Size(57, 13);
            this.lblResultsRotation.TabIndex = 21;
            this.lblResultsRotation.Text = "~Rotation:";
            // 
            // lblResultsColorValue
            // 
            this.lblResultsColorValue.AutoSize = true;
            this.lblResultsColorValue.Location = new System.Drawing.Point(174, 76);
            this.lblResultsColorValue.Name = "lblResultsColorValue";
            this.lblResultsColorValue.Size = new System.Drawing.Size(30, 13);
            this.lblResultsColorValue.TabIndex = 20;
            this.lblResultsColorValue.Text = "color";
            // 
            // lblResultsColor
            // 
            this.lblResultsColor.AutoSize = true;
            this.lblResultsColor.Location = new System.Drawing.Point(31, 76);
            this.lblResultsColor.Name = "lblResultsColor";
            this.lblResultsColor.Size = new System.Drawing.Size(41, 13);
            this.lblResultsColor.TabIndex = 19;
            this.lblResultsColor.Text = "~Color:";
            // 
            // lblResultsYValue
            // 
            this.lblResultsYValue.AutoSize = true;
            this.lblResultsYValue.Location = new System.Drawing.Point(174, 132);
            this.lblResultsYValue.Name = "lblResultsYValue";
            this.lblResultsYValue.Size = new System.Drawing.Size(19, 13);
            this.lblResultsYValue.TabIndex = 18;
            this.lblResultsYValue.Text = "34";
            // 
            // lblResultsY
            // 
            this.lblResultsY.AutoSize = true;
            this.lblResultsY.Location = new System.Drawing.Point(31, 132);
            this.lblResultsY.Name = "lblResultsY";
            this.lblResultsY.Size = new System.Drawing.Size(24, 13);
            this.lblResultsY.TabIndex = 17;
            this.lblResultsY.Text = "~Y:";
            // 
            // lblResultsXValue
            // 
            this.lblResultsXValue.AutoSize = true;
            this.lblResultsXValue.Location = new System.Drawing.Point(174, 104);
            this.lblResultsXValue.Name = "lblResultsXValue";
            this.lblResultsXValue.Size = new System.Drawing.Size(19, 13);
            this.lblResultsXValue.TabIndex = 16;
            this.lblResultsXValue.Text = "12";
            // 
            // lblResultsX
            // 
            this.lblResultsX.AutoSize = true;
            this.lblResultsX.Location = new System.Drawing.Point(31, 104);
            this.lblResultsX.Name = "lblResultsX";
            this.lblResultsX.Size = new System.Drawing.Size(24, 13);
            this.lblResultsX.TabIndex = 15;
            this.lblResultsX.Text = "~X:";
            // 
            // lblResultsSelectedSpaceNameValue
            // 
            this.lblResultsSelectedSpaceNameValue.AutoSize = true;
            this.lblResultsSelectedSpaceNameValue.Location = new System.Drawing.Point(174, 216);
            this.lblResultsSelectedSpaceNameValue.Name = "lblResultsSelectedSpaceNameValue";
            this.lblResultsSelectedSpaceNameValue.Size = new System.Drawing.Size(18, 13);
            this.lblResultsSelectedSpaceNameValue.TabIndex = 14;
            this.lblResultsSelectedSpaceNameValue.Text = "@";
            // 
            // lblResultsSelectedSpaceName
            // 
            this.lblResultsSelectedSpaceName.AutoSize = true;
            this.lblResultsSelectedSpaceName.Location = new System.Drawing.Point(31, 216);
            this.lblResultsSelectedSpaceName.Name = "lblResultsSelectedSpaceName";
            this.lblResultsSelectedSpaceName.Size = new System.Drawing.Size(124, 13);
            this.lblResultsSelectedSpaceName.TabIndex = 13;
            this.lblResultsSelectedSpaceName.Text = "~Selected Space Name:";
            // 
            // lblResultsFontValue
            // 
            this.lblResultsFontValue.AutoSize = true;
            this.lblResultsFontValue.Location = new System.Drawing.Point(174, 48);
            this.lblResultsFontValue.Name = "lblResultsFontValue";
            this.lblResultsFontValue.Size = new System.Drawing.Size(25, 13);
            this.lblResultsFontValue.TabIndex = 12;
            this.lblResultsFontValue.Text = "font";
            // 
            // lblResultsFont
            // 
            this.lblResultsFont.AutoSize = true;
            this.lblResultsFont.Location = new System.Drawing.Point(31, 48);
            this.lblResultsFont.Name = "lblResultsFont";
            this.lblResultsFont.Size = new System.Drawing.Size(38, 13);
            this.lblResultsFont.TabIndex = 11;
            this.lblResultsFont.Text = "~Font:";
            // 
            // lblResultsTextValue
            // 
            this.lblResultsTextValue.AutoSize = true;
            this.lblResultsTextValue.Location = new System.Drawing.Point(174, 20);
            this.lblResultsTextValue.Name = "lblResultsTextValue";
            this.lblResultsTextValue.Size = new System.Drawing.Size(24, 13);
            this.lblResultsTextValue.TabIndex = 10;
            this.lblResultsTextValue.Text = "text";
            // 
            // lblResultsText
            // 
            this.lblResultsText.AutoSize = true;
            this.lblResultsText.Location = new System.Drawing.Point(31, 20);
            this.lblResultsText.Name = "lblResultsText";
            this.lblResultsText.Size = new System.Drawing.Size(38, 13);
            this.lblResultsText.TabIndex = 9;
            this.lblResultsText.Text = "~Text:";
            // 
            // grpSource
            // 
            this.grpSource.Controls.Add(this.cboToolResultConstant);
            this.grpSource.Controls.Add(this.lblToolResultConstant);
            this.grpSource.Controls.Add(this.lblBoolean);
            this.grpSource.Controls.Add(this.chkBoolean);
            this.grpSource.Controls.Add(this.numDouble);
            this.grpSource.Controls.Add(this.lblDouble);
            this.grpSource.Controls.Add(this.numInteger);
            this.grpSource.Controls.Add(this.lblInteger);
            this.grpSource.Controls.Add(this.lblSelector);
            this.grpSource.Controls.Add(this.cboSourceSelector);
            this.grpSource.Controls.Add(this.lblText);
            this.grpSource.Controls.Add(this.txtText);
            this.grpSource.Location = new System.Drawing.Point(8, 13);
            this.grpSource.Name = "grpSource";
            this.grpSource.Size = new System.Drawing.Size(455, 170);
            this.grpSource.TabIndex = 0;
            this.grpSource.TabStop = false;
            this.grpSource.Text = "~Source";
            // 
            // cboToolResultConstant
            // 
            this.mElectricProvider.SetElectric(this.cboToolResultConstant, true);
            this.cboToolResultConstant.Enabled = false;
            this.cboToolResultConstant.FormattingEnabled = true;
            this.cboToolResultConstant.Location = new System.Drawing.Point(246, 125);
            this.cboToolResultConstant.Name = "cboToolResultConstant";
            this.mPropertyProvider.SetPath(this.cboToolResultConstant, "InputToolResultConstant");
            this.cboToolResultConstant.Size = new System.Drawing.Size(193, 21);
            this.cboToolResultConstant.TabIndex = 29;
            // 
            // lblToolResultConstant
            // 
            this.lblToolResultConstant.AutoSize = true;
            this.lblToolResultConstant.Location = new System.Drawing.Point(128, 129);
            this.lblToolResultConstant.Name = "lblToolResultConstant";
            this.lblToolResultConstant.Size = new System.Drawing.Size(110, 13);
            this.lblToolResultConstant.TabIndex = 28;
            this.lblToolResultConstant.Text = "~ToolResultConstant:";
            // 
            // lblBoolean
            // 
            this.lblBoolean.AutoSize = true;
            this.lblBoolean.Location = new System.Drawing.Point(21, 129);
            this.lblBoolean.Name = "lblBoolean";
            this.lblBoolean.Size = new System.Drawing.Size(56, 13);
            this.lblBoolean.TabIndex = 27;
            this.lblBoolean.Text = "~Boolean:";
            // 
            // chkBoolean
            // 
            this.chkBoolean.AutoSize = true;
            this.chkBoolean.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mElectricProvider.SetElectric(this.chkBoolean, true);
            this.chkBoolean.Enabled = false;
            this.chkBoolean.Location = new System.Drawing.Point(86, 128);
            this.mPropertyProvider.SetMask(this.chkBoolean, 1);
            this.chkBoolean.Name = "chkBoolean";
            this.mPropertyProvider.SetPath(this.chkBoolean, "InputBoolean");
            this.chkBoolean.Size = new System.Drawing.Size(15, 14);
            this.chkBoolean.TabIndex = 26;
            this.chkBoolean.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkBoolean.UseVisualStyleBackColor = true;
            // 
            // numDouble
            // 
            this.mElectricProvider.SetElectric(this.numDouble, true);
            this.numDouble.Enabled = false;
            this.numDouble.Increment = 0.1D;
            this.numDouble.Location = new System.Drawing.Point(319, 92);
            this.numDouble.Maximum = 1.7976931348623157E+308D;
            this.numDouble.Minimum = -1.7976931348623157E+308D;
            this.numDouble.Name = "numDouble";
            this.mPropertyProvider.SetPath(this.numDouble, "InputDouble");
            this.numDouble.Size = new System.Drawing.Size(120, 20);
            this.numDouble.TabIndex = 25;
            // 
            // lblDouble
            // 
            this.lblDouble.AutoSize = true;
            this.lblDouble.Location = new System.Drawing.Point(243, 96);
            this.lblDouble.Name = "lblDouble";
            this.lblDouble.Size = new System.Drawing.Size(51, 13);
            this.lblDouble.TabIndex = 24;
            this.lblDouble.Text = "~Double:";
            // 
            // numInteger
            // 
            this.mElectricProvider.SetElectric(this.numInteger, true);
            this.numInteger.Enabled = false;
            this.numInteger.IncrementModeStrict = true;
            this.numInteger.Location = new System.Drawing.Point(86, 92);
            this.numInteger.Maximum = 2147483647D;
            this.numInteger.Minimum = -2147483648D;
            this.numInteger.Name = "numInteger";
            this.mPropertyProvider.SetPath(this.numInteger, "InputInteger");
            this.numInteger.Size = new System.Drawing.Size(120, 20);
            this.numInteger.TabIndex = 23;
            // 
            // lblInteger
            // 
            this.lblInteger.AutoSize = true;
            this.lblInteger.Location = new System.Drawing.Point(21, 96);
            this.lblInteger.Name = "lblInteger";
            this.lblInteger.Size = new System.Drawing.Size(50, 13);
            this.lblInteger.TabIndex = 22;
            this.lblInteger.Text = "~Integer:";
            // 
            // lblSelector
            // 
            this.lblSelector.AutoSize = true;
            this.lblSelector.Location = new System.Drawing.Point(21, 23);
            this.lblSelector.Name = "lblSelector";
            this.lblSelector.Size = new System.Drawing.Size(56, 13);
            this.lblSelector.TabIndex = 21;
            this.lblSelector.Text = "~Selector:";
            // 
            // cboSourceSelector
            // 
            this.mElectricProvider.SetElectric(this.cboSourceSelector, true);
            this.cboSourceSelector.FormattingEnabled = true;
            this.cboSourceSelector.Location = new System.Drawing.Point(86, 19);
            this.cboSourceSelector.Name = "cboSourceSelector";
            this.mPropertyProvider.SetPath(this.cboSourceSelector, "SourceSelector");
            this.cboSourceSelector.Size = new System.Drawing.Size(220, 21);
            this.cboSourceSelector.TabIndex = 20;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new System.Drawing.Point(21, 60);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(38, 13);
            this.lblText.TabIndex = 8;
            this.lblText.Text = "~Text:";
            // 
            // txtText
            // 
            this.mElectricProvider.SetElectric(this.txtText, true);
            this.txtText.Location = new System.Drawing.Point(86, 56);
            this.txtText.Name = "txtText";
            this.mPropertyProvider.SetPath(this.txtText, "InputGraphicLabel.Text");
            this.txtText.Size = new System.Drawing.Size(353, 20);
            this.txtText.TabIndex = 7;
            // 
            // btnFontPick
            // 
            this.btnFontPick.Location = new System.Drawing.Point(319, 29);
            this.btnFontPick.Name = "btnFontPick";
            this.btnFontPick.Size = new System.Drawing.Size(75, 23);
            this.btnFontPick.TabIndex = 10;
            this.btnFontPick.Text = "~Select";
            this.btnFontPick.UseVisualStyleBackColor = true;
            this.btnFontPick.Click += new System.EventHandler(this.btnFontPick_Click);
            // 
            // txtFontName
            // 
            this.txtFontName.Location = new System.Drawing.Point(74, 30);
            this.txtFontName.Name = "txtFontName";
            this.txtFontName.ReadOnly = true;
            this.txtFontName.Size = new System.Drawing.Size(220, 20);
            this.txtFontName.TabIndex = 9;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(21, 69);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(41, 13);
            this.lblColor.TabIndex = 7;
            this.lblColor.Text = "~Color:";
            // 
            // ctrColorPicker
            // 
            this.mElectricProvider.SetElectric(this.ctrColorPicker, true);
            this.ctrColorPicker.Location = new System.Drawing.Point(74, 65);
            this.ctrColorPicker.Name = "ctrColorPicker";
            this.mPropertyProvider.SetPath(this.ctrColorPicker, "OutputColor");
            this.ctrColorPicker.Size = new System.Drawing.Size(130, 21);
            this.ctrColorPicker.TabIndex = 0;
            this.ctrColorPicker.Value = Cognex.VisionPro.CogColorConstants.Black;
            // 
            // lblFont
            // 
            this.lblFont.AutoSize = true;
            this.lblFont.Location = new System.Drawing.Point(21, 34);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(38, 13);
            this.lblFont.TabIndex = 4;
            this.lblFont.Text = "~Font:";
            // 
            // grpAppearance
            // 
            this.grpAppearance.Controls.Add(this.btnFontPick);
            this.grpAppearance.Controls.Add(this.ctrColorPicker);
            this.grpAppearance.Controls.Add(this.txtFontName);
            this.grpAppearance.Controls.Add(this.lblColor);
            this.grpAppearance.Controls.Add(this.lblFont);
            this.grpAppearance.Location = new System.Drawing.Point(8, 190);
            this.grpAppearance.Name = "grpAppearance";
            this.grpAppearance.Size = new System.Drawing.Size(455, 100);
            this.grpAppearance.TabIndex = 1;
            this.grpAppearance.TabStop = false;
            this.grpAppearance.Text = "~Appearance";
            // 
            // tpgPlacement
            // 
            this.tpgPlacement.Controls.Add(this.ctrSelectedSpaceName);
            this.tpgPlacement.Controls.Add(this.cboAlignment);
            this.tpgPlacement.Controls.Add(this.lblAlignment);
            this.tpgPlacement.Controls.Add(this.numY);
            this.tpgPlacement.Controls.Add(this.lblY);
            this.tpgPlacement.Controls.Add(this.btnDegRad);
            this.tpgPlacement.Controls.Add(this.numRotation);
            this.tpgPlacement.Controls.Add(this.lblRotation);
            this.tpgPlacement.Controls.Add(this.numX);
            this.tpgPlacement.Controls.Add(this.lblX);
            this.tpgPlacement.Location = new System.Drawing.Point(4, 22);
            this.tpgPlacement.Name = "tpgPlacement";
            this.tpgPlacement.Size = new System.Drawing.Size(481, 325);
            this.tpgPlacement.TabIndex = 3;
            this.tpgPlacement.Text = "~Placement";
            this.tpgPlacement.UseVisualStyleBackColor = true;
            // 
            // ctrSelectedSpaceName
            // 
            this.ctrSelectedSpaceName.Location = new System.Drawing.Point(41, 139);
            this.ctrSelectedSpaceName.Name = "ctrSelectedSpaceName";
            this.ctrSelectedSpaceName.ReadOnly = false;
            this.ctrSelectedSpaceName.Size = new System.Drawing.Size(270, 34);
            this.ctrSelectedSpaceName.TabIndex = 20;
            // 
            // cboAlignment
            // 
            this.mElectricProvider.SetElectric(this.cboAlignment, true);
            this.cboAlignment.FormattingEnabled = true;
            this.cboAlignment.Location = new System.Drawing.Point(275, 84);
            this.cboAlignment.Name = "cboAlignment";
            this.mPropertyProvider.SetPath(this.cboAlignment, "InputGraphicLabel.Alignment");
            this.cboAlignment.Size = new System.Drawing.Size(150, 21);
            this.cboAlignment.TabIndex = 19;
            // 
            // lblAlignment
            // 
            this.lblAlignment.AutoSize = true;
            this.lblAlignment.Location = new System.Drawing.Point(206, 88);
            this.lblAlignment.Name = "lblAlignment";
            this.lblAlignment.Size = new System.Drawing.Size(63, 13);
            this.lblAlignment.TabIndex = 18;
            this.lblAlignment.Text = "~Alignment:";
            // 
            // numY
            // 
            this.numY.DecimalPlaces = 3;
            this.mElectricProvider.SetElectric(this.numY, true);
            this.numY.Location = new System.Drawing.Point(71, 84);
            this.numY.Name = "numY";
            this.mPropertyProvider.SetPath(this.numY, "InputGraphicLabel.Y");
            this.numY.Size = new System.Drawing.Size(100, 20);
            this.numY.TabIndex = 17;
            this.numY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblY
            // 
            this.lblY.AutoSize = true;
            this.lblY.Location = new System.Drawing.Point(41, 87);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(24, 13);
            this.lblY.TabIndex = 16;
            this.lblY.Text = "~Y:";
            // 
            // btnDegRad
            // 
            this.btnDegRad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDegRad.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDegRad.Location = new System.Drawing.Point(392, 29);
            this.btnDegRad.Margin = new System.Windows.Forms.Padding(0);
            this.btnDegRad.Name = "btnDegRad";
            this.btnDegRad.Size = new System.Drawing.Size(33, 20);
            this.btnDegRad.TabIndex = 15;
            this.btnDegRad.UseVisualStyleBackColor = true;
            // 
            // numRotation
            // 
            this.mElectricProvider.SetElectric(this.numRotation, true);
            this.numRotation.HideSpinnersWhenReadOnly = true;
            this.numRotation.Location = new System.Drawing.Point(275, 29);
            this.numRotation.Margin = new System.Windows.Forms.Padding(0);
            this.numRotation.Name = "numRotation";
            this.mPropertyProvider.SetPath(this.numRotation, "InputGraphicLabel.Rotation");
            this.numRotation.Size = new System.Drawing.Size(100, 20);
            this.numRotation.TabIndex = 14;
            // 
            // lblRotation
            // 
            this.lblRotation.AutoSize = true;
            this.lblRotation.Location = new System.Drawing.Point(206, 33);
            this.lblRotation.Name = "lblRotation";
            this.lblRotation.Size = new System.Drawing.Size(57, 13);
            this.lblRotation.TabIndex = 9;
            this.lblRotation.Text = "~Rotation:";
            // 
            // numX
            // 
            this.numX.DecimalPlaces = 3;
            this.mElectricProvider.SetElectric(this.numX, true);
            this.numX.Location = new System.Drawing.Point(71, 29);
            this.numX.Name = "numX";
            this.mPropertyProvider.SetPath(this.numX, "InputGraphicLabel.X");
            this.numX.Size = new System.Drawing.Size(100, 20);
            this.numX.TabIndex = 7;
            this.numX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblX
            // 
            this.lblX.AutoSize = true;
            this.lblX.Location = new System.Drawing.Point(41, 33);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(24, 13);
            this.lblX.TabIndex = 6;
            this.lblX.Text = "~X:";
            // 
            // CogCreateGraphicLabelEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogCreateGraphicLabelEditV2";
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.tpgGraphics.ResumeLayout(false);
            this.grpGraphicsDiag.ResumeLayout(false);
            this.grpGraphicsDiag.PerformLayout();
            this.tpgResults.ResumeLayout(false);
            this.tpgResults.PerformLayout();
            this.grpSource.ResumeLayout(false);
            this.grpSource.PerformLayout();
            this.grpAppearance.ResumeLayout(false);
            this.grpAppearance.PerformLayout();
            this.tpgPlacement.ResumeLayout(false);
            this.tpgPlacement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The designer adds this tab and the results and placement tabs to the base tab control,
        /// then moves the settings tab to the front.
        /// </summary>
        private TabPage tpgGraphics;
        private TabPage tpgResults;
        private GroupBox grpAppearance;
        private GroupBox grpSource;
        private Label lblText;
        private TextBox txtText;
        private Label lblFont;
        private GroupBox grpGraphicsDiag;
        private CheckBox chkShowOutputGraphicLabel;
        private Label lblShowInputImage;
        private RadioButton radNone;
        private RadioButton radWithCopy;
        private RadioButton radWithoutCopy;
        /// <summary>
        /// The results value labels are filled only by SetupResultsTab; the designer text in them
        /// is sample content that is replaced the first time the tab is set up.
        /// </summary>
        private Label lblResultsYValue;
        private Label lblResultsY;
        private Label lblResultsXValue;
        private Label lblResultsX;
        private Label lblResultsSelectedSpaceNameValue;
        private Label lblResultsSelectedSpaceName;
        private Label lblResultsFontValue;
        private Label lblResultsFont;
        private Label lblResultsTextValue;
        private Label lblResultsText;
        private Label lblColor;
        /// <summary>
        /// Bound through the designer path OutputColor, so no code here reads or writes the colour.
        /// </summary>
        private CogColorPicker ctrColorPicker;
        private Button btnFontPick;
        /// <summary>
        /// Read-only and filled only by OnFontChanged and SetupContentTab, so the font can be
        /// changed only through the Select button.
        /// </summary>
        private TextBox txtFontName;
        private Label lblResultsAlignmentValue;
        private Label lblResultsAlignment;
        private Label lblResultsRotationValue;
        private Label lblResultsRotation;
        private Label lblResultsColorValue;
        private Label lblResultsColor;
        private TabPage tpgPlacement;
        /// <summary>
        /// Registered with the base in the constructor, and fed the input image and a scratch
        /// circle by the handlers above.
        /// </summary>
        private CogSelectedSpaceNameEditV2 ctrSelectedSpaceName;
        private ComboBox cboAlignment;
        private Label lblAlignment;
        /// <summary>
        /// The range for this spinner is widened in the constructor, not in the designer.
        /// </summary>
        private NumericUpDown numY;
        private Label lblY;
        /// <summary>
        /// Linked to numRotation in the constructor, and enabled only while the subject is not in
        /// use.
        /// </summary>
        private CogDegRadButton btnDegRad;
        private CogNumericUpDown numRotation;
        private Label lblRotation;
        private NumericUpDown numX;
        private Label lblX;
        /// <summary>
        /// Filled only by CreateGate during construction, and read by InitializeFromSubject and
        /// Dispose.
        /// </summary>
        private readonly List<ICogGate> mGates = new List<ICogGate>();
        private Label lblInteger;
        private Label lblSelector;
        /// <summary>
        /// Bound to SourceSelector; its value decides which source inputs SetupContentTab enables.
        /// </summary>
        private ComboBox cboSourceSelector;
        private CogNumericUpDown numDouble;
        private Label lblDouble;
        private CogNumericUpDown numInteger;
        private ComboBox cboToolResultConstant;
        private Label lblToolResultConstant;
        private Label lblBoolean;
        /// <summary>
        /// Bound to InputBoolean with mask 1, and starts disabled until the selector is Boolean or
        /// Formatted.
        /// </summary>
        private CheckBox chkBoolean;
    }
}
