using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using Cognex.InSight.Ftp;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight
{
	/// <summary>
	/// Provides access to the file system on an In-Sight sensor.
	/// </summary>
	/// 
	/// <remarks>
	/// <para>
	/// You obtain an instance of this class from the <see cref="SolmetorInSight.CreateFileManager"/> class.  The instance is available to manipulate
	/// the sensor's file system after you obtained it (you do not have to connect to the sensor).
	/// </para>
	/// <para>
	/// This class provides file and job manipulation routines 
	/// such as:
	/// <list type="unordered">
	/// <item>Copying files between the PC and the sensor's file system.</item>
	/// <item>Loading/Saving job files.</item>
	/// <item>Getting a directory listing of the file system on the sensor.</item>
	/// <item>Renaming/removing files on the sensor.</item>
	/// </list>
	/// </para>
	/// </remarks>
	///
	/// <note>
	/// The Cognex.InSight.Ftp namespace provides direct access to the FTP protocol and can also
	/// be used for direct file system access.
	/// </note>
	/// 
	/// <example>
	/// This example shows how to connect the <see cref="SolmetorInSight"/> object to a sensor at IP address
    /// 192.168.0.1, obtain the <see cref="SolmetorFileManager"/>, load a job file, save a job file to the insightdata
    /// directory of the sensor and copy that same job file to the local computer.
	/// <code>
	/// public class LoadSaveJobSleepIntervalExample
	/// {
	///		private SolmetorInSight mInSight;
	///		private SolmetorFileManager mFileManager;
	///
	///		public static void DoIt()
	///		{
	///			new LoadSaveJobSleepIntervalExample().Run();
	///		}
	///
	///		private void Run()
	///		{
	///			mInSight = new SolmetorInSight();
	///			mInSight.Connect( "192.168.0.1", SolmetorConnectType.Normal );
	///
	///			mFileManager = mInSight.CreateFileManager();
	///
	///			// Start the sleep interval before doing our file transfers.
	///			DateTime startTime = DateTime.UtcNow;
	///
	///			// Load a job file from the local computer.
	///			mFileManager.LoadJobFile( @"c:\Program Files\Cognex\VisionSoftware\Job files\MyJob.job" );
	///
	///			// Save the job file to the sensor (in the insightdata directory).
	///			mFileManager.SaveJobFile( "MyJob2.job" );
	///
	///			// Copy the saved job file from the sensor (in the insightdata directory)
	///			// to the local computer.
	///			mFileManager.GetFileFromInSight( @"c:\AnotherDirectory\AnotherJobFile.job", "MyJob2.job" );
	///
	///			TimeSpan elapsedTime = ( DateTime.UtcNow - startTime );
	///
	///			// If we used less time than needed to satisfy our minimum sleep interval
	///			// then we have to sleep the remainder of that time.
	///			if ( elapsedTime.TotalMilliseconds < 1900 )
	///			{
	///				Thread.Sleep( (int) ( 1900 - elapsedTime.TotalMilliseconds ) );
	///			}
	///
	///			mInSight.Disconnect();
	///		}
	///	}
	/// </code>
	/// </example>
	[Serializable]
	[Guid( "8AD87E17-ADF5-4fab-A1EB-CA8E8367B290" )]
	public sealed class SolmetorFileManager : MarshalByRefObject
	{
		/// <summary>
		/// Shared by every instance and built on the first ComputeCRC call. It holds 256 entries,
		/// one per possible byte value.
		/// </summary>
		private static int[] sCRCTable;

		/// <summary>
		/// The SolmetorInSight object that created the object. 
		/// </summary>
		[NonSerialized]
		private readonly SolmetorInSight mInSight;

		/// <summary>
		/// The SolmetorIspClient object that is mInSight's SolmetorIspClient.
		/// </summary>
		[NonSerialized]
		private readonly SolmetorIspClient mIsp;

		/// <summary>
		/// Create an instance of the file manager.
		/// </summary>
		internal SolmetorFileManager( SolmetorInSight insight )
		{
			// Keep the creating connection so that every operation can check its State,
			// credentials and address at the time of the call.
			mInSight = insight;
			// Cached once here. Every job, image and event call below goes through this ISP client
			// rather than through FTP.
			mIsp = insight.GetInternalIsp();
		}

		/// <summary>
		/// This method copies a file from the local computer to the In-Sight sensor.
		/// </summary>
		/// <remarks>
		/// <para>
		/// A file stream will be opened on the local file.  This method supports copying files
		/// from any location to the sensor, however the user must have sufficient privileges to
		/// be able to read the file.
		/// </para>
		/// <para>
		/// A file stream will then be opened on the remote file, as long as the user has sufficient
		/// privileges and the length of the file name is not too high, the contents of the local
		/// file will be written to the sensor.  If the remote file already exists it will
		/// be overwritten.
		/// </para>
		/// <para>
		/// When using one of the overloads that stores the file on the sensor's
		/// hard drive, the file can not exceed the storage size of that drive.
		/// </para>
		/// <para>
		/// The length of the file name on the sensor is based on the maximum directory plus file
		/// name length limit.  The total number of characters in the directory 
		/// and file name can not exceed a certain limit.
		/// </para>
		/// <para>
		/// It is possible to copy certain files to a sensor old firmware.  The sensor only allows
		/// certain types of files to be copied using the old firmware.  For the process to work
		/// correctly the file must have one of the following extensions (not case-sensitive):
		/// .job, .jpg, .bmp and .ddl.  The job, jpg and bmp need to be in the insightdata subdirectory
		/// and the ddl file needs to be in the ddl directory.
		/// </para>
		/// This method is synchronous.
		/// </remarks>
		/// <param name="localFilename">The name for the local file.  This may contain a partial path relative to the local execution directory or a full path.</param>
		/// <param name="remoteFilename">The name for the remote file.  On newer firmware, this can be a partial path relative to the working directory.</param>
		/// <exception cref="SolmetorNotConnectedException">No longer connected to the sensor.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		/// <exception cref="FileNotFoundException"><paramref name="localFilename"/> was not found.</exception>
		/// <exception cref="ArgumentException">The value passed in for <paramref name="remoteFilename"/> is invalid.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed.</exception>
		public void SendFileToInSight( string localFilename, string remoteFilename )
		{
			// Null names become empty strings so the checks and the FTP layer below never see
			// null.
			localFilename = localFilename ?? "";
			remoteFilename = remoteFilename ?? "";

			// The state is checked before the file name, so a closed connection reports
			// SolmetorNotConnectedException even when the name is also bad.
			if ( mInSight.State == SolmetorInSightState.Closed )
			{
				throw new SolmetorNotConnectedException();
			}

			// Only the part after the last '/' is measured against the sensor's limit. The
			// directory part is not counted.
			VerifyRemoteFilename( remoteFilename );

			// Each call opens its own FTP session and disposes it on exit, so no FTP connection
			// outlives the call, even when the transfer throws.
			using ( SolmetorFtpClient ftpClient = new SolmetorFtpClient( this ) )
			{
				// The FTP session reuses the connection's address, FTP port and credentials.
				ConnectFtpUsingInSight( ftpClient );

				ftpClient.SendFileToInSight( localFilename, remoteFilename );
			}
		}

		/// <summary>
		/// This method loads an image file into the sensor's live buffer.
		/// </summary>
		/// <remarks>
		/// <para>
		/// In order to load an image, the sensor must be offline (<see cref="SolmetorInSight.State"/>).   When you send
		/// an image to In-Sight display, it will create a new offline job on the sensor.
		/// </para>
		/// <para>
		/// This method is synchronous.
		/// </para>
		/// </remarks>
		/// <param name="localFilename">The name for the local file.  This may contain a partial path relative to the local execution directory or a full path.</param>
		/// <exception cref="SolmetorNotConnectedException">No longer connected to the sensor.</exception>
		/// <exception cref="SolmetorNotOfflineException">The sensor must be offline to send an image to In-Sight.</exception>
		/// <exception cref="InvalidOperationException">Must have the Playback License on the emulator to load an image.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		/// <exception cref="FileNotFoundException"><paramref name="localFilename"/> was not found.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed.</exception>
		/// <exception cref="SolmetorRejectedJobOnLoadException">Loading a job has been rejected by a remote client's policy on load, as specified in the Vision Controls license agreement.</exception>
		public void SendImageToInSight( string localFilename )
		{
			localFilename = localFilename ?? "";

			if ( mInSight.State == SolmetorInSightState.Closed )
			{
				throw new SolmetorNotConnectedException();
			}

			// Closed is tested first so that a dropped connection is not reported as merely "not
			// offline".
			if ( mInSight.State != SolmetorInSightState.Offline )
			{
				throw new SolmetorNotOfflineException();
			}

			// The emulator accepts images only with the playback feature licensed. A real sensor
			// skips this check.
			if ( mIsp.Settings.SystemType == SolmetorHostType.InSightEmulator &&
				 !SolmetorFeatureLicense.IsEmulatorPlaybackLicensed() )
			{
				throw new InvalidOperationException( Strings.ImageToEmulatorException() );
			}

			// Images go through the ISP load-buffer command, not FTP.
			mIsp.SendLoadBuf( localFilename );
		}

		/// <summary>
		/// This method obtains a file from the sensor.
		/// </summary>
		/// <remarks>
		/// <para>
		/// A file stream will be opened on the On-Sight system's file.  As long as sufficient
		/// privileges have been granted to allow the file to be read and as long as the user
		/// has read/write access locally to create and write the new file (if the file already
		/// exists it will be overwritten) the file will be copied from the On-Sight system.
		/// </para>
		/// <para>
		/// This method is synchronous.
		/// </para>
		/// </remarks>
		/// <param name="localFilename">The name for the local file.  This may contain a partial path relative to the local execution directory or a full path.</param>
		/// <param name="remoteFilename">The name for the remote file.  On newer firmware, this can be a partial path relative to the working directory.</param>
		/// <exception cref="SolmetorNotConnectedException">No longer connected to the sensor.</exception>
		/// <exception cref="FileNotFoundException"><paramref name="remoteFilename"/> was not found.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		/// <exception cref="UnauthorizedAccessException">User does not have permission to access <paramref name="localFilename"/>.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed.</exception>
		public void GetFileFromInSight( string localFilename, string remoteFilename )
		{
			localFilename = localFilename ?? "";
			remoteFilename = remoteFilename ?? "";

			if ( mInSight.State == SolmetorInSightState.Closed )
			{
				throw new SolmetorNotConnectedException();
			}

			using ( SolmetorFtpClient ftpClient = new SolmetorFtpClient( this ) )
			{
				ConnectFtpUsingInSight( ftpClient );

				ftpClient.GetFileFromInSight( localFilename, remoteFilename );
			}
		}

		/// <summary>
		/// This method removes a file from the sensor.
		/// </summary>
		/// <param name="remoteFilename">The name of the remote file.  On newer firmware, this can be a partial path relative to the working directory.</param>
		/// <exception cref="SolmetorNotConnectedException">No longer connected to the sensor.</exception>
		/// <exception cref="SolmetorFileNotFoundException">Unable to find <paramref name="remoteFilename"/> on the sensor.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed.</exception>
		public void RemoveFile( string remoteFilename )
		{
			remoteFilename = remoteFilename ?? "";

			if ( mInSight.State == SolmetorInSightState.Closed )
			{
				throw new SolmetorNotConnectedException();
			}

			using ( SolmetorFtpClient ftpClient = new SolmetorFtpClient( this ) )
			{
				ConnectFtpUsingInSight( ftpClient );

				ftpClient.RemoveFile( remoteFilename );
			}
		}

		/// <summary>
		/// This method gets a list of files on the working directory of the sensor.
		/// </summary>
		/// <remarks>
		/// If not connected to a sensor, this method will return null instead of throwing an exception.
		/// </remarks>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed.</exception>
		public string[] GetFileList()
		{
			// A closed connection yields null here, not an exception, unlike the other members.
			// Callers must handle null.
			if ( mInSight.State == SolmetorInSightState.Closed )
			{
				return null;
			}

			using ( SolmetorFtpClient ftpClient = new SolmetorFtpClient( this ) )
			{
				ConnectFtpUsingInSight( ftpClient );

				return ftpClient.GetFileList();
			}
		}

		/// <summary>
		/// This method loads a job file from the sensor.
		/// </summary>
		/// <remarks>
		/// <para>
		/// If the job argument doesn't have a path specified, it will look in the insightdata
		/// directory for the file.  If you specify a path, it must either be relative to the execution
		/// directory of your application, or an absolute path.
		/// </para>
		/// <para>
		/// If the file is not found on the sensor, a <see cref="SolmetorFileNotFoundException"/> is thrown.
		/// </para>
		/// <para>
		/// After this command completes, the image and spreadsheet will be updated.  Your top level
		/// job should have its callbacks set before loading the job file, so they'll be able to intercept
		/// things like the VIEW_REFRESH and SPREADSHEET_REFRESH messages.
		/// </para>
		/// <para>
		/// When loading a job to an emulator, this method is not supported in Manual or Record -
		/// Snap Only modes.  It's supported in all other modes.
		/// </para>
		/// <para>
		/// This method is synchronous.
		/// </para>
		/// </remarks>
		/// <param name="remoteFilename">This may contain a partial path relative to the current working directory on the sensor or a full path.</param>
		/// <exception cref="SolmetorNotConnectedException">No longer connected to the sensor.</exception>
		/// <exception cref="SolmetorNotOfflineException">Attempted to load a job file into a sensor that isn't offline.</exception>
		/// <exception cref="ArgumentException">Specified a filename without the Job extension.</exception>
		/// <exception cref="SolmetorFileNotFoundException">Could not find <paramref name="remoteFilename"/> file on the sensor.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		/// <exception cref="SolmetorRejectedJobOnLoadException">Loading a job has been rejected by a remote client's policy on load, as specified in the Vision Controls license agreement.</exception>
		public void LoadJobFile( string remoteFilename )
		{
			// Uses the credentials the connection logged in with.
			LoadJobFile( remoteFilename, mInSight.Username, mInSight.Password );
		}

		/// <summary>
		/// This method loads a job file from the sensor.
		/// </summary>
		/// <remarks>
		/// <inheritdoc cref="LoadJobFile(String)" select="remarks/para[position()!=last()]"/>
		/// </remarks>
		/// <param name="remoteFilename">This may contain a partial path relative to the current working directory on the sensor or a full path.</param>
		/// <param name="username">The name of the account to access the fileset that the job was saved to.</param>
		/// <param name="password">The password of the account to access the fileset that the job was saved to.</param>
		/// <exception cref="SolmetorNotConnectedException">No longer connected to the sensor.</exception>
		/// <exception cref="SolmetorNotOfflineException">Attempted to load a job file into a sensor that isn't offline.</exception>
		/// <exception cref="ArgumentException">Specified a filename without the Job extension.</exception>
		/// <exception cref="SolmetorFileNotFoundException">Could not find <paramref name="remoteFilename"/> file on the sensor.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		/// <exception cref="SolmetorRejectedJobOnLoadException">Loading a job has been rejected by a remote client's policy on load, as specified in the Vision Controls license agreement.</exception>
		/// <exception cref="SolmetorUserAccountException">Not able to log in using the user account specified.</exception>
		public void LoadJobFile( string remoteFilename, string username, string password )
		{
			remoteFilename = remoteFilename ?? "";
			username = username ?? "";
			password = password ?? "";

			// The extension check ignores case and runs before the state checks, so a name without
			// ".job" throws ArgumentException even when disconnected.
			if ( !remoteFilename.ToLower( CultureInfo.InvariantCulture ).EndsWith( Strings.NL( ".job" ) ) )
			{
				throw new ArgumentException( Strings.RequiresJobFile() );
			}

			if ( mInSight.State == SolmetorInSightState.Closed )
            {
                throw new SolmetorNotConnectedException();
            }
			
			if ( mInSight.State != SolmetorInSightState.Offline )
            {
                throw new SolmetorNotOfflineException();
			}

			// If it doesn't start with ftp: then treat it as a local file name.
			if ( !remoteFilename.StartsWith( Strings.NL( "ftp:" ) ) )
			{
				// The listing request fills mIsp.FileList, which is read on the next line. The
				// request must complete before that read.
				mIsp.SendRequestFileList( Strings.NL( "job" ), Strings.NL( "" ), username, password );

				SolmetorFileCollection fileList = mIsp.FileList;
				bool fileFound = false;

				foreach ( SolmetorFile file in fileList )
				{
					// The whole string must match, ignoring case. A name that carries a directory
					// part matches only if the listing reports names in the same form.
					if ( file.Name.ToLower( CultureInfo.InvariantCulture ) == remoteFilename.ToLower( CultureInfo.InvariantCulture ) )
					{
						fileFound = true;
						break;
					}
				}

				// Report a missing job before sending the load command, so the caller gets
				// SolmetorFileNotFoundException rather than a failure from the sensor.
				if ( !fileFound )
				{
					throw new SolmetorFileNotFoundException( remoteFilename );
				}
			}

			mIsp.SendLoadFile( remoteFilename, username, password );
		}

		/// <summary>
		/// This method creates a new job file in the sensor's buffer.
		/// </summary>
		/// <remarks>
		/// This command creates a new job on the sensor based on the current
		/// connection's <see cref="SolmetorInSightConnectEvent"/> QueryCallback specified information.
		/// <para>
		/// This method is synchronous.
		/// </para>
		/// </remarks>
		/// <exception cref="SolmetorNotConnectedException">No longer connected to the sensor.</exception>
		/// <exception cref="SolmetorNotOfflineException">Attempted to create a job on a sensor that is not offline.</exception>
		public void CreateNewJob()
		{
			if ( mInSight.State == SolmetorInSightState.Closed )
			{
				throw new SolmetorNotConnectedException();
			}
			if ( mInSight.State != SolmetorInSightState.Offline )
			{
				throw new SolmetorNotOfflineException();
			}

			// Exceptions that are already SolmetorException pass through unchanged. Any other failure
			// is wrapped as SolmetorNetworkException.
			try
			{
				mIsp.CreateNewJob();
			}
			catch ( SolmetorException )
			{
				throw;
			}
			catch ( Exception ex )
			{
				throw new SolmetorNetworkException( ex );
			}

			// Let the world know about this event.
			mIsp.EventManager.LoadCompleted.AddEvent( new SolmetorLoadCompletedEventArgs( true, true, true, mIsp.ConnectionCookie ) );
		}

		/// <summary>
		/// This method saves a job file to the In-Sight working directory.
		/// </summary>
		/// <remarks>
		/// <para>
		/// If you are running the firmware on an In-Sight emulator, this command is not supported in
		/// Manual or Record - Snap Only modes, but is supported in all other modes.
		/// </para>
		/// <para>
		/// Attempts to save a job while the sensor is online will fail and throw a <see cref="SolmetorNotOfflineException"/>.
		/// </para>
		/// <para>
		/// When supported, this command will move all the images in the VideoRam to the jobs directory in
		/// the local filesystem if there's room; if necessary, it'll also save the selected ROI.
		/// </para>
		/// <para>
		/// This method sends a command to the sensor telling it to save the job.  Due to its 
		/// nature, there isn't currently a way for this method to know when the job has been saved.
		/// Therefore, you should be sure to wait at least 5 seconds after calling this 
		/// method before you try to perform any operations on the sensor.
		/// </para>
		/// </remarks>
		/// <exception cref="SolmetorNotConnectedException">No longer connected to the sensor.</exception>
		/// <exception cref="SolmetorNotOfflineException">The sensor must be offline to save jobs to the file system.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		/// 
		/// <param name="remoteFilename">Name of the remote file where you're saving your job. On newer firmware, this can be a partial path relative to the working directory.</param>
		public void SaveJobFile( string remoteFilename )
		{
			remoteFilename = remoteFilename ?? "";

			if ( mInSight.State == SolmetorInSightState.Closed )
			{
				throw new SolmetorNotConnectedException();
			}
			
			// Saving while online is allowed only when the ISP client reports that the sensor
			// supports it.
			if ( ( mInSight.State != SolmetorInSightState.Offline ) && ( !mIsp.CanSaveJobsWhileOnline ) )
			{
				throw new SolmetorNotOfflineException();
			}

			VerifyRemoteFilename( remoteFilename );

			// Polls every 50 ms until event processing resumes. This wait has no upper bound.
			while ( mIsp.EventManager.EventsBlocked )
			{
				Thread.Sleep( 50 );
			}

			int i = remoteFilename.IndexOf( mInSight.RemoteIPAddressString );
			if ( i != -1 )
			{
				int j = i + mInSight.RemoteIPAddressString.Length + 1;
				// If the address ends the string, j reaches or passes the length and the name is
				// left unchanged rather than becoming empty.
				if ( j < remoteFilename.Length )
				{
					remoteFilename = remoteFilename.Substring( j );
				}
			}

			// As in CreateNewJob, SolmetorException passes through and anything else is wrapped as a
			// network error.
			try
			{
				mIsp.SendFileSave( remoteFilename, mInSight.Username, mInSight.Password );
			}
			catch ( SolmetorException )
			{
				throw;
			}
			catch ( Exception ex )
			{
				throw new SolmetorNetworkException( ex );
			}
		}

		/// <summary>
		/// This method saves the current job to the local client's file system.
		/// </summary>
		/// <overloads>
		/// All of the overloaded methods save the current job to a different location.
		/// </overloads>
		/// <remarks>
		/// <para>
		/// This command is a blocking operation and will only return once the job has been saved.
		/// The host application's graphical user interface will remain responsive during this operation.
		/// If this method is called from within an event handler, all event handling in this instance of
		/// the SolmetorInSight class will be blocked for the duration of this method call. Any events that occur
		/// during this method call will be queued and processed after the event handler has finished.
		/// </para>
		/// <para>
		/// It is possible that this method will throw timeout exceptions even if the job was successfully
		/// saved on the sensor.  It is recommended that you handle such exceptions by connecting a
		/// SolmetorInSight object to the sensor, loading the job onto the sensor, and validating that all
		/// the parts of the job were saved.  If the timeout exception occurs while connected to an In-Sight
		/// 5xxx or 6xxx series sensor, we recommend waiting a while and trying the operation again.  If the
		/// timeout exception occurs while connected to an In-Sight 7xxx series sensor, then you must either
		/// retry the operation or log off and log on again.  If either the returned job fails to load for
		/// some reason, or the MsgTimeoutReason flag in SaveJobCompletedEventArgs indicates a save job timeout
		/// occurred, then retry the operation.
		/// </para>
		/// </remarks>
		/// <param name="localFilename">The name for the local file.  This can be a partial path relative to the execution directory or an absolute path, for example, "InSightJob.job".</param>
		/// <exception cref="SolmetorNotConnectedException">No longer connected to the sensor.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed.</exception>
		/// <exception cref="SolmetorNotOfflineException">The sensor must be offline to save jobs to the file system.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		public void SaveJobFileLocally( string localFilename )
		{
			localFilename = localFilename ?? "";

			// Try real hard to not collide with any other networked CVSs.
			Random workingRandom = new Random( DateTime.UtcNow.Millisecond );
			// NextDouble is in [0, 1), so the suffix runs from 0 to 9998, giving names such as
			// "~isetmp4821.job". The seed is the current millisecond, so only 1000 distinct
			// sequences exist.
			int remoteFilenameAddend = ( int ) ( workingRandom.NextDouble() * 9999 );

			// Make the filename something really unique using a '~'.
			string remoteFilename = Strings.NL( "~isetmp" ) +
									remoteFilenameAddend.ToString( CultureInfo.InvariantCulture ) +
									Strings.NL( ".job" );
			
			// Get a MsgWaiter so that we can know the save job has finished.
			MsgWaiter msgWaiter = new MsgWaiter( mIsp, IspMsgType.Response );

			// Ask the sensor to save the job off.
			SaveJobFile( remoteFilename );

			// The MsgWaiter was created before SaveJobFile so that a fast response cannot arrive
			// before anyone is listening. Events stay blocked only for the wait and are always
			// unblocked in finally.
			try
			{
				mIsp.BlockEvents();

				// Wait for a response or for the connection to bail.
				if ( mInSight.Sensor != null && mInSight.Sensor.ModelNumber.StartsWith( Strings.NL( "56" ) ) )
				{
					// The 5600 can take longer to save a job. There is no way to know how long this will 
					// take since it can depend on timeouts with other sdk clients. This is a problem since 
					// we are intentionally blocking events in this call to ensure that the UI can update 
					// by processing paint events. The timeout was 60 seconds and users were having issues
					// on long save jobs. Using a much longer timeout and having the dialog process paint events
					// while the user waits is a more correct way of dealing with this issue.
					msgWaiter.WaitOne( 300000 );
				}
				else
				{
					// All models other than the 56xx get 60 seconds. WaitOne returns when the time
					// runs out; a timeout is detected through MsgReceived below.
					msgWaiter.WaitOne( 60000 );
				}
			}
			finally
			{
				mIsp.UnblockEvents();
			}

			// The temporary job is copied down and deleted only when the sensor answered. The
			// delete sits in finally, so the temporary file is removed even when the copy throws.
			if ( msgWaiter.MsgReceived == true )
			{
				try
				{
					// Copy this off of the sensor.
					GetFileFromInSight( localFilename, remoteFilename );
				}
				finally
				{
					// Get rid of it on the sensor.
					RemoveFile( remoteFilename );
				}
			}

			// The active job name changes only when a response arrived and the file was copied.
			if ( msgWaiter.MsgReceived == true )
			{
				mIsp.JobInfo.SetActiveJobFile( localFilename );
			}

			// Check if there was a timeout without an exception or if we aren't busy.
			if ( msgWaiter.MsgReceived == false && mIsp.Busy == false )
			{
				// A timeout is reported only when no response came and the ISP client is not busy.
				// If it is still busy, the method returns without an error.
				throw new SolmetorFileOperationFailedException( Strings.SaveJobTimoutOccurredError() );
			}
		}

		/// <summary>
		/// This command loads the current job on the sensor from a local file.
		/// </summary>
		/// <remarks>
		/// The sensor must be in Offline mode to load a job file.
		/// </remarks>
		/// <param name="localFilename">The name of the local file to load.</param>
		/// <exception cref="SolmetorNotConnectedException">Connection not established.</exception>
		/// <exception cref="SolmetorNotOfflineException">The sensor is not currently offline.</exception>
		/// <exception cref="ArgumentException">Attempted to load a file that was not a job file.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">Unable to load the file specified.</exception>
		public void LoadJobFileLocally( string localFilename )
		{
			localFilename = localFilename ?? "";

			if ( mInSight.State == SolmetorInSightState.Closed )
			{
				throw new SolmetorNotConnectedException();
			}
			if ( mInSight.State != SolmetorInSightState.Offline )
			{
				throw new SolmetorNotOfflineException();
			}

			// Here the extension is checked after the state checks, the reverse of LoadJobFile. A
			// disconnected call therefore reports the connection first.
			if ( !localFilename.ToLower( CultureInfo.InvariantCulture ).EndsWith( Strings.NL( ".job" ) ) )
			{
				throw new ArgumentException( Strings.RequiresJobFile() );
			}

			// Gee, that's all we gotta do.
			mIsp.SendLoadBuf( localFilename );

			// Set only after the load command returned without throwing.
			mIsp.JobInfo.SetActiveJobFile( localFilename );
		}

		/// <summary>
		/// This command loads the current job on the sensor from a local file, but uses FTP instead of BUF.
		/// </summary>
		/// <remarks>
		/// <para>
		/// The sensor must be in Offline mode to load a job file.  Use <see cref="LoadJobFileLocally"/> when using the emulator.
		/// This method is obsolete and should not be used.
		/// </para>
		/// </remarks>
		/// <param name="localFilename">The name of the local file to load.</param>
		/// <exception cref="SolmetorNotConnectedException">Connection not established.</exception>
		/// <exception cref="SolmetorNotOfflineException">The sensor is not currently offline.</exception>
		/// <exception cref="ArgumentException">Attempted to load a file that was not a job file.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">Unable to load the file specified.</exception>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[ComVisible( false )]
		public void LoadJobFileLocallyUsingFtp( string localFilename )
		{
			localFilename = localFilename ?? "";

			// Try real hard to not collide with any other networked CVSs.
			Random workingRandom = new Random( DateTime.UtcNow.Millisecond );
			// The same temporary naming as SaveJobFileLocally: a suffix from 0 to 9998 with a seed
			// from the millisecond.
			int remoteFilenameAddend = ( int ) ( workingRandom.NextDouble() * 9999 );

			// Make the filename something really unique using a '~'.
			string remoteFilename = Strings.NL( "~isetmp" ) +
									remoteFilenameAddend.ToString( CultureInfo.InvariantCulture ) +
									Strings.NL( ".job" );

			// Copy the file to the sensor.
			SendFileToInSight( localFilename, remoteFilename );

			// Declared outside the try so the outer finally can always delete the temporary file,
			// whether the load command or the wait fails.
			MsgWaiter msgWaiter = null;
			try
			{
				// Created before LoadJobFile so that its response cannot be missed.
				msgWaiter = new MsgWaiter( mIsp, IspMsgType.Response );

				// Ask the sensor to load the job.
				LoadJobFile( remoteFilename );

				try
				{
					// This WaitOne has no timeout, so the call blocks until a response arrives or
					// the connection ends.
					mIsp.BlockEvents();

					// Wait for a response or for the connection to bail.
					msgWaiter.WaitOne();
				}
				finally
				{
					mIsp.UnblockEvents();
				}
			}
			finally
			{
				// The temporary job is deleted whatever happened after the upload.
				RemoveFile( remoteFilename );
			}

			// Reached only when upload, load and wait all finished without throwing.
			mIsp.JobInfo.SetActiveJobFile( localFilename );
		}

		/// <summary>
		/// Rename a file on the sensor.
		/// </summary>
		/// <param name="remoteFilename">The original filename and path on the remote (OnSight) device.</param>
		/// <param name="newRemoteFilename">The new filename and path on the remote (OnSight) device.</param>
		/// <exception cref="SolmetorNotConnectedException">No longer connected to the sensor.</exception>
		/// <exception cref="SolmetorFileNotFoundException">Unable to find <paramref name="remoteFilename"/> on the sensor.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">Unable to access <paramref name="remoteFilename"/> and <paramref name="newRemoteFilename"/>.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		public void RenameFile( string remoteFilename, string newRemoteFilename )
		{
			remoteFilename = remoteFilename ?? "";
			newRemoteFilename = newRemoteFilename ?? "";

			if ( mInSight.State == SolmetorInSightState.Closed )
			{
				throw new SolmetorNotConnectedException();
			}

			// Only the new name is checked for length. The existing name is passed through as
			// given.
			VerifyRemoteFilename( newRemoteFilename );

			using ( SolmetorFtpClient ftpClient = new SolmetorFtpClient( this ) )
			{
				ConnectFtpUsingInSight( ftpClient );

				ftpClient.RenameFile( remoteFilename, newRemoteFilename );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		[ComVisible( false )]
		internal static int ComputeCRC( Stream stream )
		{
			// Built once on first use and reused by later calls.
			if ( sCRCTable == null )
			{
				int[] table = new int[ 256 ];

				for ( int i = 0; i < 256; i++ )
				{
					// Each entry is the byte index run through 8 shift-and-xor steps with the
					// constant below.
					int j = i;
					for ( int k = 8; k > 0; k-- )
					{
						if ( ( j & 1 ) == 1 )
						{
							j = ( j >> 1 ) ^ 0x04C11DB7;
						}
						else
						{
							j >>= 1;
						}
					}
					table[ i ] = j;
				}
				sCRCTable = table;
			}

			// The running value starts from this fixed seed. Callers that compare checksums must
			// use the same seed and table.
			int sTotalCRC = 0x1901748;
			int numBytes = 0;

			// Reads from the stream's current position, not from 0, until Position reaches Length.
			// The stream must therefore support Position and Length.
			while ( stream.Position < stream.Length )
			{
				byte myByte = ( byte ) stream.ReadByte();

				// >> on an int keeps the sign bit, so the 0xFFFFFF mask clears the top 8 bits
				// after the shift.
				sTotalCRC = ( ( sTotalCRC >> 8 ) & 0xFFFFFF ) ^ sCRCTable[ ( myByte ^ sTotalCRC ) & 0xff ];
				numBytes++;
			}

			// The empty stream returns the seed unchanged.
			return sTotalCRC;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		[ComVisible( false )]
		internal static int ComputeCRC( byte[] data )
		{
			// Create a stream from the data and call ComputeCRC.
			Stream stream = new MemoryStream( data );

			// Both overloads share one table and one seed, so equal bytes give equal results.
			return SolmetorFileManager.ComputeCRC( stream );
		}

		private int GetFtpPort()
		{
			// Port 21 is used when the ISP client has no settings. Otherwise the sensor's
			// configured FTP port is used.
			int port = 21;
			if ( mIsp.Settings != null )
			{
				port = mIsp.Settings.NetworkSettings.FtpSettings.LocalPort;
			}
			return port;
		}

		private void ConnectFtpUsingInSight( SolmetorFtpClient ftpClient )
		{
			// Must be set before Connect, because the FTP client applies this flag only while not
			// connected.
			ftpClient.UsePasswordEncryption = mInSight.AdvancedCapabilities.ImprovedEncryptionSupported;
			ftpClient.Connect( new IPEndPoint( mInSight.RemoteIPAddress, GetFtpPort() ), mInSight.Username, mInSight.Password );
		}
		
		private void ConnectFtpUsingHostName( SolmetorFtpClient ftpClient, IPAddress address )
		{
			ftpClient.UsePasswordEncryption = mInSight.AdvancedCapabilities.ImprovedEncryptionSupported;
			ftpClient.Connect( address, mInSight.Username, mInSight.Password );
		}

		private void VerifyRemoteFilename( string remoteFilename )
		{
			// Only '/' counts as a separator here.
			int lastIndexOfBackSlash = remoteFilename.LastIndexOf( '/' );
			int fileNameLength;
			// An index of 0 (a leading slash) is treated like no slash, so the whole string, slash
			// included, is measured. For example, "/a.job" counts 6 characters.
			if ( lastIndexOfBackSlash <= 0 )
			{
				fileNameLength = remoteFilename.Length;
			}
			else
			{
				// For example, "jobs/a.job" has its slash at 4 and length 10, so 10 - 4 - 1 = 5
				// characters are measured.
				fileNameLength = ( remoteFilename.Length - lastIndexOfBackSlash ) - 1;
			}
			// Needs mInSight.Sensor to be set. The limit comes from the connected sensor's
			// processor constants.
			if ( fileNameLength > mInSight.Sensor.ProcessorConstants.MaxFileNameLength )
			{
				throw new ArgumentException( Strings.FileNameLengthError() );
			}
		}
	}
}
