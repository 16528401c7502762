using System;
using System.Composition;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Remote.Editor
{
	/// <summary>Utility that tracks the current dev env mode.</summary>
    [Export(typeof(IDevEnvModeProvider))]
    [Shared]
	public class DevEnvModeProvider : IDevEnvModeProvider
	{
		#region Logger

		private static readonly ILogger Logger = LogManager.GetLogger(typeof (DevEnvModeProvider));
		
		#endregion

		/// <summary>Occurs when the dev env mode changed.</summary>
		public event EventHandler<DevEnvModeChangedEventArgs> ModeChanged;

		private IRemoteConnection _connection;
		private readonly IRemoteConnectionService _remoteConnectionService;

		/// <summary> 
		/// 	Constructor.
		/// </summary>
		/// <param name="connectionService">Underlying connection.</param>
		[ImportingConstructor]
			public DevEnvModeProvider(IRemoteConnectionService connectionService)
		{
			_remoteConnectionService = connectionService;
			_connection = _remoteConnectionService.GetDefaultConnection();
			if (_connection != null)
			{
				_connection.StateChanged += OnOnConnectionStateChanged;
				// When the connection is already up, no StateChanged arrives for it, so the
				// listener and first read are set up here.
				if (_connection.IsConnected)
				{
					_connection.AddListener(RemoteIdeNames.RuntimeConnectedRetSymbol, RuntimeConnectedRetCallback);
					UpdateDevEnvModeAsync();
				}
			}
		}

		/// <summary>
		/// 	Callback for when the runtime came online. It determines the current dev env mode.
		/// </summary>
		/// <param name="sender">The remote connection.</param>
		/// <param name="args">Not used.</param>
		private void RuntimeConnectedRetCallback(object sender, EventArgs args)
		{
			if (_connection.IsConnected)
			{
				UpdateDevEnvModeAsync();
			}
		}

		/// <summary>Gets the dev env mode of the remote IDE.</summary>
		public DevEnvMode Mode
		{
			get { return _mode; }
			set
			{
				// Setting the same mode again raises no event.
				if (value == _mode)
					return;

				var last = _mode;
				_mode = value;
				OnModeChanged(last);
			}
		}

		/// <summary>Sets the dev env mode of the remote IDE.</summary>
		/// <param name="newMode">The new remote IDE mode.</param>
		public void ChangeMode(DevEnvMode newMode)
		{
			if (newMode == DevEnvMode.Offline)
				throw new ArgumentException("Offline is not a valid option.");

			if (newMode == DevEnvMode.Error)
				throw new ArgumentException("Error is not a valid option. Please read the dev env mode.");

			if (_mode == newMode)
				return;

			if (newMode == DevEnvMode.Standalone)
			{
				if (_mode == DevEnvMode.Connected)
				{
					// Connected and Standalone differ only on this side, so no write to the
					// runtime is needed.
					Mode = newMode;
				}
				else
				{
					// Leaving Online for Standalone is not applied locally; the flag is written
					// and the mode follows when the runtime answers and UpdateDevEnvModeAsync
					// reads it back.
					_connection.Put(RemoteIdeNames.RuntimeConnectedKey, 0).Wait();
				}
			}
			else if (newMode == DevEnvMode.Online)
            {
                _connection.Put(RemoteIdeNames.RuntimeConnectedKey, 1).Wait();
            }
			else if (newMode == DevEnvMode.Connected && _mode == DevEnvMode.Standalone)
		    {
			    Mode = newMode;
		    }
		}

		/// <summary>
		/// 	Callback for when the remote runtime changed it's connection state. It needs
		/// 	to subscribe for the "is connected event" or update the dev env mode.
		/// </summary>
		/// <param name="sender">The remote connection.</param>
		/// <param name="e">Event arguments containing the connection state.</param>
		private void OnOnConnectionStateChanged(object sender, RemoteConnectionStateEventArgs e)
		{
			if (!e.Connected)
			{
				Mode = DevEnvMode.Offline;
			}
			else
			{
				// The listener is added on every reconnect, so repeated reconnects can register it
				// more than once.
				_connection.AddListener(RemoteIdeNames.RuntimeConnectedRetSymbol, RuntimeConnectedRetCallback);
				UpdateDevEnvModeAsync();
			}
		}

		/// <summary>
		/// 	Updates the dev env mode based on the current state of the remote IDE.
		/// </summary>
		private async void UpdateDevEnvModeAsync()
		{
			// The runtime returns a boxed long, so it is unboxed as long before narrowing to int;
			// values other than 1, 0, -1 and -2 leave the mode unchanged.
			var state = (int)(long)await _connection.Get(RemoteIdeNames.RuntimeConnectedKey);
			switch (state)
			{
				case 1:
					Mode = DevEnvMode.Online;
					break;
				case 0:
					Mode = DevEnvMode.Standalone;
					break;
				case -1:
					Logger.Info("Failed to query \"runtime connected\". Assume the remote Ide went offline.");
					Mode = DevEnvMode.Offline;
					break;
				case -2:
					Logger.Info("Remote Ide is standalone now. ");
					// -2 maps to Offline even though the log mentions standalone; only a 0 reply
					// yields Standalone.
					Mode = DevEnvMode.Offline;
					break;
			}
		}

		/// <summary> 
		///		Raises the ModeChanged event.
		/// </summary>
		/// <param name="lastmode">The last mode.</param> 
		protected virtual void OnModeChanged(DevEnvMode lastmode)
		{
			var mode = Mode;
			// Handlers run on the UI thread, and Invoke blocks the caller until they finish. The
			// mode is captured first so handlers see the value that caused this change.
			System.Windows.Application.Current.Dispatcher.Invoke(() =>
			{
				var handler = ModeChanged;

				if (handler != null)
				{
					handler(this, new DevEnvModeChangedEventArgs(mode, lastmode));
				}
			});
		}

	    private DevEnvMode _mode;

	}
}
