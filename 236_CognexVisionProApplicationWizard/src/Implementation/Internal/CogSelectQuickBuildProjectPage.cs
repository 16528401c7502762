/*
 * Lets the user pick a QuickBuild project file, loads it into a CogJobManager and hands that to
 * listeners through the JobManagerLoaded event. The file name is held in AppInfo.VppFilename and
 * mirrored in the text box. ApplyVppFilename does the loading. The AppInfo Changed handler calls
 * it when bit 1 of the state flags is set, and Next calls it while no load has succeeded. A failed
 * load shows the error and, when reached from Next, keeps the wizard on this page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Cognex.VisionPro.ApplicationWizard.Resources;
using Cognex.VisionPro.QuickBuild;


namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	public class CogSelectQuickBuildProjectPage : CogWizardPage
	{
		#region Eventargs
		/// <summary>
		/// Carries the loaded job manager and the file it came from; the constructor rejects a null
		/// job manager.
		/// </summary>
		public class CogJobManagerLoadedEventArgs : EventArgs
		{
			readonly CogJobManager _jm;
			readonly string _vppFileName;
			public CogJobManagerLoadedEventArgs(CogJobManager jm, string vppFileName)
			{
				if (jm == null) throw new ArgumentNullException();
				this._jm = jm;
				this._vppFileName = vppFileName;
			}
			public CogJobManager JobManager { get { return (_jm); } }
			public string VppFileName { get { return (this._vppFileName); } }
		}

		public delegate void CogJobManagerLoadedEventHandler(object sender, CogJobManagerLoadedEventArgs e);

		public event CogJobManagerLoadedEventHandler JobManagerLoaded;

		protected virtual void OnJobManagerLoaded(CogJobManagerLoadedEventArgs e)
		{
			if (JobManagerLoaded != null)
			{
				JobManagerLoaded(this, e);
			}
		}
		#endregion

		private Panel _contentPanel;
		private Panel _applicationFilenamePanel;
		private Button _browseForApplicationFolder;
		private Label _applicationFilenameCaption;
		private TextBox _applicationFilename;
		private Panel _warningPanel;
		private PictureBox _warningPictureBox;
		private Label _warningLabel;

		/// <summary>
		/// Set by the first successful load; while it is true, Next with an unchanged file name
		/// does not load again.
		/// </summary>
		bool _qbLoaded;
		private System.ComponentModel.Container components = null;

		public CogSelectQuickBuildProjectPage() : this(new CogDesignerApplicationInfo())
		{
		}

		public CogSelectQuickBuildProjectPage(CogDesignerApplicationInfo appInfo) : 
			base(appInfo, CogStepSizeConstants.Minor)
		{
			InitializeComponent();
			localizeGUI();

			// Subscribed in the constructor, so settings changes reach the handler even while the
			// page is not shown.
			AppInfo.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.AppInfo_Changed);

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
			this._warningPanel = new System.Windows.Forms.Panel();
			this._warningLabel = new System.Windows.Forms.Label();
			this._warningPictureBox = new System.Windows.Forms.PictureBox();
			this._applicationFilenamePanel = new System.Windows.Forms.Panel();
			this._applicationFilename = new System.Windows.Forms.TextBox();
			this._applicationFilenameCaption = new System.Windows.Forms.Label();
			this._browseForApplicationFolder = new System.Windows.Forms.Button();
			this._contentPanel.SuspendLayout();
			this._warningPanel.SuspendLayout();
			this._applicationFilenamePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _contentPanel
			// 
			this._contentPanel.Controls.Add(this._warningPanel);
			this._contentPanel.Controls.Add(this._applicationFilenamePanel);
			this._contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._contentPanel.Location = new System.Drawing.Point(0, 18);
			this._contentPanel.Name = "_contentPanel";
			this._contentPanel.Size = new System.Drawing.Size(440, 174);
			this._contentPanel.TabIndex = 6;
			// 
			// _warningPanel
			// 
			
			this._warningPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._warningPanel.Controls.Add(this._warningLabel);
			this._warningPanel.Controls.Add(this._warningPictureBox);
			this._warningPanel.Location = new System.Drawing.Point(40, 8+96);
			this._warningPanel.Name = "_warningPanel";
			this._warningPanel.Size = new System.Drawing.Size(368, 52);
			this._warningPanel.TabIndex = 19;
			// 
			// _warningLabel
			// 
			this._warningLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._warningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._warningLabel.Location = new System.Drawing.Point(56, 0);
			this._warningLabel.Name = "_warningLabel";
			this._warningLabel.Size = new System.Drawing.Size(312, 52);
			this._warningLabel.TabIndex = 1;
			this._warningLabel.Text = "_warningLabel";
			// 
			// _warningPictureBox
			// 
			this._warningPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
			this._warningPictureBox.Location = new System.Drawing.Point(0, 0);
			this._warningPictureBox.Name = "_warningPictureBox";
			this._warningPictureBox.Size = new System.Drawing.Size(56, 52);
			this._warningPictureBox.TabIndex = 0;
			this._warningPictureBox.TabStop = false;
			// 
			// _applicationFilenamePanel
			// 
			
			this._applicationFilenamePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._applicationFilenamePanel.Controls.Add(this._applicationFilename);
			this._applicationFilenamePanel.Controls.Add(this._applicationFilenameCaption);
			this._applicationFilenamePanel.Controls.Add(this._browseForApplicationFolder);
			this._applicationFilenamePanel.Location = new System.Drawing.Point(16, 8+32);
			this._applicationFilenamePanel.Name = "_applicationFilenamePanel";
			this._applicationFilenamePanel.Size = new System.Drawing.Size(408, 21);
			this._applicationFilenamePanel.TabIndex = 18;
			// 
			// _applicationFilename
			// 
			this._applicationFilename.Dock = System.Windows.Forms.DockStyle.Fill;
			this._applicationFilename.Location = new System.Drawing.Point(26, 0);
			this._applicationFilename.Name = "_applicationFilename";
			this._applicationFilename.Size = new System.Drawing.Size(356, 20);
			this._applicationFilename.TabIndex = 20;
			this._applicationFilename.Text = "textBox1";
			// 
			// _applicationFilenameCaption
			// 
			this._applicationFilenameCaption.AutoSize = true;
			this._applicationFilenameCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this._applicationFilenameCaption.Location = new System.Drawing.Point(0, 0);
			this._applicationFilenameCaption.Name = "_applicationFilenameCaption";
			this._applicationFilenameCaption.Size = new System.Drawing.Size(26, 16);
			this._applicationFilenameCaption.TabIndex = 19;
			this._applicationFilenameCaption.Text = "File:";
			// 
			// _browseForApplicationFolder
			// 
			this._browseForApplicationFolder.Dock = System.Windows.Forms.DockStyle.Right;
			this._browseForApplicationFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._browseForApplicationFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._browseForApplicationFolder.Location = new System.Drawing.Point(382, 0);
			this._browseForApplicationFolder.Name = "_browseForApplicationFolder";
			this._browseForApplicationFolder.Size = new System.Drawing.Size(26, 21);
			this._browseForApplicationFolder.TabIndex = 18;
			this._browseForApplicationFolder.Text = "...";
			this._browseForApplicationFolder.Click += new System.EventHandler(this._browseForApplicationFolder_Click);
			// 
			// CogSelectQuickBuildProjectPage
			// 
			this.Controls.Add(this._contentPanel);
			this.Name = "CogSelectQuickBuildProjectPage";
			this.Size = new System.Drawing.Size(440, 192);
			this.Controls.SetChildIndex(this._contentPanel, 0);
			this._contentPanel.ResumeLayout(false);
			this._warningPanel.ResumeLayout(false);
			this._applicationFilenamePanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public override string PageSummary
		{
			get
			{
				return CogLocalizer.GetString(typeof(CogResourceKeys), "RkSelQBProj");
			}
		}

		public override string PageDescription
		{
			get
			{
				return CogLocalizer.GetString(typeof(CogResourceKeys), "RkSelQBProjDescription");
			}
		}

		public override void OnShowingPage()
		{
			// The picture box is widened by a quarter of the image width, using integer division;
			// for example a 32-pixel icon gives 32 + 32/4 = 40 pixels.
			_warningPictureBox.Image = Bitmap.FromHicon(SystemIcons.Exclamation.Handle);			
			_warningPictureBox.Width = _warningPictureBox.Image.Width + _warningPictureBox.Image.Width / 4;
			_warningLabel.Text= CogLocalizer.GetString(typeof(CogResourceKeys), "RkSelQBNote");	

			if (_applicationFilename.Text != AppInfo.VppFilename)
			{
				_applicationFilename.Text = AppInfo.VppFilename;
			}

			base.OnShowingPage();
		}

		public override bool OnSelectingNextPage()
		{
			// A differing typed name is stored and the page is left without calling
			// ApplyVppFilename here; any load for it comes only through the Changed handler, if
			// that fires.
			if (AppInfo.VppFilename != _applicationFilename.Text)
			{
				AppInfo.VppFilename = _applicationFilename.Text;
				return base.OnSelectingNextPage();
			}

			// With the name unchanged, a project that has not loaded yet is loaded now, and a
			// failure returns false so the move to the next page is refused.
			if (!_qbLoaded)
			{
				if (!ApplyVppFilename())
				{
					return (false);
				}
			}

			return base.OnSelectingNextPage();
		}

		public override bool OnSelectingPreviousPage()
		{
			if (AppInfo.VppFilename != _applicationFilename.Text)
			{
				AppInfo.VppFilename = _applicationFilename.Text;
			}

			return base.OnSelectingPreviousPage();
		}

		private void _browseForApplicationFolder_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fd = new OpenFileDialog();
			fd.Title = CogLocalizer.GetString(typeof(CogResourceKeys), "RkSelQBFIle");
			fd.Filter = CogLocalizer.GetString(typeof(CogResourceKeys), "RkSelQBFilter");
			// The current name seeds the dialog only when it points at an existing file.
			if (File.Exists (_applicationFilename.Text))
			{
				fd.FileName = _applicationFilename.Text;
			}
			if (fd.ShowDialog() == DialogResult.OK)
			{
				// Only AppInfo is updated here; the text box is brought in line later by
				// ApplyVppFilename or OnShowingPage.
				AppInfo.VppFilename = fd.FileName;
			}
		}
		private void AppInfo_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
		{
			if ((e.StateFlags & 1L) == 1L)
			{
				ApplyVppFilename();
			}
		}
		private bool ApplyVppFilename()
		{
			CogJobManager jm = null;
			

			Cursor.Current = Cursors.WaitCursor;

			try
			{
				
				jm = (CogJobManager)CogSerializer.LoadObjectFromFile(AppInfo.VppFilename);
				_qbLoaded = true;
			}
			catch(Exception ex)
			{
				Cursor.Current = Cursors.Default;

				MessageBox.Show(ex.Message, CogLocalizer.GetString(typeof(CogResourceKeys),
					"RkInvalidQBFile"));
				return false;
			}

			Cursor.Current = Cursors.Default;
			
			// Listeners are told only after a successful load, before the text box is set to the
			// loaded file name.
			OnJobManagerLoaded(new CogJobManagerLoadedEventArgs (jm, AppInfo.VppFilename));

			if (_applicationFilename.Text != AppInfo.VppFilename)
			{
				_applicationFilename.Text = AppInfo.VppFilename;
			}

			return true;
		}
		private void localizeGUI()
		{
			this._applicationFilenameCaption.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkFile");
		}
	}
}
