/*
 * Maps the wizard's SelectedSourceLanguage setting onto a group of radio buttons and back.
 * OnShowingPage checks the button whose value equals the setting. ApplyPage runs on both Next and
 * Previous and stores the first checked button in the order VB, C#, NewVB, NewCSharp, falling back
 * to NoSource. Two of the five buttons are hidden but still take part in both mappings.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.ApplicationWizard.Resources;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	public class CogSourceCodeLanguagePage : CogWizardPage
	{
		private System.Windows.Forms.Panel _contentPanel;
		private System.Windows.Forms.RadioButton _radVSVB;
		private System.Windows.Forms.RadioButton _radVSCSharp;
		private System.Windows.Forms.RadioButton _radNoSource;
		private System.Windows.Forms.RadioButton _radVSNewCSharp;
		private System.Windows.Forms.RadioButton _radVSNewVB;

		private System.ComponentModel.Container _components = null;

		public CogSourceCodeLanguagePage() : this(new CogDesignerApplicationInfo())
		{
			
		}

		public CogSourceCodeLanguagePage(CogDesignerApplicationInfo appInfo) : 
			base(appInfo, CogStepSizeConstants.Minor)
		{
			InitializeComponent();
			localizeGUI();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(_components != null)
				{
					_components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this._contentPanel = new System.Windows.Forms.Panel();
			this._radVSNewCSharp = new System.Windows.Forms.RadioButton();
			this._radVSNewVB = new System.Windows.Forms.RadioButton();
			this._radNoSource = new System.Windows.Forms.RadioButton();
			this._radVSCSharp = new System.Windows.Forms.RadioButton();
			this._radVSVB = new System.Windows.Forms.RadioButton();
			this._contentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _contentPanel
			// 
			this._contentPanel.Controls.Add(this._radVSNewCSharp);
			this._contentPanel.Controls.Add(this._radVSNewVB);
			this._contentPanel.Controls.Add(this._radNoSource);
			this._contentPanel.Controls.Add(this._radVSCSharp);
			this._contentPanel.Controls.Add(this._radVSVB);
			this._contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._contentPanel.Location = new System.Drawing.Point(0, 48);
			this._contentPanel.Name = "_contentPanel";
			this._contentPanel.Size = new System.Drawing.Size(174, 296);
			this._contentPanel.TabIndex = 6;
			// 
			// _radVSNewCSharp
			// 
			this._radVSNewCSharp.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this._radVSNewCSharp.Location = new System.Drawing.Point(23, 167);
			this._radVSNewCSharp.Name = "_radVSNewCSharp";
			this._radVSNewCSharp.Size = new System.Drawing.Size(320, 24);
			this._radVSNewCSharp.TabIndex = 6;
			this._radVSNewCSharp.TabStop = true;
			this._radVSNewCSharp.Text = "Not used currently";
			this._radVSNewCSharp.UseVisualStyleBackColor = true;
			this._radVSNewCSharp.Visible = false;

			// 
			// _radVSNewVB
			// 
			this._radVSNewVB.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this._radVSNewVB.Location = new System.Drawing.Point(23, 131);
			this._radVSNewVB.Name = "_radVSNewVB";
			this._radVSNewVB.Size = new System.Drawing.Size(320, 24);
			this._radVSNewVB.TabIndex = 5;
			this._radVSNewVB.TabStop = true;
			this._radVSNewVB.Text = "Not used currently";
			this._radVSNewVB.UseVisualStyleBackColor = true;
			this._radVSNewVB.Visible = false;
			// 
			// _radNoSource
			// 
			this._radNoSource.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this._radNoSource.Location = new System.Drawing.Point(23, 95);
			this._radNoSource.Name = "_radNoSource";
			this._radNoSource.Size = new System.Drawing.Size(320, 24);
			this._radNoSource.TabIndex = 2;
			this._radNoSource.Text = "No source code";
			// 
			// _radVSCSharp
			// 
			this._radVSCSharp.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this._radVSCSharp.Location = new System.Drawing.Point(23, 59);
			this._radVSCSharp.Name = "_radVSCSharp";
			this._radVSCSharp.Size = new System.Drawing.Size(320, 24);
			this._radVSCSharp.TabIndex = 1;
			this._radVSCSharp.Text = "Visual Studio C#";
			// 
			// _radVSVB
			// 
			this._radVSVB.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this._radVSVB.Checked = true;
			
			this._radVSVB.Location = new System.Drawing.Point(23, 23);
			this._radVSVB.Name = "_radVSVB";
			this._radVSVB.Size = new System.Drawing.Size(320, 24);
			this._radVSVB.TabIndex = 0;
			this._radVSVB.TabStop = true;
			this._radVSVB.Text = "Visual Studio VB.NET";
			// 
			// CogSourceCodeLanguagePage
			// 
			this.Controls.Add(this._contentPanel);
			this.Name = "CogSourceCodeLanguagePage";
			this.Size = new System.Drawing.Size(174, 344);
			this.Controls.SetChildIndex(this._contentPanel, 0);
			this._contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public override string PageSummary
		{
			get
			{
				return CogLocalizer.GetString(typeof(CogResourceKeys), "RkSrcCodeLang");
			}
		}

		public override string PageDescription
		{
			get
			{
				return CogLocalizer.GetString(typeof(CogResourceKeys), "RkSrcCodeLangDecription");
			}
		}

		public override void OnShowingPage()
		{
			// Each button is set from its own comparison and at most one matches. If the setting
			// equals none of the five, every button ends up unchecked, including the designer
			// default, and ApplyPage later stores NoSource.
			this._radVSVB.Checked = (this.AppInfo.SelectedSourceLanguage == CogSourceLanguage.VB);
			this._radVSCSharp.Checked = (this.AppInfo.SelectedSourceLanguage == CogSourceLanguage.CSharp);
			this._radNoSource.Checked = (this.AppInfo.SelectedSourceLanguage == CogSourceLanguage.NoSource);
			this._radVSNewCSharp.Checked = (this.AppInfo.SelectedSourceLanguage == CogSourceLanguage.NewCSharp);
			this._radVSNewVB.Checked = (this.AppInfo.SelectedSourceLanguage == CogSourceLanguage.NewVB);
			
			base.OnShowingPage();
		}

		/// <summary>
		/// The final else also covers the case where no button is checked at all.
		/// </summary>
		private void ApplyPage()
		{
			if (_radVSVB.Checked)
			{
				AppInfo.SelectedSourceLanguage = CogSourceLanguage.VB;
			}
			else if (_radVSCSharp.Checked)
			{
				AppInfo.SelectedSourceLanguage = CogSourceLanguage.CSharp;
			}
			else if (_radVSNewVB.Checked)
			{
				AppInfo.SelectedSourceLanguage = CogSourceLanguage.NewVB;
			}
			else if (_radVSNewCSharp.Checked)
			{
				AppInfo.SelectedSourceLanguage = CogSourceLanguage.NewCSharp;
			}
			else
			{
				this.AppInfo.SelectedSourceLanguage = CogSourceLanguage.NoSource;
			}
		}

		public override bool OnSelectingNextPage()
		{
			// Writing the choice back on Previous as well keeps it when the user returns to an
			// earlier page.
			ApplyPage();
			return base.OnSelectingNextPage();
		}

		public override bool OnSelectingPreviousPage()
		{
			ApplyPage();
			return base.OnSelectingPreviousPage();
		}
		private void localizeGUI()
		{
			// Only this caption is localized; the other buttons keep the text set in
			// InitializeComponent.
			this._radNoSource.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkNoSourceCode");
		}
	}
}
