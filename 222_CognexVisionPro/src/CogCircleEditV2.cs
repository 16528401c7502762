using System.ComponentModel;
using System.Drawing;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using System.Windows.Forms;
using QWhale.Editor;

namespace Cognex.VisionPro
{
	// <summary>
	// CogCircleEditV2 class
	// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(CogCircleEditV2),"Bitmaps.CogCircleEditV2.bmp")] 
	public class CogCircleEditV2 : Cognex.VisionPro.CogShapeEditControlBaseV2
	{
		private bool mInteractive;
		private CogCircleDOFConstants mGraphicDOFEnable;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblCenterX;
		private System.Windows.Forms.Label lblCenterY;
		private System.Windows.Forms.Label lblRadius;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numCenterX;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numCenterY;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numRadius;
		private System.Windows.Forms.TableLayoutPanel tlpCircleEdit;
		private CogSelectedSpaceNameEditV2 ctrlSelectedSpaceNameEdit;

		#region "Constructor"
		/// <summary>
		/// Argumentless constructor
		/// </summary>  
		public CogCircleEditV2() : this(false, false)
		{
		}

		/// <summary>
		/// Constructor taking subject in use flag and enable delegates
		/// queuing flag.
		/// </summary>
		/// <param name="subjectInUse">flag indicating
		/// whether the subject is to be used after being 
		/// set in the dialog.  When this is true, settings
		/// apply immediately; when this is false settings
		/// apply when the subject is changed.
		/// </param>
		/// <param name="enableDelegateQueuing">flag indicating
		/// whether to queue delegates to apply the property
		/// changes.  When this is true, the changes are
		/// applied on another thread so it can avoid lockups 
		/// due to deadlocks;  when this is false, the changes
		/// are applied immediately in a blocking way.
		/// </param>
		public CogCircleEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The child takes the same queuing mode and then joins this control's component
			// handling. SubjectInUse still holds what the base constructor set, because the base
			// is passed false.
			ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = EnableDelegateQueuing;
			ctrlSelectedSpaceNameEdit.SubjectInUse = SubjectInUse;
			RegisterComponent(ctrlSelectedSpaceNameEdit);

			mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterX, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterY, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(numRadius, ErrorIconAlignment.MiddleLeft);

			lblCenterX.Text = GetLocalText("RkCircleCenterX");
			lblCenterY.Text = GetLocalText("RkCircleCenterY");
			lblRadius.Text = GetLocalText("RkCircleRadius");

			// Replaces the designer text on the base class's button with the localized one.
			btnFitInImage.Text = GetLocalText("RkCircleFitInImage");

			mToolTips.SetToolTip(lblCenterX, GetLocalText("RkCircleTipCenterX"));
			mToolTips.SetToolTip(numCenterX, GetLocalText("RkCircleTipCenterX"));
			mToolTips.SetToolTip(lblCenterY, GetLocalText("RkCircleTipCenterY"));
			mToolTips.SetToolTip(numCenterY, GetLocalText("RkCircleTipCenterY"));
			mToolTips.SetToolTip(lblRadius, GetLocalText("RkCircleTipRadius"));
			mToolTips.SetToolTip(numRadius, GetLocalText("RkCircleTipRadius"));

			mToolTips.SetToolTip(btnFitInImage, GetLocalText("RkCircleTipFitInImage"));	

			// Applied last, after every child control exists and all texts are set.
			SubjectInUse = subjectInUse;
		}

		/// <summary>
		/// Gets the localized string for the specified key from the controls resources.
		/// </summary>
		/// <param name="sKeyString">Local string key to find and return the value for</param>
		/// <returns>Value in the resources belonging to resource key</returns>
		private string GetLocalText(string sKeyString)
		{
			return CogLocalizer.GetString(typeof(CogControlsResourceKeys), sKeyString);
		}
		#endregion

        #region "Properties"
        /// <summary>
		/// Returns/sets the Circle to be edited.  This is the same object as returned
		/// by the base class' Subject property.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public CogCircle Subject
		{
			get {return GetSubject() as CogCircle;}
			set
			{
				// Setting the same circle again does not re-initialize the control.
				if (GetSubject() == value)
					return;
				SetSubject(value);
			}
		}

        #endregion

