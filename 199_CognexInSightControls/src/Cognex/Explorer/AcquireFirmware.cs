/*
 * A dialog lets the user pick sensors for a firmware update, and FirmwareUpdateTask carries out
 * that update for one sensor. The dialog gives its selection control a filter and a
 * firmware-version reader, and caches the first available version for each sensor. Double-click or
 * the extra button asks for confirmation, closes with OK, and SelectedSensors then gives the
 * chosen devices. Each FirmwareUpdateTask runs a background-thread state machine: backup, firmware
 * load, reconnect countdown, restore, complete. Backup, load and restore each hold a
 * caller-supplied mutex only while that step runs. State, status and progress are guarded by
 * lock(this) so another thread can poll them, and once a terminal state is set it no longer
 * changes.
 */
namespace Cognex.Explorer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.InSight;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Edit;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.UI.Behavior;
    using Cognex.InSight.Explorer.Resources;

    /// <summary>
    /// Lets the user select the sensors whose firmware is to be updated.
    /// </summary>
    public partial class FirmwareUpdateSelectionDialog : Dialog
    {	
		/// <summary>
		/// Cache keyed by SensorID holding the first available firmware version; a sensor with no
		/// versions is stored as null and a failed query as empty, so each sensor is queried at
		/// most once per dialog.
		/// </summary>
		private readonly Dictionary<string, string> mSensorFirmare = new Dictionary<string, string>();
        /// <summary>
        /// Gates the load-time trace written in OnLoad.
        /// </summary>
        private static readonly TraceSwitch sTraceSwitch = new TraceSwitch("FirmwareUpdateDialog", "Trace Level");

        /// <summary>
        /// Needed for compatibility with WinForms GUI desginer
        /// </summary>
        public FirmwareUpdateSelectionDialog () : this (null, null)
        {}
        /// <summary>
        /// Creates the dialog for the given device enumerators and explorer context.
        /// </summary>
        /// <param name="sensorEnumerators">Enumerators that provide the sensors to choose from.</param>
        /// <param name="explorer">The explorer context.</param>
		public FirmwareUpdateSelectionDialog (ISolmetorDeviceEnumerator[] sensorEnumerators, ISolmetorExplorer explorer)
		{
			// Must run first because it creates ctlSensorSelect.
			this.InitializeComponent ();

			// Explorer is assigned before the delegates because GetFirmwareUpdateVersion reads
			// ctlSensorSelect.Explorer.
			this.ctlSensorSelect.Explorer = explorer;
            this.ctlSensorSelect.Filter = FilterSensor;
			this.ctlSensorSelect.ReadFirmwareUpdateVersion = GetFirmwareUpdateVersion;
			this.ctlSensorSelect.DeviceEnumerators = sensorEnumerators;
		}

		/// <summary>
		/// Checks the cache first; on a miss it asks the sensor for its available versions and
		/// caches the result even when it is null. Only SolmetorSensorUpdateException is caught;
		/// any other exception propagates and nothing is cached.
		/// </summary>
		private string GetFirmwareUpdateVersion(ISolmetorDevice sensor)
		{
		    string version;
            if (!mSensorFirmare.TryGetValue(sensor.SensorID, out version))
            {
                try
                {
                    string[] fupVersions = sensor.GetAvailableFirmwareVersions(ctlSensorSelect.Explorer);
                    if (fupVersions != null && fupVersions.Length > 0)
                    {
                        // Element 0 is taken as the update target, the same index btnUpdate_Click
                        // shows and UpdateFirmware installs; a null entry becomes empty.
                        version = fupVersions[0] ?? string.Empty;
                    }
                }
                catch (SolmetorSensorUpdateException)
                {
                    version = string.Empty;
                }
                mSensorFirmare[sensor.SensorID] = version;
            }
		    return version;
		}
        /// <summary>
        /// Returns true for a sensor that lacks Browse permission or has a null or empty update
        /// version, false otherwise; sensors failing the permission check are never queried for
        /// versions.
        /// </summary>
        private bool FilterSensor(ISolmetorDevice sensor)
        {
            if (!sensor.IsAllowed(SolmetorDeviceExplorerAction.Browse))
            {
                return true;
            }
            string firmwareUpdateVersion = GetFirmwareUpdateVersion(sensor);
            if (string.IsNullOrEmpty(firmwareUpdateVersion))
            {
                return true;
            }
            return false;
        }
        private void PerformAccept()
        {
            // DialogResult is set before Close so the caller sees OK.
            this.DialogResult = DialogResult.OK;
            this.Close ();
        }




        /// <summary>
		/// Gets the sensors to update
		/// </summary>
        public ISolmetorDevice[] SelectedSensors
		{
			get
			{
				return ctlSensorSelect.SelectedSensors;
			}
		}

		#region Implementation

		/// <summary>
		/// Builds one line per selected sensor, e.g. "    cam1: 5.1 -&gt; 6.0" when a Version
		/// attribute exists, else "    cam1 -&gt; 6.0". The versions are queried from each device
		/// directly, not through the cache. Sender and e are unused, so the double-click handler
		/// passes nulls.
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			string devices = "";
			foreach(ISolmetorDevice device in this.SelectedSensors)
			{
				// A newline goes only between entries, so the list has no trailing newline.
				if (devices.Length > 0)
					devices += '\n';
				// Add the sensor name to the confirmation message.
				string currentVersionString = device.Attributes["Version"] as string;
				string fupVersionString = device.GetAvailableFirmwareVersions(this.ctlSensorSelect.Explorer)[0];
                if (currentVersionString != null)
                {
                    devices += String.Format(CultureInfo.InvariantCulture, Strings.NL("    {0}: {1} -> {2}"), device.Name, currentVersionString, fupVersionString);
                }
                else
				{
                    devices += String.Format(CultureInfo.InvariantCulture, Strings.NL("    {0} -> {1}"), device.Name, fupVersionString);
				}
			}
            // The device list fills the resource message's placeholder; any reply other than OK
            // leaves the dialog open.
            SolmetorDialogResult userReply = SolmetorMessageBox.Show(this, string.Format(GlobalResources.GetString("FirmwareUpdate.Confirmation.Message"), devices),
                GlobalResources.GetString("FirmwareUpdate.Confirmation.Caption"), SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Question);
            if (userReply == SolmetorDialogResult.OK)
			{
				PerformAccept();
			}
		}
		
		#endregion

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			// The start tick is always taken, but elapsed time is computed and traced only when
			// the switch is at Info level or higher.
			long start = TelvarenPerformanceCounter.GetTicks();
			this.ctlSensorSelect.PopulateView(true);
			if (sTraceSwitch.TraceInfo)
			{
				long end = TelvarenPerformanceCounter.GetTicks();
				double elapsedMilliseconds = TelvarenPerformanceCounter.ElapsedMilliseconds(start, end);
				Trace.WriteLine(string.Format((IFormatProvider)null, "{0}.OnLoad() added {1:F2}ms to OnLoad.", this.GetType().FullName, elapsedMilliseconds));
			}
		}
		
		#region Behavior

		protected override void ReadWriteState(DialogState state)
		{
			// Requires state version 0, then reads or writes the selection control's saved state.
			state.ExpectVersion(0);
			state.ReadWrite(this.ctlSensorSelect);
		}
		#endregion


		#region Event Handling

		private void ctlSensorSelect_SelectedSensorsChanged(object sender, System.EventArgs e)
		{
			// The extra (Update) button is enabled only while at least one sensor is selected.
			this.pnlOkayCancel.ExtraEnabled = this.ctlSensorSelect.HasSelection;
		}

		private void ctlSensorSelect_DoubleClick(object sender, System.EventArgs e)
		{
            // Double-click goes through the same confirmation as the button.
            this.btnUpdate_Click(null, null);
		}
		#endregion
		
		/// <summary>
		/// Opens the help topic for this dialog when the user asks for help.
		/// </summary>
		private void FirmwareUpdateSelectionDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{

			SolmetorHelpProvider.ShowHelp( 
				hlpevent, 
				Strings.FirmwareUpdateSelectionDialogHelpTopic() 
				);

		}
	} //End  public class FirmwareUpdateSelectionDialog : Dialog

	/// <summary>
	/// Expected use: construct, Start, poll Done, Status and Progress, optionally Abort, then
	/// WaitForCompletion.
	/// </summary>
	internal class FirmwareUpdateTask
	{
		// Each instance of this class handles updating one camera, and all of the backing up
		// and restoring necessary for that process.  It holds each mutex lock only while
		// running the corresponding step.

		// A bunch of backups will be done really close together, so we have to ensure
		// that backup destination directory names are unique, using a numeric
		// extension (.000 - .999).
		private const int MAX_BACKUP_DIRECTORY_EXTENSION = 999;

		/// <summary>
		/// Written only inside SetProgress(state) under lock(this).
		/// </summary>
		private FirmwareUpdateState mCurrentState;
		private string mCurrentActivityString = "";
		private readonly ISolmetorDevice mSensorToUpdate;
		private readonly ISolmetorExplorer mExplorer;
		private string mBackupDirectory;
		/// <summary>
		/// Seconds returned by the firmware update, used as the number of one-second countdown
		/// ticks; it stays 0 if UpdateFirmware threw.
		/// </summary>
		private int mReconnectDelay;
		/// <summary>
		/// Progress from 0 to 100 within the current step; reset to 0 on every state change.
		/// </summary>
		private int mCurrentActivityProgress;
		/// <summary>
		/// Created by Start; WaitForCompletion requires that Start has created it.
		/// </summary>
		private Thread mTaskThread;

		private readonly Form mUpdateDialog;
		/// <summary>
		/// Any of these may be null, in which case RunTask runs the step without waiting.
		/// </summary>
		private readonly Mutex mBackupTaskLock;
		private readonly Mutex mFirmwareUpdateTaskLock;
		private readonly Mutex mRestoreTaskLock;

		public FirmwareUpdateTask(ISolmetorDevice sensorToUpdate, ISolmetorExplorer explorer, Form updateDialog,
								  Mutex backupMutex, Mutex fwUpdateMutex, Mutex restoreMutex)
		{
			this.mSensorToUpdate = sensorToUpdate;
			this.mExplorer = explorer;

			this.mUpdateDialog = updateDialog;
			this.mBackupTaskLock = backupMutex;
			this.mFirmwareUpdateTaskLock = fwUpdateMutex;
			this.mRestoreTaskLock = restoreMutex;
		}

		/// <summary>
		/// True for the four terminal states; Run stops looping on any of them.
		/// </summary>
		public bool Done
		{
			get
			{
				lock( this )
				{
					switch( State )
					{
						case FirmwareUpdateState.FupKeyRequired:
						case FirmwareUpdateState.Error:
						case FirmwareUpdateState.Aborted:
						case FirmwareUpdateState.Complete:
							return true;
						default:
							return false;
					}
				}
			}
		}

		public string Status
		{
			get
			{
				lock( this )
				{
					return this.mCurrentActivityString;
				}
			}
		}

		/// <summary>
		/// Maps step progress onto an overall 0-100 scale: backup 0-10, load 10-75, reconnect
		/// 75-90, restore 90-100. For example, LoadingFirmware at 40 gives 10 + ceil(26.0) = 36.
		/// Starting and unknown states give 0.
		/// </summary>
		public int Progress
		{
			get
			{
				if ( Done )
				{
					return 100;
				}

				switch( State )
				{
					case FirmwareUpdateState.WaitingToBackup:
						return 0;

					case FirmwareUpdateState.BackingUp:
						// Backup at 37 gives ceil(3.7) = 4.
						return (int) Math.Ceiling( 0.1 * mCurrentActivityProgress );

					case FirmwareUpdateState.WaitingToUpdate:
						return 10;
						
					case FirmwareUpdateState.LoadingFirmware:
						return 10 + (int) Math.Ceiling( 0.65 * (double) mCurrentActivityProgress );

					case FirmwareUpdateState.WaitingToReconnect:
						return 75 + (int) Math.Ceiling( 0.15 * mCurrentActivityProgress );

					case FirmwareUpdateState.WaitingToRestore:
						return 90;

					case FirmwareUpdateState.Restoring:
						return 90 + (int) Math.Ceiling( 0.1 * mCurrentActivityProgress );

					default:
						return 0;
				}
			}
		}

		public ISolmetorDevice Sensor
		{
			get { return this.mSensorToUpdate; }
		}

		public FirmwareUpdateState State
		{
			get
			{
				lock( this )
				{
					return this.mCurrentState;
				}
			}
		}

		////////////////////////////////////////////////////////////////////////////////
		public void Start()
		{
			// Has no effect on a finished task; Starting is set before the thread exists so the
			// first RunNextTask matches its first case.
			if ( !this.Done )
			{
				this.SetProgress( FirmwareUpdateState.Starting );
				mTaskThread = new Thread( new ThreadStart( Run ) );
			    // The worker copies the caller's cultures so status strings match the UI language.
			    mTaskThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			    mTaskThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				// As a background thread it does not keep the process alive.
				mTaskThread.IsBackground = true;
				mTaskThread.Start();
			}
		}

		////////////////////////////////////////////////////////////////////////////////
		public void Abort()
		{
			// Only sets the state. The worker notices between steps, after acquiring a step mutex,
			// in HandleProgress, and during the countdown. It does nothing if the task has already
			// finished.
			this.SetProgress( FirmwareUpdateState.Aborted, Strings.FirmwareUpdateTaskAbortedMessage() );
		}

		/// <summary>
		/// Waits for the worker thread to finish, aborting it after a timeout
		/// </summary>
		public void WaitForCompletion()
		{
			// Gratuitously long delay for backup and restore to complete (this should NEVER happen)
			mTaskThread.Join( 30000 );
			// After a 30-second join, a thread still running is aborted.
			if ( mTaskThread.IsAlive )
			{
				mTaskThread.Abort();
			}
		}

		////////////////////////////////////////////////////////////////////////////////
		private void Run()
		{
			// Any exception escaping a step ends the task in Error with that exception's message.
			try
			{
				while( !this.Done )
				{
					this.RunNextTask();
				}
			}
			catch ( System.Exception e )
			{
				this.SetError( e.Message );
			}
		}

		/// <summary>
		/// Each call advances one step from the current state. Both the waiting and running state
		/// of a step lead on to the next, so a step that returns early without changing state, such
		/// as Backup without permission, still moves forward.
		/// </summary>
		private void RunNextTask()
		{
			switch( this.State )
			{
				case FirmwareUpdateState.Starting:
					RunTask( FirmwareUpdateState.WaitingToBackup, FirmwareUpdateState.BackingUp, mBackupTaskLock, Backup );
					break;

				case FirmwareUpdateState.WaitingToBackup:
				case FirmwareUpdateState.BackingUp:
					RunTask( FirmwareUpdateState.WaitingToUpdate, FirmwareUpdateState.LoadingFirmware, mFirmwareUpdateTaskLock, UpdateFirmware );
					break;

				case FirmwareUpdateState.WaitingToUpdate:
				case FirmwareUpdateState.LoadingFirmware:
					// The reconnect countdown takes no mutex, so it can overlap other tasks'
					// steps.
					this.UpdateTaskProgress( FirmwareUpdateState.WaitingToReconnect );
					WaitToReconnect();
					break;

				case FirmwareUpdateState.WaitingToReconnect:
					RunTask( FirmwareUpdateState.WaitingToRestore, FirmwareUpdateState.Restoring, mRestoreTaskLock, Restore );
					break;

				case FirmwareUpdateState.WaitingToRestore:
				case FirmwareUpdateState.Restoring:
					this.UpdateTaskProgress( FirmwareUpdateState.Complete );
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Enters the wait state, blocks on the step's mutex, checks again for an abort that came
		/// during the wait, then enters the run state and runs the step. The finally block releases
		/// the mutex even when the step throws.
		/// </summary>
		private void RunTask( FirmwareUpdateState waitState, FirmwareUpdateState runState, Mutex runLock, MethodInvoker task )
		{
			// First go into the "waiting to do something" state
			this.UpdateTaskProgress( waitState );

			// Wait to get into our queue...
			try
			{
				if (runLock != null)
				{
					runLock.WaitOne();
				}

				// Someone might have aborted our operation while we were waiting
				if ( this.Done )
				{
					return;
				}

				this.UpdateTaskProgress( runState );
				task.Invoke();
			}
			finally
			{
				if (runLock != null)
				{
					runLock.ReleaseMutex();
				}
			}
		}

		/// <summary>
		/// Only states with a message replace the status text; the others keep the previous one.
		/// </summary>
		private void UpdateTaskProgress( FirmwareUpdateState state )
		{
			string message = this.GetMessage( state );

			if ( message != null )
			{
				this.SetProgress( state, message );
			}
			else
			{
				this.SetProgress( state );
			}
		}

		private string GetMessage( FirmwareUpdateState state )
		{
			switch( state )
			{
				case FirmwareUpdateState.WaitingToBackup:
					return Strings.FirmwareUpdateTaskWaitingToBackupMessage();

				case FirmwareUpdateState.WaitingToUpdate:
					return Strings.FirmwareUpdateTaskWaitingToUpdateMessage();

				case FirmwareUpdateState.WaitingToReconnect:
					return Strings.FirmwareUpdateTaskWaitingToReconnectMessage();

				case FirmwareUpdateState.WaitingToRestore:
					return Strings.FirmwareUpdateTaskWaitingToRestoreMessage();

				case FirmwareUpdateState.Complete:
					return Strings.FirmwareUpdateTaskCompleteMessage();

				default:
					return null;
			}
		}

		/// <summary>
		/// Without SoftwareManage permission it returns silently, leaving mBackupDirectory null;
		/// Restore checks the same permission, so it also skips.
		/// </summary>
		private void Backup()
		{
			// Its perfectly possible that there's nothing to do for this sensor.  No error message, if there's nothing to do, we should just bail out
			if ( !this.mSensorToUpdate.IsAllowed( SolmetorDeviceExplorerAction.SoftwareManage ) )
			{
				return;
			}

			// Get or create the backup directory, then call the sensor's save operations
			try
			{
				// Need to strip forbidden characters out of the subdirecotry, such as ':' from sysver port component
				mBackupDirectory = GetNewBackupDir( this.mSensorToUpdate.Name,
					                              (string) this.mExplorer.GetExplorerOptions()["BackupDirectory"] );
				// Null means all 1000 numbered names for this sensor already exist.
				if ( mBackupDirectory == null )
				{
					this.SetError(string.Format(CultureInfo.CurrentCulture, GlobalResources.GetString("err.6046"), this.mSensorToUpdate.Name));
					return;
				}

				if ( !Directory.Exists( mBackupDirectory ) )
				{
					Directory.CreateDirectory( mBackupDirectory );
				}
			}
			catch
			{
				this.SetError(string.Format(CultureInfo.CurrentCulture, GlobalResources.GetString("err.6011"), this.mSensorToUpdate.Name));
				return;
			}
			
			// Backup the sensor job to the directory
			try
			{
				// The same FirmwareDownload flag is passed to Restore.
				Hashtable tParams = new Hashtable();
                tParams[Strings.NL("FirmwareDownload")] = true;

				// HandleProgress is passed as the callback so progress is reported and an abort
				// can be seen during the backup.
				this.mSensorToUpdate.Backup( this.mExplorer, mBackupDirectory, tParams, mUpdateDialog, HandleProgress );
			}
			catch( SolmetorSensorBackupException ex )
			{
				this.SetError( ex.Message );
			}
		}

		// Returns the path of a new backup directory that does not exist yet, or null if none is free
		internal static string GetNewBackupDir( string hostName, string baseDir )
		{
			// ':' is replaced by '+', e.g. "cam:1" becomes "cam+1".
			string safeHostName = hostName.Replace( ':', '+' );
			string backupDir = Path.Combine( baseDir, safeHostName );
			int highestCollision = 0;
			
			// See if there's a directory we can use
			// All of these tests are local
			for ( int i = 0; i <= MAX_BACKUP_DIRECTORY_EXTENSION; i++ )
			{
				// The "000" format pads to three digits, e.g. 7 becomes "007".
				string extension = i.ToString( "000", CultureInfo.CurrentCulture );
				backupDir = Path.Combine( baseDir, safeHostName + "." + extension );
				if ( Directory.Exists( backupDir ) )
				{
					highestCollision = i + 1;
				}
			}

			if (highestCollision > MAX_BACKUP_DIRECTORY_EXTENSION)
			{
				backupDir = null;
			}
			else
			{
				backupDir = Path.Combine(baseDir, safeHostName + "." + highestCollision.ToString("000", CultureInfo.CurrentCulture));
			}

			return backupDir;
		}

		private void UpdateFirmware()
		{
			try
			{
				// Installs the first available version, the one the selection dialog showed, and
				// keeps the returned reconnect delay.
				mReconnectDelay = this.mSensorToUpdate.UpdateFirmware(
					this.mExplorer,
					this.mSensorToUpdate.GetAvailableFirmwareVersions(this.mExplorer)[0],
					HandleProgress
				);
			}
			catch ( SolmetorSensorUpdateException ex )
			{
				// A missing key ends in its own terminal state instead of Error.
				if (ex.FupKeyRequired)
					this.SetNeedKeyError( ex.Message );
				else
					this.SetError( ex.Message );

			}
		}

		private void WaitToReconnect()
		{
			// With a delay of 20, the tick at i = 5 shows 15 seconds left and progress 25. A delay
			// of 0 skips the loop. Done is checked before and after each sleep, so an abort is
			// noticed within about a second.
			for ( int i = 1; i <= mReconnectDelay && !this.Done; ++i )
			{
				Thread.Sleep( 1000 );
				if ( this.Done )
				{
					break;
				}
				string message = Strings.FirmwareUpdateWaitingToReconnectCountdown( mReconnectDelay - i );
				this.SetProgress( i * 100 / mReconnectDelay, message );
			}
		}

		private void Restore()
		{
			// Its perfectly possible that there's nothing to do for this sensor.  No error message, if there's nothing to do, we should just bail out
			if ( !this.mSensorToUpdate.IsAllowed( SolmetorDeviceExplorerAction.SoftwareManage ) || !this.mSensorToUpdate.IsAllowed( SolmetorDeviceExplorerAction.Restore ) )
			{
				return;
			}
			string readableMessage = Strings.FirmwareUpdateErrorWhileRestoring();

			// Null here means the backup was skipped or failed, and a missing directory means it
			// was removed; either case ends in Error.
			if ( mBackupDirectory == null || !Directory.Exists(mBackupDirectory) )
			{
				this.SetError(readableMessage + string.Format(CultureInfo.CurrentCulture, GlobalResources.GetString("err.6015"), this.mSensorToUpdate.Name));
				return;
			}

			// Try restoring to that camera
			try
			{
				Hashtable tParams = new Hashtable();
                tParams[Strings.NL("FirmwareDownload")] = true;
				this.mSensorToUpdate.Restore( this.mExplorer, mBackupDirectory, tParams, mUpdateDialog, HandleProgress );
			}
			catch( SolmetorSensorRestoreException ex )
			{
				this.SetError( readableMessage + ex.Message );
			}
		}

		/// <summary>
		/// Handles progress updates from the sensor while it is saving or restoring
		/// </summary>
		private bool HandleProgress( string message, string shortMessage, int progress )
		{
			// Returns true once the task has reached a terminal state, false otherwise, and
			// records progress only while it is still running.
			if ( this.Done )
			{
				return true;
			}

			// Only the short message is shown as status; the long message is ignored.
			this.SetProgress( progress, shortMessage );

			return false;
		}

		////////////////////////////////////////////////////////////////////////////////
		private void SetProgress( FirmwareUpdateState state, string message )
		{
			// The terminal check runs under the lock so an Error, Aborted or Complete state and
			// its message are never overwritten. The lock is re-entrant, so the nested SetProgress
			// call is fine.
			lock(this)
			{
				if ( this.Done )
				{
					return;
				}
				this.SetProgress( state );
				// Removes the Strings.NL form of the two-character sequence backslash-n and real
				// newline characters, so the status fits on one line.
				this.mCurrentActivityString = message.Replace( Strings.NL("\\n"), "" ).Replace( "\n", "" );
			}
		}

		private void SetProgress( FirmwareUpdateState state )
		{
			lock(this)
			{
				if ( !this.Done )
				{
					this.mCurrentState = state;
					// Each new state starts its step progress at 0.
					this.mCurrentActivityProgress = 0;
				}
			}
		}

		private void SetProgress( int progress, string message )
		{
			// There is no Done check here; the callers check Done before calling.
			lock(this)
			{
				this.mCurrentActivityProgress = progress;
				this.mCurrentActivityString = message.Replace( Strings.NL("\\n"), "" ).Replace( "\n", "" );
			}
		}

		private void SetError( string message )
		{
			// Error is terminal, so this message is kept as the final status.
			this.SetProgress( FirmwareUpdateState.Error, message );
		}

		private void SetNeedKeyError( string message)
		{
			this.SetProgress( FirmwareUpdateState.FupKeyRequired, message);
		}
	}
} //End namespace Cognex.Explorer
