using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro3D.Controls.Resources;

namespace Cognex.VisionPro3D.Implementation.Internal
{
	partial class Cog3DPatMaxSSN3DEditV2
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			UnsubscribeFromTreeEvents();
			UnsubscribeFromVisionDataChangedEvent();

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mLabel = new System.Windows.Forms.Label();
			this.mComboBox = new System.Windows.Forms.ComboBox();
			this.mTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// mLabel
			// 
			this.mLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.mLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mLabel.Location = new System.Drawing.Point(5, -2);
			this.mLabel.Name = "mLabel";
			this.mLabel.Size = new System.Drawing.Size(224, 20);
			this.mLabel.TabIndex = 0;
			this.mLabel.Text = "~Selected Space Name 3D:";
			// 
			// mComboBox
			// 
			this.mComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.mElectricProvider.SetElectric(this.mComboBox, true);
			this.mElectricProvider.SetElectricIconPadding(this.mComboBox, -1);
			this.mComboBox.Enabled = false;
			this.mComboBox.FormattingEnabled = true;
			this.mComboBox.Location = new System.Drawing.Point(8, 12);
			this.mComboBox.Name = "mComboBox";
			this.mComboBox.Size = new System.Drawing.Size(225, 21);
			this.mComboBox.TabIndex = 1;
			this.mToolTips.SetToolTip(this.mComboBox, "The combobox tip.");
			// 
			// mTextBox
			// 
			this.mTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.mTextBox.Enabled = false;
			this.mTextBox.Location = new System.Drawing.Point(9, 12);
			this.mTextBox.Name = "mTextBox";
			this.mTextBox.ReadOnly = true;
			this.mTextBox.Size = new System.Drawing.Size(225, 20);
			this.mTextBox.TabIndex = 2;
			this.mToolTips.SetToolTip(this.mTextBox, "The textbox tip.");
			this.mTextBox.Visible = false;
			// 
			// Cog3DPatMaxSSN3DEditV2
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.mComboBox);
			this.Controls.Add(this.mTextBox);
			this.Controls.Add(this.mLabel);
			this.Name = "Cog3DPatMaxSSN3DEditV2";
			this.Size = new System.Drawing.Size(236, 34);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label mLabel;
		private System.Windows.Forms.ComboBox mComboBox;
		private System.Windows.Forms.TextBox mTextBox;
	}
}
