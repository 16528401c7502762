using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro.ApplicationWizard.Resources;


namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	/// <summary>
	/// CogGenerateApplicationPage
	/// </summary>
	public class CogGenerateApplicationPage : CogWizardPage
	{
		private System.Windows.Forms.Panel	_contentPanel;
		/// <summary>
		/// Checked by default, so moving forward generates the application unless the user unticks
		/// it.
		/// </summary>
		private System.Windows.Forms.CheckBox _generate;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// contructor
		/// </summary>
		public CogGenerateApplicationPage() : this( new CogDesignerApplicationInfo() )
		{
		}

		/// <summary>
		/// overload contructor
		/// </summary>
		public CogGenerateApplicationPage( CogDesignerApplicationInfo appInfo ) :base (appInfo,CogStepSizeConstants.Minor)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Replaces the designer literal "Generate Application" with the localized text.
			localizeGUI();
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
			this._generate = new System.Windows.Forms.CheckBox();
			this._contentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _contentPanel
			// 
			this._contentPanel.Controls.Add(this._generate);
			this._contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._contentPanel.Location = new System.Drawing.Point(0, 18);
			this._contentPanel.Name = "_contentPanel";
			this._contentPanel.Size = new System.Drawing.Size(632, 350);
			this._contentPanel.TabIndex = 6;
			// 
			// _generate
			// 
			this._generate.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this._generate.Checked = true;
			this._generate.CheckState = System.Windows.Forms.CheckState.Checked;
			this._generate.Location = new System.Drawing.Point(224, 48);
			this._generate.Name = "_generate";
			this._generate.Size = new System.Drawing.Size(320, 24);
			this._generate.TabIndex = 0;
			this._generate.Text = "Generate Application";
			// 
			// CogGenerateApplicationPage
			// 
			this.Controls.Add(this._contentPanel);
			this.Name = "CogGenerateApplicationPage";
			this.Size = new System.Drawing.Size(632, 368);
			this.Controls.SetChildIndex(this._contentPanel, 0);
			this._contentPanel.ResumeLayout(false);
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
				// The page summary and the check box text use the same key, RkGenAppPage.
				return CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkGenAppPage);
			}
		}

		/// <summary>
		/// Gets the description of the current page
		/// </summary>
		public override string PageDescription 
		{
			get 
			{
				return CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkFenAppPageDescription);
			}
		}

		public override bool OnSelectingNextPage()
		{
			if (_generate.Checked)
			{
				// A new generator is created on every forward click, so each attempt starts from
				// the current AppInfo.
				CogApplicationGenerator generator = new CogApplicationGenerator (AppInfo);

				generator.Generate ();

				// Any outcome other than Succeeded shows the messages, warnings included.
				if (generator.Status.Overall != CogWizardStatusCode.Success)
				{
					// Joins the messages with newlines and no trailing newline, e.g. "a", "b"
					// becomes "a\nb". With no messages the box text is empty.
					string status = "";

					foreach ( CogWizardStatusMessage message in generator.Status.Messages)
					{
						if (status != "")
						{
							status+="\n";
						}
						status+= message.Message;
					}

					// The box title says failure only for Failed; any other non-success status
					// gets the warning title.
					MessageBox.Show ( status, generator.Status.Overall == CogWizardStatusCode.Error ? 
						CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkFailGenApp) : CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkAppGenWarning) );
				}

				// Warnings still let the user move on; only Failed keeps the user on this page,
				// after the message box has been shown.
				if (generator.Status.Overall == CogWizardStatusCode.Error)
				{
					// cannot go to next page anymore
					return false;
				}
			}

			// When the box is unticked, nothing is generated and navigation depends only on the
			// base page.
			return base.OnSelectingNextPage ();
		}

		public override bool OnSelectingPreviousPage()
		{
			return base.OnSelectingPreviousPage ();
		}

		/// <summary>
		/// localized all text on the view
		/// </summary>
		private void localizeGUI()
		{
			_generate.Text = CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkGenAppPage);
		}
	}
}
