using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary> Implements a Cell Value Set read only display control for floating point values. </summary>
    [Designer(typeof(SolmetorEditControlBase.Designer))]
    public class SolmetorFloatDisplayControl : SolmetorFloatStringDisplayControl
    {
        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.Label lblValue;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary> Creates a new instance of the
        /// <see cref="SolmetorFloatDisplayControl"/>. </summary>
        public SolmetorFloatDisplayControl()
        {
            InitializeComponent();
            // The 3D border is part of what PreferredWidth accounts for.
            BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        }

        /// <summary> Calculates and returns the ideal width for this display control based on
        /// its contents. </summary>
        /// <remarks> This value is calculated by determining how many characters are required
        /// to render the string "88.88888888" plus any additional text paying attention to the
        /// font, and border style of this control. </remarks>
        public override int PreferredWidth
        {
            get
            {
                // Width is derived from the label's font and content plus this control's border
                // style.
                return CalculatePreferredWidth(lblValue);
            }
        }


        /// <summary> Called to synchronize the control with changes to the
        /// associated <see cref="SolmetorJob"/>. Should be implemented to reflect
        /// any available changes. </summary>
        protected override void UpdateValue()
        {
            base.UpdateValue();
            // After the base refresh, the inherited overload is given this control's label and
            // tool tip.
            UpdateValue(lblValue, toolTip1);
        }

        #region Component Designer generated code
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblValue = new Cognex.InSight.Controls.UI.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.lblValue)).BeginInit();
            this.SuspendLayout();
            // 
            // lblValue
            // 
            this.lblValue.BackColor = System.Drawing.Color.Transparent;
            this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblValue.Location = new System.Drawing.Point(0, 0);
            this.lblValue.Name = "lblValue";
            this.lblValue.AutoSize = false;
            this.lblValue.Size = new System.Drawing.Size(150, 21);
            this.lblValue.TabIndex = 1;
            this.Controls.Add(lblValue);
            // 
            // SolmetorFloatDisplayControl
            // 
            this.Name = "SolmetorFloatDisplayControl";
            this.Size = new System.Drawing.Size(150, 21);
            ((System.ComponentModel.ISupportInitialize)(this.lblValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
