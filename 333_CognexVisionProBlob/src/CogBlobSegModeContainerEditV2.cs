namespace Cognex.VisionPro.Blob {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using Cognex.VisionPro.Implementation;

	/// <summary>
	/// This control allows you to edit the parameters
	/// associated with the CogBlobSegmentationModeConstants enumeration
	/// </summary>
	public class CogBlobSegModeContainerEditV2 : CogEditControlBaseV2 {
		// this control knows how to edit all CogBlobSegModeConstants
		private CogBlobSegModeEditBaseV2 mBlobSegControl;

		private System.ComponentModel.IContainer components;


		/// <summary>
		/// Initializes a new instance of the <see cref="CogBlobSegModeContainerEditV2"/> class.
		/// </summary>
		public CogBlobSegModeContainerEditV2() : this(false, false) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="CogBlobSegModeContainerEditV2"/> class.
		/// </summary>
		/// <param name="subjectInUse">Specify true to direct the control to modify its subject directly
		/// rather than working on a copy.</param>
		/// <param name="enableDelegateQueuing"></param>
		public CogBlobSegModeContainerEditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing) {
			// The base always receives false. The requested SubjectInUse value is applied only
			// after the designer setup has run.
			InitializeComponent();

			this.SubjectInUse = subjectInUse;
		}

		/// <summary>
		/// The base class initializes first, and then the mode panel is rebuilt for the current
		/// subject.
		/// </summary>
		protected override void InitializeFromSubject() {
			base.InitializeFromSubject();
			Setup();

		}

		/// <summary>
		/// Gets or sets the subject associated with this control.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogBlobSegmentationParams Subject {
			get {
				return (CogBlobSegmentationParams)GetSubject();
			}
			set {
				SetSubject(value);
			}
		}

		protected void Setup() {
			AssertSafe();

			// remove the old mode control, if there is one
			if (Controls.Count == 1) {
				// This reference is kept so the panel can still be disposed after Clear detaches
				// it from Controls.
				Control oldCtrl = Controls[0];
				UnregisterComponent(Controls[0] as CogEditControlBaseV2);
				Controls.Clear();
				oldCtrl.Dispose();
			}

			// A null subject leaves the container empty.
			if (Subject == null)
				return;

			// create the mode control that matches the subject's mode
			switch (Subject.Mode) {
				case CogBlobSegmentationModeConstants.None:
					mBlobSegControl = new CogBlobSegModeNoneEditV2(SubjectInUse, EnableDelegateQueuing);
					break;
				case CogBlobSegmentationModeConstants.Map:
					mBlobSegControl = new CogBlobSegModeMapEditV2(SubjectInUse, EnableDelegateQueuing);
					break;
				case CogBlobSegmentationModeConstants.HardRelativeThreshold:
					mBlobSegControl = new CogBlobSegModeHardRelativeEditV2(SubjectInUse, EnableDelegateQueuing);
					break;
				case CogBlobSegmentationModeConstants.HardDynamicThreshold:
					mBlobSegControl = new CogBlobSegModeHardDynamicEditV2(SubjectInUse, EnableDelegateQueuing);
					break;
				case CogBlobSegmentationModeConstants.HardFixedThreshold:
					mBlobSegControl = new CogBlobSegModeHardFixedEditV2(SubjectInUse, EnableDelegateQueuing);
					break;
				case CogBlobSegmentationModeConstants.SoftRelativeThreshold:
					mBlobSegControl = new CogBlobSegModeSoftRelativeEditV2(SubjectInUse, EnableDelegateQueuing);
					break;
				case CogBlobSegmentationModeConstants.SoftFixedThreshold:
					mBlobSegControl = new CogBlobSegModeSoftFixedEditV2(SubjectInUse, EnableDelegateQueuing);
					break;
				case CogBlobSegmentationModeConstants.SubtractionImage:
					// Only the subtraction image panel raises SubtractionImageRequested.
					// Subscribing here lets the container pass it on.
					mBlobSegControl = new CogBlobSegModeSubtractionImageEditV2(SubjectInUse, EnableDelegateQueuing);
					((CogBlobSegModeSubtractionImageEditV2)mBlobSegControl).SubtractionImageRequested += new EventHandler(CogBlobSegModeContainerEditV2_SubtractionImageRequested);
					break;
				// An unrecognized mode also leaves the container empty.
				default:
					return;
			}

			// The panel is parented, placed at the top-left and registered before its subject is
			// set.
			Controls.Add(mBlobSegControl);
			mBlobSegControl.Location = new Point(0, 0);
			RegisterComponent(mBlobSegControl);

			// set the subject of the new control (which will also set mSubject to the correct instance).
			mBlobSegControl.SetSubjectAndInitialize(Subject);
		}

		/// <summary>
		/// This event occurs when the subtraction image mode control requests a subtraction image
		/// </summary>
		public event EventHandler SubtractionImageRequested;


		private void CogBlobSegModeContainerEditV2_SubtractionImageRequested(object sender, EventArgs e) {
			OnSubtractionImageRequested(sender, e);
		}


		/// <summary>
		/// <para>Responds to changed subject values to reset the Widget.</para>
		/// </summary>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e) {
			base.SubjectValuesChanged(sender, e);

			// Only changes with the lowest state flag bit set rebuild the panel. Other changes
			// leave the current panel in place.
			if ((e.StateFlags & 1L) != 0)
				Setup();
		}


		/// <summary>
		/// Raises the <see cref="SubtractionImageRequested"/> event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnSubtractionImageRequested(object sender, EventArgs e) {
			// The inner panel's sender is dropped, so listeners always see this container as the
			// sender.
			if (SubtractionImageRequested != null)
				SubtractionImageRequested(this, e);
		}

		/// <summary>
		/// Release control resources
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// CogBlobSegModeContainerEditV2
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "CogBlobSegModeContainerEditV2";
			this.Size = new System.Drawing.Size(236, 175);
			this.ResumeLayout(false);

		}
	}
}
