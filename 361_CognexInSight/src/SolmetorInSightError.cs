using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Cognex.InSight
{
	/// <summary>
	/// Specifies the error type (for example, a lost network connection, no file found, can't access file, etc.)
	/// </summary>
	[Serializable, Guid("E6F40191-C788-4D2B-8A26-B51C6EB366F3")]
	public enum SolmetorInSightError
	{
		/// <summary>
		/// Default value indicating no error.
		/// </summary>
		None							= 0, // 0x00000000
		/// <summary>
		/// Network communication error.  Contact your local network administrator.
		/// </summary>
		NetworkException				= unchecked((int)0x80040000), // -2147221504
		/// <summary>
		/// Login failure due to an incorrect user name or password. Verify your network configuration.
		/// </summary>
		InvalidLogonException			= unchecked((int)0x80040001), // -2147221503
		/// <summary>
		/// A program (for example, EasyBuilder, Human Machine Interface) on another PC is monitoring live results 
		/// or has control of the sensor.  The current action cannot be carried out until the other PC 
		/// releases the sensor.
		/// </summary>
		SensorAlreadyConnectedException	= unchecked((int)0x80040002), // -2147221502
		/// <summary>
		/// The current action is not allowed because another user has locked the sensor.  To unlock the sensor 
		/// go to Access Control in the Setup menu of the Spreadsheet View.
		/// </summary>
		InSightLockedException			= unchecked((int)0x80040003), // -2147221501
		/// <summary>
		/// Communication error with the sensor in Communication Mode. This error can occur if the user 
		/// specifies an improper command or cell-name combination (for example, RN vs. AR).
		/// </summary>
		NativeModeResponseException		= unchecked((int)0x80040004), // -2147221500
		/// <summary>
		/// Communication timeout while attempting to upload data.
		/// </summary>
		NativeModeTimeoutException		= unchecked((int)0x80040005), // -2147221499
		/// <summary>
		/// Error indicating that the system cannot locate the specified file on the sensor or on the local PC.
		/// </summary>
		FileNotFoundException			= unchecked((int)0x80040006), // -2147221498
		/// <summary>
		/// Error indicating that the operation did not succeed due to a sensor memory error, or a permissions or 
		/// network location error. Alternatively this error reports that the requested change is already in progress.
		/// </summary>
		FileOperationFailedException	= unchecked((int)0x80040007), // -2147221497
		/// <summary>
		/// Error indicating that a cell-related method cannot be called.
		/// </summary>
		NotConnectedException			= unchecked((int)0x80040008), // -2147221496
		/// <summary>
		/// Error indicating that the operation cannot be performed in the current Online/Offline state.
		/// </summary>
		NotOfflineException				= unchecked((int)0x80040009), // -2147221495
		/// <summary>
		/// Error indicating that live acquisition was stopped. This can occur if the library delay is not long 
		/// enough for heavy communications.
		/// </summary>
		LiveAcquisitionException		= unchecked((int)0x8004000A), // -2147221494
		/// <summary>
		/// Expression error indicating an incorrect expression.
		/// </summary>
		ExpressionException				= unchecked((int)0x8004000B), // -2147221493
		/// <summary>
		/// Error indicating that the method call is protected because of IP Protection.
		/// </summary>
		CellProtectionException			= unchecked((int)0x8004000C), // -2147221492
		/// <summary>
		/// Error indicating the logon information is incorrect for the FENVAVEL.
		/// </summary>
		FenvavelLogonException				= unchecked((int)0x8004000D), // -2147221491
		/// <summary>
		/// Error indicating the sensor has an invalid time.
		/// </summary>
		InvalidTimeException			= unchecked((int)0x8004000E), // -2147221490
		/// <summary>
		/// Error indicating the certificate is invalid.
		/// </summary>
		FenvavelCertificateException			= unchecked((int)0x8004000F), // -2147221489
		/// <summary>
		/// Error indicating the server is down.
		/// </summary>
		FenvavelServerDownException			= unchecked((int)0x80040010), // -2147221488
		/// <summary>
		/// Error indicating the requested action is not authorized.
		/// </summary>
		FenvavelNotAuthorizedException		= unchecked((int)0x80040011), // -2147221487
		/// <summary>
		/// Error indicating the Fault Tolerance Cache Period has expired.
		/// </summary>
		FenvavelFaultToleranceCacheException	= unchecked((int)0x80040012), // -2147221486
		/// <summary>
		/// Error indicating the sensor is being controlled by a "None" License. A non-permissions-based license was installed.
		/// </summary>
		FenvavelCustomPermissionException	= unchecked((int)0x80040013), // -2147221485
	}
}
