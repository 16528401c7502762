/*
 * A base Windows Forms window that other views derive from. It holds a sensor device and raises
 * events before and after that device changes. Its virtual hooks for connecting, disconnecting,
 * editing, palettes and settings do nothing or return false or null unless a derived form
 * overrides them. A connection starts with BeginConnect, which calls the overridable
 * InternalBeginConnect; the result is reported through OnConnectCompleted, which passes on the
 * reconnect flag saved at the start. The form also remembers its last location and size while in
 * the normal window state.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.Explorer
{
	public class ViewForm : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private ISolmetorDevice m_Sensor;

		public ViewForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Chains to the parameterless constructor so InitializeComponent runs first; the captured
		/// normal location and size therefore reflect the designer's 300x300 size.
		/// </summary>
		public ViewForm(ISolmetorDevice sensor)
			: this()
		{
			m_Sensor = sensor;
			mNormalLocation = this.Location;
			mNormalSize = this.Size;
		}

		public ISolmetorDevice Sensor
		{
			get { return m_Sensor; }
			// BeforeSensorChanged fires while m_Sensor still holds the old device, and
			// AfterSensorChanged fires after the new one is stored. There is no equality check, so
			// assigning the same device still raises both events.
			set
			{
				if (BeforeSensorChanged != null)
					BeforeSensorChanged(this, EventArgs.Empty);
				m_Sensor = value;
				OnSensorChanged();
			}
		}

		/// <summary>
		/// An override that skips the base call stops AfterSensorChanged from being raised.
		/// </summary>
		protected virtual void OnSensorChanged()
		{
			if (AfterSensorChanged != null)
				AfterSensorChanged(this, EventArgs.Empty);
		}

		public event EventHandler BeforeSensorChanged;
		public event EventHandler AfterSensorChanged;
		public virtual bool RemainOpenWhileDisconnected
		{
			get { return false; }
		}
		bool mSkipClosingConfirmation = false;
		public bool SkipClosingConfirmation
		{
			get { return mSkipClosingConfirmation; }
			set { mSkipClosingConfirmation = value; }
		}

		public event ConnectCompletedEventHandler ConnectCompleted;

		public virtual bool Connected
		{
			get { return true; }
		}

		/// <summary>
		/// Holds the reconnect flag from BeginConnect until OnConnectCompleted reports it and
		/// clears it.
		/// </summary>
		bool m_Reconnecting = false;
		/// <summary>
		/// An exception thrown synchronously by InternalBeginConnect does not reach the caller; it
		/// is reported through ConnectCompleted instead.
		/// </summary>
		public void BeginConnect(string userName, string password, bool reconnect)
		{
			m_Reconnecting = reconnect;
			try
			{
				InternalBeginConnect(userName, password, reconnect);
			}
			catch (System.Exception ex)
			{
				OnConnectCompleted(ex);
			}
		}

		/// <summary>
		/// The base does nothing and never calls OnConnectCompleted, so without an override
		/// ConnectCompleted is raised only when an exception occurs.
		/// </summary>
		protected virtual void InternalBeginConnect(string userName, string password, bool reconnect)
		{
		}
		/// <summary>
		/// Reads m_Reconnecting before resetting it, so the event carries the flag from the
		/// matching BeginConnect; a later call without a new BeginConnect reports false.
		/// </summary>
		protected void OnConnectCompleted(System.Exception ex)
		{

			if (ConnectCompleted != null)
				ConnectCompleted(this, new ConnectCompletedEventArgs(ex, m_Reconnecting));
			m_Reconnecting = false;
		}

		public virtual void Disconnect()
		{
		}
		/// <summary>
		/// Cut, copy, paste and delete share one pattern: an enabled flag that reads false and
		/// ignores writes in the base, an empty action, and a change event raised by the matching
		/// On method.
		/// </summary>
		public event EventHandler CutEnabledChanged;
		public virtual bool CutEnabled
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
		public virtual void Cut()
		{
		}
		protected virtual void OnCutEnabledChanged()
		{
			if (CutEnabledChanged != null)
				CutEnabledChanged(this, EventArgs.Empty);
		}
		public event EventHandler CopyEnabledChanged;
		public virtual bool CopyEnabled
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
		public virtual void Copy()
		{
		}
		protected virtual void OnCopyEnabledChanged()
		{
			if (CopyEnabledChanged != null)
				CopyEnabledChanged(this, EventArgs.Empty);
		}
		public event EventHandler PasteEnabledChanged;
		public virtual bool PasteEnabled
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
		public virtual void Paste()
		{
		}
		protected virtual void OnPasteEnabledChanged()
		{
			if (PasteEnabledChanged != null)
				PasteEnabledChanged(this, EventArgs.Empty);
		}
		public event EventHandler DeleteEnabledChanged;
		public virtual bool DeleteEnabled
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
		public virtual void Delete()
		{
		}
		protected void OnDeleteEnabledChanged()
		{
			if (DeleteEnabledChanged != null)
				DeleteEnabledChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// These panes are null unless a derived form supplies a control.
		/// </summary>
		public virtual Control Palette
		{
			get
			{
				return null;
			}
		}
		public virtual bool AllowPaletteCloseButton
		{
			get { return true; }
		}

		public virtual Control ApplicationSteps
		{
			get
			{
				return null;
			}
		}

		public virtual Control ContextPane
		{
			get { return null; }
		}

		public virtual void ShowShortcut(System.Windows.Forms.Shortcut key, bool show)
		{
		}
		public event EventHandler FileListChanged;
		protected void OnFileListChanged()
		{
			if (FileListChanged != null)
				FileListChanged(this, EventArgs.Empty);
		}
		public virtual void OnClipboardChanged()
		{
		}
		public virtual void SaveSettings(Hashtable settings)
		{
		}

		System.Drawing.Point mNormalLocation;
		public Point NormalLocation { get { return mNormalLocation; } }
		/// <summary>
		/// The location updates only in the normal state, so maximising keeps the restored
		/// position; for example, normal at (100,50) and then maximised still gives NormalLocation
		/// (100,50).
		/// </summary>
		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
			if (this.WindowState == FormWindowState.Normal)
				mNormalLocation = this.Location;
		}
		System.Drawing.Size mNormalSize;
		public Size NormalSize { get { return mNormalSize; } }
		/// <summary>
		/// Size follows the same rule, so a minimised or maximised window keeps its last restored
		/// dimensions.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (this.WindowState == FormWindowState.Normal)
				mNormalSize = new System.Drawing.Size(this.Width, this.Height);
		}

		bool mLargeIcons = false;
		public virtual bool LargeIcons
		{
			get { return mLargeIcons; }
			set { mLargeIcons = value; }
		}
		bool mLargeTreeIcons = false;
		public virtual bool LargeTreeIcons
		{
			get { return mLargeTreeIcons; }
			set { mLargeTreeIcons = value; }
		}

		/// <summary>
		/// Starts at 21, the standard FTP control port.
		/// </summary>
		int mFtpPort = 21;
		public virtual int FtpPort
		{
			get { return mFtpPort; }
			set { mFtpPort = value; }
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose; the base cleanup
			// always runs.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			this.Size = new System.Drawing.Size(300, 300);
			this.Text = "ViewForm";
			}

		#endregion
	}
}
