/*
 * Provides an editor control for a Circle, with three numeric boxes bound by property path to
 * CenterX, CenterY and Radius, a space-name selector above them, and a button that fits the circle
 * to the current image. When a subject is set, InitializeFromSubject caches the circle's
 * Interactive and GraphicDOFEnable values and calls SetupControl, which places the grid and then
 * recomputes enablement. The base-class hooks for image, read-only, hide options, subject-in-use
 * and subject value changes all lead back to SetupEnablement, which works from those cached
 * values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using MivaNix;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Controls.Properties;
namespace Cognex.VisionProUI.Controls
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CircleEdit), "Bitmaps.CircleEdit.bmp")]
    [EditorFor(typeof(Circle), typeof(CircleEdit))]
    public class CircleEdit : ShapeEditControlBase
    {
        /// <summary>
        /// Cached degrees of freedom: the Position bit gates both center boxes, the Radius bit
        /// gates the radius box. It is refreshed only while a subject exists.
        /// </summary>
        private CircleDOFConstants _mGraphicDofEnable;

        /// <summary>
        /// Cached Interactive flag; when false and a subject is set, all three boxes are forced
        /// read-only.
        /// </summary>
        private bool _mInteractive;
        private IContainer components;

        private Label lblCenterX;

        private Label lblCenterY;

        private Label lblRadius;

        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCenterX;

        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCenterY;

        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRadius;

        private TableLayoutPanel tlpCircleEdit;

        private SelectedSpaceNameEdit ctrlSelectedSpaceNameEdit;

        public CircleEdit() : this(false, false)
        {
        }

        /// <summary>
        /// The child editor takes the base's delegate-queuing setting, and subjectInUse is assigned
        /// only at the end, after the labels, tooltips and child registration are in place.
        /// </summary>
        public CircleEdit(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing, false)
        {
            InitializeComponent();
            ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = EnableDelegateQueuing;
            ctrlSelectedSpaceNameEdit.SubjectInUse = SubjectInUse;
            RegisterComponent(ctrlSelectedSpaceNameEdit);
            // Error icons go on the left because the boxes are anchored to the right edge of their
            // cells.
            mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterX, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterY, ErrorIconAlignment.MiddleLeft);
            mPropertyProvider.ErrorProvider.SetIconAlignment(numRadius, ErrorIconAlignment.MiddleLeft);
            lblCenterX.Text = Resources.RkCircleCenterX;
            lblCenterY.Text = Resources.RkCircleCenterY;
            lblRadius.Text = Resources.RkCircleRadius;
            BtnFitInImage.Text = (Resources.RkCircleFitInImage);
            mToolTips.SetToolTip(lblCenterX, (Resources.RkCircleTipCenterX));
            mToolTips.SetToolTip(numCenterX, (Resources.RkCircleTipCenterX));
            mToolTips.SetToolTip(lblCenterY, (Resources.RkCircleTipCenterY));
            mToolTips.SetToolTip(numCenterY, (Resources.RkCircleTipCenterY));
            mToolTips.SetToolTip(lblRadius, (Resources.RkCircleTipRadius));
            mToolTips.SetToolTip(numRadius, (Resources.RkCircleTipRadius));
            mToolTips.SetToolTip(BtnFitInImage, (Resources.RkCircleTipFitInImage));
            SubjectInUse = subjectInUse;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Circle Subject
        {
            get => GetSubject() as Circle;

            set
            {
                // Assigning the circle already held returns early, so SetSubject is not called
                // again.
                if (StaticUtilities.IsSameReference(GetSubject(), value))
                {
                    return;
                }

                SetSubject(value);
            }
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            // The space-name editor receives the subject even when it is null, while the cached
            // flags below keep their old values in that case.
            ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(Subject);
            if (Subject != null)
            {
                _mInteractive = Subject.Interactive;
                _mGraphicDofEnable = Subject.GraphicDOFEnable;
            }

            SetupControl();
        }

        protected override void OnFitToImage()
        {
            const double relativeToCenterX = 0.5, relativeToCenterY = 0.5;
            // Without a subject or an image the call does nothing; SetupEnablement also disables
            // the button in both cases.
            if (Subject == null)
            {
                return;
            }

            if (ReferenceEquals(Image, null))
            {
                return;
            }

            Subject.FitToImage(Image, relativeToCenterX, relativeToCenterY);
        }

        protected override void OnHideFitInImageChanged()
        {
            SetupEnablement();
        }

        protected override void OnHideSelectedSpaceNameChanged()
        {
            SetupControl();
        }

        protected override void OnImageChanged()
        {
            ctrlSelectedSpaceNameEdit.Image = Image;
            SetupEnablement();
        }

        protected override void OnReadOnlyChanged()
        {
            SetupEnablement();
        }

        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            SetupEnablement();
        }

        protected override void SubjectValuesChanged(object sender, ChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            // The cached flags are refreshed only when the event's state flags share a bit with
            // this mask; other changes stop after the base handler.
            long flags = 557088L;
            if ((e.StateFlags & flags) == 0L)
            {
                return;
            }

            _mInteractive = Subject.Interactive;
            _mGraphicDofEnable = Subject.GraphicDOFEnable;

            SetupEnablement();
        }

        private void SetupControl()
        {
            SetupLayout();
            SetupEnablement();
        }

        private void SetupEnablement()
        {
            bool mIsEnabled = true;
            ctrlSelectedSpaceNameEdit.Visible = HideSelectedSpaceName == false;
            ctrlSelectedSpaceNameEdit.ReadOnly = ReadOnly;
            BtnFitInImage.Visible = HideFitInImage == false;
            // Example: ReadOnly false, an interactive subject, and a DOF value with Position set
            // but not Radius gives readOnlyCenter false and readOnlyRadius true. The radius box is
            // locked, and because either lock clears mIsEnabled, Fit In Image is disabled too.
            bool readOnlyCenter = ReadOnly || (Subject != null && _mInteractive == false) || ((_mGraphicDofEnable & CircleDOFConstants.Position) == CircleDOFConstants.None);
            bool readOnlyRadius = ReadOnly || (Subject != null && _mInteractive == false) || ((_mGraphicDofEnable & CircleDOFConstants.Radius) == CircleDOFConstants.None);
            if (readOnlyCenter || readOnlyRadius)
            {
                mIsEnabled = false;
            }

            mPropertyProvider.SetForceReadOnly(numCenterX, readOnlyCenter);
            mPropertyProvider.SetForceReadOnly(numCenterY, readOnlyCenter);
            mPropertyProvider.SetForceReadOnly(numRadius, readOnlyRadius);
            // Fit In Image needs a subject that is not in use, an image, and both center and
            // radius editable.
            BtnFitInImage.Enabled = (Subject != null && SubjectInUse == false && !ReferenceEquals(Image, null)) && mIsEnabled;
        }

        private void SetupLayout()
        {
            if (HideSelectedSpaceName)
            {
                if (tlpCircleEdit.Top != 0)
                {
                    tlpCircleEdit.Top = 0;
                }
            }
            else
            {
                // 34 equals the selector's designed height, so the grid sits just under it; with
                // the selector hidden the grid moves up to 0.
                if (tlpCircleEdit.Top != 34)
                {
                    tlpCircleEdit.Top = 34;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a four-row grid of label and box pairs with the button in the last row. Each box
        /// is bound by SetPath and uses the Queue subject-in-use mode. The radius box has an
        /// exclusive minimum of 0, so only positive radii pass, and it starts at 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCenterX = new System.Windows.Forms.Label();
            this.lblCenterY = new System.Windows.Forms.Label();
            this.lblRadius = new System.Windows.Forms.Label();
            this.numCenterX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numCenterY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numRadius = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.tlpCircleEdit = new System.Windows.Forms.TableLayoutPanel();
            this.ctrlSelectedSpaceNameEdit = new SelectedSpaceNameEdit();
            this.tlpCircleEdit.SuspendLayout();
            SuspendLayout();
            // 
            // BtnFitInImage
            // 
            this.BtnFitInImage.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.MElectricProvider.SetElectric(this.BtnFitInImage, true);
            this.BtnFitInImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnFitInImage.Location = new System.Drawing.Point(83, 60);
            this.BtnFitInImage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.BtnFitInImage.Size = new System.Drawing.Size(95, 21);
            this.BtnFitInImage.TabIndex = 6;
            this.BtnFitInImage.Text = "Fit In Image";
            // 
            // lblCenterX
            // 
            this.lblCenterX.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblCenterX.AutoSize = true;
            this.lblCenterX.Location = new System.Drawing.Point(5, 3);
            this.lblCenterX.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblCenterX.Name = "lblCenterX";
            this.lblCenterX.Size = new System.Drawing.Size(51, 13);
            this.lblCenterX.TabIndex = 0;
            this.lblCenterX.Text = "Center X:";
            // 
            // lblCenterY
            // 
            this.lblCenterY.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblCenterY.AutoSize = true;
            this.lblCenterY.Location = new System.Drawing.Point(5, 23);
            this.lblCenterY.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblCenterY.Name = "lblCenterY";
            this.lblCenterY.Size = new System.Drawing.Size(51, 13);
            this.lblCenterY.TabIndex = 2;
            this.lblCenterY.Text = "Center Y:";
            // 
            // lblRadius
            // 
            this.lblRadius.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblRadius.AutoSize = true;
            this.lblRadius.Location = new System.Drawing.Point(5, 43);
            this.lblRadius.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblRadius.Name = "lblRadius";
            this.lblRadius.Size = new System.Drawing.Size(43, 13);
            this.lblRadius.TabIndex = 4;
            this.lblRadius.Text = "Radius:";
            // 
            // numCenterX
            // 
            this.numCenterX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numCenterX.BackColor = System.Drawing.SystemColors.Window;
            this.MElectricProvider.SetElectric(this.numCenterX, true);
            this.numCenterX.HideSpinnersWhenReadOnly = true;
            this.numCenterX.Location = new System.Drawing.Point(83, 0);
            this.numCenterX.Margin = new System.Windows.Forms.Padding(0);
            this.numCenterX.Name = "numCenterX";
            this.mPropertyProvider.SetPath(this.numCenterX, "CenterX");
            this.numCenterX.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCenterX, SubjectInUseModeConstants.Queue);
            this.numCenterX.TabIndex = 1;
            // 
            // numCenterY
            // 
            this.numCenterY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MElectricProvider.SetElectric(this.numCenterY, true);
            this.numCenterY.HideSpinnersWhenReadOnly = true;
            this.numCenterY.Location = new System.Drawing.Point(83, 20);
            this.numCenterY.Margin = new System.Windows.Forms.Padding(0);
            this.numCenterY.Name = "numCenterY";
            this.mPropertyProvider.SetPath(this.numCenterY, "CenterY");
            this.numCenterY.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCenterY, SubjectInUseModeConstants.Queue);
            this.numCenterY.TabIndex = 3;
            // 
            // numRadius
            // 
            this.numRadius.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MElectricProvider.SetElectric(this.numRadius, true);
            this.numRadius.HideSpinnersWhenReadOnly = true;
            this.numRadius.Location = new System.Drawing.Point(83, 40);
            this.numRadius.Margin = new System.Windows.Forms.Padding(0);
            this.numRadius.Minimum = 0D;
            this.numRadius.MinimumInclusive = false;
            this.numRadius.Name = "numRadius";
            this.mPropertyProvider.SetPath(this.numRadius, "Radius");
            this.numRadius.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRadius, SubjectInUseModeConstants.Queue);
            this.numRadius.TabIndex = 5;
            this.numRadius.Value = 1D;
            // 
            // tlpCircleEdit
            // 
            this.tlpCircleEdit.ColumnCount = 2;
            this.tlpCircleEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tlpCircleEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.tlpCircleEdit.Controls.Add(this.numCenterX, 1, 0);
            this.tlpCircleEdit.Controls.Add(this.lblRadius, 0, 2);
            this.tlpCircleEdit.Controls.Add(this.lblCenterY, 0, 1);
            this.tlpCircleEdit.Controls.Add(this.numCenterY, 1, 1);
            this.tlpCircleEdit.Controls.Add(this.lblCenterX, 0, 0);
            this.tlpCircleEdit.Controls.Add(this.numRadius, 1, 2);
            this.tlpCircleEdit.Controls.Add(this.BtnFitInImage, 1, 3);
            this.tlpCircleEdit.Location = new System.Drawing.Point(0, 34);
            this.tlpCircleEdit.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCircleEdit.Name = "tlpCircleEdit";
            this.tlpCircleEdit.RowCount = 4;
            this.tlpCircleEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCircleEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCircleEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCircleEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpCircleEdit.Size = new System.Drawing.Size(178, 83);
            this.tlpCircleEdit.TabIndex = 1;
            this.tlpCircleEdit.Controls.SetChildIndex(this.BtnFitInImage, 0);
            this.tlpCircleEdit.Controls.SetChildIndex(this.numRadius, 0);
            this.tlpCircleEdit.Controls.SetChildIndex(this.lblCenterX, 0);
            this.tlpCircleEdit.Controls.SetChildIndex(this.numCenterY, 0);
            this.tlpCircleEdit.Controls.SetChildIndex(this.lblCenterY, 0);
            this.tlpCircleEdit.Controls.SetChildIndex(this.lblRadius, 0);
            this.tlpCircleEdit.Controls.SetChildIndex(this.numCenterX, 0);
            // 
            // ctrlSelectedSpaceNameEdit
            // 
            this.ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point(0, 0);
            this.ctrlSelectedSpaceNameEdit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
            this.ctrlSelectedSpaceNameEdit.ReadOnly = false;
            this.ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size(184, 34);
            this.ctrlSelectedSpaceNameEdit.TabIndex = 0;
            // 
            // CircleEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ctrlSelectedSpaceNameEdit);
            this.Controls.Add(this.tlpCircleEdit);
            this.Name = "CircleEdit";
            this.Size = new System.Drawing.Size(182, 118);
            this.tlpCircleEdit.ResumeLayout(false);
            this.tlpCircleEdit.PerformLayout();
            ResumeLayout(false);

        }
    }
}
