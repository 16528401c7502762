using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Explorer;
using Cognex.InSight.Sensor;
using Cognex.InSight.Explorer.Resources;

namespace Cognex.Explorer.Internal
{
	public class OptionsSecurityControl : OptionsControl, IOptionsSecurityView
	{
		#region Fields

		private System.Windows.Forms.GroupBox grpSecurity;

		private OptionsSecurityController mController;

		private ExplorerForm mExplorerFormObject;

		private System.Windows.Forms.CheckBox chkRequirePasswordToExit;

		private System.Windows.Forms.Button btnSetPassword;

		private bool mNeedToPromptForPassword = true;

		private string mAdminPassword;

		private System.Windows.Forms.CheckBox chkConfirmProgramExit;

		private System.ComponentModel.Container components;

		#endregion

		#region Constructors

		public OptionsSecurityControl()
		{
			this.InitializeComponent();

			mController = new OptionsSecurityController( this );
		}

		#endregion

		#region Public Properties

		public ExplorerOptions Options
		{
			get
			{
				return mController.Options;
			}
			set
			{
				mController.Options = value;
			}
		}

		public ExplorerForm ExplorerFormObject
		{
			get
			{
				return mExplorerFormObject;
			}
			set
			{
				mExplorerFormObject = value;
			}
		}

		#endregion

		#region Public Methods

		public override string Category
		{
			get
			{
				return Cognex.Explorer.Strings.Options.SecurityCategory();
			}
		}

		public override void Init()
		{
			mController.Init();
		}

		public override void RestoreDefaults()
		{
			mController.RestoreDefaults();
		}

		public override void Apply()
		{
			mController.Apply();
		}

		#endregion

