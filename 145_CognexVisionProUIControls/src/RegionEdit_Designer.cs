/*
 * Builds a fixed 224x268 layout: a label and a drop-down-list shape selector on top, wired to the
 * selection handler and marked electric, with a 224x224 panel below that hosts the current child
 * editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MivaNix;

namespace Cognex.VisionProUI.Controls
{
    partial class RegionEdit
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.mLabel = new System.Windows.Forms.Label();
            this.mComboBox = new System.Windows.Forms.ComboBox();
            this.mPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();

            this.mLabel.AutoSize = true;
            this.mLabel.Location = new System.Drawing.Point(5, 2);
            this.mLabel.Name = "mLabel";
            this.mLabel.Size = new System.Drawing.Size(78, 13);
            this.mLabel.TabIndex = 0;
            this.mLabel.Text = "Region Shape:";

            this.mComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MElectricProvider.SetElectric(this.mComboBox, true);
            this.MElectricProvider.SetElectricIconPadding(this.mComboBox, -1);
            this.mComboBox.FormattingEnabled = true;
            this.mComboBox.Location = new System.Drawing.Point(8, 16);
            this.mComboBox.Name = "mComboBox";
            this.mComboBox.Size = new System.Drawing.Size(205, 21);
            this.mComboBox.TabIndex = 1;
            this.mComboBox.SelectedIndexChanged += new System.EventHandler(this.mComboBox_SelectedIndexChanged);

            this.mPanel.Location = new System.Drawing.Point(0, 42);
            this.mPanel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.mPanel.Name = "mPanel";
            this.mPanel.Size = new System.Drawing.Size(224, 224);
            this.mPanel.TabIndex = 2;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.mPanel);
            this.Controls.Add(this.mComboBox);
            this.Controls.Add(this.mLabel);
            this.MaximumSize = new System.Drawing.Size(224, 268);
            this.MinimumSize = new System.Drawing.Size(224, 268);
            this.Name = "RegionEdit";
            this.Size = new System.Drawing.Size(224, 268);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Windows Generated Code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        
        private System.Windows.Forms.Label mLabel;
        private System.Windows.Forms.ComboBox mComboBox;
        private System.Windows.Forms.Panel mPanel;
    }

}
