using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;

#nullable disable annotations

namespace Cognex.InSight.Controls.Display
{
	internal class SolmetorFunctionsForm : Form, IDialogOptionsProvider
	{
		internal SolmetorFunctionsForm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				for (int i = m_lstFunctions.Items.Count - 1; i >= 0; --i)
					m_lstFunctions.Items.RemoveAt(i);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_lstFunctions = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			//
			// m_lstFunctions
			//
			this.m_lstFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.m_lstFunctions.Location = new System.Drawing.Point(0, 0);
			this.m_lstFunctions.Name = "m_lstFunctions";
			this.m_lstFunctions.Size = new System.Drawing.Size(200, 199);
			this.m_lstFunctions.TabIndex = 2;
			this.m_lstFunctions.TabStop = false;
			this.m_lstFunctions.UseTabStops = false;
			//
			// FunctionsForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(200, 200);
			this.Controls.Add(this.m_lstFunctions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FunctionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.ResumeLayout(false);
		}


		internal System.Windows.Forms.ListBox FunctionList
		{
			get { return m_lstFunctions; }
		}

		SpecificDialogOptions IDialogOptionsProvider.GetDialogOptions()
		{
			return SpecificDialogOptions.NonDialog;
		}

		#region Form Locals

		private readonly System.ComponentModel.Container components = null;

		#endregion

		#region Form Control Locals

		private System.Windows.Forms.ListBox m_lstFunctions;

		#endregion
	}
}
