/*
 * Wraps one sensor reached through an ITelvarenSystem and exposes it as typed getters and setters,
 * forwarded events and wafer-job validity checks. Many configuration calls go through
 * BuildWaferEVCommand, which turns a command name and arguments into text led by
 * CellLocations.WaferID. SendCommand and SendCommandThrows then send that text under one static
 * lock, wrap the reply in a Response element with the send status, and deserialize it with
 * XmlSerializer into the requested response type. Many failures become an Error event plus a null,
 * false, zero or EnumerationItem.Invalid return, while cell reads use the cached Results and
 * firmware comparisons gate later features. Assigning TelvarenSystem rewires the forwarded events
 * and clears cached sensor data; a state change or successful job load re-runs the wafer-job
 * check, which can send many commands and show a form.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Serialization;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight.WaferID.WaferIDControl.Exceptions;
using Cognex.InSight.WaferID.WaferIDControl.Resources;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using Cognex.InSight.WaferID.WaferIDControl.Utility;
using Cognex.InSight.Cell;
using System.Collections;
using System.Globalization;
using CellLocations = Cognex.InSight.WaferID.WaferIDControl.Utility.CellLocations;
using EnumValues = Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues;
using BoolReference = Cognex.InSight.WaferID.WaferIDControl.Utility.BoolReference;
using IntReference = Cognex.InSight.WaferID.WaferIDControl.Utility.IntReference;
using FloatReference = Cognex.InSight.WaferID.WaferIDControl.Utility.FloatReference;
using ROEnumerationItemCollection = Cognex.InSight.WaferID.WaferIDControl.Utility.ROEnumerationItemCollection;


namespace Cognex.InSight.WaferID.WaferIDControl.Communication
{
	// The wafer control's own strings, not Cognex.InSight.Strings of the enclosing namespace.
	using Strings = Cognex.InSight.WaferID.WaferIDControl.Resources.Strings;

	/// <summary>
	/// Summary description for SensorConnection.
	/// </summary>
	public class SensorConnection : IDisposable
	{
		/// <summary>
		/// Fetched from _system in the TelvarenSystem setter. It is null while no system is set or
		/// the system offers no such service, and the accessors below check it for null to report a
		/// disconnected sensor.
		/// </summary>
		private SolmetorInSight _inSight;
		/// <summary>
		/// Disposed by Dispose. Assigning a new system through the setter does not dispose the one
		/// it replaces.
		/// </summary>
		private ITelvarenSystem _system;

		#region Private Data
		/// <summary>
		/// Assigned at the end of inSight_StateChanged, after the StateChanged and
		/// ConnectionStateChanged handlers have run, so during those handlers PreviousState still
		/// holds the state before the change.
		/// </summary>
		private SolmetorInSightState previousState;
		/// <summary>
		/// Backing delegates for the public StateChanged, SensorChanged, ConnectionStateChanged,
		/// WaferResultsChanged and Error events. Each stays null until a handler is added, which is
		/// why each raise below checks for null first.
		/// </summary>
		private event SolmetorStateChangedEventHandler inSightStateChanged;
		/// <summary>
		/// Cache filled lazily by the SensorInfo property and cleared whenever TelvarenSystem is
		/// assigned, so the next read describes the new sensor.
		/// </summary>
		private SensorInfo sensorInfo;
		private event EventHandler inSightSensorChanged;
		private event EventHandler connectionStateChanged;
		private event EventHandler waferResultsChanged;
		private event HandleExceptionEventHandler errorOccurred;
		/// <summary>
		/// Static, so it serializes SendEvCommand across all SensorConnection instances in the
		/// process, not just within this one.
		/// </summary>
		private static object SendEvCommandLock = new object();
		#endregion

		#region Timeouts
		/// <summary>
		/// Stored with the 5 second overhead already added. TimeOutMilliSeconds subtracts it again,
		/// so the initial 35000 reads back as 30000, while SendCommandThrows passes the full 35000
		/// to SendEvCommand.
		/// </summary>
		private int timeOutMs = 35 * 1000;
		private const int timeoutOverhead = 5 * 1000;	// There is a 5 second overhead on our call to SendEvCommand 
		                                                // that shouldn't count toward the timeout value sent to the
														// sensor via the "timeout=xx" command of the Lon and Load command

		private const int defaultTimeout = 35 * 1000;
		/// <summary>
		/// Clamp bounds applied after the overhead is added. 6000 means the shortest timeout that
		/// reads back is 1000 ms, and (250 * 60 + 5) * 1000 = 15,005,000 means the longest is
		/// 15,000,000 ms.
		/// </summary>
		private const int minTimeout = 6 * 1000;
		private const int maxTimeout = (250 * 60 + 5) * 1000;
		#endregion

		#region Valid Wafer Job
		/// <summary>
		/// Cached result of WaferJobValid, refreshed on each state change and after each successful
		/// job load. validWaferJob_Initialized is set only by the ValidWaferJob getter, so the
		/// first read of that getter recomputes even when a state change already did.
		/// </summary>
		bool validWaferJob;
		bool validWaferJob_Initialized = false;
		/// <summary>
		/// Reset to the default message at the start of each WaferJobValid run, and emptied after
		/// the mark-type check has shown its form.
		/// </summary>
		string invalidWaferJobText = Strings.InvalidWaferReaderJobText();

		/// <summary>
		/// Height comes first in the constructor, which is the reverse of the width-then-height
		/// order in which GetConfigCharSize queries the sensor.
		/// </summary>
		public struct CharSize
		{
			public float Height;
			public float Width;

			public CharSize(float height, float width)
			{
				Height = height;
				Width = width;
			}
		}
		/// <summary>
		/// Returned by GetConfigCharSize when either of its two queries fails: 42 high and 20 wide.
		/// </summary>
		private CharSize defaultCharSize = new CharSize(42, 20);

		/// <summary>
		/// Public delegate fields rather than events, so any holder can overwrite or invoke them.
		/// inSight_LoadCompleted and inSight_SaveCompleted call them with the original sender
		/// rather than this.
		/// </summary>
		public delegate void FileLoadCompletedEventHandler(object sender, SolmetorLoadCompletedEventArgs e);
		public FileLoadCompletedEventHandler FileLoadCompleted = null;
		public delegate void FileSaveCompletedEventHandler (object sender, SolmetorSaveCompletedEventArgs e);
		public FileSaveCompletedEventHandler FileSaveCompleted = null;
		public delegate void HandleExceptionEventHandler(object sender, ExceptionEventArgs e);

		/// <summary>
		/// Pairs a cell location with the exact runtime type that WaferJobValidEditCells expects to
		/// find at it.
		/// </summary>
		private struct CellAndType
		{
			public SolmetorCellLocation Location;
			public Type CellType;

			public CellAndType(SolmetorCellLocation location, Type cellType)
			{
				Location = location;
				CellType = cellType;
			}
		}
		/// <summary>
		/// Fifteen cells that a loaded job must contain. The match is on the exact type, so a cell
		/// of a subclass of the listed type fails the check just like a missing cell.
		/// </summary>
		private readonly CellAndType[] requiredCellTypes = new CellAndType[] 
		{
			new CellAndType(CellLocations.Trigger, typeof(SolmetorCellListBox)),
			new CellAndType(CellLocations.OutputDestination, typeof(SolmetorCellListBox)),
			new CellAndType(CellLocations.Protocol, typeof(SolmetorCellListBox)),
			new CellAndType(CellLocations.OutputPort, typeof(SolmetorCellEditInt)),
			new CellAndType(CellLocations.OutputString, typeof(SolmetorCellCheckBox)),
			new CellAndType(CellLocations.OutputScore, typeof(SolmetorCellCheckBox)),
			new CellAndType(CellLocations.OutputPassed, typeof(SolmetorCellCheckBox)),
			new CellAndType(CellLocations.LogString, typeof(SolmetorCellCheckBox)),
			new CellAndType(CellLocations.LogScore, typeof(SolmetorCellCheckBox)),
			new CellAndType(CellLocations.LogPassed, typeof(SolmetorCellCheckBox)),
			new CellAndType(CellLocations.LogFailedImage, typeof(SolmetorCellCheckBox)),
			new CellAndType(CellLocations.LogHostName, typeof(SolmetorCellEditString)),
			new CellAndType(CellLocations.LogUser, typeof(SolmetorCellEditString)),
			new CellAndType(CellLocations.LogPassword, typeof(SolmetorCellEditString)),
			new CellAndType(CellLocations.LogFile, typeof(SolmetorCellEditString))
		};

		#endregion

		#region Special features of this we need to not inline test.
		/// <summary>
		///   Version check method.  Only allows the feature for firmware versions above 3.40.
		/// </summary>
		public bool TestFeature340( int configurationIndex, string FeatureName )
		{
			// Both parameters are ignored, and the answer depends only on the sensor version.
			// Nothing here is caught, so with no connection the InSight dereference throws to the
			// caller, unlike in the TestFeature4xx methods.
			SolmetorInSight inSight = this.InSight;
			SolmetorHostVersion hostVer = inSight.Sensor.Version;
			// True only when the sensor is strictly newer than pre_340_Version. An equal version
			// makes CompareVersion return 0, and the feature is refused.
			bool allowFlNativeMode = ( CompareVersion( hostVer, pre_340_Version ) > 0 );
			if ( allowFlNativeMode == true )
			{
				return true;
			}
			return false;
		}

		// Feature Flag Tests
		public bool TestFeature421()
		{
			// Any exception, such as one from a missing connection, yields false, so the feature
			// is treated as absent rather than reported through Error.
			try { return ( CompareVersion( this.InSight.Sensor.Version, pre_421_Version ) > 0 ); }
			catch { return false; }
		}
		public bool TestFeature423()
		{
			// SensorVersionIsAtLeast also requires a strictly newer version. A sensor at exactly
			// pre_423_Version gets false.
			try { return SensorVersionIsAtLeast( pre_423_Version ); }
			catch { return false; };
		}
		public bool TestFeature424()
		{
			try { return SensorVersionIsAtLeast( pre_424_Version ); }
			catch { return false; };
		}
		public bool TestFeature450()
		{
			try { return SensorVersionIsAtLeast( pre_450_Version ); }
			catch { return false; };
		}
		// Feature Flag Tests
		public bool TestFeature450CR3()
		{
			try { return SensorVersionIsAtLeast( pre_450_CR3_Version ); }
			catch { return false; };
		}
		#endregion

		/// <summary>
		/// Goes through the TelvarenSystem setter, so the service lookup, the cache reset and the
		/// event wiring also happen at construction.
		/// </summary>
		public SensorConnection( ITelvarenSystem connectedSystem )
		{
			// Initiailize SensorConnection
			TelvarenSystem = connectedSystem;
		}

		#region IDisposable Members
		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		public void Dispose() { Dispose( true ); }
		/// <summary>
		/// The system is disposed before the SolmetorInSight obtained from it. The SolmetorInSight is
		/// disposed only when a system was present, and both are nulled so a repeated Dispose does
		/// nothing.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
			if ( disposing && _system != null )
			{
				_system.Dispose();
				_system = null;

				if ( _inSight != null )
				{
					_inSight.Dispose();
					_inSight = null;
				}
			}
		}
		#endregion

		#region InSight Properties
		/// <summary>
		///  Gets the Reference to the InSight Sensors SolmetorInSight object
		/// </summary>
		public SolmetorInSight InSight { get { return _inSight; } }
		/// <summary>
		///  Gets and sets the TelvarenSystem object
		/// </summary>
		public ITelvarenSystem TelvarenSystem
		{
			get { return _system; }
			// Handlers are detached from the old SolmetorInSight before the swap so it stops calling
			// into this object. Each add is preceded by a remove so that assigning the same system
			// again does not double-subscribe.
			set
			{
				// Remove events from the old system
				if (_inSight != null)
				{
					_inSight.StateChanged -= new SolmetorStateChangedEventHandler(inSight_StateChanged);
					_inSight.ResultsChanged -= new EventHandler(inSight_ResultsChanged);
					_inSight.SensorChanged -= new EventHandler(inSight_SensorChanged);
					_inSight.LoadCompleted -= new SolmetorLoadCompletedEventHandler(inSight_LoadCompleted);
					_inSight.SaveCompleted -= new SolmetorSaveCompletedEventHandler(inSight_SaveCompleted);
				}

				_system = value;
				// Cleared so that the next SensorInfo read rebuilds it from the new sensor instead
				// of returning data from the old one.
				sensorInfo = null;
				// GetService may return null, in which case the object behaves as disconnected
				// even though _system is set.
				_inSight = (_system != null) ? (SolmetorInSight)_system.GetService(typeof(SolmetorInSight)) : null;
				if (_inSight != null)
				{
					// Add events for the new system
					_inSight.StateChanged -= new SolmetorStateChangedEventHandler(inSight_StateChanged);
					_inSight.StateChanged += new SolmetorStateChangedEventHandler(inSight_StateChanged);
					_inSight.ResultsChanged -= new EventHandler(inSight_ResultsChanged);
					_inSight.ResultsChanged += new EventHandler(inSight_ResultsChanged);
					_inSight.SensorChanged -= new EventHandler(inSight_SensorChanged);
					_inSight.SensorChanged += new EventHandler(inSight_SensorChanged);
					_inSight.LoadCompleted -= new SolmetorLoadCompletedEventHandler(inSight_LoadCompleted);
					_inSight.LoadCompleted += new SolmetorLoadCompletedEventHandler(inSight_LoadCompleted);
					_inSight.SaveCompleted -= new SolmetorSaveCompletedEventHandler(inSight_SaveCompleted);
					_inSight.SaveCompleted += new SolmetorSaveCompletedEventHandler(inSight_SaveCompleted);
				}
			}
		}
		#endregion


		/// <summary>
		/// This is how long the sendEvCommand will block waiting for a response
		/// from a command to the sensor.
		/// </summary>
		public int TimeOutMilliSeconds
		{
			get
			{
				// Example: a stored timeOutMs of 35000 reads back as 30000, the value that callers
				// and the sensor command see.
				return timeOutMs - timeoutOverhead;
			}

			set
			{
				// Example: 20000 becomes 25000 and is stored. 0 becomes 5000, is raised to 6000,
				// and so reads back as 1000 rather than 0. Anything above 15,000,000 is cut to
				// 15,005,000.
				int newTimeout = value + timeoutOverhead;
				newTimeout = Math.Max( minTimeout, newTimeout );
				newTimeout = Math.Min( maxTimeout, newTimeout );
				timeOutMs = newTimeout;
			}
		}


		#region SensorState
		/// <summary>
		///  Gets the current state of the sensor either Online, Offline or Disconnected
		/// </summary>
		public SolmetorInSightState State
		{
			get
			{
				// Disconnected is reported whenever no SolmetorInSight is held, without asking the
				// system.
				SolmetorInSight inSight = this.InSight;
				if( inSight == null ) { return SolmetorInSightState.Disconnected;}
				return inSight.State;
			}
		}

		/// <summary>
		///  Gets the previous state of the sensor either Online, Offline or Disconnected
		/// </summary>
		public SolmetorInSightState PreviousState{ get{ return previousState; } }

		/// <summary>
		///  Event handler for when the sensors state changes either Online, Offline or Disconnected
		/// </summary>
		public event SolmetorStateChangedEventHandler StateChanged
		{
			// MethodImplOptions.Synchronized locks this instance for each add and remove, so
			// concurrent subscriptions do not lose handlers. Raising the event takes no lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ inSightStateChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { inSightStateChanged -= value; }
		}

		/// <summary>
		///  This method is responsible for recieving event notification when the sensors state changes.  
		///  This method processes the occurance and provides notification for client owners
		///  through its StateChanged event.
		///  Event handler for when the sensors state changes either Online, Offline or Disconnected
		/// </summary>
		public void inSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
		{
			// Starts as Disconnected, so previousState records that value when no SolmetorInSight
			// is held at the time of the event.
			SolmetorInSightState CurrentState = SolmetorInSightState.Disconnected;
			SolmetorInSight inSight = this.InSight;
			if( inSight != null ) 
			{ 
				CurrentState = inSight.State;
			}
	             
			// Revalidates the job before notifying handlers, so they see the updated
			// ValidWaferJob. WaferJobValid may send many commands and show a form, all on the
			// thread that raised this event.
			validWaferJob = WaferJobValid;
			// Both events receive the same arguments, and StateChanged handlers run before
			// ConnectionStateChanged handlers.
			if( inSightStateChanged != null ) { inSightStateChanged(this, e); }

		    if( connectionStateChanged != null )
			{
				connectionStateChanged(this, e);
			}

			previousState = CurrentState;
			// We just did a bunch of allocations during the connect operation.  Yield the CPU for a little bit
			// so that the image acquisition thread has a chance to run.
			System.GC.Collect();
		}
		#endregion

		#region SendEVCommand
		/// <summary>
		///  Gets the sensors security access level
		///  Users will only be able to change the security of the sensor if they have administrative rights
		/// </summary>
		public SolmetorInSightSecurityAccess Access
		{
			get
			{
				SolmetorInSight inSight = this.InSight;
				// None when disconnected, so callers treat a missing connection the same as having
				// no rights.
				if( inSight == null ) { return SolmetorInSightSecurityAccess.None; }
				else { return inSight.Access; }
			}
		}

		public BoolReference GetFtpAccess()
		{
			try 
			{
				// Returns false for no sensor, no settings or a user name absent from the user
				// list. It returns null only when an exception was reported through Error, so
				// callers can tell a failed read from a denied one.
				SolmetorInSight inSight = this.InSight;
				if( inSight == null || inSight.Sensor == null) { return new BoolReference(false); }
				SolmetorSettings _settings = inSight.Sensor.GetSettings();
				if(_settings == null) { return new BoolReference(false); }
				SolmetorUserCollection _users = (SolmetorUserCollection) _settings.NetworkSettings.UserList;
				// The logged-in user name is looked up with IndexOf. A missing name gives a
				// negative index, which the range check below turns into false.
				int userIndex = _users.IndexOf((String) this.InSight.Username);
				if(userIndex < 0 || userIndex >= _users.Count) { return new BoolReference(false); }
				SolmetorUser _user = (SolmetorUser) _users[userIndex];
				// Either read or write permission counts as FTP access.
				Boolean ftpFlag = _user.FtpReadEnabled || _user.FtpWriteEnabled;
				return new BoolReference(ftpFlag);
			}
			catch( Exception ex ) 
			{ 
				ProcessException( ex );
				return null;
			}
		}

		/// <summary>
		///  Gets the sensors soft online state.
		///  It the sensor is online, it will be able to Acquire images and indicate pass and fail.
		///  If the sensor are offline, it will NOT be able to Acquire images or indicate pass or fail.
		/// </summary>
		public BoolReference GetSoftOnline()
		{
			try
			{	
				// The BoolReference wrapper lets the method return null on error, which stays
				// distinct from a genuine false state.
				SolmetorInSight inSight = this.InSight;
				if( inSight == null ) { return new BoolReference(false); }
				else { return new BoolReference(inSight.SoftOnline); }
			}
			catch( Exception ex ) 
			{ 
				ProcessException( ex );
				return null;
			}
		}

		/// <summary>
		///  Gets the sensors soft online is currently off.
		/// </summary>
		public bool SoftOnlineOff
		{
			get
			{
				// True only when a connected sensor confirms that it is soft offline. A
				// disconnection and a failed read both give false.
				if( State == SolmetorInSightState.Disconnected ) { return false; }
				BoolReference softOnline = GetSoftOnline();
				if( softOnline == null ) { return false; }
				return !softOnline.Value;
			}
		}

		/// <summary>
		///  Sets the sensors soft online state.
		///  It the sensor is online, it will be able to Acquire images and indicate pass and fail.
		///  If the sensor are offline, it will NOT be able to Acquire images or indicate pass or fail.
		/// </summary>
		/// <param name="value">Determines the local online state of the sensor 
		///     False - Sets the sensor offline, 
		///     True  - Sets the sensor online</param>
		/// <returns>True - Sets the state of the sensor was successful</returns>
		public bool SetSoftOnline( bool value )
		{
			try
			{	
				SolmetorInSight inSight = this.InSight;
				// Thrown inside the try, so the missing connection reaches Error and the method
				// returns false instead of throwing.
				if( inSight == null ) { throw new SensorNotConnectedException(); }
				else { inSight.SoftOnline = value; };
				return true;
			}
			catch( Exception ex ) 
			{ 
				ProcessException( ex );
				return false;
			}
		}

		/// <summary>
		///  Gets the sensors native online state.
		/// </summary>
		public bool NativeOnline
		{
			get
			{
				SolmetorInSight inSight = this.InSight;
				if( inSight == null ) { return false; }
				return inSight.NativeOnline;
			}
		}

		/// <summary>
		///  Gets the sensors native online state.
		/// </summary>
		public bool DiscreteOnline
		{
			get
			{
				SolmetorInSight inSight = this.InSight;
				if( inSight == null ) { return false; }
				return inSight.DiscreteOnline;
			}
		}
		#endregion

		#region SensorInfo
		/// <summary>
		///  Gets the sensors information
		/// </summary>
		public SensorInfo SensorInfo
		{
			get
			{
				try
				{
					// Built once per system from inSight.Sensor and reused until TelvarenSystem is
					// assigned again. A failure leaves the cache null, so the next read tries
					// again.
					if( sensorInfo == null )
					{
						SolmetorInSight inSight = this.InSight;
						if( inSight == null )
						{
							throw new SensorNotConnectedException();
						}
						sensorInfo = new SensorInfo( inSight.Sensor );
					}
					return sensorInfo;
				}
				catch( Exception ex ) 
				{ 
					ProcessException( ex ); 
					return null;
				}
			}
		}


		/// <summary>
		///  Event handler for when the sensors settings have changed.
		/// </summary>
		public event EventHandler SensorChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ inSightSensorChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { inSightSensorChanged -= value; }
		}

		/// <summary>
		///  This method is responsible for recieving event notification when the sensors settings change.
		///  This method processes the occurance and provides notification for client owners
		///  through its SensorChanged event.
		/// </summary>
		private void inSight_SensorChanged(object sender, EventArgs e)
		{
			// Re-raised with this as the sender, not the SolmetorInSight that raised it.
			if( inSightSensorChanged != null ) { inSightSensorChanged(this, e); } 
		}
		#endregion

		#region Sensor Connection
		/// <summary>
		///  Gets the sensors Ip address
		/// </summary>
		public IPAddress IPAddress
		{
			get
			{
				SolmetorInSight inSight = this.InSight;
				if( inSight != null ) { return inSight.RemoteIPAddress; }
				// Throwing and catching gives the reported exception a stack trace before it goes
				// to Error. The getter then returns null.
				try { throw new SensorNotConnectedException(); }
				catch( Exception ex ) { ProcessException( ex );  return null;}
			}
		}

		/// <summary>
		///  Event handler for when the sensors connection state has changed.
		/// </summary>
		public event EventHandler ConnectionStateChanged
        {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ connectionStateChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { connectionStateChanged -= value; }
		}

		/// <summary>
		///  Event handler for when the wafer results changed on a wafer reader job.
		/// </summary>
		public event EventHandler WaferResultsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ waferResultsChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { waferResultsChanged -= value; }
		}
		#endregion

		#region Sensor Results
		/// <summary>
		///  Gets the sensors last result set
		/// </summary>
		public SolmetorResultSet Results
		{ 
			get 
			{
				SolmetorInSight inSight = this.InSight; 
				if(inSight == null ) { return new SolmetorResultSet(); }
				return inSight.Results;
			} 
		}

		/// <summary>
		///  This method is responsible for recieving event notification when the sensors result set has changed.
		///  This method processes the occurance and provides notification for client owners
		///  through its WaferResultsChanged event.
		/// </summary>
		private void inSight_ResultsChanged(object sender, EventArgs e)
		{
			// Re-raised with this as the sender, so subscribers never see the underlying
			// SolmetorInSight.
			if( waferResultsChanged != null ) { waferResultsChanged(this, e); }
		}
		#endregion

		#region Live Acquisition
		public BoolReference GetLiveAcquisition()
		{
			try
			{
				// True only when the live acquisition service exists, reports live acquisition as
				// enabled, and its condition is True. Every other case gives false, and null means
				// an exception was reported.
				if( TelvarenSystem != null)
				{
					ITelvarenLiveAcquisitionService liveAcqService = (ITelvarenLiveAcquisitionService) TelvarenSystem.GetService(typeof(ITelvarenLiveAcquisitionService));
					if( liveAcqService != null && liveAcqService.LiveAcquisitionEnabled )
					{
						return new BoolReference(( liveAcqService.LiveAcquisition == TelvarenCondition.True ));
					}
					return new BoolReference(false);
				}
				return new BoolReference(false);
			}
			catch( Exception ex )
			{
				ProcessException( ex );
				return null;
			}
		}
		public bool SetLiveAcquisition( bool value )
		{
			try
			{
				if( TelvarenSystem != null)
				{
					ITelvarenLiveAcquisitionService liveAcqService = (ITelvarenLiveAcquisitionService) TelvarenSystem.GetService(typeof(ITelvarenLiveAcquisitionService));
					// When live acquisition is possible but not yet enabled, the sensor is first
					// set soft offline through GoOffline. The live request is then sent with value
					// passed as both of its arguments.
					if( liveAcqService != null && liveAcqService.LiveAcquisitionPossible && !liveAcqService.LiveAcquisitionEnabled ) 
					{
						GoOffline();
					}

					// Throws NullReferenceException when the system has no SolmetorInSight; the catch
					// reports it and returns false.
					this.InSight.GetInternalIsp().SendLive( value, value );
				}
				// With no system set, nothing is attempted and true is returned.
				return true;
			}
			catch( Exception ex )
			{
				ProcessException( ex );
				return false;
			}
		}

		private void GoOffline()
		{
			if( TelvarenSystem != null)
			{
				ITelvarenOnlineOfflineService onlineService = (ITelvarenOnlineOfflineService ) TelvarenSystem.GetService(typeof(ITelvarenOnlineOfflineService));
				// The soft-online switch is changed only when the service allows it. Otherwise the
				// call does nothing.
				if( onlineService != null && onlineService.SoftOnlineEnabled ) 
				{ 
					onlineService.SoftOnline = TelvarenCondition.False; 
				}
			}
		}
		#endregion

		#region Cell Handling
		/// <summary>
		///  Change a sensors cell location to an integer value
		/// </summary>
		public bool SetInteger( SolmetorCellLocation location, int value )
		{
			try
			{	
				SolmetorInSight inSight = this.InSight;
				if( inSight == null ) { throw new SensorNotConnectedException(); }
				// Writes go through the SolmetorInSight, while the matching getters read back from
				// the cached Results.
				inSight.SetInteger( location, value );
				return true;				
			}
			catch( ArgumentException )
			{
				// An ArgumentException from the write, including derived ones, becomes an
				// InvalidCellException that carries the value and location. Other exceptions, such
				// as SensorNotConnectedException, are reported unchanged by the next catch.
				HandleSetCellArgumentException(Strings.InvalidSetToCellInt( value, location ));
				return false;
			}
			catch( Exception ex ) 
			{ 
				ProcessException( ex );
				return false; 
			}
		}

		/// <summary>
		///  Gets a sensors cell location integer value
		/// </summary>
		public IntReference GetInteger( SolmetorCellLocation location, int minValue, int maxValue )
		{
			try
			{
				// The cell comes from the last result set rather than a fresh query. A cell of
				// another type yields null from the as cast and fails the same way as an
				// out-of-range value.
				SolmetorCellEditInt cellEditInt = this.Results.Cells[location] as SolmetorCellEditInt;
				// Bounds are inclusive. With minValue 0 and maxValue 100, 100 passes, while 101 is
				// reported through Error and null is returned.
				if( cellEditInt == null || cellEditInt.Value < minValue || cellEditInt.Value > maxValue )
				{
					string message = Strings.InvalidGetFromCellEditInt( minValue, maxValue, location );
					throw new InvalidCellException( message );
				}

				return new IntReference(cellEditInt.Value);
			}
			catch( Exception ex ) { ProcessException( ex ); return null; }
		}

		/// <summary>
		///  Change a sensors cell location to a string value
		/// </summary>
		public bool SetString( SolmetorCellLocation location, string value )
		{
			try
			{	
				SolmetorInSight inSight = this.InSight;
				if( inSight == null ) { throw new SensorNotConnectedException(); }
				inSight.SetString( location, value );
				return true;				
			}
			catch( ArgumentException )
			{
				HandleSetCellArgumentException(Strings.InvalidSetToCellString( value, location ));
				return false;
			}
			catch( Exception ex ) 
			{ 
				ProcessException( ex );
				return false; 
			}
		}

		/// <summary>
		///  Gets a sensors cell location string value
		/// </summary>
		public string GetString( SolmetorCellLocation location )
		{
			try
			{
				SolmetorCellEditString cellEditString = this.Results.Cells[location] as SolmetorCellEditString;
				if( cellEditString == null )
				{
					string message = Strings.InvalidGetFromCellEditString( location );
					throw new InvalidCellException( message );
				}
				// A null text is returned as an empty string, so null from this method means only
				// that an error was reported.
				string returnValue = cellEditString.Text;
				if(returnValue == null)
				{
					returnValue = String.Empty;
				}
				return returnValue;
			}
			catch( Exception ex ) { ProcessException( ex ); return null; }
		}

		/// <summary>
		///  Change a sensors cell location to a bool value ( checkbox )
		/// </summary>
		public bool SetCheckBox( SolmetorCellLocation location, bool value )
		{
			try
			{	
				SolmetorInSight inSight = this.InSight;
				if( inSight == null ) { throw new SensorNotConnectedException(); }
				inSight.SetCheckBox( location, value );
				return true;				
			}
			catch( ArgumentException )
			{
				HandleSetCellArgumentException(Strings.InvalidSetToCellCheckBox( value, location ));
				return false;
			}
			catch( Exception ex ) 
			{ 
				ProcessException( ex );
				return false; 
			}
		}

		/// <summary>
		///  Gets a sensors cell location bool value ( checkbox )
		/// </summary>
		public BoolReference GetCheckBox( SolmetorCellLocation location )
		{
			try
			{
				// Null from this method means the cell was missing or was not a checkbox; the
				// reason was sent to Error.
				SolmetorCellCheckBox cellCheckBox = this.Results.Cells[location] as SolmetorCellCheckBox;
				if( cellCheckBox == null )
				{
					string message = Strings.InvalidGetFromCellEditCheckBox( location );
					throw new InvalidCellException( message );
				}
				return new BoolReference(cellCheckBox.Checked);
			}
			catch( Exception ex ) { ProcessException( ex ); return null; }
		}

		/// <summary>
		///  Change a sensors cell location to an integer value ( listbox )
		/// </summary>
		public bool SetListBoxIndex( SolmetorCellLocation location, int value )
		{
			try
			{	
				SolmetorInSight inSight = this.InSight;
				if( inSight == null ) { throw new SensorNotConnectedException(); }
				inSight.SetListBoxIndex( location, value );
				return true;				
			}
			catch( ArgumentException )
			{
				HandleSetCellArgumentException(Strings.InvalidSetToCellListBox( value, location ));
				return false;
			}
			catch( Exception ex ) 
			{ 
				ProcessException( ex );
				return false; 
			}
		}

		/// <summary>
		///  Gets a sensors cell location integer value ( listbox )
		/// </summary>
		public IntReference GetListBoxIndex(SolmetorCellLocation location, int  itemCount)
		{
			try
			{
				SolmetorCellListBox cell = ( this.Results.Cells[location] as SolmetorCellListBox );
				// Valid indexes run from 0 to itemCount - 1. With itemCount 3, the values 0, 1 and
				// 2 pass and 3 is reported; an itemCount of 0 rejects every value.
				if ( cell == null || cell.Value < 0 || cell.Value >= itemCount) 
				{
					string message = Strings.InvalidGetFromCellEditListBox( 0, itemCount - 1, location );
					throw new InvalidCellException( message );
				}

				return new IntReference(cell.Value);
			}
			catch( Exception ex ) { ProcessException( ex ); return null;}
		}

		/// <summary>
		///  Gets a sensors cell location item value ( combobox )
		/// </summary>
		public String GetListBoxSelection(SolmetorCellLocation location, int selectionIndex)
		{
			try
			{
				SolmetorCellListBox cell = ( this.Results.Cells[location] as SolmetorCellListBox );
                // Validates the cell's own current index against its NumSelections, not the
                // selectionIndex argument. Failures return an empty string, not null.
                if (cell == null || cell.Value < 0 || cell.Value > (cell.NumSelections - 1))
				{
					// The null guard keeps the message from dereferencing a missing cell. In that
					// case the range shown is 0 to -1.
					string message = Strings.InvalidGetFromCellEditListBox( 0, (cell == null ? 0 : cell.NumSelections) - 1, location );
					throw new InvalidCellException( message );
				}

				// The requested index is clamped rather than rejected. With 4 selections, -2
				// becomes 0 and 9 becomes 3.
				int newSelectionIndex = Math.Max(0, selectionIndex);
				newSelectionIndex = Math.Min(newSelectionIndex, (cell.NumSelections - 1));
				return cell.GetSelection(newSelectionIndex);
			}
			catch( Exception ex ) { ProcessException( ex ); return "";}
		}

		/// <summary>
		///  Gets a sensors cell location item value ( combobox )
		/// </summary>
		public IntReference GetListBoxItemCount(SolmetorCellLocation location)
		{
			try
			{
				SolmetorCellListBox cell = ( this.Results.Cells[location] as SolmetorCellListBox );
				if ( cell == null) 
				{
					string message = Strings.InvalidGetCellEditListBoxCount(location);
					throw new InvalidCellException( message );
				}

				return new IntReference(cell.NumSelections);
			}
			catch( Exception ex ) { ProcessException( ex ); return null;}
		}

		private void HandleSetCellArgumentException(string message)
		{
			try
			{	
				// Throwing and catching gives the InvalidCellException a stack trace before it is
				// reported. Nothing is rethrown, so the calling setter goes on to return false.
				throw new InvalidCellException( message );
			}
			catch( Exception ex ) { ProcessException( ex ); }
		}
		/// <summary>
		/// Acquire configured image
		/// </summary>
		/// This is not done via style set recipe and getValue commands. Instead it is handled via
		/// and EV command/Reponse for simplicity.
		/// <param name="configurationIndex">Which of the sensors configuration should be acquired</param>
		public bool AcquireConfig( int configurationIndex )
		{
			object result = null;
			// On sensors not strictly newer than pre_340_Version, nothing is sent and false is
			// returned. Otherwise any deserialized response counts as success, because SendCommand
			// returns null after a failure.
			if ( TestFeature340( configurationIndex, "AcquireConfig" ) )
			{
				result = SendWaferEVCommand( typeof(NativeModeStatusResponse), 
					                         "AcquireConfig", 
											 configurationIndex);
			}
			return (result != null);
		}
		/// <summary>
		/// Copy to one sensor configuration to another.
		/// </summary>
		public bool CopyConfig( int targetConfigurationIndex, int sourceConfigurationIndex )
		{
			// Target comes before source in the argument list sent to the sensor.
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse), 
				                                "CopyConfig", 
				                                targetConfigurationIndex,
				                                sourceConfigurationIndex );
			return (result != null);
		}
		/// <summary>
		/// Acquire an image and try to read the sensor config.
		/// </summary>
		public NativeModeReadConfigResponses ReadConfig( int configurationIndex, 
			                                           bool acquireImage)
		{
			// The flag travels as 1 or 0, the same text BuildWaferEVCommand would produce for a
			// bool.
			int acquireInt = acquireImage ? 1 : 0;
			return (NativeModeReadConfigResponses) SendWaferEVCommand( typeof(NativeModeReadConfigResponses),
																		"ReadConfig",
																		configurationIndex,
																		acquireInt);
		}
		// Return the result of a read config command that was not complete at the time of the command
		public NativeModeReadConfigResponses GetConfigResult( int configurationIndex)
		{
			// Returns null when the command fails, after reporting through Error.
			return (NativeModeReadConfigResponses) SendWaferEVCommand( typeof(NativeModeReadConfigResponses),
				"GetConfigResult",
				configurationIndex);
		}
		/// <summary>
		/// Reset all of the sensors counts except for correct
		/// </summary>
		public bool ResetStats()
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"ResetStats" );
			return (result != null);
		}

		/// <summary>
		/// Get Wafer Summary counts
		/// </summary>
		public NativeModeWaferSummaryResponse GetWaferSummary()
		{
			try
			{
				// The catch covers exceptions that escape SendCommand, such as
				// SensorNotConnectedException from its pre-3.40 check when disconnected. This
				// getter therefore returns null instead of throwing.
				return (NativeModeWaferSummaryResponse) SendWaferEVCommand( typeof(NativeModeWaferSummaryResponse),
																		"GetWaferSummary");
			}
			catch( Exception )
			{
				return null;
			}
		}
		#endregion
		#region Sensor Configuration Settings


		public NativeModeOperationResponse GetCustomFilter( int configIndex )
		{
			return (NativeModeOperationResponse) SendWaferEVCommand( typeof(NativeModeOperationResponse), 
				"GetFilterOperationList", 
				configIndex);

		}

		public bool SetCustomFilterEnable( int configIndex, bool enable)
		{
			// BuildWaferEVCommand sends the bool argument as 1 or 0.
			object result = SendWaferEVCommand( typeof(NativeModeFilterResponse),
				"SetCustomFilterEnable", 
				configIndex, 
				enable);
			return (result != null);
		}

		public bool SetCustomFilterName( int configIndex, string filterName )
		{
			object result = SendWaferEVCommand( typeof(NativeModeFilterResponse),
				"SetCustomFilterName", 
				configIndex,
				Quote(filterName));
			return (result != null);
		}
		public bool DeleteCustomFilter (int configIndex)
		{
			object result = (NativeModeFilterResponse) SendWaferEVCommand( typeof(NativeModeFilterResponse),
				"DeleteFilter", 
				configIndex);
			return (result != null);
		}

		public NativeModeStringResponse GetConfigCustomFilterName ( int configNum )
		{
			NativeModeStringResponse filterName = (NativeModeStringResponse) SendWaferEVCommand( typeof(NativeModeStringResponse),
				"GetConfigFilterName",
				configNum);

			// Fallback response with status 0 and the text None, so callers get a displayable name
			// even when the query fails.
			NativeModeStringResponse naStatus = new NativeModeStringResponse();
			naStatus.Status = 0;
			naStatus.String = "None";

			if (filterName == null)
				return (naStatus);

			// An empty name from the sensor is also shown as None. This changes the deserialized
			// response object itself.
			if (filterName.String == "")
			{
				filterName.String = "None";
			}

			return( filterName ) ;
		}
		/// <summary>
		/// InsertFilterOperation() - insert a filter operation at the specified insertion index
		/// </summary>
		/// <param name="configNum">  - sensor configuration number</param>
		/// <param name="insertionIndex">	- The index where the operation will be inserted.  0 to insert before the first operation,
		/// 2 to insert between the 2nd and 3rd operation, etc.</param>
		/// <param name="operationType">	- Na = 0, Open = 2, Close = 3, Erode = 7, Dilate = 8, LowPass = 10, HighPass = 11,
		///						TopHat = 15, BottomHat = 16, Brighten = 17, Darken = 18, RotateCW90 = 21,
		///						RotateCC90 = 22, Mirror = 23, Invert = 24, Rotate180 = 25, Clip = 26, Normalize = 27, Equalize = 28,
		///						Repair = 29 </param>
		/// <param name="lo">	- the lo thresh </param>
		/// <param name="hi">	- the high thresh</param>
		/// <param name="autoTuned">	- true if filter is autotuned</param>
		/// <returns>true for success</returns>
		public bool InsertFilterOperation ( int configNum, int insertionIndex, int operationType, int lo, int hi, bool autoTuned)
		{
			// Arguments go out in this order after the wafer cell location, and autoTuned becomes
			// 1 or 0.
			object result = SendWaferEVCommand( typeof(NativeModeOperationResponse),
				"InsertFilterOperation", 
				configNum, 
				insertionIndex,
				operationType,
				lo,
				hi,
				autoTuned);
			return (result != null);
		}

		// same as above but just for one thresh
		public bool InsertFilterOperation ( int configNum, int insertionIndex, int operationType, int val, bool autoTuned)
		{
			// Same command with a single threshold, so the sensor receives one argument fewer than
			// with the lo/hi overload.
			object result = SendWaferEVCommand( typeof(NativeModeOperationResponse),
				"InsertFilterOperation", 
				configNum, 
				insertionIndex,
				operationType,
				val,
				autoTuned);
			return (result != null);
		}

		// same as above but no thresh values
		public bool InsertFilterOperation ( int configNum, int insertionIndex, int operationType, bool autoTuned)
		{
			// Same command with no threshold values, ending with the autoTuned flag.
			object result = SendWaferEVCommand( typeof(NativeModeOperationResponse),
				"InsertFilterOperation", 
				configNum, 
				insertionIndex,
				operationType,
				autoTuned);
			return (result != null);
		}

		public bool RemoveFilterOperationAll ( int filterIndex )
		{
			object result = SendWaferEVCommand( typeof(NativeModeFilterResponse),
				"RemoveFilterOperationAll", 
				filterIndex);
			return (result != null);
		}

		public IntReference GetAutoScoreNonAlphaNumeric()
		{
			// The float reply is turned into an int with Convert.ToInt32, which rounds ties to the
			// even neighbour: 2.5 gives 2 and 3.5 gives 4.
			return SendGetWaferFloatToIntCommand( "GetWaferScoreAs100", new object[]{});
		}
		public bool SetAutoScoreNonAlphaNumeric( int flag )
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetWaferScoreAs100", 
				flag );
			return (result != null);
		}
		public BoolReference GetConfigAppendSemiChecksumToT7( int configIndex )
		{
			// After rounding, any nonzero integer counts as true. A reply of 0.4 rounds to 0 and
			// gives false.
			return SendGetWaferFloatToBoolCommand( "GetConfigAppendSemiChkToT7", 
				new object[]{ configIndex } );
		}
		public bool SetConfigAppendSemiChecksumToT7( int configIndex, bool enable)
		{
			int enableInt = enable ? 1 : 0;
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigAppendSemiChkToT7", 
				configIndex, 
				enableInt);
			return (result != null);
		}
		public bool RemoveSemiChecksumSupported
		{
			get 
			{ 
				if( InSight == null ) { return false; } 
				// Decided by the host version's own CompareTo against 4, 5, 2 rather than by
				// CompareVersion. A disconnected sensor reads as unsupported before this line.
				SolmetorHostVersion version = InSight.Sensor.Version;
				return version.CompareTo( 4, 5, 2 ) >= 0;			
			}
		}
		public BoolReference GetConfigRemoveSemiChecksum( int configIndex )
		{
			// On unsupported firmware this reads as false without sending a command, so no Error
			// is raised.
			if( !RemoveSemiChecksumSupported ) { return new BoolReference(false); }
			return SendGetWaferFloatToBoolCommand( "GetConfigRemoveSEMIChecksum", 
				new object[]{ configIndex } );
		}
		public bool SetConfigRemoveSemiChecksum( int configIndex, bool enable)
		{
			// Returns false without sending anything on unsupported firmware.
			if( !RemoveSemiChecksumSupported ) { return false; }
			int enableInt = enable ? 1 : 0;
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigRemoveSEMIChecksum", 
				configIndex, 
				enableInt);
			return (result != null);
		}

		public BoolReference GetConfigLocked( int configIndex)
		{
			return SendGetWaferFloatToBoolCommand( "GetConfigLocked", 
				new object[]{ configIndex } );
		}
		public bool SetConfigLocked( int configIndex, bool locked)
		{
			int lockedInt = locked ? 1 : 0;
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigLocked", 
				configIndex, 
				lockedInt);
			return (result != null);
		}

		public IntReference GetConfigFilterTuneMethod( int configIndex)
		{
			return SendGetWaferFloatToIntCommand( "GetConfigFilterTuneMethod", 
				new object[]{ configIndex } );
		}
		public bool SetConfigFilterTuneMethod( int configIndex, EnumerationItem method)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigFilterTuneMethod", 
				configIndex, 
				method.Value);
			return (result != null);
		}

		public IntReference GetWaferTimeout()
		{
			IntReference seconds = SendGetWaferFloatToIntCommand( 
				"GetWaferTimeout", new object[]{} );
			// A successful read also updates the local send timeout. For example, 30 seconds sets
			// TimeOutMilliSeconds to 30000, so timeOutMs becomes 35000 and each command waits 5
			// seconds longer than the sensor's own limit.
			if( seconds != null )
			{
				TimeOutMilliSeconds = seconds.Value * 1000;
			}
			return seconds;
		}
		public bool SetWaferTimeout( int seconds)
		{
			// The local timeout changes before the command is sent, and it stays changed even if
			// the sensor rejects the new value.
			TimeOutMilliSeconds = seconds * 1000;
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetWaferTimeout", 
				seconds);
			return (result != null);
		}

		public BoolReference GetWaferAcquisitionEnable()
		{
			return SendGetWaferFloatToBoolCommand( "GetWaferAcqEnable", 
				new object[]{});
		}
		public bool SetWaferAcquisitionEnable( bool enable)
		{
			int enableInt = enable ? 1 : 0;
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetWaferAcqEnable", 
				enableInt);
			return (result != null);
		}

		public EnumerationItem GetWaferOrder()
		{
			// The returned number must match one of the WaferOrder items. Any other value, or a
			// failure, yields EnumerationItem.Invalid.
			return SendGetSimpleWaferEVCommand(EnumValues.WaferOrder.Items,
				"GetWaferOrder",
				new object[]{});
		}
		public bool SetWaferOrder( EnumerationItem item)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetWaferOrder", 
				item.Value);
			return (result != null);
		}
		public bool SetWaferRecoveryMode( int val)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetWaferRecoveryMode", 
				val);
			return (result != null);
		}

		public FloatReference GetWaferRecoveryMode()
		{
			// Sensors that fail TestFeature421 and failed queries both read as 0, so this method
			// returns a value rather than null.
			if ( TestFeature421() )
			{
				NativeModeFloatResponse returnValue = (NativeModeFloatResponse) SendWaferEVCommand( typeof(NativeModeFloatResponse),
					"GetWaferRecoveryMode");
			
				if ( returnValue == null )
				{
					return new FloatReference(0);
				}
				return new FloatReference(returnValue.Float); 
			}
			return new FloatReference(0.0f);
		}
		#endregion

		#region Sensor Configuration Settings
		public IntReference GetConfigAccept( int configurationIndex)
		{
			return SendGetWaferFloatToIntCommand( "GetConfigAccept", 
				new object[]{ configurationIndex } );
		}
		public bool SetConfigAccept( int configurationIndex, int value)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigAccept", 
				configurationIndex, 
				value);
			return (result != null);
		}

		public EnumerationItem GetConfigBCType( int configurationIndex)
		{
			return SendGetSimpleWaferEVCommand(EnumValues.BCType.Items,
				"GetConfigBCType", 
				new object[]{ configurationIndex });
		}
		public bool SetConfigBCType( int configurationIndex, EnumerationItem item)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigBCType", 
				configurationIndex, 
				item.Value);
			return (result != null);
		}
		public BoolReference GetConfigBC3Digits( int configurationIndex)
		{
			return SendGetWaferFloatToBoolCommand( "GetConfigBC3Digits", 
				new object[]{ configurationIndex } );
		}
		public bool SetConfigBC3Digits( int configurationIndex, bool enabled)
		{
			int enableInt = enabled ? 1 : 0;
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigBC3Digits", 
				configurationIndex, 
				enableInt);
			return (result != null);
		}
		public BoolReference GetConfigBCHyphen( int configurationIndex)
		{
			return SendGetWaferFloatToBoolCommand( "GetConfigBCHyphen", 
				new object[]{ configurationIndex } );
		}
		public bool SetConfigBCHyphen( int configurationIndex, bool enabled)
		{
			int enableInt = enabled ? 1 : 0;
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigBCHyphen", 
				configurationIndex, 
				enableInt);
			return (result != null);
		}

		public CharSize GetConfigCharSize( int configurationIndex)
		{
			// Width is fetched first. If either query fails, the whole default size is returned,
			// so a partial answer is never mixed with default values.
			NativeModeFloatResponse width = 
				(NativeModeFloatResponse) SendWaferEVCommand( typeof(NativeModeFloatResponse),
				"GetConfigCharWide", 
				configurationIndex );
			if( width == null ) { return this.defaultCharSize; }
			NativeModeFloatResponse height = 
				(NativeModeFloatResponse) SendWaferEVCommand( typeof(NativeModeFloatResponse),
				"GetConfigCharHigh", 
				configurationIndex );
			if( height == null ) { return this.defaultCharSize; }
			// Height and width are put back into the constructor's order.
			CharSize rVal = new CharSize(height.Float, width.Float);
			return rVal;
		}
		public bool SetConfigCharSize( int configurationIndex, float height, float width)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigCharSize", 
				configurationIndex, 
				height,
				width);
			return (result != null);
		}

		public EnumerationItem GetConfigCharSpacing( int configurationIndex)
		{
			// Pre-3.40 sensors get Invalid without a command being sent. This check throws
			// SensorNotConnectedException when disconnected.
			if( ValidateWaferSensorIsPre340() ) { return EnumerationItem.Invalid; }
			return SendGetSimpleWaferEVCommand(EnumValues.CharSpacing.Items, 
				"GetConfigCharSpacing", 
				new object[]{ configurationIndex });
		}
		public bool SetConfigCharSpacing( int configurationIndex, EnumerationItem item)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigCharSpacing", 
				configurationIndex, 
				item.Value);
			return (result != null);
		}

		public EnumerationItem GetConfigChecksum( int configurationIndex)
		{
			return SendGetSimpleWaferEVCommand(EnumValues.Checksum.Items,
				"GetConfigChecksum", 
				new object[]{ configurationIndex });
		}
		public bool SetConfigChecksum( int configurationIndex, EnumerationItem item)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigChecksum", 
				configurationIndex, 
				item.Value);
			return (result != null);
		}

		public EnumerationItem GetConfigMarkColor( int configurationIndex)
		{
			return SendGetSimpleWaferEVCommand(EnumValues.MarkColor.Items,
				"GetConfigColor", 
				new object[]{ configurationIndex });
		}
		public bool SetConfigMarkColor( int configurationIndex, EnumerationItem item)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigColor", 
				configurationIndex, 
				item.Value);
			return (result != null);
		}
		public BoolReference GetConfigEnabled( int configurationIndex)
		{
			return SendGetWaferFloatToBoolCommand( "GetConfigEnable", 
				new object[]{ configurationIndex } );
		}
		public bool SetConfigEnabled( int configurationIndex, bool enabled)
		{
			int enableInt = enabled ? 1 : 0;
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigEnable", 
				configurationIndex, 
				enableInt);
			return (result != null);
		}

		public string GetConfigFieldDef( int configurationIndex)
		{
			NativeModeStringResponse returnValue = (NativeModeStringResponse) SendWaferEVCommand( typeof(NativeModeStringResponse),
				"GetConfigFieldDef",
				configurationIndex
				);
			if( returnValue == null )
			{
				return null;
			}
			return returnValue.String; 
		}
		public bool SetConfigFieldDef( int configurationIndex, string value)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigFieldDef", 
				configurationIndex, 
				Quote( value ) );
			return (result != null);
		}

		public string GetConfigFieldString( int configurationIndex)
		{
			NativeModeStringResponse returnValue = (NativeModeStringResponse) SendWaferEVCommand( typeof(NativeModeStringResponse),
				"GetConfigFieldString",
				configurationIndex
				);
			if( returnValue == null )
			{
				return null;
			}
			return returnValue.String; 
		}
		public bool SetConfigFieldString( int configurationIndex, string value)
		{
			// Embedded double quotes are backslash-escaped because BuildWaferEVCommand wraps
			// string arguments in double quotes. For example, ab"c is sent as "ab\"c".
			value = value.Replace("\"", "\\\"");
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigFieldString", 
				configurationIndex, 
				Quote( value ) );
			return (result != null);
		}

		private static string Quote(string s)
		{
			return s;
		}
		public string GetConfigMatchString( int configurationIndex)
		{
			NativeModeStringResponse returnValue = null;
			// Gated on TestFeature340, so older sensors return null without a command being sent,
			// the same as a failed query.
			if( TestFeature340( configurationIndex, "MatchString" ) )
			{
				returnValue = (NativeModeStringResponse) SendWaferEVCommand( typeof(NativeModeStringResponse),
					"GetConfigMatchString",
					configurationIndex
					);
			}
			if( returnValue == null )
			{
				return null;
			}
			return returnValue.String; 
		}
		public bool SetConfigMatchString( int configurationIndex, string value)
		{
			object result = null;
			// Escapes quotes the same way as SetConfigFieldString, but only on sensors that pass
			// TestFeature340. Others get false with nothing sent.
			if( TestFeature340( configurationIndex, "MatchString" ) )
			{
				value = value.Replace("\"", "\\\"");
				result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
					"SetConfigMatchString", 
					configurationIndex, 
					Quote( value ) );
			}
			return (result != null);
		}

		public Cognex.Telvaren.WaferID.UI.TelvarenWaferGUIController.TuneConfigData GetConfigTuneLimit( int configurationIndex )
		{
			GetConfigTuneResponse returnValue = null;
			Cognex.Telvaren.WaferID.UI.TelvarenWaferGUIController.TuneConfigData TuneCfgData = new Cognex.Telvaren.WaferID.UI.TelvarenWaferGUIController.TuneConfigData();
			// The all argument asks for the whole tuning block in one command, and it is sent in
			// double quotes.
			returnValue = (GetConfigTuneResponse) SendWaferEVCommand( typeof(GetConfigTuneResponse),
				"GetConfigTune", 
				configurationIndex,
				"all");
			// A failed or empty reply returns a freshly built TuneConfigData rather than null.
			if( returnValue == null || returnValue.Params == null )
			{
				return TuneCfgData;
			}

			TuneCfgData.AcquireImage = true;

			TuneCfgData.TuneLight = returnValue.Params.Light.Enable;
			TuneCfgData.CustomTune = returnValue.Params.UseLimits;
			TuneCfgData.ConfigIndex = configurationIndex;

			// Size
			TuneCfgData.Limits.CharacterSize = TuneCfgData.TuneSize = returnValue.Params.Size.Enable;
			TuneCfgData.Limits.CharacterSizeMaxPixels = returnValue.Params.Size.PlusMinus;
			TuneCfgData.Limits.CharacterSizeMinPixels = (-1) * returnValue.Params.Size.PlusMinus;

			// Light
			TuneCfgData.Limits.LightPower = returnValue.Params.Light.Power.Enable;
			TuneCfgData.Limits.LightPowerAuto = returnValue.Params.Light.Power.Auto;
			// The power limits are held as decimals. SetConfigTune later concatenates them into
			// text, which formats them with the current culture.
			TuneCfgData.Limits.LightPowerStart = Convert.ToDecimal(returnValue.Params.Light.Power.Min);
			TuneCfgData.Limits.LightPowerStop = Convert.ToDecimal(returnValue.Params.Light.Power.Max);
			TuneCfgData.Limits.LightPowerStepSize = Convert.ToDecimal(returnValue.Params.Light.Power.Step);
			
			TuneCfgData.TuneFilter = returnValue.Params.Filter.Enable;
			TuneCfgData.Limits.AllowTuningOfFilters = returnValue.Params.Filter.Enable;
			TuneCfgData.Limits.FilterDepth = returnValue.Params.Filter.Depth;
			TuneCfgData.Limits.FilterMethod = returnValue.Params.Filter.Method;
			// FilterList is indexed by each FilterOp's Value, the same indexes that SetConfigTune
			// reads back when sending the Filter block.
			TuneCfgData.Limits.FilterList[EnumValues.FilterOp.Erode.Value] = returnValue.Params.Filter.Erode;
			TuneCfgData.Limits.FilterList[EnumValues.FilterOp.Dilate.Value] = returnValue.Params.Filter.Dilate;
			TuneCfgData.Limits.FilterList[EnumValues.FilterOp.LowPass.Value] = returnValue.Params.Filter.LowPass;
			TuneCfgData.Limits.FilterList[EnumValues.FilterOp.HighPass.Value] = returnValue.Params.Filter.HighPass;
			TuneCfgData.Limits.FilterList[EnumValues.FilterOp.Open.Value] = returnValue.Params.Filter.Open;
			TuneCfgData.Limits.FilterList[EnumValues.FilterOp.Close.Value] = returnValue.Params.Filter.Close;
			TuneCfgData.Limits.FilterList[EnumValues.FilterOp.TopHat.Value] = returnValue.Params.Filter.TopHat;
			TuneCfgData.Limits.FilterList[EnumValues.FilterOp.BotHat.Value] = returnValue.Params.Filter.BotHat;
			TuneCfgData.Limits.FilterList[EnumValues.FilterOp.Clip.Value] = returnValue.Params.Filter.Clip;
			TuneCfgData.Limits.FilterList[EnumValues.FilterOp.Equalize.Value] = returnValue.Params.Filter.Equalize;

			// Mode
			TuneCfgData.Limits.LightMode = returnValue.Params.Light.Mode.Enable;

			// Slot 0 is always cleared. Slots 1 to 14 hold modes 1 to 11, then Custom, External
			// and Auxiliary, in the same order that SetConfigTune sends them.
			TuneCfgData.Limits.LightModeSelections[0] = false;
			TuneCfgData.Limits.LightModeSelections[1] = returnValue.Params.Light.Mode.Mode1;
			TuneCfgData.Limits.LightModeSelections[2] = returnValue.Params.Light.Mode.Mode2;
			TuneCfgData.Limits.LightModeSelections[3] = returnValue.Params.Light.Mode.Mode3;
			TuneCfgData.Limits.LightModeSelections[4] = returnValue.Params.Light.Mode.Mode4;
			TuneCfgData.Limits.LightModeSelections[5] = returnValue.Params.Light.Mode.Mode5;
			TuneCfgData.Limits.LightModeSelections[6] = returnValue.Params.Light.Mode.Mode6;
			TuneCfgData.Limits.LightModeSelections[7] = returnValue.Params.Light.Mode.Mode7;
			TuneCfgData.Limits.LightModeSelections[8] = returnValue.Params.Light.Mode.Mode8;
			TuneCfgData.Limits.LightModeSelections[9] = returnValue.Params.Light.Mode.Mode9;
			TuneCfgData.Limits.LightModeSelections[10] = returnValue.Params.Light.Mode.Mode10;
			TuneCfgData.Limits.LightModeSelections[11] = returnValue.Params.Light.Mode.Mode11;
			TuneCfgData.Limits.LightModeSelections[12] = returnValue.Params.Light.Mode.Custom;
			TuneCfgData.Limits.LightModeSelections[13] = returnValue.Params.Light.Mode.External;
			TuneCfgData.Limits.LightModeSelections[14] = returnValue.Params.Light.Mode.Auxiliary;

			return TuneCfgData;
		}


		public EnumerationItem GetWaferCompatibilityMode()
		{
			try
			{
				// The command is sent as literal text with empty parentheses and no wafer cell
				// location, unlike commands built by BuildWaferEVCommand. Any failure is reported,
				// and Invalid is returned.
				return SendGetSimpleWaferCommandThrows(EnumValues.CompatibilityMode.Items,
					"GetWaferCompatibilityMode()");
			}
			catch( Exception ex ) 
			{ 
				ProcessException( ex );
				return EnumerationItem.Invalid;
			}
		}
		public bool SetWaferCompatibilityMode(EnumerationItem item)
		{
			// Built by hand, so the item value is the only argument and no cell location is
			// included.
			System.Text.StringBuilder commandText = new System.Text.StringBuilder("SetWaferCompatibilityMode(" +
				item.Value + ")");
			object result = SendCommand( typeof(NativeModeStatusResponse),
				commandText.ToString() );
			return (result != null);
		}

		public bool GetWaferOnlinePromptToSave()
		{
			// Needs a sensor strictly newer than pre_424_Version. Older sensors, failed queries
			// and a reply of 0 all read as false.
			if ( TestFeature424() )
			{
				NativeModeFloatResponse returnValue = (NativeModeFloatResponse)SendCommand( typeof(NativeModeFloatResponse), 
					"GetWaferOnlinePromptToSave()" );

				if( returnValue == null || returnValue.Float == 0.0)
				{
					return false;
				}
				return true; 
			}

			return false;
		}

		public bool SetWaferOnlinePromptToSave(bool value)
		{
			string enableValue;
			object result = null;
			// The flag is written as the text 1 or 0 because the command string is concatenated by
			// hand.
			if (value==true)
			{
				enableValue="1";
			}
			else
			{
				enableValue="0";
			}

			// On older firmware nothing is sent and false is returned.
			if ( TestFeature424() )
			{
				System.Text.StringBuilder commandText = new System.Text.StringBuilder("SetWaferOnlinePromptToSave(" +
					enableValue + ")");
				result = SendCommand( typeof(NativeModeStatusResponse),
					commandText.ToString() );
			}
			return (result != null);

		}

		public EnumerationItem GetWaferRegionTolerance()
		{
			return SendGetSimpleWaferEVCommand(EnumValues.RegionTolerance.Items, 
				"GetWaferRegionTolerance",
				new object[]{});
		}
		public bool SetWaferRegionTolerance( EnumerationItem item )
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetWaferRegionTolerance", 
				item.Value);
			return (result != null);
		}

		public bool SetWaferFailCharsOutOfRegion( bool enabled)
		{
			int enableType = enabled ? 1 : 0;

			if ( TestFeature424() )
			{
				NativeModeStatusResponse nStatus = (NativeModeStatusResponse)SendWaferEVCommand( typeof(NativeModeStatusResponse),
					"SetWaferFailCharsOutRegion", 
					enableType);
				// Success here needs a Status of 1 in the deserialized response, which is stricter
				// than the non-null test the other setters use.
				if ( nStatus == null || nStatus.Status != 1 )
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public bool GetWaferFailCharsOutOfRegion( )
		{
			if ( TestFeature424() )
			{
				// Hand-built text that matches what BuildWaferEVCommand produces with no extra
				// arguments: the name, an opening parenthesis, CellLocations.WaferID and a closing
				// parenthesis.
				NativeModeFloatResponse returnValue = (NativeModeFloatResponse)SendCommand( typeof(NativeModeFloatResponse), 
					"GetWaferFailCharsOutRegion(" + CellLocations.WaferID + ")" );

				if( returnValue == null || returnValue.Float == 0.0)
				{
					return false;
				}
				return true; 
			}

			return false;
		}
		public bool GetWaferImageUpdateForTune( )
		{
			// Sends GetWaferTuneUpdateImage with no cell location. A reply of 0, a failure or
			// older firmware all give false.
			if ( TestFeature421() )
			{
				NativeModeFloatResponse returnValue = (NativeModeFloatResponse)SendCommand( typeof(NativeModeFloatResponse), 
					"GetWaferTuneUpdateImage()" );

				if( returnValue == null || returnValue.Float == 0.0)
				{
					return false;
				}
				return true; 
			}

			return false;
		}
		public bool SetWaferImageUpdateForTune( bool imageUpdate)
		{
			string enableType;
			if (imageUpdate==true)
			{
				enableType="1";
			}
			else
			{
				enableType="0";
			}

			if ( TestFeature421() )
			{
				NativeModeStatusResponse result = (NativeModeStatusResponse)SendCommand( typeof(NativeModeStatusResponse),
					"SetWaferTuneUpdateImage(" + enableType + ")");
				// Same Status of 1 requirement as SetWaferFailCharsOutOfRegion.
				if ( result == null || result.Status != 1 )
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public bool SetConfigTuneLimitEnable( int configurationIndex, Cognex.Telvaren.WaferID.UI.TelvarenWaferGUIController.TuneConfigData value )
		{
			object result = null;
			if ( TestFeature421() )
			{
				// Sends the native tuning modes and the custom-tune flag, the flag as 1 or 0.
				// Older firmware gets false without a command being sent.
				result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
					"SetConfigTuneLimitsEnable", 
					configurationIndex, 
					value.Limits.NativeTuningModes,
					value.CustomTune);
			}
			return (result != null);
		}

		public bool SetConfigTuneLimit( int configurationIndex, Cognex.Telvaren.WaferID.UI.TelvarenWaferGUIController.TuneConfigData value)
		{
			// Delegates unchanged to SetConfigTune, with no firmware gate.
			return this.SetConfigTune( configurationIndex, value );
		}

		// light, size, filter
		public bool SetConfigTune( int configurationIndex, Cognex.Telvaren.WaferID.UI.TelvarenWaferGUIController.TuneConfigData value)
        {
			// Sends five separate commands, one per block. result is overwritten each time, so the
			// return value reflects only the Filter command; failures of earlier blocks still
			// reach Error but do not change it.
			object result = null;

			// UseLimits carries CustomTune as 1 or 0.
			result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigTune", 
				configurationIndex, 
				"UseLimits",
				value.CustomTune);

			// Light Power
			result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigTune", 
				configurationIndex, 
				"Power",
				value.Limits.LightPower,
				"Min="+value.Limits.LightPowerStart,
				"Max="+value.Limits.LightPowerStop,
				"Step="+value.Limits.LightPowerStepSize,
				"Auto="+value.Limits.LightPowerAuto);

			// Light Mode
			result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigTune", 
				configurationIndex, 
				"Mode",
				value.Limits.LightMode,
				value.Limits.LightModeSelections[1],
				value.Limits.LightModeSelections[2],
				value.Limits.LightModeSelections[3],
				value.Limits.LightModeSelections[4],
				value.Limits.LightModeSelections[5],
				value.Limits.LightModeSelections[6],
				value.Limits.LightModeSelections[7],
				value.Limits.LightModeSelections[8],
				value.Limits.LightModeSelections[9],
				value.Limits.LightModeSelections[10],
				value.Limits.LightModeSelections[11],
				value.Limits.LightModeSelections[12],
				value.Limits.LightModeSelections[13],
				value.Limits.LightModeSelections[14]);

			// Only the maximum pixel offset is sent, as plusminus=…, matching the symmetric range
			// that GetConfigTuneLimit builds. String arguments such as Min=… and plusminus=… are
			// wrapped in double quotes by BuildWaferEVCommand.
			int sizeEnableType = value.Limits.CharacterSize ? 1 : 0;
			// Size
			result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigTune", 
				configurationIndex, 
				"Size",
				sizeEnableType,
				"plusminus="+value.Limits.CharacterSizeMaxPixels);

			// The enable flag comes from Limits.Filter and is followed by depth, method and the
			// ten filter flags in the order given in the comment below.
			int filterEnableType = value.Limits.Filter ? 1 : 0;
			// filter      mode depth method    erode dilate lop  hip  open clsoe toph both clip equalize
			// Filter
			result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigTune", 
				configurationIndex, 
				"Filter",
				filterEnableType,
				value.Limits.FilterDepth,
				value.Limits.FilterMethod,
				value.Limits.FilterList[EnumValues.FilterOp.Erode.Value],
				value.Limits.FilterList[EnumValues.FilterOp.Dilate.Value],
				value.Limits.FilterList[EnumValues.FilterOp.LowPass.Value],
				value.Limits.FilterList[EnumValues.FilterOp.HighPass.Value],
				value.Limits.FilterList[EnumValues.FilterOp.Open.Value],
				value.Limits.FilterList[EnumValues.FilterOp.Close.Value],
				value.Limits.FilterList[EnumValues.FilterOp.TopHat.Value],
				value.Limits.FilterList[EnumValues.FilterOp.BotHat.Value],
				value.Limits.FilterList[EnumValues.FilterOp.Clip.Value],
				value.Limits.FilterList[EnumValues.FilterOp.Equalize.Value]
				);

			return (result != null);
        }

		public string GetConfigName( int configurationIndex)
		{
			NativeModeStringResponse returnValue = (NativeModeStringResponse) SendWaferEVCommand( typeof(NativeModeStringResponse),
				"GetConfigName",
				configurationIndex
				);
			if( returnValue == null )
			{
				return null;
			}
			return returnValue.String; 
		}
		public bool SetConfigName( int configurationIndex, string value)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigName", 
				configurationIndex, 
				Quote(value) );
			return (result != null);
		}

		public IntReference GetConfigLightMode( int configurationIndex)
		{
			// No translation is needed, return the raw value from the SetTicket Handler
			IntReference response = SendGetWaferFloatToIntCommand( "GetConfigLightMode", 
				new object[]{ configurationIndex } );
			// Null reports a failed read; otherwise the rounded integer is passed through as is.
			if( response == null ) { return null; }
			int thisValue = response.Value;

			int returnValue = thisValue;
			return new IntReference(returnValue);
		}
		public bool SetConfigLightMode( int configurationIndex, int value)
		{
			// No translation is needed, set the value directly to the SetTicket Handler
			int thisValue = value;

			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigLightMode", 
				configurationIndex, 
				thisValue);
			return (result != null);
		}

		public BoolReference GetConfigLEDOverridden( int configurationIndex )
		{
			return SendGetWaferFloatToBoolCommand( "GetConfigLEDOverride", 
				new object[]{ configurationIndex } );
		}
		public IntReference GetConfigLEDMask( int configurationIndex )
		{
			return SendGetWaferFloatToIntCommand( "GetConfigLEDOverrideMask", 
				new object[]{ configurationIndex } );
		}
		public bool SetConfigLEDOverride( int configurationIndex, bool enable, int mask )
		{
			int enableInt = enable ? 1 : 0;
			// The enable flag and the LED mask travel together in one command, so the mask is sent
			// even when disabling the override.
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigLEDOverride", 
				configurationIndex, 
				enableInt,
				mask);
			return (result != null);
		}

		public FloatReference GetConfigLightPower( int configurationIndex)
		{
			NativeModeFloatResponse lightPower = 
				(NativeModeFloatResponse) SendWaferEVCommand( typeof(NativeModeFloatResponse),
				"GetConfigLightPower", 
				configurationIndex);
			// Kept as a float, unlike the integer getters, which round through
			// SendGetWaferFloatToIntCommand.
			if( lightPower == null ) { return null; }
			return new FloatReference( lightPower.Float );
		}
		public bool SetConfigLightPower( int configurationIndex, float value)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigLightPower", 
				configurationIndex, 
				value);
			return (result != null);
		}

		public EnumerationItem GetConfigMark( int configurationIndex )
		{
			return SendGetSimpleWaferEVCommand(EnumValues.Mark.Items,
				"GetConfigMark", 
				new object[]{ configurationIndex });
		}
		public bool SetConfigMark( int configurationIndex, EnumerationItem item )
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigMark", 
				configurationIndex, 
				item.Value);
			return (result != null);
		}
		public EnumerationItem GetConfigOptimization( int configurationIndex)
		{
			return SendGetSimpleWaferEVCommand(EnumValues.Optimization.Items,
				"GetConfigOptimization", 
				new object[]{ configurationIndex });
		}
		public bool SetConfigOptimization( int configurationIndex, EnumerationItem item)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigOptimization", 
				configurationIndex, 
				item.Value);
			return (result != null);
		}
		public EnumerationItem GetConfigStrokeThickness( int configurationIndex)
		{
			// Older sensors get Invalid without a command being sent. TestFeature340 catches
			// nothing, so a missing connection throws from here.
			if( TestFeature340( configurationIndex, "StrokeThickness" ) )
			{
				return SendGetSimpleWaferEVCommand(EnumValues.StrokeThickness.Items,
					"GetConfigStrokeThickness", 
					new object[]{ configurationIndex });
			}
			else
			{
				return EnumerationItem.Invalid; 
			}
		}
		public bool SetConfigStrokeThickness( int configurationIndex, EnumerationItem item)
		{
			object result = null;
			if( TestFeature340( configurationIndex, "StrokeThickness" ) )
			{
				result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
					"SetConfigStrokeThickness", 
					configurationIndex, 
					item.Value);
			}
			return (result != null);
		}

		public EnumerationItem GetConfigOrientation( int configurationIndex)
		{
			return SendGetSimpleWaferEVCommand(EnumValues.ImageOrientation.Items,
				"GetConfigOrientation", 
				new object[]{ configurationIndex });
		}
		public bool SetConfigOrientation( int configurationIndex, EnumerationItem item)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigOrientation", 
				configurationIndex, 
				item.Value);
			return (result != null);
		}
		public Region GetConfigRegion( int configurationIndex)
		{
			try
			{
				// Sends six separate queries in the order row, col, high, wide, theta, phi. The
				// first failure returns null without sending the rest, and the outer catch turns
				// any escaping exception into null as well.
				NativeModeFloatResponse row = 
					(NativeModeFloatResponse) SendWaferEVCommand( typeof(NativeModeFloatResponse),
					"GetConfigRegionRow", 
					configurationIndex );
				if( row == null ) { return null; }
	        
				NativeModeFloatResponse col = 
					(NativeModeFloatResponse) SendWaferEVCommand( typeof(NativeModeFloatResponse),
					"GetConfigRegionCol", 
					configurationIndex );
				if( col == null ) { return null; }

				NativeModeFloatResponse high = 
					(NativeModeFloatResponse) SendWaferEVCommand( typeof(NativeModeFloatResponse),
					"GetConfigRegionHigh", 
					configurationIndex );
				if( high == null ) { return null; }

				NativeModeFloatResponse wide = 
					(NativeModeFloatResponse) SendWaferEVCommand( typeof(NativeModeFloatResponse),
					"GetConfigRegionWide", 
					configurationIndex );
				if( wide == null ) { return null; }

				NativeModeFloatResponse theta = 
					(NativeModeFloatResponse) SendWaferEVCommand( typeof(NativeModeFloatResponse),
					"GetConfigRegionTheta", 
					configurationIndex );
				if( theta == null ) { return null; }

				NativeModeFloatResponse phi = 
					(NativeModeFloatResponse) SendWaferEVCommand( typeof(NativeModeFloatResponse),
					"GetConfigRegionPhi", 
					configurationIndex );
				if( phi == null ) { return null; }

				// Workaround for NativeMode CharString sign problem.
				// Sensor always returns region theta as negative number since EV documentation
				// is wrong.  Fix here for now.  Bugzilla 2024.
				float fixedTheta = theta.Float;
				// Negative angles are shifted into the 0 to 360 range, so -30 becomes 330. Values
				// of 0 or more are kept.
				if (fixedTheta < 0.0f)
				{
					fixedTheta += 360.0f;
				}

				return new Region
				{
					Row = row.Float,
					Col = col.Float, 
					High = high.Float, 
					Wide = wide.Float, 
					Theta = fixedTheta, 
					Phi = phi.Float
				};
			}
			catch(Exception )
			{
				return null;
			}
		}
		public bool SetConfigRegion( int configurationIndex, Region region)
		{
			if( region == null ) { return false; }

			// Workaround for NativeMode CharString sign problem.
			// Sensor always returns region theta as negative number since EV documentation
			// is wrong.  Fix here for now.  Bugzilla 2024.
			float fixedTheta = region.Theta;
			// Reverses the shift in GetConfigRegion: 330 goes out as -30, and 180 is sent
			// unchanged. A region read and written back keeps its sensor angle for any angle above
			// -180 and up to 180.
			if (fixedTheta > 180.0f)
			{
				fixedTheta -= 360.0f;
			}
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigRegion",
				configurationIndex, 
				region.Row,
				region.Col,
				region.High,
				region.Wide,
				fixedTheta,
				region.Phi );
			return (result != null);
		}

		public EnumerationItem GetConfigRetry( int configurationIndex)
		{
			return SendGetSimpleWaferEVCommand(EnumValues.TuneRetry.Items,
				"GetConfigRetry", 
				new object[]{ configurationIndex });
		}
		public bool SetConfigRetry( int configurationIndex, EnumerationItem item)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigRetry", 
				configurationIndex, 
				item.Value);
			return (result != null);
		}
		public IntReference GetConfigThresh( int configurationIndex)
		{
			return SendGetWaferFloatToIntCommand( 
				"GetConfigThresh", 
				new object[]{ configurationIndex } );
		}
		public bool SetConfigThresh( int configurationIndex, int value)
		{
			object result = SendWaferEVCommand( typeof(NativeModeStatusResponse),
				"SetConfigThresh", 
				configurationIndex, 
				value);
			return (result != null);
		}

		public string GetStartupJob()
		{
			// GetStartup() goes out as literal text without a cell location. The job name comes
			// from the Startup element of the deserialized reply.
			NativeModeStartupJobResponse response = 
				(NativeModeStartupJobResponse) SendCommand( typeof(NativeModeStartupJobResponse), 
				"GetStartup()" );
			if( response == null )
			{
				return null;
			}
			return response.Startup.JobName.ToString(); 
		}

		public bool GetStartupOnline()
		{
			NativeModeStartupJobResponse response = 
				(NativeModeStartupJobResponse) SendCommand( typeof(NativeModeStartupJobResponse), 
				"GetStartup()" );

			if( response == null )
			{
				return false;
			}
			// Only the exact text 0 means offline. Any other value, including an empty one, reads
			// as online.
			if( response.Startup.Online == "0" )
			{
				return false;
			}
			return true;
		}

		public bool SetStartupJob( string jobName, int onlineMode) 
		{
			#region InSight Type Method 
			// Convert the digital online value to a bool
			int onlineVal;
			// Any nonzero onlineMode, negative values included, means start online.
			if (onlineMode == 0)
				onlineVal = 0;
			else
				onlineVal = 1;
			bool onlineBool = (onlineVal == 0) ? false : true;

			SolmetorInSight inSight = this.InSight;
			// The settings are read, changed and written back through the sensor rather than sent
			// as a wafer command. Nothing is caught, so a missing connection or a failure throws
			// to the caller.
			SolmetorSettings thisSettings = inSight.Sensor.GetSettings();
			thisSettings.StartupJob = jobName;
			thisSettings.StartupOnline = onlineBool;

			bool flag = inSight.Sensor.SetSettings( thisSettings );
			return flag;
			#endregion
		}

		public float GetFocusMetricValue()
		{
			SolmetorInSight inSight = this.InSight;
			// A disconnection throws to the caller, while a failed read returns 0, so a 0 result
			// does not prove that a real reading was taken.
			if( inSight == null ) { throw new SensorNotConnectedException(); }
			float fVal;
			try
			{
				SolmetorIspClient isp = inSight.GetInternalIsp();
				fVal = isp.FocusMetric;
			}
			catch (System.Exception ) 
			{ 
				fVal = 0;
			}
			return fVal;
		}

		public string[] GetFileList()
		{
			SolmetorInSight inSight = this.InSight;
			if( inSight == null ) { throw new SensorNotConnectedException(); }
			string[] list;
			try
			{
				// The file list is fetched twice, once to size the array and once to enumerate the
				// files.
				list = new string[inSight.GetInternalIsp().FileList.Count];
				SolmetorFileCollection files = inSight.GetInternalIsp().FileList;
				int i=0;
				foreach (SolmetorFile filename in files)
				{
					list[i] = filename.Name;
					i++;
				}
			}
			catch (System.Exception e) 
			{ 
				// On any error the array holds one entry, the exception message, in place of file
				// names.
				list = new string[1];
				list[0] = e.Message;
			}
			return list;
		}
		#endregion

		#region Send EVCommand
		/// <summary>
		/// Sends an EVCommand to an inSightSensor
		/// </summary>
		/// <param name="responseType">Type the response is deserialized into</param>
		/// <param name="commandName">Name of the EVCommand to send</param>
		/// <param name="arguments">Arguments appended after the wafer cell location</param>
		/// <returns>
		///		The deserialized response, or null if the command failed
		/// </returns>
		private object SendWaferEVCommand( Type responseType, string commandName, 
			                                params object[] arguments )
		{
			// A null return here is the failure signal that each setter turns into false.
			return SendCommand( responseType, BuildWaferEVCommand( commandName, arguments ) );
		}

		private object SendCommand( Type responseType, string command )
		{
			// The listed GetConfig reads on pre-3.40 sensors return null without reaching Error.
			// Other failures are reported and also give null.
			try { return SendCommandThrows(responseType, command ); }
			catch( Exception ex ) 
			{
				// This check itself throws SensorNotConnectedException when there is no
				// SolmetorInSight, and that escapes this catch. Callers are therefore not fully
				// shielded when disconnected.
				if( ValidateWaferSensorIsPre340() )
				{
					if( command.StartsWith("GetConfigMark") ||
						command.StartsWith("GetConfigEnable") ||
						command.StartsWith("GetConfigName") ||
						command.StartsWith("GetConfigRegionRow") ||
						command.StartsWith("GetConfigMatchString") ||
						command.StartsWith("GetConfigStrokeThickness"))
					{
						return null;
					}
				}
				
				ProcessException( ex ); 
				return null; 
			}
		}
		private object SendCommandThrows(Type responseType, string command )
		{
			string resultStr = ""; 
			SolmetorInSight inSight = this.InSight;
			// Monitor.Enter sits before the try, so the finally runs only once the lock is held.
			// Both the connection check and the send happen while it is held.
			System.Threading.Monitor.Enter(SendEvCommandLock);
			int sendStatus = -1; // Set our status to Bad if we don't end up with a request.
			try
			{

				// x Send Command, Get back response string
				if( inSight == null || 
					inSight.State == SolmetorInSightState.Disconnected ||
					((ITelvarenConnectable) TelvarenSystem).Connected == false )
				{
					// Thrown and swallowed by the catch below. sendStatus stays at -1, so the
					// status check after the lock reports the failure.
					throw new SensorNotConnectedException(); 
				}
				else 
				{
					// Blocks for up to timeOutMs, a value that includes the overhead.
					sendStatus = inSight.SendEvCommand( command, timeOutMs,
						out resultStr );
				}
			}
			catch (Exception)
			{
				// The failure is reported through the status checked below.
			}
			finally
			{
				System.Threading.Monitor.Exit(SendEvCommandLock);
			}

			// Wrap Response in xml valid text
			// x Status Test (0,1,?), analyze result here, generate relevant messages

			if( sendStatus != 0 &&
				!( this.ValidateWaferSensorIsPre340() &&
				( command.StartsWith("GetConfigMark") ||
				command.StartsWith("GetConfigEnable") ||
				command.StartsWith("GetConfigName") ||
				command.StartsWith("GetConfigRegionRow") ||
				command.StartsWith("GetConfigMatchString") ||
				command.StartsWith("GetConfigStrokeThickness") ) ) )
			{
				// A nonzero status throws NativeModeCommandFailedException with the command text,
				// except for the listed reads on pre-3.40 sensors, which go on to deserialization
				// with their nonzero status. When no SolmetorInSight is held, the pre-3.40 check
				// throws SensorNotConnectedException first.
				throw new NativeModeCommandFailedException( command, sendStatus );
			}

			// x deserialize response string into the returned object type.
			resultStr = "<Response>\r\n" + 
				        "<Status>" + sendStatus + "</Status>\r\n" +
						resultStr + 
				        "</Response>";

			// Because of the wrapping above, the root element is always Response, and the sensor's
			// reply text becomes its children next to the added Status element before
			// XmlSerializer maps them onto responseType.
			try 
			{
				using( StringReader stringReader = new StringReader( resultStr ) )
				{
					XmlTextReader reader = new XmlTextReader( stringReader );
					// DTD processing is prohibited, so a reply that contains a DOCTYPE fails to
					// parse and is reported as ill-formed.
					reader.DtdProcessing = DtdProcessing.Prohibit;
					XmlSerializer serial = new XmlSerializer( responseType );
					return serial.Deserialize( reader );
				}
			}
			catch( Exception ex ) 
			{
				// Any parse or mapping failure becomes IllFormedNativeModeResponseException, which
				// carries the command and the original exception.
				throw new IllFormedNativeModeResponseException( command, ex );
			}
		}

		public BoolReference SendGetWaferFloatToBoolCommand(string commandName, params object[] arguments)
		{
			IntReference response = SendGetWaferFloatToIntCommand(commandName, arguments);
			// Null is passed on, so a failed read stays distinct from false.
			if (response == null)
			{
				return null;
			}
			return new BoolReference(response.Value != 0);
		}

		private IntReference SendGetWaferFloatToIntCommand(string commandName, params object[] arguments)
		{
			NativeModeFloatResponse resultFloat = (NativeModeFloatResponse) SendWaferEVCommand( typeof(NativeModeFloatResponse), 
				commandName, 
				arguments );
			if( resultFloat == null )
			{
				return null;
			}
			try
			{
			    // A float outside the int range makes Convert.ToInt32 throw OverflowException, and
			    // so does NaN. Both give null without reaching Error.
			    int resultInt = Convert.ToInt32(resultFloat.Float);
				return new IntReference(resultInt);
			}
			catch (Exception)
			{
				return null;
			}
		}
		private EnumerationItem SendGetSimpleWaferEVCommand(ROEnumerationItemCollection possibleItems, string commandName, params object[] arguments)
		{
			try
			{
				// Failures from sending, parsing or value lookup all arrive here. They yield
				// EnumerationItem.Invalid, normally after being reported through Error.
				return SendGetSimpleWaferEVCommandThrows(possibleItems, commandName, arguments);
			}
			catch( Exception ex )
			{
				// If it's a 3.40 ( undefined values return 0 ) 
				//   - Those features added to config many are undefined on older devices return 0
				if( (ValidateWaferSensorIsPre340() &&
						(commandName.CompareTo("GetConfigMark(" ) == 0) ||
						(commandName.CompareTo("GetConfigEnable(" ) == 0) ||
						(commandName.CompareTo("GetConfigName(" ) == 0) ||
						(commandName.CompareTo("GetConfigRegionRow(") == 0) ||
						(commandName.CompareTo("GetConfigMatchString(" ) == 0) ||
					    (commandName.CompareTo("GetConfigStrokeThickness(" ) == 0) ) ) 
				{
				    return EnumerationItem.Invalid;
				}
				ProcessException( ex ); return EnumerationItem.Invalid;  
			}
		}
		private EnumerationItem SendGetSimpleWaferCommandThrows(ROEnumerationItemCollection possibleItems, string command)
		{
			// Unlike SendCommand, failures here propagate to the caller.
			NativeModeFloatResponse returnValue = (NativeModeFloatResponse) SendCommandThrows( typeof(NativeModeFloatResponse),
				command );
			try
			{
				int returnValueInt;
				// The float is rounded with Convert.ToInt32 and the int is passed to
				// possibleItems.IndexOf. A reply of 2.0 therefore looks for the item with value 2.
				returnValueInt = Convert.ToInt32(returnValue.Float);
				int index = possibleItems.IndexOf(returnValueInt);
				if( index < 0 || index >= possibleItems.Count)
				{
					// This throw lands in the catch below, so the caller receives a second
					// InvalidNativeModeValueException that wraps the first and shows the float
					// rather than the int.
					throw new InvalidNativeModeValueException(
						command,
						returnValueInt.ToString(CultureInfo.CurrentCulture),
						possibleItems.HumanReadableValuesDescription );
				}
				else
				{
					return possibleItems[index];
				}
			}
			catch( Exception ex ) 
			{
				throw new InvalidNativeModeValueException(
					command,
					returnValue.Float.ToString(CultureInfo.CurrentCulture),
					possibleItems.HumanReadableValuesDescription,
					ex);
			}
		}

		private EnumerationItem SendGetSimpleWaferEVCommandThrows(ROEnumerationItemCollection possibleItems, string commandName, params object[] arguments)
		{
			string command = BuildWaferEVCommand( commandName, arguments );
			return SendGetSimpleWaferCommandThrows( possibleItems, command );
		}


		#region Send Command
		private static string BuildWaferEVCommand( string commandName, params object[] arguments ) 
		{
			// Each command carries the wafer cell location as its first argument. For example,
			// ("SetConfigThresh", 2, 60) yields SetConfigThresh(, then CellLocations.WaferID, then
			// ,2,60).
			System.Text.StringBuilder command = new System.Text.StringBuilder(
				commandName + "(" + CellLocations.WaferID);
			for( int i = 0; i < arguments.Length; ++i )
			{
				command.Append( ",");
				// Enums are sent as their integer value.
				if( arguments[i].GetType().IsEnum ) 
				{
					command.Append( (int) arguments[i] );
				}
				else if( arguments[i] is bool ) 
				{
					if( (bool) arguments[i] ) 
					{ 
						command.Append("1");
					}
					else 
					{ 
						command.Append("0");
					}
				}
				else if (arguments[i].GetType() == typeof(float) || arguments[i].GetType() == typeof(double))
				{
					// Floats use the invariant culture, so the decimal separator is a point
					// whatever the machine's culture; 1.5f goes out as 1.5.
					float f = (float)arguments[i];
					command.Append( f.ToString(CultureInfo.InvariantCulture));
				}
				else if( arguments[i] is string )
				{
					// Strings are wrapped in double quotes without escaping. Callers such as
					// SetConfigFieldString escape embedded quotes first.
					command.Append( "\"" + arguments[i] + "\"" );
				}
				else 
				{
					// Anything else, such as an int or a decimal, is appended through its default
					// ToString.
					command.Append( arguments[i] );
				}
			}
			command.Append( ")");
			return command.ToString();

		}
		#endregion
		#endregion

		#region Exceptions Processing
		/// <summary>
		/// The sole path from caught exceptions to the Error event. With no subscriber, the
		/// exception is dropped.
		/// </summary>
		private void ProcessException( Exception exception ) { RaiseErrorEvent( exception ); }

		private void RaiseErrorEvent( Exception exception )
		{
			if( errorOccurred != null ) 
			{
				errorOccurred( this, new ExceptionEventArgs( exception ) ); 
			}
		}
		private void RaiseAlreadyConnectingErrorEvent()
		{
			// Same throw-and-catch pattern as HandleSetCellArgumentException: the exception is
			// reported through Error and never rethrown.
			try { throw new SensorAlreadyConnectingException(); }
			catch( Exception ex ) { RaiseErrorEvent( ex ); }
		}

		/// <summary>
		/// This event is raised whenever there is an unhandled exception thrown from this class.
		/// Users of this class can wire up an event handler if they want to handle these
		/// exceptions.
		/// </summary>
		public event HandleExceptionEventHandler Error
        {
			// Add and remove are synchronized on the instance, as for the other events in this
			// class.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ errorOccurred += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { errorOccurred -= value; }
		}
		#endregion

		#region Sensor Job Properties
		/// <summary>
		///  Gets the sensors loaded job information
		/// </summary>
		public SolmetorJobInfo JobInfo
		{
			get
			{
				try
				{
					SolmetorInSight inSight = this.InSight;
					if( inSight == null ) { throw new SensorNotConnectedException(); }
					return inSight.JobInfo;
				}
				catch( Exception ex ) 
				{
					ProcessException( ex );
					return null;
				}
			}
		}
		/// <summary>
		/// Event handler for when the sensors load job has completed
		/// </summary>
		private void inSight_LoadCompleted(object sender, Cognex.InSight.SolmetorLoadCompletedEventArgs e)
		{
			// Revalidates only when a job was actually loaded and the load succeeded. A failed
			// load keeps the previous validity.
			if( e.JobLoaded && e.Succeeded ) { validWaferJob = WaferJobValid; }
			// Forwarded with the SolmetorInSight as the sender, unlike the events that are
			// re-raised with this.
			if( FileLoadCompleted != null ) { FileLoadCompleted(sender, e); } 
		}

		/// <summary>
		/// Event handler for when the sensors save job has completed
		/// </summary>
		private void inSight_SaveCompleted(object sender, Cognex.InSight.SolmetorSaveCompletedEventArgs e)
		{
			if( FileSaveCompleted != null ) { FileSaveCompleted(sender, e); }
		}

		/// <summary>
		/// Flag to determine if the sensor has a valid wafer job loaded
		/// </summary>
		public bool ValidWaferJob 
		{ 
			get 
			{ 
				if( validWaferJob_Initialized == false )
				{
					validWaferJob = WaferJobValid; 
					validWaferJob_Initialized = true;
				}
				return validWaferJob; 
			}
		}

		/// <summary>
		/// Text description of why the sensors job is not valid
		/// </summary>
		public string InvalidWaferJobText { get { return invalidWaferJobText; } }

		/// <summary>
		/// Flag to determine if the sensor has a valid wafer job loaded
		/// </summary>
		private bool WaferJobValid
		{
			get
			{
				// Resetting first means that a run which fails before the mark-type check still
				// leaves the default message.
				invalidWaferJobText = Strings.InvalidWaferReaderJobText();
				if( State == SolmetorInSightState.Disconnected) { return false; }
				SolmetorInSight inSight = this.InSight;
				if(inSight == null ||
					inSight.Results == null ||
					inSight.Results.Cells == null )
				{
					return false;
				}
				SolmetorCell trainCell = (SolmetorCell) inSight.Results.Cells[Cognex.InSight.WaferID.WaferIDControl.Utility.CellLocations.WaferIDJobName];
				if( trainCell == null ) { return false; }
				// The job-name cell must hold exactly this text; any other job fails before the
				// slower checks run.
				if( trainCell.Text != "ISWID00_Default" ) { return false; }

				// The mark-type check runs last. It can send many commands, rewrite configuration
				// marks and show a form.
				if( WaferJobValidEditCells == false) { return false; }
			    if( WaferJobValidConfigurationMarkTypes == false) { return false; }
				return true;
			}
		}

		/// <summary>
		/// Flag to determine if the sensor has valid edit cells
		/// </summary>
		private bool WaferJobValidEditCells
		{
			get
			{
				SolmetorInSight inSight = this.InSight;
				if(inSight == null ||
					inSight.Results == null ||
					inSight.Results.Cells == null )
				{
					return false;
				}
				for(int i = 0; i < requiredCellTypes.Length; i++)
				{
					CellAndType cellType = requiredCellTypes[i];
					SolmetorCell cell = (SolmetorCell) inSight.Results.Cells[cellType.Location];
					// Exact type comparison with GetType, so a missing cell or a cell of any other
					// type, subclasses included, fails the job.
					if (cell == null || cell.GetType() != cellType.CellType) { return false; }
				}
				return true;
			}
		}

		/// <summary>
		/// Flag to determine if the configuration mark types are correct
		/// </summary>
		private bool WaferJobValidConfigurationMarkTypes
		{
			get
			{
				ArrayList configs = new ArrayList();
				EnumerationItem defaultType = EnumerationItem.Invalid;
				SensorInfo _Info = this.SensorInfo;

				// Add the supported codes ( hopefully only one of these families will be supported )
				//  2D supports : 2D, 2DSimpleOCR, DataMatrix
				//  Barcode supports : BarcodeSimple, BarcodeBarcode412
				//  OCR  supports : OCRSimple, SEMI G80/81
				if( _Info.Wafer2DSupported )
				{
					int jj;
					for(jj = 0; jj < EnumValues.Mark.TwoDItems.Count; jj++)
						configs.Add(EnumValues.Mark.TwoDItems[jj]);
					defaultType = EnumValues.Mark.T7;
					if( TestFeature421() )
					{
						for( jj = 0; jj < EnumValues.Mark.TwoDDMItems.Count; jj++ )
							configs.Add(EnumValues.Mark.TwoDDMItems[jj]);
						// On sensors that pass TestFeature421, DataMatrix items are added and
						// DataMatrix replaces T7 as the 2D default.
						defaultType = EnumValues.Mark.DataMatrix;
					}
				}


				if( _Info.WaferBarcodeSupported )
				{
					for( int jj = 0; jj < EnumValues.Mark.BarCodeItems.Count; jj++ )
					{
						configs.Add(EnumValues.Mark.BarCodeItems[jj]);
					}
					defaultType = EnumValues.Mark.BarcodeBarcode412;
				}

				if( _Info.WaferOCRSupported )
				{
					for(int jj = 0; jj < EnumValues.Mark.OcrItems.Count; jj++)
					{
						configs.Add(EnumValues.Mark.OcrItems[jj]);
					}
					// Assigned last, so this OCR default wins when several families are supported,
					// just as the barcode default overrides the 2D one.
					defaultType = EnumValues.Mark.SEMI_M1_15;
				}

				ArrayList invaldConfigIndexes = new ArrayList();
				int configIndex;
                // Probes up to 50 configs. The first Invalid mark ends the scan, since it
                // marks the end of the defined configs or a read failure.
                for (configIndex = 0; configIndex < 50; configIndex++)
				{
					// GetConfigMark returns Invalid on a failed read too, so the probe that ends
					// the scan may also have raised Error.
					EnumerationItem markType = GetConfigMark(configIndex);
					if (markType == EnumerationItem.Invalid)
					{
						break;
					}

					if ( !configs.Contains(markType) )
					{
						// An unsupported mark is read again. Only if it is still unsupported is it
						// set to defaultType, and the index is recorded only when that write
						// fails.
						markType = GetConfigMark(configIndex); 
						if( !configs.Contains(markType) && !SetConfigMark( configIndex, defaultType ))
						{
							invaldConfigIndexes.Add(configIndex);
						}
					}
				}
				if ( invaldConfigIndexes.Count == 0 ) { return true; }

				// The recorded indexes are passed to the form, and invalidWaferJobText is then
				// emptied whatever the user chose.
				bool rVal = ShowInvalidCodeTypeMessage(invaldConfigIndexes,
            		configs, defaultType );
				this.invalidWaferJobText = string.Empty; 
				return rVal;
			}
		}
		
		private bool ShowInvalidCodeTypeMessage(ArrayList badConfigs, ArrayList supportedTypes, EnumerationItem defaultType)
		{
			// Initialze form
			using(InvalidConfigMarkTypeForm view = new InvalidConfigMarkTypeForm( new CultureInfo("en-US") ) )
			{
				InvalidConfigMarkTypeFormController controller = new InvalidConfigMarkTypeFormController(view);
				// Invalid from the form means no replacement was chosen, and the job counts as
				// invalid.
				EnumerationItem response = controller.ShowError(null, badConfigs, supportedTypes, defaultType);
				if( response == EnumerationItem.Invalid )
				{
					return false;
				}
				// The chosen mark is applied to each recorded index in turn. The first failed
				// write stops the loop and returns false, leaving earlier writes in place.
				foreach(int index in badConfigs)
				{
					// Save the new response into the sensor
					if( !SetConfigMark(index, response) ) { return false; }
				}
				return true;
			}
		}
		#endregion

		#region Feature test
		#region private static version numbers of interest
		/// <summary>
		/// The pre_ thresholds are compared strictly, greater or less than, while the two minimum
		/// versions at the end are accepted when they compare equal.
		/// </summary>
		private static readonly SolmetorHostVersion pre_340_Version = SolmetorHostVersion.Parse("3.40.00.0 (200)");
		private static readonly SolmetorHostVersion pre_421_Version = SolmetorHostVersion.Parse("4.02.00.0 (0)");
		private static readonly SolmetorHostVersion pre_423_Version = SolmetorHostVersion.Parse("4.02.03.0 (0)");
		private static readonly SolmetorHostVersion pre_424_Version = SolmetorHostVersion.Parse("4.02.04.0 (0)");
		private static readonly SolmetorHostVersion pre_450_Version = SolmetorHostVersion.Parse("4.05.00.0 (150)");
		private static readonly SolmetorHostVersion pre_450_CR3_Version = SolmetorHostVersion.Parse("4.05.00.0 (384)");
		private static readonly SolmetorHostVersion minimum3_2Version = SolmetorHostVersion.Parse("3.20.05.0 (624)");
		private static readonly SolmetorHostVersion minimum3_3Version = SolmetorHostVersion.Parse("3.30.00.0 (263)");
		#endregion

		/// <summary>
		/// Generic helper to determine if the sensors firmware version is above the specified version.
		/// </summary>
		public bool SensorVersionIsAtLeast( SolmetorHostVersion ver )
		{
			// True only when strictly newer: an equal version gives 0 and false. Any exception,
			// including one from a missing connection, also gives false.
			try { return ( CompareVersion( this.InSight.Sensor.Version, ver ) > 0 ); }
			catch{ return false; }
		}

		/// <summary>
		/// Version compare to .net version  r1 > r2 OR r1 < r2
		/// </summary>
		private static int CompareVersion( SolmetorHostVersion v1, SolmetorHostVersion v2 ) 
		{ 
			// Compares Major, Minor, Revision and BuildNumber in turn and returns the difference
			// of the first pair that differs, so only the sign matters. For example, Major 4
			// against 4 with Minor 5 against 2 gives 3.
			if ( v1.Major != v2.Major )
			{
				return v1.Major - v2.Major;
			}
			if ( v1.Minor != v2.Minor )
			{
				return v1.Minor - v2.Minor;
			}
			if ( v1.Revision != v2.Revision )
			{
				return v1.Revision - v2.Revision;
			}
			if ( v1.BuildNumber != v2.BuildNumber )
			{
				return v1.BuildNumber - v2.BuildNumber;
			}
			return 0; 
		}

		private bool ValidateWaferSensorIsPre340()
		{
			SolmetorInSight inSight = this.InSight;
			if( inSight == null ) { throw new SensorNotConnectedException(); }
			SolmetorHostVersion version = inSight.Sensor.Version;
			// Only a version strictly older than pre_340_Version counts as pre-3.40. A sensor at
			// exactly that version is neither pre-3.40 here nor passes TestFeature340.
			if ( CompareVersion( version, pre_340_Version ) < 0 )
			{
				return true;
			}
			return false;
		}
		private void ValidateWaferSensor()
		{
			SolmetorInSight inSight = this.InSight;
			if( inSight == null ) { throw new SensorNotConnectedException(); }
			// Firmware is checked before the security bits, and a null SensorInfo skips the second
			// check rather than failing it.
			ValidateWaferFirmwareVersion( inSight );

			SensorInfo info = this.SensorInfo;
			if( info != null && 
				info.WaferSupported == false)
			{
				throw new InvalidWaferSensorException( Strings.MissingSecurityBitsMessage() );
			}
		}
		private void ValidateWaferFirmwareVersion(SolmetorInSight inSight)
		{
			// If we are instructed to ignore the firmware version check, 
			// then return immediately
			if (IgnoreVersionCheck) { return; }

			SolmetorHostVersion version = inSight.Sensor.Version;
			// The message quotes minimum3_2Version, whichever minimum the check actually applied.
			if(!MinimumWaferFirmwareVersion(version))
			{
				string msg = Strings.FirmwareTooOldMessage(version, minimum3_2Version);
				throw new InvalidWaferSensorException( msg );
			}
		}
		public static bool MinimumWaferFirmwareVersion(SolmetorHostVersion version)
		{
			// Versions with Major 3 and Minor 20 are judged against minimum3_2Version. Every other
			// version, older or newer, must reach minimum3_3Version.
			if( version.Major == 3 && version.Minor == 20 )
			{
				return CompareVersion(version, minimum3_2Version) >= 0;
			}
			return CompareVersion(version, minimum3_3Version) >= 0;
		}
		/// <summary>
		///  Gets whether the firmware version check is skipped.
		/// </summary>
		public static bool IgnoreVersionCheck
		{
			get
			{
				return false;
			}
		}
		#endregion
	}
}
