/*
 * Shows a read-only circle-fit result. The shared base handles the point list and RMS error; this
 * adds a circle display fed from the result's Circle.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
#endregion

namespace Cognex.VisionPro
{
    [ToolboxItem(false)]
    internal class CogFitCircleResultEditV2 : CogFitShapeResultsEditBaseV2
    {
        public CogFitCircleResultEditV2()
            : this(false, false)
        {
        }

        /// <summary>
        /// The base gets false for in-use; the real value is set after InitializeComponent and
        /// LocalizeStrings.
        /// </summary>
        public CogFitCircleResultEditV2(Boolean subjectInUse, Boolean enableDelegateQueuing)
            : base(new CogFitCircleEditV2.CogFitCircleEditSettings(), false, enableDelegateQueuing)
        {
            InitializeComponent();
            LocalizeStrings();

            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Hides the base Subject with the circle result type, so Circle is reachable.
        /// </summary>
        internal new CogFitCircleEditV2.CogFitCircleResultWrapper Subject
        {
            get { return (CogFitCircleEditV2.CogFitCircleResultWrapper)GetSubject(); }
            set { SetSubject(value); }
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            // Refreshed on each subject change; a null subject clears the circle display.
            ctrlCircle.SetSubjectAndInitialize(Subject == null ? null : Subject.Circle);
        }

        protected override void ShowToolTipsChanged()
        {
            // Copied before the base handles its own controls.
            ctrlCircle.ShowToolTips = ShowToolTips;
            base.ShowToolTipsChanged();
        }

        private void LocalizeStrings()
        {
            mToolTips.SetToolTip(ctrlCircle, LocalizeString("RkFitCircle1058"));
        }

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
        private System.ComponentModel.IContainer components;
        private CogCircleEditV2 ctrlCircle;

        private void InitializeComponent()
        {
            this.ctrlCircle = new CogCircleEditV2();
            this.grpShapeResult.SuspendLayout();
            this.SuspendLayout();

            this.grpShapeResult.AutoSize = false;
            this.grpShapeResult.Controls.Add(ctrlCircle);
            this.grpShapeResult.Padding = new System.Windows.Forms.Padding(8);
            this.grpShapeResult.Size = new System.Drawing.Size(241, 126);

            this.ctrlCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlCircle.HideFitInImage = true;
            this.ctrlCircle.HideSelectedSpaceName = false;
            this.ctrlCircle.Location = new System.Drawing.Point(8, 21);
            this.ctrlCircle.Name = "ctrlCircle";
            this.ctrlCircle.ReadOnly = true;
            this.ctrlCircle.Size = new System.Drawing.Size(225, 97);
            this.ctrlCircle.TabIndex = 0;

            // CogFitCircleResultEditV2
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogFitCircleResultEditV2";

            this.grpShapeResult.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
