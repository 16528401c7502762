/*
 * Shows one text box for the application name and keeps it in step with the
 * CogDesignerApplicationInfo passed in, or with a new one from the parameterless constructor.
 * OnShowingPage copies AppInfo.ApplicationName into the box each time the page appears. Both Next
 * and Previous copy the box back before deferring to the base page, so the name is kept whichever
 * way the user leaves. The page passes CogStepSizeConstants.Minor to its base.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro.ApplicationWizard.Resources;


namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	/// <summary>
	/// CogApplicationNamePage
	/// </summary>
	public class CogApplicationNamePage : CogWizardPage
	{
		private System.Windows.Forms.Panel		_contentPanel;
		private System.Windows.Forms.Panel		_applicationNamePanel;
		private System.Windows.Forms.Label		_applicationNameCaption;
		private System.Windows.Forms.TextBox	_applicationName;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public CogApplicationNamePage() : this( new CogDesignerApplicationInfo() )
		{
		}

		/// <summary>
		/// overloaded constructor
		/// </summary>
		public CogApplicationNamePage( CogDesignerApplicationInfo appInfo) : base (appInfo, CogStepSizeConstants.Minor)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Must run after InitializeComponent, because the caption label only exists from then
			// on; it replaces the designer's fixed "Name:" text with the localized RkAppName
			// string.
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
			this._applicationNamePanel = new System.Windows.Forms.Panel();
			this._applicationName = new System.Windows.Forms.TextBox();
			this._applicationNameCaption = new System.Windows.Forms.Label();
			this._contentPanel.SuspendLayout();
			this._applicationNamePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _contentPanel
			// 
			this._contentPanel.Controls.Add(this._applicationNamePanel);
			this._contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._contentPanel.Location = new System.Drawing.Point(0, 18);
			this._contentPanel.Name = "_contentPanel";
			this._contentPanel.Size = new System.Drawing.Size(472, 438);
			this._contentPanel.TabIndex = 5;
			// 
			// _applicationNamePanel
			// 
			this._applicationNamePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._applicationNamePanel.Controls.Add(this._applicationName);
			this._applicationNamePanel.Controls.Add(this._applicationNameCaption);
			this._applicationNamePanel.Location = new System.Drawing.Point(24, 48);
			this._applicationNamePanel.Name = "_applicationNamePanel";
			this._applicationNamePanel.Size = new System.Drawing.Size(424, 24);
			this._applicationNamePanel.TabIndex = 1;
			// 
			// _applicationName
			// 
			this._applicationName.Dock = System.Windows.Forms.DockStyle.Fill;
			this._applicationName.Location = new System.Drawing.Point(38, 0);
			this._applicationName.Name = "_applicationName";
			this._applicationName.Size = new System.Drawing.Size(386, 20);
			this._applicationName.TabIndex = 1;
			this._applicationName.Text = "";
			// 
			// _applicationNameCaption
			// 
			this._applicationNameCaption.AutoSize = true;
			this._applicationNameCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this._applicationNameCaption.Location = new System.Drawing.Point(0, 0);
			this._applicationNameCaption.Name = "_applicationNameCaption";
			this._applicationNameCaption.Size = new System.Drawing.Size(38, 16);
			this._applicationNameCaption.TabIndex = 0;
			this._applicationNameCaption.Text = "Name:";
			// 
			// CogApplicationNamePage
			// 
			this.Controls.Add(this._contentPanel);
			this.Name = "CogApplicationNamePage";
			this.Size = new System.Drawing.Size(472, 456);
			this.Controls.SetChildIndex(this._contentPanel, 0);
			this._contentPanel.ResumeLayout(false);
			this._applicationNamePanel.ResumeLayout(false);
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
				return CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkAppNameCaption);
			}
		}

		/// <summary>
		/// Gets the description of the current page
		/// </summary>
		public override string PageDescription 
		{
			get 
			{
				return CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkAppNameDescription);
			}
		}

		public override void OnShowingPage()
		{
			_applicationName.Text = AppInfo.ApplicationName;
			base.OnShowingPage ();
		}

		/// <summary>
		/// Update application info
		/// </summary>
		/// <returns> updated or not </returns>
		public override bool OnSelectingNextPage()
		{
			// update the app name
			if (AppInfo.ApplicationName != _applicationName.Text)
			{
				// The write happens only when the text differs, so an unchanged name leaves
				// AppInfo untouched; an empty box still overwrites a non-empty name.
				AppInfo.ApplicationName = _applicationName.Text;
			}

			return base.OnSelectingNextPage ();
		}

		/// <summary>
		/// Mirrors OnSelectingNextPage so an edit is not lost when the user steps back.
		/// </summary>
		public override bool OnSelectingPreviousPage()
		{
			// update the app name
			if (AppInfo.ApplicationName != _applicationName.Text)
			{
				AppInfo.ApplicationName = _applicationName.Text;
			}

			return base.OnSelectingPreviousPage ();
		}

		/// <summary>
		/// localized all text on the view
		/// </summary>
		private void localizeGUI()
		{
			_applicationNameCaption.Text = CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkAppName);
		}
	}
}
