/*
 * Provides a Windows Forms editor for a Cog3DRangeImageCrossSectionExtractPoint subject. It pairs
 * a region list, edited through an embedded region editor, with tolerance, point-type, angle and
 * line-segment controls. The designer code binds most value controls to subject property paths
 * through the property provider. The region list, line-segment list and direction combo are
 * synchronized by hand. When a subject is assigned, InitializeFromSubject fills the region list,
 * selects region 0, pushes the display image, shows the panel that matches the direction selection
 * mode, refills the line-segment names and retargets every gate. After that, SubjectValuesChanged
 * rebuilds the lists on each notification and uses two state-flag bits to decide whether to
 * re-select the region and whether to switch panels.
 */
#region Using directives

using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

#endregion

namespace Cognex.VisionPro3D
{
    [ToolboxItem(false)]
    public class Cog3DRangeImageCrossSectionExtractPointEditV2
         : CogEditControlBaseV2
    {

        #region Private Data Members

        /// <summary>
        /// Bit tested against e.StateFlags in SubjectValuesChanged; when set, the editor and combo
        /// are re-synced to Subject.SelectedRegionIndex.
        /// </summary>
        private const long InteractiveGraphicStateChangedFlag = 128;
        /// <summary>
        /// Bit tested against e.StateFlags; when set, the visible direction panel is recomputed.
        /// With flags 32896 (32768 plus 128), both re-syncs run.
        /// </summary>
        private const long ExtractModeChangedFlag = 32768;

        /// <summary>
        /// Holds every gate made by CreateGate, so InitializeFromSubject can point each one at the
        /// new subject and Dispose can release each one.
        /// </summary>
        readonly private List<ICogGate> mGates = new List<ICogGate>();
        /// <summary>
        /// Invoked from SubjectInUseChanged with CogChangedEventArgs(-1); it holds the handler that
        /// sets the enabled state of the direction-relative-to-line-segment combo.
        /// </summary>
        private CogChangedEventHandler mSubjectInUseChangedDelegate;
        private IContainer components;
        private Button btnAddRegion;
        private ComboBox cboRegion;
        private Label lblRegionIndex;
        private Button btnDeleteRegion;
        private CogRegionEditV2 cogRegionCtrl;
        private Label lblMin;
        private Label lblMax;
        private CheckBox chkXEnable;
        private CheckBox chkYEnable;
        private CogNumericUpDown numEndXMin;
        private CogNumericUpDown numEndXMax;
        private CogNumericUpDown numEndYMin;
        private CogNumericUpDown numEndYMax;
        private GroupBox grpTolerances;
        private ComboBox cboPointType;
        private Label lblPointType;
        private GroupBox grpRegions;
        private ComboBox cboDirectionSelectionMode;
        private Label lblDirectionSelectionMode;
        private Label lblAngle;
        private CogNumericUpDown numAngle;
        private CogDegRadButton cogDegRadBtnAngle;
        private Label lblAngleSelectedSpace;
        private ComboBox cboAngleSelectedSpace;
        private ComboBox cboLineSegment;
        private Label lblLineSegment;
        private ComboBox cboDirectionRelativeToLineSegment;
        private Label lblDirectionRelativeToLineSegment;
        private Panel panelPredefinedList;
        private Panel panelAngle;
        private Panel panelDirectionFromLineSegment;

        #endregion

        #region Constructors and default instance accessor

        /// <summary>
        /// Defaults to subject not in use and delegate queuing disabled.
        /// </summary>
        public Cog3DRangeImageCrossSectionExtractPointEditV2()
            : this(false, false)
        {
        }

        /// <summary>
        /// Create a Cog3DRangeImageCrossSectionExtractPointEditV2 with supplied subject in use value.
        /// </summary>
        /// <param name="subjectInUse">value for subjectInUse property</param>
        public Cog3DRangeImageCrossSectionExtractPointEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            //Localize Strings
            LocalizeStrings();
            // Must follow InitializeComponent, because it fills a combo that the designer code
            // creates and attaches a gate and handlers to it.
            InitializeCboDirectionRelativeToLineSegment();

            // The base constructor always receives false, so the caller's value takes effect only
            // through this assignment, after all controls and handlers exist.
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Loads the subject's selected region into the region editor, refreshes its image, syncs
        /// the index combo and marks that region's graphic as selected. SelectedRegionIndex must be
        /// within Regions.
        /// </summary>
        private void SelectedRegionIndex_Changed()
        {
            if (Subject != null && Subject.Regions != null)
            {
                cogRegionCtrl.SetSubjectAndInitialize(Subject.Regions[Subject.SelectedRegionIndex]);
                SetImageUsedForProfileDisplay();
                // This raises cboRegion_SelectedIndexChanged, which writes back only when the
                // values differ, so it does not loop.
                cboRegion.SelectedIndex = Subject.SelectedRegionIndex;
                (Subject.Regions[Subject.SelectedRegionIndex] as ICogGraphicInteractive).Selected = true;
            }
        }

        #endregion

        #region Private and Protected Members

        /// <summary>
        /// Builds a gate bound to the current Subject and the given property path, and keeps it so
        /// it can later be retargeted and disposed.
        /// </summary>
        private ICogGate CreateGate(params string[] path)
        {
            AssertSafe();
            ICogGate gate = new CogGate(this, Subject, path);
            mGates.Add(gate);
            return gate;
        }
        /// <summary>
        /// Typed view over the base subject storage; the cast throws InvalidCastException if the
        /// base holds an object of another type.
        /// </summary>
        public Cog3DRangeImageCrossSectionExtractPoint Subject
        {
            get { return (Cog3DRangeImageCrossSectionExtractPoint)GetSubject(); }
            set { SetSubject(value); }
        }

        /// <summary>
        /// Order matters: the combo items must exist before index 0 is selected, and the region
        /// editor needs the region before its image is set.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            if (Subject != null)
            {
                UpdateRegionComboBox();
                cboRegion.SelectedIndex = 0;
                // Assumes at least one region exists; btnDeleteRegion_Click refuses to delete when
                // only one region is left.
                cogRegionCtrl.SetSubjectAndInitialize(Subject.Regions[0]);
                SetImageUsedForProfileDisplay();
                UpdateExtractModeControls();
                updateLineSegmentsComboBoxContent();
            }

            // Runs even when Subject is null, so the gates stop tracking the previous subject.
            foreach (ICogGate gate in mGates)
                gate.Subject = Subject;
        }

