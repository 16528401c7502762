/*
 * Carries out hardware requests on a PC, where restart, close and factory reset act on the
 * application rather than a device. Close, flash and restart reach the application presenter,
 * which stays null until SetApplicatonPresenter is called, so before that close and flash do
 * nothing and a restart only starts the launcher. Restarts run on the main UI thread through its
 * synchronization context; a factory reset clears both settings folders, calls the platform's
 * ResetSettings and restarts without saving.
 */
namespace Cognex.VisionView.Platform.PC.Internal
{
	using System;
	using Cognex.Telvaren.Platform;
	using Cognex.VisionView.Platform;
	using System.IO;
	using Cognex.Telvaren.Diagnostics;
	using System.Diagnostics;
	using System.Text.RegularExpressions;

	internal class HardwareServicePC : IHardwareService
	{
		private readonly CogPlatform _cogPlatform;
		private readonly IMainUIThread _mainUIThread;
		private readonly EnvironmentServicePC _environmentService;
		private TelvarenPCBaseApplicationPresenter _applicationPresenter;

		internal HardwareServicePC(CogPlatform cogPlatform, IMainUIThread mainUIThread, EnvironmentServicePC environmentService)
		{
			_cogPlatform = cogPlatform;
			_mainUIThread = mainUIThread;
			_environmentService = environmentService;
		}

		#region IHardwareService Members

		bool IHardwareService.IsCognexHardware()
		{
			return false;
		}

		void IHardwareService.RestartPlatform()
		{
			// Platform restart and application restart differ only in doNotSave, which is copied
			// to the presenter's NoSaveOnClose before it closes.
			RestartApplication(doNotSave: true);
		}

		bool IHardwareService.SupportsRemovableMedia()
		{
			return false;
		}

		void IHardwareService.ApplicationClose()
		{
			if (_applicationPresenter != null)
			{
				_applicationPresenter.CloseApplication(forceClose: true);
			}
		}

		void IHardwareService.RestartApplication()
		{
			RestartApplication(doNotSave: false);
		}

		public void FlashDevice(int cycles, int cycleTime)
		{
			if (_applicationPresenter != null)
			{
				_applicationPresenter.FlashDevice(cycles, cycleTime);
			}
		}

		public void ResetPowerState()
		{
		}

		public void ResetToFactoryDefaults()
		{
			// Settings are deleted first, then rebuilt, and the application is restarted with
			// doNotSave true, so the presenter is told not to save on close.
			ClearSettingsFolder();
			_cogPlatform.ResetSettings();
			RestartApplication(doNotSave: true);
		}

		#endregion

		internal void SetApplicatonPresenter(TelvarenPCBaseApplicationPresenter applicationPresenter)
		{
			_applicationPresenter = applicationPresenter;
		}

		private void RestartApplication(bool doNotSave)
		{
			// Without a synchronization context the restart request is dropped silently.
			if (_mainUIThread.SyncContext == null)
			{
				return;
			}

			// Send blocks the caller until the restart has run on the UI thread.
			_mainUIThread.SyncContext.Send((state) =>
			{
				DoRestartApplication(doNotSave);
			}, null);
		}


		private void ClearSettingsFolder()
		{
			var systemSettingsPath = _environmentService.GetSystemSettingsPath();
			var appSettingsPath = _environmentService.GetApplicationSettingsPath();

			// Any exception abandons the current pass and starts over from the system settings
			// folder; after three failed passes the method returns with whatever remains, having
			// only traced the errors.
			for (int tries = 0; tries < 3; tries++)
			{
				try
				{
					foreach (var file in Directory.GetFiles(systemSettingsPath))
					{
						APIUtils.EnsureFileIsWritable(file);
						File.Delete(file);
					}

					foreach (var dir in Directory.GetDirectories(systemSettingsPath))
					{
						APIUtils.EnsureDirectoryIsWritable(dir);
						Directory.Delete(dir, true);
					}

					foreach (var file in Directory.GetFiles(appSettingsPath))
					{
						APIUtils.EnsureFileIsWritable(file);
						File.Delete(file);
					}

					foreach (var dir in Directory.GetDirectories(appSettingsPath))
					{
						APIUtils.EnsureDirectoryIsWritable(dir);
						Directory.Delete(dir, true);

					}
				}
				catch (Exception ex)
				{
					TelvarenTrace.TraceError(ex.ToString());
					continue;
				}

				return;
			}

		}

		private void DoRestartApplication(bool doNotSave)
		{
			if (_applicationPresenter != null)
			{
				_applicationPresenter.NoSaveOnClose = doNotSave;
				_applicationPresenter.CloseApplication(forceClose: true);
			}

			// We just have to start the app Process and the app will restart it's self -- that is why we kill it first
			try
			{
				var executable = Path.Combine(_environmentService.GetApplicationPath(), "CogProgLauncher.exe");
				var assemblyStartProgram = Path.Combine(_environmentService.GetApplicationPath(), "VisionView.exe");
				var commandLineArgument = _environmentService.GetCommandLine();
				var formattedArguments = "";

				if (commandLineArgument.Length > 0)
				{
					// Follows Windows argument quoting so the whole current command line arrives
					// as one argument: backslashes before a quote are doubled and the quote
					// escaped, so a\"b becomes a\\\"b.
					var escapedArgument = Regex.Replace(commandLineArgument, @"(\\*)""", @"$1$1\""");
					// Trailing backslashes are doubled so they do not escape the closing quote
					// added below: C:\dir\ becomes C:\dir\\.
					escapedArgument = Regex.Replace(escapedArgument, @"(\\+)$", "$1$1");
					formattedArguments = $"\"{assemblyStartProgram}\" \"{escapedArgument}\"";
				}
				else
				{
					formattedArguments = $"\"{assemblyStartProgram}\"";
				}
				ProcessStartInfo startInfo = new ProcessStartInfo(executable, formattedArguments)
				{
					CreateNoWindow = true,
					UseShellExecute = false
				};

				// Start the process.
				Process.Start(startInfo);
			}
			catch (Exception exception)
			{
				TelvarenTrace.LogCriticalException("DoRestartApplication", exception);
			}
		}
	}
}
