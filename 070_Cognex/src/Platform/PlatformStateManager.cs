namespace Cognex.Platform
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Security.Cryptography.X509Certificates;
	using System.Diagnostics;
	using static Network;
	using Nancy;
	using Cognex.Utilities.Sdk.Internal;
	using ProductInfo = Cognex.Launcher.Sdk.Internal.ProductInfo;

	using static Cognex.Platform.PlatformCommonOperations;

	/// <summary>
	/// Owns the firmware update and backup/restore state machines; every read or write of either
	/// state object is meant to go under _syncRoot, and the public getters hand out copies so
	/// callers never see a state mid-change.
	/// </summary>
	public class PlatformStateManager : IFirmwareUpdateController, ISystemController, IBackupRestoreController, IServiceController, ICameraServices
	{
		private readonly ProductInfo _info;	// Product info from the version resource
		private readonly FirmwareUpdateState _firmwareUpdateState;	// state of the firmware
		private readonly BackupRestoreState _backupRestoreState;	// state of the backup restore
		private StreamWriter _logFile;
		private readonly string _logDirectoryPath;  // Log File Path.
		private readonly ISystemServices _services;
		private readonly string _backupPath;
		private readonly object _syncRoot = new object();
		public const string DownloadableLogfile = "swcPlatform.log";
		private const string TempBackupFolder = "ToBackupUp";

		// Error codes reported through the update and backup states.
		private const int HResultOk = 0;
		/// <summary>
		/// These HRESULT-style codes are stored in the Error field of the update or backup state so
		/// clients polling status can see why a request failed.
		/// </summary>
		private const int ErrorFirmwareUpdateNotSupported = unchecked((int)0x80002063);
		private const int ErrorInvalidState = unchecked((int)0x80002062);
		private const int ErrorBackupUnableToValidate = unchecked((int)0x80002067);
		private const int ErrorBackupUnableToApply = unchecked((int)0x80002069);

		// Reminder: MSI does not require the ".msi" file extension, but we set it anyway just in case there's a
		// file type filter in the UI (not sure if that applies to this case.)
		private const string MsiRecvFile = "recievedPackage.msi";

		/// <summary>
		/// Create the state of a VGen and the actions that affect that state
		/// </summary>
		/// <param name="sys"></param>
		/// <param name="logPath"></param>
		/// <param name="backupPath"></param>
		/// <param name="info"></param>
		public PlatformStateManager(ISystemServices sys, string logPath, string backupPath, ProductInfo info)
		{
			// All four arguments are required; any null stops construction before a directory or
			// log file is created.
			if ((sys == null) || (logPath == null) || (backupPath == null || (info == null)))
			{
				throw new ArgumentNullException();
			}

			// Sys is a platform interface so it is a wrapper around information from the platform
			//  services.
			_services = sys;
			_logDirectoryPath = logPath;
			_info = info;

			// Make sure the path to the file exists
			if (!Directory.Exists(_logDirectoryPath))
			{
				Directory.CreateDirectory(_logDirectoryPath);
			}

            // The log file is overwritten with each report.
			_logFile = new StreamWriter(Path.Combine(_logDirectoryPath, "Log.log"), false);
			// AutoFlush puts each report on disk at once, so the log survives an abrupt restart.
			_logFile.AutoFlush = true;

			// Make sure there is a place to hold the temporary back up
			_backupPath = Path.Combine(backupPath, TempBackupFolder);
			// The temporary backup folder lives under the supplied backup path and is created on
			// first use.
			if (!Directory.Exists(_backupPath))
			{
				Directory.CreateDirectory(_backupPath);
			}

            // Restore the state after a restart.  This is mostly to inform clients that there
            //  was a successful download and start up after the download.
			_firmwareUpdateState = new FirmwareUpdateState()
			{
				State = _services.InFailsafe ? FirmwareUpdateStates.RebootForUpdate : _services.PersistentState.StartupFirmwareState,
				ProductId = _info.ProductID,
				LogFiles = new string[] { DownloadableLogfile },
				Version = _info.VersionStr,
				CameraUpdate = _services.InFailsafe ?
					new CameraUpdateStatus[0] :
					_services.Configuration.Cameras.Take(sys.PlatformConfiguration.MaxCameras).ToArray(),
            };
            // In failsafe mode the backup state starts at None, otherwise at the state saved by
            // DoRestart before the last restart.
            _backupRestoreState = new BackupRestoreState()
            {
                State = _services.InFailsafe ? BackupRestoreStates.None : _services.PersistentState.StartupBackupState,
                LogFiles = new string[] { DownloadableLogfile }
			};
		}

		/// <summary>
		/// Dispose stream.
		/// </summary>
		public void Dispose()
		{
			// Setting the writer to null makes a second Dispose call do nothing.
			if (_logFile != null)
            {
                _logFile.Close();
                _logFile.Dispose();
                _logFile = null;
            }            
		}



		public FirmwareUpdateState FirmwareUpdateState
		{
			get
			{
				object copy;
				// The copy is made under the lock so the caller gets a consistent snapshot that
				// later state changes will not alter.
				lock (_syncRoot)
				{
					copy = new FirmwareUpdateState(_firmwareUpdateState);
				}
				return (FirmwareUpdateState)copy;
			}
		}

		// Interface IFirmwareUpdateController
		public string GetLogFile(string filename)
		{
			// Only the one downloadable log name is served, compared case-insensitively, so a
			// request cannot name any other file in the log folder.
			if (string.Compare(filename, DownloadableLogfile, System.StringComparison.CurrentCultureIgnoreCase) != 0)
			{
				throw new ApplicationException("Not a valid log file request");
			}

			// Copy the rolling log file to one that cannot change while being uploaded
			string logFileName = Path.Combine(_logDirectoryPath, "Log.log");
			string copyFileName = Path.Combine(_logDirectoryPath, DownloadableLogfile);
			// File.Copy does not overwrite, so the previous snapshot has to be deleted first.
			if (File.Exists(copyFileName))
			{
				File.Delete(copyFileName);
			}
			File.Copy(logFileName, copyFileName);


			return copyFileName;
		}

        /// <summary>
        /// Provides the state of InSight Controller firmware. This is operated on by the platform.
        /// </summary>
        public InSightControllerState ControllerState { get { return _services.ControllerState; } }
		/// <summary>
		/// Get the list of the network ports.
		/// </summary>
		public Network.RegisteredPort[] Ports { get { return _services.Ports; } }
	    /// <summary>
	    /// Get the information that cannot be lost between upgrades.
	    /// </summary>
	    public PersistentState PersistentState { get { return _services.PersistentState; } }
	    /// <summary>
	    /// Get the hardware platform configuration.
	    /// </summary>
	    public PlatformConfiguration PlatformConfiguration { get { return _services.PlatformConfiguration; } }


		/// <summary>
		/// Get the current states of the Cameras
		/// </summary>
		public CameraStatus CameraState
		{
			get { return _services.Configuration; }
		}

		/// <summary>
		/// Get the static product information
		/// </summary>
		public ProductInfo Info
		{
			get { return _info; }
		}

		/// <summary>
		/// Test that the received file is valid
		/// </summary>
		/// <returns></returns>
		public bool AcceptPackageFile()
		{
			// The uploaded file is always written under an .msi name by ReceivedFirmwarePath, so
			// this extension test and the existence test must both hold before the signature is
			// checked.
			if (!File.Exists(this.ReceivedFirmwarePath) || (Path.GetExtension(this.ReceivedFirmwarePath) != ".msi"))
			{
				lock (_syncRoot)
				{
					_firmwareUpdateState.Error = ErrorFirmwareUpdateNotSupported;
				}
				Report("Package file is not as expected");
				return false;

			}
			// need to open and sign check it
			return IsPackageSigned();
		}

		/// <summary>
		/// Check the signature of the received package file
		/// </summary>
		/// <returns>true if the signature is valid</returns>
		private bool IsPackageSigned()
		{
			var sigChecker = new SignatureChecker();
			// The signature has to chain to this exact subject name; any other signer sets the
			// not-supported error and the package is rejected.
			if (!sigChecker.IsValidSignature(this.ReceivedFirmwarePath, true, "CN=Cognex Corporation, O=Cognex Corporation, L=Exampleville, S=Sampleshire, C=US"))
			{
				lock (_syncRoot)
				{
					_firmwareUpdateState.Error = ErrorFirmwareUpdateNotSupported;
				}
				Report("Package file signature check failed: " + sigChecker.LastError);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Report writes the message to both the log file and a log file.  There is a potential
		/// that the file is locked during uploading, this copies the log file to another file
		/// which can be used for download.
		/// </summary>
		/// <param name="message"></param>
		public void Report(string message)
		{
			Logging.LogInfo(message);
			// A failed file write is logged to the system log only and never thrown, so reporting
			// cannot break a state transition.
			try 
			{
				_logFile.WriteLine(message);
			}
			catch (Exception ex)
			{
				Logging.LogError(string.Format("Failure to write to the report {0}", ex));
			}
		}

		/// <summary>
		/// Report the error to both the system log and file log.  This is used when exceptions are kicked off.
		/// </summary>
		/// <param name="format"></param>
		/// <param name="args"></param>
		public void ReportError(string format, params object[] args)
		{
			Logging.LogError(format, args);
			try
			{
				// The format arguments are applied here as well, so the file line matches the
				// system log entry.
				_logFile.WriteLine(string.Format(format, args));
			}
			catch (Exception ex)
			{
				Logging.LogError(string.Format("Failure to write to the error report {0}", ex));
			}
		}

		/// <summary>
		/// Path to the update file that was uploaded
		/// </summary>
		public string ReceivedFirmwarePath
		{
			get
			{
				return Path.Combine(PlatformConfiguration.DataFolderPath, "firmware", MsiRecvFile);
			}
		}


        /// <summary>
        /// Act on FirmwareUpdateState.  This is restricted to state transitions that are valid for this platform.
        /// </summary>
        /// <param name="newState"></param>
        /// <returns></returns>
		public bool SetState(FirmwareUpdateState newState)
		{
			Report(string.Format("Firmware State change request New:{0} Old:{1}", newState, _firmwareUpdateState.State));

            // The current state is read once under the lock and the branches act on that snapshot;
            // a change made by another thread in between is not seen.
            FirmwareUpdateStates state;
			lock (_syncRoot)
			{
				state = _firmwareUpdateState.State;
			}

			// Only three transitions are allowed: ReadyToReceive to RebootForUpdate,
			// RebootForUpdate to ReadyFlashWrite, and ReadyForRestart to Reboot. Any other pair
			// falls through and sets the invalid-state error.
			if (state == FirmwareUpdateStates.ReadyToReceive)
			{
                // Made the request RebootForUpdate
				if (newState.State == FirmwareUpdateStates.RebootForUpdate)
				{
					lock (_syncRoot)
					{
						// Reset the error states
						_firmwareUpdateState.Error = null;

						// Send in the new values for the file.
						UpdateState(newState);
					}

					// Kick off the reboot sequence
					Report("Restarting, going to ReadyForUpdate");
					// The pending flag is set before DoRestart saves the persistent state, so it
					// is kept across the restart.
					_services.PersistentState.PendingFirmwareUpdate = true;

					// Restart, this will set the state when back up.
					DoRestart(FirmwareUpdateStates.RebootForUpdate, BackupRestoreStates.None);
					return true;
				}
			}

			else if (state == FirmwareUpdateStates.RebootForUpdate)
			{
				// Requested the write to flash 
				if (newState.State == FirmwareUpdateStates.ReadyFlashWrite)
				{
					Report("Starting the write to flash");
					lock (_syncRoot)
					{
                        _firmwareUpdateState.Error = null;
						// The requested ReadyFlashWrite is recorded as InstallingFirmware, so
						// clients polling status see that the install is running.
						newState.State = FirmwareUpdateStates.InstallingFirmware;
						UpdateState(newState);
					}

					// Kick off the wait for write for test.
                    _ = Task.Run(async () => { await InstallUpdate(); });
					return true;
				}

			}

			// Restart after the firmware was written.
			else if (state == FirmwareUpdateStates.ReadyForRestart)
			{
				if (newState.State == FirmwareUpdateStates.Reboot)
				{
					Report("Restarting");
					// The request fields and the received package are cleared before the restart,
					// so the next update starts empty.
					ClearFirmwareUpdate();
					DoRestart(FirmwareUpdateStates.ReadyToReceive, BackupRestoreStates.ReadyToReceive);
					return true;
				}
			}

            // If this point has been reached then the state is invalid
            Report("Invalid command");
			lock (_syncRoot)
			{
				_firmwareUpdateState.Error = ErrorInvalidState;
			}
			return false;
		}

		/// <summary>
		/// This task is kicks off to write the file.
		/// </summary>
		/// <returns></returns>
		private async Task InstallUpdate()
		{
			var result = false;
			// The file is checked and its signature verified again at install time, because it may
			// have changed since it was accepted.
			try
			{
				if (!File.Exists(this.ReceivedFirmwarePath))
				{
					Report("Package file is not as expected");
				}
				else if (IsPackageSigned())
				{
					result = await _services.InstallMsi(this.ReceivedFirmwarePath, new Progress<KeyValuePair<string, int>>((s) =>
					{
						lock (_syncRoot)
						{
							// PercentFlashWrite takes the raw progress value reported by InstallMsi.
							_firmwareUpdateState.PercentFlashWrite = s.Value;
						}
						Report(string.Format("Update progress: {0} {1}", s.Key, s.Value));
					}));
				}
			}
			catch (Exception ex)
			{
				ReportError("Firmware install failed: {0}", ex);
				result = false;
			}
			if (result)
			{
				lock (_syncRoot)
				{
					_firmwareUpdateState.State = FirmwareUpdateStates.ReadyForRestart;
					_firmwareUpdateState.Error = HResultOk;
				}
				Report("Flash was written, ready for restart");
			}
			// Error restore
			else
			{
				lock (_syncRoot)
				{
					// On failure, WriteInstallError is set and then the temporary backup is
					// cleared and the device restarted, coming back up ready to receive again.
					_firmwareUpdateState.State = FirmwareUpdateStates.WriteInstallError;
					_firmwareUpdateState.Error = ErrorFirmwareUpdateNotSupported;
				}

				// Clear the temporary backup
				PlatformCommonOperations.ClearBackup(_backupPath);
                DoRestart(FirmwareUpdateStates.ReadyToReceive, BackupRestoreStates.ReadyToReceive);
            }
		}

		// Write the firmware update record
		private void UpdateState(FirmwareUpdateState newState)
		{
			// Send in the new values if not null
			_firmwareUpdateState.User = string.IsNullOrWhiteSpace(newState.User) ? _firmwareUpdateState.User : newState.User;
			// Blank or whitespace request fields keep the old values; FileSize is always replaced,
			// with a missing size stored as 0.
			_firmwareUpdateState.UserLocation = string.IsNullOrWhiteSpace(newState.UserLocation) ? _firmwareUpdateState.UserLocation : newState.UserLocation;
			_firmwareUpdateState.Version = string.IsNullOrWhiteSpace(newState.Version) ? _firmwareUpdateState.Version : newState.Version;
			_firmwareUpdateState.ProductId = string.IsNullOrWhiteSpace(newState.ProductId) ? _firmwareUpdateState.ProductId : newState.ProductId;
			_firmwareUpdateState.FileSize = newState.FileSize ?? 0;
			_firmwareUpdateState.PercentFlashWrite = 0;
		}

        /// <summary>
        /// Where to put a file while it is being uploaded.
        /// </summary>
        ///
        public string ReceiveBackupPath
        {
            get
            {
                // This path is relative, so it resolves against the process working directory
                // rather than the data folder.
                return Path.Combine("backup", "recvBackup.bak");
            }
        }

        private string _backupFilePath;

        /// <summary>
        /// Get the file that contains the current backup.
        /// </summary>
        /// <returns></returns>
        public string GetBackupFile()
        {
            // Fetching the backup file moves the backup state back to ReadyToReceive.
            lock (_syncRoot)
            {
                _backupRestoreState.State = BackupRestoreStates.ReadyToReceive;
                return _backupFilePath;
            }
        }

		/// <summary>
		/// The backup file is created when requested.
		/// </summary>
		/// <returns></returns>
		public async Task<string> CreateBackupFile()
		{
			return await CreateBackup(
				Path.Combine(PlatformConfiguration.DataFolderPath, @"configs", "backupconfig1.9.1.json"),
				_backupPath,
				PlatformConfiguration.DataFolderPath);
		}

		/// <summary>
		/// Set the error value of the Firmware Update State
		/// </summary>
		/// <param name="error">error value</param>
		void IFirmwareUpdateController.SetError(int error)
		{
			lock (_syncRoot)
			{
				_firmwareUpdateState.Error = error;
			}
		}

		/// <summary>
		/// Set the error value of the Backup Restore State
		/// </summary>
		/// <param name="error">error value</param>
		void IBackupRestoreController.SetError(int error)
		{
			lock (_syncRoot)
			{
				_backupRestoreState.Error = error;
			}
		}

		/// <summary>
		/// Interface for DI to Nancy
		/// </summary>
		BackupRestoreState IBackupRestoreController.BackupRestoreState
		{
            get
            {
                object copy;
                lock (_syncRoot)
                {
                    copy = new BackupRestoreState(_backupRestoreState);
                }
                return (BackupRestoreState)copy;
            }
        }

		/// <summary>
		/// Accept the new uploaded backup file
		/// </summary>
		/// <returns>true if ready to accept file</returns>
		public bool AcceptBackupFile()
		{
			lock (_syncRoot)
			{
				// An upload is accepted only after a BackupUploading request has moved the state
				// there.
				return _backupRestoreState.State == BackupRestoreStates.BackupUploading;
			}
		}

		/// <summary>
		/// Process a command to the restore process.
		/// </summary>
		/// <param name="newState"></param>
		/// <param name="cancel"></param>
		/// <returns></returns>
		public async Task<bool> SetState(BackupRestoreState newState, CancellationToken cancel)
		{
			// The action should be one that is allowed.
			Report(string.Format("Backup Restore State change request New:{0} Old:{1}", newState.State, _backupRestoreState.State));

			BackupRestoreStates state;
			lock (_syncRoot)
			{
				state = _backupRestoreState.State;
			}

			// A backup or an upload can start from ReadyToReceive or from BackupReady, so a new
			// backup may replace a finished one.
			if ((state == BackupRestoreStates.ReadyToReceive) || (state == BackupRestoreStates.BackupReady))
			{
				// Backup was requested
				if (newState.State == BackupRestoreStates.BackupPending)
				{
					lock (_syncRoot)
					{
						// Make sure the firmware state cannot be changed for now
						_firmwareUpdateState.State = FirmwareUpdateStates.None;

						_backupRestoreState.State = BackupRestoreStates.PreparingBackup;
						_backupRestoreState.Error = null;
					}
					Report("Creating backup");

					// Wait for the file to be written
					string backupFilename;
					try
					{
						backupFilename = await CreateBackupFile();
					}
					catch (Exception ex)
					{
						ReportError("Backup creation failed: {0}", ex);
						lock (_syncRoot)
						{
							_backupRestoreState.State = BackupRestoreStates.ReadyToReceive;
							_backupRestoreState.Error = ErrorBackupUnableToApply;
							_firmwareUpdateState.State = FirmwareUpdateStates.ReadyToReceive;
						}
						return false;
					}

					// The file was writen out.
					lock (_syncRoot)
					{
						_backupFilePath = backupFilename;
						_backupRestoreState.State = BackupRestoreStates.BackupReady;
						_firmwareUpdateState.State = FirmwareUpdateStates.ReadyToReceive;
					}
					Report("Backup Ready");
					return true;
				}

				else if (newState.State == BackupRestoreStates.BackupUploading)
				{
					lock (_syncRoot)
					{
						_backupRestoreState.State = BackupRestoreStates.BackupUploading;
						_backupRestoreState.Error = null;
					}
					return true;
				}
			}

			// File was uploaded
			else if (state == BackupRestoreStates.BackupUploading)
			{
				// Restore was requested
				if (newState.State == BackupRestoreStates.RestorePending)
				{
                    lock (_syncRoot)
                    {
                        // A restore requested without an uploaded file fails with the validate
                        // error, and the state stays BackupUploading.
                        if (!File.Exists(ReceiveBackupPath))
                        {
                            Report("Restore without receiving file");
                            _backupRestoreState.Error = ErrorBackupUnableToValidate;
                            return false;
                        }

                        // Don't want to lose the firmware state
                        _firmwareUpdateState.State = FirmwareUpdateStates.None;

                        _backupRestoreState.State = BackupRestoreStates.RestoreRunning;
                    } // lock (_syncRoot)
                    Report("Restoring");

					// Restore the file(s)
					Exception result = await PlatformCommonOperations.Restore(ReceiveBackupPath, PlatformConfiguration.DataFolderPath, Report);
					Report("Restored Complete");
                    lock (_syncRoot)
                    {
                        if (result == null)
                        {
                            _backupRestoreState.Error = null;
                            _backupRestoreState.State = BackupRestoreStates.RestoreReady;
                            return true;
                        }
                        else
                        {
                            // An IOException is reported as unable to validate; any other failure
                            // is reported as unable to apply.
                            _backupRestoreState.Error = result is IOException ? ErrorBackupUnableToValidate : ErrorBackupUnableToApply;
                            _backupRestoreState.State = BackupRestoreStates.RestoreFailed;
                            return false;
                        }
                    }
                }
			}
			else if (state == BackupRestoreStates.RestoreReady)
            {
                // Set present to reboot into the upgraded system
                if (newState.State == BackupRestoreStates.RestartAfterRestore)
				{
					// That's it.
					Report("Restarting");
                    lock (_syncRoot)
                    {
                        _backupRestoreState.Error = null;
                        _backupRestoreState.State = BackupRestoreStates.RestartAfterRestore;
                    }
                    // Restart, this will set the state when back up.
					DoRestart(FirmwareUpdateStates.ReadyToReceive, BackupRestoreStates.ReadyToReceive);
					return true;
				}
			}


			// Final condition, all else has failed.  Do nothing and report the error.
			Report("Invalid backup command");
			lock (_syncRoot)
			{
				_backupRestoreState.Error = ErrorInvalidState;
			}
			return false;
		}

		/// <summary>
		/// Clear the state
		/// </summary>
		private void ClearFirmwareUpdate()
		{
			lock(_syncRoot)
			{
				_firmwareUpdateState.User = string.Empty;
				_firmwareUpdateState.UserLocation = string.Empty;
				_firmwareUpdateState.PercentFlashWrite = 0;
				_firmwareUpdateState.Version = null;
				_firmwareUpdateState.FileSize = null;
			}

			// Gone
			try 
			{
				if (File.Exists(this.ReceivedFirmwarePath))
				{
					File.Delete(ReceivedFirmwarePath);
				}
			}
			catch (Exception ex)
			{
				// A failure to delete is only logged, so clearing the state still counts as done.
				Logging.Log("Failed to clear the firmware file\n" + ex, EventLogEntryType.Error);
			}
		}

		/// <summary>
		/// This is the configuration returned from the platform util services, generally a ralteFen instance.
		/// </summary>
		public CameraStatus Configuration
		{
			get
			{
				return _services.Configuration;
			}
		}

	    public Task<HttpStatusCode> Configure(System.Collections.Generic.IEnumerable<CameraUpdateStatus> configuration)
		{
            return _services.Configure(configuration);
		}

        /// <summary>
        /// Restarts the firmware and, with permanent states, persists the state so that it can
        /// be restored when firmware reboots.
        /// </summary>
        /// <param name="fwStateAfterRestart"></param>
        /// <param name="bkStateAfterRestart"></param>
        private void DoRestart(FirmwareUpdateStates fwStateAfterRestart, BackupRestoreStates bkStateAfterRestart)
        {
            // Record the states to use after the restart
            lock (_syncRoot)
            {
                // The startup states are set before the log is flushed and before
                // SavePersistentState, so they are already stored when Restart runs.
                _services.PersistentState.StartupFirmwareState = fwStateAfterRestart;
                _services.PersistentState.StartupBackupState = bkStateAfterRestart;
            }
            _logFile.Flush();
            _services.SavePersistentState();
            _services.Restart(false);
        }
    }
}
