using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro3D.Controls.Resources;

namespace Cognex.VisionPro3D.Implementation.Internal
{
	partial class Cog3DVisionDataStitchAddInputForm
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
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cog3DVisionDataStitchAddInputForm));
			this.btnOK = new System.Windows.Forms.Button();
			this.txtNewKey = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblAddInputVisionData = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(44, 78);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// txtNewKey
			// 
			this.txtNewKey.Location = new System.Drawing.Point(26, 40);
			this.txtNewKey.Name = "txtNewKey";
			this.txtNewKey.Size = new System.Drawing.Size(268, 20);
			this.txtNewKey.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(192, 78);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblAddInputVisionData
			// 
			this.lblAddInputVisionData.AutoSize = true;
			this.lblAddInputVisionData.Location = new System.Drawing.Point(23, 24);
			this.lblAddInputVisionData.Name = "lblAddInputVisionData";
			this.lblAddInputVisionData.Size = new System.Drawing.Size(139, 13);
			this.lblAddInputVisionData.TabIndex = 3;
			this.lblAddInputVisionData.Text = "~New input vision data key:";
			// 
			// Cog3DVisionDataStitchAddInputForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(320, 122);
			this.Controls.Add(this.lblAddInputVisionData);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.txtNewKey);
			this.Controls.Add(this.btnOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Cog3DVisionDataStitchAddInputForm";
			this.Text = "Cog3DVisionDataStitch";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Button btnOK;
		private TextBox txtNewKey;
		private Button btnCancel;
		private Label lblAddInputVisionData;
	}
}
