#region Using directives

using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Cognex.VisionPro.Internal;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.PMAlign.Implementation;

#endregion

namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    public partial class CogPMAlignMultiResultItemCtl
    {

        #region Private member variables

        private System.ComponentModel.IContainer components;

        // Initialization
        private Label lblResultsInfo;
        private CogInfoBox txtResultsInfo;
        private CogPMAlignMultiResultsGrid grdPMAlignResults;

        #endregion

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
            this.lblResultsInfo = new System.Windows.Forms.Label();
            this.grdPMAlignResults = new Cognex.VisionPro.PMAlign.Implementation.Internal.CogPMAlignMultiResultsGrid();
            this.txtResultsInfo = new Cognex.VisionPro.Internal.CogInfoBox();
            this.SuspendLayout();
            // 
            // lblResultsInfo
            // 
            this.lblResultsInfo.AutoSize = true;
            this.lblResultsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblResultsInfo.Location = new System.Drawing.Point(0, 0);
            this.lblResultsInfo.Name = "lblResultsInfo";
            this.lblResultsInfo.Size = new System.Drawing.Size(35, 13);
            this.lblResultsInfo.TabIndex = 4;
            this.lblResultsInfo.Text = "~Info:";
            // 
            // grdPMAlignResults
            // 
            this.grdPMAlignResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPMAlignResults.Location = new System.Drawing.Point(0, 35);
            this.grdPMAlignResults.Name = "grdPMAlignResults";
            this.grdPMAlignResults.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.grdPMAlignResults.Size = new System.Drawing.Size(380, 230);
            this.grdPMAlignResults.TabIndex = 6;
            // 
            // txtResultsInfo
            // 
            this.txtResultsInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtResultsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtResultsInfo.Location = new System.Drawing.Point(0, 13);
            this.txtResultsInfo.Name = "txtResultsInfo";
            this.txtResultsInfo.Size = new System.Drawing.Size(380, 22);
            this.txtResultsInfo.TabIndex = 5;
            // 
            // CogPMAlignMultiResultItemCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.grdPMAlignResults);
            this.Controls.Add(this.txtResultsInfo);
            this.Controls.Add(this.lblResultsInfo);
            this.Name = "CogPMAlignMultiResultItemCtl";
            this.Size = new System.Drawing.Size(380, 265);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
