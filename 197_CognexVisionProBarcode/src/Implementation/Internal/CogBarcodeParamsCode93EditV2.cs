#region Using directives

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Barcode;

#endregion

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
    /// <summary>
    /// Code 93 editor. It adds no controls of its own, only the length range editing from the base.
    /// </summary>
    public class CogBarcodeParamsCode93EditV2 : Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsWithLengthRangeEditBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CogBarcodeParamsCode93EditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogBarcodeParamsCode93EditV2";
            this.ResumeLayout(false);

        }
        #endregion

        public CogBarcodeParamsCode93EditV2()
            : this(false, false) { }

        /// <summary>
        /// The base constructor gets false for subjectInUse. The requested value is applied once
        /// construction is done.
        /// </summary>
        public CogBarcodeParamsCode93EditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            this.SubjectInUse = subjectInUse;
        }
    }
}
