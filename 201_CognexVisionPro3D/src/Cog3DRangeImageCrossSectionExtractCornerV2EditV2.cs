/*
 * A WinForms editor for a Cog3DRangeImageCrossSectionExtractCornerV2 subject, with tabs for corner
 * parameters, X/Y tolerances, search regions and result graphics. Most inputs are bound to subject
 * properties by path through the property and electric providers. The region list, the region
 * editor and the corner index list are kept in step by hand. InitializeFromSubject fills them when
 * a subject is attached, and SubjectValuesChanged refreshes them after each change. Each refresh
 * ends in UpdateEnablement, so the sort angle input follows the current SortType.
 */
#pragma warning disable 1591

namespace Cognex.VisionPro3D
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Collections.Generic;

    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;

    /// <summary>
    /// Keeps the control out of the designer toolbox. Code creates it and attaches a subject
    /// through the Subject property.
    /// </summary>
    [ToolboxItem(false)]
    public class Cog3DRangeImageCrossSectionExtractCornerV2EditV2 : CogEditControlBaseV2
    {
        /// <summary>
        /// Component container. Dispose releases it, and only when it exists does Dispose also
        /// clear the region editor's image.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnAddRegion;
        private System.Windows.Forms.Label lblRegionIndex;
        private System.Windows.Forms.Button btnDeleteRegion;
        /// <summary>
        /// Edits whichever region the subject's SelectedRegionIndex points at, and is rebound each
        /// time that index changes.
        /// </summary>
        private Cognex.VisionPro.CogRegionEditV2 cogRegionCtrl;
        private System.Windows.Forms.Label lblCornerIndex;
        private System.Windows.Forms.Label lblLineFitLength;
        private System.Windows.Forms.Label lblLineFitSpacing;
        private CogNumericUpDown numLineFitLength;
        private CogNumericUpDown numLineFitSpacing;
        private System.Windows.Forms.Label lblMinCornerAngle;
        private CogNumericUpDown numMinCornerAngle;
        private System.Windows.Forms.Label lblSortType;
        private System.Windows.Forms.ComboBox cboSortType;
        private System.Windows.Forms.Label lblNumCorners;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageRegions;
        private System.Windows.Forms.TabPage tabPageParams;
        private CogDegRadButton btnDegRadMinAngle;
        private TabPage tabPageGraphics;
        private CheckBox chkResultLineFitLines;
        private CheckBox chkResultRegions;
        private CheckBox chkShowSharpnessGraph;
        private CogNumericUpDown numMaxCornerAngle;
        private Label lblMaxCornerAngle;
        private GroupBox grpCornerSharpnessAngleRange;
        private GroupBox grpCornerFinderLines;
        private ComboBox cboCornerSelection;
        private Label lblCornerSelection;
        private GroupBox grpCornerType;
        private CheckBox chkRight;
        private CheckBox chkLeft;
        private CheckBox chkUpper;
        private CheckBox chkValley;
        private CheckBox chkPeak;
        private TabPage tabPageTolerances;
        private GroupBox grpTolerances;
        private Label lblMin;

        private CogNumericUpDown numEndYMax;
        private Label lblMax;

        private CogNumericUpDown numEndYMin;
        private CheckBox chkYEnable;

        private CogNumericUpDown numEndXMax;

        private CogNumericUpDown numEndXMin;
        private CheckBox chkXEnable;
        /// <summary>
        /// Editable corner index list with no property path. The three cboCornerIndex handlers copy
        /// its text into Subject.CornerIndex by hand.
        /// </summary>
        private ComboBox cboCornerIndex;
        private CogDegRadButton btnDegRadMaxAngle;
        private CheckBox chkMaxCornerAngleLine;
        private GroupBox grpPeakValleyParams;
        private Label label1;
        private CogDegRadButton cogDegRadSortDirectionAngle;
        private CogNumericUpDown numSortDirectionAngle;
        private Label lblSortDirectionAngle;
        /// <summary>
        /// Holds the region indices as strings "0" to "Count-1", so an item's position equals its
        /// region index.
        /// </summary>
        private ComboBox cboRegion;
        private CogNumericUpDown numMaxGapToFill;
        private Label lblMaxGapToFill;

        // Required public parameterless initializer for design surface support in derived classes
        public Cog3DRangeImageCrossSectionExtractCornerV2EditV2() : this(false, false) { }

        // Gate support
        private readonly List<ICogGate> mGates = new List<ICogGate>();
        /// <summary>
        /// Passes false as the in-use flag to the base and applies subjectInUse only at the end. By
        /// then InitializeComponent has created the controls that LocalizeStrings writes to, so
        /// that call must stay after it.
        /// </summary>
        public Cog3DRangeImageCrossSectionExtractCornerV2EditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            InitializeComponent();

            LocalizeStrings();

            SubjectInUse = subjectInUse;
        }
        private void LocalizeStrings()
        {
            // Replaces the "~" placeholder texts set in InitializeComponent with localized strings
            // looked up by resource key.
            this.tabPageRegions.Text = LocalizeString("RkRegions");
            this.tabPageParams.Text = LocalizeString("RkProperties");
            this.tabPageGraphics.Text = LocalizeString("RkGraphics");
            this.tabPageTolerances.Text = LocalizeString("RkTolerances");
            this.lblRegionIndex.Text = LocalizeString("RkRegionsIndex");
            this.btnAddRegion.Text = LocalizeString("RkRegionsAdd");
            this.btnDeleteRegion.Text = LocalizeString("RkRegionsDelete");

            SetToolTip(this.tabPageRegions, "RkRegionsTT");
            SetToolTip(this.lblRegionIndex, "RkRegionsIndexTT");
            SetToolTip(this.cboRegion, "RkRegionsIndexTT");
            SetToolTip(this.btnAddRegion, "RkRegionsAddTT");
            SetToolTip(this.btnDeleteRegion, "RkRegionsDeleteTT");
            this.tabPageParams.Text = LocalizeString("RkProperties");
            this.lblLineFitLength.Text = LocalizeString("RkLineFitLength");
            this.lblLineFitSpacing.Text = LocalizeString("RkLineFitSpacing");
            this.lblMinCornerAngle.Text = LocalizeString("RkMinCornerAngle");
            this.lblMaxCornerAngle.Text = LocalizeString("RkMaxCornerAngle");
            this.lblCornerIndex.Text = LocalizeString("RkPropIndex");
            this.lblSortType.Text = LocalizeString("RkSortType");
            this.grpCornerType.Text = LocalizeString("RkCornerType");
            this.grpCornerFinderLines.Text = LocalizeString("RkCornerFinderLines");
            this.grpCornerSharpnessAngleRange.Text = LocalizeString("RkCornerSHarpnessAngleRangle");
            this.lblCornerSelection.Text = LocalizeString("RkCornerSelection");
            this.chkPeak.Text = LocalizeString("RkPeak");
            this.chkValley.Text = LocalizeString("RkValley");
            this.chkUpper.Text = LocalizeString("RkUpper");
            this.chkLeft.Text = LocalizeString("RkLeft");
            this.chkRight.Text = LocalizeString("RkRight");
            this.lblSortDirectionAngle.Text = LocalizeString("RkSortDirectionAngle");
            this.chkShowSharpnessGraph.Text = LocalizeString("RkShowSharpnessGraph");
            this.chkMaxCornerAngleLine.Text = LocalizeString("RkShowMaxCornerAngleLine");
            this.chkResultLineFitLines.Text = LocalizeString("RkShowCornerLineFitLines");
            this.chkResultRegions.Text = LocalizeString("RkShowCornerLineFitRegions");
            this.grpPeakValleyParams.Text = LocalizeString("RkPeakValleyParams");
            this.lblMaxGapToFill.Text = LocalizeString("RkMaxGapToFill");




            // A label and its input share one tooltip key, so hovering either shows the same
            // wrapped text.
            SetToolTip(this.lblLineFitLength, "RkLineFitLengthTT");
            SetToolTip(this.numLineFitLength, "RkLineFitLengthTT");
            SetToolTip(this.lblLineFitSpacing, "RkLineFitSpacingTT");
            SetToolTip(this.numLineFitSpacing, "RkLineFitSpacingTT");
            SetToolTip(this.lblMinCornerAngle, "RkMinCornerAngleTT");
            SetToolTip(this.numMinCornerAngle, "RkMinCornerAngleTT");
            SetToolTip(this.lblMaxCornerAngle, "RkMaxCornerAngleTT");
            SetToolTip(this.numMaxCornerAngle, "RkMaxCornerAngleTT");
            SetToolTip(this.lblCornerSelection, "RkCornerSelectionTT");
            SetToolTip(this.cboCornerSelection, "RkCornerSelectionTT");
            SetToolTip(this.lblCornerIndex, "RkPropIndexTT");
            SetToolTip(this.cboCornerIndex, "RkPropIndexTT");
            SetToolTip(this.lblSortType, "RkSortTypeTT");
            SetToolTip(this.cboSortType, "RkSortTypeTT");
            SetToolTip(this.grpCornerType, "RkCornerTypeTT");
            SetToolTip(this.chkPeak, "RkPeakTT");
            SetToolTip(this.chkValley, "RkValleyTT");
            SetToolTip(this.chkUpper, "RkUpperTT");
            SetToolTip(this.chkLeft, "RkLeftTT");
            SetToolTip(this.chkRight, "RkRightTT");
            SetToolTip(this.lblNumCorners, "RkNumCornersTT");
            SetToolTip(this.lblSortDirectionAngle, "RkSortDirectionAngleTT");
            SetToolTip(this.numSortDirectionAngle, "RkSortDirectionAngleTT");
            SetToolTip(this.chkMaxCornerAngleLine, "RkShowMaxCornerAngleLineTT");
            SetToolTip(this.chkResultLineFitLines, "RkShowCornerLineFitLinesTT");
            SetToolTip(this.chkResultRegions, "RkShowCornerLineFitRegionsTT");
            SetToolTip(this.chkShowSharpnessGraph, "RkShowSharpnessGraphTT");
            SetToolTip(this.lblMaxGapToFill, "RkMaxGapToFillTT");
            SetToolTip(this.numMaxGapToFill, "RkMaxGapToFillTT");

            this.lblMin.Text = LocalizeString("RkTolMin");
            this.lblMax.Text = LocalizeString("RkTolMax");
            this.chkXEnable.Text = LocalizeString("RkTolX");
            this.chkYEnable.Text = LocalizeString("RkTolY");
            this.grpTolerances.Text = LocalizeString("RkTolerances");
            SetToolTip(this.lblMin, "RkTolMinTT");
            SetToolTip(this.numEndXMin, "RkTolMinTT");
            SetToolTip(this.numEndYMin, "RkTolMinTT");
            SetToolTip(this.lblMax, "RkTolMaxTT");
            SetToolTip(this.numEndXMax, "RkTolMaxTT");
            SetToolTip(this.numEndYMax, "RkTolMaxTT");
            SetToolTip(this.chkXEnable, "RkTolXTT");
            SetToolTip(this.chkYEnable, "RkTolYTT");
            SetToolTip(this.grpTolerances, "RkTolerancesTT");
        }

        private static string LocalizeString(string key)
        {
            // Every text and tooltip in this control is looked up through the single
            // Cog3DResourceKeys resource type.
            return CogLocalizer.GetString(typeof(global::Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key);
        }

        private void SelectedRegionIndex_Changed()
        {
            // Rebinds the region editor to the newly selected region, reloads its image and syncs
            // the combo. It then marks that region's graphic as selected. The index is used as it
            // stands, so it must lie inside Regions.
            if (this.Subject != null && this.Subject.Regions != null)
            {
                this.cogRegionCtrl.SetSubjectAndInitialize(this.Subject.Regions[this.Subject.SelectedRegionIndex]);
                this.SetImageUsedForProfileDisplay();
                this.cboRegion.SelectedIndex = this.Subject.SelectedRegionIndex;
                ((ICogGraphicInteractive)(this.Subject.Regions[this.Subject.SelectedRegionIndex])).Selected = true;
            }
        }

        /// <summary>
        /// Builds a gate tied to this control, the current subject and the given property path, and
        /// keeps it in mGates. AssertSafe runs first, before anything is created.
        /// </summary>
        private ICogGate CreateGate(params string[] path)
        {
            this.AssertSafe();
            ICogGate gate = new CogGate(this, Subject, path);
            this.mGates.Add(gate);
            return gate;
        }

        public Cog3DRangeImageCrossSectionExtractCornerV2 Subject
        {
            // An explicit cast, so a subject of another type throws InvalidCastException here,
            // while null passes through.
            get { return (Cog3DRangeImageCrossSectionExtractCornerV2)GetSubject(); }
            set { SetSubject(value); }
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            // The combo is rebuilt before its SelectedIndex is set, so the index points at an
            // existing item. The region editor is then bound, its image loaded and the corner list
            // filled.
            if (this.Subject != null)
            {
                this.UpdateRegionComboBox();
                // This assumes the subject always holds at least one region, because the selected
                // index is read with no count check. The delete handler keeps that rule.
                this.cboRegion.SelectedIndex = this.Subject.SelectedRegionIndex;
                this.cogRegionCtrl.SetSubjectAndInitialize(this.Subject.Regions[this.Subject.SelectedRegionIndex]);
                this.SetImageUsedForProfileDisplay();
                InitializeCornerIndices();
                
            }
            // Runs even without a subject, which leaves the sort angle input disabled.
            UpdateEnablement();
        }


        private void InitializeCornerIndices()
        {
            if (this.Subject != null)
            {
                // Rebuilds the list from NumCorners. For example, 3 corners give items 0, 1 and 2
                // with the label "of 3". With 0 corners a single 0 item is added so the list is
                // never empty, and the label reads "of 0".
                cboCornerIndex.Items.Clear();
                int NumCorners = this.Subject.NumCorners;
                lblNumCorners.Text = "of " + NumCorners.ToString();
                for (int i = 0; i < NumCorners; i++)
                {
                    cboCornerIndex.Items.Add(i);
                }
                if (NumCorners == 0)
                {
                    cboCornerIndex.Items.Add(0);
                }
                // Setting Text raises TextChanged, but that handler writes only when the parsed
                // value differs from CornerIndex, so this sync does not write back.
                this.cboCornerIndex.Text = this.Subject.CornerIndex.ToString();
            }
        }


        // update
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            if (this.Subject != null)
            {
                // The region list is rebuilt on every change, so regions added or removed outside
                // this control show up in it.
                this.UpdateRegionComboBox();
                // Only when bit 128 of the state flags is set is the region editor rebound. Other
                // changes just refresh the lists.
                if ((e.StateFlags & 128L) != 0)
                {
                    this.SelectedRegionIndex_Changed();
                }
                InitializeCornerIndices();
            }
            UpdateEnablement();
        }

        private void btnAddRegion_Click(object sender, System.EventArgs e)
        {
            // Selects the new region, which is the last one. For example, with 2 regions the add
            // gives Count 3 and index 2.
            this.Subject.AddDefaultRegion();
            this.Subject.SelectedRegionIndex = this.Subject.Regions.Count - 1;
            this.cboRegion.SelectedIndex = this.Subject.SelectedRegionIndex;
        }

        private void UpdateRegionComboBox()
        {
            // Rebuilt from scratch. The Contains test runs after Clear, on strings "0", "1" and so
            // on.
            cboRegion.Items.Clear();
           
            for (int i = 0; i < this.Subject.Regions.Count; i++)
            {
                if (!cboRegion.Items.Contains(i.ToString()))
                {
                    cboRegion.Items.Add(i.ToString());
                }
            }
            
            // Setting SelectedIndex raises cboRegion_SelectedIndexChanged. That handler writes
            // only when the values differ, so this does not loop.
            this.cboRegion.SelectedIndex = this.Subject.SelectedRegionIndex;
        }

        private void btnDeleteRegion_Click(object sender, System.EventArgs e)
        {
            // The delete needs more than one region and a combo selection inside the list.
            // Otherwise the else branch shows the message, also when the selection alone is out of
            // range.
            if (this.Subject.Regions.Count > 1 && cboRegion.SelectedIndex > -1 && cboRegion.SelectedIndex < this.Subject.Regions.Count)
            {

                int index = Convert.ToInt32(cboRegion.SelectedIndex);
                this.Subject.Regions.RemoveAt(index);
                // The selection always falls back to region 0 after a delete. For example,
                // deleting index 1 of 3 leaves 2 regions with region 0 selected.
                this.Subject.SelectedRegionIndex = 0;
                
                UpdateRegionComboBox();
            }
            else
            { 
                MessageBox.Show("Cannot delete the last region");
            }
        }

        private void cboRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The comparison lets UpdateRegionComboBox set the combo without writing the same
            // index back to the subject.
            if (this.Subject.SelectedRegionIndex != this.cboRegion.SelectedIndex)
            {
                this.Subject.SelectedRegionIndex = this.cboRegion.SelectedIndex;
            }
        }

        /// <summary>
        /// Finds the region by == comparison with each entry. The loop does not stop at a match, so
        /// the last matching index wins. With no match, the selection stays as it was.
        /// </summary>
        public void SetRegion(CogRectangleAffine rec)
        {
            for (int i = 0; i < this.Subject.Regions.Count; i++)
            {
                if (rec == this.Subject.Regions[i])
                {
                    this.Subject.SelectedRegionIndex = i;
                }
            }
        }

        /// <summary>
        /// Image used for for Profile display
        /// </summary>
        public void SetImageUsedForProfileDisplay()
        {
            // The image is set to null first and then to the subject's ImageUsedForProfileDisplay.
            this.cogRegionCtrl.Image = null;

            this.cogRegionCtrl.Image = this.Subject.ImageUsedForProfileDisplay;
        }

        private void cboCornerIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            int cornerIndex;
            // TryParse skips empty or partial text, such as when the user erases every digit. The
            // CornerIndex check keeps a repeat of the same value from writing and invoking again.
            if (this.Subject != null && int.TryParse(this.cboCornerIndex.Text, out cornerIndex) && this.Subject.CornerIndex != cornerIndex)
            {
                this.Subject.CornerIndex = cornerIndex;
                HandleElectricity();
            }
        }

        private void cboCornerIndex_TextChanged(object sender, EventArgs e)
        {
            int cornerIndex;
            // Same logic as the selection handler. This one catches typed text, while the other
            // catches picks from the list.
            if (this.Subject != null && int.TryParse(this.cboCornerIndex.Text, out cornerIndex) && this.Subject.CornerIndex != cornerIndex)
            {
                this.Subject.CornerIndex = cornerIndex;
                HandleElectricity();
            }
        }

        private void cboCornerIndex_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits get through, so the text can never hold a minus sign. Backspace is
            // let through as well, so typed digits can be erased.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        private void HandleElectricity()
        {
            // Runs the property provider's electric delegate only while the electric provider is
            // active and the delegate is not null.
            if (this.mElectricProvider.Active)
            {
                this.AssertSafe();
                MethodInvoker electricDelegate = this.mPropertyProvider.ExecuteElectricDelegate;
                if (electricDelegate != null)
                {
                    electricDelegate.Invoke();
                }
            }
        }

        private void SetToolTip(Control ctl, string rkey)
        {
            // Wraps the localized text at 100 characters before it becomes the tooltip.
            this.mToolTips.SetToolTip(ctl, CogHandy.WrapText(LocalizeString(rkey), 100));
        }

        private void cboSortType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-evaluates which inputs are enabled when the sort type choice changes.
            UpdateEnablement();

        }
        // Whether to enable controls
        private void UpdateEnablement()
        {
            // set enablement
            if (this.Subject != null && this.Subject.SortType == Cog3DRangeImageCrossSectionCornerSortTypeConstants.DirectionAngle)
            {
                // The sort direction angle can be edited only under the DirectionAngle sort type.
                // With any other type, or no subject, it is disabled.
                this.numSortDirectionAngle.Enabled = true;
            }
            else
            {
                this.numSortDirectionAngle.Enabled = false;
            }

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose of the managed objects.
                if (this.components != null)
                {
                    // The region editor's image is cleared before the container is disposed.
                    this.cogRegionCtrl.Image = null;
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four tabs and their controls. SetPath binds each bound control to a subject
        /// property, such as "LineFitLength" or "XTolerance.Max". The five corner type check boxes
        /// share the "CornerType" path and each carries its own mask: Peak 1, Valley 2, Upper 4,
        /// Left 8 and Right 16. So checking Peak and Left, for example, covers bits 1 and 8. The
        /// region editor accepts affine and perimeter rectangles, and each DegRad button is
        /// attached to one angle input.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAddRegion = new System.Windows.Forms.Button();
            this.lblRegionIndex = new System.Windows.Forms.Label();
            this.btnDeleteRegion = new System.Windows.Forms.Button();
            this.cogRegionCtrl = new Cognex.VisionPro.CogRegionEditV2();
            this.lblCornerIndex = new System.Windows.Forms.Label();
            this.lblLineFitLength = new System.Windows.Forms.Label();
            this.lblLineFitSpacing = new System.Windows.Forms.Label();
            this.numLineFitLength = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numLineFitSpacing = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblMinCornerAngle = new System.Windows.Forms.Label();
            this.numMinCornerAngle = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblNumCorners = new System.Windows.Forms.Label();
            this.lblSortType = new System.Windows.Forms.Label();
            this.cboSortType = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageParams = new System.Windows.Forms.TabPage();
            this.cogDegRadSortDirectionAngle = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numSortDirectionAngle = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblSortDirectionAngle = new System.Windows.Forms.Label();
            this.cboCornerIndex = new System.Windows.Forms.ComboBox();
            this.grpCornerType = new System.Windows.Forms.GroupBox();
            this.grpPeakValleyParams = new System.Windows.Forms.GroupBox();
            this.grpCornerSharpnessAngleRange = new System.Windows.Forms.GroupBox();
            this.btnDegRadMaxAngle = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.numMaxCornerAngle = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblMaxCornerAngle = new System.Windows.Forms.Label();
            this.btnDegRadMinAngle = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.grpCornerFinderLines = new System.Windows.Forms.GroupBox();
            this.lblMaxGapToFill = new System.Windows.Forms.Label();
            this.numMaxGapToFill = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cboCornerSelection = new System.Windows.Forms.ComboBox();
            this.lblCornerSelection = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkRight = new System.Windows.Forms.CheckBox();
            this.chkLeft = new System.Windows.Forms.CheckBox();
            this.chkUpper = new System.Windows.Forms.CheckBox();
            this.chkValley = new System.Windows.Forms.CheckBox();
            this.chkPeak = new System.Windows.Forms.CheckBox();
            this.tabPageTolerances = new System.Windows.Forms.TabPage();
            this.grpTolerances = new System.Windows.Forms.GroupBox();
            this.lblMin = new System.Windows.Forms.Label();
            this.numEndYMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblMax = new System.Windows.Forms.Label();
            this.numEndYMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkYEnable = new System.Windows.Forms.CheckBox();
            this.numEndXMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numEndXMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkXEnable = new System.Windows.Forms.CheckBox();
            this.tabPageRegions = new System.Windows.Forms.TabPage();
            this.cboRegion = new System.Windows.Forms.ComboBox();
            this.tabPageGraphics = new System.Windows.Forms.TabPage();
            this.chkMaxCornerAngleLine = new System.Windows.Forms.CheckBox();
            this.chkResultLineFitLines = new System.Windows.Forms.CheckBox();
            this.chkResultRegions = new System.Windows.Forms.CheckBox();
            this.chkShowSharpnessGraph = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPageParams.SuspendLayout();
            this.grpCornerType.SuspendLayout();
            this.grpPeakValleyParams.SuspendLayout();
            this.grpCornerSharpnessAngleRange.SuspendLayout();
            this.grpCornerFinderLines.SuspendLayout();
            this.tabPageTolerances.SuspendLayout();
            this.grpTolerances.SuspendLayout();
            this.tabPageRegions.SuspendLayout();
            this.tabPageGraphics.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddRegion
            // 
            this.btnAddRegion.Location = new System.Drawing.Point(153, 13);
            this.btnAddRegion.Name = "btnAddRegion";
            this.btnAddRegion.Size = new System.Drawing.Size(60, 23);
            this.btnAddRegion.TabIndex = 10;
            this.btnAddRegion.Text = "~Add";
            this.btnAddRegion.UseVisualStyleBackColor = true;
            this.btnAddRegion.Click += new System.EventHandler(this.btnAddRegion_Click);
            // 
            // lblRegionIndex
            // 
            this.lblRegionIndex.AutoSize = true;
            this.lblRegionIndex.Location = new System.Drawing.Point(6, 42);
            this.lblRegionIndex.Name = "lblRegionIndex";
            this.lblRegionIndex.Size = new System.Drawing.Size(43, 13);
            this.lblRegionIndex.TabIndex = 12;
            this.lblRegionIndex.Text = "~Index:";
            // 
            // btnDeleteRegion
            // 
            this.btnDeleteRegion.Location = new System.Drawing.Point(153, 37);
            this.btnDeleteRegion.Name = "btnDeleteRegion";
            this.btnDeleteRegion.Size = new System.Drawing.Size(60, 23);
            this.btnDeleteRegion.TabIndex = 13;
            this.btnDeleteRegion.Text = "~Delete";
            this.btnDeleteRegion.UseVisualStyleBackColor = true;
            this.btnDeleteRegion.Click += new System.EventHandler(this.btnDeleteRegion_Click);
            // 
            // cogRegionCtrl
            // 
            this.cogRegionCtrl.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)((Cognex.VisionPro.CogRegionEditAllowedShapeConstants.AffineRectangle | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.PerimeterRectangle)));
            this.cogRegionCtrl.EnableDelegateQueuing = true;
            this.cogRegionCtrl.Location = new System.Drawing.Point(235, 0);
            this.cogRegionCtrl.MaximumSize = new System.Drawing.Size(224, 268);
            this.cogRegionCtrl.MinimumSize = new System.Drawing.Size(224, 268);
            this.cogRegionCtrl.Name = "cogRegionCtrl";
            this.cogRegionCtrl.Size = new System.Drawing.Size(224, 268);
            this.cogRegionCtrl.TabIndex = 14;
            // 
            // lblCornerIndex
            // 
            this.lblCornerIndex.AutoSize = true;
            this.lblCornerIndex.Location = new System.Drawing.Point(291, 200);
            this.lblCornerIndex.Name = "lblCornerIndex";
            this.lblCornerIndex.Size = new System.Drawing.Size(43, 13);
            this.lblCornerIndex.TabIndex = 44;
            this.lblCornerIndex.Text = "~Index:";
            // 
            // lblLineFitLength
            // 
            this.lblLineFitLength.AutoSize = true;
            this.lblLineFitLength.Location = new System.Drawing.Point(6, 22);
            this.lblLineFitLength.Name = "lblLineFitLength";
            this.lblLineFitLength.Size = new System.Drawing.Size(50, 13);
            this.lblLineFitLength.TabIndex = 46;
            this.lblLineFitLength.Text = "~Length:";
            // 
            // lblLineFitSpacing
            // 
            this.lblLineFitSpacing.AutoSize = true;
            this.lblLineFitSpacing.Location = new System.Drawing.Point(6, 44);
            this.lblLineFitSpacing.Name = "lblLineFitSpacing";
            this.lblLineFitSpacing.Size = new System.Drawing.Size(56, 13);
            this.lblLineFitSpacing.TabIndex = 48;
            this.lblLineFitSpacing.Text = "~Spacing:";
            // 
            // numLineFitLength
            // 
            this.mElectricProvider.SetElectric(this.numLineFitLength, true);
            this.numLineFitLength.Location = new System.Drawing.Point(95, 19);
            this.numLineFitLength.Maximum = 3000D;
            this.numLineFitLength.Minimum = 0.01D;
            this.numLineFitLength.Name = "numLineFitLength";
            this.mPropertyProvider.SetPath(this.numLineFitLength, "LineFitLength");
            this.numLineFitLength.Size = new System.Drawing.Size(70, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numLineFitLength, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.numLineFitLength.TabIndex = 47;
            this.numLineFitLength.Value = 1D;
            // 
            // numLineFitSpacing
            // 
            this.mElectricProvider.SetElectric(this.numLineFitSpacing, true);
            this.numLineFitSpacing.Location = new System.Drawing.Point(95, 42);
            this.numLineFitSpacing.Maximum = 3000D;
            this.numLineFitSpacing.Minimum = 0D;
            this.numLineFitSpacing.Name = "numLineFitSpacing";
            this.mPropertyProvider.SetPath(this.numLineFitSpacing, "LineFitSpacing");
            this.numLineFitSpacing.Size = new System.Drawing.Size(70, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numLineFitSpacing, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.numLineFitSpacing.TabIndex = 49;
            this.numLineFitSpacing.Value = 1D;
            // 
            // lblMinCornerAngle
            // 
            this.lblMinCornerAngle.AutoSize = true;
            this.lblMinCornerAngle.Location = new System.Drawing.Point(6, 22);
            this.lblMinCornerAngle.Name = "lblMinCornerAngle";
            this.lblMinCornerAngle.Size = new System.Drawing.Size(34, 13);
            this.lblMinCornerAngle.TabIndex = 48;
            this.lblMinCornerAngle.Text = "~Min:";
            // 
            // numMinCornerAngle
            // 
            this.mElectricProvider.SetElectric(this.numMinCornerAngle, true);
            this.numMinCornerAngle.Location = new System.Drawing.Point(58, 19);
            this.numMinCornerAngle.Maximum = 180D;
            this.numMinCornerAngle.Minimum = 0.01D;
            this.numMinCornerAngle.Name = "numMinCornerAngle";
            this.mPropertyProvider.SetPath(this.numMinCornerAngle, "MinCornerAngle");
            this.numMinCornerAngle.Size = new System.Drawing.Size(70, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numMinCornerAngle, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.numMinCornerAngle.TabIndex = 49;
            this.numMinCornerAngle.Value = 3.1415926535897931D;
            // 
            // lblNumCorners
            // 
            this.lblNumCorners.AutoSize = true;
            this.lblNumCorners.Location = new System.Drawing.Point(416, 200);
            this.lblNumCorners.Name = "lblNumCorners";
            this.lblNumCorners.Size = new System.Drawing.Size(33, 13);
            this.lblNumCorners.TabIndex = 52;
            this.lblNumCorners.Text = "~of X";
            // 
            // lblSortType
            // 
            this.lblSortType.AutoSize = true;
            this.lblSortType.Location = new System.Drawing.Point(11, 200);
            this.lblSortType.Name = "lblSortType";
            this.lblSortType.Size = new System.Drawing.Size(63, 13);
            this.lblSortType.TabIndex = 51;
            this.lblSortType.Text = "~Sort Type:";
            // 
            // cboSortType
            // 
            this.cboSortType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboSortType, true);
            this.cboSortType.FormattingEnabled = true;
            this.cboSortType.Location = new System.Drawing.Point(126, 197);
            this.cboSortType.Name = "cboSortType";
            this.mPropertyProvider.SetPath(this.cboSortType, "SortType");
            this.cboSortType.Size = new System.Drawing.Size(121, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboSortType, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.cboSortType.TabIndex = 50;
            this.cboSortType.SelectedIndexChanged += new System.EventHandler(this.cboSortType_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPageParams);
            this.tabControl1.Controls.Add(this.tabPageTolerances);
            this.tabControl1.Controls.Add(this.tabPageRegions);
            this.tabControl1.Controls.Add(this.tabPageGraphics);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(472, 277);
            this.tabControl1.TabIndex = 52;
            // 
            // tabPageParams
            // 
            this.tabPageParams.BackColor = System.Drawing.Color.White;
            this.tabPageParams.Controls.Add(this.cogDegRadSortDirectionAngle);
            this.tabPageParams.Controls.Add(this.numSortDirectionAngle);
            this.tabPageParams.Controls.Add(this.lblSortDirectionAngle);
            this.tabPageParams.Controls.Add(this.cboCornerIndex);
            this.tabPageParams.Controls.Add(this.grpCornerType);
            this.tabPageParams.Controls.Add(this.lblNumCorners);
            this.tabPageParams.Controls.Add(this.lblSortType);
            this.tabPageParams.Controls.Add(this.cboSortType);
            this.tabPageParams.Controls.Add(this.lblCornerIndex);
            this.tabPageParams.Location = new System.Drawing.Point(4, 25);
            this.tabPageParams.Name = "tabPageParams";
            this.tabPageParams.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageParams.Size = new System.Drawing.Size(464, 248);
            this.tabPageParams.TabIndex = 1;
            this.tabPageParams.Text = "~Params ";
            // 
            // cogDegRadSortDirectionAngle
            // 
            this.cogDegRadSortDirectionAngle.Location = new System.Drawing.Point(211, 219);
            this.cogDegRadSortDirectionAngle.Name = "cogDegRadSortDirectionAngle";
            this.cogDegRadSortDirectionAngle.NumericControl = this.numSortDirectionAngle;
            this.cogDegRadSortDirectionAngle.Size = new System.Drawing.Size(36, 23);
            this.cogDegRadSortDirectionAngle.TabIndex = 63;
            this.cogDegRadSortDirectionAngle.UseVisualStyleBackColor = true;
            // 
            // numSortDirectionAngle
            // 
            this.mElectricProvider.SetElectric(this.numSortDirectionAngle, true);
            this.numSortDirectionAngle.Location = new System.Drawing.Point(126, 222);
            this.numSortDirectionAngle.Maximum = 360D;
            this.numSortDirectionAngle.Minimum = 0D;
            this.numSortDirectionAngle.Name = "numSortDirectionAngle";
            this.mPropertyProvider.SetPath(this.numSortDirectionAngle, "SortDirectionAngle");
            this.numSortDirectionAngle.Size = new System.Drawing.Size(70, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSortDirectionAngle, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.numSortDirectionAngle.TabIndex = 62;
            // 
            // lblSortDirectionAngle
            // 
            this.lblSortDirectionAngle.AutoSize = true;
            this.lblSortDirectionAngle.Location = new System.Drawing.Point(11, 225);
            this.lblSortDirectionAngle.Name = "lblSortDirectionAngle";
            this.lblSortDirectionAngle.Size = new System.Drawing.Size(108, 13);
            this.lblSortDirectionAngle.TabIndex = 61;
            this.lblSortDirectionAngle.Text = "~Sort Direction Angle";
            // 
            // cboCornerIndex
            // 
            this.mElectricProvider.SetElectric(this.cboCornerIndex, true);
            this.cboCornerIndex.FormattingEnabled = true;
            this.cboCornerIndex.Location = new System.Drawing.Point(340, 197);
            this.cboCornerIndex.Name = "cboCornerIndex";
            this.cboCornerIndex.Size = new System.Drawing.Size(70, 21);
            this.cboCornerIndex.TabIndex = 60;
            this.cboCornerIndex.SelectedIndexChanged += new System.EventHandler(this.cboCornerIndex_SelectedIndexChanged);
            this.cboCornerIndex.TextChanged += new System.EventHandler(this.cboCornerIndex_TextChanged);
            this.cboCornerIndex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboCornerIndex_KeyPress);
            // 
            // grpCornerType
            // 
            this.grpCornerType.Controls.Add(this.grpPeakValleyParams);
            this.grpCornerType.Controls.Add(this.label1);
            this.grpCornerType.Controls.Add(this.chkRight);
            this.grpCornerType.Controls.Add(this.chkLeft);
            this.grpCornerType.Controls.Add(this.chkUpper);
            this.grpCornerType.Controls.Add(this.chkValley);
            this.grpCornerType.Controls.Add(this.chkPeak);
            this.grpCornerType.Location = new System.Drawing.Point(14, 5);
            this.grpCornerType.Name = "grpCornerType";
            this.grpCornerType.Size = new System.Drawing.Size(444, 189);
            this.grpCornerType.TabIndex = 59;
            this.grpCornerType.TabStop = false;
            this.grpCornerType.Text = "~Corner Type";
            // 
            // grpPeakValleyParams
            // 
            this.grpPeakValleyParams.Controls.Add(this.grpCornerSharpnessAngleRange);
            this.grpPeakValleyParams.Controls.Add(this.grpCornerFinderLines);
            this.grpPeakValleyParams.Controls.Add(this.cboCornerSelection);
            this.grpPeakValleyParams.Controls.Add(this.lblCornerSelection);
            this.grpPeakValleyParams.Location = new System.Drawing.Point(11, 63);
            this.grpPeakValleyParams.Name = "grpPeakValleyParams";
            this.grpPeakValleyParams.Size = new System.Drawing.Size(424, 120);
            this.grpPeakValleyParams.TabIndex = 66;
            this.grpPeakValleyParams.TabStop = false;
            this.grpPeakValleyParams.Text = "~Peak and valley params";
            // 
            // grpCornerSharpnessAngleRange
            // 
            this.grpCornerSharpnessAngleRange.Controls.Add(this.btnDegRadMaxAngle);
            this.grpCornerSharpnessAngleRange.Controls.Add(this.lblMinCornerAngle);
            this.grpCornerSharpnessAngleRange.Controls.Add(this.numMaxCornerAngle);
            this.grpCornerSharpnessAngleRange.Controls.Add(this.lblMaxCornerAngle);
            this.grpCornerSharpnessAngleRange.Controls.Add(this.numMinCornerAngle);
            this.grpCornerSharpnessAngleRange.Controls.Add(this.btnDegRadMinAngle);
            this.grpCornerSharpnessAngleRange.Location = new System.Drawing.Point(206, 19);
            this.grpCornerSharpnessAngleRange.Name = "grpCornerSharpnessAngleRange";
            this.grpCornerSharpnessAngleRange.Size = new System.Drawing.Size(212, 67);
            this.grpCornerSharpnessAngleRange.TabIndex = 55;
            this.grpCornerSharpnessAngleRange.TabStop = false;
            this.grpCornerSharpnessAngleRange.Text = "~Corner Sharpness Angle Range";
            // 
            // btnDegRadMaxAngle
            // 
            this.btnDegRadMaxAngle.Location = new System.Drawing.Point(144, 39);
            this.btnDegRadMaxAngle.Name = "btnDegRadMaxAngle";
            this.btnDegRadMaxAngle.NumericControl = this.numMaxCornerAngle;
            this.btnDegRadMaxAngle.Size = new System.Drawing.Size(36, 23);
            this.btnDegRadMaxAngle.TabIndex = 55;
            this.btnDegRadMaxAngle.UseVisualStyleBackColor = true;
            // 
            // numMaxCornerAngle
            // 
            this.mElectricProvider.SetElectric(this.numMaxCornerAngle, true);
            this.numMaxCornerAngle.Location = new System.Drawing.Point(58, 42);
            this.numMaxCornerAngle.Maximum = 180D;
            this.numMaxCornerAngle.Minimum = 0.01D;
            this.numMaxCornerAngle.Name = "numMaxCornerAngle";
            this.mPropertyProvider.SetPath(this.numMaxCornerAngle, "MaxCornerAngle");
            this.numMaxCornerAngle.Size = new System.Drawing.Size(70, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numMaxCornerAngle, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.numMaxCornerAngle.TabIndex = 54;
            this.numMaxCornerAngle.Value = 3.1415926535897931D;
            // 
            // lblMaxCornerAngle
            // 
            this.lblMaxCornerAngle.AutoSize = true;
            this.lblMaxCornerAngle.Location = new System.Drawing.Point(6, 44);
            this.lblMaxCornerAngle.Name = "lblMaxCornerAngle";
            this.lblMaxCornerAngle.Size = new System.Drawing.Size(37, 13);
            this.lblMaxCornerAngle.TabIndex = 53;
            this.lblMaxCornerAngle.Text = "~Max:";
            // 
            // btnDegRadMinAngle
            // 
            this.btnDegRadMinAngle.Location = new System.Drawing.Point(144, 16);
            this.btnDegRadMinAngle.Name = "btnDegRadMinAngle";
            this.btnDegRadMinAngle.NumericControl = this.numMinCornerAngle;
            this.btnDegRadMinAngle.Size = new System.Drawing.Size(36, 23);
            this.btnDegRadMinAngle.TabIndex = 44;
            this.btnDegRadMinAngle.UseVisualStyleBackColor = true;
            // 
            // grpCornerFinderLines
            // 
            this.grpCornerFinderLines.Controls.Add(this.lblMaxGapToFill);
            this.grpCornerFinderLines.Controls.Add(this.lblLineFitLength);
            this.grpCornerFinderLines.Controls.Add(this.numMaxGapToFill);
            this.grpCornerFinderLines.Controls.Add(this.lblLineFitSpacing);
            this.grpCornerFinderLines.Controls.Add(this.numLineFitLength);
            this.grpCornerFinderLines.Controls.Add(this.numLineFitSpacing);
            this.grpCornerFinderLines.Location = new System.Drawing.Point(6, 19);
            this.grpCornerFinderLines.Name = "grpCornerFinderLines";
            this.grpCornerFinderLines.Size = new System.Drawing.Size(175, 91);
            this.grpCornerFinderLines.TabIndex = 56;
            this.grpCornerFinderLines.TabStop = false;
            this.grpCornerFinderLines.Text = "~Corner Finder Lines";
            // 
            // lblMaxGapToFill
            // 
            this.lblMaxGapToFill.AutoSize = true;
            this.lblMaxGapToFill.Location = new System.Drawing.Point(6, 66);
            this.lblMaxGapToFill.Name = "lblMaxGapToFill";
            this.lblMaxGapToFill.Size = new System.Drawing.Size(60, 13);
            this.lblMaxGapToFill.TabIndex = 64;
            this.lblMaxGapToFill.Text = "~Max Gap:";
            // 
            // numMaxGapToFill
            // 
            this.mElectricProvider.SetElectric(this.numMaxGapToFill, true);
            this.numMaxGapToFill.Increment = 0.1D;
            this.numMaxGapToFill.Location = new System.Drawing.Point(95, 65);
            this.numMaxGapToFill.Maximum = 3000D;
            this.numMaxGapToFill.Minimum = 0D;
            this.numMaxGapToFill.Name = "numMaxGapToFill";
            this.mPropertyProvider.SetPath(this.numMaxGapToFill, "MaxGapToFill");
            this.numMaxGapToFill.Size = new System.Drawing.Size(70, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numMaxGapToFill, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.numMaxGapToFill.TabIndex = 65;
            this.numMaxGapToFill.Value = 0.5D;
            // 
            // cboCornerSelection
            // 
            this.cboCornerSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboCornerSelection, true);
            this.cboCornerSelection.FormattingEnabled = true;
            this.cboCornerSelection.Location = new System.Drawing.Point(288, 94);
            this.cboCornerSelection.Name = "cboCornerSelection";
            this.mPropertyProvider.SetPath(this.cboCornerSelection, "CornerSelection");
            this.cboCornerSelection.Size = new System.Drawing.Size(130, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboCornerSelection, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.cboCornerSelection.TabIndex = 58;
            // 
            // lblCornerSelection
            // 
            this.lblCornerSelection.AutoSize = true;
            this.lblCornerSelection.Location = new System.Drawing.Point(187, 97);
            this.lblCornerSelection.Name = "lblCornerSelection";
            this.lblCornerSelection.Size = new System.Drawing.Size(95, 13);
            this.lblCornerSelection.TabIndex = 57;
            this.lblCornerSelection.Text = "~Corner Selection:";
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(10, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(425, 2);
            this.label1.TabIndex = 65;
            this.label1.Text = "label1";
            // 
            // chkRight
            // 
            this.chkRight.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkRight, true);
            this.chkRight.Location = new System.Drawing.Point(185, 19);
            this.mPropertyProvider.SetMask(this.chkRight, 16);
            this.mPropertyProvider.SetMaskEnabled(this.chkRight, true);
            this.chkRight.Name = "chkRight";
            this.mPropertyProvider.SetPath(this.chkRight, "CornerType");
            this.chkRight.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkRight, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.chkRight.TabIndex = 4;
            this.chkRight.Text = "~Right";
            this.chkRight.UseVisualStyleBackColor = true;
            // 
            // chkLeft
            // 
            this.chkLeft.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkLeft, true);
            this.chkLeft.Location = new System.Drawing.Point(109, 19);
            this.mPropertyProvider.SetMask(this.chkLeft, 8);
            this.mPropertyProvider.SetMaskEnabled(this.chkLeft, true);
            this.chkLeft.Name = "chkLeft";
            this.mPropertyProvider.SetPath(this.chkLeft, "CornerType");
            this.chkLeft.Size = new System.Drawing.Size(51, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkLeft, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.chkLeft.TabIndex = 3;
            this.chkLeft.Text = "~Left";
            this.chkLeft.UseVisualStyleBackColor = true;
            // 
            // chkUpper
            // 
            this.chkUpper.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUpper, true);
            this.chkUpper.Location = new System.Drawing.Point(13, 19);
            this.mPropertyProvider.SetMask(this.chkUpper, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkUpper, true);
            this.chkUpper.Name = "chkUpper";
            this.mPropertyProvider.SetPath(this.chkUpper, "CornerType");
            this.chkUpper.Size = new System.Drawing.Size(62, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUpper, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.chkUpper.TabIndex = 2;
            this.chkUpper.Text = "~Upper";
            this.chkUpper.UseVisualStyleBackColor = true;
            // 
            // chkValley
            // 
            this.chkValley.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkValley, true);
            this.chkValley.Location = new System.Drawing.Point(109, 44);
            this.mPropertyProvider.SetMask(this.chkValley, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkValley, true);
            this.chkValley.Name = "chkValley";
            this.mPropertyProvider.SetPath(this.chkValley, "CornerType");
            this.chkValley.Size = new System.Drawing.Size(61, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkValley, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.chkValley.TabIndex = 1;
            this.chkValley.Text = "~Valley";
            this.chkValley.UseVisualStyleBackColor = true;
            // 
            // chkPeak
            // 
            this.chkPeak.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkPeak, true);
            this.chkPeak.Location = new System.Drawing.Point(13, 44);
            this.mPropertyProvider.SetMask(this.chkPeak, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkPeak, true);
            this.chkPeak.Name = "chkPeak";
            this.mPropertyProvider.SetPath(this.chkPeak, "CornerType");
            this.chkPeak.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkPeak, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.chkPeak.TabIndex = 0;
            this.chkPeak.Text = "~Peak";
            this.chkPeak.UseVisualStyleBackColor = true;
            // 
            // tabPageTolerances
            // 
            this.tabPageTolerances.BackColor = System.Drawing.Color.White;
            this.tabPageTolerances.Controls.Add(this.grpTolerances);
            this.tabPageTolerances.Location = new System.Drawing.Point(4, 25);
            this.tabPageTolerances.Name = "tabPageTolerances";
            this.tabPageTolerances.Size = new System.Drawing.Size(464, 248);
            this.tabPageTolerances.TabIndex = 3;
            this.tabPageTolerances.Text = "~Tolerances";
            // 
            // grpTolerances
            // 
            this.grpTolerances.Controls.Add(this.lblMin);
            this.grpTolerances.Controls.Add(this.numEndYMax);
            this.grpTolerances.Controls.Add(this.lblMax);
            this.grpTolerances.Controls.Add(this.numEndYMin);
            this.grpTolerances.Controls.Add(this.chkYEnable);
            this.grpTolerances.Controls.Add(this.numEndXMax);
            this.grpTolerances.Controls.Add(this.numEndXMin);
            this.grpTolerances.Controls.Add(this.chkXEnable);
            this.grpTolerances.Location = new System.Drawing.Point(15, 14);
            this.grpTolerances.Name = "grpTolerances";
            this.grpTolerances.Size = new System.Drawing.Size(221, 74);
            this.grpTolerances.TabIndex = 40;
            this.grpTolerances.TabStop = false;
            this.grpTolerances.Text = "~Tolerances";
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(75, 11);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(31, 13);
            this.lblMin.TabIndex = 20;
            this.lblMin.Text = "~Min";
            // 
            // numEndYMax
            // 
            this.mElectricProvider.SetElectric(this.numEndYMax, true);
            this.numEndYMax.Location = new System.Drawing.Point(153, 45);
            this.numEndYMax.Name = "numEndYMax";
            this.mPropertyProvider.SetPath(this.numEndYMax, "YTolerance.Max");
            this.numEndYMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndYMax, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.numEndYMax.TabIndex = 38;
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(150, 11);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(34, 13);
            this.lblMax.TabIndex = 21;
            this.lblMax.Text = "~Max";
            // 
            // numEndYMin
            // 
            this.mElectricProvider.SetElectric(this.numEndYMin, true);
            this.numEndYMin.Location = new System.Drawing.Point(75, 45);
            this.numEndYMin.Name = "numEndYMin";
            this.mPropertyProvider.SetPath(this.numEndYMin, "YTolerance.Min");
            this.numEndYMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndYMin, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.numEndYMin.TabIndex = 37;
            // 
            // chkYEnable
            // 
            this.chkYEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkYEnable, true);
            this.chkYEnable.Location = new System.Drawing.Point(11, 45);
            this.chkYEnable.Name = "chkYEnable";
            this.mPropertyProvider.SetPath(this.chkYEnable, "YTolerance.Enabled");
            this.chkYEnable.Size = new System.Drawing.Size(40, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkYEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.chkYEnable.TabIndex = 28;
            this.chkYEnable.Text = "~Y";
            this.chkYEnable.UseVisualStyleBackColor = true;
            // 
            // numEndXMax
            // 
            this.mElectricProvider.SetElectric(this.numEndXMax, true);
            this.numEndXMax.Location = new System.Drawing.Point(153, 25);
            this.numEndXMax.Name = "numEndXMax";
            this.mPropertyProvider.SetPath(this.numEndXMax, "XTolerance.Max");
            this.numEndXMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndXMax, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.numEndXMax.TabIndex = 36;
            // 
            // numEndXMin
            // 
            this.mElectricProvider.SetElectric(this.numEndXMin, true);
            this.numEndXMin.Location = new System.Drawing.Point(75, 25);
            this.numEndXMin.Name = "numEndXMin";
            this.mPropertyProvider.SetPath(this.numEndXMin, "XTolerance.Min");
            this.numEndXMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndXMin, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.numEndXMin.TabIndex = 35;
            // 
            // chkXEnable
            // 
            this.chkXEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkXEnable, true);
            this.chkXEnable.Location = new System.Drawing.Point(11, 25);
            this.chkXEnable.Name = "chkXEnable";
            this.mPropertyProvider.SetPath(this.chkXEnable, "XTolerance.Enabled");
            this.chkXEnable.Size = new System.Drawing.Size(40, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkXEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.chkXEnable.TabIndex = 27;
            this.chkXEnable.Text = "~X";
            this.chkXEnable.UseVisualStyleBackColor = true;
            // 
            // tabPageRegions
            // 
            this.tabPageRegions.BackColor = System.Drawing.Color.White;
            this.tabPageRegions.Controls.Add(this.cboRegion);
            this.tabPageRegions.Controls.Add(this.btnAddRegion);
            this.tabPageRegions.Controls.Add(this.btnDeleteRegion);
            this.tabPageRegions.Controls.Add(this.cogRegionCtrl);
            this.tabPageRegions.Controls.Add(this.lblRegionIndex);
            this.tabPageRegions.Location = new System.Drawing.Point(4, 25);
            this.tabPageRegions.Name = "tabPageRegions";
            this.tabPageRegions.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRegions.Size = new System.Drawing.Size(464, 248);
            this.tabPageRegions.TabIndex = 0;
            this.tabPageRegions.Text = "~Regions";
            // 
            // cboRegion
            // 
            this.cboRegion.FormattingEnabled = true;
            this.cboRegion.Location = new System.Drawing.Point(68, 37);
            this.cboRegion.Name = "cboRegion";
            this.cboRegion.Size = new System.Drawing.Size(62, 21);
            this.cboRegion.TabIndex = 15;
            this.cboRegion.SelectedIndexChanged += new System.EventHandler(this.cboRegion_SelectedIndexChanged);
            // 
            // tabPageGraphics
            // 
            this.tabPageGraphics.BackColor = System.Drawing.Color.White;
            this.tabPageGraphics.Controls.Add(this.chkMaxCornerAngleLine);
            this.tabPageGraphics.Controls.Add(this.chkResultLineFitLines);
            this.tabPageGraphics.Controls.Add(this.chkResultRegions);
            this.tabPageGraphics.Controls.Add(this.chkShowSharpnessGraph);
            this.tabPageGraphics.Location = new System.Drawing.Point(4, 25);
            this.tabPageGraphics.Name = "tabPageGraphics";
            this.tabPageGraphics.Size = new System.Drawing.Size(464, 248);
            this.tabPageGraphics.TabIndex = 2;
            this.tabPageGraphics.Text = "~Graphics";
            // 
            // chkMaxCornerAngleLine
            // 
            this.chkMaxCornerAngleLine.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkMaxCornerAngleLine, true);
            this.chkMaxCornerAngleLine.Location = new System.Drawing.Point(28, 55);
            this.chkMaxCornerAngleLine.Name = "chkMaxCornerAngleLine";
            this.mPropertyProvider.SetPath(this.chkMaxCornerAngleLine, "ShowMaxCornerAngleLine");
            this.chkMaxCornerAngleLine.Size = new System.Drawing.Size(170, 17);
            this.chkMaxCornerAngleLine.TabIndex = 7;
            this.chkMaxCornerAngleLine.Text = "~Show Max Corner Angle Line";
            this.chkMaxCornerAngleLine.UseVisualStyleBackColor = true;
            // 
            // chkResultLineFitLines
            // 
            this.chkResultLineFitLines.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkResultLineFitLines, true);
            this.chkResultLineFitLines.Location = new System.Drawing.Point(214, 55);
            this.chkResultLineFitLines.Name = "chkResultLineFitLines";
            this.mPropertyProvider.SetPath(this.chkResultLineFitLines, "ShowResultLineFitLines");
            this.chkResultLineFitLines.Size = new System.Drawing.Size(128, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkResultLineFitLines, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.chkResultLineFitLines.TabIndex = 2;
            this.chkResultLineFitLines.Text = "~Result Line Fit Lines";
            this.chkResultLineFitLines.UseVisualStyleBackColor = true;
            // 
            // chkResultRegions
            // 
            this.chkResultRegions.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkResultRegions, true);
            this.chkResultRegions.Location = new System.Drawing.Point(214, 32);
            this.chkResultRegions.Name = "chkResultRegions";
            this.mPropertyProvider.SetPath(this.chkResultRegions, "ShowResultLineFitRegions");
            this.chkResultRegions.Size = new System.Drawing.Size(142, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkResultRegions, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.chkResultRegions.TabIndex = 3;
            this.chkResultRegions.Text = "~Result Line Fit Regions";
            this.chkResultRegions.UseVisualStyleBackColor = true;
            // 
            // chkShowSharpnessGraph
            // 
            this.chkShowSharpnessGraph.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowSharpnessGraph, true);
            this.chkShowSharpnessGraph.Location = new System.Drawing.Point(14, 32);
            this.chkShowSharpnessGraph.Name = "chkShowSharpnessGraph";
            this.mPropertyProvider.SetPath(this.chkShowSharpnessGraph, "ShowSharpnessGraph");
            this.chkShowSharpnessGraph.Size = new System.Drawing.Size(145, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowSharpnessGraph, Cognex.VisionPro.CogSubjectInUseModeConstants.Standard);
            this.chkShowSharpnessGraph.TabIndex = 6;
            this.chkShowSharpnessGraph.Text = "~Show Sharpness Graph";
            this.chkShowSharpnessGraph.UseVisualStyleBackColor = true;
            // 
            // Cog3DRangeImageCrossSectionExtractCornerV2EditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "Cog3DRangeImageCrossSectionExtractCornerV2EditV2";
            this.Size = new System.Drawing.Size(472, 277);
            this.tabControl1.ResumeLayout(false);
            this.tabPageParams.ResumeLayout(false);
            this.tabPageParams.PerformLayout();
            this.grpCornerType.ResumeLayout(false);
            this.grpCornerType.PerformLayout();
            this.grpPeakValleyParams.ResumeLayout(false);
            this.grpPeakValleyParams.PerformLayout();
            this.grpCornerSharpnessAngleRange.ResumeLayout(false);
            this.grpCornerSharpnessAngleRange.PerformLayout();
            this.grpCornerFinderLines.ResumeLayout(false);
            this.grpCornerFinderLines.PerformLayout();
            this.tabPageTolerances.ResumeLayout(false);
            this.grpTolerances.ResumeLayout(false);
            this.grpTolerances.PerformLayout();
            this.tabPageRegions.ResumeLayout(false);
            this.tabPageRegions.PerformLayout();
            this.tabPageGraphics.ResumeLayout(false);
            this.tabPageGraphics.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

#pragma warning restore 1591
