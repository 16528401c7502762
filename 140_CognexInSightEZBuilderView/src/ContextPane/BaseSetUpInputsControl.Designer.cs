using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    partial class BaseSetUpInputsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Cognex.InSight.Controls.UI.ControlGridView gridInputs;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridInputs = new Cognex.InSight.Controls.UI.ControlGridView();
            this.mRadObjectList = new Cognex.InSight.Controls.UI.Components.RadObjectList(this.components);
            this.SuspendLayout();
            // 
            // gridInputs
            // 
            this.gridInputs.BackColor = System.Drawing.SystemColors.Control;
            this.gridInputs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridInputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInputs.Location = new System.Drawing.Point(0, 0);
            this.gridInputs.Name = "gridInputs";
            this.gridInputs.Padding = new System.Windows.Forms.Padding(1);
            this.gridInputs.RowHeight = 30;
            this.gridInputs.Size = new System.Drawing.Size(1010, 180);
            this.gridInputs.TabIndex = 0;
            // 
            // BaseSetUpInputsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridInputs);
            this.Name = "BaseSetUpInputsControl";
            this.Size = new System.Drawing.Size(1010, 180);
            this.ResumeLayout(false);
        }

        #endregion

        private Cognex.InSight.Controls.UI.Components.RadObjectList mRadObjectList;
    }
}