        #region "Overridden base members"
        /// <summary>
		/// Initializes this control from its subject.  This will be called from the
		/// subject setter and the completion of a relevant delegate, if delegates are
		/// enabled.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			// Update subject on child controls.
			ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(Subject);

			// Copy parameters to GUI controls
			if (Subject != null)
			{
				// With no subject, the cached flags keep their previous values. Before any
				// subject, mGraphicDOFEnable is zero, so SetupEnablement makes every field
				// read-only.
				mInteractive = Subject.Interactive;
				mGraphicDOFEnable = Subject.GraphicDOFEnable;
			}
			SetupControl();
		}

		/// <summary>
		/// Handles changes to the <c>SubjectInUse</c> flag.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			SetupEnablement();
		}

		/// <summary>
		/// Handles a change to the <c>Subject</c> property's parameters.
		/// Copies these parameters into the contained GUI controls.
		/// </summary>
		/// <param name="sender">object the event is coming from (the subject)</param>
		/// <param name="e">additional args for the callback</param>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);

			// The cached flags are refreshed only when a state bit in this mask changes. Subject
			// is dereferenced without a check here.
			if ((e.StateFlags & 0x100008020L) != 0)
			{
				mInteractive = Subject.Interactive;
				mGraphicDOFEnable = Subject.GraphicDOFEnable;
				SetupEnablement();
			}
		}
		/// <summary>
		/// Called when the <c>Image</c> property has changed, for notification
		/// purposes.  Notifies child controls of the image change.
		/// </summary>
		protected override void OnImageChanged()
		{
			ctrlSelectedSpaceNameEdit.Image = Image;
			SetupEnablement();
		}

		/// <summary>
		/// Called when the ReadOnly property is changed.  
		/// </summary>
		protected override void OnReadOnlyChanged()
		{
			SetupEnablement();
		}

		/// <summary>
		/// Called when the HideSelectedSpaceName property changes value.  This
		/// method will set up the layout and enablement.
		/// </summary>
		protected override void OnHideSelectedSpaceNameChanged()
		{
			SetupControl();
		}

		/// <summary>
		/// Called when the HideFitInImage property changes value.  This method
		/// will setup the appropriate enablement.   
		/// </summary>
		protected override void OnHideFitInImageChanged()
		{
			SetupEnablement();
		}

		/// <summary>
		/// Called when the Fit In Image button is pressed.  This method will
		/// fit the subject in the image, but does nothing if there is
		/// no subject or no image.
		/// </summary>
		protected override void OnFitToImage()
		{
			if (Subject == null)
				return;

			if (Image == null)
				return; 
			
			Subject.FitToImage(Image, 0.5, 0.5);
		}
        #endregion

        #region "Methods"
        /// <summary>
		/// Sets the layout
		/// </summary>
		private void SetupLayout()
		{
			if (HideSelectedSpaceName)
			{
				if (tlpCircleEdit.Top != 0)
					tlpCircleEdit.Top = 0;
			}
			else
			{
				// 34 is the height of ctrlSelectedSpaceNameEdit, so the table starts just below
				// it. When that control is hidden, the table moves up to 0.
				if (tlpCircleEdit.Top != 34)
					tlpCircleEdit.Top = 34;
			}
		}

		/// <summary>
		/// Sets up the GUI enablement and UI-specific properties
		/// </summary>
		private void SetupEnablement()
		{
			bool bCenterIsReadOnly;
			bool bRadiusIsReadOnly;

			ctrlSelectedSpaceNameEdit.Visible = !HideSelectedSpaceName;
			ctrlSelectedSpaceNameEdit.ReadOnly = ReadOnly;

			btnFitInImage.Visible = !HideFitInImage;

			// Fit In Image stays enabled only when both the center and the radius are editable.
			bool bCanEditX = true;
			// The Interactive flag counts only while a subject exists. Without one, ReadOnly and
			// the degree-of-freedom bits alone decide.
			bCenterIsReadOnly = ReadOnly ||
				(Subject != null && !mInteractive) ||
				((mGraphicDOFEnable & CogCircleDOFConstants.Position) == 0);
			bRadiusIsReadOnly = ReadOnly ||
				(Subject != null && !mInteractive) ||
				((mGraphicDOFEnable & CogCircleDOFConstants.Radius) == 0);
			if ((bCenterIsReadOnly)||(bRadiusIsReadOnly))
				bCanEditX = false;

			mPropertyProvider.SetForceReadOnly(numCenterX, bCenterIsReadOnly);
			mPropertyProvider.SetForceReadOnly(numCenterY, bCenterIsReadOnly);
			mPropertyProvider.SetForceReadOnly(numRadius, bRadiusIsReadOnly);

			// Fitting is also blocked while the subject is in use or no image is set.
			btnFitInImage.Enabled = Subject != null && !SubjectInUse && Image != null && bCanEditX;			
		}

		/// <summary>
		/// Sets up the GUI by calling SetupLayout() and SetupEnablement().
		/// </summary>
		private void SetupControl()
		{
			SetupLayout();
			SetupEnablement();
		}
        #endregion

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
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCenterX = new System.Windows.Forms.Label();
			this.lblCenterY = new System.Windows.Forms.Label();
			this.lblRadius = new System.Windows.Forms.Label();
			this.numCenterX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numCenterY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numRadius = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.tlpCircleEdit = new System.Windows.Forms.TableLayoutPanel();
			this.ctrlSelectedSpaceNameEdit = new Cognex.VisionPro.CogSelectedSpaceNameEditV2();
			this.tlpCircleEdit.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnFitInImage
			// 
			this.btnFitInImage.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.mElectricProvider.SetElectric(this.btnFitInImage, true);
			this.btnFitInImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnFitInImage.Location = new System.Drawing.Point(83, 60);
			this.btnFitInImage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.btnFitInImage.Size = new System.Drawing.Size(95, 21);
			this.btnFitInImage.TabIndex = 6;
			this.btnFitInImage.Text = "Fit In Image";
			// 
			// lblCenterX
			// 
			this.lblCenterX.Anchor = System.Windows.Forms.AnchorStyles.Left;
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
			this.lblCenterY.Anchor = System.Windows.Forms.AnchorStyles.Left;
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
			this.lblRadius.Anchor = System.Windows.Forms.AnchorStyles.Left;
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
			this.mElectricProvider.SetElectric(this.numCenterX, true);
			this.numCenterX.HideSpinnersWhenReadOnly = true;
			this.numCenterX.Location = new System.Drawing.Point(83, 0);
			this.numCenterX.Margin = new System.Windows.Forms.Padding(0);
			this.numCenterX.Name = "numCenterX";
			this.mPropertyProvider.SetPath(this.numCenterX, "CenterX");
			this.numCenterX.Size = new System.Drawing.Size(95, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCenterX, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
			this.numCenterX.TabIndex = 1;
			// 
			// numCenterY
			// 
			this.numCenterY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mElectricProvider.SetElectric(this.numCenterY, true);
			this.numCenterY.HideSpinnersWhenReadOnly = true;
			this.numCenterY.Location = new System.Drawing.Point(83, 20);
			this.numCenterY.Margin = new System.Windows.Forms.Padding(0);
			this.numCenterY.Name = "numCenterY";
			this.mPropertyProvider.SetPath(this.numCenterY, "CenterY");
			this.numCenterY.Size = new System.Drawing.Size(95, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCenterY, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
			this.numCenterY.TabIndex = 3;
			// 
			// numRadius
			// 
			this.numRadius.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mElectricProvider.SetElectric(this.numRadius, true);
			this.numRadius.HideSpinnersWhenReadOnly = true;
			this.numRadius.Location = new System.Drawing.Point(83, 40);
			this.numRadius.Margin = new System.Windows.Forms.Padding(0);
			this.numRadius.Minimum = 0D;
			this.numRadius.MinimumInclusive = false;
			this.numRadius.Name = "numRadius";
			this.mPropertyProvider.SetPath(this.numRadius, "Radius");
			this.numRadius.Size = new System.Drawing.Size(95, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numRadius, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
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
			this.tlpCircleEdit.Controls.Add(this.btnFitInImage, 1, 3);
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
			this.tlpCircleEdit.Controls.SetChildIndex(this.btnFitInImage, 0);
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
			// CogCircleEditV2
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ctrlSelectedSpaceNameEdit);
			this.Controls.Add(this.tlpCircleEdit);
			this.Name = "CogCircleEditV2";
			this.Size = new System.Drawing.Size(182, 118);
			this.tlpCircleEdit.ResumeLayout(false);
			this.tlpCircleEdit.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
    }
}
