/*
 * Lets the user replace the wizard's current settings with a saved configuration file. Clicking
 * the link first runs SaveIfNecessary, which may offer to save unsaved changes. Only when it
 * returns true is an open dialog shown, and a chosen file goes to LoadConfigFile. That method
 * loads the file into AppInfo and reports any exception in a message box instead of letting it
 * escape. Moving between pages is left to the base page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.ApplicationWizard.Resources;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	public class CogSelectConfigurationPage : CogWizardPage
	{
		private System.Windows.Forms.Panel _contentPanel;
		private System.Windows.Forms.LinkLabel _openConfiguration;
		private System.ComponentModel.Container components = null;

		public CogSelectConfigurationPage() : this(new CogDesignerApplicationInfo())
		{
		}

		public CogSelectConfigurationPage(CogDesignerApplicationInfo appInfo) : 
			base(appInfo, CogStepSizeConstants.Minor)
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
			this._openConfiguration = new System.Windows.Forms.LinkLabel();
			this._contentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _contentPanel
			// 
			this._contentPanel.Controls.Add(this._openConfiguration);
			this._contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._contentPanel.Location = new System.Drawing.Point(0, 18);
			this._contentPanel.Name = "_contentPanel";
			this._contentPanel.Size = new System.Drawing.Size(536, 366);
			this._contentPanel.TabIndex = 6;
			// 
			// _openConfiguration
			// 
			
			this._openConfiguration.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)| AnchorStyles.Right)));
			this._openConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._openConfiguration.Location = new System.Drawing.Point(8, 8+40);
			this._openConfiguration.Name = "_openConfiguration";
			this._openConfiguration.Size = new System.Drawing.Size(520, 24);
			this._openConfiguration.TabIndex = 1;
			this._openConfiguration.TabStop = true;
			this._openConfiguration.Text = "Open an existing configuration";
			this._openConfiguration.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this._openConfiguration.LinkClicked += new LinkLabelLinkClickedEventHandler(_openConfiguration_LinkClicked);
			// 
			// CogSelectConfigurationPage
			// 
			this.Controls.Add(this._contentPanel);
			this.Name = "CogSelectConfigurationPage";
			this.Size = new System.Drawing.Size(536, 384);
			this.Controls.SetChildIndex(this._contentPanel, 0);
			this._contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public override string PageSummary
		{
			get
			{
				return CogLocalizer.GetString(typeof(CogResourceKeys), "RkSelWizConfig");
			}
		}

		public override string PageDescription
		{
			get
			{
				return CogLocalizer.GetString(typeof(CogResourceKeys), "RkSelWizConfigDescription1")
					+ "\n\n" + CogLocalizer.GetString(typeof(CogResourceKeys), "RkSelWizConfigDescription2");
			}
		}

		public override bool OnSelectingNextPage()
		{
			return base.OnSelectingNextPage();
		}

		public override bool OnSelectingPreviousPage()
		{
			return base.OnSelectingPreviousPage();
		}

		/// <summary>
		/// When SaveIfNecessary returns false the whole open is abandoned and no file dialog
		/// appears.
		/// </summary>
		private void _openConfiguration_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if(SaveIfNecessary())
			{
				OpenFileDialog fd = new OpenFileDialog();
				fd.Title = CogLocalizer.GetString(typeof(CogResourceKeys), "RkSelConfigFile");
				fd.Filter = CogLocalizer.GetString(typeof(CogResourceKeys), "RkWizConfigFiles");
				if (fd.ShowDialog() == DialogResult.OK)
				{
					this.LoadConfigFile(fd.FileName);
				}
			}
		}

		/// <summary>
		/// Public, so a file can also be loaded without the dialog; a failed load is shown with the
		/// exception text and is not rethrown.
		/// </summary>
		public void LoadConfigFile(string fname)
		{
			try
			{
				AppInfo.LoadFromFile(fname);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, CogLocalizer.GetString(typeof(CogResourceKeys), "RkInvalidConfigFile"));
			}			
		}
		/// <summary>
		/// Returns true when opening may go ahead: nothing is dirty, the user answers No and the
		/// changes are dropped, Yes is followed by a successful save, or Yes is followed by
		/// cancelling the save dialog. Returns false on Cancel or when SaveToFile throws.
		/// </summary>
		private bool SaveIfNecessary()
		{
			if (AppInfo.IsDirty)
			{		
				DialogResult dr = MessageBox.Show(
					CogLocalizer.GetString(typeof(CogResourceKeys), "RkSaveIfNecessary1")
					+ "\n\n" + CogLocalizer.GetString(typeof(CogResourceKeys), "RkSaveIfNecessary2"), 
					CogLocalizer.GetString(typeof(CogResourceKeys), "RkSaveIfNecessary3"), 
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				if (dr == DialogResult.Cancel)
					return false;

				if (dr == DialogResult.Yes)
				{
					SaveFileDialog sd = new SaveFileDialog();
					sd.Title = CogLocalizer.GetString(typeof(CogResourceKeys), "RkSaveConfigTitl");
					sd.Filter = CogLocalizer.GetString(typeof(CogResourceKeys), "RkWizConfigFiles");
					if (sd.ShowDialog() == DialogResult.OK)
					{
						
						try
						{
							AppInfo.SaveToFile(sd.FileName);
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message, CogLocalizer.GetString(typeof(CogResourceKeys), "RkErrSaveFile"));
							// A failed save stops the open, so the unsaved settings are not
							// replaced by the loaded file.
							return false;
						}
					}
				}
			}
			return true;
		}
		private void localizeGUI()
		{
			this._openConfiguration.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkOpenExistCOnfig");
		}
	}
}
