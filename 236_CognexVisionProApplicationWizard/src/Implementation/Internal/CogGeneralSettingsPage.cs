using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro.ApplicationWizard.Resources;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	/// <summary>
	/// CogGeneralSettingsPage
	/// </summary>
	public class CogGeneralSettingsPage : CogWizardPage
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
		public CogGeneralSettingsPage() : this( new CogDesignerApplicationInfo() )
		{
		}

		/// <summary>
		/// overload contructor
		/// </summary>
		public CogGeneralSettingsPage( CogDesignerApplicationInfo appInfo ) :base (appInfo,CogStepSizeConstants.Major)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Released only on an explicit Dispose; the base cleanup always follows.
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
			// CogGeneralSettingsPage
			// 
			this.Controls.Add(this._contentPanel);
			this.Name = "CogGeneralSettingsPage";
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
				return CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkGenSetPageCaption);
			}
		}

		/// <summary>
		/// Gets the description of the current page
		/// </summary>
		public override string PageDescription 
		{
			get 
			{
				// The settings description and the shared "click next" prompt are joined with a
				// blank line.
				return CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkGenSetPageDescription) + "\n\n" +
					CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkClickOnNext);
			}
		}


		/// <summary>
		/// Adds no checks of its own; navigation follows the base page.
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
