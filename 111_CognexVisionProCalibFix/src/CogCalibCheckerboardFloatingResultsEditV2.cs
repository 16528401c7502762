/*
 * Puts the vertex-point grid editor and the transform results editor into one padded panel, and
 * gives both the same subject. The constructor builds the layout and passes both children to
 * RegisterComponent before it sets SubjectInUse. InitializeFromSubject runs the base step first
 * and then hands GetSubject() to each child. ResultSelector forwards the point editor's selector.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.CalibFix
{
    public class CogCalibCheckerboardFloatingResultsEditV2 : CogEditControlBaseV2
    {
        public CogCalibCheckerboardFloatingResultsEditV2() :
            this(false, false)
        {
        }

        public CogCalibCheckerboardFloatingResultsEditV2(bool subjectInUse, bool enableDelegateQueuing) :
            base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            RegisterComponent(custPointResults);
            RegisterComponent(custTransformResults);
            SubjectInUse = subjectInUse;
        }
        
        public ICogIDSelector ResultSelector
            => custPointResults.ResultSelector;

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            custPointResults.SetSubjectAndInitialize(GetSubject());
            custTransformResults.SetSubjectAndInitialize(GetSubject());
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
        /// Docking runs in reverse order of addition, so custTransformResults, added second, takes
        /// its 292-pixel height at the bottom first, and custPointResults fills what remains of the
        /// panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.custTransformResults = new Cognex.VisionPro.CalibFix.CogCalibCheckerboardTransformResultsEditV2();
            this.custPointResults = new Cognex.VisionPro.CalibFix.CogCalibCheckerboardPointResultsEditV2();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // custTransformResults
            // 
            this.custTransformResults.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.custTransformResults.Location = new System.Drawing.Point(6, 116);
            this.custTransformResults.Name = "custTransformResults";
            this.custTransformResults.Size = new System.Drawing.Size(463, 292);
            this.custTransformResults.TabIndex = 1;
            // 
            // custPointResults
            // 
            this.custPointResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.custPointResults.Location = new System.Drawing.Point(6, 3);
            this.custPointResults.Name = "custPointResults";
            this.custPointResults.Size = new System.Drawing.Size(463, 113);
            this.custPointResults.TabIndex = 2;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.custPointResults);
            this.pnlContent.Controls.Add(this.custTransformResults);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new System.Windows.Forms.Padding(6, 3, 6, 1);
            this.pnlContent.Size = new System.Drawing.Size(475, 409);
            this.pnlContent.TabIndex = 3;
            // 
            // CogCalibCheckerboardFloatingResultsEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.MinimumSize = new System.Drawing.Size(475, 296);
            this.Name = "CogCalibCheckerboardFloatingResultsEditV2";
            this.Size = new System.Drawing.Size(475, 409);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private IContainer components;
        private CogCalibCheckerboardTransformResultsEditV2 custTransformResults;
        private CogCalibCheckerboardPointResultsEditV2 custPointResults;
        private Panel pnlContent;
    }
}
