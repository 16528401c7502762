/*
 * Shows one check box that mirrors the RunExecutable setting on the wizard's settings object.
 * OnShowingPage copies the setting into the box, and leaving the page by Next or by Previous
 * writes the box back, so the choice is kept whichever way the user moves. AppInfo is cast to
 * CogApplicationWizardSettings throughout, so the page relies on being built with that settings
 * type.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.ApplicationWizard.Resources;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	public class CogRunExecutablePage : CogWizardPage
	{
		private System.Windows.Forms.CheckBox _runApplication;
		private System.Windows.Forms.Panel _contentPanel;
		private System.ComponentModel.Container components = null;

		public CogRunExecutablePage() : this(new CogApplicationWizardSettings())
		{
		}

		/// <summary>
		/// The settings are handed to the base as CogDesignerApplicationInfo, and the overrides
		/// below cast AppInfo back to reach RunExecutable.
		/// </summary>
		public CogRunExecutablePage(CogApplicationWizardSettings appInfo) : 
			base((CogDesignerApplicationInfo)appInfo, CogStepSizeConstants.Minor)
		{
			InitializeComponent();
			localizeGUI();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this._contentPanel = new System.Windows.Forms.Panel();
			this._runApplication = new System.Windows.Forms.CheckBox();
			this._contentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _contentPanel
			// 
			this._contentPanel.Controls.Add(this._runApplication);
			this._contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._contentPanel.Location = new System.Drawing.Point(0, 32);
			this._contentPanel.Name = "_contentPanel";
			this._contentPanel.Size = new System.Drawing.Size(264, 192);
			this._contentPanel.TabIndex = 4;
			// 
			// _runApplication
			// 
			this._runApplication.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this._runApplication.AutoSize = true;
			this._runApplication.Location = new System.Drawing.Point(48, 8+40);
			this._runApplication.Name = "_runApplication";
			this._runApplication.Size = new System.Drawing.Size(154, 17);
			this._runApplication.TabIndex = 0;
			this._runApplication.Text = "Run Generated Application";
			// 
			// CogRunExecutablePage
			// 
			this.Controls.Add(this._contentPanel);
			this.Name = "CogRunExecutablePage";
			this.Size = new System.Drawing.Size(264, 224);
			this.Controls.SetChildIndex(this._contentPanel, 0);
			this._contentPanel.ResumeLayout(false);
			this._contentPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public override string PageSummary
		{
			get
			{
				return CogLocalizer.GetString(typeof(CogResourceKeys), "RkGenYourApp");
			}
		}

		public override string PageDescription
		{
			get
			{
				return CogLocalizer.GetString(typeof(CogResourceKeys), "RkClkFinToGen");
			}
		}

		public override void OnShowingPage()
		{
			this._runApplication.Checked = ((CogApplicationWizardSettings)AppInfo).RunExecutable;
			base.OnShowingPage();
		}

		public override bool OnSelectingNextPage()
		{
			((CogApplicationWizardSettings)AppInfo).RunExecutable = this._runApplication.Checked;
			return base.OnSelectingNextPage();
		}

		public override bool OnSelectingPreviousPage()
		{
			((CogApplicationWizardSettings)AppInfo).RunExecutable = this._runApplication.Checked;
			return base.OnSelectingPreviousPage();
		}
		private void localizeGUI()
		{
			// Replaces the text set in InitializeComponent with the localized caption.
			this._runApplication.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunGenApp");
		}
	}
}
