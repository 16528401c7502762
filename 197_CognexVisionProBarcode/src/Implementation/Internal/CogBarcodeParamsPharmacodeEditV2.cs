/*
 * Supplies the Pharmacode editor, which adds no controls of its own to CogBarcodeParamsEditBase.
 * The constructor runs the designer setup and then applies subjectInUse.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
	public class CogBarcodeParamsPharmacodeEditV2 : CogBarcodeParamsEditBase
	{
		IContainer components = null;

		public CogBarcodeParamsPharmacodeEditV2()
			: this(false, false)
		{
		}

		public CogBarcodeParamsPharmacodeEditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing)
		{
			InitializeComponent();

			SubjectInUse = subjectInUse;
		}

		protected override void Dispose(bool disposing)
		{
			// Clean up any resources being used.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CogBarcodeParamsPharmacodeEditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CogBarcodeParamsPharmacodeEditV2";
			this.ResumeLayout(false);

		}
	}
}