        /// <summary>
        /// Implements the CogEditControlBase.SubjectInUseChanged member function
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            if (mSubjectInUseChangedDelegate != null)
                mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1));
        }

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            if (Subject != null)
            {
                // The region list and line-segment names are rebuilt on every notification,
                // whatever the flags; only region re-selection and panel switching depend on flag
                // bits.
                UpdateRegionComboBox();
                if ((e.StateFlags & InteractiveGraphicStateChangedFlag) != 0)
                {
                    SelectedRegionIndex_Changed();
                }
                updateLineSegmentsComboBoxContent();
                if ((e.StateFlags & ExtractModeChangedFlag) != 0)
                {
                    UpdateExtractModeControls();
                }
            }
        }

        /// <summary>
        /// Hides all three panels and then shows only the one for the current mode. A mode outside
        /// these three cases leaves every panel hidden. The panels share location (4,45) and size
        /// 221x93, so they overlap.
        /// </summary>
        private void UpdateExtractModeControls()
        {
            ShowDirectionSelectionModePredefinedListControls(false);
            ShowDirectionSelectionModeFixAngleControls(false);
            ShowDirectionSelectionModeBasedOnLineSegmentControls(false);
            switch (Subject.DirectionSelectionMode)
            {
            case Cog3DRangeImageCrossSectionExtractPointDirectionSelectionModeConstants.PredefinedList:
                ShowDirectionSelectionModePredefinedListControls(true);
                break;
            case Cog3DRangeImageCrossSectionExtractPointDirectionSelectionModeConstants.FixAngle:
                ShowDirectionSelectionModeFixAngleControls(true);
                break;
            case Cog3DRangeImageCrossSectionExtractPointDirectionSelectionModeConstants.BasedOnLineSegment:
                ShowDirectionSelectionModeBasedOnLineSegmentControls(true);
                break;
            }
        }

        private void ShowDirectionSelectionModeBasedOnLineSegmentControls(bool visible)
        {
            panelDirectionFromLineSegment.Visible = visible;
        }

        private void ShowDirectionSelectionModeFixAngleControls(bool visible)
        {
            panelAngle.Visible = visible;
        }

        private void ShowDirectionSelectionModePredefinedListControls(bool visible)
        {
            panelPredefinedList.Visible = visible;
        }

        /// <summary>
        /// Refills the combo with the subject's Line-type operator names, then selects the entry
        /// whose text matches Subject.LineSegment.
        /// </summary>
        private void updateLineSegmentsComboBoxContent()
        {
            cboLineSegment.Items.Clear();
            ArrayList lineOperatorNameList = Subject.GetNamesOfOperatorsByType(Cog3DRangeImageCrossSectionOutputTypeConstants.Line);
            // A null list leaves the combo empty.
            if (lineOperatorNameList != null)
            {
                for (int i = 0; i < lineOperatorNameList.Count; i++)
                {
                    cboLineSegment.Items.Add(lineOperatorNameList[i]);
                }
            }
            cboLineSegment.Text = Subject.LineSegment;
        }

        private void cboLineSegment_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The comparison skips the write when the change came from
            // updateLineSegmentsComboBoxContent setting Text to the value the subject already
            // holds.
            if (Subject.LineSegment != cboLineSegment.Text)
            {
                Subject.LineSegment = cboLineSegment.Text;
            }
        }

        private void btnAddRegion_Click(object sender, System.EventArgs e)
        {
            // The new region is appended, so Count - 1 selects it. For example, with 2 regions
            // Count becomes 3 and index 2 is selected.
            Subject.AddDefaultRegion();
            Subject.SelectedRegionIndex = Subject.Regions.Count - 1;
            cboRegion.SelectedIndex = Subject.SelectedRegionIndex;
        }

        private void UpdateRegionComboBox()
        {
            // The items are the strings "0" to "Count-1" in order, so the combo index always
            // equals the region index.
            cboRegion.Items.Clear();
            for (int i = 0; i < Subject.Regions.Count; ++i)
                if (!cboRegion.Items.Contains(i.ToString()))
                    cboRegion.Items.Add(i.ToString());
            cboRegion.SelectedIndex = Subject.SelectedRegionIndex;
        }

        private void btnDeleteRegion_Click(object sender, System.EventArgs e)
        {
            // Deletes only when more than one region exists and the combo selection is a valid
            // region index. Any other case shows the message.
            if (Subject.Regions.Count > 1 && cboRegion.SelectedIndex > -1 && cboRegion.SelectedIndex < Subject.Regions.Count)
            {
                int selectedIndex = System.Convert.ToInt32(cboRegion.SelectedIndex);
                Subject.Regions.RemoveAt(selectedIndex);
                // Selection falls back to the first region. For example, deleting index 1 of 3
                // leaves 2 regions with index 0 selected.
                Subject.SelectedRegionIndex = 0;
                UpdateRegionComboBox();
            }
            else
                MessageBox.Show("Cannot delete the last region");
        }

        private void cboRegion_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Writes only when the values differ, which stops the echo from
            // SelectedRegionIndex_Changed and UpdateRegionComboBox setting the combo.
            if (Subject.SelectedRegionIndex != cboRegion.SelectedIndex)
                Subject.SelectedRegionIndex = cboRegion.SelectedIndex;
        }

        /// <summary>
        /// Selects the region that is the same instance as rec, compared by reference. If rec is
        /// not in Regions, nothing changes.
        /// </summary>
        public void SetRegion(CogRectangleAffine rec)
        {
            for (int i = 0; i < Subject.Regions.Count; ++i)
            {
                if ((object)rec == (object)Subject.Regions[i])
                    Subject.SelectedRegionIndex = i;
            }
        }

        public void SetImageUsedForProfileDisplay()
        {
            // Clearing first means the assignment below always differs from the previous value,
            // even when the same image object is assigned again.
            cogRegionCtrl.Image = null;
            cogRegionCtrl.Image = Subject.ImageUsedForProfileDisplay;
        }

        /// <summary>
        /// The order in which items are added fixes the index mapping 0 to 3 used by
        /// cboDirectionRelativeToLineSegment_SelectedIndexCriteriaChanged. Index 2 is shown until a
        /// subject arrives.
        /// </summary>
        private void InitializeCboDirectionRelativeToLineSegment()
        {
            cboDirectionRelativeToLineSegment.Items.Clear();
            cboDirectionRelativeToLineSegment.Items.Add(new ComboboxItem(LocalizeString("RkExtractPointDirectionFromLineSegmentAlongLineSegment"),
                Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.AlongLineSegment));
            cboDirectionRelativeToLineSegment.Items.Add(new ComboboxItem(LocalizeString("RkExtractPointDirectionFromLineSegmentOppositeOfLineSegment"),
                Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.OppositeOfLineSegment));
            cboDirectionRelativeToLineSegment.Items.Add(new ComboboxItem(LocalizeString("RkExtractPointDirectionFromLineSegmentLeftPerpendicular"),
                Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.LeftPerpendicular));
            cboDirectionRelativeToLineSegment.Items.Add(new ComboboxItem(LocalizeString("RkExtractPointDirectionFromLineSegmentRightPerpendicular"),
                Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.RightPerpendicular));
            cboDirectionRelativeToLineSegment.SelectedIndex = 2;

            mSubjectInUseChangedDelegate += cboDirectionRelativeToLineSegment_EnabledCriteriaChanged;
            CreateGate("DirectionRelativeToLineSegment").Changed += cboDirectionRelativeToLineSegment_SelectedIndexCriteriaChanged;
            // Attached last, so the default selection made above does not reach this handler.
            this.cboDirectionRelativeToLineSegment.SelectedIndexChanged += cboDirectionRelativeToLineSegment_SelectedIndexChanged;
        }

        /// <summary>
        /// The combo is enabled only when a subject is present and it is not in use.
        /// </summary>
        private void cboDirectionRelativeToLineSegment_EnabledCriteriaChanged(object sender, CogChangedEventArgs e)
        {
            cboDirectionRelativeToLineSegment.Enabled = !SubjectInUse && Subject != null;
        }


        /// <summary>
        /// Runs when the gate reports a change to DirectionRelativeToLineSegment. It maps the enum
        /// to the item index, and uses -1 (no selection) when there is no subject or the value is
        /// unlisted.
        /// </summary>
        private void cboDirectionRelativeToLineSegment_SelectedIndexCriteriaChanged(object sender, CogChangedEventArgs e)
        {
            int selectedIndex = -1;
            if (Subject != null)
            {
                switch (Subject.DirectionRelativeToLineSegment)
                {
                    case Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.AlongLineSegment:
                        selectedIndex = 0;
                        break;
                    case Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.OppositeOfLineSegment:
                        selectedIndex = 1;
                        break;
                    case Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.LeftPerpendicular:
                        selectedIndex = 2;
                        break;
                    case Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.RightPerpendicular:
                        selectedIndex = 3;
                        break;
                }
            }
            // Changing the index raises cboDirectionRelativeToLineSegment_SelectedIndexChanged,
            // which writes the same enum value back to the subject.
            cboDirectionRelativeToLineSegment.SelectedIndex = selectedIndex;
        }

        private void cboDirectionRelativeToLineSegment_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Subject != null)
            {
                // Converts the selected item's stored Value back to the enum and assigns it.
                Subject.DirectionRelativeToLineSegment = (Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants)((ComboboxItem)cboDirectionRelativeToLineSegment.SelectedItem).Value;
            }
        }

        private void Cog3DRangeImageCrossSectionExtractPointEditV2_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Replaces the designer's "~" placeholder texts with localized strings. Tooltips use the
        /// matching keys with the "TT" suffix.
        /// </summary>
        private void LocalizeStrings()
        {
            grpRegions.Text = LocalizeString("RkRegions");
            lblRegionIndex.Text = LocalizeString("RkRegionsIndex");
            btnAddRegion.Text = LocalizeString("RkRegionsAdd");
            btnDeleteRegion.Text = LocalizeString("RkRegionsDelete");
            SetToolTip(grpRegions, "RkRegionsTT");
            SetToolTip(lblRegionIndex, "RkRegionsIndexTT");
            SetToolTip(cboRegion, "RkRegionsIndexTT");
            SetToolTip(btnAddRegion, "RkRegionsAddTT");
            SetToolTip(btnDeleteRegion, "RkRegionsDeleteTT");

            lblMin.Text = LocalizeString("RkTolMin");
            lblMax.Text = LocalizeString("RkTolMax");
            chkXEnable.Text = LocalizeString("RkTolX");
            chkYEnable.Text = LocalizeString("RkTolY");
            grpTolerances.Text = LocalizeString("RkTolerances");
            SetToolTip(lblMin, "RkTolMinTT");
            SetToolTip(numEndXMin, "RkTolMinTT");
            SetToolTip(numEndYMin, "RkTolMinTT");
            SetToolTip(lblMax, "RkTolMaxTT");
            SetToolTip(numEndXMax, "RkTolMaxTT");
            SetToolTip(numEndYMax, "RkTolMaxTT");
            SetToolTip(chkXEnable, "RkTolXTT");
            SetToolTip(chkYEnable, "RkTolYTT");
            SetToolTip(grpTolerances, "RkTolerancesTT");

            lblPointType.Text = LocalizeString("RkPointType");
            SetToolTip(lblPointType, "RkPointTypeTT");
            SetToolTip(cboPointType, "RkPointTypeTT");

            lblDirectionSelectionMode.Text = LocalizeString("RkDirectionSelectionMode");
            SetToolTip(lblDirectionSelectionMode, "RkDirectionSelectionModeTT");

            lblAngle.Text = LocalizeString("RkExtractPointAngle");
            SetToolTip(lblAngle, "RkExtractPointAngleTT");

            lblAngleSelectedSpace.Text = LocalizeString("RkExtractPointAngleSelectedSpace");
            SetToolTip(lblAngleSelectedSpace, "RkExtractPointAngleSelectedSpaceTT");

            lblLineSegment.Text = LocalizeString("RkLineSegment");
            SetToolTip(lblLineSegment, "RkLineSegmentTT");

            lblDirectionRelativeToLineSegment.Text = LocalizeString("RkExtractPointDirectionFromLineSegment");
            SetToolTip(lblDirectionRelativeToLineSegment, "RkExtractPointDirectionFromLineSegmentTT");
        }

        private static string LocalizeString(string key)
        {
            // Looks up the key in the Cog3DResourceKeys resource type.
            return CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key);
        }

        /// <summary>
        /// Calls the SetToolTip on the component's tooltip with the localized string. 
        /// </summary>
        private void SetToolTip(Control ctl, string rkey)
        {
            mToolTips.SetToolTip(ctl, LocalizeString(rkey));
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing: the image is detached from the region
            // editor, then each gate is disposed, then the designer components.
            if (disposing)
            {
                cogRegionCtrl.Image = null;
                foreach (ICogGate gate in mGates)
                    ((System.IDisposable)gate).Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Value controls get subject paths and the Allowed in-use mode through
        /// the property providers, and the three direction-mode panels are stacked at the same
        /// position.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAddRegion = new System.Windows.Forms.Button();
            this.cboRegion = new System.Windows.Forms.ComboBox();
            this.lblRegionIndex = new System.Windows.Forms.Label();
            this.btnDeleteRegion = new System.Windows.Forms.Button();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.chkXEnable = new System.Windows.Forms.CheckBox();
            this.chkYEnable = new System.Windows.Forms.CheckBox();
            this.numEndXMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numEndXMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numEndYMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numEndYMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.grpTolerances = new System.Windows.Forms.GroupBox();
            this.cboPointType = new System.Windows.Forms.ComboBox();
            this.lblPointType = new System.Windows.Forms.Label();
            this.grpRegions = new System.Windows.Forms.GroupBox();
            this.cboDirectionSelectionMode = new System.Windows.Forms.ComboBox();
            this.lblDirectionSelectionMode = new System.Windows.Forms.Label();
            this.lblAngle = new System.Windows.Forms.Label();
            this.numAngle = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cogDegRadBtnAngle = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.lblAngleSelectedSpace = new System.Windows.Forms.Label();
            this.cboAngleSelectedSpace = new System.Windows.Forms.ComboBox();
            this.cboLineSegment = new System.Windows.Forms.ComboBox();
            this.lblLineSegment = new System.Windows.Forms.Label();
            this.cboDirectionRelativeToLineSegment = new System.Windows.Forms.ComboBox();
            this.lblDirectionRelativeToLineSegment = new System.Windows.Forms.Label();
            this.panelPredefinedList = new System.Windows.Forms.Panel();
            this.panelAngle = new System.Windows.Forms.Panel();
            this.panelDirectionFromLineSegment = new System.Windows.Forms.Panel();
            this.cogRegionCtrl = new Cognex.VisionPro.CogRegionEditV2();
            this.grpTolerances.SuspendLayout();
            this.grpRegions.SuspendLayout();
            this.panelPredefinedList.SuspendLayout();
            this.panelAngle.SuspendLayout();
            this.panelDirectionFromLineSegment.SuspendLayout();
            this.SuspendLayout();
            //
            // btnAddRegion
            //
            this.btnAddRegion.Location = new System.Drawing.Point(153, 12);
            this.btnAddRegion.Name = "btnAddRegion";
            this.btnAddRegion.Size = new System.Drawing.Size(60, 23);
            this.btnAddRegion.TabIndex = 10;
            this.btnAddRegion.Text = "~Add";
            this.btnAddRegion.UseVisualStyleBackColor = true;
            this.btnAddRegion.Click += new System.EventHandler(this.btnAddRegion_Click);
            //
            // cboRegion
            //
            this.cboRegion.FormattingEnabled = true;
            this.cboRegion.Location = new System.Drawing.Point(70, 38);
            this.cboRegion.Name = "cboRegion";
            this.cboRegion.Size = new System.Drawing.Size(62, 21);
            this.cboRegion.TabIndex = 11;
            this.cboRegion.SelectedIndexChanged += new System.EventHandler(this.cboRegion_SelectedIndexChanged);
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
            // lblMin
            //
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(75, 11);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(31, 13);
            this.lblMin.TabIndex = 20;
            this.lblMin.Text = "~Min";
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
            // chkXEnable
            //
            this.chkXEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkXEnable, true);
            this.chkXEnable.Location = new System.Drawing.Point(9, 25);
            this.chkXEnable.Name = "chkXEnable";
            this.mPropertyProvider.SetPath(this.chkXEnable, "XTolerance.Enabled");
            this.chkXEnable.Size = new System.Drawing.Size(40, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkXEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.Allowed);
            this.chkXEnable.TabIndex = 27;
            this.chkXEnable.Text = "~X";
            this.chkXEnable.UseVisualStyleBackColor = true;
            //
            // chkYEnable
            //
            this.chkYEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkYEnable, true);
            this.chkYEnable.Location = new System.Drawing.Point(9, 45);
            this.chkYEnable.Name = "chkYEnable";
            this.mPropertyProvider.SetPath(this.chkYEnable, "YTolerance.Enabled");
            this.chkYEnable.Size = new System.Drawing.Size(40, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkYEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.Allowed);
            this.chkYEnable.TabIndex = 28;
            this.chkYEnable.Text = "~Y";
            this.chkYEnable.UseVisualStyleBackColor = true;
            //
            // numEndXMin
            //
            this.mElectricProvider.SetElectric(this.numEndXMin, true);
            this.numEndXMin.Location = new System.Drawing.Point(75, 25);
            this.numEndXMin.Name = "numEndXMin";
            this.mPropertyProvider.SetPath(this.numEndXMin, "XTolerance.Min");
            this.numEndXMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndXMin, Cognex.VisionPro.CogSubjectInUseModeConstants.Allowed);
            this.numEndXMin.TabIndex = 35;
            //
            // numEndXMax
            //
            this.mElectricProvider.SetElectric(this.numEndXMax, true);
            this.numEndXMax.Location = new System.Drawing.Point(153, 25);
            this.numEndXMax.Name = "numEndXMax";
            this.mPropertyProvider.SetPath(this.numEndXMax, "XTolerance.Max");
            this.numEndXMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndXMax, Cognex.VisionPro.CogSubjectInUseModeConstants.Allowed);
            this.numEndXMax.TabIndex = 36;
            //
            // numEndYMin
            //
            this.mElectricProvider.SetElectric(this.numEndYMin, true);
            this.numEndYMin.Location = new System.Drawing.Point(75, 45);
            this.numEndYMin.Name = "numEndYMin";
            this.mPropertyProvider.SetPath(this.numEndYMin, "YTolerance.Min");
            this.numEndYMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndYMin, Cognex.VisionPro.CogSubjectInUseModeConstants.Allowed);
            this.numEndYMin.TabIndex = 37;
            //
            // numEndYMax
            //
            this.mElectricProvider.SetElectric(this.numEndYMax, true);
            this.numEndYMax.Location = new System.Drawing.Point(153, 45);
            this.numEndYMax.Name = "numEndYMax";
            this.mPropertyProvider.SetPath(this.numEndYMax, "YTolerance.Max");
            this.numEndYMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndYMax, Cognex.VisionPro.CogSubjectInUseModeConstants.Allowed);
            this.numEndYMax.TabIndex = 38;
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
            this.grpTolerances.Location = new System.Drawing.Point(4, 137);
            this.grpTolerances.Name = "grpTolerances";
            this.grpTolerances.Size = new System.Drawing.Size(221, 74);
            this.grpTolerances.TabIndex = 39;
            this.grpTolerances.TabStop = false;
            this.grpTolerances.Text = "~Tolerances";
            //
            // cboPointType
            //
            this.cboPointType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboPointType, true);
            this.cboPointType.FormattingEnabled = true;
            this.cboPointType.Location = new System.Drawing.Point(84, 3);
            this.cboPointType.Name = "cboPointType";
            this.mPropertyProvider.SetPath(this.cboPointType, "PointType");
            this.cboPointType.Size = new System.Drawing.Size(129, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboPointType, Cognex.VisionPro.CogSubjectInUseModeConstants.Allowed);
            this.cboPointType.TabIndex = 40;
            //
            // lblPointType
            //
            this.lblPointType.AutoSize = true;
            this.lblPointType.Location = new System.Drawing.Point(-1, 6);
            this.lblPointType.Name = "lblPointType";
            this.lblPointType.Size = new System.Drawing.Size(68, 13);
            this.lblPointType.TabIndex = 41;
            this.lblPointType.Text = "~Point Type:";
            //
            // grpRegions
            //
            this.grpRegions.Controls.Add(this.btnDeleteRegion);
            this.grpRegions.Controls.Add(this.btnAddRegion);
            this.grpRegions.Controls.Add(this.lblRegionIndex);
            this.grpRegions.Controls.Add(this.cboRegion);
            this.grpRegions.Location = new System.Drawing.Point(4, 210);
            this.grpRegions.Name = "grpRegions";
            this.grpRegions.Size = new System.Drawing.Size(221, 66);
            this.grpRegions.TabIndex = 42;
            this.grpRegions.TabStop = false;
            this.grpRegions.Text = "~Regions";
            //
            // cboDirectionSelectionMode
            //
            this.cboDirectionSelectionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboDirectionSelectionMode, true);
            this.cboDirectionSelectionMode.FormattingEnabled = true;
            this.cboDirectionSelectionMode.Location = new System.Drawing.Point(10, 24);
            this.cboDirectionSelectionMode.Name = "cboDirectionSelectionMode";
            this.mPropertyProvider.SetPath(this.cboDirectionSelectionMode, "DirectionSelectionMode");
            this.cboDirectionSelectionMode.Size = new System.Drawing.Size(207, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboDirectionSelectionMode, Cognex.VisionPro.CogSubjectInUseModeConstants.Allowed);
            this.cboDirectionSelectionMode.TabIndex = 40;
            //
            // lblDirectionSelectionMode
            //
            this.lblDirectionSelectionMode.AutoSize = true;
            this.lblDirectionSelectionMode.Location = new System.Drawing.Point(3, 7);
            this.lblDirectionSelectionMode.Name = "lblDirectionSelectionMode";
            this.lblDirectionSelectionMode.Size = new System.Drawing.Size(130, 13);
            this.lblDirectionSelectionMode.TabIndex = 41;
            this.lblDirectionSelectionMode.Text = "~DirectionSelectionMode:";
            //
            // lblAngle
            //
            this.lblAngle.AutoSize = true;
            this.lblAngle.Location = new System.Drawing.Point(-1, 9);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(41, 13);
            this.lblAngle.TabIndex = 43;
            this.lblAngle.Text = "~Angle";
            //
            // numAngle
            //
            this.mElectricProvider.SetElectric(this.numAngle, true);
            this.numAngle.Location = new System.Drawing.Point(86, 6);
            this.numAngle.Name = "numAngle";
            this.mPropertyProvider.SetPath(this.numAngle, "Angle");
            this.numAngle.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAngle, Cognex.VisionPro.CogSubjectInUseModeConstants.Allowed);
            this.numAngle.TabIndex = 35;
            //
            // cogDegRadBtnAngle
            //
            this.cogDegRadBtnAngle.Location = new System.Drawing.Point(154, 5);
            this.cogDegRadBtnAngle.Name = "cogDegRadBtnAngle";
            this.cogDegRadBtnAngle.NumericControl = this.numAngle;
            this.cogDegRadBtnAngle.Size = new System.Drawing.Size(36, 23);
            this.cogDegRadBtnAngle.TabIndex = 44;
            this.cogDegRadBtnAngle.UseVisualStyleBackColor = true;
            //
            // lblAngleSelectedSpace
            //
            this.lblAngleSelectedSpace.AutoSize = true;
            this.lblAngleSelectedSpace.Location = new System.Drawing.Point(-1, 38);
            this.lblAngleSelectedSpace.Name = "lblAngleSelectedSpace";
            this.lblAngleSelectedSpace.Size = new System.Drawing.Size(114, 13);
            this.lblAngleSelectedSpace.TabIndex = 43;
            this.lblAngleSelectedSpace.Text = "~AngleSelectedSpace";
            //
            // cboAngleSelectedSpace
            //
            this.cboAngleSelectedSpace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboAngleSelectedSpace, true);
            this.cboAngleSelectedSpace.FormattingEnabled = true;
            this.cboAngleSelectedSpace.Location = new System.Drawing.Point(2, 54);
            this.cboAngleSelectedSpace.Name = "cboAngleSelectedSpace";
            this.mPropertyProvider.SetPath(this.cboAngleSelectedSpace, "AngleSelectedSpace");
            this.cboAngleSelectedSpace.Size = new System.Drawing.Size(211, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboAngleSelectedSpace, Cognex.VisionPro.CogSubjectInUseModeConstants.Allowed);
            this.cboAngleSelectedSpace.TabIndex = 40;
            //
            // cboLineSegment
            //
            this.cboLineSegment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLineSegment.FormattingEnabled = true;
            this.cboLineSegment.Location = new System.Drawing.Point(6, 24);
            this.cboLineSegment.Name = "cboLineSegment";
            this.cboLineSegment.Size = new System.Drawing.Size(207, 21);
            this.cboLineSegment.TabIndex = 40;
            this.cboLineSegment.SelectedIndexChanged += new System.EventHandler(this.cboLineSegment_SelectedIndexChanged);
            //
            // lblLineSegment
            //
            this.lblLineSegment.AutoSize = true;
            this.lblLineSegment.Location = new System.Drawing.Point(-1, 8);
            this.lblLineSegment.Name = "lblLineSegment";
            this.lblLineSegment.Size = new System.Drawing.Size(76, 13);
            this.lblLineSegment.TabIndex = 43;
            this.lblLineSegment.Text = "~LineSegment";
            //
            // cboDirectionRelativeToLineSegment
            //
            this.cboDirectionRelativeToLineSegment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDirectionRelativeToLineSegment.FormattingEnabled = true;
            this.cboDirectionRelativeToLineSegment.Location = new System.Drawing.Point(6, 68);
            this.cboDirectionRelativeToLineSegment.Name = "cboDirectionRelativeToLineSegment";
            this.cboDirectionRelativeToLineSegment.Size = new System.Drawing.Size(207, 21);
            this.cboDirectionRelativeToLineSegment.TabIndex = 40;
            //
            // lblDirectionRelativeToLineSegment
            //
            this.lblDirectionRelativeToLineSegment.AutoSize = true;
            this.lblDirectionRelativeToLineSegment.Location = new System.Drawing.Point(-1, 50);
            this.lblDirectionRelativeToLineSegment.Name = "lblDirectionRelativeToLineSegment";
            this.lblDirectionRelativeToLineSegment.Size = new System.Drawing.Size(170, 13);
            this.lblDirectionRelativeToLineSegment.TabIndex = 43;
            this.lblDirectionRelativeToLineSegment.Text = "~DirectionRelativeToLineSegment";
            //
            // panelPredefinedList
            //
            this.panelPredefinedList.Controls.Add(this.lblPointType);
            this.panelPredefinedList.Controls.Add(this.cboPointType);
            this.panelPredefinedList.Location = new System.Drawing.Point(4, 45);
            this.panelPredefinedList.Name = "panelPredefinedList";
            this.panelPredefinedList.Size = new System.Drawing.Size(221, 93);
            this.panelPredefinedList.TabIndex = 45;
            //
            // panelAngle
            //
            this.panelAngle.Controls.Add(this.lblAngle);
            this.panelAngle.Controls.Add(this.numAngle);
            this.panelAngle.Controls.Add(this.cogDegRadBtnAngle);
            this.panelAngle.Controls.Add(this.cboAngleSelectedSpace);
            this.panelAngle.Controls.Add(this.lblAngleSelectedSpace);
            this.panelAngle.Location = new System.Drawing.Point(4, 45);
            this.panelAngle.Name = "panelAngle";
            this.panelAngle.Size = new System.Drawing.Size(221, 93);
            this.panelAngle.TabIndex = 46;
            //
            // panelDirectionFromLineSegment
            //
            this.panelDirectionFromLineSegment.Controls.Add(this.cboDirectionRelativeToLineSegment);
            this.panelDirectionFromLineSegment.Controls.Add(this.cboLineSegment);
            this.panelDirectionFromLineSegment.Controls.Add(this.lblLineSegment);
            this.panelDirectionFromLineSegment.Controls.Add(this.lblDirectionRelativeToLineSegment);
            this.panelDirectionFromLineSegment.Location = new System.Drawing.Point(4, 45);
            this.panelDirectionFromLineSegment.Name = "panelDirectionFromLineSegment";
            this.panelDirectionFromLineSegment.Size = new System.Drawing.Size(221, 93);
            this.panelDirectionFromLineSegment.TabIndex = 47;
            //
            // cogRegionCtrl
            //
            this.cogRegionCtrl.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.CogRectangleAffine;
            this.cogRegionCtrl.Location = new System.Drawing.Point(231, 3);
            this.cogRegionCtrl.MaximumSize = new System.Drawing.Size(224, 268);
            this.cogRegionCtrl.MinimumSize = new System.Drawing.Size(224, 268);
            this.cogRegionCtrl.Name = "cogRegionCtrl";
            this.cogRegionCtrl.Size = new System.Drawing.Size(224, 268);
            this.cogRegionCtrl.TabIndex = 14;
            //
            // Cog3DRangeImageCrossSectionExtractPointEditV2
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDirectionFromLineSegment);
            this.Controls.Add(this.panelAngle);
            this.Controls.Add(this.panelPredefinedList);
            this.Controls.Add(this.grpRegions);
            this.Controls.Add(this.lblDirectionSelectionMode);
            this.Controls.Add(this.cboDirectionSelectionMode);
            this.Controls.Add(this.grpTolerances);
            this.Controls.Add(this.cogRegionCtrl);
            this.Name = "Cog3DRangeImageCrossSectionExtractPointEditV2";
            this.Size = new System.Drawing.Size(472, 277);
            this.Load += new System.EventHandler(this.Cog3DRangeImageCrossSectionExtractPointEditV2_Load);
            this.grpTolerances.ResumeLayout(false);
            this.grpTolerances.PerformLayout();
            this.grpRegions.ResumeLayout(false);
            this.grpRegions.PerformLayout();
            this.panelPredefinedList.ResumeLayout(false);
            this.panelPredefinedList.PerformLayout();
            this.panelAngle.ResumeLayout(false);
            this.panelAngle.PerformLayout();
            this.panelDirectionFromLineSegment.ResumeLayout(false);
            this.panelDirectionFromLineSegment.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
