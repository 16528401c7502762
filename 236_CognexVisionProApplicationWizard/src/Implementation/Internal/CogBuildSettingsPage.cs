using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro.ApplicationWizard.Resources;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	/// <summary>
	/// CogBuildSettingsPage
	/// </summary>
	public class CogBuildSettingsPage : CogWizardPage
	{
		/// <summary>
		/// Empty fill panel; this page shows only the base page's summary and description.
		/// </summary>
		private System.Windows.Forms.Panel	_contentPanel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// contructor
		/// </summary>
		public CogBuildSettingsPage() : this( new CogDesignerApplicationInfo() )
		{
		}

		/// <summary>
		/// overload contructor
		/// </summary>
		public CogBuildSettingsPage( CogDesignerApplicationInfo appInfo ) :base (appInfo, CogStepSizeConstants.Major)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is disposed only on an explicit Dispose; the base class always runs
			// afterwards.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			this._contentPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// _contentPanel
			// 
			this._contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._contentPanel.Location = new System.Drawing.Point(0, 64);
			this._contentPanel.Name = "_contentPanel";
			this._contentPanel.Size = new System.Drawing.Size(152, 86);
			this._contentPanel.TabIndex = 6;
			// 
			// CogBuildSettingsPage
			// 
			this.Controls.Add(this._contentPanel);
			this.Name = "CogBuildSettingsPage";
			this.Controls.SetChildIndex(this._contentPanel, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Gets the name of the current page
		/// </summary>
		public override string PageSummary 
		{ 
			get
			{
				return CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkBuildSettingsCaption);
			}
		}

		/// <summary>
		/// Gets the description of the current page
		/// </summary>
		public override string PageDescription 
		{
			get 
			{
				// The page text is two localized strings separated by a blank line, with the
				// shared "click next" prompt last.
				return CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkBldSetPageDescription) + "\n\n" +
					CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkClickOnNext);
			}
		}
		/// <summary>
		/// Adds no checks of its own; navigation is decided entirely by the base page.
		/// </summary>
		public override bool OnSelectingNextPage()
		{
			return base.OnSelectingNextPage ();
		}

		public override bool OnSelectingPreviousPage()
		{
			return base.OnSelectingPreviousPage ();
		}
	}
}