		#region Protected Methods

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer Generated Methods

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Cognex.Explorer.Internal.OptionsSecurityControl));
			this.grpSecurity = new System.Windows.Forms.GroupBox();
			this.chkConfirmProgramExit = new System.Windows.Forms.CheckBox();
			this.btnSetPassword = new System.Windows.Forms.Button();
			this.chkRequirePasswordToExit = new System.Windows.Forms.CheckBox();
			this.grpSecurity.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpSecurity
			// 
			this.grpSecurity.AccessibleDescription = resources.GetString("grpSecurity.AccessibleDescription");
			this.grpSecurity.AccessibleName = resources.GetString("grpSecurity.AccessibleName");
			this.grpSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpSecurity.Anchor")));
			this.grpSecurity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSecurity.BackgroundImage")));
			this.grpSecurity.Controls.Add(this.chkConfirmProgramExit);
			this.grpSecurity.Controls.Add(this.btnSetPassword);
			this.grpSecurity.Controls.Add(this.chkRequirePasswordToExit);
			this.grpSecurity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpSecurity.Dock")));
			this.grpSecurity.Enabled = ((bool)(resources.GetObject("grpSecurity.Enabled")));
			this.grpSecurity.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSecurity.Font = ((System.Drawing.Font)(resources.GetObject("grpSecurity.Font")));
			this.grpSecurity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpSecurity.ImeMode")));
			this.grpSecurity.Location = ((System.Drawing.Point)(resources.GetObject("grpSecurity.Location")));
			this.grpSecurity.Name = "grpSecurity";
			this.grpSecurity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpSecurity.RightToLeft")));
			this.grpSecurity.Size = ((System.Drawing.Size)(resources.GetObject("grpSecurity.Size")));
			this.grpSecurity.TabIndex = ((int)(resources.GetObject("grpSecurity.TabIndex")));
			this.grpSecurity.TabStop = false;
			this.grpSecurity.Text = resources.GetString("grpSecurity.Text");
			this.grpSecurity.Visible = ((bool)(resources.GetObject("grpSecurity.Visible")));
			// 
			// chkConfirmProgramExit
			// 
			this.chkConfirmProgramExit.AccessibleDescription = resources.GetString("chkConfirmProgramExit.AccessibleDescription");
			this.chkConfirmProgramExit.AccessibleName = resources.GetString("chkConfirmProgramExit.AccessibleName");
			this.chkConfirmProgramExit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkConfirmProgramExit.Anchor")));
			this.chkConfirmProgramExit.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkConfirmProgramExit.Appearance")));
			this.chkConfirmProgramExit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkConfirmProgramExit.BackgroundImage")));
			this.chkConfirmProgramExit.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkConfirmProgramExit.CheckAlign")));
			this.chkConfirmProgramExit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkConfirmProgramExit.Dock")));
			this.chkConfirmProgramExit.Enabled = ((bool)(resources.GetObject("chkConfirmProgramExit.Enabled")));
			this.chkConfirmProgramExit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkConfirmProgramExit.FlatStyle")));
			this.chkConfirmProgramExit.Font = ((System.Drawing.Font)(resources.GetObject("chkConfirmProgramExit.Font")));
			this.chkConfirmProgramExit.Image = ((System.Drawing.Image)(resources.GetObject("chkConfirmProgramExit.Image")));
			this.chkConfirmProgramExit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkConfirmProgramExit.ImageAlign")));
			this.chkConfirmProgramExit.ImageIndex = ((int)(resources.GetObject("chkConfirmProgramExit.ImageIndex")));
			this.chkConfirmProgramExit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkConfirmProgramExit.ImeMode")));
			this.chkConfirmProgramExit.Location = ((System.Drawing.Point)(resources.GetObject("chkConfirmProgramExit.Location")));
			this.chkConfirmProgramExit.Name = "chkConfirmProgramExit";
			this.chkConfirmProgramExit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkConfirmProgramExit.RightToLeft")));
			this.chkConfirmProgramExit.Size = ((System.Drawing.Size)(resources.GetObject("chkConfirmProgramExit.Size")));
			this.chkConfirmProgramExit.TabIndex = ((int)(resources.GetObject("chkConfirmProgramExit.TabIndex")));
			this.chkConfirmProgramExit.Text = resources.GetString("chkConfirmProgramExit.Text");
			this.chkConfirmProgramExit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkConfirmProgramExit.TextAlign")));
			this.chkConfirmProgramExit.Visible = ((bool)(resources.GetObject("chkConfirmProgramExit.Visible")));
			this.chkConfirmProgramExit.CheckedChanged += new System.EventHandler(this.chkConfirmProgramExit_CheckedChanged);
			// 
			// btnSetPassword
			// 
			this.btnSetPassword.AccessibleDescription = resources.GetString("btnSetPassword.AccessibleDescription");
			this.btnSetPassword.AccessibleName = resources.GetString("btnSetPassword.AccessibleName");
			this.btnSetPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSetPassword.Anchor")));
			this.btnSetPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSetPassword.BackgroundImage")));
			this.btnSetPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSetPassword.Dock")));
			this.btnSetPassword.Enabled = ((bool)(resources.GetObject("btnSetPassword.Enabled")));
			this.btnSetPassword.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSetPassword.FlatStyle")));
			this.btnSetPassword.Font = ((System.Drawing.Font)(resources.GetObject("btnSetPassword.Font")));
			this.btnSetPassword.Image = ((System.Drawing.Image)(resources.GetObject("btnSetPassword.Image")));
			this.btnSetPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSetPassword.ImageAlign")));
			this.btnSetPassword.ImageIndex = ((int)(resources.GetObject("btnSetPassword.ImageIndex")));
			this.btnSetPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSetPassword.ImeMode")));
			this.btnSetPassword.Location = ((System.Drawing.Point)(resources.GetObject("btnSetPassword.Location")));
			this.btnSetPassword.Name = "btnSetPassword";
			this.btnSetPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSetPassword.RightToLeft")));
			this.btnSetPassword.Size = ((System.Drawing.Size)(resources.GetObject("btnSetPassword.Size")));
			this.btnSetPassword.TabIndex = ((int)(resources.GetObject("btnSetPassword.TabIndex")));
			this.btnSetPassword.Text = resources.GetString("btnSetPassword.Text");
			this.btnSetPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSetPassword.TextAlign")));
			this.btnSetPassword.Visible = ((bool)(resources.GetObject("btnSetPassword.Visible")));
			this.btnSetPassword.Click += new System.EventHandler(this.btnSetPassword_Click);
			// 
			// chkRequirePasswordToExit
			// 
			this.chkRequirePasswordToExit.AccessibleDescription = resources.GetString("chkRequirePasswordToExit.AccessibleDescription");
			this.chkRequirePasswordToExit.AccessibleName = resources.GetString("chkRequirePasswordToExit.AccessibleName");
			this.chkRequirePasswordToExit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkRequirePasswordToExit.Anchor")));
			this.chkRequirePasswordToExit.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkRequirePasswordToExit.Appearance")));
			this.chkRequirePasswordToExit.AutoCheck = false;
			this.chkRequirePasswordToExit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkRequirePasswordToExit.BackgroundImage")));
			this.chkRequirePasswordToExit.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRequirePasswordToExit.CheckAlign")));
			this.chkRequirePasswordToExit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkRequirePasswordToExit.Dock")));
			this.chkRequirePasswordToExit.Enabled = ((bool)(resources.GetObject("chkRequirePasswordToExit.Enabled")));
			this.chkRequirePasswordToExit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkRequirePasswordToExit.FlatStyle")));
			this.chkRequirePasswordToExit.Font = ((System.Drawing.Font)(resources.GetObject("chkRequirePasswordToExit.Font")));
			this.chkRequirePasswordToExit.Image = ((System.Drawing.Image)(resources.GetObject("chkRequirePasswordToExit.Image")));
			this.chkRequirePasswordToExit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRequirePasswordToExit.ImageAlign")));
			this.chkRequirePasswordToExit.ImageIndex = ((int)(resources.GetObject("chkRequirePasswordToExit.ImageIndex")));
			this.chkRequirePasswordToExit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkRequirePasswordToExit.ImeMode")));
			this.chkRequirePasswordToExit.Location = ((System.Drawing.Point)(resources.GetObject("chkRequirePasswordToExit.Location")));
			this.chkRequirePasswordToExit.Name = "chkRequirePasswordToExit";
			this.chkRequirePasswordToExit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkRequirePasswordToExit.RightToLeft")));
			this.chkRequirePasswordToExit.Size = ((System.Drawing.Size)(resources.GetObject("chkRequirePasswordToExit.Size")));
			this.chkRequirePasswordToExit.TabIndex = ((int)(resources.GetObject("chkRequirePasswordToExit.TabIndex")));
			this.chkRequirePasswordToExit.Text = resources.GetString("chkRequirePasswordToExit.Text");
			this.chkRequirePasswordToExit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRequirePasswordToExit.TextAlign")));
			this.chkRequirePasswordToExit.Visible = ((bool)(resources.GetObject("chkRequirePasswordToExit.Visible")));
			this.chkRequirePasswordToExit.Click += new System.EventHandler(this.chkRequirePasswordToExit_Click);
			// 
			// OptionsSecurityControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.grpSecurity);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "OptionsSecurityControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.grpSecurity.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Form Event Handlers

		private void btnSetPassword_Click( object sender, System.EventArgs e )
		{
			mController.OnSetPasswordButtonClick();
		}

		private void chkConfirmProgramExit_CheckedChanged( object sender, System.EventArgs e )
		{
			mController.OnConfirmProgramExitCheckedChanged( chkConfirmProgramExit.Checked );
		}

		private void chkRequirePasswordToExit_Click( object sender, System.EventArgs e )
		{
			if( chkRequirePasswordToExit.Checked )
			{
				if( mNeedToPromptForPassword )
				{
					if( mExplorerFormObject != null )
					{
						Cognex.InSight.Explorer.PasswordToExitDialog d = new Cognex.InSight.Explorer.PasswordToExitDialog();

						mExplorerFormObject.OpenExplorerBasedDialog( d, false );

						if( d.DialogResult != DialogResult.OK )
						{
							return;
						}

						if( !d.Password.Equals( mAdminPassword ) )
						{
							Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show( GlobalResources.GetString( "IncorrectPasswordToExit" ), GlobalResources.GetString( "GeneralStringError" ), Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Error );
							return;
						}

						mNeedToPromptForPassword = false;
						chkRequirePasswordToExit.Checked = false;
						mController.OnRequirePasswordToExitCheckedChanged( chkRequirePasswordToExit.Checked );
					}
				}
				else
				{
					chkRequirePasswordToExit.Checked = false;
					mController.OnRequirePasswordToExitCheckedChanged( chkRequirePasswordToExit.Checked );
				}
			}
			else
			{
				chkRequirePasswordToExit.Checked = true;
				mController.OnRequirePasswordToExitCheckedChanged( chkRequirePasswordToExit.Checked );
			}
		}
		#endregion

		#region View Members

		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public bool ConfirmProgramExit
		{
			get
			{
				return chkConfirmProgramExit.Checked;
			}
			set
			{
				chkConfirmProgramExit.Checked = value;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public bool RequirePasswordToExit
		{
			get
			{
				return chkRequirePasswordToExit.Checked;
			}
			set
			{
				chkRequirePasswordToExit.Checked = value;
			}
		}

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool EnableSetPasswordButton
		{
			get
			{
				return btnSetPassword.Enabled;
			}
			set
			{
				btnSetPassword.Enabled = value;
			}
		}

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public string AdminPassword
		{
			get
			{
				return mAdminPassword;
			}
			set
			{
				mAdminPassword = value;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public void FireOptionsChanged()
		{
			OnOptionsChanged();
		}

		#endregion
	}
}
