using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MivaNix;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// Control used to edit the X and Y positions of a <see cref="PointMarker"/> and
	/// select the SpaceName/CoordinateSpace used to display this <see cref="PointMarker"/>.
	/// There are also options to fit the PointMarker in the image.
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(PointMarkerEdit), "Bitmaps.PointMarkerEdit.bmp")]
	public class PointMarkerEdit : ShapeEditControlBase
	{
		#region Public Constructors
		/// <summary>
		/// Creates a new instance of the <see cref="PointMarkerEdit"/> control with
		/// default values for its properties.
		/// </summary>
		public PointMarkerEdit() :
			this(false, false)
		{
		}

		/// <summary>
		/// Creates a new instance of the <br/><see cref="PointMarkerEdit"/> control.
		/// </summary>
		/// <param name="subjectInUse">
		/// Specifies the initial value of the <see cref="PointMarkerEdit.SubjectInUse"/> property.
		/// </param>
		/// <param name="enableDelegateQueuing">
		/// Specifies the initial value of the <see cref="PointMarkerEdit.EnableDelegateQueuing"/> property.
		/// </param>
		public PointMarkerEdit(bool subjectInUse, bool enableDelegateQueuing) :
			base(false, enableDelegateQueuing, false)
		{
			InitializeComponent();

			ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = EnableDelegateQueuing;
            ctrlSelectedSpaceNameEdit.SubjectInUse = SubjectInUse;
			RegisterComponent(ctrlSelectedSpaceNameEdit);
			mPropertyProvider.ErrorProvider.SetIconAlignment(
				this.numX, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(
				this.numY, ErrorIconAlignment.MiddleLeft);

			lblX.Text = Resources.Rk1137;
			lblY.Text = Resources.Rk1138;
			BtnFitInImage.Text = Resources.RkCircleFitInImage;

			mToolTips.SetToolTip(lblX, Resources.Rk1309);
			mToolTips.SetToolTip(numX, Resources.Rk1309);
			mToolTips.SetToolTip(lblY, Resources.Rk1310);
			mToolTips.SetToolTip(numY, Resources.Rk1310);
			mToolTips.SetToolTip(BtnFitInImage, Resources.RkCircleTipFitInImage);

			// This is assigned last, because its change handler reaches SetupEnablement, which
			// reads the controls and fields created above. The base was given false, so the child
			// editor above also starts with false.
			SubjectInUse = subjectInUse;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Represents the <see cref="PointMarker"/> being edited by a
		/// <see cref="PointMarkerEdit"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public PointMarker Subject
		{
			get
			{
				return (PointMarker)GetSubject();
			}
			set
			{
				// Assigning the same marker again is skipped, which avoids reinitialising every
				// control.
				if (!StaticUtilities.IsSameReference(value, Subject))
				{
					SetSubject(value);
				}
			}
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Initializes most of the controls on the page using the current
		/// values of the Subject properties.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			// This runs before the null check, so a null subject also clears the space name
			// editor.
			ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(Subject);
			if (Subject != null)
			{
				_mInteractive = Subject.Interactive;
				_mGraphicDofEnable = Subject.GraphicDOFEnable;
			}
			SetupControl();
		}

		/// <summary>
		/// Method called when the BtnFitInImage button is clicked.  Calls
		/// Subject.FitToImage.
		/// </summary>
		protected override void OnFitToImage()
		{
			// The cast to object forces a reference test, so any == overload on the image type is
			// bypassed. With no subject or no image, the click does nothing.
			if (Subject == null || ((object) Image) == null)
			{
				return;
			}

			Subject.FitToImage(Image, 0.5, 0.5);
		}

		/// <summary>
		/// Overriden method called after the HideFitInImage property changes,
		/// so that we can update the controls.
		/// </summary>
		protected override void OnHideFitInImageChanged()
		{
			SetupEnablement();
		}

		/// <summary>
		/// Overriden method called after the HideSelectedSpaceName property changes,
		/// so that we can update the controls.
		/// </summary>
		protected override void OnHideSelectedSpaceNameChanged()
		{
			SetupControl();
		}

		/// <summary>
		/// Overriden method called after the Image property has changed,
		/// so that we can inform the SelectedSpaceNameEdit of the new image
		/// and update the enablement.
		/// </summary>
		protected override void OnImageChanged()
		{
			// The space name editor needs the new image before enablement is recomputed from it.
			ctrlSelectedSpaceNameEdit.Image = Image;
			SetupEnablement();
		}

		/// <summary>
		/// Event handler called when the ReadOnly property has changed so that
		/// we can setup the enablement of the controls.
		/// </summary>
		protected override void OnReadOnlyChanged()
		{
			SetupEnablement();
		}

		/// <summary>
		/// Event handler called when the <see cref="SubjectInUse"/> property changes so that
		/// we can setup the enablement of the controls.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			SetupEnablement();
		}

		/// <summary>
		/// Event handler called when the Subject values have changed so that
		/// we can update the cached Subject fields and the enablement of
		/// the controls.
		/// </summary>
		/// <param name="sender">Subject value changed.</param>
		/// <param name="e">Object containing the affected state flags.</param>
		protected override void SubjectValuesChanged(object sender, ChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);
			// Only changes to the states in this mask refresh the cached Interactive and DOF
			// values. Other changes are left to the base handler.
			const long mask = 557088L;

			if ((e.StateFlags & mask) != 0)
			{
				_mInteractive = Subject.Interactive;
				_mGraphicDofEnable = Subject.GraphicDOFEnable;
				SetupEnablement();
			}
		}
		#endregion

		#region Private Methods
		private void SetupControl()
		{
			// Layout comes first; enablement then sets the visibility of the space name editor and
			// the button.
			SetupLayout();
			SetupEnablement();
		}

		private void SetupEnablement()
		{
			bool readOnlyLocal;
			bool showLocal = true;

			// Visibility and read-only state follow the Hide and ReadOnly flags alone, whatever
			// the subject's Interactive or DOF state.
			ctrlSelectedSpaceNameEdit.Visible = !HideSelectedSpaceName;
			ctrlSelectedSpaceNameEdit.ReadOnly = ReadOnly;

			BtnFitInImage.Visible = !HideFitInImage;

			// The editors lock when ReadOnly is set, when the subject is not interactive, or when
			// the highest bit of the cached DOF flags is clear. Before any subject is set, the DOF
			// field is zero, so the editors start locked.
			readOnlyLocal = ReadOnly ||
				(Subject != null && !_mInteractive) || ((int) _mGraphicDofEnable & int.MinValue) == 0;

			if (readOnlyLocal)
			{
				showLocal = false;
			}

			//
			// Force all of the controls that are allowed to be entered by
			// the user to be read-only if ReadOnly, the Subject is not
			// interactive, or its graphic DOF does not allow editing.
			//
			mPropertyProvider.SetForceReadOnly(numX, readOnlyLocal);
			mPropertyProvider.SetForceReadOnly(numY, readOnlyLocal);

			//
			// Enable the controls that are not bound to properties if Subject != null,
			// !SubjectInUse, !ReadOnly, and Image != null.
			//
			BtnFitInImage.Enabled = Subject != null &&
				!SubjectInUse && ((object) Image) != null && showLocal;
		}

		private void SetupLayout()
		{
			if (HideSelectedSpaceName)
			{
				// Top is only written when it differs, to avoid a needless relayout.
				if (tlpPointMarkerEdit.Top != 0)
				{
					tlpPointMarkerEdit.Top = 0;
				}
			}
			else
			{
				// 34 is the height of the space name editor, so the X/Y grid sits just below it.
				// When that editor is hidden, the grid moves to the top.
				if (tlpPointMarkerEdit.Top != 34)
				{
					tlpPointMarkerEdit.Top = 34;
				}
			}
		}
		#endregion

		#region Private Fields
		PointMarkerDOFConstants _mGraphicDofEnable;
		bool _mInteractive;
		#endregion

        #region Designer Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlSelectedSpaceNameEdit = new Cognex.VisionProUI.Controls.SelectedSpaceNameEdit();
            this.lblX = new System.Windows.Forms.Label();
            this.numX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.lblY = new System.Windows.Forms.Label();
            this.numY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.tlpPointMarkerEdit = new System.Windows.Forms.TableLayoutPanel();
            this.tlpPointMarkerEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnFitInImage
            // 
            this.BtnFitInImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.MElectricProvider.SetElectric(this.BtnFitInImage, true);
            this.BtnFitInImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnFitInImage.Location = new System.Drawing.Point(78, 43);
            this.BtnFitInImage.Size = new System.Drawing.Size(100, 20);
            this.BtnFitInImage.TabIndex = 4;
            this.BtnFitInImage.UseCompatibleTextRendering = true;
            this.BtnFitInImage.UseVisualStyleBackColor = false;
            // 
            // ctrlSelectedSpaceNameEdit
            // 
            this.ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point(0, 0);
            this.ctrlSelectedSpaceNameEdit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
            this.ctrlSelectedSpaceNameEdit.ReadOnly = false;
            this.ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size(180, 34);
            this.ctrlSelectedSpaceNameEdit.TabIndex = 0;
            // 
            // lblX
            // 
            this.lblX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblX.AutoSize = true;
            this.lblX.Location = new System.Drawing.Point(46, 3);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(24, 13);
            this.lblX.TabIndex = 0;
            this.lblX.Text = "~X:";
            // 
            // numX
            // 
            this.MElectricProvider.SetElectric(this.numX, true);
            this.numX.HideSpinnersWhenReadOnly = true;
            this.numX.Location = new System.Drawing.Point(78, 0);
            this.numX.Margin = new System.Windows.Forms.Padding(0);
            this.numX.Name = "numX";
            this.mPropertyProvider.SetPath(this.numX, "X");
            this.numX.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numX, Cognex.VisionProUI.Controls.SubjectInUseModeConstants.Queue);
            this.numX.TabIndex = 1;
            this.numX.Value = 1;
            // 
            // lblY
            // 
            this.lblY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblY.AutoSize = true;
            this.lblY.Location = new System.Drawing.Point(46, 23);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(24, 13);
            this.lblY.TabIndex = 2;
            this.lblY.Text = "~Y:";
            // 
            // numY
            // 
            this.MElectricProvider.SetElectric(this.numY, true);
            this.numY.HideSpinnersWhenReadOnly = true;
            this.numY.Location = new System.Drawing.Point(78, 20);
            this.numY.Margin = new System.Windows.Forms.Padding(0);
            this.numY.Name = "numY";
            this.mPropertyProvider.SetPath(this.numY, "Y");
            this.numY.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numY, Cognex.VisionProUI.Controls.SubjectInUseModeConstants.Queue);
            this.numY.TabIndex = 3;
            this.numY.Value = 1;
            // 
            // tlpPointMarkerEdit
            // 
            this.tlpPointMarkerEdit.ColumnCount = 3;
            this.tlpPointMarkerEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tlpPointMarkerEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpPointMarkerEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpPointMarkerEdit.Controls.Add(this.numX, 2, 0);
            this.tlpPointMarkerEdit.Controls.Add(this.lblY, 1, 1);
            this.tlpPointMarkerEdit.Controls.Add(this.numY, 2, 1);
            this.tlpPointMarkerEdit.Controls.Add(this.lblX, 1, 0);
            this.tlpPointMarkerEdit.Controls.Add(this.BtnFitInImage, 2, 2);
            this.tlpPointMarkerEdit.Location = new System.Drawing.Point(0, 34);
            this.tlpPointMarkerEdit.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPointMarkerEdit.Name = "tlpPointMarkerEdit";
            this.tlpPointMarkerEdit.RowCount = 3;
            this.tlpPointMarkerEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPointMarkerEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPointMarkerEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpPointMarkerEdit.Size = new System.Drawing.Size(178, 63);
            this.tlpPointMarkerEdit.TabIndex = 1;
            this.tlpPointMarkerEdit.Controls.SetChildIndex(this.BtnFitInImage, 0);
            this.tlpPointMarkerEdit.Controls.SetChildIndex(this.lblX, 0);
            this.tlpPointMarkerEdit.Controls.SetChildIndex(this.numY, 0);
            this.tlpPointMarkerEdit.Controls.SetChildIndex(this.lblY, 0);
            this.tlpPointMarkerEdit.Controls.SetChildIndex(this.numX, 0);
            // 
            // PointMarkerEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpPointMarkerEdit);
            this.Controls.Add(this.ctrlSelectedSpaceNameEdit);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PointMarkerEdit";
            this.Size = new System.Drawing.Size(182, 100);
            this.tlpPointMarkerEdit.ResumeLayout(false);
            this.tlpPointMarkerEdit.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Windows Form Designer generated members
        private Cognex.VisionProUI.Controls.SelectedSpaceNameEdit ctrlSelectedSpaceNameEdit;
        private System.Windows.Forms.Label lblY;
        private System.Windows.Forms.Label lblX;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numY;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numX;
        private System.Windows.Forms.TableLayoutPanel tlpPointMarkerEdit;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
