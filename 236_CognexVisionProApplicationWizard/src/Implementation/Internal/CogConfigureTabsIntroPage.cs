using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro.ApplicationWizard.Resources;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	/// <summary>
	/// CogConfigureTabsIntroPage
	/// </summary>
	public class CogConfigureTabsIntroPage : CogWizardPage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// contructor
		/// </summary>
		public CogConfigureTabsIntroPage() : this( new CogDesignerApplicationInfo() )
		{
		}

		/// <summary>
		/// overload contructor
		/// </summary>
		public CogConfigureTabsIntroPage( CogDesignerApplicationInfo appInfo ) :base (appInfo, CogStepSizeConstants.Major)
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
			this.SuspendLayout();
			// 
			// CogConfigureTabsIntroPage
			// 
			this.Name = "CogConfigureTabsIntroPage";
			this.Size = new System.Drawing.Size(584, 328);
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
				// Unlike the other major step pages, this description has no "click next" prompt
				// appended.
				return CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkConfigTabsCaption);
			}
		}

		/// <summary>
		/// Gets the description of the current page
		/// </summary>
		public override string PageDescription 
		{
			get 
			{
				return CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkConfigTabsPageDescription);
			}
		}
	}
}
