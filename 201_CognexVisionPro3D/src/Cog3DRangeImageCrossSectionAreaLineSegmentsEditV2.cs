using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro3D.Controls;
using Cognex.VisionPro3D.Internal;

namespace Cognex.VisionPro3D
{
    [ToolboxItem(false)]
    public partial class Cog3DRangeImageCrossSectionAreaLineSegmentsEditV2: CogEditControlBaseV2
    {
        #region Class Data
        private CogChangedEventHandler mSubjectInUseChangedDelegate;
        private List<ICogGate> mGates = new List<ICogGate>();
        #endregion

        public Cog3DRangeImageCrossSectionAreaLineSegmentsEditV2() : this(false, false)
        {
        }

        public Cog3DRangeImageCrossSectionAreaLineSegmentsEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // The designer controls must exist before the combo boxes are filled and wired below.
            InitializeComponent();

            // These create gates through CreateGate while Subject may still be null. The gates
            // only receive the real subject later, in the loop at the end of
            // InitializeFromSubject.
            InitializeCboArea();
            InitializeCboReferenceProfile();

            LocalizeStrings();

            // The tab headers start with the base class setting rather than the designer default.
            this.tabControl1.ShowToolTips = ShowToolTips;

            // This is assigned only after both combo boxes have added their handlers to
            // mSubjectInUseChangedDelegate, so an in-use change raised from here already reaches
            // them.
            SubjectInUse = subjectInUse;
        }

        #region Create Gates
        /// <summary>
        /// Each gate is kept in mGates so InitializeFromSubject can rebind it and Dispose can
        /// release it.
        /// </summary>
        private ICogGate CreateGate(params string[] path)
        {
            AssertSafe();
            ICogGate gate = new CogGate(this, Subject, path);
            mGates.Add(gate);
            return gate;
        }
        #endregion

        #region Subject

        // The tool being edited
        public Cog3DRangeImageCrossSectionAreaLineSegments Subject
        {
            get { return (Cog3DRangeImageCrossSectionAreaLineSegments)GetSubject(); }
            set { SetSubject(value); }
        }

