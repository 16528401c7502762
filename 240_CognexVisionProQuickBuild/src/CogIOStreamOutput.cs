/*
 * Builds a 456 by 240 user control with a caption label and, to its right, a combo box whose
 * starting text is its own control name.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.Display;





namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// Panel for choosing the job whose output is streamed.
	/// </summary>
	public class CogIOStreamOutput : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblJobName;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.ComponentModel.Container components = null;


		public CogIOStreamOutput()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components stays null unless something creates a container, so this check keeps
				// Dispose from throwing.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.lblJobName = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lblJobName
			// 
			this.lblJobName.Location = new System.Drawing.Point(8, 10);
			this.lblJobName.Name = "lblJobName";
			this.lblJobName.Size = new System.Drawing.Size(150, 23);
			this.lblJobName.TabIndex = 3;
			this.lblJobName.Text = "Selected Job Name:";
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(158, 8);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(268, 21);
			this.comboBox1.TabIndex = 2;
			this.comboBox1.Text = "comboBox1";
			// 
			// CogIOStreamOutput
			// 
			this.Controls.Add(this.lblJobName);
			this.Controls.Add(this.comboBox1);
			this.Name = "CogIOStreamOutput";
			this.Size = new System.Drawing.Size(456, 240);
			this.ResumeLayout(false);
		}


	}
}
