namespace Cognex.VisionPro.Blob {
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	using Cognex.VisionPro.Implementation;

	/// <summary>
	/// This control allows you to edit the parameters
	/// associated with the CogBlobSegmentationModeConstants enumeration
	/// </summary>
	public class CogBlobSegModeEditBaseV2 : CogEditControlBaseV2 {
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// Initializes a new instance of the <see cref="CogBlobSegModeEditBaseV2"/> class.
		/// </summary>
		public CogBlobSegModeEditBaseV2() : this(false, false) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="CogBlobSegModeEditBaseV2"/> class.
		/// </summary>
		/// <param name="subjectInUse">Specify true to direct the control to modify its subject directly
		/// rather than working on a copy.</param>
		/// <param name="enableDelegateQueuing"></param>
		public CogBlobSegModeEditBaseV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing) {
			// The base always receives false. The requested SubjectInUse value is applied after
			// the designer setup, in the same way as the container and the mode panels.
			InitializeComponent();

			this.SubjectInUse = subjectInUse;
		}

		/// <summary>
		/// Gets or sets the subject associated with this control.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogBlobSegmentationParams Subject {
			get {
				// A subject that is not CogBlobSegmentationParams makes this cast throw
				// InvalidCastException.
				return (CogBlobSegmentationParams)GetSubject();
			}
			set {
				SetSubject(value);
			}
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
			// CogBlobSegModeEditBaseV2
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "CogBlobSegModeEditBaseV2";
			this.Size = new System.Drawing.Size(250, 177);
			this.ResumeLayout(false);

		}
	}
}