        // Overrides called on UI thread
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            if (mSubjectInUseChangedDelegate != null)
            {
                // This lets each combo box recompute its Enabled state whenever the in-use state
                // changes.
                mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1));
            }
        }

        protected override void ShowElectricIndicatorsChanged()
        {
            base.ShowElectricIndicatorsChanged();

            // The tolerance control is a separate editor, so it does not pick this setting up on
            // its own and it is forwarded here.
            this.areaOperatorToleranceCtrl.ShowElectricIndicators = ShowElectricIndicators;
        }

        protected override void ShowToolTipsChanged()
        {
            base.ShowToolTipsChanged();

            // Tooltips are forwarded the same way for the tolerance control and the tab headers.
            this.areaOperatorToleranceCtrl.ShowToolTips = ShowToolTips;
            this.tabControl1.ShowToolTips = ShowToolTips;
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            if (Subject != null)
            {
                // The combo box is rebuilt so its items match the current region count before an
                // index is chosen.
                UpdateRegionComboBox();
                // This assumes Subject.Regions holds at least one region, because index 0 is read
                // on the next line. The delete handler never removes the last region, which keeps
                // this true. Setting the index also raises cboRegion_SelectedIndexChanged, which
                // moves Subject.SelectedRegionIndex to 0.
                this.cboRegion.SelectedIndex = 0;
                this.cogRegionCtrl.SetSubjectAndInitialize(Subject.Regions[0]);
                SetImageUsedForProfileDisplay();


                UpdateLineSegmentsComboBox();
                // The tolerances tab edits the same subject through its own control.
                this.areaOperatorToleranceCtrl.SetSubjectAndInitialize(Subject);
            }

            // Gates created at construction are bound to the current subject here, including null
            // when the subject is cleared.
            foreach (ICogGate gate in mGates)
            {
                gate.Subject = Subject;
            }
        }

        protected override void SubjectValuesChanged(object sender,
        CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            if (Subject != null)
            {
                UpdateRegionComboBox();
                
                // determine if the selected region index changed
                if ((e.StateFlags & 0x80L) != 0)
                {
                    SelectedRegionIndex_Changed();
                }

                // determine if we need to update the available line segments
                if ((e.StateFlags & 0x4000000L) != 0)
                {
                    UpdateLineSegmentsComboBox();
                }
            }
        }

        private void SelectedRegionIndex_Changed()
        {
            if (Subject != null && Subject.Regions != null)
            {
                // The region editor and the combo box follow Subject.SelectedRegionIndex, and the
                // region itself is marked selected for interactive display.
                this.cogRegionCtrl.SetSubjectAndInitialize(Subject.Regions[Subject.SelectedRegionIndex]);
                SetImageUsedForProfileDisplay();
                this.cboRegion.SelectedIndex = Subject.SelectedRegionIndex;
                ((ICogGraphicInteractive)Subject.Regions[Subject.SelectedRegionIndex]).Selected = true;
            }
        }

        private void btnAddRegion_Click(object sender, EventArgs e)
        {
            Subject.AddDefaultRegion();
            // The newly added region is appended last, so it is selected at Count - 1.
            Subject.SelectedRegionIndex = Subject.Regions.Count - 1;
            this.cboRegion.SelectedIndex = Subject.SelectedRegionIndex;
        }

        private void UpdateRegionComboBox()
        {
            //Synchronize the combobox to the subject
            this.cboRegion.Items.Clear();
            for (int i = 0; i < Subject.Regions.Count; i++)
            {
                if (!this.cboRegion.Items.Contains(i.ToString()))
                {
                    this.cboRegion.Items.Add(i.ToString());
                }
            }

            this.cboRegion.SelectedIndex = Subject.SelectedRegionIndex;
        }

        private void btnDeleteRegion_Click(object sender, EventArgs e)
        {
            if (Subject.Regions.Count > 1)
            {

                // The region removed is the one selected in the combo box, and the selection then
                // falls back to region 0.
                int ind = Convert.ToInt32(this.cboRegion.SelectedIndex);
                Subject.Regions.RemoveAt(ind);
                Subject.SelectedRegionIndex = 0;

                UpdateRegionComboBox();
            }
            else
            {
                MessageBox.Show(LocalizeString("RkCannotDeleteLastRegion"));
            }
        }

        private void cboRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writing only on a real difference stops a loop. A subject change refreshes the combo
            // box, and the refresh sets SelectedIndex, which would otherwise write the same value
            // back to the subject.
            if (Subject.SelectedRegionIndex != this.cboRegion.SelectedIndex)
            {
                Subject.SelectedRegionIndex = this.cboRegion.SelectedIndex;
            }
        }

        public void SetRegion(CogRectangleAffine rec)
        {
            for (int i = 0; i < Subject.Regions.Count; i++)
            {
                // This compares references, so only the same region object selects an index, not
                // an equal copy.
                if (rec == Subject.Regions[i])
                {
                    Subject.SelectedRegionIndex = i;
                }
            }
        }

        public void SetImageUsedForProfileDisplay()
        {
            // The image is cleared first so the region control sees a change even when the same
            // image object is assigned again.
            this.cogRegionCtrl.Image = null;
            this.cogRegionCtrl.Image = Subject.ImageUsedForProfileDisplay;
        }
        #endregion
        private void Cog3DRangeImageCrossSectionAreaLineSegmentsEditV2_Load(object sender, EventArgs e)
        {

        }

        #region LineSegments Tab
        private void UpdateLineSegmentsComboBox()
        {
            // Clear the lb containing the Available LineSegments and show available line segments based on the input log names.
            this.lbAvailableLineSegments.Items.Clear();
            // The available list is the line segment operators minus the names already added. For
            // example, operators A, B, C with B added lists A and C.
            ArrayList inputOperatorNames = Subject.GetNamesOfOperatorsByType(Cog3DRangeImageCrossSectionOutputTypeConstants.LineSegment);
            string[] addedLogs = Subject.LineSegmentNames;

            // If inputOperatorNames is null then no input operators are currently in the line. This does not necessarily call for any error handling in this function.
            if (inputOperatorNames != null)
            {
                for (int i = 0; i < inputOperatorNames.Count; i++)
                {
                    // Display any available logs that are not present in addedLogs (What you can add = Logs_available () - Logs_added()
                    if (addedLogs == null || !addedLogs.Contains(inputOperatorNames[i]))
                    {
                        this.lbAvailableLineSegments.Items.Add(inputOperatorNames[i]);
                    }
                }
            }

            // enable the list box if there is anything displayed
            this.lbAvailableLineSegments.Enabled = false;
            this.btnAddLineSegment.Enabled = false;
            if (this.lbAvailableLineSegments.Items.Count > 0)
            {
                this.lbAvailableLineSegments.Enabled = true;
                this.btnAddLineSegment.Enabled = true;
                // The first entry is preselected so the add button acts on something at once.
                this.lbAvailableLineSegments.SelectedIndex = 0;
            }

            bool inputOperatorDoesNotExist = false;

            // Add the logs that are being used.
            this.lbAddedLineSegments.Items.Clear();
            if (addedLogs != null)
            {
                addedLogs.ToList().ForEach((name) =>
                {
                    if (name != null)
                    {
                        this.lbAddedLineSegments.Items.Add(name);
                    }
                    else
                    {
                        // A null name marks an added segment whose operator no longer exists. It
                        // is listed under a placeholder text and turns on the red warning label.
                        this.lbAddedLineSegments.Items.Add(LocalizeString("RkOperatorDoesNotExist"));
                        inputOperatorDoesNotExist = true;
                    }
                });
            }

            // enable the listbox if there is anything displaye
            this.lbAddedLineSegments.Enabled = false;
            this.btnRemoveLineSegment.Enabled = false;
            if (this.lbAddedLineSegments.Items.Count > 0)
            {
                this.lbAddedLineSegments.Enabled = true;
                this.btnRemoveLineSegment.Enabled = true;
                this.lbAddedLineSegments.SelectedIndex = 0;
            }

            // The warning stays visible only while at least one added name is null.
            this.lblInputOperatorMissing.Visible = inputOperatorDoesNotExist;
        }

        private void btnAddLineSegment_Click(object sender, EventArgs e)
        {
            this.lbAvailableLineSegments.SelectedItems.Cast<string>().ToList().ForEach((n) => Subject.AddLineSegment(n));
        }

        private void btnRemoveLineSegment_Click(object sender, EventArgs e)
        {
            // Indices are removed in descending order. For example, with entries 1 and 3 selected,
            // removing 1 first would shift the old entry 3 down to index 2.
            List<int> selectedItems = this.lbAddedLineSegments.SelectedIndices.Cast<int>().ToList();
           
            // loop from the end to the start to avoid invalidating selected indexes as we remove the values
            selectedItems.Reverse();
            selectedItems.ForEach((i) => Subject.RemoveLineSegment(i));
        }
        #endregion

        #region Params Tab
        /// <summary>
        /// Initialize the Area dropdown menu. Add in the strings for the dropdowns
        /// and bind selected index in the dataset to whichever option is selected.
        /// </summary>
        private void InitializeCboArea()
        {
            this.cboArea.Items.Clear();
            // The order of these items must match the indices in
            // cboArea_SelectedIndexCriteriaChanged (0 above, 1 below, 2 above plus below, 3 above
            // minus below). Reordering them makes the combo box show the wrong mode.
            this.cboArea.Items.Add(new ComboboxItem(LocalizeString("RkAreaAboveReferenceProfile"), Cog3DRangeImageCrossSectionAreaConstants.AreaAbove));
            this.cboArea.Items.Add(new ComboboxItem(LocalizeString("RkAreaBelowReferenceProfile"), Cog3DRangeImageCrossSectionAreaConstants.AreaBelow));
            this.cboArea.Items.Add(new ComboboxItem(LocalizeString("RkAreaAbovePlusAreaBelow"), Cog3DRangeImageCrossSectionAreaConstants.AreaAbovePlusAreaBelow));
            this.cboArea.Items.Add(new ComboboxItem(LocalizeString("RkAreaAboveMinusAreaBelow"), Cog3DRangeImageCrossSectionAreaConstants.AreaAboveMinusAreaBelow));

            // Set the initial selected value of the combobox to the default
            this.cboArea.SelectedIndex = 2;
            SetToolTip(this.cboArea, "RkAreaAbovePlusAreaBelowTT");

            // Subscribe to event from the base, so we can update if the control is enabled
            mSubjectInUseChangedDelegate += new CogChangedEventHandler(cboArea_EnabledCriteriaChanged);
            // Gate to event from the subject, so we can update the selection
            CreateGate("Area").Changed += new CogChangedEventHandler(cboArea_SelectedIndexCriteriaChanged);

            // The handler is attached after the default index is set, so that initial selection is
            // never written to a subject.
            this.cboArea.SelectedIndexChanged += new System.EventHandler(this.cboArea_SelectedIndexChanged);
        }

        /// <summary>
        /// Enable / Disable the control based on whether we are in subject inuse mode
        /// </summary>
        private void cboArea_EnabledCriteriaChanged(object sender, CogChangedEventArgs e)
        {
            // The combo box is editable only when a subject exists and it is not in use.
            this.cboArea.Enabled = !SubjectInUse && Subject != null;
        }

        /// <summary>
        /// This function will respond to the selected event of the combobox where it changes the index of the selected item.
        /// </summary> 
        private void cboArea_SelectedIndexCriteriaChanged(object sender, CogChangedEventArgs e)
        {
            // Selected index
            int index = -1;

            string ttKey = "";
            // If subject is not null, we can set the appropriate index:
            if (Subject != null)
            {
                // Area is read through Cog3DRangeImageCrossSectionAreaOperatorBase, and the setter
                // below uses the same cast.
                switch (((Cog3DRangeImageCrossSectionAreaOperatorBase)this.Subject).Area)
                {
                    case Cog3DRangeImageCrossSectionAreaConstants.AreaAbove:
                        index = 0;
                        ttKey = "RkAreaAboveReferenceProfileTT";
                        break;
                    case Cog3DRangeImageCrossSectionAreaConstants.AreaBelow:
                        index = 1;
                        ttKey = "RkAreaBelowReferenceProfileTT";
                        break;
                    case Cog3DRangeImageCrossSectionAreaConstants.AreaAbovePlusAreaBelow:
                        index = 2;
                        ttKey = "RkAreaAbovePlusAreaBelowTT";
                        break;
                    case Cog3DRangeImageCrossSectionAreaConstants.AreaAboveMinusAreaBelow:
                        index = 3;
                        ttKey = "RkAreaAboveMinusAreaBelowTT";
                        break;
                    default:
                        break;
                }
            }
            // index stays -1 in case we cannot set it.
            this.cboArea.SelectedIndex = index;
            SetToolTip(cboArea, ttKey);
        }

        /// <summary>
        /// This function will respond to any changes in the selected index through the combobox by modifying the Subject's 
        /// area mode accordingly.
        /// </summary> 
        private void cboArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if the control is not null and has subject, we modify the subject to have an area according to the selected index. We have
            // to cast the selected object into the CogTool Type and then access the Value of the selected item.
            if (Subject != null)
            {
                ((Cog3DRangeImageCrossSectionAreaOperatorBase)this.Subject).Area = (Cog3DRangeImageCrossSectionAreaConstants)((ComboboxItem)this.cboArea.SelectedItem).Value;
            }
        }

        /// <summary>
        /// Initialize the Reference profile dropdown menu. Add in the strings for the dropdowns
        /// and bind selected index in the dataset to whichever option is selected.
        /// </summary>
        private void InitializeCboReferenceProfile()
        {
            this.cboReferenceProfile.Items.Clear();
            // The order of these items must match indices 0 and 1 in
            // cboReferenceProfile_SelectedIndexCriteriaChanged.
            this.cboReferenceProfile.Items.Add(new ComboboxItem(LocalizeString("RkReferenceProfileCreateFromHighest"), Cog3DRangeImageCrossSectionAreaReferenceProfileCreationConstants.CreateFromHighestLineSegments));
            this.cboReferenceProfile.Items.Add(new ComboboxItem(LocalizeString("RkReferenceProfileCreateFromLowest"), Cog3DRangeImageCrossSectionAreaReferenceProfileCreationConstants.CreateFromLowestLineSegments));

            // Set the initial selected value of the combobox to the default
            this.cboReferenceProfile.SelectedIndex = 0;
            SetToolTip(this.cboReferenceProfile, "RkReferenceProfileCreateFromHighestLineSegmentsTT");

            // Subscribe to event from the base, so we can update if the control is enabled
            mSubjectInUseChangedDelegate += new CogChangedEventHandler(cboReferenceProfile_EnabledCriteriaChanged);
            // Gate to event from the subject, so we can update the selection
            CreateGate("ReferenceProfile").Changed += new CogChangedEventHandler(cboReferenceProfile_SelectedIndexCriteriaChanged);

            this.cboReferenceProfile.SelectedIndexChanged += new System.EventHandler(this.cboReferenceProfile_SelectedIndexChanged);
        }

        /// <summary>
        /// Enable / Disable the control based on whether we are in subject inuse mode
        /// </summary>
        private void cboReferenceProfile_EnabledCriteriaChanged(object sender, CogChangedEventArgs e)
        {
            // The same rule as for cboArea applies here: a subject must exist and must not be in
            // use.
            this.cboReferenceProfile.Enabled = !SubjectInUse && Subject != null;
        }

        /// <summary>
        /// This function will respond to the selected event of the combobox where it changes the index of the selected item.
        /// </summary> 
        private void cboReferenceProfile_SelectedIndexCriteriaChanged(object sender, CogChangedEventArgs e)
        {
            // Selected index
            int index = -1;

            string ttKey = "";
            // If subject is not null, we can set the appropriate index:
            if (Subject != null)
            {
                switch (Subject.ReferenceProfile)
                {
                    case Cog3DRangeImageCrossSectionAreaReferenceProfileCreationConstants.CreateFromHighestLineSegments:
                        index = 0;
                        ttKey = "RkReferenceProfileCreateFromHighestLineSegmentsTT";
                        break;
                    case Cog3DRangeImageCrossSectionAreaReferenceProfileCreationConstants.CreateFromLowestLineSegments:
                        index = 1;
                        ttKey = "RkReferenceProfileCreateFromLowestLineSegmentsTT";
                        break;
                    default:
                        break;
                }
            }
            // index stays -1 in case we cannot set it.
            this.cboReferenceProfile.SelectedIndex = index;
            SetToolTip(cboReferenceProfile, ttKey);
        }

        /// <summary>
        /// This function will respond to any changes in the selected index through the combobox by modifying the Subject's 
        /// reference profile creation mode accordingly.
        /// </summary> 
        private void cboReferenceProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if the control is not null and has subject, we modify the subject to have a reference profile according to the selected index. We have
            // to cast the selected object into the CogTool Type and then access the Value of the selected item.
            if (Subject != null)
            {
                // The enum value is carried by the ComboboxItem, so the mode does not depend on
                // the displayed text.
                Subject.ReferenceProfile = (Cog3DRangeImageCrossSectionAreaReferenceProfileCreationConstants)((ComboboxItem)this.cboReferenceProfile.SelectedItem).Value;
            }
        }
        #endregion

        #region Localization
        private void LocalizeStrings()
        {
            // Localize tab page names
            this.tabPageRegions.Text = LocalizeString("RkConfigureRegions");
            this.tabPageLineSegments.Text = LocalizeString("RkConfigureLineSegments");
            this.tabPageParams.Text = LocalizeString("RkConfigureParams");
            this.tabPageTolerances.Text = LocalizeString("RkConfigureTolerances");
            this.tabPageGraphics.Text = LocalizeString("RkConfigureGraphics");

            // Localize the tooltip on the tabs
            this.tabPageRegions.ToolTipText = LocalizeString("RkConfigureRegionsTT");
            this.tabPageLineSegments.ToolTipText = LocalizeString("RkConfigureLineSegmentsTT");
            this.tabPageParams.ToolTipText = LocalizeString("RkConfigureParamsTT");
            this.tabPageTolerances.ToolTipText = LocalizeString("RkConfigureTolerancesTT");
            this.tabPageGraphics.ToolTipText = LocalizeString("RkConfigureGraphicsTT");

            // Localize strings in Region tab
            this.lblRegionIndex.Text = LocalizeString("RkRegionsIndex");
            this.btnAddRegion.Text = LocalizeString("RkRegionsAdd");
            this.btnDeleteRegion.Text = LocalizeString("RkRegionsDelete");

            // Localize tooltips in Region tab
            SetToolTip(lblRegionIndex, "RkRegionsIndexTT");
            SetToolTip(cboRegion, "RkRegionsIndexTT");
            SetToolTip(btnAddRegion, "RkRegionsAddTT");
            SetToolTip(btnDeleteRegion, "RkRegionsDeleteTT");

            // Localize strings on the LineSegments tab
            this.lblAvailableLineSegments.Text = LocalizeString("RkAvailableLineSegments");
            this.btnAddLineSegment.Text = LocalizeString("RkAddLineSegment");
            SetToolTip(this.btnAddLineSegment, "RkAddLineSegmentTT");
            this.lblSelectedLineSegments.Text = LocalizeString("RkSelectedLineSegments");
            this.btnRemoveLineSegment.Text = LocalizeString("RkRemoveLineSegment");
            SetToolTip(this.btnRemoveLineSegment, "RkRemoveLineSegmentTT");
            this.lblInputOperatorMissing.Text = LocalizeString("RkOperatorDoesNotExistWarning");

            // localize strings in parameters tab
            this.lblArea.Text = LocalizeString("RkAreaMode");
            SetToolTip(lblArea, "RkAreaModeTT");
            this.lblReferenceProfile.Text = LocalizeString("RkReferenceProfile");
            SetToolTip(lblReferenceProfile, "RkReferenceProfileTT");
            this.lblHeightThreshold.Text = LocalizeString("RkCrossSectionHeightThreshold");
            SetToolTip(lblHeightThreshold, "RkCrossSectionHeightThresholdTT");
            SetToolTip(numHeightThreshold, "RkCrossSectionHeightThresholdTT");
            this.lblMaxFillLength.Text = LocalizeString("RkMaxFillLength");
            SetToolTip(lblMaxFillLength, "RkMaxFillLengthTT");
            SetToolTip(numMaxFillLength, "RkMaxFillLengthTT");
            this.cbFillAreaBackground.Text = LocalizeString("RkFillAreaBackground");
            SetToolTip(cbFillAreaBackground, "RkFillAreaBackgroundTT");

            //localize strings in graphics tab
            this.cbLeftPoint.Text = LocalizeString("RkAreaDrawLeftPointGraphics");
            SetToolTip(cbLeftPoint, "RkAreaDrawLeftPointGraphicsTT");
            this.cbRightPoint.Text = LocalizeString("RkAreaDrawRightPointGraphics");
            SetToolTip(cbRightPoint, "RkAreaDrawRightPointGraphicsTT");
            this.cbDrawClosestPointAboveReferenceProfileGraphics.Text = LocalizeString("RkAreaDrawClosestPointAboveReferenceProfileGraphics");
            SetToolTip(cbDrawClosestPointAboveReferenceProfileGraphics, "RkAreaDrawClosestPointAboveReferenceProfileGraphicsTT");
            this.cbDrawClosestPointBelowReferenceProfileGraphics.Text = LocalizeString("RkAreaDrawClosestPointBelowReferenceProfileGraphics");
            SetToolTip(cbDrawClosestPointBelowReferenceProfileGraphics, "RkAreaDrawClosestPointBelowReferenceProfileGraphicsTT");
            this.cbDrawFarthestPointAboveReferenceProfileGraphics.Text = LocalizeString("RkAreaDrawFarthestPointAboveReferenceProfileGraphics");
            SetToolTip(cbDrawFarthestPointAboveReferenceProfileGraphics, "RkAreaDrawFarthestPointAboveReferenceProfileGraphicsTT");
            this.cbDrawFarthestPointBelowReferenceProfileGraphics.Text = LocalizeString("RkAreaDrawFarthestPointBelowReferenceProfileGraphics");
            SetToolTip(cbDrawFarthestPointBelowReferenceProfileGraphics, "RkAreaDrawFarthestPointBelowReferenceProfileGraphics");
            this.cbDrawThresholdGraphics.Text = LocalizeString("RkAreaDrawThresholdGraphics");
            SetToolTip(cbDrawThresholdGraphics, "RkAreaDrawThresholdGraphics");

        }

        /// <summary>
        /// Get the localized string for a given resource key.  
        /// </summary>
        private static String LocalizeString(string key)
        {
            // All resource keys resolve against Cog3DResourceKeys, so a missing key shows up as a
            // lookup miss rather than a compile error.
            return CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key);
        }

        /// <summary>
        /// Sets the tool tip.
        /// </summary>
        private void SetToolTip(System.Windows.Forms.Control ctl, string rkey)
        {
            mToolTips.SetToolTip(ctl, LocalizeString(rkey));
        }
        #endregion

        #region Disposal
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The image reference is dropped before the child controls are disposed.
                cogRegionCtrl.Image = null;

                // The gates are disposed here because the designer container does not own them.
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
        #endregion
    }
}
