using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
	public class CogBarcodeParamsCode128EditV2 : CogBarcodeParamsWithLengthRangeEditBase
	{
		#region Declarations
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		#endregion

		#region Initialization
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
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
			this.SuspendLayout();
			// 
			// CogBarcodeParamsCode128EditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CogBarcodeParamsCode128EditV2";
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Construction
		/// <summary>
		/// Create a <see cref="CogBarcodeParamsCode128EditV2" />.
		/// </summary>
		public CogBarcodeParamsCode128EditV2() : this(false, false)
		{
		}

		/// <summary>
		/// Create a <see cref="CogBarcodeParamsCode128EditV2" />.
		/// </summary>
		public CogBarcodeParamsCode128EditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing)
		{
			this.InitializeComponent();

			SubjectInUse = subjectInUse;
		}
		#endregion
	}
}
