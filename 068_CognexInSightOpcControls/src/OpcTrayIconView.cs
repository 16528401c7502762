/*
 * A hidden, borderless form that owns the system-tray icon and its context menu for the OPC server
 * service. The constructor creates an OpcTrayIconController, passing this form as its
 * IOpcTrayIcon, and an OpcServiceMonitor. The monitor's StatusChanged event pushes the service's
 * running flag and server state into the controller. The explicit IOpcTrayIcon members map that
 * interface onto the menu items, the tray icon image and the tooltip. Menu clicks start or stop
 * the service, connect or disconnect the vision tools, toggle startup settings or exit. The
 * runtime window is created on demand and kept in _RuntimeForm until its Closed handler disposes
 * it and clears the field.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Drawing;
using Cognex.InSight.Opc.Server;
using Cognex.InSight.Opc.Controls.Resources;
using Cognex.InSight.Opc.Controls.Internal;

namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// A simple form that is only used to hold the 
	/// IOpcTrayIcon object.
	/// </summary>
	public class OpcTrayIconView : Form, IOpcTrayIcon
	{
		private System.Windows.Forms.ContextMenu ctxMenuTrayIcon;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem mnuTrayRestore;
		private System.Windows.Forms.MenuItem mnuTrayRunning;
		private System.Windows.Forms.NotifyIcon notifyTrayIcon;

		private readonly OpcTrayIconController _Controller;
		private readonly Icon _SuspendedIcon;
		private readonly Icon _RunningIcon;
		private readonly Icon _ErrorIcon;
		/// <summary>
		/// Last icon kind applied to the tray, so that the Icon setter swaps images only when the
		/// kind actually changes.
		/// </summary>
		private OpcTrayIconType _Icon;
		/// <summary>
		/// Runtime window currently open, or null when none is open; ShowRuntimeForm creates it and
		/// _RuntimeForm_Closed clears it.
		/// </summary>
		private RuntimeForm _RuntimeForm;
		private readonly OpcServiceMonitor _ServiceMonitor;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuRunOnStartup;
		private System.Windows.Forms.MenuItem mnuStartupServiceMonitor;
		private System.Windows.Forms.MenuItem mnuStartupServer;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuShutdownServer;
		/// <summary>
		/// One-shot flag set by LaunchServiceAndGUI after the user agrees to start the service; the
		/// next StatusChanged that reports Running clears it and opens the GUI.
		/// </summary>
		private bool _LaunchGUIOnServiceStart;

		/// <summary>
		/// Construct the form
		/// </summary>
		public OpcTrayIconView()
		{
			InitializeComponent();

			// Icon(Type, string) loads each image as an embedded resource located through this
			// type's namespace.
			_SuspendedIcon = new Icon(this.GetType(), "OPCTray.ico");
			_RunningIcon = new Icon(this.GetType(), "OPCTrayRunning.ico");
			_ErrorIcon = new Icon(this.GetType(), "OPCTrayError.ico");

			_Controller = new OpcTrayIconController(this);
			_ServiceMonitor = new OpcServiceMonitor(this);

			// Subscribe only after both objects exist, because the handler touches both
			// _Controller and _ServiceMonitor.
			_ServiceMonitor.StatusChanged += new EventHandler(_ServiceMonitor_StatusChanged);

			// Initialize the controller with the current state of the service
			_Controller.ServiceStarted = _ServiceMonitor.Status == ServiceControllerStatus.Running;
			// Start the Run-on-startup check in step with the service's real start mode rather
			// than the designer default of checked.
			this.LaunchOnStartupChecked = (OpcServiceMonitor.StartupMode == ServiceStartMode.Automatic);
		}

		/// <summary>
		/// Clean up resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
				// The service monitor is owned by this form and is released together with the
				// designer components.
				_ServiceMonitor.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OpcTrayIconView));
			this.ctxMenuTrayIcon = new System.Windows.Forms.ContextMenu();
			this.mnuTrayRestore = new System.Windows.Forms.MenuItem();
			this.mnuTrayRunning = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuStartupServer = new System.Windows.Forms.MenuItem();
			this.mnuShutdownServer = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuRunOnStartup = new System.Windows.Forms.MenuItem();
			this.mnuStartupServiceMonitor = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.notifyTrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			// 
			// ctxMenuTrayIcon
			// 
			this.ctxMenuTrayIcon.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.mnuTrayRestore,
																							this.mnuTrayRunning,
																							this.menuItem2,
																							this.mnuStartupServer,
																							this.mnuShutdownServer,
																							this.menuItem1,
																							this.mnuRunOnStartup,
																							this.mnuStartupServiceMonitor,
																							this.menuItem3,
																							this.mnuExit});
			this.ctxMenuTrayIcon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ctxMenuTrayIcon.RightToLeft")));
			this.ctxMenuTrayIcon.Popup += new System.EventHandler(this.ctxMenuTrayIcon_Popup);
			// 
			// mnuTrayRestore
			// 
			this.mnuTrayRestore.DefaultItem = true;
			this.mnuTrayRestore.Enabled = ((bool)(resources.GetObject("mnuTrayRestore.Enabled")));
			this.mnuTrayRestore.Index = 0;
			this.mnuTrayRestore.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTrayRestore.Shortcut")));
			this.mnuTrayRestore.ShowShortcut = ((bool)(resources.GetObject("mnuTrayRestore.ShowShortcut")));
			this.mnuTrayRestore.Text = resources.GetString("mnuTrayRestore.Text");
			this.mnuTrayRestore.Visible = ((bool)(resources.GetObject("mnuTrayRestore.Visible")));
			this.mnuTrayRestore.Click += new System.EventHandler(this.mnuTrayRestore_Click);
			// 
			// mnuTrayRunning
			// 
			this.mnuTrayRunning.Enabled = ((bool)(resources.GetObject("mnuTrayRunning.Enabled")));
			this.mnuTrayRunning.Index = 1;
			this.mnuTrayRunning.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTrayRunning.Shortcut")));
			this.mnuTrayRunning.ShowShortcut = ((bool)(resources.GetObject("mnuTrayRunning.ShowShortcut")));
			this.mnuTrayRunning.Text = resources.GetString("mnuTrayRunning.Text");
			this.mnuTrayRunning.Visible = ((bool)(resources.GetObject("mnuTrayRunning.Visible")));
			this.mnuTrayRunning.Click += new System.EventHandler(this.mnuTrayRunning_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 2;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			// 
			// mnuStartupServer
			// 
			this.mnuStartupServer.Enabled = ((bool)(resources.GetObject("mnuStartupServer.Enabled")));
			this.mnuStartupServer.Index = 3;
			this.mnuStartupServer.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuStartupServer.Shortcut")));
			this.mnuStartupServer.ShowShortcut = ((bool)(resources.GetObject("mnuStartupServer.ShowShortcut")));
			this.mnuStartupServer.Text = resources.GetString("mnuStartupServer.Text");
			this.mnuStartupServer.Visible = ((bool)(resources.GetObject("mnuStartupServer.Visible")));
			this.mnuStartupServer.Click += new System.EventHandler(this.mnuStartupServer_Click);
			// 
			// mnuShutdownServer
			// 
			this.mnuShutdownServer.Enabled = ((bool)(resources.GetObject("mnuShutdownServer.Enabled")));
			this.mnuShutdownServer.Index = 4;
			this.mnuShutdownServer.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuShutdownServer.Shortcut")));
			this.mnuShutdownServer.ShowShortcut = ((bool)(resources.GetObject("mnuShutdownServer.ShowShortcut")));
			this.mnuShutdownServer.Text = resources.GetString("mnuShutdownServer.Text");
			this.mnuShutdownServer.Visible = ((bool)(resources.GetObject("mnuShutdownServer.Visible")));
			this.mnuShutdownServer.Click += new System.EventHandler(this.mnuShutdownServer_Click_1);
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 5;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			// 
			// mnuRunOnStartup
			// 
			this.mnuRunOnStartup.Checked = true;
			this.mnuRunOnStartup.Enabled = ((bool)(resources.GetObject("mnuRunOnStartup.Enabled")));
			this.mnuRunOnStartup.Index = 6;
			this.mnuRunOnStartup.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuRunOnStartup.Shortcut")));
			this.mnuRunOnStartup.ShowShortcut = ((bool)(resources.GetObject("mnuRunOnStartup.ShowShortcut")));
			this.mnuRunOnStartup.Text = resources.GetString("mnuRunOnStartup.Text");
			this.mnuRunOnStartup.Visible = ((bool)(resources.GetObject("mnuRunOnStartup.Visible")));
			this.mnuRunOnStartup.Click += new System.EventHandler(this.mnuLaunchOnStartup_Click);
			// 
			// mnuStartupServiceMonitor
			// 
			this.mnuStartupServiceMonitor.Enabled = ((bool)(resources.GetObject("mnuStartupServiceMonitor.Enabled")));
			this.mnuStartupServiceMonitor.Index = 7;
			this.mnuStartupServiceMonitor.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuStartupServiceMonitor.Shortcut")));
			this.mnuStartupServiceMonitor.ShowShortcut = ((bool)(resources.GetObject("mnuStartupServiceMonitor.ShowShortcut")));
			this.mnuStartupServiceMonitor.Text = resources.GetString("mnuStartupServiceMonitor.Text");
			this.mnuStartupServiceMonitor.Visible = ((bool)(resources.GetObject("mnuStartupServiceMonitor.Visible")));
			this.mnuStartupServiceMonitor.Click += new System.EventHandler(this.mnuStartupServiceMonitor_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
			this.menuItem3.Index = 8;
			this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
			this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
			this.menuItem3.Text = resources.GetString("menuItem3.Text");
			this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
			// 
			// mnuExit
			// 
			this.mnuExit.Enabled = ((bool)(resources.GetObject("mnuExit.Enabled")));
			this.mnuExit.Index = 9;
			this.mnuExit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuExit.Shortcut")));
			this.mnuExit.ShowShortcut = ((bool)(resources.GetObject("mnuExit.ShowShortcut")));
			this.mnuExit.Text = resources.GetString("mnuExit.Text");
			this.mnuExit.Visible = ((bool)(resources.GetObject("mnuExit.Visible")));
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// notifyTrayIcon
			// 
			this.notifyTrayIcon.ContextMenu = this.ctxMenuTrayIcon;
			this.notifyTrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyTrayIcon.Icon")));
			this.notifyTrayIcon.Text = resources.GetString("notifyTrayIcon.Text");
			this.notifyTrayIcon.Visible = ((bool)(resources.GetObject("notifyTrayIcon.Visible")));
			this.notifyTrayIcon.DoubleClick += new System.EventHandler(this.notifyTrayIcon_DoubleClick);
			// 
			// OpcTrayIconView
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "OpcTrayIconView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.VisibleChanged += new System.EventHandler(this.OpcTrayIconView_VisibleChanged);

		}

		/// <summary>
		/// Double-clicking the tray icon goes straight to the controller, whereas the Restore menu
		/// item first makes sure the service is installed and running.
		/// </summary>
		private void notifyTrayIcon_DoubleClick(object sender, System.EventArgs e)
		{
			// The user has double-clicked the OPC tray icon
			_Controller.OnRestore();
		}

		private void mnuTrayRestore_Click(object sender, System.EventArgs e)
		{
			this.LaunchServiceAndGUI();
		}

		private void mnuTrayRunning_Click(object sender, System.EventArgs e)
		{
			// The check is flipped before the server call, so the menu shows the requested state.
			// When the monitor has no server, only the check changes.
			Cursor.Current = Cursors.WaitCursor;
			// The user has clicked to start or stop connections with InSight Vision tools
			this.mnuTrayRunning.Checked = !this.mnuTrayRunning.Checked;
			OpcServer server = _ServiceMonitor.Server;
			if (server != null)
			{
				if (this.mnuTrayRunning.Checked)
					server.ConnectToInSights();
				else
					server.DisconnectInSights();
			} //	if (server != null)
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Only proceeds when ServerShutdownOK passes. An open runtime window is closed first so
		/// its own Closing and Closed handlers run.
		/// </summary>
		private void mnuShutdownServer_Click(object sender, System.EventArgs e)
		{
			if (this.ServerShutdownOK())
			{
				if (_RuntimeForm != null)
				{
					_RuntimeForm.Close();
					// Close raises Closing and then Closed. If Closed ran, the field is now null.
					// If Closing was cancelled, the field is still set and the service is left
					// running.
					if (_RuntimeForm != null)
						return;
				}

				_ServiceMonitor.Stop();
				System.GC.Collect();
			}
		} // mnuShutdownServer_Click(object sender, System.EventArgs e)

		/// <summary>
		/// Checks to see if the runtime has been set to require password entry to shut down, then whether any clients are connected
		/// </summary>
		/// <returns>True if shutdown should proceed</returns>
		private bool ServerShutdownOK()
		{
			// Declared outside the try so the finally block can dispose the dialog on every exit
			// path, including the early return.
			ConfigurationLaunchDialog dialog = null;
			try
			{
				//first check password
				OpcOptions options = RuntimeController.Options;
				// When a launch password is configured, the user must satisfy the dialog, which
				// receives the password as its Subject. Any result other than OK vetoes the
				// shutdown.
				if (options.ConfigurationLaunchPassword != String.Empty)
				{
					dialog = new ConfigurationLaunchDialog();
					dialog.Text = OpcControls.ShutdownPassword;
					dialog.Subject = options.ConfigurationLaunchPassword;
					DialogResult result = dialog.ShowDialog();
					if (result != DialogResult.OK)
						return false;
					dialog.Dispose();
				} // if (options.ConfigurationLaunchPassword != String.Empty)
			}
			finally
			{
				if (dialog != null)
					dialog.Dispose();
			}

			// now check for connected clients
			if (this._ServiceMonitor.Server != null
				&& this._ServiceMonitor.Server.NumberOfConnectedOpcClients > 0
				&& (SolmetorMessageBox.Show(
				OpcControls.ClientsConnected, OpcControls.ServerTitle,
					SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Warning) != SolmetorDialogResult.Yes))
			{
				return false;
			} //	if (this._ServiceMonitor.Server.NumberOfConnectedOpcClients > 0 &&...
			return true;
		} // private bool ServerShutdownOK()

		/// <summary>
		/// Gets the service monitor attached to this control.
		/// </summary>
		public OpcServiceMonitor ServiceMonitor
		{
			get {return _ServiceMonitor;}
		}

		//////////////////////////////////////////////////
		#region IOpcTrayIcon Members
		//////////////////////////////////////////////////

		bool IOpcTrayIcon.RunningEnabled
		{
			get { return mnuTrayRunning.Enabled; }
			set { mnuTrayRunning.Enabled = value; }
		}

		bool IOpcTrayIcon.RunningChecked
		{
			get { return mnuTrayRunning.Checked; }
			set { mnuTrayRunning.Checked = value; }
		}

		bool IOpcTrayIcon.StartupServerEnabled
		{
			get { return mnuStartupServer.Enabled; }
			set { mnuStartupServer.Enabled = value; }
		}

		bool IOpcTrayIcon.ShutdownServerEnabled
		{
			get { return mnuShutdownServer.Enabled; }
			set { mnuShutdownServer.Enabled = value; }
		}

		/// <summary>
		/// Running and Error each map to their own image. Every other value shows the suspended
		/// icon.
		/// </summary>
		OpcTrayIconType IOpcTrayIcon.Icon
		{
			get { return _Icon; }
			set
			{
				if (_Icon != value)
				{
					_Icon = value;
					switch (_Icon)
					{
						case OpcTrayIconType.Running:
							notifyTrayIcon.Icon = _RunningIcon;
							break;
						case OpcTrayIconType.Error:
							notifyTrayIcon.Icon = _ErrorIcon;
							break;
						default:
							notifyTrayIcon.Icon = _SuspendedIcon;
							break;
					} // switch (value)
				} // if (_Icon != value)
			}
		}

		string IOpcTrayIcon.Text
		{
			get { return notifyTrayIcon.Text; }
			set
			{
				// Not sure why, but the string length can't exceed 63 characters
				if (value != null && value.Length > 63)
					value = value.Substring(0, 63);
				notifyTrayIcon.Text = value;
			}
		}



		void IOpcTrayIcon.ShowRuntimeForm()
		{
			// A window is created only while the monitor exposes a server. With no server, nothing
			// is shown and the second block is skipped.
			if (_RuntimeForm == null)
			{
				if (_ServiceMonitor.Server != null)
				{
					// The thread culture is set from the server configuration before the window is
					// built, so it picks up that culture.
					if (_ServiceMonitor.Server.Config != null)
						_ServiceMonitor.Server.Config.InitializeThreadCulture();

					_RuntimeForm = new RuntimeForm(_ServiceMonitor.Server);
					_RuntimeForm.Closing += new System.ComponentModel.CancelEventHandler(_RuntimeForm_Closing);
					_RuntimeForm.Closed += new System.EventHandler(this._RuntimeForm_Closed);
					_RuntimeForm.Show();
				}
			} // if (_RuntimeForm == null)

			if (_RuntimeForm != null)
			{
				// Restoring a minimized window brings it back. Otherwise the existing window is
				// only brought to the front, so a second instance is never opened.
				if (_RuntimeForm.WindowState == FormWindowState.Minimized)
					_RuntimeForm.WindowState = FormWindowState.Normal;
				else
					_RuntimeForm.Activate();
			} // if (_RuntimeForm != null)
		} // ShowRuntimeForm()

		private void _RuntimeForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// An ordinary close is never questioned. Only a close that also shuts the service down
			// runs the password and client checks, and a failed check cancels the close.
			if (_RuntimeForm.ShuttingDown)
				e.Cancel = !ServerShutdownOK();
		} // _RuntimeForm_Closing(object sender, CancelEvenArgs e)

		private void _RuntimeForm_Closed(object sender, System.EventArgs e)
		{
			if (_RuntimeForm != null)
			{
				// ShuttingDown is read before Dispose, because the form must not be touched after
				// it is disposed.
				bool shuttingDown = _RuntimeForm.ShuttingDown;

				// The handlers are unhooked so a disposed window can no longer reach this form
				// through events.
				_RuntimeForm.Closing -= new System.ComponentModel.CancelEventHandler(_RuntimeForm_Closing);
				_RuntimeForm.Closed -= new System.EventHandler(this._RuntimeForm_Closed);
				_RuntimeForm.Dispose();
				_RuntimeForm = null;

				if (shuttingDown)
					_ServiceMonitor.Stop();
				System.GC.Collect();
			} // if (_RuntimeForm != null)
		} // _RuntimeForm_Closed(object sender, System.EventArgs e)

		#endregion

		//////////////////////////////////////////////////
		#region Private properties and methods
		//////////////////////////////////////////////////

		/// <summary>
		/// Launches the server and GUI together if currently closed
		/// </summary>
		/// <returns>True, unless launch failed because of missing OPC service</returns>
		public bool LaunchServiceAndGUI()
		{
			//if the service doesn't exist
			if (!_ServiceMonitor.Exists)
			{
				MessageBox.Show(
					OpcControls.OpcServerNotFound,
					OpcControls.OpcStartError);
				return false;
			}

			//launcher configuration password
			if (_ServiceMonitor.Status != ServiceControllerStatus.Running)
			{
				ServiceLaunchPrompt dialog = new ServiceLaunchPrompt();
				DialogResult launch = dialog.ShowDialog();
				dialog.Dispose();
				if (DialogResult.OK == launch)
				{
					//set the indicator that GUI should display on service start
					_LaunchGUIOnServiceStart = true;

					//try to start NOW
					try
					{
						_ServiceMonitor.Start();
					}
					catch (ApplicationException ae)
					{
						// A start failure is reported, but the method still returns true. False
						// means only that the service is not installed.
						MessageBox.Show(String.Format(OpcControls.ErrorStartingService, ae.Message), OpcControls.OpcStartError);
					}
				}
			} // if (_ServiceMonitor.Status != ServiceControllerStatus.Running)

			else
				_Controller.OnRestore();

			return true;
		}

		public void CloseGUI()
		{
			if (_RuntimeForm != null)
			{
				// Close runs the Closing and Closed handlers above. The reference is then cleared
				// here as well, whatever those handlers did.
				this._RuntimeForm.Close();
				_RuntimeForm = null;
			}
		}

		public bool IsGuiShowing 
		{
			get
			{
				// An existing window that is hidden does not count as showing.
				return _RuntimeForm != null && _RuntimeForm.Visible;
			}
		}

		public bool LaunchOnStartupChecked
		{
			get { return this.mnuRunOnStartup.Checked; }
			set { this.mnuRunOnStartup.Checked = value; }
		} // LaunchOnStartupChecked

		public bool ShowMonitorOnStartupChecked
		{
			get { return this.mnuStartupServiceMonitor.Checked; }
			set { this.mnuStartupServiceMonitor.Checked = value; }
		}

		private void _ServiceMonitor_StatusChanged(object sender, System.EventArgs e)
		{
			// The controller is refreshed on every status change. Only the transition to Running
			// with the launch flag set opens the GUI.
			_Controller.ServiceStarted = _ServiceMonitor.Status == ServiceControllerStatus.Running;
			_Controller.ServerState = _ServiceMonitor.ServerState;
			if (_Controller.ServiceStarted && this._LaunchGUIOnServiceStart)
			{
				_LaunchGUIOnServiceStart = false;
				_Controller.OnRestore();
			}
		}

		private void OpcTrayIconView_VisibleChanged(object sender, System.EventArgs e)
		{
			// The host form is kept off screen. Whenever anything makes it visible, it hides again
			// at once, so only the tray icon appears.
			if (this.Visible)
				this.Hide();
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			DialogResult shutdown = MessageBox.Show(
				OpcControls.ShutdownConfirmation,
				OpcControls.InSightOpcServer,
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Question );

			if ( shutdown == DialogResult.OK )
			{
				this.CloseGUI();
				// The tray icon is hidden before exiting so it does not linger in the notification
				// area after the process ends.
				notifyTrayIcon.Visible = false;
				Application.Exit();
			} // if ( shutdown == DialogResult.OK )
		}

		private void mnuLaunchOnStartup_Click(object sender, System.EventArgs e)
		{
			try
			{
				// This toggles the start mode against the current check: checked switches to
				// Manual and unchecked to Automatic. The mode is then read back, so the check
				// reflects the setting that actually took effect.
				OpcServiceMonitor.StartupMode = this.LaunchOnStartupChecked ? ServiceStartMode.Manual : ServiceStartMode.Automatic;
				this.LaunchOnStartupChecked = OpcServiceMonitor.StartupMode == ServiceStartMode.Automatic;
			}
			catch (Exception except)
			{
				System.Windows.Forms.MessageBox.Show(OpcControls.SettingErrorOccurred+except.Message);
			}
		}


		private void mnuStartupServiceMonitor_Click(object sender, System.EventArgs e)
		{
			try
			{
				// This flips the stored setting and then re-reads it, so the check matches what
				// was saved. A failure on either step is reported and leaves the check unchanged.
				OpcTrayIconController.ServiceMonitorEnabled = !this.ShowMonitorOnStartupChecked;
				this.ShowMonitorOnStartupChecked = OpcTrayIconController.ServiceMonitorEnabled;
			}
			catch (Exception except)
			{
				System.Windows.Forms.MessageBox.Show(OpcControls.SettingErrorOccurred+except.Message);
			}
		}

		private void mnuStartupServer_Click(object sender, System.EventArgs e)
		{
			try
			{
				_ServiceMonitor.Start();
			}
			catch (ApplicationException ae)
			{
				MessageBox.Show(String.Format(OpcControls.ErrorStartingService, ae.Message), OpcControls.OpcStartError);
			}
		}

		private void mnuShutdownServer_Click_1(object sender, System.EventArgs e)
		{
			CloseGUI();			//it is unlocked controlled menu and wants to force shut down even when a monitoring client is open
			// Unlike the confirmation path, this stops the service with no password or client
			// check.
			_ServiceMonitor.Stop();
		}

		private void ctxMenuTrayIcon_Popup(object sender, System.EventArgs e)
		{
			// Refresh LaunchOnStartupChecked in case the service config has changed.
			try
			{
				// Failures while reading the settings simply leave the previous check state in
				// place.
				this.LaunchOnStartupChecked = OpcServiceMonitor.StartupMode == ServiceStartMode.Automatic;
			}
			catch (Exception)
			{
				// Don't pester the user about this.
			}

			// Refresh ShowMonitorOnStartupChecked in case the service config has changed.
			try
			{
				this.ShowMonitorOnStartupChecked = OpcTrayIconController.ServiceMonitorEnabled;
			}
			catch (Exception)
			{
				// Don't pester the user about this.
			}
		}


		#endregion
	} // class OpcTrayIconView
} // namespace Cognex.InSight.Opc.Controls
