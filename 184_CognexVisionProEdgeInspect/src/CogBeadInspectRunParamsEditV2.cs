/*
 * Presents the run parameters of a bead inspection as labels, check boxes and numeric boxes, each
 * bound by the property provider to a named property path on the Subject. The constructor builds
 * the controls, creates one gate per enable flag, localizes text and applies read-only state, in
 * that order. When a gate's flag changes, it greys out the matching numeric box. Every gate and
 * the nested mask-and-fill editor are re-pointed whenever a new Subject arrives. Dispose releases
 * the gates before clearing the Subject.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.EdgeInspect
{
	[ToolboxItem(true)]
	public class CogBeadInspectRunParamsEditV2 : CogEditControlBaseV2
	{
		/// <summary>
		/// Set only by ApplyReadOnly and read by the gate handlers. In read-only mode they never
		/// add a forced-disabled state on top of the forced read-only one.
		/// </summary>
		bool mReadOnlyMode;

        #region constructors...

        public CogBeadInspectRunParamsEditV2()
			: this(false, false, false) {}

		/// <summary>
		/// Every gate made by CreateGate lands here, so InitializeFromSubject can rebind them all
		/// and Dispose can release them. As a field initializer it exists before the constructor
		/// body calls InitializeRunParams.
		/// </summary>
		readonly List<ICogGate> mGates = new List<ICogGate>();

		/// <summary>
		/// readOnly defaults to false. subjectInUse is applied last, after every control exists and
		/// read-only state is in place.
		/// </summary>
		public CogBeadInspectRunParamsEditV2(bool subjectInUse, bool enableDelegateQueuing, bool readOnly = false) : base(false, enableDelegateQueuing)
		{
			// Must come first: the registration, gates, localization and read-only calls below all
			// touch controls this call creates.
			InitializeComponent();

			RegisterComponent(mBeadInspectMaskAndFillEdgeEdit);

			InitializeRunParams();
			LocalizeStrings();

			ApplyReadOnly(readOnly);

			SubjectInUse = subjectInUse;
		}

        #endregion

        #region properties...

        /// <summary>
        /// Switches the editor between editable and view-only. Labels are dimmed, each listed check
        /// box and numeric box is forced read-only through the property provider, and the nested
        /// editor gets the same flag. Passing false lifts all of these again.
        /// </summary>
        internal void ApplyReadOnly(bool readOnly)
		{
			mReadOnlyMode = readOnly;

			AssertSafe();

			mBeadInspectMaskAndFillEdgeEdit.ApplyReadOnly(readOnly);

			lblStepThreshold.Enabled = !readOnly;
			lblWidth.Enabled = !readOnly;
			lblCoverage.Enabled = !readOnly;
			lblonsecutiveFailingCalipersMin.Enabled = !readOnly;
			lblAbsoluteDistanceThreshold.Enabled = !readOnly;
			lblContrastThreshold.Enabled = !readOnly;
			mCoverageMinLabel.Enabled = !readOnly;
			mCoverageMaxLabel.Enabled = !readOnly;
			mWidthMinLabel.Enabled = !readOnly;
			mWidthMaxLabel.Enabled = !readOnly;

			mPropertyProvider.SetForceReadOnly(chkEnableStepThreshold, readOnly);
			mPropertyProvider.SetForceReadOnly(chkEnableWidthMin, readOnly);
			mPropertyProvider.SetForceReadOnly(chkEnableWidthMax, readOnly);
			mPropertyProvider.SetForceReadOnly(chkEnableCoverageMin, readOnly);
			mPropertyProvider.SetForceReadOnly(chkEnableCoverageMax, readOnly);

			mPropertyProvider.SetForceReadOnly(numStepThreshold, readOnly);
			mPropertyProvider.SetForceReadOnly(numWidthMin, readOnly);
			mPropertyProvider.SetForceReadOnly(numWidthMax, readOnly);
			mPropertyProvider.SetForceReadOnly(numCoverageMin, readOnly);
			mPropertyProvider.SetForceReadOnly(numCoverageMax, readOnly);
			mPropertyProvider.SetForceReadOnly(numConsecutiveFailCalipersMin, readOnly);
			mPropertyProvider.SetForceReadOnly(numAbsDistThresh, readOnly);
			mPropertyProvider.SetForceReadOnly(numContrastThreshold, readOnly);
		}

		void InitializeRunParams()
		{
			AssertSubjectNotInUseBecauseInConstructor();

			// Each gate watches one enable flag on the Subject. Worked case: not read-only,
			// Subject set, CoverageMaxEnabled false gives disabled = true, so numCoverageMax is
			// greyed out. Turning the flag on, having no Subject, or being in read-only mode gives
			// false and removes the forced disable.
			CreateGate("CoverageMaxEnabled").Changed += (e, r) =>
				{
					AssertSafe();
					bool disabled = (mReadOnlyMode == false) && (Subject != null) && (Subject.CoverageMaxEnabled == false);
					mPropertyProvider.SetForceDisabled(numCoverageMax, disabled);
				};
			CreateGate("CoverageMinEnabled").Changed += (e, r) =>
				{
					AssertSafe();
					bool disabled = (mReadOnlyMode == false) && (Subject != null) && (Subject.CoverageMinEnabled == false);
					mPropertyProvider.SetForceDisabled(numCoverageMin, disabled);
				};
			CreateGate("WidthMaxEnabled").Changed += (e, r) =>
				{
					AssertSafe();
					bool disabled = (mReadOnlyMode == false) && (Subject != null) && (Subject.WidthMaxEnabled == false);
					mPropertyProvider.SetForceDisabled(numWidthMax, disabled);
				};
			CreateGate("WidthMinEnabled").Changed += (e, r) =>
				{
					AssertSafe();
					bool disabled = (mReadOnlyMode == false) && (Subject != null) && (Subject.WidthMinEnabled == false);
					mPropertyProvider.SetForceDisabled(numWidthMin, disabled);
				};
			CreateGate("StepThresholdEnabled").Changed += (e, r) =>
				{
					AssertSafe();
					bool disabled = (mReadOnlyMode == false) && (Subject != null) && (Subject.StepThresholdEnabled == false);
					mPropertyProvider.SetForceDisabled(numStepThreshold, disabled);
				};
		}

		void AssertSubjectNotInUseBecauseInConstructor()
		{}

		/// <summary>
		/// The gate is built against whatever Subject is set at call time, and
		/// InitializeFromSubject later replaces it. The path is passed through unchanged, and each
		/// call adds one entry to mGates.
		/// </summary>
		ICogGate CreateGate(params string[] path)
		{
			AssertSafe();
			ICogGate gate = new CogGate(this, Subject, path);
			mGates.Add(gate);
			return gate;
		}
		#endregion

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogBeadInspectRunParams Subject
		{
			// The base keeps the subject untyped. A non-null subject of another type fails this
			// cast with InvalidCastException.
			get { return (CogBeadInspectRunParams) GetSubject(); }
			set { SetSubject(value); }
		}

		/// <summary>
		/// The base handles the new Subject first. The gates are then rebound so their flag watches
		/// follow the new object, and the nested editor is handed the same Subject so both editors
		/// work on one object.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			foreach (ICogGate gate in mGates)
			{
				gate.Subject = Subject;
			}

			AssertSafe();

			mBeadInspectMaskAndFillEdgeEdit.Subject = Subject;
		}

		/// <summary>
		/// Replaces the "~" placeholder texts set by the designer with resource text. The coverage
		/// and width Min/Max labels share the RkMin and RkMax keys, and each enable check box
		/// shares the tooltip key of the label beside it.
		/// </summary>
		void LocalizeStrings()
		{
			lblContrastThreshold.Text = LocalizeString("RkContrastThreshold");
            lblAbsoluteDistanceThreshold.Text = LocalizeString("RkAbsoluteDistanceThreshold");
            lblonsecutiveFailingCalipersMin.Text = LocalizeString("RkConsecutiveFailCalipersMin");
			lblCoverage.Text = LocalizeString("RkCoverage");
			mCoverageMinLabel.Text = LocalizeString("RkMin");
			mCoverageMaxLabel.Text = LocalizeString("RkMax");
			lblWidth.Text = LocalizeString("RkWidth");
			mWidthMinLabel.Text = LocalizeString("RkMin");
			mWidthMaxLabel.Text = LocalizeString("RkMax");
			lblStepThreshold.Text = LocalizeString("RkStepThreshold");

			ToolTipSet(lblContrastThreshold,    "RkContrastThresholdToolTip");
            ToolTipSet(lblAbsoluteDistanceThreshold,    "RkAbsoluteDistanceThresholdToolTip");
            ToolTipSet(lblonsecutiveFailingCalipersMin,    "RkConsecutiveFailCalipersMinToolTip");

            ToolTipSet(lblCoverage,         "RkCoverageToolTip");
			ToolTipSet(mCoverageMinLabel,   "RkCoverageMinToolTip");
			ToolTipSet(chkEnableCoverageMin,  "RkCoverageMinToolTip");
			ToolTipSet(mCoverageMaxLabel,   "RkCoverageMaxToolTip");
			ToolTipSet(chkEnableCoverageMax,  "RkCoverageMaxToolTip");

            ToolTipSet(lblWidth,            "RkWidthToolTip");
			ToolTipSet(mWidthMinLabel,      "RkWidthMinToolTip");
			ToolTipSet(chkEnableWidthMin,     "RkWidthMinToolTip");
			ToolTipSet(mWidthMaxLabel,      "RkWidthMaxToolTip");
			ToolTipSet(chkEnableWidthMax,     "RkWidthMaxToolTip");

			ToolTipSet(lblStepThreshold,    "RkStepThresholdToolTip");
			ToolTipSet(chkEnableStepThreshold, "RkStepThresholdToolTip");

            ToolTipSet(numContrastThreshold, "RkContrastThresholdNumToolTip");
            ToolTipSet(numAbsDistThresh, "RkAbsoluteDistanceThresholdNumToolTip");
            ToolTipSet(numConsecutiveFailCalipersMin, "RkConsecutiveFailCalipersMinNumToolTip");
            ToolTipSet(numCoverageMin,      "RkCoverageMinNumToolTip");
			ToolTipSet(numCoverageMax,      "RkCoverageMaxNumToolTip");
			ToolTipSet(numWidthMin,         "RkWidthMinNumToolTip");
			ToolTipSet(numWidthMax,         "RkWidthMaxNumToolTip");
			ToolTipSet(numStepThreshold,    "RkStepThresholdNumToolTip");
		}

		/// <summary>
		/// Looks the key up among the resources named by CogResourceKeys. It is static because it
		/// uses no instance state.
		/// </summary>
		static string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(Cognex.VisionPro.EdgeInspect.Controls.Resources.CogResourceKeys), key);
		}

		/// <summary>
		/// The localized text goes through CogHandy.WrapText with 100 as its limit before it
		/// becomes the tooltip. This means a long text is not shown as one line.
		/// </summary>
		void ToolTipSet(Control target, string key)
		{
			mToolTips.SetToolTip(target, CogHandy.WrapText(LocalizeString(key), 100));
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblStepThreshold;
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.Label lblCoverage;
		private System.Windows.Forms.Label lblonsecutiveFailingCalipersMin;
		private System.Windows.Forms.Label lblAbsoluteDistanceThreshold;
		private System.Windows.Forms.Label lblContrastThreshold;
		private System.Windows.Forms.CheckBox chkEnableStepThreshold;
		private System.Windows.Forms.CheckBox chkEnableWidthMin;
		private System.Windows.Forms.CheckBox chkEnableWidthMax;
		private System.Windows.Forms.CheckBox chkEnableCoverageMin;
		private System.Windows.Forms.CheckBox chkEnableCoverageMax;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numStepThreshold;
		/// <summary>
		/// Designer bounds: numWidthMin lies above 1e-05 (exclusive) up to 0.99999, and numWidthMax
		/// lies above 1.00001 (exclusive) up to 9.99999. So a minimum stays under 1 and a maximum
		/// over 1. The coverage boxes use the same pair of ranges, except that numCoverageMax also
		/// excludes its maximum.
		/// </summary>
		private Cognex.VisionPro.Implementation.CogNumericUpDown numWidthMin;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numWidthMax;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numCoverageMin;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numCoverageMax;
		/// <summary>
		/// Whole-count box limited by the designer to 1 through 10, starting at 3.
		/// numContrastThreshold is similar, spanning 1 to 255.
		/// </summary>
		private Cognex.VisionPro.Implementation.CogNumericUpDown numConsecutiveFailCalipersMin;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numAbsDistThresh;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numContrastThreshold;
		private System.Windows.Forms.Label mCoverageMinLabel;
		private System.Windows.Forms.Label mCoverageMaxLabel;
		private System.Windows.Forms.Label mWidthMinLabel;
		private System.Windows.Forms.Label mWidthMaxLabel;
		private Cognex.VisionPro.EdgeInspect.CogBeadInspectMaskAndFillEdgeEditV2 mBeadInspectMaskAndFillEdgeEdit;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Gates are disposed first, then Subject is cleared through the same SetSubject path
			// as any other assignment, then the designer container. Base cleanup runs last whether
			// or not disposing is true.
			if (disposing)
			{
				foreach (ICogGate gate in mGates)
				{
					gate.Dispose();
				}

				Subject = null;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblStepThreshold = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblCoverage = new System.Windows.Forms.Label();
            this.lblonsecutiveFailingCalipersMin = new System.Windows.Forms.Label();
            this.lblAbsoluteDistanceThreshold = new System.Windows.Forms.Label();
            this.lblContrastThreshold = new System.Windows.Forms.Label();
            this.chkEnableStepThreshold = new System.Windows.Forms.CheckBox();
            this.chkEnableWidthMin = new System.Windows.Forms.CheckBox();
            this.chkEnableWidthMax = new System.Windows.Forms.CheckBox();
            this.chkEnableCoverageMin = new System.Windows.Forms.CheckBox();
            this.chkEnableCoverageMax = new System.Windows.Forms.CheckBox();
            this.numStepThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numWidthMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numWidthMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numCoverageMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numCoverageMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numConsecutiveFailCalipersMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numAbsDistThresh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numContrastThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.mCoverageMinLabel = new System.Windows.Forms.Label();
            this.mCoverageMaxLabel = new System.Windows.Forms.Label();
            this.mWidthMinLabel = new System.Windows.Forms.Label();
            this.mWidthMaxLabel = new System.Windows.Forms.Label();
            this.mBeadInspectMaskAndFillEdgeEdit = new Cognex.VisionPro.EdgeInspect.CogBeadInspectMaskAndFillEdgeEditV2();
            this.SuspendLayout();
            // 
            // lblStepThreshold
            // 
            this.lblStepThreshold.Location = new System.Drawing.Point(10, 106);
            this.lblStepThreshold.Name = "lblStepThreshold";
            this.lblStepThreshold.Size = new System.Drawing.Size(185, 13);
            this.lblStepThreshold.TabIndex = 41;
            this.lblStepThreshold.Text = "~Step Threshold:";
            this.lblStepThreshold.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblWidth
            // 
            this.lblWidth.Location = new System.Drawing.Point(10, 86);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(135, 13);
            this.lblWidth.TabIndex = 39;
            this.lblWidth.Text = "~Width:";
            this.lblWidth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCoverage
            // 
            this.lblCoverage.Location = new System.Drawing.Point(10, 66);
            this.lblCoverage.Name = "lblCoverage";
            this.lblCoverage.Size = new System.Drawing.Size(135, 13);
            this.lblCoverage.TabIndex = 37;
            this.lblCoverage.Text = "~Coverage:";
            this.lblCoverage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblonsecutiveFailingCalipersMin
            // 
            this.lblonsecutiveFailingCalipersMin.Location = new System.Drawing.Point(10, 46);
            this.lblonsecutiveFailingCalipersMin.Name = "lblonsecutiveFailingCalipersMin";
            this.lblonsecutiveFailingCalipersMin.Size = new System.Drawing.Size(205, 13);
            this.lblonsecutiveFailingCalipersMin.TabIndex = 36;
            this.lblonsecutiveFailingCalipersMin.Text = "~Consecutive Failing Calipers:";
            this.lblonsecutiveFailingCalipersMin.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAbsoluteDistanceThreshold
            // 
            this.lblAbsoluteDistanceThreshold.Location = new System.Drawing.Point(10, 26);
            this.lblAbsoluteDistanceThreshold.Name = "lblAbsoluteDistanceThreshold";
            this.lblAbsoluteDistanceThreshold.Size = new System.Drawing.Size(205, 13);
            this.lblAbsoluteDistanceThreshold.TabIndex = 35;
            this.lblAbsoluteDistanceThreshold.Text = "~Absolute Distance Threshold:";
            this.lblAbsoluteDistanceThreshold.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblContrastThreshold
            // 
            this.lblContrastThreshold.Location = new System.Drawing.Point(10, 6);
            this.lblContrastThreshold.Name = "lblContrastThreshold";
            this.lblContrastThreshold.Size = new System.Drawing.Size(205, 13);
            this.lblContrastThreshold.TabIndex = 34;
            this.lblContrastThreshold.Text = "~Contrast Threshold:";
            this.lblContrastThreshold.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkEnableStepThreshold
            // 
            this.chkEnableStepThreshold.AutoSize = true;
            this.chkEnableStepThreshold.Enabled = false;
            this.chkEnableStepThreshold.Location = new System.Drawing.Point(202, 106);
            this.chkEnableStepThreshold.Name = "chkEnableStepThreshold";
            this.mPropertyProvider.SetPath(this.chkEnableStepThreshold, "StepThresholdEnabled");
            this.chkEnableStepThreshold.Size = new System.Drawing.Size(15, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkEnableStepThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.PreventChanges);
            this.chkEnableStepThreshold.TabIndex = 32;
            this.chkEnableStepThreshold.UseVisualStyleBackColor = true;
            // 
            // chkEnableWidthMin
            // 
            this.chkEnableWidthMin.AutoSize = true;
            this.chkEnableWidthMin.Enabled = false;
            this.chkEnableWidthMin.Location = new System.Drawing.Point(202, 86);
            this.chkEnableWidthMin.Name = "chkEnableWidthMin";
            this.mPropertyProvider.SetPath(this.chkEnableWidthMin, "WidthMinEnabled");
            this.chkEnableWidthMin.Size = new System.Drawing.Size(15, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkEnableWidthMin, Cognex.VisionPro.CogSubjectInUseModeConstants.PreventChanges);
            this.chkEnableWidthMin.TabIndex = 28;
            this.chkEnableWidthMin.UseVisualStyleBackColor = true;
            // 
            // chkEnableWidthMax
            // 
            this.chkEnableWidthMax.AutoSize = true;
            this.chkEnableWidthMax.Enabled = false;
            this.chkEnableWidthMax.Location = new System.Drawing.Point(370, 86);
            this.chkEnableWidthMax.Name = "chkEnableWidthMax";
            this.mPropertyProvider.SetPath(this.chkEnableWidthMax, "WidthMaxEnabled");
            this.chkEnableWidthMax.Size = new System.Drawing.Size(15, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkEnableWidthMax, Cognex.VisionPro.CogSubjectInUseModeConstants.PreventChanges);
            this.chkEnableWidthMax.TabIndex = 30;
            this.chkEnableWidthMax.UseVisualStyleBackColor = true;
            // 
            // chkEnableCoverageMin
            // 
            this.chkEnableCoverageMin.AutoSize = true;
            this.chkEnableCoverageMin.Enabled = false;
            this.chkEnableCoverageMin.Location = new System.Drawing.Point(202, 66);
            this.chkEnableCoverageMin.Name = "chkEnableCoverageMin";
            this.mPropertyProvider.SetPath(this.chkEnableCoverageMin, "CoverageMinEnabled");
            this.chkEnableCoverageMin.Size = new System.Drawing.Size(15, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkEnableCoverageMin, Cognex.VisionPro.CogSubjectInUseModeConstants.PreventChanges);
            this.chkEnableCoverageMin.TabIndex = 24;
            this.chkEnableCoverageMin.UseVisualStyleBackColor = true;
            // 
            // chkEnableCoverageMax
            // 
            this.chkEnableCoverageMax.AutoSize = true;
            this.chkEnableCoverageMax.Enabled = false;
            this.chkEnableCoverageMax.Location = new System.Drawing.Point(370, 66);
            this.chkEnableCoverageMax.Name = "chkEnableCoverageMax";
            this.mPropertyProvider.SetPath(this.chkEnableCoverageMax, "CoverageMaxEnabled");
            this.chkEnableCoverageMax.Size = new System.Drawing.Size(15, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkEnableCoverageMax, Cognex.VisionPro.CogSubjectInUseModeConstants.PreventChanges);
            this.chkEnableCoverageMax.TabIndex = 26;
            this.chkEnableCoverageMax.UseVisualStyleBackColor = true;
            // 
            // numStepThreshold
            // 
            this.numStepThreshold.Increment = 0.01;
            this.numStepThreshold.Location = new System.Drawing.Point(222, 102);
            this.numStepThreshold.Maximum = 1;
            this.numStepThreshold.Minimum = 1e-05;
            this.numStepThreshold.MinimumInclusive = false;
            this.numStepThreshold.Name = "numStepThreshold";
            this.mPropertyProvider.SetPath(this.numStepThreshold, "StepThreshold");
            this.numStepThreshold.Size = new System.Drawing.Size(68, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numStepThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.PreventChanges);
            this.numStepThreshold.TabIndex = 33;
            this.numStepThreshold.Value = 0.3;
            // 
            // numWidthMin
            // 
            this.numWidthMin.Increment = 0.01;
            this.numWidthMin.Location = new System.Drawing.Point(222, 82);
            this.numWidthMin.Maximum = 0.99999;
            this.numWidthMin.Minimum = 1e-05;
            this.numWidthMin.MinimumInclusive = false;
            this.numWidthMin.Name = "numWidthMin";
            this.mPropertyProvider.SetPath(this.numWidthMin, "WidthMin");
            this.numWidthMin.Size = new System.Drawing.Size(68, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numWidthMin, Cognex.VisionPro.CogSubjectInUseModeConstants.PreventChanges);
            this.numWidthMin.TabIndex = 29;
            this.numWidthMin.Value = 0.5;
            // 
            // numWidthMax
            // 
            this.numWidthMax.Increment = 0.01;
            this.numWidthMax.Location = new System.Drawing.Point(390, 82);
            this.numWidthMax.Maximum = 9.99999;
            this.numWidthMax.Minimum = 1.00001;
            this.numWidthMax.MinimumInclusive = false;
            this.numWidthMax.Name = "numWidthMax";
            this.mPropertyProvider.SetPath(this.numWidthMax, "WidthMax");
            this.numWidthMax.Size = new System.Drawing.Size(68, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numWidthMax, Cognex.VisionPro.CogSubjectInUseModeConstants.PreventChanges);
            this.numWidthMax.TabIndex = 31;
            this.numWidthMax.Value = 1.5;
            // 
            // numCoverageMin
            // 
            this.numCoverageMin.Increment = 0.01;
            this.numCoverageMin.Location = new System.Drawing.Point(222, 62);
            this.numCoverageMin.Maximum = 0.99999;
            this.numCoverageMin.Minimum = 1e-05;
            this.numCoverageMin.MinimumInclusive = false;
            this.numCoverageMin.Name = "numCoverageMin";
            this.mPropertyProvider.SetPath(this.numCoverageMin, "CoverageMin");
            this.numCoverageMin.Size = new System.Drawing.Size(68, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCoverageMin, Cognex.VisionPro.CogSubjectInUseModeConstants.PreventChanges);
            this.numCoverageMin.TabIndex = 25;
            this.numCoverageMin.Value = 0.5;
            // 
            // numCoverageMax
            // 
            this.numCoverageMax.Increment = 0.01;
            this.numCoverageMax.Location = new System.Drawing.Point(390, 62);
            this.numCoverageMax.Maximum = 9.99999;
            this.numCoverageMax.MaximumInclusive = false;
            this.numCoverageMax.Minimum = 1.00001;
            this.numCoverageMax.MinimumInclusive = false;
            this.numCoverageMax.Name = "numCoverageMax";
            this.mPropertyProvider.SetPath(this.numCoverageMax, "CoverageMax");
            this.numCoverageMax.Size = new System.Drawing.Size(68, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCoverageMax, Cognex.VisionPro.CogSubjectInUseModeConstants.PreventChanges);
            this.numCoverageMax.TabIndex = 27;
            this.numCoverageMax.Value = 1.5;
            // 
            // numConsecutiveFailCalipersMin
            // 
            this.numConsecutiveFailCalipersMin.Location = new System.Drawing.Point(222, 42);
            this.numConsecutiveFailCalipersMin.Maximum = 10;
            this.numConsecutiveFailCalipersMin.Minimum = 1;
            this.numConsecutiveFailCalipersMin.Name = "numConsecutiveFailCalipersMin";
            this.mPropertyProvider.SetPath(this.numConsecutiveFailCalipersMin, "ConsecutiveFailingCalipersMin");
            this.numConsecutiveFailCalipersMin.Size = new System.Drawing.Size(68, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numConsecutiveFailCalipersMin, Cognex.VisionPro.CogSubjectInUseModeConstants.PreventChanges);
            this.numConsecutiveFailCalipersMin.TabIndex = 23;
            this.numConsecutiveFailCalipersMin.Value = 3;
            // 
            // numAbsDistThresh
            // 
            this.numAbsDistThresh.Increment = 0.01;
            this.numAbsDistThresh.Location = new System.Drawing.Point(222, 22);
            this.numAbsDistThresh.Maximum = 2;
            this.numAbsDistThresh.Minimum = 1e-05;
            this.numAbsDistThresh.MinimumInclusive = false;
            this.numAbsDistThresh.Name = "numAbsDistThresh";
            this.mPropertyProvider.SetPath(this.numAbsDistThresh, "AbsoluteDistanceThreshold");
            this.numAbsDistThresh.Size = new System.Drawing.Size(68, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAbsDistThresh, Cognex.VisionPro.CogSubjectInUseModeConstants.PreventChanges);
            this.numAbsDistThresh.TabIndex = 22;
            this.numAbsDistThresh.Value = 0.5;
            // 
            // numContrastThreshold
            // 
            this.numContrastThreshold.Location = new System.Drawing.Point(222, 2);
            this.numContrastThreshold.Maximum = 255;
            this.numContrastThreshold.Minimum = 1;
            this.numContrastThreshold.Name = "numContrastThreshold";
            this.mPropertyProvider.SetPath(this.numContrastThreshold, "ContrastThreshold");
            this.numContrastThreshold.Size = new System.Drawing.Size(68, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numContrastThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.PreventChanges);
            this.numContrastThreshold.TabIndex = 21;
            this.numContrastThreshold.Value = 10;
            // 
            // mCoverageMinLabel
            // 
            this.mCoverageMinLabel.Location = new System.Drawing.Point(145, 66);
            this.mCoverageMinLabel.Name = "mCoverageMinLabel";
            this.mCoverageMinLabel.Size = new System.Drawing.Size(50, 13);
            this.mCoverageMinLabel.TabIndex = 50;
            this.mCoverageMinLabel.Text = "~Min:";
            this.mCoverageMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mCoverageMaxLabel
            // 
            this.mCoverageMaxLabel.Location = new System.Drawing.Point(295, 66);
            this.mCoverageMaxLabel.Name = "mCoverageMaxLabel";
            this.mCoverageMaxLabel.Size = new System.Drawing.Size(68, 13);
            this.mCoverageMaxLabel.TabIndex = 51;
            this.mCoverageMaxLabel.Text = "~Max:";
            this.mCoverageMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mWidthMinLabel
            // 
            this.mWidthMinLabel.Location = new System.Drawing.Point(145, 86);
            this.mWidthMinLabel.Name = "mWidthMinLabel";
            this.mWidthMinLabel.Size = new System.Drawing.Size(50, 13);
            this.mWidthMinLabel.TabIndex = 52;
            this.mWidthMinLabel.Text = "~Min:";
            this.mWidthMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mWidthMaxLabel
            // 
            this.mWidthMaxLabel.Location = new System.Drawing.Point(295, 86);
            this.mWidthMaxLabel.Name = "mWidthMaxLabel";
            this.mWidthMaxLabel.Size = new System.Drawing.Size(68, 13);
            this.mWidthMaxLabel.TabIndex = 53;
            this.mWidthMaxLabel.Text = "~Max:";
            this.mWidthMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mBeadInspectMaskAndFillEdgeEdit
            // 
            this.mBeadInspectMaskAndFillEdgeEdit.Location = new System.Drawing.Point(3, 124);
            this.mBeadInspectMaskAndFillEdgeEdit.Name = "mBeadInspectMaskAndFillEdgeEdit";
            this.mBeadInspectMaskAndFillEdgeEdit.Size = new System.Drawing.Size(475, 231);
            this.mBeadInspectMaskAndFillEdgeEdit.TabIndex = 40;
            // 
            // CogBeadInspectRunParamsEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mBeadInspectMaskAndFillEdgeEdit);
            this.Controls.Add(this.mWidthMaxLabel);
            this.Controls.Add(this.mWidthMinLabel);
            this.Controls.Add(this.mCoverageMaxLabel);
            this.Controls.Add(this.mCoverageMinLabel);
            this.Controls.Add(this.lblStepThreshold);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.lblCoverage);
            this.Controls.Add(this.lblonsecutiveFailingCalipersMin);
            this.Controls.Add(this.lblAbsoluteDistanceThreshold);
            this.Controls.Add(this.lblContrastThreshold);
            this.Controls.Add(this.chkEnableStepThreshold);
            this.Controls.Add(this.chkEnableWidthMin);
            this.Controls.Add(this.chkEnableWidthMax);
            this.Controls.Add(this.chkEnableCoverageMin);
            this.Controls.Add(this.chkEnableCoverageMax);
            this.Controls.Add(this.numStepThreshold);
            this.Controls.Add(this.numWidthMin);
            this.Controls.Add(this.numWidthMax);
            this.Controls.Add(this.numCoverageMin);
            this.Controls.Add(this.numCoverageMax);
            this.Controls.Add(this.numConsecutiveFailCalipersMin);
            this.Controls.Add(this.numAbsDistThresh);
            this.Controls.Add(this.numContrastThreshold);
            this.Name = "CogBeadInspectRunParamsEditV2";
            this.Size = new System.Drawing.Size(481, 352);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
