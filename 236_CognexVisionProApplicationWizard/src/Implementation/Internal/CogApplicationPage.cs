/*
 * A wizard page, built on CogWizardPage with the major step size, for editing the application
 * name, output folder, QuickBuild access and source language held in a CogDesignerApplicationInfo.
 * The constructor creates the controls, swaps their captions for localized strings, then loads
 * their values from AppInfo through RefreshControls. Moving to the next or previous page first
 * writes the control values back through ApplyControlValues, then lets the base class decide
 * whether navigation proceeds.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.ApplicationWizard.Resources;

#endregion

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	public class CogApplicationPage : CogWizardPage
	{
		private Label _appNameFieldCaption;
		private TextBox _appNameField;
		private GroupBox _windowSizeGroup;
		private Label _windowMinWidthFieldCaption;
		private Label _windowMinHeightFieldCaption;
		private NumericUpDown _windowMinWidthField;
		private NumericUpDown _windowMinHeightField;
		private GroupBox _outputProjectType;
		private Container components = null;
        private System.Windows.Forms.RadioButton _outputCSharpProject;
        private CheckBox _provideQuickBuildAccess;
        private Panel panel1;
        private GroupBox groupBox1;
        private Panel panel2;
        private System.Windows.Forms.TextBox _applicationFolder;
        private System.Windows.Forms.Button _browseForApplicationFolder;
        private System.Windows.Forms.Label _applicationFolderCaption;
        private System.Windows.Forms.RadioButton _outputVBProject;

		/// <summary>
		/// Supplies a fresh CogDesignerApplicationInfo, so the page can be built without a
		/// caller-supplied one.
		/// </summary>
		public CogApplicationPage()
			: this(new CogDesignerApplicationInfo())
		{}

		public CogApplicationPage(CogDesignerApplicationInfo appInfo)
            : base(appInfo, CogStepSizeConstants.Major)
		{
			// The base constructor has already received appInfo by the time this check runs.
			if (appInfo == null)
			{
				throw new ArgumentNullException("appInfo");
			}

			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();

			// Must run after InitializeComponent, because it overwrites the designer's English
			// captions on the controls created there.
			this.localizeGUI();

			// Loads AppInfo values into the controls, which needs the controls to exist, so it
			// comes last.
			this.RefreshControls();
		}

		
		/// <summary>
		/// Release the resources held by the form.
		/// </summary>
		/// <param name="disposing">True of resources are to be released, false otherwise.</param>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose; the base class is
			// called in both cases.
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this._appNameFieldCaption = new System.Windows.Forms.Label();
            this._appNameField = new System.Windows.Forms.TextBox();
            this._windowSizeGroup = new System.Windows.Forms.GroupBox();
            this._windowMinHeightField = new System.Windows.Forms.NumericUpDown();
            this._windowMinWidthField = new System.Windows.Forms.NumericUpDown();
            this._windowMinHeightFieldCaption = new System.Windows.Forms.Label();
            this._windowMinWidthFieldCaption = new System.Windows.Forms.Label();
            this._outputProjectType = new System.Windows.Forms.GroupBox();
            this._outputCSharpProject = new System.Windows.Forms.RadioButton();
            this._outputVBProject = new System.Windows.Forms.RadioButton();
            this._provideQuickBuildAccess = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this._applicationFolder = new System.Windows.Forms.TextBox();
            this._browseForApplicationFolder = new System.Windows.Forms.Button();
            this._applicationFolderCaption = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._windowSizeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._windowMinHeightField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._windowMinWidthField)).BeginInit();
            this._outputProjectType.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _appNameFieldCaption
            // 
            this._appNameFieldCaption.AutoSize = true;
            this._appNameFieldCaption.Location = new System.Drawing.Point(0, 0);
            this._appNameFieldCaption.Name = "_appNameFieldCaption";
            this._appNameFieldCaption.Size = new System.Drawing.Size(96, 16);
            this._appNameFieldCaption.TabIndex = 0;
            this._appNameFieldCaption.Text = "Application Name:";
            this._appNameFieldCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _appNameField
            // 
            this._appNameField.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._appNameField.Location = new System.Drawing.Point(112, 0);
            this._appNameField.Name = "_appNameField";
            this._appNameField.Size = new System.Drawing.Size(384, 20);
            this._appNameField.TabIndex = 1;
            this._appNameField.Text = "";
            // 
            // _windowSizeGroup
            // 
            this._windowSizeGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._windowSizeGroup.Controls.Add(this._windowMinHeightField);
            this._windowSizeGroup.Controls.Add(this._windowMinWidthField);
            this._windowSizeGroup.Controls.Add(this._windowMinHeightFieldCaption);
            this._windowSizeGroup.Controls.Add(this._windowMinWidthFieldCaption);
            this._windowSizeGroup.Location = new System.Drawing.Point(200, 32);
            this._windowSizeGroup.Name = "_windowSizeGroup";
            this._windowSizeGroup.Size = new System.Drawing.Size(296, 88);
            this._windowSizeGroup.TabIndex = 4;
            this._windowSizeGroup.TabStop = false;
            this._windowSizeGroup.Text = "Main Window Size";
            // 
            // _windowMinHeightField
            // 
            this._windowMinHeightField.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._windowMinHeightField.Location = new System.Drawing.Point(144, 48);
            this._windowMinHeightField.Maximum = new System.Decimal(new int[] {
                                                                                  32767,
                                                                                  0,
                                                                                  0,
                                                                                  0});
            this._windowMinHeightField.Name = "_windowMinHeightField";
            this._windowMinHeightField.Size = new System.Drawing.Size(136, 20);
            this._windowMinHeightField.TabIndex = 6;
            // 
            // _windowMinWidthField
            // 
            this._windowMinWidthField.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._windowMinWidthField.Location = new System.Drawing.Point(144, 24);
            this._windowMinWidthField.Maximum = new System.Decimal(new int[] {
                                                                                 32767,
                                                                                 0,
                                                                                 0,
                                                                                 0});
            this._windowMinWidthField.Name = "_windowMinWidthField";
            this._windowMinWidthField.Size = new System.Drawing.Size(136, 20);
            this._windowMinWidthField.TabIndex = 5;
            // 
            // _windowMinHeightFieldCaption
            // 
            this._windowMinHeightFieldCaption.AutoSize = true;
            this._windowMinHeightFieldCaption.Location = new System.Drawing.Point(24, 48);
            this._windowMinHeightFieldCaption.Name = "_windowMinHeightFieldCaption";
            this._windowMinHeightFieldCaption.Size = new System.Drawing.Size(89, 16);
            this._windowMinHeightFieldCaption.TabIndex = 4;
            this._windowMinHeightFieldCaption.Text = "Minimum Height:";
            this._windowMinHeightFieldCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _windowMinWidthFieldCaption
            // 
            this._windowMinWidthFieldCaption.AutoSize = true;
            this._windowMinWidthFieldCaption.Location = new System.Drawing.Point(24, 24);
            this._windowMinWidthFieldCaption.Name = "_windowMinWidthFieldCaption";
            this._windowMinWidthFieldCaption.Size = new System.Drawing.Size(85, 16);
            this._windowMinWidthFieldCaption.TabIndex = 3;
            this._windowMinWidthFieldCaption.Text = "Minimum Width:";
            this._windowMinWidthFieldCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _outputProjectType
            // 
            this._outputProjectType.Controls.Add(this._outputCSharpProject);
            this._outputProjectType.Controls.Add(this._outputVBProject);
            this._outputProjectType.Location = new System.Drawing.Point(0, 32);
            this._outputProjectType.Name = "_outputProjectType";
            this._outputProjectType.Size = new System.Drawing.Size(184, 88);
            this._outputProjectType.TabIndex = 5;
            this._outputProjectType.TabStop = false;
            this._outputProjectType.Text = "Project Type";
            // 
            // _outputCSharpProject
            // 
            this._outputCSharpProject.Location = new System.Drawing.Point(24, 56);
            this._outputCSharpProject.Name = "_outputCSharpProject";
            this._outputCSharpProject.Size = new System.Drawing.Size(152, 16);
            this._outputCSharpProject.TabIndex = 1;
            this._outputCSharpProject.Text = "C#";
            // 
            // _outputVBProject
            // 
            this._outputVBProject.Location = new System.Drawing.Point(24, 24);
            this._outputVBProject.Name = "_outputVBProject";
            this._outputVBProject.Size = new System.Drawing.Size(152, 24);
            this._outputVBProject.TabIndex = 0;
            this._outputVBProject.Text = "Visual Basic .NET";
            // 
            // _provideQuickBuildAccess
            // 
            this._provideQuickBuildAccess.Location = new System.Drawing.Point(0, 128);
            this._provideQuickBuildAccess.Name = "_provideQuickBuildAccess";
            this._provideQuickBuildAccess.Size = new System.Drawing.Size(184, 16);
            this._provideQuickBuildAccess.TabIndex = 10;
            this._provideQuickBuildAccess.Text = "Include QuickBuild Access";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(0, 160);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(496, 40);
            this.panel1.TabIndex = 11;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this._applicationFolder);
            this.panel2.Controls.Add(this._browseForApplicationFolder);
            this.panel2.Controls.Add(this._applicationFolderCaption);
            this.panel2.Location = new System.Drawing.Point(0, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(496, 22);
            this.panel2.TabIndex = 1;
            // 
            // _applicationFolder
            // 
            this._applicationFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this._applicationFolder.Location = new System.Drawing.Point(77, 0);
            this._applicationFolder.Name = "_applicationFolder";
            this._applicationFolder.Size = new System.Drawing.Size(395, 20);
            this._applicationFolder.TabIndex = 17;
            this._applicationFolder.Text = "";
            // 
            // _browseForApplicationFolder
            // 
            this._browseForApplicationFolder.Dock = System.Windows.Forms.DockStyle.Right;
            this._browseForApplicationFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._browseForApplicationFolder.Font = new System.Drawing.Font("Gill Sans MT", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._browseForApplicationFolder.Location = new System.Drawing.Point(472, 0);
            this._browseForApplicationFolder.Name = "_browseForApplicationFolder";
            this._browseForApplicationFolder.Size = new System.Drawing.Size(24, 22);
            this._browseForApplicationFolder.TabIndex = 16;
            this._browseForApplicationFolder.Text = "...";
            // 
            // _applicationFolderCaption
            // 
            this._applicationFolderCaption.AutoSize = true;
            this._applicationFolderCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this._applicationFolderCaption.Location = new System.Drawing.Point(0, 0);
            this._applicationFolderCaption.Name = "_applicationFolderCaption";
            this._applicationFolderCaption.Size = new System.Drawing.Size(77, 16);
            this._applicationFolderCaption.TabIndex = 15;
            this._applicationFolderCaption.Text = "Output Folder:";
            this._applicationFolderCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(496, 2);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // CogApplicationPage
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._provideQuickBuildAccess);
            this.Controls.Add(this._outputProjectType);
            this.Controls.Add(this._windowSizeGroup);
            this.Controls.Add(this._appNameField);
            this.Controls.Add(this._appNameFieldCaption);
            this.Name = "CogApplicationPage";
            this.Size = new System.Drawing.Size(496, 200);
            this.Controls.SetChildIndex(this._appNameFieldCaption, 0);
            this.Controls.SetChildIndex(this._appNameField, 0);
            this.Controls.SetChildIndex(this._windowSizeGroup, 0);
            this.Controls.SetChildIndex(this._outputProjectType, 0);
            this.Controls.SetChildIndex(this._provideQuickBuildAccess, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this._windowSizeGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._windowMinHeightField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._windowMinWidthField)).EndInit();
            this._outputProjectType.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The text is looked up again from the resources on each get.
        /// </summary>
        public override string PageSummary
        {
        	get {return CogLocalizer.GetString(typeof(CogResourceKeys), "RkAppSettings"); } 
        }


        public override string PageDescription
		{
            get { return CogLocalizer.GetString(typeof(CogResourceKeys), "RkRkAppPageDescription"); }
		}

		public override bool OnSelectingNextPage()
		{
			// AppInfo receives the edits before the base class decides on navigation, whatever
			// that decision is.
			this.ApplyControlValues();

			return (base.OnSelectingNextPage());
		}

		public override bool OnSelectingPreviousPage()
		{
			// Edits are also kept when going back, so returning to this page shows them again.
			this.ApplyControlValues();
			return base.OnSelectingPreviousPage();
		}

        private void _provideQuickBuildAccessCaption_Click(object sender, EventArgs e)
        {
            // Flips the check box each time this handler runs.
            this._provideQuickBuildAccess.Checked = ! this._provideQuickBuildAccess.Checked;
        }

        #region Private consistency mgmt methods

        private void RefreshControls()
		{
            this._appNameField.Text = AppInfo.ApplicationName;
            this._applicationFolder.Text = AppInfo.ApplicationOutputDirectory;
            this._provideQuickBuildAccess.Checked = AppInfo.SelectedConfigurationModeAccess ==  CogConfigurationModeAccess.QuickBuild;
            // If SelectedSourceLanguage is neither VB nor CSharp, both radio buttons stay
            // unchecked.
            this._outputVBProject.Checked = AppInfo.SelectedSourceLanguage ==  CogSourceLanguage.VB;
            this._outputCSharpProject.Checked = AppInfo.SelectedSourceLanguage ==  CogSourceLanguage.CSharp;
		}

		private void ApplyControlValues()
		{
			this.AppInfo.ApplicationName = this._appNameField.Text; 
            this.AppInfo.ApplicationOutputDirectory = this._applicationFolder.Text;
            // An unchecked box stores None, so any other mode that was in AppInfo is replaced.
            this.AppInfo.SelectedConfigurationModeAccess = this._provideQuickBuildAccess.Checked ? CogConfigurationModeAccess.QuickBuild : CogConfigurationModeAccess.None;
			// Anything but a checked C# button maps to VB, so a page with neither button checked
			// saves VB.
			this.AppInfo.SelectedSourceLanguage = this._outputCSharpProject.Checked ? CogSourceLanguage.CSharp : CogSourceLanguage.VB;
        }
        #endregion

        #region Localization stuff
        /// <summary>
        /// Only the captions set here are localized; the two radio buttons keep their designer
        /// text.
        /// </summary>
        private void localizeGUI()
        {
            _appNameFieldCaption.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkApplicationName");
            _windowSizeGroup.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkMainWinSize");		
            _windowMinHeightFieldCaption.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkMinHeight");		
            _windowMinWidthFieldCaption.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkMinWidth");		
            _outputProjectType.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkProjType");		
            this._provideQuickBuildAccess.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkIncludeQBAccess");
            this._applicationFolderCaption.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkOutputFolder");
        }
        #endregion
    }
}
