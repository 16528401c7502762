/*
 * Keeps the tray icon in step with three values: the server state, an optional error text, and
 * whether the monitor service is started. Setting any of them, and constructing the controller,
 * recomputes the icon image, the tooltip text and the enabled and checked states of the menu items
 * through IOpcTrayIcon. A static property reads and writes a per-user Run registry value that
 * launches this executable with -I at logon.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Security;
using Microsoft.Win32;
using Cognex.InSight.Opc.Server;

using Cognex.InSight.Opc.Controls.Resources;

namespace Cognex.InSight.Opc.Controls
{
	internal class OpcTrayIconController
	{
		private readonly IOpcTrayIcon _Icon;
		private OpcServerState _ServerState = OpcServerState.Suspended;
		private string _ServerError = null;
		private bool _ServiceStarted = false;

		public OpcTrayIconController(IOpcTrayIcon icon)
		{
			_Icon = icon;
			UpdateIcon();
		}

		public OpcServerState ServerState
		{
			get
			{
				return _ServerState;
			}
			set
			{
				_ServerState = value;
				UpdateIcon();
			}
		}

		public string ServerError
		{
			get
			{
				return _ServerError;
			}
			set
			{
				_ServerError = value;
				UpdateIcon();
			}
		}

		public bool ServiceStarted
		{
			get
			{
				return _ServiceStarted;
			}
			set
			{
				_ServiceStarted = value;
				UpdateIcon();
			}
		}

		public static bool ServiceMonitorEnabled
		{
			get
			{
				try
				{
					string value;
					using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run"))
					{
						if (key == null)
							return false;
						value = (string)key.GetValue("CognexOpc", "");
					}
					// The stored command is quoted, so quotes are stripped and both sides
					// lowercased before checking that it starts with this application's folder. An
					// entry pointing at another install folder counts as disabled.
					value = value.Replace("\"", "").ToLower();
					return value.StartsWith(Application.StartupPath.ToLower());
				}
				catch (SecurityException)
				{
					// Denied registry access reads as disabled.
					return false;
				}
			}

			set
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true))
				{
					// Returns early when the Run key is missing or already matches, so the value
					// is never rewritten or deleted needlessly.
					if (key == null || ServiceMonitorEnabled == value)
						return;
					if (value)
					{
						// Writes a value such as "C:\App\Name.exe" -I, with the path quoted so
						// that spaces in it survive.
						key.SetValue("CognexOpc", String.Concat(
							"\"",
							Path.Combine(Application.StartupPath, Assembly.GetEntryAssembly().GetName().Name + ".exe"),
							"\"",
							" -I"));
					}
					else
					{
						// Passing false makes DeleteValue not throw when the value is already
						// gone.
						key.DeleteValue("CognexOpc", false);
					}
				}
			}
		}

		private void UpdateIcon()
		{
			// The cases are checked in order. With no monitor service the icon is plain with no
			// text. Suspended or InService gives a plain icon with the suspended text. Any other
			// non-running state shows a generic error. Running with an error text shows that text;
			// otherwise the icon shows running.
			if (!_ServiceStarted)
			{
				UpdateIcon(OpcTrayIconType.Undecorated, null);
			}	// ServiceStarted = false means 'Cognex In-Sight OPC Server Monitor' service is stopped; 
				// ...not to be confused with the server state indicating the 'Cognex In-Sight OPC Server' service is stopped.
			else if (_ServerState == OpcServerState.Suspended || _ServerState == OpcServerState.InService)
			{
				UpdateIcon(OpcTrayIconType.Undecorated, OpcControls.TrayText_Suspended);
			}
			else if (_ServerState != OpcServerState.Running)
			{
				UpdateIcon(OpcTrayIconType.Error, OpcControls.TrayText_ErrorsEncountered);
			}
			else if (_ServerError != null)
			{
				UpdateIcon(OpcTrayIconType.Error, _ServerError);
			}
			else
			{
				UpdateIcon(OpcTrayIconType.Running, OpcControls.TrayText_Running);
			}

			bool serverRunning = _ServerState == OpcServerState.Running;
			_Icon.RunningChecked = serverRunning;
			// Running can be toggled only while the service is started and the server is not
			// InService. Startup is offered only while the service is stopped, and shutdown only
			// while it is started and the server is not running.
			_Icon.RunningEnabled = _ServiceStarted && _ServerState != OpcServerState.InService;
			_Icon.StartupServerEnabled = !_ServiceStarted;
			_Icon.ShutdownServerEnabled = _ServiceStarted && !serverRunning;
		}

		private void UpdateIcon(OpcTrayIconType icon, string text)
		{
			_Icon.Icon = icon;
			_Icon.Text = text;
		}

		internal void OnRestore()
		{
			_Icon.ShowRuntimeForm();
		}
	}
}
