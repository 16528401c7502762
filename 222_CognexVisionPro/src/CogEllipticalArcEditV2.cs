/*
 * A WinForms editor panel for a CogEllipticalArc, with seven numeric boxes bound by property path
 * to CenterX, CenterY, RadiusX, RadiusY, Rotation, AngleStart and AngleSpan, plus a fit-to-image
 * button and an embedded selected-space-name editor. The base class drives it through overrides. A
 * new subject caches the arc's Interactive and GraphicDOFEnable values. Changes to the subject,
 * image, read-only, in-use or hide settings all end in SetupEnablement, which forces the boxes
 * read-only in three groups and gates the fit button. SetupLayout only moves the table when the
 * space-name editor is hidden or shown.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro
{

    /// <summary>Control for viewing and modifying properties of a CogEllipticalArcV2 object.</summary>
    [ToolboxItemAttribute(true), ToolboxBitmapAttribute(typeof(Cognex.VisionPro.CogEllipticalArcEditV2), "Bitmaps.CogEllipticalArcEditV2.bmp")]
    public class CogEllipticalArcEditV2 : CogShapeEditControlBaseV2
    {
        /// <summary>
        /// Cached copy of Subject.Interactive. It is refreshed when a new subject arrives and on
        /// change events that match the mask in SubjectValuesChanged.
        /// </summary>
        private bool mInteractive;

        // Dragging is basically defined by what's enabled, so there is no additional flag for that
        private CogEllipticalArcDOFConstants mGraphicDOFEnable;

        private IContainer components;
        private CogNumericUpDown numRotation;
        private System.Windows.Forms.Label lblRotation;
        private Cognex.VisionPro.Implementation.CogDegRadButton btnRotation;
        private CogNumericUpDown numRadiusX;
        private System.Windows.Forms.Label lblRadiusX;
        private CogNumericUpDown numAngleSpan;
        private System.Windows.Forms.Label lblAngleSpan;
        private Cognex.VisionPro.Implementation.CogDegRadButton btnAngleSpan;
        private CogNumericUpDown numAngleStart;
        private System.Windows.Forms.Label lblAngleStart;
        private Cognex.VisionPro.Implementation.CogDegRadButton btnAngleStart;
        private CogNumericUpDown numRadiusY;
        private System.Windows.Forms.Label lblRadiusY;
        private CogNumericUpDown numCenterY;
        private System.Windows.Forms.Label lblCenterY;
        private CogNumericUpDown numCenterX;
        private System.Windows.Forms.Label lblCenterX;
        /// <summary>
        /// Embedded editor, 34 pixels high, placed at the top of the control; the table below it
        /// starts at that same height.
        /// </summary>
        private CogSelectedSpaceNameEditV2 ctrlSelectedSpaceNameEditV2;
        /// <summary>
        /// Three fixed columns of 84, 99 and 30 pixels hold labels, numeric boxes and degree/radian
        /// buttons. There are eight rows, and the fit button sits in row 7, column 1.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpEllipticalArcEdit;

        #region Constructor

        /// <summary>Constructs a CogEllipticalArcEditV2.</summary>
        public CogEllipticalArcEditV2()
            : this(false, false)
        {
        }

        /// <summary>Constructs a CogEllipticalArcEditV2.</summary>
        public CogEllipticalArcEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            // Must run before anything else here, because every following line touches controls it
            // creates.
            InitializeComponent();

            // The child is given this control's current SubjectInUse, which still reflects the
            // false passed to the base. The constructor argument is applied only at the end.
            ctrlSelectedSpaceNameEditV2.EnableDelegateQueuing = EnableDelegateQueuing;
            ctrlSelectedSpaceNameEditV2.SubjectInUse = SubjectInUse;
            RegisterComponent(ctrlSelectedSpaceNameEditV2);

            // Error icons go on the left of each numeric box, because the right side of the angle
            // boxes is occupied by the degree/radian buttons.
            mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterX, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterY, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numRadiusX, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numRadiusY, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numRotation, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleStart, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleSpan, ErrorIconAlignment.MiddleLeft);

            // Links each degree/radian button to the numeric box beside it in the same table row.
            btnRotation.NumericControl = numRotation;
            btnAngleStart.NumericControl = numAngleStart;
            btnAngleSpan.NumericControl = numAngleSpan;

            lblCenterX.Text = GetLocalText("RkCircleCenterX");
            lblCenterY.Text = GetLocalText("RkCircleCenterY");
            lblRadiusX.Text = GetLocalText("RkEllipseRadiusX");
            lblRadiusY.Text = GetLocalText("RkEllipseRadiusY");
            lblRotation.Text = GetLocalText("RkRectangleAffineRotation");
            lblAngleStart.Text= GetLocalText("Rk1210");
            lblAngleSpan.Text = GetLocalText("Rk1211");
            btnFitInImage.Text = GetLocalText("RkCircleFitInImage");

            // tool tips
            mToolTips.SetToolTip(lblCenterX, GetLocalText("RkCircleTipCenterX"));
            mToolTips.SetToolTip(numCenterX, GetLocalText("RkCircleTipCenterX"));
            mToolTips.SetToolTip(lblCenterY, GetLocalText("RkCircleTipCenterY"));
            mToolTips.SetToolTip(numCenterY, GetLocalText("RkCircleTipCenterY"));
            mToolTips.SetToolTip(lblRadiusX, GetLocalText("Rk1157"));
            mToolTips.SetToolTip(numRadiusX, GetLocalText("Rk1157"));
            mToolTips.SetToolTip(lblRadiusY, GetLocalText("Rk1158"));
            mToolTips.SetToolTip(numRadiusY, GetLocalText("Rk1158"));
            mToolTips.SetToolTip(lblRotation, GetLocalText("RkRectangleAffineTipRotation"));
            mToolTips.SetToolTip(numRotation, GetLocalText("RkRectangleAffineTipRotation"));
            mToolTips.SetToolTip(lblAngleStart, GetLocalText("Rk1150"));
            mToolTips.SetToolTip(numAngleStart, GetLocalText("Rk1150"));
            mToolTips.SetToolTip(lblAngleSpan, GetLocalText("Rk1151"));
            mToolTips.SetToolTip(numAngleSpan, GetLocalText("Rk1151"));
            mToolTips.SetToolTip(btnFitInImage, GetLocalText("RkCircleTipFitInImage"));

            // Applied last so that anything it triggers, such as SetupEnablement, runs after the
            // labels, tooltips and child editor are set up.
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Looks up a string from the CogControlsResourceKeys resources through CogLocalizer. Keys
        /// are passed as they stand.
        /// </summary>
        private string GetLocalText(string sKeyString) { return CogLocalizer.GetString(typeof(CogControlsResourceKeys), sKeyString); }

        #endregion

        /// <summary>The subject of the control; the data that the control will change.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CogEllipticalArc Subject
        {
            // A direct cast, so a stored subject of another type throws InvalidCastException
            // rather than returning null.
            get { return (CogEllipticalArc)GetSubject(); }
            set { SetSubject(value); }
        }

        /// <summary>A method that initializes controls based on a new subject.</summary>
        /// <remarks>This is where InitializeControlValues() should be called.</remarks>
        protected override void InitializeFromSubject()
        {
            // The base runs first, then the child editor receives the same subject. With a null
            // subject the cached Interactive and DOF values keep whatever they held before.
            base.InitializeFromSubject();
            ctrlSelectedSpaceNameEditV2.SetSubjectAndInitialize(Subject);

            if (Subject != null)
            {
                mInteractive = Subject.Interactive;
                mGraphicDOFEnable = Subject.GraphicDOFEnable; // GetDraggingEnabled() is equivalent, but slower since it's virtual
            }

            SetupControl();
        }

        /// <summary>A method called by this class to indicate that SubjectInUse has changed.</summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            SetupEnablement();
        }

        /// <summary>A method called by this class upon changes to the Subject.</summary>
        /// <param name="sender">The Subject that has changed.</param>
        /// <param name="e">Contains information about what has changed.</param>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            // Only change events whose StateFlags share a bit with this mask refresh the cached
            // values and enablement. Any other change is left to the base handling.
            if ((e.StateFlags & 0x100008020L) != 0L)
            {
                // change anything that can get changed during dragging
                mInteractive = Subject.Interactive;
                mGraphicDOFEnable = Subject.GraphicDOFEnable;

                SetupEnablement();
            }
        }

        /// <summary>A method called when the Image property changes.</summary>
        protected override void OnImageChanged()
        {
            // The image is passed to the child before enablement is recomputed, since the fit
            // button depends on Image being non-null.
            ctrlSelectedSpaceNameEditV2.Image = Image;
            SetupEnablement();
        }

        /// <summary>A method called when ReadOnly changes.</summary>
        protected override void OnReadOnlyChanged()
        {
            SetupEnablement();
        }

        /// <summary>A method called when the <see cref="HideSelectedSpaceName" /> property changes.</summary>
        protected override void OnHideSelectedSpaceNameChanged()
        {
            // Hiding the space-name editor changes both its visibility and the table position, so
            // both layout and enablement are redone.
            SetupControl();
        }

        /// <summary>A method called when the <see cref="HideFitInImage" /> property changes.</summary>
        protected override void OnHideFitInImageChanged()
        {
            SetupEnablement();
        }

        /// <summary>A method called when the FitInImage button is pressed.</summary>
        protected override void OnFitToImage()
        {
            // Does nothing unless both a subject and an image are present.
            if ((Subject != null) && (Image != null))
                Subject.FitToImage(Image, 0.5, 0.5);
        }

        /// <summary>
        /// Moves the table to the top when the space-name editor is hidden, and to 34 pixels when
        /// it is shown. It writes Top only when the value differs.
        /// </summary>
        private void SetupLayout()
        {
            if (HideSelectedSpaceName)
            {
                if (tlpEllipticalArcEdit.Top != 0)
                    tlpEllipticalArcEdit.Top = 0;
            }
            else
            {
                if (tlpEllipticalArcEdit.Top != 34 /*the isn't a constant in the resource file for some reason*/)
                    tlpEllipticalArcEdit.Top = 34;
            }
        }

        /// <summary>
        /// Each of the three flags is true when ReadOnly is set, when a subject exists but is not
        /// interactive, or when the cached DOF value ANDed with that flag's mask is zero. For
        /// example, with ReadOnly false, an interactive subject and a DOF value of 0, every mask
        /// yields 0. All seven boxes are then forced read-only and the fit button is disabled.
        /// </summary>
        private void SetupEnablement()
        {
            {
                // Assume the worst
                bool allTranslationDisabled = true;
                bool allRotationScaleAndSkewDisabled = true;
                bool dragging = true;

                // get current dragging enabled values
                CogEllipticalArcDOFConstants allowedMask =
                    (CogEllipticalArcDOFConstants)13;

                // Visibility and read-only state of the child editor and fit button are reapplied
                // on every call, so any trigger keeps them in step.
                ctrlSelectedSpaceNameEditV2.Visible = !HideSelectedSpaceName;
                ctrlSelectedSpaceNameEditV2.ReadOnly = ReadOnly;
                btnFitInImage.Visible = !HideFitInImage;

                // are any dragging translation option enabled?
                bool allTranslationRotationSkewDisabled = false;
                // This mask adds the int.MinValue bit to allowedMask, so the centre boxes stay
                // editable if either part is set.
                allTranslationDisabled = ReadOnly || (Subject != null && !mInteractive) 
                    || ((int)mGraphicDOFEnable & (int.MinValue | (int)allowedMask)) == 0;

                // Uses allowedMask alone for the radius and rotation boxes.
                allRotationScaleAndSkewDisabled = ReadOnly || (Subject != null && !mInteractive) 
                    || (mGraphicDOFEnable & allowedMask) == 0;

                // Adds the bit value 2 to allowedMask for the two angle boxes.
                allTranslationRotationSkewDisabled = ReadOnly || (Subject != null && !mInteractive) 
                    || ((int)mGraphicDOFEnable & (2 | (int)allowedMask)) == 0;

                // are any dragging options enabled?
                if (allTranslationDisabled || allRotationScaleAndSkewDisabled || allTranslationRotationSkewDisabled)
                    dragging = false;

                // numeric values - interactive is true when dragging enabled
                mPropertyProvider.SetForceReadOnly(numCenterX, allTranslationDisabled);
                // The center boxes depend only on the first flag, radius and rotation on the
                // second, and the angle boxes on the third.
                mPropertyProvider.SetForceReadOnly(numCenterY, allTranslationDisabled);

                mPropertyProvider.SetForceReadOnly(numRadiusX, allRotationScaleAndSkewDisabled);
                mPropertyProvider.SetForceReadOnly(numRadiusY, allRotationScaleAndSkewDisabled);
                mPropertyProvider.SetForceReadOnly(numRotation, allRotationScaleAndSkewDisabled);

                mPropertyProvider.SetForceReadOnly(numAngleStart, allTranslationRotationSkewDisabled);
                mPropertyProvider.SetForceReadOnly(numAngleSpan, allTranslationRotationSkewDisabled);

                // fit in image
                btnFitInImage.Enabled = (Subject != null && !SubjectInUse && Image != null) && dragging;            
            }
        }

        /// <summary>
        /// Layout runs before enablement, so visibility is set after the table position.
        /// </summary>
        private void SetupControl()
        {
            SetupLayout();
            SetupEnablement();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer. The rest is left to the base.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlSelectedSpaceNameEditV2 = new CogSelectedSpaceNameEditV2();
            this.lblCenterX = new System.Windows.Forms.Label();
            this.numCenterX = new CogNumericUpDown();
            this.lblCenterY = new System.Windows.Forms.Label();
            this.numCenterY = new CogNumericUpDown();
            this.lblRadiusY = new System.Windows.Forms.Label();
            this.numRadiusY = new CogNumericUpDown();
            this.btnAngleStart = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.lblAngleStart = new System.Windows.Forms.Label();
            this.numAngleStart = new CogNumericUpDown();
            this.btnAngleSpan = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.lblAngleSpan = new System.Windows.Forms.Label();
            this.numAngleSpan = new CogNumericUpDown();
            this.lblRadiusX = new System.Windows.Forms.Label();
            this.numRadiusX = new CogNumericUpDown();
            this.btnRotation = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.lblRotation = new System.Windows.Forms.Label();
            this.numRotation = new CogNumericUpDown();
            this.tlpEllipticalArcEdit = new System.Windows.Forms.TableLayoutPanel();
            this.tlpEllipticalArcEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnFitInImage
            // 
            this.btnFitInImage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mElectricProvider.SetElectric( this.btnFitInImage, true );
            this.btnFitInImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFitInImage.Location = new System.Drawing.Point(84, 141);
            this.btnFitInImage.Size = new System.Drawing.Size(97, 19);
            this.btnFitInImage.UseCompatibleTextRendering = true;
            this.btnFitInImage.UseVisualStyleBackColor = false;
            // 
            // ctrlSelectedSpaceNameEditV2
            // 
            this.ctrlSelectedSpaceNameEditV2.Location = new System.Drawing.Point(0, 0);
            this.ctrlSelectedSpaceNameEditV2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ctrlSelectedSpaceNameEditV2.Name = "ctrlSelectedSpaceNameEditV2";
            this.ctrlSelectedSpaceNameEditV2.ReadOnly = false;
            this.ctrlSelectedSpaceNameEditV2.Size = new System.Drawing.Size(210, 34);
            this.ctrlSelectedSpaceNameEditV2.TabIndex = 1;
            // 
            // lblCenterX
            // 
            this.lblCenterX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCenterX.AutoSize = true;
            this.lblCenterX.Location = new System.Drawing.Point(0, 3);
            this.lblCenterX.Margin = new System.Windows.Forms.Padding(0);
            this.lblCenterX.Name = "lblCenterX";
            this.lblCenterX.Size = new System.Drawing.Size(58, 13);
            this.lblCenterX.TabIndex = 0;
            this.lblCenterX.Text = "~Center X:";
            // 
            // numCenterX
            // 
            this.numCenterX.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numCenterX, true);
            this.numCenterX.HideSpinnersWhenReadOnly = true;
            this.numCenterX.Location = new System.Drawing.Point(84, 0);
            this.numCenterX.Margin = new System.Windows.Forms.Padding(0);
            this.numCenterX.Name = "numCenterX";
            this.mPropertyProvider.SetPath(this.numCenterX, "CenterX");
            this.numCenterX.Size = new System.Drawing.Size(99, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCenterX, CogSubjectInUseModeConstants.Queue);
            this.numCenterX.TabIndex = 0;
            this.numCenterX.Value = 1.0;
            // 
            // lblCenterY
            // 
            this.lblCenterY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCenterY.AutoSize = true;
            this.lblCenterY.Location = new System.Drawing.Point(0, 23);
            this.lblCenterY.Margin = new System.Windows.Forms.Padding(0);
            this.lblCenterY.Name = "lblCenterY";
            this.lblCenterY.Size = new System.Drawing.Size(58, 13);
            this.lblCenterY.TabIndex = 0;
            this.lblCenterY.Text = "~Center Y:";
            // 
            // numCenterY
            // 
            this.numCenterY.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numCenterY, true);
            this.numCenterY.HideSpinnersWhenReadOnly = true;
            this.numCenterY.Location = new System.Drawing.Point(84, 20);
            this.numCenterY.Margin = new System.Windows.Forms.Padding(0);
            this.numCenterY.Name = "numCenterY";
            this.mPropertyProvider.SetPath(this.numCenterY, "CenterY");
            this.numCenterY.Size = new System.Drawing.Size(99, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCenterY, CogSubjectInUseModeConstants.Queue);
            this.numCenterY.TabIndex = 0;
            this.numCenterY.Value = 1.0;
            // 
            // lblRadiusY
            // 
            this.lblRadiusY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRadiusY.AutoSize = true;
            this.lblRadiusY.Location = new System.Drawing.Point(0, 63);
            this.lblRadiusY.Margin = new System.Windows.Forms.Padding(0);
            this.lblRadiusY.Name = "lblRadiusY";
            this.lblRadiusY.Size = new System.Drawing.Size(60, 13);
            this.lblRadiusY.TabIndex = 0;
            this.lblRadiusY.Text = "~Radius Y:";
            // 
            // numRadiusY
            // 
            this.mElectricProvider.SetElectric(this.numRadiusY, true);
            this.numRadiusY.HideSpinnersWhenReadOnly = true;
            this.numRadiusY.Location = new System.Drawing.Point(84, 60);
            this.numRadiusY.Margin = new System.Windows.Forms.Padding(0);
            this.numRadiusY.Minimum = 0.0;
            this.numRadiusY.MinimumInclusive = false;
            this.numRadiusY.Name = "numRadiusY";
            this.mPropertyProvider.SetPath(this.numRadiusY, "RadiusY");
            this.numRadiusY.Size = new System.Drawing.Size(99, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRadiusY, CogSubjectInUseModeConstants.Queue);
            this.numRadiusY.TabIndex = 0;
            this.numRadiusY.Value = 1.0;
            // 
            // btnAngleStart
            // 
            this.btnAngleStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAngleStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAngleStart.Location = new System.Drawing.Point(185, 100);
            this.btnAngleStart.Margin = new System.Windows.Forms.Padding(0);
            this.btnAngleStart.Name = "btnAngleStart";
            this.btnAngleStart.Size = new System.Drawing.Size(28, 20);
            this.btnAngleStart.TabIndex = 0;
            this.btnAngleStart.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAngleStart.UseCompatibleTextRendering = true;
            this.btnAngleStart.UseVisualStyleBackColor = false;
            // 
            // lblAngleStart
            // 
            this.lblAngleStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAngleStart.AutoSize = true;
            this.lblAngleStart.Location = new System.Drawing.Point(0, 103);
            this.lblAngleStart.Margin = new System.Windows.Forms.Padding(0);
            this.lblAngleStart.Name = "lblAngleStart";
            this.lblAngleStart.Size = new System.Drawing.Size(69, 13);
            this.lblAngleStart.TabIndex = 0;
            this.lblAngleStart.Text = "~Angle Start:";
            // 
            // numAngleStart
            // 
            this.mElectricProvider.SetElectric(this.numAngleStart, true);
            this.numAngleStart.HideSpinnersWhenReadOnly = true;
            this.numAngleStart.Location = new System.Drawing.Point(84, 100);
            this.numAngleStart.Margin = new System.Windows.Forms.Padding(0);
            this.numAngleStart.Name = "numAngleStart";
            this.mPropertyProvider.SetPath(this.numAngleStart, "AngleStart");
            this.numAngleStart.Size = new System.Drawing.Size(99, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAngleStart, CogSubjectInUseModeConstants.Queue);
            this.numAngleStart.TabIndex = 0;
            this.numAngleStart.Value = 1.0;
            // 
            // btnAngleSpan
            // 
            this.btnAngleSpan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAngleSpan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAngleSpan.Location = new System.Drawing.Point(185, 120);
            this.btnAngleSpan.Margin = new System.Windows.Forms.Padding(0);
            this.btnAngleSpan.Name = "btnAngleSpan";
            this.btnAngleSpan.Size = new System.Drawing.Size(28, 20);
            this.btnAngleSpan.TabIndex = 0;
            this.btnAngleSpan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAngleSpan.UseCompatibleTextRendering = true;
            this.btnAngleSpan.UseVisualStyleBackColor = false;
            // 
            // lblAngleSpan
            // 
            this.lblAngleSpan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAngleSpan.AutoSize = true;
            this.lblAngleSpan.Location = new System.Drawing.Point(0, 123);
            this.lblAngleSpan.Margin = new System.Windows.Forms.Padding(0);
            this.lblAngleSpan.Name = "lblAngleSpan";
            this.lblAngleSpan.Size = new System.Drawing.Size(72, 13);
            this.lblAngleSpan.TabIndex = 0;
            this.lblAngleSpan.Text = "~Angle Span:";
            // 
            // numAngleSpan
            // 
            this.mElectricProvider.SetElectric(this.numAngleSpan, true);
            this.numAngleSpan.HideSpinnersWhenReadOnly = true;
            this.numAngleSpan.Location = new System.Drawing.Point(84, 120);
            this.numAngleSpan.Margin = new System.Windows.Forms.Padding(0);
            this.numAngleSpan.Name = "numAngleSpan";
            this.mPropertyProvider.SetPath(this.numAngleSpan, "AngleSpan");
            this.numAngleSpan.Size = new System.Drawing.Size(99, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAngleSpan, CogSubjectInUseModeConstants.Queue);
            this.numAngleSpan.TabIndex = 0;
            this.numAngleSpan.Value = 1.0;
            // 
            // lblRadiusX
            // 
            this.lblRadiusX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRadiusX.AutoSize = true;
            this.lblRadiusX.Location = new System.Drawing.Point(0, 43);
            this.lblRadiusX.Margin = new System.Windows.Forms.Padding(0);
            this.lblRadiusX.Name = "lblRadiusX";
            this.lblRadiusX.Size = new System.Drawing.Size(60, 13);
            this.lblRadiusX.TabIndex = 0;
            this.lblRadiusX.Text = "~Radius X:";
            // 
            // numRadiusX
            // 
            this.mElectricProvider.SetElectric(this.numRadiusX, true);
            this.numRadiusX.HideSpinnersWhenReadOnly = true;
            this.numRadiusX.Location = new System.Drawing.Point(84, 40);
            this.numRadiusX.Margin = new System.Windows.Forms.Padding(0);
            this.numRadiusX.Minimum = 0.0;
            this.numRadiusX.MinimumInclusive = false;
            this.numRadiusX.Name = "numRadiusX";
            this.mPropertyProvider.SetPath(this.numRadiusX, "RadiusX");
            this.numRadiusX.Size = new System.Drawing.Size(99, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRadiusX, CogSubjectInUseModeConstants.Queue);
            this.numRadiusX.TabIndex = 0;
            this.numRadiusX.Value = 1.0;
            // 
            // btnRotation
            // 
            this.btnRotation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRotation.Location = new System.Drawing.Point(185, 80);
            this.btnRotation.Margin = new System.Windows.Forms.Padding(0);
            this.btnRotation.Name = "btnRotation";
            this.btnRotation.Size = new System.Drawing.Size(28, 20);
            this.btnRotation.TabIndex = 0;
            this.btnRotation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRotation.UseCompatibleTextRendering = true;
            this.btnRotation.UseVisualStyleBackColor = false;
            // 
            // lblRotation
            // 
            this.lblRotation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRotation.AutoSize = true;
            this.lblRotation.Location = new System.Drawing.Point(0, 83);
            this.lblRotation.Margin = new System.Windows.Forms.Padding(0);
            this.lblRotation.Name = "lblRotation";
            this.lblRotation.Size = new System.Drawing.Size(57, 13);
            this.lblRotation.TabIndex = 0;
            this.lblRotation.Text = "~Rotation:";
            // 
            // numRotation
            // 
            this.mElectricProvider.SetElectric(this.numRotation, true);
            this.numRotation.HideSpinnersWhenReadOnly = true;
            this.numRotation.Location = new System.Drawing.Point(84, 80);
            this.numRotation.Margin = new System.Windows.Forms.Padding(0);
            this.numRotation.Name = "numRotation";
            this.mPropertyProvider.SetPath(this.numRotation, "Rotation");
            this.numRotation.Size = new System.Drawing.Size(99, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRotation, CogSubjectInUseModeConstants.Queue);
            this.numRotation.TabIndex = 0;
            this.numRotation.Value = 1.0;
            // 
            // tlpEllipticalArcEdit
            // 
            this.tlpEllipticalArcEdit.ColumnCount = 3;
            this.tlpEllipticalArcEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tlpEllipticalArcEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tlpEllipticalArcEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpEllipticalArcEdit.Controls.Add(this.numCenterX, 1, 0);
            this.tlpEllipticalArcEdit.Controls.Add(this.lblAngleSpan, 0, 6);
            this.tlpEllipticalArcEdit.Controls.Add(this.lblRotation, 0, 4);
            this.tlpEllipticalArcEdit.Controls.Add(this.lblAngleStart, 0, 5);
            this.tlpEllipticalArcEdit.Controls.Add(this.btnRotation, 2, 4);
            this.tlpEllipticalArcEdit.Controls.Add(this.lblRadiusX, 0, 2);
            this.tlpEllipticalArcEdit.Controls.Add(this.numCenterY, 1, 1);
            this.tlpEllipticalArcEdit.Controls.Add(this.lblRadiusY, 0, 3);
            this.tlpEllipticalArcEdit.Controls.Add(this.btnAngleSpan, 2, 6);
            this.tlpEllipticalArcEdit.Controls.Add(this.numRadiusX, 1, 2);
            this.tlpEllipticalArcEdit.Controls.Add(this.numRotation, 1, 4);
            this.tlpEllipticalArcEdit.Controls.Add(this.lblCenterY, 0, 1);
            this.tlpEllipticalArcEdit.Controls.Add(this.btnAngleStart, 2, 5);
            this.tlpEllipticalArcEdit.Controls.Add(this.lblCenterX, 0, 0);
            this.tlpEllipticalArcEdit.Controls.Add(this.btnFitInImage, 1, 7);
            this.tlpEllipticalArcEdit.Controls.Add(this.numRadiusY, 1, 3);
            this.tlpEllipticalArcEdit.Controls.Add(this.numAngleStart, 1, 5);
            this.tlpEllipticalArcEdit.Controls.Add(this.numAngleSpan, 1, 6);
            this.tlpEllipticalArcEdit.Location = new System.Drawing.Point(0, 34);
            this.tlpEllipticalArcEdit.Margin = new System.Windows.Forms.Padding(0);
            this.tlpEllipticalArcEdit.Name = "tlpEllipticalArcEdit";
            this.tlpEllipticalArcEdit.RowCount = 8;
            this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipticalArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpEllipticalArcEdit.Size = new System.Drawing.Size(213, 162);
            this.tlpEllipticalArcEdit.TabIndex = 2;
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numAngleSpan, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numAngleStart, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numRadiusY, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.btnFitInImage, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblCenterX, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.btnAngleStart, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblCenterY, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numRotation, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numRadiusX, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.btnAngleSpan, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblRadiusY, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numCenterY, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblRadiusX, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.btnRotation, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblAngleStart, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblRotation, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.lblAngleSpan, 0);
            this.tlpEllipticalArcEdit.Controls.SetChildIndex(this.numCenterX, 0);
            // 
            // CogEllipticalArcEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpEllipticalArcEdit);
            this.Controls.Add(this.ctrlSelectedSpaceNameEditV2);
            this.Name = "CogEllipticalArcEditV2";
            this.Size = new System.Drawing.Size(215, 197);
            this.tlpEllipticalArcEdit.ResumeLayout(false);
            this.tlpEllipticalArcEdit.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
