/*
 * Shows, read-only, the first entry of a line-fitting result collection: a line segment editor,
 * the normal angle, inlier count, coverage, polarity text, intensity, contrast, normalized
 * contrast, RMS error and max error. The constructor builds the layout, hides the segment editor's
 * fit-in-image button and collapses its row, registers the segment editor with the base class, and
 * localizes captions and tooltips. It sets SubjectInUse last. InitializeFromSubject reads element
 * 0 of the subject and fills every field from it, or falls back to zero or empty text when the
 * subject is null or empty. Polarity is turned into text through GetLinePolarityString.
 */
using Vision = MivaNix;
using System;
using System.Windows.Forms;

using MivaNix;
using MivaNix.LineMax;
using System.ComponentModel;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
	using Controls = Cognex.VisionProUI.Controls;
	/// <summary>
	/// User interface control to view line max results.
	/// </summary>
    internal class LineMaxResultEdit : Cognex.VisionProUI.Controls.EditControlBase
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Caption and value controls sit in the two columns of this table at rows 1 to 8. Row 0 is
        /// left empty, and the ninth row takes the remaining height.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Polarity is shown as localized text, so it uses a read-only TextBox instead of a numeric
        /// control.
        /// </summary>
        private TextBox _polarityControl;
        private Label _numInliersCaption;
        private Label _maxErrorCaption;
        private Label _rmsErrorCaption;
        private Label _coverageCaption;
        private Label _polarityCaption;
        private Label _intensityCaption;
        private Label _contrastCaption;
        private Label _normalizedContrastCaption;
        private Controls.Implementation.NumericUpDown _numInliersControl;
        private Controls.Implementation.NumericUpDown _coverageControl;
        private Controls.Implementation.NumericUpDown _intensityControl;
        private Controls.Implementation.NumericUpDown _contrastControl;
        private Controls.Implementation.NumericUpDown _normalizedContrastControl;
        private Controls.Implementation.NumericUpDown _rmsErrorControl;
        private Controls.Implementation.NumericUpDown _maxErrorControl;
        private FlowLayoutPanel flowLayoutPanel1;
        private GroupBox _lineSegmentResultGroup;
        private TableLayoutPanel _lineSegmentResultTable;
        /// <summary>
        /// The normal angle sits in the segment group's table, under the segment editor.
        /// _normalAngleUnits is bound to it through NumericControl.
        /// </summary>
        private Controls.Implementation.NumericUpDown _normalAngleControl;
        private Controls.LineSegmentEdit _lineSegmentControl;
        private Label _normalAngleCaption;
        private Controls.Implementation.DegRadButton _normalAngleUnits;


		/// <summary>
		/// Constructor.
		/// </summary>
		public LineMaxResultEdit()
            : this(false, false) // enableDelegateQueuing == false for backward compatibility
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="enableDelegateQueuing">
        /// Determines whether events received from a component running 
        /// in the background should be queued until the UI can handle them, or 
        /// whether the UI thread should block until the event is handled.
        /// </param>
        public LineMaxResultEdit(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing, false)
        {
            // This must run first, because every later step reads fields it creates; without it,
            // the Find calls below would hit a null _lineSegmentControl.
            InitializeComponent();

            // Let the row of the line segment control that holds the fit-in-image
            // button size itself automatically.
            Control[] aUIConrols = _lineSegmentControl.Controls.Find("tlpLineSegment", true);
            // Find with true searches nested children by Name and returns an empty array when
            // nothing matches.
            Control[] aButtons = _lineSegmentControl.Controls.Find("btnFitInImage", true);
            // Requiring exactly one match for each name keeps the casts and indexing below from
            // failing on missing or ambiguous controls. If either name is absent, the whole tweak
            // is skipped and the default layout stays.
            if ((aUIConrols.Length == 1) && (aButtons.Length == 1))
            {
                // These casts throw InvalidCastException if a control with that name has a
                // different type.
                TableLayoutPanel tlp = (TableLayoutPanel)aUIConrols[0];
                Button button = (Button)aButtons[0];
                int row = tlp.GetRow(button);
                // This rejects a negative row from GetRow and a row index that has no RowStyle
                // entry, since indexing RowStyles out of range would throw.
                if ((row >= 0) && (row < tlp.RowStyles.Count))
                {
                    // Hiding the button and making its row AutoSize lets the row collapse.
                    // GrowAndShrink with AutoSize lets the inner table shrink to fit, not only
                    // grow.
                    button.Visible = false;
                    tlp.RowStyles[row].SizeType = SizeType.AutoSize;
                    tlp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    tlp.AutoSize = true;
                }
            }
            // Register any multi-threaded components.

            RegisterComponent(_lineSegmentControl);

            // Localize the strings in the UI that are hard-coded.
            LocalizeStrings();

            // We're ready to accept input from the set subject method.
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Initializes the control with the current subject object.
        /// Updates the entire UI with the current subject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            // Initialize the base class (won't do anything if SubjectInUse == false.)
            base.InitializeFromSubject();

            // The && short-circuits, so Count is never read on a null subject. Both a null subject
            // and an empty collection leave result null, which drives every fallback below.
            Vision.LineMax.LineMaxResult result = Subject != null && Subject.Count > 0 ? Subject[0] : null;

            // The segment editor receives null when there is no result, matching the zero and
            // empty fallbacks of the other fields.
            _lineSegmentControl.SetSubjectAndInitialize((result != null ? result.GetLineSegment() : null));

            // The designer gives this control a Minimum of -180, so negative angles are accepted.
            _normalAngleControl.Value = (result != null ? result.NormalAngle : 0);

            // Only the number of inliers is shown, not the inlier entries themselves.
            _numInliersControl.Value = (result != null) ? result.Inliers.Count : 0;
            _coverageControl.Value = (result != null ? result.Coverage : 0);
            // An unlisted polarity makes GetLinePolarityString throw here. That stops the refresh,
            // so intensity, contrast and both error fields keep their previous values.
            _polarityControl.Text = (result != null ? GetLinePolarityString(result.Polarity) : "");
            _intensityControl.Value = (result != null ? result.Intensity : 0);
            _contrastControl.Value = (result != null ? result.Contrast : 0);
            _normalizedContrastControl.Value = (result != null ? result.NormalizedContrast : 0);
            _rmsErrorControl.Value = (result != null ? result.RMSError : 0);
            // On the no-result path, every numeric field ends at 0, overriding the designer's
            // initial value of 1.
            _maxErrorControl.Value = (result != null ? result.MaxError : 0);
        }
        #region Internal methods, properties and fields

        /// <summary>
        /// Localizes a string with the given reference name.
        /// </summary>
        /// <param name="key">the reference name for the localized string</param>
        /// <returns>the localized string</returns>
        private static string LocalizeString(string key)
        {
            // Return the string for the localized resource with the given key.
            return VisionProUI.LineMax.Properties.Resources.ResourceManager.GetString(key);
        }

        /// <summary>
        /// Return the localized string for the specified line polarity value.
        /// </summary>
        /// <param name="value">The line polarity value</param>
        /// <returns>The localized string for the line polarity.</returns>
        private string GetLinePolarityString(LineMaxPolarityConstants value)
        {
            // Each known polarity maps to its own resource key; for example, DarkToLight looks up
            // "RkDarkToLight" through LocalizeString.
            switch (value)
            {
                case MivaNix.LineMax.LineMaxPolarityConstants.LightToDark:
                    return LocalizeString("RkLightToDark");

                case MivaNix.LineMax.LineMaxPolarityConstants.DarkToLight:
                    return LocalizeString("RkDarkToLight");

                case MivaNix.LineMax.LineMaxPolarityConstants.Either:
                    return LocalizeString("RkEither");

                case MivaNix.LineMax.LineMaxPolarityConstants.Mixed:
                    return LocalizeString("RkMixed");

                // Any value outside the four listed constants throws, instead of returning a blank
                // or made-up label.
                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Localize strings in the UI.
        /// </summary>
        private void LocalizeStrings()
        {
            // Localize the titles and captions in the UI with the strings stored in the resource files.

            _lineSegmentResultGroup.Text = Properties.Resources.RkLineSegment;
            // These assignments replace the designer's placeholder texts, which begin with "~",
            // with the strings from the resources.
            _normalAngleCaption.Text = Properties.Resources.RkNormalAngle_;
            _numInliersCaption.Text = Properties.Resources.RkNumInliers_;
            _coverageCaption.Text = Properties.Resources.RkCoverage_;
            _polarityCaption.Text = Properties.Resources.RkPolarity_;
            _intensityCaption.Text = Properties.Resources.RkIntensity_;
            _contrastCaption.Text = Properties.Resources.RkContrast_;
            _normalizedContrastCaption.Text = Properties.Resources.RkNormalizedContrast_;
            _rmsErrorCaption.Text = Properties.Resources.RkRmsError_;
            _maxErrorCaption.Text = Properties.Resources.RkMaxError_;

            // Localize the tooltips in the UI with the strings stored in the resource files.

            mToolTips.SetToolTip(this._lineSegmentResultGroup, Properties.Resources.RkTipLineSegment);
            // Each value control gets the same tooltip as its caption, so hovering over either one
            // shows the same text. The group box and the segment editor share RkTipLineSegment.
            mToolTips.SetToolTip(this._lineSegmentControl, Properties.Resources.RkTipLineSegment);
            mToolTips.SetToolTip(this._normalAngleCaption, Properties.Resources.RkTipNormalAngle);
            mToolTips.SetToolTip(this._normalAngleControl, Properties.Resources.RkTipNormalAngle);
            mToolTips.SetToolTip(this._numInliersCaption, Properties.Resources.RkTipNumInliers);
            mToolTips.SetToolTip(this._numInliersControl, Properties.Resources.RkTipNumInliers);
            mToolTips.SetToolTip(this._coverageCaption, Properties.Resources.RkTipCoverage);
            mToolTips.SetToolTip(this._coverageControl, Properties.Resources.RkTipCoverage);
            mToolTips.SetToolTip(this._polarityCaption, Properties.Resources.RkTipPolarity);
            mToolTips.SetToolTip(this._polarityControl, Properties.Resources.RkTipPolarity);
            mToolTips.SetToolTip(this._intensityCaption, Properties.Resources.RkTipIntensity);
            mToolTips.SetToolTip(this._intensityControl, Properties.Resources.RkTipIntensity);
            mToolTips.SetToolTip(this._contrastCaption, Properties.Resources.RkTipContrast);
            mToolTips.SetToolTip(this._contrastControl, Properties.Resources.RkTipContrast);
            mToolTips.SetToolTip(this._normalizedContrastCaption, Properties.Resources.RkTipNormalizedContrast);
            mToolTips.SetToolTip(this._normalizedContrastControl, Properties.Resources.RkTipNormalizedContrast);
            mToolTips.SetToolTip(this._rmsErrorCaption, Properties.Resources.RkTipRmsError);
            mToolTips.SetToolTip(this._rmsErrorControl, Properties.Resources.RkTipRmsError);
            mToolTips.SetToolTip(this._maxErrorCaption, Properties.Resources.RkTipMaxError);
            mToolTips.SetToolTip(this._maxErrorControl, Properties.Resources.RkTipMaxError);
        }

        #endregion

        #region Private methods, properties and fields

        /// <summary>
        /// This is a typed view of the base subject, with no storage of its own. Each read calls
        /// GetSubject again.
        /// </summary>
        private LineMaxResults Subject
        {
            get
            {
                // A null subject passes through the cast, and InitializeFromSubject checks for it.
                // A subject of another type throws InvalidCastException.
                return (LineMaxResults)GetSubject();
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only during an explicit Dispose call, when disposing is
            // true, and only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal always runs, after the container. Through Control.Dispose, it also
            // disposes the child controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._maxErrorCaption = new System.Windows.Forms.Label();
            this._rmsErrorCaption = new System.Windows.Forms.Label();
            this._numInliersCaption = new System.Windows.Forms.Label();
            this._coverageCaption = new System.Windows.Forms.Label();
            this._polarityCaption = new System.Windows.Forms.Label();
            this._intensityCaption = new System.Windows.Forms.Label();
            this._contrastCaption = new System.Windows.Forms.Label();
            this._normalizedContrastCaption = new System.Windows.Forms.Label();
            this._polarityControl = new System.Windows.Forms.TextBox();
            this._numInliersControl = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this._coverageControl = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this._intensityControl = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this._contrastControl = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this._normalizedContrastControl = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this._rmsErrorControl = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this._maxErrorControl = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this._lineSegmentResultGroup = new System.Windows.Forms.GroupBox();
            this._lineSegmentResultTable = new System.Windows.Forms.TableLayoutPanel();
            this._lineSegmentControl = new Cognex.VisionProUI.Controls.LineSegmentEdit();
            this._normalAngleCaption = new System.Windows.Forms.Label();
            this._normalAngleControl = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this._normalAngleUnits = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this._lineSegmentResultGroup.SuspendLayout();
            this._lineSegmentResultTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this._maxErrorCaption, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this._rmsErrorCaption, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this._numInliersCaption, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._coverageCaption, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._polarityCaption, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._intensityCaption, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this._contrastCaption, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this._normalizedContrastCaption, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this._polarityControl, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this._numInliersControl, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._coverageControl, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this._intensityControl, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this._contrastControl, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this._normalizedContrastControl, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this._rmsErrorControl, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this._maxErrorControl, 1, 8);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(236, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(217, 208);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // _maxErrorCaption
            // 
            this._maxErrorCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._maxErrorCaption.AutoSize = true;
            this._maxErrorCaption.Location = new System.Drawing.Point(3, 187);
            this._maxErrorCaption.Name = "_maxErrorCaption";
            this._maxErrorCaption.Size = new System.Drawing.Size(71, 15);
            this._maxErrorCaption.TabIndex = 28;
            this._maxErrorCaption.Text = "~Max Error:";
            // 
            // _rmsErrorCaption
            // 
            this._rmsErrorCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._rmsErrorCaption.AutoSize = true;
            this._rmsErrorCaption.Location = new System.Drawing.Point(3, 161);
            this._rmsErrorCaption.Name = "_rmsErrorCaption";
            this._rmsErrorCaption.Size = new System.Drawing.Size(75, 15);
            this._rmsErrorCaption.TabIndex = 27;
            this._rmsErrorCaption.Text = "~RMS Error:";
            // 
            // _numInliersCaption
            // 
            this._numInliersCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._numInliersCaption.AutoSize = true;
            this._numInliersCaption.Location = new System.Drawing.Point(3, 5);
            this._numInliersCaption.Name = "_numInliersCaption";
            this._numInliersCaption.Size = new System.Drawing.Size(80, 15);
            this._numInliersCaption.TabIndex = 20;
            this._numInliersCaption.Text = "~Num Inliers:";
            // 
            // _coverageCaption
            // 
            this._coverageCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._coverageCaption.AutoSize = true;
            this._coverageCaption.Location = new System.Drawing.Point(3, 31);
            this._coverageCaption.Name = "_coverageCaption";
            this._coverageCaption.Size = new System.Drawing.Size(69, 15);
            this._coverageCaption.TabIndex = 23;
            this._coverageCaption.Text = "~Coverage:";
            // 
            // _polarityCaption
            // 
            this._polarityCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._polarityCaption.AutoSize = true;
            this._polarityCaption.Location = new System.Drawing.Point(3, 57);
            this._polarityCaption.Name = "_polarityCaption";
            this._polarityCaption.Size = new System.Drawing.Size(57, 15);
            this._polarityCaption.TabIndex = 22;
            this._polarityCaption.Text = "~Polarity:";
            // 
            // _intensityCaption
            // 
            this._intensityCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._intensityCaption.AutoSize = true;
            this._intensityCaption.Location = new System.Drawing.Point(3, 83);
            this._intensityCaption.Name = "_intensityCaption";
            this._intensityCaption.Size = new System.Drawing.Size(61, 15);
            this._intensityCaption.TabIndex = 24;
            this._intensityCaption.Text = "~Intensity:";
            // 
            // _contrastCaption
            // 
            this._contrastCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._contrastCaption.AutoSize = true;
            this._contrastCaption.Location = new System.Drawing.Point(3, 109);
            this._contrastCaption.Name = "_contrastCaption";
            this._contrastCaption.Size = new System.Drawing.Size(62, 15);
            this._contrastCaption.TabIndex = 25;
            this._contrastCaption.Text = "~Contrast:";
            // 
            // _normalizedContrastCaption
            // 
            this._normalizedContrastCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._normalizedContrastCaption.AutoSize = true;
            this._normalizedContrastCaption.Location = new System.Drawing.Point(3, 135);
            this._normalizedContrastCaption.Name = "_normalizedContrastCaption";
            this._normalizedContrastCaption.Size = new System.Drawing.Size(129, 15);
            this._normalizedContrastCaption.TabIndex = 26;
            this._normalizedContrastCaption.Text = "~Normalized Contrast:";
            // 
            // _polarityControl
            // 
            this._polarityControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._polarityControl.Location = new System.Drawing.Point(138, 55);
            this._polarityControl.Name = "_polarityControl";
            this._polarityControl.ReadOnly = true;
            this._polarityControl.Size = new System.Drawing.Size(76, 20);
            this._polarityControl.TabIndex = 21;
            // 
            // _numInliersControl
            // 
            this._numInliersControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._numInliersControl.HideSpinnersWhenReadOnly = true;
            this._numInliersControl.Location = new System.Drawing.Point(138, 3);
            this._numInliersControl.Minimum = 0D;
            this._numInliersControl.Name = "_numInliersControl";
            this._numInliersControl.ReadOnly = true;
            this._numInliersControl.Size = new System.Drawing.Size(76, 20);
            this._numInliersControl.TabIndex = 29;
            this._numInliersControl.Value = 1D;
            // 
            // _coverageControl
            // 
            this._coverageControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._coverageControl.HideSpinnersWhenReadOnly = true;
            this._coverageControl.Location = new System.Drawing.Point(138, 29);
            this._coverageControl.Minimum = 0D;
            this._coverageControl.Name = "_coverageControl";
            this._coverageControl.ReadOnly = true;
            this._coverageControl.Size = new System.Drawing.Size(76, 20);
            this._coverageControl.TabIndex = 30;
            this._coverageControl.Value = 1D;
            // 
            // _intensityControl
            // 
            this._intensityControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._intensityControl.HideSpinnersWhenReadOnly = true;
            this._intensityControl.Location = new System.Drawing.Point(138, 81);
            this._intensityControl.Minimum = 0D;
            this._intensityControl.Name = "_intensityControl";
            this._intensityControl.ReadOnly = true;
            this._intensityControl.Size = new System.Drawing.Size(76, 20);
            this._intensityControl.TabIndex = 31;
            this._intensityControl.Value = 1D;
            // 
            // _contrastControl
            // 
            this._contrastControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._contrastControl.HideSpinnersWhenReadOnly = true;
            this._contrastControl.Location = new System.Drawing.Point(138, 107);
            this._contrastControl.Minimum = 0D;
            this._contrastControl.Name = "_contrastControl";
            this._contrastControl.ReadOnly = true;
            this._contrastControl.Size = new System.Drawing.Size(76, 20);
            this._contrastControl.TabIndex = 32;
            this._contrastControl.Value = 1D;
            // 
            // _normalizedContrastControl
            // 
            this._normalizedContrastControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._normalizedContrastControl.HideSpinnersWhenReadOnly = true;
            this._normalizedContrastControl.Location = new System.Drawing.Point(138, 133);
            this._normalizedContrastControl.Minimum = 0D;
            this._normalizedContrastControl.Name = "_normalizedContrastControl";
            this._normalizedContrastControl.ReadOnly = true;
            this._normalizedContrastControl.Size = new System.Drawing.Size(76, 20);
            this._normalizedContrastControl.TabIndex = 33;
            this._normalizedContrastControl.Value = 1D;
            // 
            // _rmsErrorControl
            // 
            this._rmsErrorControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._rmsErrorControl.HideSpinnersWhenReadOnly = true;
            this._rmsErrorControl.Location = new System.Drawing.Point(138, 159);
            this._rmsErrorControl.Minimum = 0D;
            this._rmsErrorControl.Name = "_rmsErrorControl";
            this._rmsErrorControl.ReadOnly = true;
            this._rmsErrorControl.Size = new System.Drawing.Size(76, 20);
            this._rmsErrorControl.TabIndex = 34;
            this._rmsErrorControl.Value = 1D;
            // 
            // _maxErrorControl
            // 
            this._maxErrorControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._maxErrorControl.HideSpinnersWhenReadOnly = true;
            this._maxErrorControl.Location = new System.Drawing.Point(138, 185);
            this._maxErrorControl.Minimum = 0D;
            this._maxErrorControl.Name = "_maxErrorControl";
            this._maxErrorControl.ReadOnly = true;
            this._maxErrorControl.Size = new System.Drawing.Size(76, 20);
            this._maxErrorControl.TabIndex = 35;
            this._maxErrorControl.Value = 1D;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this._lineSegmentResultGroup);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(543, 232);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // _lineSegmentResultGroup
            // 
            this._lineSegmentResultGroup.AutoSize = true;
            this._lineSegmentResultGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._lineSegmentResultGroup.Controls.Add(this._lineSegmentResultTable);
            this._lineSegmentResultGroup.Location = new System.Drawing.Point(3, 3);
            this._lineSegmentResultGroup.Name = "_lineSegmentResultGroup";
            this._lineSegmentResultGroup.Size = new System.Drawing.Size(227, 226);
            this._lineSegmentResultGroup.TabIndex = 4;
            this._lineSegmentResultGroup.TabStop = false;
            this._lineSegmentResultGroup.Text = "~ Line Segment ";
            // 
            // _lineSegmentResultTable
            // 
            this._lineSegmentResultTable.AutoSize = true;
            this._lineSegmentResultTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._lineSegmentResultTable.ColumnCount = 5;
            this._lineSegmentResultTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._lineSegmentResultTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._lineSegmentResultTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._lineSegmentResultTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._lineSegmentResultTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._lineSegmentResultTable.Controls.Add(this._lineSegmentControl, 1, 1);
            this._lineSegmentResultTable.Controls.Add(this._normalAngleCaption, 1, 2);
            this._lineSegmentResultTable.Controls.Add(this._normalAngleControl, 2, 2);
            this._lineSegmentResultTable.Controls.Add(this._normalAngleUnits, 3, 2);
            this._lineSegmentResultTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lineSegmentResultTable.Location = new System.Drawing.Point(3, 16);
            this._lineSegmentResultTable.Name = "_lineSegmentResultTable";
            this._lineSegmentResultTable.RowCount = 4;
            this._lineSegmentResultTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._lineSegmentResultTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._lineSegmentResultTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._lineSegmentResultTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._lineSegmentResultTable.Size = new System.Drawing.Size(221, 207);
            this._lineSegmentResultTable.TabIndex = 1;
            // 
            // _lineSegmentControl
            // 
            this._lineSegmentControl.AutoSize = true;
            this._lineSegmentControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._lineSegmentResultTable.SetColumnSpan(this._lineSegmentControl, 3);
            this._lineSegmentControl.Dock = System.Windows.Forms.DockStyle.Top;
            this._lineSegmentControl.HideFitInImage = true;
            this._lineSegmentControl.HideSelectedSpaceName = false;
            this._lineSegmentControl.Location = new System.Drawing.Point(3, 3);
            this._lineSegmentControl.Name = "_lineSegmentControl";
            this._lineSegmentControl.ReadOnly = true;
            this._lineSegmentControl.Size = new System.Drawing.Size(215, 175);
            this._lineSegmentControl.TabIndex = 0;
            // 
            // _normalAngleCaption
            // 
            this._normalAngleCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._normalAngleCaption.AutoSize = true;
            this._normalAngleCaption.Location = new System.Drawing.Point(3, 186);
            this._normalAngleCaption.Name = "_normalAngleCaption";
            this._normalAngleCaption.Size = new System.Drawing.Size(92, 15);
            this._normalAngleCaption.TabIndex = 1;
            this._normalAngleCaption.Text = "~Normal Angle:";
            // 
            // _normalAngleControl
            // 
            this._normalAngleControl.HideSpinnersWhenReadOnly = true;
            this._normalAngleControl.Location = new System.Drawing.Point(101, 184);
            this._normalAngleControl.Minimum = -180D;
            this._normalAngleControl.Name = "_normalAngleControl";
            this._normalAngleControl.ReadOnly = true;
            this._normalAngleControl.Size = new System.Drawing.Size(76, 20);
            this._normalAngleControl.TabIndex = 18;
            this._normalAngleControl.Value = 1D;
            // 
            // _normalAngleUnits
            // 
            this._normalAngleUnits.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._normalAngleUnits.Location = new System.Drawing.Point(182, 183);
            this._normalAngleUnits.Margin = new System.Windows.Forms.Padding(2);
            this._normalAngleUnits.Name = "_normalAngleUnits";
            this._normalAngleUnits.NumericControl = this._normalAngleControl;
            this._normalAngleUnits.Size = new System.Drawing.Size(28, 20);
            this._normalAngleUnits.TabIndex = 19;
            this._normalAngleUnits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this._normalAngleUnits.UseCompatibleTextRendering = true;
            this._normalAngleUnits.UseVisualStyleBackColor = false;
            // 
            // LineMaxResultEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "LineMaxResultEdit";
            this.Size = new System.Drawing.Size(543, 425);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this._lineSegmentResultGroup.ResumeLayout(false);
            this._lineSegmentResultGroup.PerformLayout();
            this._lineSegmentResultTable.ResumeLayout(false);
            this._lineSegmentResultTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }

}
