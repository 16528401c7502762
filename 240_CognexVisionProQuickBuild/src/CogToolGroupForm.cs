using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.ToolGroup;


namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// Form for editing a tool group.
	/// </summary>
	public class CogToolGroupForm : System.Windows.Forms.Form
	{

		private System.ComponentModel.Container components = null;
		private Cognex.VisionPro.ToolGroup.CogToolGroupEditV2 cogJobEdit1;


		public CogToolGroupForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				cogJobEdit1.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CogToolGroupForm));
			this.cogJobEdit1 = new Cognex.VisionPro.ToolGroup.CogToolGroupEditV2();
			this.SuspendLayout();
			// 
			// cogJobEdit1
			// 
			this.cogJobEdit1.AllowDrop = true;
			this.cogJobEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cogJobEdit1.Location = new System.Drawing.Point(0, 0);
			this.cogJobEdit1.Name = "cogJobEdit1";
			this.cogJobEdit1.Size = new System.Drawing.Size(696, 350);
			this.cogJobEdit1.TabIndex = 0;
			// 
			// CogToolGroupForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 350);
			this.Controls.Add(this.cogJobEdit1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CogToolGroupForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CogToolGroupForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CogToolGroupForm_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// A method rather than a property: the form can be given a tool group but has no getter
		/// for it.
		/// </summary>
		public void Subject(CogToolGroup tool)
		{		
			this.cogJobEdit1.Subject = tool;
		}

		private void CogToolGroupForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Clearing the editor's subject on close means the editor no longer refers to the tool
			// group once the form is gone.
			this.cogJobEdit1.Subject = null;
		}


	}
}
