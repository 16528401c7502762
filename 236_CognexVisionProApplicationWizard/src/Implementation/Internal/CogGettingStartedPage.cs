using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro.ApplicationWizard.Resources;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	/// <summary>
	/// CogGettingStartedPage
	/// </summary>
	public class CogGettingStartedPage : CogWizardPage
	{
		/// <summary>
		/// Empty fill panel; this step shows only the base summary and description.
		/// </summary>
		private System.Windows.Forms.Panel	_contentPanel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// contructor
		/// </summary>
		public CogGettingStartedPage() : this( new CogDesignerApplicationInfo() )
		{
		}

		/// <summary>
		/// overload contructor
		/// </summary>
		public CogGettingStartedPage( CogDesignerApplicationInfo appInfo ) :base (appInfo, CogStepSizeConstants.Major)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Released only on an explicit Dispose; base.Dispose always runs.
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
			// CogGettingStartedPage
			// 
			this.Controls.Add(this._contentPanel);
			this.Name = "CogGettingStartedPage";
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
				return CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkGettingStartedCaption);
			}
		}

		/// <summary>
		/// Gets the description of the current page
		/// </summary>
		public override string PageDescription 
		{
			get 
			{
				// Four localized paragraphs and the shared "click next" prompt, each separated by
				// a blank line. Their order is the order they are displayed in.
				return CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkGettingStartedPageDescription1) + "\n\n" +
					CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkGettingStartedPageDescription2) + "\n\n" +
					CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkGettingStartedPageDescription3) + "\n\n" +
					CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkGettingStartedPageDescription4) + "\n\n" +
					CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkClickOnNext);
			}
		}
		/// <summary>
		/// Adds no checks; navigation is decided by the base page.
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
