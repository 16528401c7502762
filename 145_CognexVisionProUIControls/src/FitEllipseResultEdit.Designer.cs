using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Implementation;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Displays the results of a FitEllipseTool run. In addition to the result data, it also
    /// displays the fitted ellipse.
    /// </summary>
    partial class FitEllipseResultEdit
    {
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private EllipseEdit ctrlEllipse;

        private void InitializeComponent()
        {
            ctrlEllipse = new EllipseEdit();
            this.grpShapeResult.SuspendLayout();
            SuspendLayout();
            // 
            // grpShapeResult
            // 
            this.grpShapeResult.AutoSize = false;
            this.grpShapeResult.Controls.Add(this.ctrlEllipse);
            this.grpShapeResult.Size = new System.Drawing.Size(241, 168);
            // 
            // ctrlEllipse
            // 
            this.ctrlEllipse.HideFitInImage = true;
            this.ctrlEllipse.HideSelectedSpaceName = false;
            this.ctrlEllipse.Location = new System.Drawing.Point(11, 19);
            this.ctrlEllipse.Name = "ctrlEllipse";
            this.ctrlEllipse.ReadOnly = true;
            this.ctrlEllipse.Size = new System.Drawing.Size(221, 143);
            this.ctrlEllipse.TabIndex = 0;
            // 
            // FitEllipseResultEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FitEllipseResultEdit";
            this.grpShapeResult.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
