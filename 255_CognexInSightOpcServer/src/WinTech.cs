using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.InSight.Opc.Server
{
	/// <summary>
	/// This is the Wintech DLL that has been converted to .NET through inserting of the
	/// "DllImport" descriptions on each unmanaged function... this makes it look as if
	/// the DLL were written in managed code. 
	/// </summary>
	/// <remarks>
	/// This class is the entry point for the OPC Server library.  It initializes the all the call
	/// back handlers and can tell the library which dispatch to use. 
	///</remarks>
	internal class WinTech : IWinTech
	{
		/// <summary>
		/// Raised after a tag has been updated through UpdateTag(IItem).
		/// </summary>
		public event ItemUpdatedHandler TagUpdated;
		/// <summary>
		/// Handler for Disconnect event.
		/// </summary>
		public event DisconnectNotificationHandler DisconnectNotification;
		/// <summary>
		/// Handler for ReadStart event.
		/// </summary>
		public event ReadNotificationHandler ReadNotification;
		/// <summary>
		/// Handler for dropped item.
		/// </summary>
		public event RemoveItemNotificationHandler RemoveNotification;
		/// <summary>
		/// Handler for an item requested by a client that is not known.
		/// </summary>
		public event UnknownItemNotificationHandler UnknownItemNotification;
		/// <summary>
		/// Handler for a change of the update rate.
		/// </summary>
		public event RateChangeHandler RateChange;
		/// <summary>
		/// Handler for a generic message event from a client.
		/// </summary>
		public event EventMessagesHandler EventMessageNotification;

		/// <summary>
		/// Handler for Write event.
		/// </summary>
		public event WriteNotificationHandler WriteNotification;

		/// <summary>
		/// Computed once from ServerClassID in the static constructor. Init, RegisterServer and
		/// UnregisterServer all pass this same array, so the CLSID the server runs under always
		/// matches the one written to or removed from the registry.
		/// </summary>
		private static readonly byte[] _ClassIdAsByteArray;
		/// <summary>
		/// This string is both the Trace category on every message and the name of the TraceSwitch,
		/// so the config entry that sets the level must use this name.
		/// </summary>
		private const string _TraceCategory = "OpcCom";
		/// <summary>
		/// Switch from configuration setting
		/// </summary>
		private static readonly TraceSwitch _OpcServerLibSwitch = new TraceSwitch(_TraceCategory, "Trace Level");
		/// <summary>
		/// Name under which the server is registered.
		/// </summary>
		public const string ServerName = "Cognex In-Sight OPC Server";
		/// <summary>
		/// Description of the server including its version.
		/// </summary>
		public static string ServerDescription;
		/// <summary>
		/// Copyright text of the assembly.
		/// </summary>
		public static string ServerCopyright;
		/// <summary>
		/// Revision of the native library.
		/// </summary>
		public static string LibraryRevision;
		/// <summary>
		/// Changing this GUID makes the server a different COM class. Clients and registry entries
		/// that hold the old CLSID will no longer find it.
		/// </summary>
		private const string ServerClassID = "{D7898121-6FE1-410E-B538-CAE52BA3ABF8}";

		/// <summary>
		/// Creates the wrapper and deactivates the 30 minute timer of the library.
		/// </summary>
		public WinTech()
		{
			// Construction fails unless the library accepts the authorization string, so an
			// existing WinTech instance always has the 30 minute timer deactivated. The failure is
			// traced even when verbose tracing is off.
			if( !Deactivate30MinTimer( "YOUR-WTOPCSVR-AUTHORIZATION-CODE" ) )
			{
				throw new OpcLibraryException( "Unable to activate DLL" );
			}
		}

		/// <summary>
		/// Runs once before any static or instance member is used. ServerDescription and
		/// ServerCopyright stay null when the assembly lacks the matching attribute, and
		/// RegisterServer then passes that null description on.
		/// </summary>
		static WinTech()
		{
			_ClassIdAsByteArray = new Guid( ServerClassID ).ToByteArray();
			// Calls into the native library, so a missing WtOPCSvr.dll surfaces here as a
			// TypeInitializationException on first use of the class.
			LibraryRevision = WTOPCsvrRevision().ToString();
			Object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyDescriptionAttribute ), false );
			if( attributes.Length > 0 )
			{
				AssemblyDescriptionAttribute descriptionAttribute = attributes[0] as AssemblyDescriptionAttribute;
				if( descriptionAttribute != null )
				{
					Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
					String versionString = String.Format( "{0}.{1}.{3} ({2})", assemblyVersion.Major, assemblyVersion.Minor, assemblyVersion.Build, assemblyVersion.Revision );
					ServerDescription = descriptionAttribute.Description + " " + versionString;
				}
			}
			attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyCopyrightAttribute ), false );
			if( attributes.Length > 0 )
			{
				AssemblyCopyrightAttribute copyrightAttribute = attributes[0] as AssemblyCopyrightAttribute;
				if( copyrightAttribute != null )
				{
					ServerCopyright = copyrightAttribute.Copyright;
				}
			}
		}

		[DllImport( "WtOPCSvr.dll", EntryPoint = "WTOPCsvrRevision" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern Int16 WTOPCsvrRevision();

		#region wintech source doc

		/// <summary>
		/// Call this function to set the thread's apartment state. By default when a thread is created it 
		/// is initialized using the multi-threaded apartment model. However, when using .NET we must start the 
		/// thread in ApartmentState.STA so that the thread can handle COM messages. This function removes 
		/// the COM  message restriction from the thread allowing us to start the thread with 
		/// Apartment.MTA. According to information in Microsoft's  Knowledge Base this flag must be set prior 
		/// to calling CoInitialize or CoInitializeEx.
		/// </summary>
		/// <param name="dwCoInit">  
		/// coInit == 0: apartment-threaded. 
		/// coInit != 0: multithreaded.
		/// </param>
		/// <returns>true</returns>
		/// <returns>false</returns>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "SetThreadingModel" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportSetThreadingModel( ThreadingModel dwCoInit );

		/// <summary>
		/// InitWTOPCsvr initializes the server and returns true for success or false for failure. Upon 
		/// initialization the server sets the expiration clock for 30 minutes. When this occurs the 
		/// server will start in the OPC_STATUS_TEST_MODE of operation.
		/// </summary>
		/// <param name="pCLSID_Svr"> Pointer to the CLSID</param>
		/// <param name="ServerRate">
		/// The server wide update rate. Ticks per second. A value of 10 would be every 100ms.
		/// </param>
		/// <returns>true</returns>
		/// <returns>false</returns>		
		[DllImport( "WtOPCSvr.dll", EntryPoint = "InitWTOPCsvr" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportInitWTOPCsvr( byte[] pCLSID_Svr, uint ServerRate );

		/// <summary>
		/// Sets the current status of the OPC Server, returns nothing
		/// </summary>
		/// <param name="SvrState">
		/// Server Status Enumeration Values:
		/// OPC_STATUS_RUNNING:       0x1,
		/// OPC_STATUS_FAILED:        0x2,
		/// OPC_STATUS_NOCONFIG:      0x3,
		/// OPC_STATUS_SUSPENDED:     0x4,
		/// OPC_STATUS_TEST:          0x5
		/// </param>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "SetServerState" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern void WtImportSetServerState( uint SvrState );

		/// <summary>
		/// Sets the server version number. Should be generated in the C# application layer
		/// using the same source file as the .NET version number of the AssemblyInfo.cs!!!
		/// </summary>
		/// <param name="Major">Major version</param>
		/// <param name="Minor">Minor version</param>
		/// <param name="Build">Build version</param>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "SetServerVersion" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern void WtImportSetServerVersion( uint Major, uint Minor, uint Build );

		/// <summary>
		/// Call this function to uninitialize the library when it is no longer needed and is gracefully 
		/// shutting down. This function returns true if successful.
		/// </summary>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "UninitWTOPCsvr" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportUninitWTOPCsvr();

		/// <summary>
		/// This function deactivates the 30 minute startup timer. A string is passed to the library. If 
		/// the library is activated but this function has not been called, that library will expire in 30 
		/// minutes, and enter demo mode. The DEMO mode makes it so that tags beyond a limit will not be 
		/// able to be used. Return true if successful.
		/// </summary>
		/// <param name="Authorization">Authorization code to deactivate timer</param>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "Deactivate30MinTimer" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportDeactivate30MinTimer( string Authorization );

		/// <summary>
		/// This function reset the server rate after initialization. This
		/// function returns true if successful
		/// </summary>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "ResetServerRate" )]
		private static extern bool ResetServerRate( uint ServerRate );

		/// <summary>
		/// Sets the vendor informational string.
		/// </summary>
		/// <returns>Returns true if successful</returns>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "SetVendorInfo" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportSetVendorInfo( string VendorInfo );

		/// <summary>
		/// This function turns on or off case sensitivity in the WindTech library.
		/// The default is for case sensitivity to be “off”. This function returns 
		/// the previous case sensitivity setting.
		/// </summary>
		/// <param name="bOn">set to true for case sensitive operation.</param>
		/// <returns>
		/// The previous setting. True for case sensitivity on, false for case  
		/// sensitivity off.
		/// </returns>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "SetCaseSensitivity" )]
		private static extern bool SetCaseSensitivity( bool bOn );

		/// <summary>
		/// This function moves CLSID and PROGIDs to registry. First you should 
		/// call DllRegisterServer() from OPCDA2_Template.dll before this function. 
		/// This function simply writes .reg file and runs regedit tool
		/// </summary>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "UpdateRegistry" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportUpdateRegistry( byte[] pCLSID_Svr, string Name, string Descr,
			string ExePath
		);

		/// <summary>
		/// This function removes CLSID and PROGID from registry.
		/// </summary>
		/// <param name="pCLSID_Svr">Class Guid</param>
		/// <param name="Name">Program name</param>
		/// <returns>True if unregisteration succeeded</returns>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "UnregisterServer" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportUnregisterServer( byte[] pCLSID_Svr, string Name );

		/// <summary>
		/// This function adds entries to the registry to support a local service server OPC client.
		/// </summary>
		/// <param name="Name">Program name</param>
		/// <returns>True if pseudo process  registry settings were added</returns>
		[DllImport("WtOPCSvr.dll", EntryPoint = "AddLocalServiceKeysToRegistry")]
		private static extern bool WtImportAddLocalServiceKeysToRegistry(string Name);
		
		#region Tag Functions

		/// <summary>
		/// Updates an existing OPC item in the library. An updated item is then forwarded on to
		/// any existing clients.
		/// (Note: If updating a string FILETIME(NULL) is not being passed to the library. An 
		/// extra 16 bytes are required so a heap corruption is only avoided by passing 16 bytes. )
		/// </summary>
		/// <param name="TagHandle">
		/// Identifer returned from CreateTag to identify an item for updates.
		/// </param>
		/// <param name="Value">The value of the variant.</param>
		/// <param name="Quality">The quality of the tag</param>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "UpdateTag" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportUpdateTag( int TagHandle, object Value, UInt16 Quality );

		/// <summary>
		/// Set the qualifier. If this function is not called, the qualifier is backslash '\'.
		/// </summary>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "SetWtOPCsvrQualifier" )]
		private static extern char SetWtOPCsvrQualifier( char qualifier );

		/// <summary>
		/// Create a New OPC item in the library. An item identifier is passed as the name of the 
		/// item. The function returns a tag handle (integer 0 or greater). The tag handle can be 
		/// used to Update or Remove tags. If after 16 million tags have been created and removed 
		/// the function returns a -1 for failure. The routine will return a -2 for failure in the 
		/// instance where the library limits to 65535 tags are to be exceeded.
		/// </summary>
		/// <param name="Name">String name for the tag, e.g. CHANNEL1.DEVICE1.TAG1</param>
		/// <param name="Value">The value of the new tag</param>
		/// <param name="InitialQuality">The Initial quality of the new tag.</param>
		/// <param name="IsWritable">If true the tag is writable by a client.</param>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "CreateTag" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern int WtImportCreateTag( string Name, object Value, UInt16 InitialQuality, bool IsWritable );

		/// <summary>
		/// Update an existing tag with the given value. If the update rate is exceeded, the new value 
		/// will be held until the next refresh cycle. Returns true if successful.
		/// </summary>
		/// <param name="TagHandle">The handle retrieved from CreateTag.</param>
		/// <param name="Value">The new value for the tag.</param>
		/// <param name="Quality">The new Quality for the tag.</param>
		/// <param name="timestamp">A timestamp for when this value was updated.</param>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "UpdateTagWithTimeStamp" )]
		private static extern bool UpdateTagWithTimeStamp( int TagHandle, object Value, UInt16 Quality,
			System.Runtime.InteropServices.ComTypes.FILETIME timestamp
		);

		/// <summary>
		/// Update an existing tag with the given value. If the update rate is exceeded, the new 
		/// value will be held until the next refresh cycle. Returns true if successful.
		/// </summary>
		/// <param name="Name">Item ID string for the tag, e.g. CHANNEL1.DEVICE1.TAG1</param>
		/// <param name="Value">The new value for the tag.</param>
		/// <param name="Quality">The new Quality for the tag.</param>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "UpdateTagByName" )]
		private static extern bool UpdateTagByName( string Name, object Value, UInt16 Quality );

		/// <summary>
		/// Sets one item-specific property value for a tag handle. Returns true if successful.
		/// </summary>
		/// <param name="TagHandle">The handle retrieved from CreateTag.</param>
		/// <param name="PropertyID">The specific property ID. (See OPC Spec 2.05, Spec section 4.2)</param>
		/// <param name="Description">The description of the property.</param>
		/// <param name="Value">The value of the property.</param>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "SetTagProperties" )]
		private static extern bool WtImportSetTagProperties( int TagHandle, UInt32 PropertyID,
			string Description, object Value
		);

		/// <summary>
		/// Read item value. Returns true if successful.
		/// </summary>
		/// <param name="TagHandle">The handle retrieved from CreateTag.</param>
		/// <param name="pValue">The current value for the tag</param>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "ReadTag" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool ReadTag( int TagHandle, object pValue );

		/// <summary>
		/// Read item value with quality and timestamp. Returns true if successful.
		/// </summary>
		/// <param name="TagHandle">The handle retrieved from CreateTag.</param>
		/// <param name="pValue">The current value for the tag</param>
		/// <param name="pQuality">The current quality of the tag</param>
		/// <param name="pTimestamp">The datetime stamp of the last tag change.</param>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "ReadTagWithTimeStamp" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool ReadTagWithTimeStamp( int TagHandle, object pValue, int pQuality,
			System.Runtime.InteropServices.ComTypes.FILETIME pTimestamp
		);

		/// <summary>
		/// On turns OFF spontaneous tag updates, OFF turns them back ON.
		/// </summary>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "SuspendTagUpdates" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool SuspendTagUpdates( int TagHandle, bool OnOff );

		/// <summary>
		/// Remove an existing tag from the library. Note: Tag handles are not removed, so there is 
		/// a limit on how many tags that can be created during the application's life cycle. 
		/// If this happens, CreateTag will return a handle of -1.
		/// </summary>
		/// <param name="TagHandle">The handle retrieved from CreateTag.</param>
		/// <returns>true for success, or false if the handle or tag is invalid.</returns>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "RemoveTag" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportRemoveTag( int TagHandle );

		/// <summary>
		/// RequestHandle is supplied by the Notification Event callback.
		/// TagHandle is supplied by the Notification Event callback.
		/// Result of zero indicates no error.
		/// </summary>
		[DllImport("WtOPCSvr.dll", EntryPoint = "WriteDeviceComplete")]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportWriteDeviceComplete( int TagHandle, int RequestHandle, int Result );
		
		#endregion //Tag Function

		#region Enable Functions

		/// <summary>
		/// This function sets up the callback function if writes are to be handled by the application.
		/// If this function is not called, or if it returns False, then writes to tag values will  
		/// occur automatically.
		/// </summary>
		/// <param name="lpCallback">
		/// The function name that WindTech will call when one or more tags have been written by a 
		/// client. Set to NULL for disable.
		/// </param>
		/// <param name="ConvertToNativeType"> 
		/// Tell WindTech whether to convert the data written to the native type or not. -1 = Don't 
		/// convert and pass the value as sent. VT_EMPTY = Return the value as empty
		///
		/// To convert the value to the native type pass a Variant Type: (VT_BOOL is not valid as an 
		/// OPC native type and neither are arrays)
		///		VT_UI1, VT_I2,VT_I4, VT_R4, VT_R8,VT_BSTR, VT_DATE
		/// </param>
		/// <returns>
		/// True for callback enabled.  
		/// False if the application is using the same hWnd (window handle) on 
		/// multiple instances of this function. False is also returned if using 2 or 
		/// more WtEnable??? functions.
		/// </returns>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "EnableWriteNotification" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportEnableWriteNotification( WriteNotificationHandler lpCallback,
			int ConvertToNativeType
		);

		/// <summary>
		/// Specifies if the library should handle message to the server as events or treat the 
		/// messages as they normally would be. Passing a NULL pointer for the  callback function 
		/// cancels handling of these messages as events.
		/// </summary>
		/// <param name="lpCallback">Event Message callback function</param>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "EnableEventMsgs" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportEnableEventMsgs( EventMessagesHandler lpCallback );

		/// <summary>
		/// Specifies a callback for rate changes in the updating hardware.  
		/// </summary>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "EnableRateNotification" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportEnableRateNotification( RateChangeHandler lpCallback );

		/// <summary>
		/// The callback function is called when a client adds an item that is not found in the 
		/// HTags list. It is also called when AddItem fails but an item does not exist.
		/// </summary>
		/// <param name="lpCallback">UnknownItem Callback</param>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "EnableUnknownItemNotification" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportEnableUnknownItemNotification(
			UnknownItemNotificationHandler lpCallback
		);

		/// <summary>
		/// The callback function is activated after an item has been removed by a client. 
		/// </summary>
		/// <param name="lpCallback">Item Removal callback</param>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "EnableItemRemovalNotification" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportEnableItemRemovalNotification(
			RemoveItemNotificationHandler lpCallback
		);

		/// <summary>
		/// Call this function to enable the Client disconnect callback notification.
		/// This is an optional function to call.
		/// </summary>
		/// <returns>True if the function was able to set the callback function.</returns>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "EnableDisconnectNotification" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportEnableDisconnectNotification(
			DisconnectNotificationHandler lpCallback
		);

		/// <summary>
		/// A device read can be instigated by a client either in synchronous or 
		///  asynchronous mode.
		/// </summary>
		/// <returns>True if successful.</returns>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "EnableDeviceRead" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool WtImportEnableDeviceRead( ReadNotificationHandler lpCallback );

		#endregion //Enable Function

		#region Connection Functions

		/// <summary>
		/// Returns the number of active OPC client connections to this
		/// instance of the server.
		/// </summary>
		/// <returns>Number of clients, or -1 on error.</returns>
		[DllImport( "WtOPCSvr.dll", EntryPoint = "NumbrClientConnections" )]
		[SuppressUnmanagedCodeSecurity]
		private static extern int WtImportNumbrClientConnections();

		/// <summary>
		/// Function requests WindTech server to drop client connections.
		/// We start drop procedure and will do drop some time later when possible.
		/// </summary>
		/// <remarks>After dropping all clients connection server goes to Idle state.</remarks>
		[DllImport("WtOPCSvr.dll", EntryPoint = "RequestDisconnect")]
		[SuppressUnmanagedCodeSecurity]
		private static extern void WtImportRequestDisconnect();

		/// <summary>
		/// Function requests all connected clients refresh all items,
		/// including active and inactive items.
		/// </summary>
		[DllImport("WtOPCSvr.dll", EntryPoint = "RefreshAllClients")]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool  WtImportRefreshAllClients();

		#endregion

		#endregion

		#region Public interface for .Net

		/// <summary>
		/// Set the new threading model. Sets the currently executing thread to the Multi-Threaded 
		/// Apartment State. This means that your function must be thread safe, because numerous 
		/// calls to your function may occur from different OPC clients using different threads. This 
		/// function is unsupported by the OPC Testing Tool, which is designed to test Single Threaded 
		/// OPC Servers, but DataCollect, is a proven test using the Multi-Threaded Apartment state. 
		/// This function must be called prior to calling InitWTOPCsvr.
		/// </summary>
		/// <param name="threadingModel">The threading model to set the thread to.</param>
		internal bool SetThreadingModel( ThreadingModel threadingModel )
		{
			// Per the library notes this must run before InitWTOPCsvr, which itself calls
			// CoInitialize.
			return WtImportSetThreadingModel( threadingModel );
		}

		/// <summary>
		/// Call this function before calling any other to set up, register all callback 
		/// functions.  Initializes the WtOPCSvr Library
		/// </summary>
		/// <param name="ServerRate">Rate - (ticks per second). Maximum server refresh rate.</param>
		public bool InitWTOPCsvr( uint ServerRate )
		{
			// Callbacks are handed to the library before the server is initialized. Each Enable
			// call reads the event's current delegate, so only handlers subscribed before this
			// point are wired up. Those Enable calls skip null events and return false without any
			// trace, except write notification, which passes its value straight through.
			EnableDeviceRead( ReadNotification );
			EnableDisconnectNotification( DisconnectNotification );
			EnableItemRemovalNotification( RemoveNotification );
			EnableUnknownItemNotification( UnknownItemNotification );
			EnableRateNotification( RateChange );
			EnableEventMsgs( EventMessageNotification );
			// -1 asks the library to deliver written values exactly as the client sent them, with
			// no conversion to the tag's native type.
			EnableWriteNotification( WriteNotification, -1 );
			if( _OpcServerLibSwitch.TraceInfo )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] InitWTOPCsvr Revision: " + LibraryRevision.ToString(), _TraceCategory );
			}
			if( _OpcServerLibSwitch.TraceInfo )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString()
					+ "] InitWTOPCsvr: " + ServerRate,
					_TraceCategory );
			}

			bool bSuccess = WtImportInitWTOPCsvr( _ClassIdAsByteArray, ServerRate );
			// Failure is always traced. Success is traced only at Verbose level. The same pattern
			// is used by every wrapper below.
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString()
					+ "] InitWTOPCsvr " + bSuccess.ToString(),
					_TraceCategory );
			}

			if( bSuccess )
			{
				string[] numbers = System.Windows.Forms.Application.ProductVersion.Split( new char[] { '.' } );
				if( numbers.Length == 4 )
					SetServerVersion( Convert.ToUInt16( numbers[0] ),
									Convert.ToUInt16( numbers[1] ),
									Convert.ToUInt16( numbers[2] ) );
			}

			return bSuccess;
		}

		/// <summary>
		/// Call this function to set the server state.
		/// </summary>
		public OpcServerState ServerState
		{
			set
			{
				// The enum value is passed as its raw number, so the OpcServerState values must
				// match the library's status codes listed on WtImportSetServerState.
				WtImportSetServerState( ( uint ) value );

				if( _OpcServerLibSwitch.TraceVerbose )
				{
					Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString()
						+ "] SetServerState " + value,
						_TraceCategory );
				}
			}
		}

		/// <summary>
		/// Call this function to set the server version 
		/// </summary>
		private void SetServerVersion( uint Major, uint Minor, uint Build )
		{
			WtImportSetServerVersion( Major, Minor, Build );

			if( _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString()
					+ "] SetServerVersion ",
					_TraceCategory );
			}
		}

		/// <summary>
		/// Uninitializes the WinTech Library.
		/// Call this function to tell the WinTech Library that it is time to clean up and delete. 
		/// It is advised that at a minimum, any code working with this library call InitWTOPCsvr  
		/// when the applications starts, then in the OnClose or OnShutdown function to call this function.
		/// </summary>
		public bool UninitWTOPCsvr()
		{
			// Intended for shutdown. The failure is traced, not thrown, so the caller must check
			// the result.
			bool bSuccess = WtImportUninitWTOPCsvr();
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString()
					+ "] UninitWTOPCsvr " + bSuccess.ToString(),
					_TraceCategory );
			}

			return bSuccess;
		}

		/// <summary>
		/// This function deactivates the 30 minute startup timer. A string is passed to the library. 
		/// If the library is activated but this function has not been called, that library will expire 
		/// in 30 minutes, and enter demo mode. The DEMO mode makes it so that tags beyond a limit 
		/// will not be able to be used.
		/// </summary>
		/// <param name="Authorization">Authorization code to deactivate timer</param>
		private bool Deactivate30MinTimer( string Authorization )
		{
			bool bSuccess = WtImportDeactivate30MinTimer( Authorization );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString()
					+ "] Deactivate30MinTimer " + System.DateTime.Now.ToLongTimeString()
					+ " " + bSuccess.ToString(),
					_TraceCategory );
			}
			return bSuccess;
		}

		/// <summary>
		/// Sets the vendor informational string.
		/// </summary>
		public bool SetVendorInfo( string VendorInfo )
		{
			bool bSuccess = WtImportSetVendorInfo( VendorInfo );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString()
					+ "] SetVendorInfo " + bSuccess.ToString(),
					_TraceCategory );
			}
			return bSuccess;
		}

		/// <summary>
		/// This function moves CLSID and PROGIDs to registry. First you should
		/// call DllRegisterServer() from OPCDA2_Template.dll before this function.
		/// This function simply writes .reg file and runs regedit tool.
		/// </summary>
		/// <param name="ExePath">Path to the server exe for registration</param>
		/// <returns>True on success</returns>
		public static bool RegisterServer( string ExePath )
		{
			// Writes the CLSID, ServerName and ServerDescription under the given exe path. This is
			// static and needs no instance, so it works without the authorization step.
			bool bSuccess = WtImportUpdateRegistry( _ClassIdAsByteArray, ServerName, ServerDescription, ExePath );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString()
					+ "] CS UpdateRegistry " + bSuccess.ToString(),
					_TraceCategory );
			}
			return bSuccess;
		}

		/// <summary>
		/// This function will remove the class guid from the registry.
		/// </summary>
		public static bool UnregisterServer()
		{
			bool bSuccess = WtImportUnregisterServer( _ClassIdAsByteArray, ServerName );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString()
					+ "] CS UnregisterServer " + bSuccess.ToString(),
					_TraceCategory );
			}
			return bSuccess;
		}

		/// <summary>
		/// This function adds entries to the registry to support a local service
		/// server OPC client.
		/// </summary>
		/// <param name="serviceName">Name of the service</param>
		public static bool AddLocalServiceKeysToRegistry(string serviceName)
		{
			bool bSuccess = WtImportAddLocalServiceKeysToRegistry(serviceName);
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString()
					+ "] CS AddLocalServiceKeysToRegistry " + bSuccess.ToString(),
					_TraceCategory );
			}
			return bSuccess;
		}

		#region Tag Functions

		/// <summary>
		/// Update an existing tag with the given value. If the update rate is exceeded,
		/// the new value will be held until the next refresh cycle. Returns true if successful.
		/// </summary>
		/// <param name="TagHandle">The handle retrieved from CreateTag..</param>
		/// <param name="Value">The new value for the tag.</param>
		/// <param name="Quality">The new Quality for the tag.</param>
		public bool UpdateTag( int TagHandle, object Value, OpcQuality Quality )
		{
			// The quality enum is narrowed to UInt16, so OpcQuality values must fit in 16 bits.
			bool bSuccess = WtImportUpdateTag( TagHandle, Value, ( UInt16 ) Quality );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString()
					+ "] UpdateTag " + bSuccess.ToString(),
					_TraceCategory );
			}
			return bSuccess;
		}

		/// <summary>
		/// Update an existing tag with the given value. If the update rate is exceeded,
		/// the new value will be held until the next refresh cycle. Returns true if successful.
		/// </summary>
		/// <param name="item">An item to update.</param>
		public bool UpdateTag( IItem item )
		{
			// TagUpdated is raised whether or not the native update succeeded. It runs
			// synchronously on the calling thread before the result is returned.
			bool bSuccess = WtImportUpdateTag( item.Handle, item.Value, ( UInt16 ) item.Quality );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString()
					+ "] UpdateTag " + bSuccess.ToString(),
					_TraceCategory );
			}
			if( TagUpdated != null )
			{
				TagUpdated( this, new ItemUpdatedEventArgs( item ) );
			}
			return bSuccess;
		}

		/// <summary>
		///  Create a New OPC item in the library. An item identifier is passed as the name 
		///  of the item. The function returns a tag handle (integer 0 or greater). The tag 
		///  handle can be used to Update or Remove tags. If after 16 million tags have been
		///  created and removed the function returns a -1 for failure. The routine will 
		///  return a -2 for failure in the instance where the library limits to 65535 tags 
		///  are to be exceeded.
		/// </summary>
		/// <param name="Name">String name for the tag.</param>
		/// <param name="Value">The value of the new tag</param>
		/// <param name="InitialQuality">The Initial quality of the new tag.</param>
		/// <param name="IsWritable">If true the tag is writable by a client.</param>
		/// <returns>Returns the tag handle</returns>
		public int CreateTag( System.String Name, object Value, OpcQuality InitialQuality, bool IsWritable )
		{
			// A negative handle means failure: -1 once handles are used up, -2 when the 65535 tag
			// limit would be exceeded. Callers must check for it before using the handle.
			int iTagHandle = WtImportCreateTag( Name, Value, ( UInt16 ) InitialQuality, IsWritable );
			if( ( iTagHandle < 0 ) || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] CreateTag " + iTagHandle,
					_TraceCategory );
			}
			return iTagHandle;
		}

		/// <summary>
		/// Sets one item-specific property value for a tag handle. Returns true if successful.
		/// </summary>
		/// <param name="TagHandle">Handle to a tag.</param>
		/// <param name="PropertyID">One of the 13 defined PID's</param>
		/// <param name="Description">The description of the property.</param>
		/// <param name="Value">The value of the property.</param>
		public bool SetTagProperties( int TagHandle, UInt32 PropertyID,
			string Description, object Value
		)
		{
			bool bSuccess = WtImportSetTagProperties( TagHandle, PropertyID, Description, Value );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] SetTagProperties " + bSuccess.ToString(), _TraceCategory );
			}
			return bSuccess;
		}

		/// <summary>
		/// Remove an existing tag from the library. Tag handles are never removed, 
		/// so there is a limit on how many tags that can be created.
		/// </summary>
		/// <param name="TagHandle">handle of the tag to remove</param>
		/// <returns>true if successful</returns>
		public bool RemoveTag( int TagHandle )
		{
			// The handle is not reused after removal, so repeatedly creating and removing tags
			// still uses up the handle space.
			bool bSuccess = WtImportRemoveTag( TagHandle );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] RemoveTag " + bSuccess.ToString(), _TraceCategory );
			}
			return bSuccess;
		}

		/// <summary>
		/// RequestHandle is supplied by the Notification Event callback.
		/// TagHandle is supplied by the Notification Event callback.
		/// Result of zero indicates no error.
		/// </summary>
		public bool WriteDeviceComplete( int TagHandle, int RequestHandle, int Result )
		{
			// Completes a write that the library handed to the application. Result 0 reports
			// success to the client.
			bool bSuccess = WtImportWriteDeviceComplete( TagHandle, RequestHandle, Result );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] WriteDeviceComplete " + bSuccess.ToString(), _TraceCategory );
			}
			return bSuccess;
		}


		#endregion //Tag Function

		#region Enable Functions

		/// <summary>
		/// Call this function if writes to tag values are to be handled by the application, and
		/// not handled by the library itself.
		/// </summary>
		/// <param name="lpCallback">
		/// The callback handler for write notifications.
		/// </param>
		/// <param name="ConvertToNativeType"> 
		/// Tell WindTech whether to convert the data written to the native type or not. 
		/// -1 = Don't convert and pass the value as sent. VT_EMPTY = Return the value as empty
		/// </param>
		/// <returns>
		/// True for callback enabled. False if the application is using the same hWnd 
		/// (window handle) on multiple instances of this function. False is also 
		/// returned if using 2 or more WtEnable??? functions.
		/// </returns>
		private bool EnableWriteNotification( WriteNotificationHandler lpCallback,
			int ConvertToNativeType
		)
		{
			bool bSuccess = WtImportEnableWriteNotification( lpCallback, ConvertToNativeType );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] EnableWriteNotification " + bSuccess.ToString(), _TraceCategory );
			}
			return bSuccess;
		}

		/// <summary>
		/// Specifies if the library should handle message to the server as events or treat the 
		/// messages as they normally would be.
		/// </summary>
		/// <param name="lpCallback">Event Message callback function</param>
		private bool EnableEventMsgs( EventMessagesHandler lpCallback )
		{
			// A null callback is skipped rather than passed on, because a null pointer would
			// cancel event handling in the library.
			if (lpCallback == null)
			{
			    return false;
			}

			bool bSuccess = WtImportEnableEventMsgs( lpCallback );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] EnableEventMsgs " + bSuccess.ToString(), _TraceCategory );
			}
			return bSuccess;

		}

		/// <summary>
		/// Specifies a callback for rate changes in the updating hardware.
		/// </summary>
		/// <param name="lpCallback">RateChange Callback</param>
		private bool EnableRateNotification( RateChangeHandler lpCallback )
		{
			if( lpCallback == null )
			{
				return false;
			}

			bool bSuccess = WtImportEnableRateNotification( lpCallback );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] EnableRateNotification " + bSuccess.ToString(), _TraceCategory );
			}
			return bSuccess;

		}

		/// <summary>
		/// The callback function is called when a client adds an item that is not found in the 
		/// HTags list. It is also called when AddItem fails but an item does not exist.
		/// </summary>
		/// <param name="lpCallback">UnknownItem Callback</param>
		private bool EnableUnknownItemNotification( UnknownItemNotificationHandler lpCallback )
		{
			if( lpCallback == null )
			{
				return false;
			}

			bool bSuccess = WtImportEnableUnknownItemNotification( lpCallback );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] EnableUnknownItemNotification " + bSuccess.ToString(), _TraceCategory );
			}
			return bSuccess;
		}

		/// <summary>
		/// The callback function is activated after an item has been removed by a client.
		/// </summary>
		/// <param name="lpCallback">ItemRemoval Callback</param>
		private bool EnableItemRemovalNotification( RemoveItemNotificationHandler lpCallback )
		{
			if( lpCallback == null )
			{
				return false;
			}

			bool bSuccess = WtImportEnableItemRemovalNotification( lpCallback );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] EnableItemRemovalNotification " + bSuccess.ToString(), _TraceCategory );
			}
			return bSuccess;
		}

		/// <summary>
		/// Call this function to enable the Client disconnect callback notification.
		/// This is an optional function to call.
		/// </summary>
		private bool EnableDisconnectNotification( DisconnectNotificationHandler lpCallback )
		{
			if( lpCallback == null )
			{
				return false;
			}

			bool bSuccess = WtImportEnableDisconnectNotification( lpCallback );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] EnableDisconnectNotification " + bSuccess.ToString(), _TraceCategory );
			}
			return bSuccess;
		}

		/// <summary>
		/// A device read can be instigated by a client either in synchronous or asynchronous mode
		/// </summary>
		private bool EnableDeviceRead( ReadNotificationHandler lpCallback )
		{
			if( lpCallback == null )
			{
				return false;
			}
			bool bSuccess = WtImportEnableDeviceRead( lpCallback );
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] EnableDeviceRead " + bSuccess.ToString(), _TraceCategory );
			}
			return bSuccess;
		}
		#endregion //Enable Function

		#region Connection Functions

		/// <summary>
		/// Returns the number of active OPC client connections to this
		/// instance of the server.
		/// </summary>
		public int NumberOfClientConnections
		{
			get
			{
				// -1 means an error, not zero clients. It is returned unchanged, so callers must
				// not treat it as a count.
				int iNumberOfConnections = WtImportNumbrClientConnections();
				if( ( iNumberOfConnections < 0 ) || _OpcServerLibSwitch.TraceVerbose )
				{
					Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] NumbrClientConnections " + iNumberOfConnections, _TraceCategory );
				}
				return iNumberOfConnections;
			}
		}

		/// <summary>
		/// Function requests WindTech server to drop client connections.
		/// We start drop procedure and will do drop some time later when possible.
		/// After dropping all clients connection server goes to Idle state.
		/// </summary>
		public void RequestDisconnect()
		{
			// Only starts the drop. Clients may still be connected when this returns.
			WtImportRequestDisconnect();
			if( _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] RequestDisconnect Done", _TraceCategory );
			}
		}

		/// <summary>
		/// Function requests all connected clients refresh all items,
		/// including active and inactive items.
		/// </summary>
		public bool RefreshAllClients()
		{
			// Failure is traced and returned. Nothing is retried.
			bool bSuccess = WtImportRefreshAllClients();
			if( !bSuccess || _OpcServerLibSwitch.TraceVerbose )
			{
				Trace.WriteLine( "[" + System.DateTime.Now.ToLongTimeString() + "] RefreshAllClients " + bSuccess.ToString(), _TraceCategory );
			}
			return bSuccess;
		}

		#endregion

		#endregion
	}
}
