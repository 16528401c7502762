/*
 * Provides a WinForms editor that shows and edits a MivaNix Rectangle subject through four numeric
 * boxes, a radio pair choosing origin or center entry, a space-name sub-editor and a fit-in-image
 * button. Subject and state changes flow through InitializeFromSubject, SubjectValuesChanged and
 * the base-class change hooks into SetupControl, which always runs SetupMode, then SetupLayout,
 * then SetupEnablement. SetupMode binds each box to a subject property path and, in center mode,
 * attaches a value converter that reads and writes the subject about its center. SetupEnablement
 * derives read-only and enabled states from the cached Interactive and GraphicDOFEnable values, so
 * those caches must be refreshed before it runs.
 */
namespace Cognex.VisionProUI.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using MivaNix;
    using EventArgs = System.EventArgs;
    using Cognex.VisionProUI.Controls.Implementation;
    using Cognex.VisionProUI.Controls.Properties;
    using Cognex.VisionProUI.Implementation;
    using Cognex.VisionProUI.Implementation.Internal;
    using Rectangle = MivaNix.Rectangle;

    /// <summary>
    /// Provides facilities to keep an editor for a MivaNix.Rectangle in sync with the
    /// Cognex.VisionProUI.Controls.RectangleEdit control.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(RectangleEdit), "Bitmaps.RectangleEdit.bmp")]
    [ToolboxItem(true)]
    [EditorFor(typeof(Rectangle), typeof(RectangleEdit))]
    public class RectangleEdit : ShapeEditControlBase
    {
        /// <summary>
        /// Property paths the numeric boxes are bound to; the same paths stay in effect in both
        /// modes, with center mode adding converters on top of them.
        /// </summary>
        private const string _PathForCordX = "X";
        private const string _PathForCordY = "Y";
        private const string _PathForWidth = "Width";
        private const string _PathForHeight = "Height";
        /// <summary>
        /// Converters are created once in SetupMode's first pass and re-pointed at the current
        /// subject each time center mode is entered.
        /// </summary>
        private RectangleCenterHeightConverter _centerHeightConverter;
        private RectangleCenterWidthConverter _centerWidthConverter;
        private RectangleCenterXConverter _centerXConverter;
        private RectangleCenterYConverter _centerYConverter;
        /// <summary>
        /// Captions and tooltips are loaded once in the constructor and cached so SetupMode can
        /// swap the X and Y captions between origin and center wording without reloading resources.
        /// </summary>
        private string _mCenterXText;
        private string _mCenterXTip;
        private string _mCenterYText;
        private string _mCenterYTip;
        /// <summary>
        /// Starts as Initial so the first SetupMode call sets the paths and builds the converters;
        /// afterwards it records the mode already applied, so repeated calls for the same mode do
        /// nothing.
        /// </summary>
        private RectangleDisplayMode _mDisplayMode;
        /// <summary>
        /// Cached from the subject; SetupEnablement masks these bits to decide which boxes are
        /// editable, and while it is still default no bit is set, so every box is forced read-only.
        /// </summary>
        private RectangleDOFConstants _mGraphicDofEnable;
        private string _mHeightText;
        private string _mHeightTip;
        /// <summary>
        /// Cached copy of Subject.Interactive, refreshed only in InitializeFromSubject and when
        /// SubjectValuesChanged sees one of its watched flags.
        /// </summary>
        private bool _mInteractive;
        private string _mOriginXText;
        private string _mOriginXTip;
        private string _mOriginYText;
        private string _mOriginYTip;
        private string _mWidthText;
        private string _mWidthTip;
        private System.ComponentModel.IContainer components;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCoordinateY;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCoordinateX;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numHeight;
        private System.Windows.Forms.Label lblHeight;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numWidth;
        private System.Windows.Forms.RadioButton radCenter;
        private System.Windows.Forms.RadioButton radOrigin;
        private System.Windows.Forms.GroupBox grpSelectMode;
        private System.Windows.Forms.Label lblCoordinateY;
        private System.Windows.Forms.Label lblCoordinateX;
        private System.Windows.Forms.Label lblWidth;
        private SelectedSpaceNameEdit ctrlSelectedSpaceNameEdit;
        private System.Windows.Forms.TableLayoutPanel tlpRectangleEdit;
        #region Initialization & Deinitialization

        /// <summary>
        /// Initializes a new instance of the <see cref="RectangleEdit"/> 
        /// class using mode convention-based multithreading.
        /// </summary>
        public RectangleEdit()
            : this(false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RectangleEdit"/>
        /// class using explicit-subject or mode convention-based multithreading.
        /// </summary>
        /// <param name="subjectInUse">True if this component uses explicit-subject multithreading;
        /// false if this component uses mode convention-based multithreading.</param>
        /// <param name="enableDelegateQueuing">True to enable delegate-queuing mode;
        /// false to enable delegate-blocking mode.</param>
        /// <remarks>
        /// Multithreading mode selections can be applied to jobs, image display components, controls, utility components, and record displays.
        /// If you have multiple selections, use the most restrictive selection.
        /// </remarks>
        public RectangleEdit(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing, false)
        {
            // The designer controls must exist before any of the steps below touch them.
            InitializeComponent();
            // Reset to Initial so that the first SetupMode pass, reached through
            // InitializeFromSubject, performs the one-time path binding and converter creation.
            _mDisplayMode = RectangleDisplayMode.Initial;
            ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = EnableDelegateQueuing;
            ctrlSelectedSpaceNameEdit.SubjectInUse = SubjectInUse;
            RegisterComponent(ctrlSelectedSpaceNameEdit);
            // Places error icons to the left of each box, where the label column sits.
            mPropertyProvider.ErrorProvider.SetIconAlignment(numCoordinateX, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numCoordinateY, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numWidth, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numHeight, ErrorIconAlignment.MiddleLeft);
            // Cache every caption and tooltip first, because the label and tooltip assignments
            // below and in SetupMode read these fields.
            _mOriginXText = Resources.RkRectangleAffineOriginX;
            _mOriginYText = Resources.RkRectangleAffineOriginY;
            _mCenterXText = Resources.RkCircleCenterX;
            _mCenterYText = Resources.RkCircleCenterY;
            _mWidthText = Resources.RkRectangleWidth;
            _mHeightText = Resources.RkRectangleHeight;
            _mOriginXTip = Resources.RkRectangleAffineTipOriginX;
            _mOriginYTip = Resources.RkRectangleAffineTipOriginY;
            _mCenterXTip = Resources.RkCircleTipCenterX;
            _mCenterYTip = Resources.RkCircleTipCenterY;
            _mWidthTip = Resources.RkRectangleTipWidth;
            _mHeightTip = Resources.RkRectangleTipHeight;
            grpSelectMode.Text = Resources.RkRectangleAffineSelectMode;
            radOrigin.Text = Resources.RkRectangleAffineOrigin;
            radCenter.Text = Resources.RkRectangleAffineCenter;
            // Initial captions use the origin wording, matching radOrigin being checked by default
            // in InitializeComponent.
            lblCoordinateX.Text = _mOriginXText;
            lblCoordinateY.Text = _mOriginYText;
            lblWidth.Text = _mWidthText;
            lblHeight.Text = _mHeightText;
            BtnFitInImage.Text = Resources.RkCircleFitInImage;
            mToolTips.SetToolTip(grpSelectMode, Resources.RkRectangleTipSelectMode);
            mToolTips.SetToolTip(radOrigin, Resources.RkRectangleTipOrigin);
            mToolTips.SetToolTip(radCenter, Resources.RkRectangleTipCenter);
            mToolTips.SetToolTip(lblCoordinateX, _mOriginXTip);
            mToolTips.SetToolTip(lblCoordinateY, _mOriginYTip);
            mToolTips.SetToolTip(lblWidth, _mWidthTip);
            mToolTips.SetToolTip(lblHeight, _mHeightTip);
            mToolTips.SetToolTip(numCoordinateX, _mOriginXTip);
            mToolTips.SetToolTip(numCoordinateY, _mOriginYTip);
            mToolTips.SetToolTip(numWidth, _mWidthTip);
            mToolTips.SetToolTip(numHeight, _mHeightTip);
            mToolTips.SetToolTip(BtnFitInImage, Resources.RkCircleTipFitInImage);
            // Applied last, after the child control and tooltips are set up, because the base was
            // constructed with false regardless of the argument.
            SubjectInUse = subjectInUse;
        }

        #endregion Initialization & Deinitialization

        #region Public Properties

        /// <summary>
        /// Tracks which set of bindings and captions SetupMode last applied; Initial means none has
        /// been applied yet.
        /// </summary>
        private enum RectangleDisplayMode
        {
            /// <summary>
            /// The display mode is not initialized
            /// </summary>
            Initial = 0,

            /// <summary>
            /// The display mode is Origin
            /// </summary>
            Origin = 1,

            /// <summary>
            /// The display mode is Center.
            /// </summary>
            Center = 2,
        }

        /// <summary>
        /// Gets or sets the <see cref="Rectangle"/> subject that is used to populate the RectangleEdit control with data.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Rectangle Subject
        {
            get
            {
                // A null subject passes through the cast; any other non-Rectangle object would
                // throw InvalidCastException.
                return (Rectangle)GetSubject();
            }
            set
            {
                // The base handles the assignment, which leads back to InitializeFromSubject for
                // this control.
                SetSubject(value);
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Initializes this RectangleEdit component using information from the Subject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            // Base initialization runs first, then the child editor gets the same subject so both
            // work on one rectangle.
            base.InitializeFromSubject();
            ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(Subject);
            // With a null subject the cached Interactive and DOF values keep whatever they held
            // before, and SetupEnablement treats a null subject as interactive.
            if (Subject != null)
            {
                _mInteractive = Subject.Interactive;
                _mGraphicDofEnable = Subject.GraphicDOFEnable;
            }
            // Rebinds, lays out and re-enables in that order, since enablement relies on the
            // freshly cached subject values.
            SetupControl();
        }

        /// <inheritdoc/>
        protected override void OnFitToImage()
        {
            // Both a subject and an image are needed; without either the button press does
            // nothing.
            if (Subject == null)
            {
                return;
            }

            if (Image == null)
            {
                return;
            }

            // Delegates the fit to the subject itself with fixed 0.5 arguments, and the bound
            // boxes then pick up the new values through the subject's change notification.
            Subject.FitToImage(Image, 0.5d, 0.5d);
        }

        /// <inheritdoc/>
        protected override void OnHideFitInImageChanged()
        {
            SetupEnablement();
        }

        /// <inheritdoc/>
        protected override void OnHideSelectedSpaceNameChanged()
        {
            SetupControl();
        }

        /// <summary>
        /// This method is called when the Image property is changed.
        /// </summary>
        protected override void OnImageChanged()
        {
            // Keeps the child editor's image in step and re-evaluates the fit button, whose
            // enabled state depends on Image being non-null.
            ctrlSelectedSpaceNameEdit.Image = Image;
            SetupEnablement();
        }

        /// <summary>
        /// This method is called when the ReadOnly property is changed.
        /// </summary>
        protected override void OnReadOnlyChanged()
        {
            SetupEnablement();
        }

        /// <summary>
        /// This method is called when the SubjectInUse property changed value.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            // Only enablement depends on SubjectInUse here: the mode group and the fit button are
            // disabled while it is true.
            base.SubjectInUseChanged();
            SetupEnablement();
        }

        /// <summary>
        /// This method is called when a Subject had a value change.
        /// </summary>
        /// <param name="sender">The subject for which the value change event occurred.</param>
        /// <param name="e">Arguments for the ValueChanged event.</param>
        protected override void SubjectValuesChanged(object sender, ChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            // Setup Enablement
            if (e.StateFlags.HasFlag(32768L)
                || e.StateFlags.HasFlag(524288L)
                || e.StateFlags.HasFlag(32L))
            {
                // Re-reads both caches only when one of the three watched flags is set, so other
                // value changes leave enablement untouched.
                _mInteractive = Subject.Interactive;
                _mGraphicDofEnable = Subject.GraphicDOFEnable;
                SetupEnablement();
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Frees designer-owned components before the base releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// A radio switch raises CheckedChanged on both buttons, so SetupMode runs twice; the
        /// same-mode check inside it makes the second call a no-op.
        /// </summary>
        private void mRadCenter_CheckedChanged(object sender, EventArgs e)
        {
            SetupMode();
        }
        
        private void mRadOrigin_CheckedChanged(object sender, EventArgs e)
        {
            SetupMode();
        }

        /// <summary>
        /// Order matters: SetupMode must create the converters and set paths before enablement
        /// adjusts the same boxes.
        /// </summary>
        private void SetupControl()
        {
            SetupMode();
            SetupLayout();
            SetupEnablement();
        }

        private void SetupEnablement()
        {
            // Position boxes become read-only when the control is read-only, when a subject exists
            // but is not interactive, or when the bit masked by int.MinValue is clear in the
            // cached DOF value.
            var controlsXYDisabled = ReadOnly
                                     || (Subject != null && !_mInteractive)
                                     || (_mGraphicDofEnable & (RectangleDOFConstants)int.MinValue) == 0;
            // Size boxes use the same rule with mask 3; for example DOF bits 1 and 2 set with the
            // int.MinValue bit clear leave width and height editable while X and Y are read-only.
            var controlsSizeXYDisabled = ReadOnly
                                         || (Subject != null && !_mInteractive)
                                         || (_mGraphicDofEnable & (RectangleDOFConstants)3) == 0;
            var fitInImageEnabled = true;
            ctrlSelectedSpaceNameEdit.Visible = !HideSelectedSpaceName;
            ctrlSelectedSpaceNameEdit.ReadOnly = ReadOnly;
            // At this point the flag means only that a subject exists and is not in use; it gates
            // the mode group before being narrowed further for the button.
            if (SubjectInUse || Subject == null)
            {
                fitInImageEnabled = false;
            }

            // Mode switching is allowed whenever a subject exists and is not in use, even if the
            // boxes themselves are read-only.
            grpSelectMode.Enabled = fitInImageEnabled;

            BtnFitInImage.Visible = !HideFitInImage;
            // Forced read-only goes through the property provider rather than the boxes directly,
            // so the provider's own read-only handling stays in charge.
            mPropertyProvider.SetForceReadOnly(numCoordinateX, controlsXYDisabled);
            mPropertyProvider.SetForceReadOnly(numCoordinateY, controlsXYDisabled);
            mPropertyProvider.SetForceReadOnly(numWidth, controlsSizeXYDisabled);
            mPropertyProvider.SetForceReadOnly(numHeight, controlsSizeXYDisabled);

            // The fit button also needs every box editable and DOF bit 1 set; continuing the
            // earlier example, X and Y being read-only disables it.
            if (controlsXYDisabled || controlsSizeXYDisabled || (_mGraphicDofEnable & (RectangleDOFConstants)1) == 0)
            {
                fitInImageEnabled = false;
            }
            // Visibility and enablement are independent: HideFitInImage hides the button, while
            // these checks only grey it out.
            BtnFitInImage.Enabled = Subject != null && !SubjectInUse && Image != null && fitInImageEnabled;
        }

        private void SetupLayout()
        {
            // Moves the table up to the top when the space-name editor is hidden; assigning only
            // on change avoids a redundant layout pass.
            if (HideSelectedSpaceName)
            {
                if (tlpRectangleEdit.Top != 0)
                {
                    tlpRectangleEdit.Top = 0;
                }
            }
            else
            {
                // 34 equals the designer height of the space-name editor, so the table sits
                // directly below it when shown.
                if (tlpRectangleEdit.Top != 34)
                {
                    tlpRectangleEdit.Top = 34;
                }
            }
        }

        /// <summary>
        /// This method binds the numeric editors either to the origin-based values or, through
        /// value converters, to the center-based values of the subject.
        /// </summary>
        private void SetupMode()
        {
            // One-time pass: the designer paths for width and height are replaced by plain Width
            // and Height, and the converters are built around whatever Subject is at that moment,
            // possibly null.
            if (_mDisplayMode == RectangleDisplayMode.Initial)
            {
                mPropertyProvider.SetPath(numCoordinateX, _PathForCordX);
                mPropertyProvider.SetPath(numCoordinateY, _PathForCordY);
                mPropertyProvider.SetPath(numWidth, _PathForWidth);
                mPropertyProvider.SetPath(numHeight, _PathForHeight);
                // These converters capture the subject reference; the center branch re-points them
                // before use, because the subject may have been null or different here.
                _centerXConverter = new RectangleCenterXConverter(Subject);
                _centerYConverter = new RectangleCenterYConverter(Subject);
                _centerWidthConverter = new RectangleCenterWidthConverter(Subject);
                _centerHeightConverter = new RectangleCenterHeightConverter(Subject);
            }

            // If neither radio is checked, the mode stays Initial and the one-time block above
            // runs again on the next call.
            if (radOrigin.Checked == true)
            {
                // Skipping when already in origin mode avoids redundant rebinding, including the
                // second call from the radio pair.
                if (_mDisplayMode == RectangleDisplayMode.Origin)
                {
                    return;
                }

                // Removing the converters makes the boxes read and write X, Y, Width and Height
                // directly.
                mPropertyProvider.SetControlValueConverter(numCoordinateX, null);
                mPropertyProvider.SetControlValueConverter(numCoordinateY, null);
                mPropertyProvider.SetControlValueConverter(numWidth, null);
                mPropertyProvider.SetControlValueConverter(numHeight, null);
                lblCoordinateX.Text = _mOriginXText;
                lblCoordinateY.Text = _mOriginYText;
                lblWidth.Text = _mWidthText;
                lblHeight.Text = _mHeightText;    
                mToolTips.SetToolTip(lblCoordinateX, _mOriginXTip);
                mToolTips.SetToolTip(numCoordinateX, _mOriginXTip);
                mToolTips.SetToolTip(lblCoordinateY, _mOriginYTip);
                mToolTips.SetToolTip(numCoordinateY, _mOriginYTip);
                mToolTips.SetToolTip(lblWidth, _mWidthTip);
                mToolTips.SetToolTip(numWidth, _mWidthTip);
                mToolTips.SetToolTip(lblHeight, _mHeightTip);
                mToolTips.SetToolTip(numHeight, _mHeightTip);
                _mDisplayMode = RectangleDisplayMode.Origin;
            }
            else if (radCenter.Checked == true)
            {
                // Same early exit as origin mode; it also skips the converter re-pointing below,
                // so that only happens on a switch into center mode.
                if (_mDisplayMode == RectangleDisplayMode.Center)
                {
                    return;
                }

                // Point every converter at the current subject before attaching, since they hold a
                // reference set at construction time.
                _centerXConverter._subject = Subject;
                _centerYConverter._subject = Subject;
                _centerWidthConverter._subject = Subject;
                _centerHeightConverter._subject = Subject;  
                mPropertyProvider.SetControlValueConverter(numCoordinateX, _centerXConverter);
                mPropertyProvider.SetControlValueConverter(numCoordinateY, _centerYConverter);
                mPropertyProvider.SetControlValueConverter(numWidth, _centerWidthConverter);
                mPropertyProvider.SetControlValueConverter(numHeight, _centerHeightConverter);
                lblCoordinateX.Text = _mCenterXText;
                lblCoordinateY.Text = _mCenterYText;
                lblWidth.Text = _mWidthText;
                lblHeight.Text = _mHeightText;
                mToolTips.SetToolTip(lblCoordinateX, _mCenterXTip);
                mToolTips.SetToolTip(numCoordinateX, _mCenterXTip);
                mToolTips.SetToolTip(lblCoordinateY, _mCenterYTip);
                mToolTips.SetToolTip(numCoordinateY, _mCenterYTip);
                mToolTips.SetToolTip(lblWidth, _mWidthTip);
                mToolTips.SetToolTip(numWidth, _mWidthTip);
                mToolTips.SetToolTip(lblHeight, _mHeightTip);
                mToolTips.SetToolTip(numHeight, _mHeightTip);
                _mDisplayMode = RectangleDisplayMode.Center;
            }
        }

        /// <summary>
        /// Builds the child controls and their table layout; paths set here for numWidth and
        /// numHeight are replaced on the first SetupMode pass, and radOrigin starts checked so
        /// origin mode is the default.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCoordinateX = new System.Windows.Forms.Label();
            this.lblCoordinateY = new System.Windows.Forms.Label();
            this.grpSelectMode = new System.Windows.Forms.GroupBox();
            this.radCenter = new System.Windows.Forms.RadioButton();
            this.radOrigin = new System.Windows.Forms.RadioButton();
            this.numWidth = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.lblHeight = new System.Windows.Forms.Label();
            this.numHeight = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numCoordinateX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numCoordinateY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.lblWidth = new System.Windows.Forms.Label();
            this.ctrlSelectedSpaceNameEdit = new SelectedSpaceNameEdit();
            this.tlpRectangleEdit = new System.Windows.Forms.TableLayoutPanel();
            this.grpSelectMode.SuspendLayout();
            this.tlpRectangleEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnFitInImage
            // 
            this.BtnFitInImage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.MElectricProvider.SetElectric(this.BtnFitInImage, true);
            this.BtnFitInImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnFitInImage.Location = new System.Drawing.Point(84, 116);
            this.BtnFitInImage.Size = new System.Drawing.Size(103, 21);
            this.BtnFitInImage.TabIndex = 9;
            this.BtnFitInImage.UseCompatibleTextRendering = true;
            this.BtnFitInImage.UseVisualStyleBackColor = false;
            // 
            // lblCoordinateX
            // 
            this.lblCoordinateX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCoordinateX.AutoSize = true;
            this.lblCoordinateX.Location = new System.Drawing.Point(3, 37);
            this.lblCoordinateX.Name = "lblCoordinateX";
            this.lblCoordinateX.Size = new System.Drawing.Size(54, 13);
            this.lblCoordinateX.TabIndex = 1;
            this.lblCoordinateX.Text = "~Origin X:";
            // 
            // lblCoordinateY
            // 
            this.lblCoordinateY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCoordinateY.AutoSize = true;
            this.lblCoordinateY.Location = new System.Drawing.Point(3, 57);
            this.lblCoordinateY.Name = "lblCoordinateY";
            this.lblCoordinateY.Size = new System.Drawing.Size(54, 13);
            this.lblCoordinateY.TabIndex = 3;
            this.lblCoordinateY.Text = "~Origin Y:";
            // 
            // grpSelectMode
            // 
            this.tlpRectangleEdit.SetColumnSpan(this.grpSelectMode, 2);
            this.grpSelectMode.Controls.Add(this.radCenter);
            this.grpSelectMode.Controls.Add(this.radOrigin);
            this.grpSelectMode.Location = new System.Drawing.Point(0, 0);
            this.grpSelectMode.Margin = new System.Windows.Forms.Padding(0);
            this.grpSelectMode.Name = "grpSelectMode";
            this.grpSelectMode.Size = new System.Drawing.Size(187, 31);
            this.grpSelectMode.TabIndex = 0;
            this.grpSelectMode.TabStop = false;
            this.grpSelectMode.Text = "~Select Mode";
            // 
            // radCenter
            // 
            this.radCenter.AutoSize = true;
            this.radCenter.Location = new System.Drawing.Point(100, 11);
            this.radCenter.Name = "radCenter";
            this.radCenter.Size = new System.Drawing.Size(63, 17);
            this.radCenter.TabIndex = 1;
            this.radCenter.Text = "~Center";
            this.radCenter.UseVisualStyleBackColor = true;
            this.radCenter.CheckedChanged += new System.EventHandler(this.mRadCenter_CheckedChanged);
            // 
            // radOrigin
            // 
            this.radOrigin.AutoSize = true;
            this.radOrigin.Checked = true;
            this.radOrigin.Location = new System.Drawing.Point(6, 11);
            this.radOrigin.Name = "radOrigin";
            this.radOrigin.Size = new System.Drawing.Size(59, 17);
            this.radOrigin.TabIndex = 0;
            this.radOrigin.TabStop = true;
            this.radOrigin.Text = "~Origin";
            this.radOrigin.UseVisualStyleBackColor = true;
            this.radOrigin.CheckedChanged += new System.EventHandler(this.mRadOrigin_CheckedChanged);
            // 
            // numWidth
            // 
            this.numWidth.BackColor = System.Drawing.Color.White;
            this.MElectricProvider.SetElectric(this.numWidth, true);
            this.numWidth.HideSpinnersWhenReadOnly = true;
            this.numWidth.Location = new System.Drawing.Point(84, 74);
            this.numWidth.Margin = new System.Windows.Forms.Padding(0);
            this.numWidth.Minimum = 0d;
            this.numWidth.MinimumInclusive = false;
            this.numWidth.Name = "numWidth";
            this.mPropertyProvider.SetPath(this.numWidth, "WidthFixedOrigin");
            this.numWidth.Size = new System.Drawing.Size(103, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numWidth, SubjectInUseModeConstants.Queue);
            this.numWidth.TabIndex = 6;
            this.numWidth.Value = 100d;
            // 
            // lblHeight
            // 
            this.lblHeight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(3, 97);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(48, 13);
            this.lblHeight.TabIndex = 7;
            this.lblHeight.Text = "~Height:";
            // 
            // numHeight
            // 
            this.numHeight.BackColor = System.Drawing.Color.White;
            this.MElectricProvider.SetElectric(this.numHeight, true);
            this.numHeight.HideSpinnersWhenReadOnly = true;
            this.numHeight.Location = new System.Drawing.Point(84, 94);
            this.numHeight.Margin = new System.Windows.Forms.Padding(0);
            this.numHeight.Minimum = 0d;
            this.numHeight.MinimumInclusive = false;
            this.numHeight.Name = "numHeight";
            this.mPropertyProvider.SetPath(this.numHeight, "HeightFixedOrigin");
            this.numHeight.Size = new System.Drawing.Size(103, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numHeight, SubjectInUseModeConstants.Queue);
            this.numHeight.TabIndex = 8;
            this.numHeight.Value = 100d;
            // 
            // numCoordinateX
            // 
            this.numCoordinateX.BackColor = System.Drawing.Color.White;
            this.MElectricProvider.SetElectric(this.numCoordinateX, true);
            this.numCoordinateX.HideSpinnersWhenReadOnly = true;
            this.numCoordinateX.Location = new System.Drawing.Point(84, 34);
            this.numCoordinateX.Margin = new System.Windows.Forms.Padding(0);
            this.numCoordinateX.Name = "numCoordinateX";
            this.mPropertyProvider.SetPath(this.numCoordinateX, "X");
            this.numCoordinateX.Size = new System.Drawing.Size(103, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCoordinateX, SubjectInUseModeConstants.Queue);
            this.numCoordinateX.TabIndex = 2;
            this.numCoordinateX.Value = 20d;
            // 
            // numCoordinateY
            // 
            this.numCoordinateY.BackColor = System.Drawing.Color.White;
            this.MElectricProvider.SetElectric(this.numCoordinateY, true);
            this.numCoordinateY.HideSpinnersWhenReadOnly = true;
            this.numCoordinateY.Location = new System.Drawing.Point(84, 54);
            this.numCoordinateY.Margin = new System.Windows.Forms.Padding(0);
            this.numCoordinateY.Name = "numCoordinateY";
            this.mPropertyProvider.SetPath(this.numCoordinateY, "Y");
            this.numCoordinateY.Size = new System.Drawing.Size(103, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCoordinateY, SubjectInUseModeConstants.Queue);
            this.numCoordinateY.TabIndex = 4;
            this.numCoordinateY.Value = 20d;
            // 
            // lblWidth
            // 
            this.lblWidth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(3, 77);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(45, 13);
            this.lblWidth.TabIndex = 5;
            this.lblWidth.Text = "~Width:";
            // 
            // ctrlSelectedSpaceNameEdit
            // 
            this.ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point(0, 0);
            this.ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
            this.ctrlSelectedSpaceNameEdit.ReadOnly = false;
            this.ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size(190, 34);
            this.ctrlSelectedSpaceNameEdit.TabIndex = 0;
            // 
            // tlpRectangleEdit
            // 
            this.tlpRectangleEdit.ColumnCount = 2;
            this.tlpRectangleEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tlpRectangleEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tlpRectangleEdit.Controls.Add(this.lblHeight, 0, 4);
            this.tlpRectangleEdit.Controls.Add(this.lblWidth, 0, 3);
            this.tlpRectangleEdit.Controls.Add(this.lblCoordinateY, 0, 2);
            this.tlpRectangleEdit.Controls.Add(this.lblCoordinateX, 0, 1);
            this.tlpRectangleEdit.Controls.Add(this.numHeight, 1, 4);
            this.tlpRectangleEdit.Controls.Add(this.numWidth, 1, 3);
            this.tlpRectangleEdit.Controls.Add(this.grpSelectMode, 0, 0);
            this.tlpRectangleEdit.Controls.Add(this.numCoordinateX, 1, 1);
            this.tlpRectangleEdit.Controls.Add(this.numCoordinateY, 1, 2);
            this.tlpRectangleEdit.Controls.Add(this.BtnFitInImage, 1, 5);
            this.tlpRectangleEdit.Location = new System.Drawing.Point(0, 34);
            this.tlpRectangleEdit.Margin = new System.Windows.Forms.Padding(0);
            this.tlpRectangleEdit.Name = "tlpRectangleEdit";
            this.tlpRectangleEdit.RowCount = 6;
            this.tlpRectangleEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpRectangleEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRectangleEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRectangleEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRectangleEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRectangleEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpRectangleEdit.Size = new System.Drawing.Size(187, 137);
            this.tlpRectangleEdit.TabIndex = 5;
            this.tlpRectangleEdit.Controls.SetChildIndex(this.BtnFitInImage, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.numCoordinateY, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.numCoordinateX, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.grpSelectMode, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.numWidth, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.numHeight, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.lblCoordinateX, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.lblCoordinateY, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.lblWidth, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.lblHeight, 0);
            // 
            // RectangleEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpRectangleEdit);
            this.Controls.Add(this.ctrlSelectedSpaceNameEdit);
            this.Name = "RectangleEdit";
            this.Size = new System.Drawing.Size(191, 173);
            this.grpSelectMode.ResumeLayout(false);
            this.grpSelectMode.PerformLayout();
            this.tlpRectangleEdit.ResumeLayout(false);
            this.tlpRectangleEdit.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Private Methods

        #region Value Converter
        /// <summary>
        /// Shows and sets height while keeping the rectangle's center, width and center-based
        /// placement unchanged.
        /// </summary>
        private class RectangleCenterHeightConverter : IControlValueConverter
        {
            /// <summary>
            /// Public so SetupMode can re-point an existing converter at a new subject instead of
            /// building a new one.
            /// </summary>
            public Rectangle _subject;

            public RectangleCenterHeightConverter(Rectangle subject)
            {
                this._subject = subject;
            }

            /// <summary>
            /// This method returns the display height.
            /// </summary>
            /// <param name="propertyValue">The value of the property to convert.</param>
            /// <returns>The converted value.</returns>
            public object Convert(object propertyValue)
            {
                // Ignores the incoming property value and reads the live subject, so the box shows
                // the subject's current height.
                return _subject.Height;
            }

            /// <summary>
            /// This method accepts the updated value that is converted by the display height.
            /// </summary>
            /// <param name="controlValue">The updated value to convert.</param>
            /// <returns>The interal converted value.</returns>
            public object ConvertBack(object controlValue)
            {
                // Converts the box's value to double through the shared helper before applying it
                // to the subject.
                var height = TypeConvertUtils.ConvertValue<double>(controlValue);
                // Writes through SetCenterWidthHeight with the current center, so a height change
                // keeps the center where it is.
                _subject.SetCenterWidthHeight(_subject.CenterX, _subject.CenterY, _subject.Width, height);
                // Returns the subject's resulting Height as the value for the Height path the box
                // is still bound to.
                return _subject.Height;
            }
        }

        /// <summary>
        /// Width counterpart of the height converter: it keeps the center, current height and
        /// placement fixed while the width changes.
        /// </summary>
        private class RectangleCenterWidthConverter : IControlValueConverter
        {
            public Rectangle _subject;

            public RectangleCenterWidthConverter(Rectangle subject)
            {
                this._subject = subject;
            }

            /// <summary>
            /// This method returns the display width.
            /// </summary>
            /// <param name="propertyValue">The value of the property to convert.</param>
            /// <returns>The converted value.</returns>
            public object Convert(object propertyValue)
            {
                return _subject.Width;
            }

            /// <summary>
            /// This method accepts the updated value that is converted by the display width..
            /// </summary>
            /// <param name="controlValue">The updated value to convert.</param>
            /// <returns>The interal converted value.</returns>
            public object ConvertBack(object controlValue)
            {
                // Passes the current center and height unchanged, so only the width varies about
                // the existing center.
                var width = TypeConvertUtils.ConvertValue<double>(controlValue);
                _subject.SetCenterWidthHeight(_subject.CenterX, _subject.CenterY, width, _subject.Height);
                return _subject.Width;
            }
        }

        /// <summary>
        /// Shows CenterX in a box still bound to the X path; the subject's center-based setter
        /// performs the actual move.
        /// </summary>
        private class RectangleCenterXConverter : IControlValueConverter
        {
            public Rectangle _subject;

            public RectangleCenterXConverter(Rectangle subject)
            {
                this._subject = subject;
            }

            /// <summary>
            /// This method returns the display CenterX.
            /// </summary>
            /// <param name="propertyValue">The value of the property to convert.</param>
            /// <returns>The converted value.</returns>
            public object Convert(object propertyValue)
            {
                // Displays the center coordinate instead of the bound X value.
                return _subject.CenterX;
            }

            /// <summary>
            /// This method accepts the updated value that is converted by the display CenterX.
            /// </summary>
            /// <param name="controlValue">The updated value to convert.</param>
            /// <returns>The interal converted value.</returns>
            public object ConvertBack(object controlValue)
            {
                // The new center X is applied with the current center Y, width and height, so the
                // rectangle moves horizontally at its current size.
                var CenterX = TypeConvertUtils.ConvertValue<double>(controlValue);
                _subject.SetCenterWidthHeight(CenterX, _subject.CenterY, _subject.Width, _subject.Height);
                // Returns the subject's resulting X, matching the X path the box is bound to,
                // rather than the center value the user typed.
                return _subject.X;
            }
        }

        /// <summary>
        /// Vertical counterpart of the CenterX converter, bound to the Y path.
        /// </summary>
        private class RectangleCenterYConverter : IControlValueConverter
        {
            public Rectangle _subject;

            public RectangleCenterYConverter(Rectangle subject)
            {
                this._subject = subject;
            }

            /// <summary>
            /// This method returns the display CenterY.
            /// </summary>
            /// <param name="propertyValue">The value of the property to convert.</param>
            /// <returns>The converted value.</returns>
            public object Convert(object propertyValue)
            {
                return _subject.CenterY;
            }

            /// <summary>
            /// This method accepts the updated value that is converted by the display CenterY.
            /// </summary>
            /// <param name="controlValue">The updated value to convert.</param>
            /// <returns>The interal converted value.</returns>
            public object ConvertBack(object controlValue)
            {
                // Applies the new center Y with the other center coordinate and the size
                // unchanged, then returns the resulting Y for the Y path.
                var CenterY = TypeConvertUtils.ConvertValue<double>(controlValue);
                _subject.SetCenterWidthHeight(_subject.CenterX, CenterY, _subject.Width, _subject.Height);
                return _subject.Y;
            }
        }
        #endregion Value Converter
    }
}
