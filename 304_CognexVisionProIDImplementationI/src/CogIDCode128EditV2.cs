/*
 * A Windows Forms editor that adds no controls of its own: everything comes from the length-range
 * base editor, and InitializeComponent only sets scaling and the control name.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    public class CogIDCode128EditV2 : CogIDWithLengthRangeEditBase
    {
        #region Private data members
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region Interface
        public CogIDCode128EditV2() : this(false, false)
        {
        }

        /// <summary>
        /// The base gets false for subject-in-use, and the caller's value is applied only after
        /// InitializeComponent has resumed layout.
        /// </summary>
        public CogIDCode128EditV2(Boolean subjectInUse, Boolean enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            SubjectInUse = subjectInUse;
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CogIDCode128EditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "CogIDCode128EditV2";
            this.ResumeLayout(false);
        }
    }
}
