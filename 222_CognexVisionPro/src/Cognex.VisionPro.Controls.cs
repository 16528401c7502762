/*
 * Provides a Windows Forms editor for a CogRectangle with four numeric fields, showing either
 * origin X/Y or center X/Y plus width and height, picked by two radio buttons. The rectangle is
 * not bound directly: it is wrapped in the nested CogRectanglePrivate, whose property names are
 * the paths the property provider binds to, and which turns the rectangle's change bits into its
 * own smaller flag set. Subject and SetSubjectAndInitialize create a new wrapper only for a
 * different rectangle instance. The wrapper's handler is detached on subject change and on
 * dispose. SetupControl runs SetupMode, SetupLayout and SetupEnablement in that order, while
 * image, read-only and flag events refresh only enablement.
 */
using Cognex.VisionPro.Implementation.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace Cognex.VisionPro
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogRectangleEditV2), "Bitmaps.CogRectangleEditV2.bmp")]
    public class CogRectangleEditV2 : CogShapeEditControlBaseV2
    {
        /// <summary>
        /// Parameterless form used by the designer and toolbox; the subject is not in use and
        /// delegate queuing is off.
        /// </summary>
        public CogRectangleEditV2() : this(false, false)
        {
        }

        /// <summary>
        /// The base is always built with subjectInUse false, and the requested value is applied on
        /// the last line, after the space-name child, error icons, texts and tooltips are set up.
        /// </summary>
        public CogRectangleEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            this.InitializeComponent();
            this.mDisplayMode = CogRectangleEditV2.CogRectangleDisplayMode.Origin;
            // The embedded space-name editor takes the same queuing and in-use settings as this
            // control, and is then registered with the base.
            this.ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = base.EnableDelegateQueuing;
            this.ctrlSelectedSpaceNameEdit.SubjectInUse = base.SubjectInUse;
            base.RegisterComponent(this.ctrlSelectedSpaceNameEdit);
            // Error icons go on the left of the four numeric fields.
            this.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numCoordinateX, ErrorIconAlignment.MiddleLeft);
            this.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numCoordinateY, ErrorIconAlignment.MiddleLeft);
            this.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numWidth, ErrorIconAlignment.MiddleLeft);
            this.mPropertyProvider.ErrorProvider.SetIconAlignment(this.numHeight, ErrorIconAlignment.MiddleLeft);
            // All label and tooltip strings for both modes are fetched once here and cached in
            // fields, so SetupMode can swap them without looking them up again.
            this.mOriginXText = this.GetLocalText("RkRectangleAffineOriginX");
            this.mOriginYText = this.GetLocalText("RkRectangleAffineOriginY");
            this.mCenterXText = this.GetLocalText("RkCircleCenterX");
            this.mCenterYText = this.GetLocalText("RkCircleCenterY");
            this.mWidthText = this.GetLocalText("RkRectangleWidth");
            this.mHeightText = this.GetLocalText("RkRectangleHeight");
            this.mOriginXTip = this.GetLocalText("RkRectangleAffineTipOriginX");
            this.mOriginYTip = this.GetLocalText("RkRectangleAffineTipOriginY");
            this.mCenterXTip = this.GetLocalText("RkCircleTipCenterX");
            this.mCenterYTip = this.GetLocalText("RkCircleTipCenterY");
            this.mWidthTip = this.GetLocalText("RkRectangleTipWidth");
            this.mHeightTip = this.GetLocalText("RkRectangleTipHeight");
            this.grpSelectMode.Text = this.GetLocalText("RkRectangleAffineSelectMode");
            this.radOrigin.Text = this.GetLocalText("RkRectangleAffineOrigin");
            this.radCenter.Text = this.GetLocalText("RkRectangleAffineCenter");
            // Labels start in origin wording to match the origin paths and the checked origin
            // radio button set up in InitializeComponent.
            this.lblCoordinateX.Text = this.mOriginXText;
            this.lblCoordinateY.Text = this.mOriginYText;
            this.lblWidth.Text = this.mWidthText;
            this.lblHeight.Text = this.mHeightText;
            this.btnFitInImage.Text = this.GetLocalText("RkCircleFitInImage");
            this.mToolTips.SetToolTip(this.grpSelectMode, this.GetLocalText("RkRectangleTipSelectMode"));
            this.mToolTips.SetToolTip(this.radOrigin, this.GetLocalText("RkRectangleTipOrigin"));
            this.mToolTips.SetToolTip(this.radCenter, this.GetLocalText("RkRectangleTipCenter"));
            this.mToolTips.SetToolTip(this.lblCoordinateX, this.mOriginXTip);
            this.mToolTips.SetToolTip(this.lblCoordinateY, this.mOriginYTip);
            this.mToolTips.SetToolTip(this.lblWidth, this.mWidthTip);
            this.mToolTips.SetToolTip(this.lblHeight, this.mHeightTip);
            this.mToolTips.SetToolTip(this.numCoordinateX, this.mOriginXTip);
            this.mToolTips.SetToolTip(this.numCoordinateY, this.mOriginYTip);
            this.mToolTips.SetToolTip(this.numWidth, this.mWidthTip);
            this.mToolTips.SetToolTip(this.numHeight, this.mHeightTip);
            this.mToolTips.SetToolTip(this.btnFitInImage, this.GetLocalText("RkCircleTipFitInImage"));
            this.SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Looks up a localized string by key in the controls resource table through CogLocalizer.
        /// </summary>
        private string GetLocalText(string sKeyString)
        {
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), sKeyString);
        }

        /// <summary>
        /// Hidden from the designer and property grid, so the subject is set only in code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CogRectangle Subject
        {
            // Unwraps the base subject, which is always a CogRectanglePrivate, and returns null
            // when no subject is set.
            get
            {
                CogRectangleEditV2.CogRectanglePrivate cogRectanglePrivate = (CogRectangleEditV2.CogRectanglePrivate)base.GetSubject();
                bool noPrivate = cogRectanglePrivate == null;
                CogRectangle result;
                if (noPrivate)
                {
                    result = null;
                }
                else
                {
                    result = cogRectanglePrivate.Rectangle;
                }
                return result;
            }
            // Null clears the base subject. A rectangle is wrapped in a new CogRectanglePrivate
            // unless the current wrapper already holds the same instance.
            set
            {
                bool valueIsNull = value == null;
                if (valueIsNull)
                {
                    base.SetSubject(null);
                }
                else
                {
                    CogRectangleEditV2.CogRectanglePrivate cogRectanglePrivate = (CogRectangleEditV2.CogRectanglePrivate)base.GetSubject();
                    bool noPrivate = cogRectanglePrivate == null;
                    if (noPrivate)
                    {
                        base.SetSubject(new CogRectangleEditV2.CogRectanglePrivate(value));
                    }
                    else
                    {
                        // The object casts force a reference comparison. Assigning the same
                        // rectangle again is a no-op that keeps the existing wrapper and its event
                        // hook.
                        bool isOtherRectangle = (object)cogRectanglePrivate.Rectangle != (object)value;
                        if (isOtherRectangle)
                        {
                            base.SetSubject(new CogRectangleEditV2.CogRectanglePrivate(value));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same wrapping rule as the Subject setter, but goes through the base initializing path.
        /// newSubject must be a CogRectangle, or the cast throws InvalidCastException. Passing the
        /// rectangle already held does nothing at all, so no re-initialization happens in that
        /// case.
        /// </summary>
        public override void SetSubjectAndInitialize(object newSubject)
        {
            bool subjectIsNull = newSubject == null;
            if (subjectIsNull)
            {
                base.SetSubjectAndInitialize(null);
            }
            else
            {
                CogRectangleEditV2.CogRectanglePrivate cogRectanglePrivate = (CogRectangleEditV2.CogRectanglePrivate)base.GetSubject();
                bool noPrivate = cogRectanglePrivate == null;
                if (noPrivate)
                {
                    base.SetSubjectAndInitialize(new CogRectangleEditV2.CogRectanglePrivate((CogRectangle)newSubject));
                }
                else
                {
                    bool isOtherRectangle = (object)cogRectanglePrivate.Rectangle != newSubject;
                    if (isOtherRectangle)
                    {
                        base.SetSubjectAndInitialize(new CogRectangleEditV2.CogRectanglePrivate((CogRectangle)newSubject));
                    }
                }
            }
        }

        /// <summary>
        /// After the base has set up, the space-name editor gets the same rectangle, and the cached
        /// interactive flag and DOF mask are refreshed from it. With no subject they keep their
        /// last values. The whole UI is then rebuilt through SetupControl.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            this.ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(this.Subject);
            bool hasSubject = this.Subject != null;
            if (hasSubject)
            {
                this.mInteractive = this.Subject.Interactive;
                this.mGraphicDOFEnable = this.Subject.GraphicDOFEnable;
            }
            this.SetupControl();
        }

        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            this.SetupEnablement();
        }

        /// <summary>
        /// 256 matches the wrapper's SfDOFInteractive flag, which the wrapper raises for DOF,
        /// graphic DOF or interactive changes on the rectangle. Only that case touches enablement;
        /// coordinate changes are left to the property provider.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            bool dofInteractiveChanged = (e.StateFlags & 256L) > 0L;
            if (dofInteractiveChanged)
            {
                this.mInteractive = this.Subject.Interactive;
                this.mGraphicDOFEnable = this.Subject.GraphicDOFEnable;
                this.SetupEnablement();
            }
        }

        /// <summary>
        /// Detaches the outgoing wrapper from its rectangle before the subject changes, so a
        /// replaced rectangle no longer calls into a wrapper that is no longer used.
        /// </summary>
        protected override void OnSubjectChanging(EventArgs e)
        {
            base.OnSubjectChanging(e);
            CogRectangleEditV2.CogRectanglePrivate cogRectanglePrivate = (CogRectangleEditV2.CogRectanglePrivate)base.GetSubject();
            bool hasPrivate = cogRectanglePrivate != null;
            if (hasPrivate)
            {
                cogRectanglePrivate.UnhookChangedEvent();
            }
        }

        /// <summary>
        /// The space-name editor tracks the same image, and enablement is recomputed because the
        /// fit button needs an image.
        /// </summary>
        protected override void OnImageChanged()
        {
            this.ctrlSelectedSpaceNameEdit.Image = this.Image;
            this.SetupEnablement();
        }

        protected override void OnReadOnlyChanged()
        {
            this.SetupEnablement();
        }

        /// <summary>
        /// Uses the full SetupControl and not just enablement, because hiding the space-name editor
        /// also moves the table through SetupLayout.
        /// </summary>
        protected override void OnHideSelectedSpaceNameChanged()
        {
            this.SetupControl();
        }

        protected override void OnHideFitInImageChanged()
        {
            this.SetupEnablement();
        }

        /// <summary>
        /// Does nothing unless both a subject and an image are present. Otherwise it asks the
        /// rectangle to fit itself to the image.
        /// </summary>
        protected override void OnFitToImage()
        {
            bool noSubject = this.Subject == null;
            if (!noSubject)
            {
                bool noImage = this.Image == null;
                if (!noImage)
                {
                    this.Subject.FitToImage(this.Image, 0.5, 0.5);
                }
            }
        }

        /// <summary>
        /// Rebinds the four numeric fields and swaps their labels and tooltips to match the checked
        /// radio button. mDisplayMode guards each branch, so calling it again for a mode already in
        /// place changes nothing. That matters because both radio buttons' CheckedChanged handlers
        /// call it when the selection moves.
        /// </summary>
        private void SetupMode()
        {
            bool originChecked = this.radOrigin.Checked;
            if (originChecked)
            {
                bool isOriginMode = this.mDisplayMode == CogRectangleEditV2.CogRectangleDisplayMode.Origin;
                if (!isOriginMode)
                {
                    // These path strings name properties of CogRectanglePrivate, so renaming a
                    // wrapper property breaks the binding unless the string here is changed too.
                    // Origin mode edits X/Y and the width/height setters that keep the origin.
                    this.mPropertyProvider.SetPath(this.numCoordinateX, "X");
                    this.mPropertyProvider.SetPath(this.numCoordinateY, "Y");
                    this.mPropertyProvider.SetPath(this.numWidth, "WidthFixedOrigin");
                    this.mPropertyProvider.SetPath(this.numHeight, "HeightFixedOrigin");
                    this.lblCoordinateX.Text = this.mOriginXText;
                    this.lblCoordinateY.Text = this.mOriginYText;
                    this.lblWidth.Text = this.mWidthText;
                    this.lblHeight.Text = this.mHeightText;
                    this.mToolTips.SetToolTip(this.lblCoordinateX, this.mOriginXTip);
                    this.mToolTips.SetToolTip(this.numCoordinateX, this.mOriginXTip);
                    this.mToolTips.SetToolTip(this.lblCoordinateY, this.mOriginYTip);
                    this.mToolTips.SetToolTip(this.numCoordinateY, this.mOriginYTip);
                    this.mToolTips.SetToolTip(this.lblWidth, this.mWidthTip);
                    this.mToolTips.SetToolTip(this.numWidth, this.mWidthTip);
                    this.mToolTips.SetToolTip(this.lblHeight, this.mHeightTip);
                    this.mToolTips.SetToolTip(this.numHeight, this.mHeightTip);
                    this.mDisplayMode = CogRectangleEditV2.CogRectangleDisplayMode.Origin;
                }
            }
            else
            {
                bool centerChecked = this.radCenter.Checked;
                if (centerChecked)
                {
                    bool isCenterMode = this.mDisplayMode == CogRectangleEditV2.CogRectangleDisplayMode.Center;
                    if (!isCenterMode)
                    {
                        // Center mode binds to the center coordinates and to the width/height
                        // setters that keep the center fixed.
                        this.mPropertyProvider.SetPath(this.numCoordinateX, "CenterX");
                        this.mPropertyProvider.SetPath(this.numCoordinateY, "CenterY");
                        this.mPropertyProvider.SetPath(this.numWidth, "WidthFixedCenter");
                        this.mPropertyProvider.SetPath(this.numHeight, "HeightFixedCenter");
                        this.lblCoordinateX.Text = this.mCenterXText;
                        this.lblCoordinateY.Text = this.mCenterYText;
                        // Width and height labels read the same in both modes; only the bound path
                        // differs.
                        this.lblWidth.Text = this.mWidthText;
                        this.lblHeight.Text = this.mHeightText;
                        this.mToolTips.SetToolTip(this.lblCoordinateX, this.mCenterXTip);
                        this.mToolTips.SetToolTip(this.numCoordinateX, this.mCenterXTip);
                        this.mToolTips.SetToolTip(this.lblCoordinateY, this.mCenterYTip);
                        this.mToolTips.SetToolTip(this.numCoordinateY, this.mCenterYTip);
                        this.mToolTips.SetToolTip(this.lblWidth, this.mWidthTip);
                        this.mToolTips.SetToolTip(this.numWidth, this.mWidthTip);
                        this.mToolTips.SetToolTip(this.lblHeight, this.mHeightTip);
                        this.mToolTips.SetToolTip(this.numHeight, this.mHeightTip);
                        this.mDisplayMode = CogRectangleEditV2.CogRectangleDisplayMode.Center;
                    }
                }
            }
        }

        /// <summary>
        /// The table sits at top 0 when the space-name editor is hidden. Otherwise it sits at top
        /// 34, which is the editor's height set in InitializeComponent, so the table starts just
        /// below it. Top is written only when it differs.
        /// </summary>
        private void SetupLayout()
        {
            bool hideSelectedSpaceName = base.HideSelectedSpaceName;
            if (hideSelectedSpaceName)
            {
                bool notAtTop = this.tlpRectangleEdit.Top != 0;
                if (notAtTop)
                {
                    this.tlpRectangleEdit.Top = 0;
                }
            }
            else
            {
                bool notBelowSpaceName = this.tlpRectangleEdit.Top != 34;
                if (notBelowSpaceName)
                {
                    this.tlpRectangleEdit.Top = 34;
                }
            }
        }

        /// <summary>
        /// The mode radio buttons are enabled only with a subject and when the subject is not in
        /// use. For example, with ReadOnly false, a non-null interactive subject, and a DOF mask
        /// that has Position but not Size, X/Y stay editable, width/height are forced read-only,
        /// and the fit button is disabled.
        /// </summary>
        private void SetupEnablement()
        {
            this.ctrlSelectedSpaceNameEdit.Visible = !base.HideSelectedSpaceName;
            this.ctrlSelectedSpaceNameEdit.ReadOnly = base.ReadOnly;
            bool subjectInUse = base.SubjectInUse;
            if (subjectInUse)
            {
                this.grpSelectMode.Enabled = false;
            }
            else
            {
                this.grpSelectMode.Enabled = (this.Subject != null);
            }
            this.btnFitInImage.Visible = !base.HideFitInImage;
            // Each field group is read-only if the control is read-only, if the present subject is
            // not interactive, or if its DOF bit is absent. The interactive check applies only
            // when a subject exists, but the DOF mask check always uses the cached value.
            bool positionReadOnly = base.ReadOnly || (this.Subject != null && !this.mInteractive) || (this.mGraphicDOFEnable & CogRectangleDOFConstants.Position) == CogRectangleDOFConstants.None;
            bool sizeReadOnly = base.ReadOnly || (this.Subject != null && !this.mInteractive) || (this.mGraphicDOFEnable & CogRectangleDOFConstants.Size) == CogRectangleDOFConstants.None;
            this.mPropertyProvider.SetForceReadOnly(this.numCoordinateX, positionReadOnly);
            this.mPropertyProvider.SetForceReadOnly(this.numCoordinateY, positionReadOnly);
            this.mPropertyProvider.SetForceReadOnly(this.numWidth, sizeReadOnly);
            this.mPropertyProvider.SetForceReadOnly(this.numHeight, sizeReadOnly);
            // Fitting needs both groups editable and the Width DOF bit.
            bool canFit = !(positionReadOnly || sizeReadOnly) && (this.mGraphicDOFEnable & CogRectangleDOFConstants.Width) != CogRectangleDOFConstants.None;
            // The fit button is enabled only with a subject that is not in use and an image, on
            // top of the DOF condition. Its visibility is separate and follows HideFitInImage.
            this.btnFitInImage.Enabled = (this.Subject != null && !base.SubjectInUse && this.Image != null && canFit);
        }

        /// <summary>
        /// Mode first, so paths and labels are right before layout and read-only forcing are
        /// applied.
        /// </summary>
        private void SetupControl()
        {
            this.SetupMode();
            this.SetupLayout();
            this.SetupEnablement();
        }

        private void mRadOrigin_CheckedChanged(Object sender, EventArgs e)
        {
            this.SetupMode();
        }

        private void mRadCenter_CheckedChanged(Object sender, EventArgs e)
        {
            this.SetupMode();
        }

        /// <summary>
        /// Unhooking the wrapper on dispose stops the rectangle's Changed event from keeping a
        /// reference to the wrapper after the control is gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CogRectangleEditV2.CogRectanglePrivate cogRectanglePrivate = (CogRectangleEditV2.CogRectanglePrivate)base.GetSubject();
                bool hasPrivate = cogRectanglePrivate != null;
                if (hasPrivate)
                {
                    cogRectanglePrivate.UnhookChangedEvent();
                }
                bool hasComponents = this.components != null;
                if (hasComponents)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the space-name editor (190x34 at the top) and a two-column table at (0,34) with
        /// column widths 84 and 103. The table has six rows of 34, 20, 20, 20, 20 and 23 pixels,
        /// 137 in total, which is the table's height. The first row holds the mode group across
        /// both columns, then the X, Y, width and height rows, then the fit button. Width and
        /// height have an exclusive minimum of 0. All four fields queue edits while the subject is
        /// in use, and each field's initial path is the origin-mode one.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCoordinateX = new Label();
            this.lblCoordinateY = new Label();
            this.grpSelectMode = new GroupBox();
            this.radCenter = new RadioButton();
            this.radOrigin = new RadioButton();
            this.numWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblHeight = new Label();
            this.numHeight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numCoordinateX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numCoordinateY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblWidth = new Label();
            this.ctrlSelectedSpaceNameEdit = new CogSelectedSpaceNameEditV2();
            this.tlpRectangleEdit = new TableLayoutPanel();
            this.grpSelectMode.SuspendLayout();
            this.tlpRectangleEdit.SuspendLayout();
            base.SuspendLayout();
            this.btnFitInImage.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.mElectricProvider.SetElectric(this.btnFitInImage, true);
            this.btnFitInImage.FlatStyle = FlatStyle.System;
            this.btnFitInImage.Location = new Point(84, 116);
            this.btnFitInImage.Size = new Size(103, 21);
            this.btnFitInImage.TabIndex = 9;
            this.btnFitInImage.UseCompatibleTextRendering = true;
            this.btnFitInImage.UseVisualStyleBackColor = false;
            this.lblCoordinateX.Anchor = AnchorStyles.Left;
            this.lblCoordinateX.AutoSize = true;
            this.lblCoordinateX.Location = new Point(3, 37);
            this.lblCoordinateX.Name = "lblCoordinateX";
            this.lblCoordinateX.Size = new Size(54, 13);
            this.lblCoordinateX.TabIndex = 1;
            this.lblCoordinateX.Text = "~Origin X:";
            this.lblCoordinateY.Anchor = AnchorStyles.Left;
            this.lblCoordinateY.AutoSize = true;
            this.lblCoordinateY.Location = new Point(3, 57);
            this.lblCoordinateY.Name = "lblCoordinateY";
            this.lblCoordinateY.Size = new Size(54, 13);
            this.lblCoordinateY.TabIndex = 3;
            this.lblCoordinateY.Text = "~Origin Y:";
            this.tlpRectangleEdit.SetColumnSpan(this.grpSelectMode, 2);
            this.grpSelectMode.Controls.Add(this.radCenter);
            this.grpSelectMode.Controls.Add(this.radOrigin);
            this.grpSelectMode.Location = new Point(0, 0);
            this.grpSelectMode.Margin = new Padding(0);
            this.grpSelectMode.Name = "grpSelectMode";
            this.grpSelectMode.Size = new Size(187, 31);
            this.grpSelectMode.TabIndex = 0;
            this.grpSelectMode.TabStop = false;
            this.grpSelectMode.Text = "~Select Mode";
            this.radCenter.AutoSize = true;
            this.radCenter.Location = new Point(100, 11);
            this.radCenter.Name = "radCenter";
            this.radCenter.Size = new Size(63, 17);
            this.radCenter.TabIndex = 1;
            this.radCenter.Text = "~Center";
            this.radCenter.UseVisualStyleBackColor = true;
            this.radCenter.CheckedChanged += new EventHandler(this.mRadCenter_CheckedChanged);
            this.radOrigin.AutoSize = true;
            this.radOrigin.Checked = true;
            this.radOrigin.Location = new Point(6, 11);
            this.radOrigin.Name = "radOrigin";
            this.radOrigin.Size = new Size(59, 17);
            this.radOrigin.TabIndex = 0;
            this.radOrigin.TabStop = true;
            this.radOrigin.Text = "~Origin";
            this.radOrigin.UseVisualStyleBackColor = true;
            this.radOrigin.CheckedChanged += new EventHandler(this.mRadOrigin_CheckedChanged);
            this.numWidth.BackColor = Color.White;
            this.mElectricProvider.SetElectric(this.numWidth, true);
            this.numWidth.HideSpinnersWhenReadOnly = true;
            this.numWidth.Location = new Point(84, 74);
            this.numWidth.Margin = new Padding(0);
            this.numWidth.Minimum = 0.0;
            this.numWidth.MinimumInclusive = false;
            this.numWidth.Name = "numWidth";
            this.mPropertyProvider.SetPath(this.numWidth, "WidthFixedOrigin");
            this.numWidth.Size = new Size(103, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numWidth, CogSubjectInUseModeConstants.Queue);
            this.numWidth.TabIndex = 6;
            this.numWidth.Value = 100.0;
            this.lblHeight.Anchor = AnchorStyles.Left;
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new Point(3, 97);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new Size(48, 13);
            this.lblHeight.TabIndex = 7;
            this.lblHeight.Text = "~Height:";
            this.numHeight.BackColor = Color.White;
            this.mElectricProvider.SetElectric(this.numHeight, true);
            this.numHeight.HideSpinnersWhenReadOnly = true;
            this.numHeight.Location = new Point(84, 94);
            this.numHeight.Margin = new Padding(0);
            this.numHeight.Minimum = 0.0;
            this.numHeight.MinimumInclusive = false;
            this.numHeight.Name = "numHeight";
            this.mPropertyProvider.SetPath(this.numHeight, "HeightFixedOrigin");
            this.numHeight.Size = new Size(103, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numHeight, CogSubjectInUseModeConstants.Queue);
            this.numHeight.TabIndex = 8;
            this.numHeight.Value = 100.0;
            this.numCoordinateX.BackColor = Color.White;
            this.mElectricProvider.SetElectric(this.numCoordinateX, true);
            this.numCoordinateX.HideSpinnersWhenReadOnly = true;
            this.numCoordinateX.Location = new Point(84, 34);
            this.numCoordinateX.Margin = new Padding(0);
            this.numCoordinateX.Name = "numCoordinateX";
            this.mPropertyProvider.SetPath(this.numCoordinateX, "X");
            this.numCoordinateX.Size = new Size(103, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCoordinateX, CogSubjectInUseModeConstants.Queue);
            this.numCoordinateX.TabIndex = 2;
            this.numCoordinateX.Value = 20.0;
            this.numCoordinateY.BackColor = Color.White;
            this.mElectricProvider.SetElectric(this.numCoordinateY, true);
            this.numCoordinateY.HideSpinnersWhenReadOnly = true;
            this.numCoordinateY.Location = new Point(84, 54);
            this.numCoordinateY.Margin = new Padding(0);
            this.numCoordinateY.Name = "numCoordinateY";
            this.mPropertyProvider.SetPath(this.numCoordinateY, "Y");
            this.numCoordinateY.Size = new Size(103, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCoordinateY, CogSubjectInUseModeConstants.Queue);
            this.numCoordinateY.TabIndex = 4;
            this.numCoordinateY.Value = 20.0;
            this.lblWidth.Anchor = AnchorStyles.Left;
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new Point(3, 77);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new Size(45, 13);
            this.lblWidth.TabIndex = 5;
            this.lblWidth.Text = "~Width:";
            this.ctrlSelectedSpaceNameEdit.Location = new Point(0, 0);
            this.ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
            this.ctrlSelectedSpaceNameEdit.ReadOnly = false;
            this.ctrlSelectedSpaceNameEdit.Size = new Size(190, 34);
            this.ctrlSelectedSpaceNameEdit.TabIndex = 0;
            this.tlpRectangleEdit.ColumnCount = 2;
            this.tlpRectangleEdit.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 84f));
            this.tlpRectangleEdit.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 103f));
            this.tlpRectangleEdit.Controls.Add(this.lblHeight, 0, 4);
            this.tlpRectangleEdit.Controls.Add(this.lblWidth, 0, 3);
            this.tlpRectangleEdit.Controls.Add(this.lblCoordinateY, 0, 2);
            this.tlpRectangleEdit.Controls.Add(this.lblCoordinateX, 0, 1);
            this.tlpRectangleEdit.Controls.Add(this.numHeight, 1, 4);
            this.tlpRectangleEdit.Controls.Add(this.numWidth, 1, 3);
            this.tlpRectangleEdit.Controls.Add(this.grpSelectMode, 0, 0);
            this.tlpRectangleEdit.Controls.Add(this.numCoordinateX, 1, 1);
            this.tlpRectangleEdit.Controls.Add(this.numCoordinateY, 1, 2);
            this.tlpRectangleEdit.Controls.Add(this.btnFitInImage, 1, 5);
            this.tlpRectangleEdit.Location = new Point(0, 34);
            this.tlpRectangleEdit.Margin = new Padding(0);
            this.tlpRectangleEdit.Name = "tlpRectangleEdit";
            this.tlpRectangleEdit.RowCount = 6;
            this.tlpRectangleEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 34f));
            this.tlpRectangleEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tlpRectangleEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tlpRectangleEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tlpRectangleEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tlpRectangleEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            this.tlpRectangleEdit.Size = new Size(187, 137);
            this.tlpRectangleEdit.TabIndex = 5;
            this.tlpRectangleEdit.Controls.SetChildIndex(this.btnFitInImage, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.numCoordinateY, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.numCoordinateX, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.grpSelectMode, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.numWidth, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.numHeight, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.lblCoordinateX, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.lblCoordinateY, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.lblWidth, 0);
            this.tlpRectangleEdit.Controls.SetChildIndex(this.lblHeight, 0);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.tlpRectangleEdit);
            base.Controls.Add(this.ctrlSelectedSpaceNameEdit);
            base.Name = "CogRectangleEditV2";
            base.Size = new Size(191, 173);
            this.grpSelectMode.ResumeLayout(false);
            this.grpSelectMode.PerformLayout();
            this.tlpRectangleEdit.ResumeLayout(false);
            this.tlpRectangleEdit.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Copy of the subject's Interactive flag, refreshed on initialize and on the wrapper's
        /// DOF/interactive flag.
        /// </summary>
        private bool mInteractive;
        /// <summary>
        /// Copy of the subject's GraphicDOFEnable mask, used by SetupEnablement to decide which
        /// fields can be edited.
        /// </summary>
        private CogRectangleDOFConstants mGraphicDOFEnable;
        /// <summary>
        /// The mode whose paths and labels are currently applied; SetupMode compares it with the
        /// radio buttons.
        /// </summary>
        private CogRectangleEditV2.CogRectangleDisplayMode mDisplayMode;
        /// <summary>
        /// Localized label and tooltip texts for both modes, filled once in the constructor.
        /// </summary>
        private string mOriginXText;
        private string mOriginXTip;
        private string mOriginYText;
        private string mOriginYTip;
        private string mWidthText;
        private string mWidthTip;
        private string mHeightText;
        private string mHeightTip;
        private string mCenterXText;
        private string mCenterXTip;
        private string mCenterYText;
        private string mCenterYTip;
        private IContainer components;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numCoordinateY;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numCoordinateX;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numHeight;
        private Label lblHeight;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numWidth;
        private RadioButton radCenter;
        private RadioButton radOrigin;
        private GroupBox grpSelectMode;
        private Label lblCoordinateY;
        private Label lblCoordinateX;
        private Label lblWidth;
        private CogSelectedSpaceNameEditV2 ctrlSelectedSpaceNameEdit;
        private TableLayoutPanel tlpRectangleEdit;

        /// <summary>
        /// Adapter between the rectangle and the property provider. It exposes mode-specific
        /// setters and re-raises the rectangle's changes under its own flag values.
        /// </summary>
        private class CogRectanglePrivate : Cognex.VisionPro.Implementation.CogChangedEventBase
        {
            /// <summary>
            /// Maps each rectangle state bit tested here onto the wrapper's Sf constants and raises
            /// Changed only if at least one matched. A width change sets 68, which is
            /// SfWidthFixedOrigin 4 plus SfWidthFixedCenter 64, so both width paths refresh. A
            /// height change sets 136, which is 8 plus 128. Three different rectangle bits all fold
            /// into SfDOFInteractive 256.
            /// </summary>
            private void mRectangle_Changed(object sender, CogChangedEventArgs e)
            {
                long changedFlags = 0L;
                long stateFlags = e.StateFlags;
                bool xChanged = (stateFlags & 8589934592L) > 0L;
                if (xChanged)
                {
                    changedFlags |= 1L;
                }
                bool yChanged = (stateFlags & 17179869184L) > 0L;
                if (yChanged)
                {
                    changedFlags |= 2L;
                }
                bool widthChanged = (stateFlags & 137438953472L) > 0L;
                if (widthChanged)
                {
                    changedFlags |= 68L;
                }
                bool heightChanged = (stateFlags & 274877906944L) > 0L;
                if (heightChanged)
                {
                    changedFlags |= 136L;
                }
                bool centerXChanged = (stateFlags & 34359738368L) > 0L;
                if (centerXChanged)
                {
                    changedFlags |= 16L;
                }
                bool centerYChanged = (stateFlags & 68719476736L) > 0L;
                if (centerYChanged)
                {
                    changedFlags |= 32L;
                }
                bool dofChanged = (stateFlags & 32768L) > 0L;
                if (dofChanged)
                {
                    changedFlags |= 256L;
                }
                bool graphicDofChanged = (stateFlags & 4294967296L) > 0L;
                if (graphicDofChanged)
                {
                    changedFlags |= 256L;
                }
                bool interactiveChanged = (stateFlags & 32L) > 0L;
                if (interactiveChanged)
                {
                    changedFlags |= 256L;
                }
                bool anyChanged = changedFlags > 0L;
                if (anyChanged)
                {
                    base.OnChanged(changedFlags);
                }
            }

            /// <summary>
            /// Subscribes to the rectangle at construction. The rectangle must not be null, or the
            /// subscription throws.
            /// </summary>
            public CogRectanglePrivate(CogRectangle rectangle)
            {
                this.mRectangle = rectangle;
                this.mRectangle.Changed += new CogChangedEventHandler(this.mRectangle_Changed);
            }

            /// <summary>
            /// Must be called once the wrapper is abandoned. Both OnSubjectChanging and Dispose do
            /// this.
            /// </summary>
            public void UnhookChangedEvent()
            {
                this.mRectangle.Changed -= new CogChangedEventHandler(this.mRectangle_Changed);
            }

            public CogRectangle Rectangle
            {
                get
                {
                    return this.mRectangle;
                }
            }

            /// <summary>
            /// Reads both the origin form and the center form of the rectangle, then changes only
            /// the one quantity named by stateFlag, and writes only when the value differs. For
            /// example, with center (70,70), width 100 and height 100, a WidthFixedCenter of 60
            /// calls SetCenterWidthHeight(70,70,60,100), so the center is passed unchanged. The
            /// origin-mode width and height are written straight to the Width and Height
            /// properties. Any flag not listed here is ignored.
            /// </summary>
            private void SetHelper(long stateFlag, double dValue)
            {
                double x;
                double y;
                double width;
                double height;
                this.mRectangle.GetXYWidthHeight(out x, out y, out width, out height);
                double centerX;
                double centerY;
                double centerWidth;
                double centerHeight;
                this.mRectangle.GetCenterWidthHeight(out centerX, out centerY, out centerWidth, out centerHeight);
                bool isWidthFixedOrigin = stateFlag == 4L;
                if (isWidthFixedOrigin)
                {
                    bool widthDiffers = width != dValue;
                    if (widthDiffers)
                    {
                        this.mRectangle.Width = dValue;
                    }
                }
                else
                {
                    bool isHeightFixedOrigin = stateFlag == 8L;
                    if (isHeightFixedOrigin)
                    {
                        bool heightDiffers = height != dValue;
                        if (heightDiffers)
                        {
                            this.mRectangle.Height = dValue;
                        }
                    }
                    else
                    {
                        bool isCenterX = stateFlag == 16L;
                        if (isCenterX)
                        {
                            bool centerXDiffers = centerX != dValue;
                            if (centerXDiffers)
                            {
                                centerX = dValue;
                                this.mRectangle.SetCenterWidthHeight(centerX, centerY, centerWidth, centerHeight);
                            }
                        }
                        else
                        {
                            bool isCenterY = stateFlag == 32L;
                            if (isCenterY)
                            {
                                bool centerYDiffers = centerY != dValue;
                                if (centerYDiffers)
                                {
                                    centerY = dValue;
                                    this.mRectangle.SetCenterWidthHeight(centerX, centerY, centerWidth, centerHeight);
                                }
                            }
                            else
                            {
                                bool isWidthFixedCenter = stateFlag == 64L;
                                if (isWidthFixedCenter)
                                {
                                    bool centerWidthDiffers = centerWidth != dValue;
                                    if (centerWidthDiffers)
                                    {
                                        this.mRectangle.SetCenterWidthHeight(centerX, centerY, dValue, centerHeight);
                                    }
                                }
                                else
                                {
                                    bool isHeightFixedCenter = stateFlag == 128L;
                                    if (isHeightFixedCenter)
                                    {
                                        bool centerHeightDiffers = centerHeight != dValue;
                                        if (centerHeightDiffers)
                                        {
                                            this.mRectangle.SetCenterWidthHeight(centerX, centerY, centerWidth, dValue);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// X and Y pass straight through to the rectangle without going through SetHelper.
            /// </summary>
            public double X
            {
                get
                {
                    return this.mRectangle.X;
                }
                set
                {
                    this.mRectangle.X = value;
                }
            }

            public double Y
            {
                get
                {
                    return this.mRectangle.Y;
                }
                set
                {
                    this.mRectangle.Y = value;
                }
            }

            /// <summary>
            /// The fixed-origin and fixed-center width properties read the same Width and differ
            /// only in how their setters change the rectangle. The same holds for the two height
            /// properties.
            /// </summary>
            public double WidthFixedOrigin
            {
                get
                {
                    return this.mRectangle.Width;
                }
                set
                {
                    this.SetHelper(4L, value);
                }
            }

            public double WidthFixedCenter
            {
                get
                {
                    return this.mRectangle.Width;
                }
                set
                {
                    this.SetHelper(64L, value);
                }
            }

            public double HeightFixedOrigin
            {
                get
                {
                    return this.mRectangle.Height;
                }
                set
                {
                    this.SetHelper(8L, value);
                }
            }

            public double HeightFixedCenter
            {
                get
                {
                    return this.mRectangle.Height;
                }
                set
                {
                    this.SetHelper(128L, value);
                }
            }

            /// <summary>
            /// Center reads come straight from the rectangle, while center writes go through
            /// SetHelper, which keeps width and height unchanged.
            /// </summary>
            public double CenterX
            {
                get
                {
                    return this.mRectangle.CenterX;
                }
                set
                {
                    this.SetHelper(16L, value);
                }
            }

            public double CenterY
            {
                get
                {
                    return this.mRectangle.CenterY;
                }
                set
                {
                    this.SetHelper(32L, value);
                }
            }

            private CogRectangle mRectangle;

            private const long Sf0 = 1L;

            /// <summary>
            /// Bit values for the wrapper's own Changed flags. They double as the stateFlag
            /// selectors in SetHelper, and 256 is the value SubjectValuesChanged tests.
            /// </summary>
            public const long SfX = 1L;

            public const long SfY = 2L;

            public const long SfWidthFixedOrigin = 4L;

            public const long SfHeightFixedOrigin = 8L;

            public const long SfCenterX = 16L;

            public const long SfCenterY = 32L;

            public const long SfWidthFixedCenter = 64L;

            public const long SfHeightFixedCenter = 128L;

            public const long SfDOFInteractive = 256L;
        }

        /// <summary>
        /// Origin starts at 1, so the field's default of 0 matches neither mode until the
        /// constructor assigns Origin.
        /// </summary>
        private enum CogRectangleDisplayMode
        {
            Origin = 1,
            Center
        }
    }
}
