/*
 * Declares the public interfaces through which acquisition objects expose optional camera
 * features: identity of a 1394 DCAM camera, raw register reads and writes, and a bus-change event;
 * single-channel and per-channel brightness; contrast; two calibration switches; charge transfer
 * interval; and camera bandwidth. No state or logic lives here. Each member carries attributes
 * that pull reference text from merged XML files, chosen by interface name and vbname. The
 * interfaces do not depend on one another. The contrast documentation notes that a camera lacking
 * a feature yields a null interface, so callers test for null before each use.
 */
namespace Cognex.VisionPro
{
	using System;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
	using Cognex.VisionPro.Implementation.Internal;

	/// <summary>
	/// Groups read-only identity data with raw register access for one 1394 DCAM camera. The XML
	/// include paths for every member use the name ICogRegisterAccess1394DCAM, so edits to the
	/// reference text belong under that element and not under the C# interface name.
	/// </summary>
	[CogDocSummary( "Interface for accessing registers and 1394DCAM hardware info." )]
	[CogDocRemarks( "<include file='Cognex1394DCAM.merged.xml' " +
		"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/CONTENT' />" )]
	public interface ICog1394DCAMAccess
	{
		/// <summary>
		/// A 6-bit number spans 0 through 63, so valid results fit easily in Int32. A value outside
		/// that range would not be a node number in the sense the summary gives.
		/// </summary>
		[CogDocSummary( "Read the 6-bit node number that identifies this camera." )]
		[CogDocRemarks( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"NodeNumber\"]/CONTENT' />" )]
		[CogDocValue( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"NodeNumber\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"NodeNumber\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"NodeNumber\"]/ERROR_HRESULTS' />" )]
		Int32 NodeNumber{ get; }

		/// <summary>
		/// A 10-bit number spans 0 through 1023. Together with NodeNumber it identifies where the
		/// camera sits on the 1394 topology.
		/// </summary>
		[CogDocSummary( "Read the 10-bit bus number that identifies the 1394 bus to which " +
			"this camera is connected." )]
		[CogDocRemarks( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"BusNumber\"]/CONTENT' />" )]
		[CogDocValue( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"BusNumber\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"BusNumber\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"BusNumber\"]/ERROR_HRESULTS' />" )]
		Int32 BusNumber{ get; } 

		/// <summary>
		/// Returns a string rather than a number, so callers comparing controllers must compare
		/// text. Nothing here states whether an unknown controller produces an empty string or
		/// null, so handle both.
		/// </summary>
		[CogDocSummary( "Get the ID string of the host controller for this camera." )]
		[CogDocRemarks( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"ControllerID\"]/CONTENT' />" )]
		[CogDocValue( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"ControllerID\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"ControllerID\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"ControllerID\"]/ERROR_HRESULTS' />" )]
		String ControllerID{get;}

		/// <summary>
		/// Like ControllerID, this is a string describing the host controller rather than the
		/// camera itself. Two cameras on the same adapter can therefore report the same value.
		/// </summary>
		[CogDocSummary( "Get the Adapter Location string of the host controller for this camera." )]
		[CogDocRemarks( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"ControllerID\"]/CONTENT' />" )]
		[CogDocValue( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"AdapterLocation\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"AdapterLocation\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"AdapterLocation\"]/ERROR_HRESULTS' />" )]
		String AdapterLocation{get;}

		/// <summary>
		/// Returned as a signed Int32 even though it is an identifier. Callers printing it in hex
		/// should mask or cast if a negative value ever appears.
		/// </summary>
		[CogDocSummary( "Get the vendor ID of this camera." )]
		[CogDocRemarks( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"VendorID\"]/CONTENT' />" )]
		[CogDocValue( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"VendorID\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"VendorID\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"VendorID\"]/ERROR_HRESULTS' />" )]
		Int32 VendorID{ get; }

		/// <summary>
		/// Reads one register by unsigned address. C# overload resolution picks this form for any
		/// uint argument. A hex literal above int.MaxValue, such as 0xF0F00000, is typed uint, so
		/// it lands here automatically.
		/// </summary>
		[CogDocSummary( "Access the 1394DCAM register with the given address." )]
		[CogDocRemarks( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/CONTENT' />" )]
		[CogDocReturns( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocParam( "addr", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/parameter[@name=\"Addr\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/ERROR_HRESULTS' />" )]
		UInt32 GetRegisterAccess( UInt32 addr );

		/// <summary>
		/// Signed twin of the unsigned read; it shares the same XML entry. An int argument,
		/// including a small literal such as 0x600, binds here. The signed form can only express
		/// addresses up to int.MaxValue without negative numbers, so high addresses are easier to
		/// write through the uint overload.
		/// </summary>
		[CogDocSummary( "Access the 1394DCAM register with the given address." )]
		[CogDocRemarks( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/CONTENT' />" )]
		[CogDocReturns( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocParam( "addr", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/parameter[@name=\"Addr\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/ERROR_HRESULTS' />" )]
		Int32 GetRegisterAccess( Int32 addr );

		/// <summary>
		/// Writes one register with unsigned address and value. With a constant address such as
		/// 0x600 and a uint value such as 0x80000000u, the constant int converts implicitly and
		/// this overload is chosen. Two non-constant variables of mixed signedness match neither
		/// overload and need an explicit cast.
		/// </summary>
		[CogDocSummary( "Access the 1394DCAM register with the given address." )]
		[CogDocRemarks( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/CONTENT' />" )]
		[CogDocReturns( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocParam( "addr", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/parameter[@name=\"Addr\"]/CONTENT' />" )]
		[CogDocParam( "value", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/parameter[@name=\"value\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/ERROR_HRESULTS' />" )]
		void SetRegisterAccess( UInt32 addr, UInt32 value );

		/// <summary>
		/// Signed twin of the unsigned write. Both arguments must be int (or implicitly
		/// convertible) for this overload to bind. A value whose top bit is set must be written as
		/// a negative int here, e.g. -2147483648 for the bit pattern 0x80000000.
		/// </summary>
		[CogDocSummary( "Access the 1394DCAM register with the given address." )]
		[CogDocRemarks( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/CONTENT' />" )]
		[CogDocReturns( "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocParam( "addr", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/parameter[@name=\"Addr\"]/CONTENT' />" )]
		[CogDocParam( "value", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/parameter[@name=\"value\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='Cognex1394DCAM.merged.xml' " +
			"path='//interface[@name=\"ICogRegisterAccess1394DCAM\"]/function[@vbname=\"RegisterAccess\"]/ERROR_HRESULTS' />" )]
		void SetRegisterAccess( Int32 addr, Int32 value );

		/// <summary>
		/// Raised when a bus configuration change such as an unplug or bus reset is detected. The
		/// delegate type fixes the handler signature. Because unplugs and resets change the bus,
		/// handlers should re-read NodeNumber and BusNumber rather than rely on cached values.
		/// </summary>
		[CogDocSummary( "Occurs when a bus configuration changed (e.g. unplugged or bus reset) " +
			"is detected for this frame grabber." )]
		event Cog1394DCAMBusConfigurationChangedEventHandler BusConfigurationChanged;
	}

	/// <summary>
	/// Single brightness control for an acquired image. The documented scale is a fraction from 0
	/// to 1 inclusive, not a hardware count, so 0.5 means mid-range whatever the device's native
	/// steps.
	/// </summary>
	[CogDocSummary( "Interface for controlling brightness levels of an acquired image. " +
		"Brightness values are in the range 0-1 inclusive.")]
	[CogDocRemarks( "<include file='CognexCore.merged.xml' " +
		"path='//interface[@name=\"ICogAcqBrightness\"]/CONTENT' />" )]
	public interface ICogAcqBrightness 
	{
		/// <summary>
		/// One value covers the whole image. For per-channel control the separate
		/// ICogAcqBrightnessMultiChannel interface applies; a device may offer either, both or
		/// neither.
		/// </summary>
		[CogDocSummary( "Reads or sets the brightness level.")]
		[CogDocRemarks( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightness\"]/function[@vbname=\"Brightness\"]/CONTENT' />" )]
		[CogDocValue( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightness\"]/function[@vbname=\"Brightness\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightness\"]/function[@vbname=\"Brightness\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightness\"]/function[@vbname=\"Brightness\"]/ERROR_HRESULTS' />" )]
		Double Brightness
		{ 
			get; 
			// Values outside the documented 0 to 1 range, e.g. 1.5, fall outside the contract.
			// Clamp them before setting rather than relying on any particular response.
			set; 
		}	
	}

	/// <summary>
	/// Per-channel variant of brightness using the same 0 to 1 scale. Channels are addressed by an
	/// integer index through a get/set method pair instead of an indexer property.
	/// </summary>
	[CogDocSummary( "Interface for controlling brightness levels on multiple channels of an acquired image. " +
		"Brightness values are in the range 0-1 inclusive.")]
	[CogDocRemarks( "<include file='CognexCore.merged.xml' " +
		"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/CONTENT' />" )]
	public interface ICogAcqBrightnessMultiChannel 
	{
		/// <summary>
		/// The count of channels that can be read or set. Read it before choosing an index for
		/// GetBrightnessMultiChannel or SetBrightnessMultiChannel.
		/// </summary>
		[CogDocSummary( "Returns the number of channels available to be set or read.")]
		[CogDocRemarks( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"NumBrightnessChannels\"]/CONTENT' />" )]
		[CogDocValue( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"NumBrightnessChannels\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"NumBrightnessChannels\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"NumBrightnessChannels\"]/ERROR_HRESULTS' />" )]
		Int32 NumBrightnessChannels
		{ 
			// Read-only, because the channel count is a property of the device, not a setting.
			get; 
		}

		/// <summary>
		/// Getter half of the BrightnessMultiChannel pair. The same descriptor name on both
		/// methods, together with shared XML entries, ties this getter to SetBrightnessMultiChannel
		/// under one logical name.
		/// </summary>
		[CogDocSummary( "Access the brightness level of a particular channel.")]
		[CogDocRemarks( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"BrightnessMultiChannel\"]/CONTENT' />" )]
		[CogDocParam( "index", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"BrightnessMultiChannel\"]/parameter[@name=\"Index\"]/CONTENT' />" )]
		[CogDocReturns( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"BrightnessMultiChannel\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"BrightnessMultiChannel\"]/EVENTS' />" )]
		[CogMethodDescriptor("BrightnessMultiChannel")]
		[CogDocException( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"BrightnessMultiChannel\"]/ERROR_HRESULTS' />" )]
		Double GetBrightnessMultiChannel(int index);

		/// <summary>
		/// Setter half of the pair. It takes the same index as the getter plus a value on the 0 to
		/// 1 scale. Keep the descriptor name identical on both methods so the pair stays matched.
		/// </summary>
		[CogDocSummary( "Access the brightness level of a particular channel.")]
		[CogDocRemarks( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"BrightnessMultiChannel\"]/CONTENT' />" )]
		[CogDocParam( "index", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"BrightnessMultiChannel\"]/parameter[@name=\"Index\"]/CONTENT' />" )]
		[CogDocParam( "value", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"BrightnessMultiChannel\"]/parameter[@name=\"value\"]/CONTENT' />" )]
		[CogDocReturns( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"BrightnessMultiChannel\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"BrightnessMultiChannel\"]/EVENTS' />" )]
		[CogMethodDescriptor("BrightnessMultiChannel")]
		[CogDocException( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqBrightnessMultiChannel\"]/function[@vbname=\"BrightnessMultiChannel\"]/ERROR_HRESULTS' />" )]
		void SetBrightnessMultiChannel(int index, double value);
	}

	/// <summary>
	/// Contrast control for an acquired image. Unlike the brightness interfaces, its member
	/// documents concrete exception types instead of only pulling them from XML.
	/// </summary>
	[CogDocSummary( "Interface for controlling contrast levels of an acquired image.")]	
	[CogDocRemarks( "<include file='CognexCore.merged.xml' " +
		"path='//interface[@name=\"ICogAcqContrast\"]/CONTENT' />" )]
	public interface ICogAcqContrast
	{
		/// <summary>
		/// The documented contract rejects values below 0 or above 1 with ArgumentException, so
		/// setting 1.2 is an error, not a silent clamp. Some hardware documents
		/// NotImplementedException instead of offering no interface, so callers must handle both a
		/// null ICogAcqContrast and that exception.
		/// </summary>
		[CogDocSummary( "Reads or sets the contrast level. Contrast values are in the range 0-1 inclusive.")]
		[CogDocRemarks( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqContrast\"]/function[@vbname=\"Contrast\"]/CONTENT' />" )]
		[CogDocValue( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqContrast\"]/function[@vbname=\"Contrast\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocException( "T:System.ArgumentException", "<paramref name = \"Value\"/> is less than 0 or " +
			"<paramref name = \"Value\"/> is greater than 1.0." )]
		[CogDocException( "T:System.NotImplementedException", "The attached hardware is an L4000 or an L38.  Note that this " +
			"behavior is different from most other cameras which do not provide contrast support.  Those cameras will return " +
			"a null ICogAcqContrast interface.  Your code should be prepared to handle both scenarios." )]
		[CogDocEvent( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqContrast\"]/function[@vbname=\"Contrast\"]/EVENTS' />" )]
		Double Contrast
		{ 
			get; 
			// Writes are where the ArgumentException for out-of-range values applies. Validate
			// against 0 and 1 first if an exception is unwanted.
			set; 
		}
	}

	/// <summary>
	/// Holds on/off switches for two independent camera corrections. Each is a separate bool, so
	/// enabling one does not imply the other.
	/// </summary>
	[CogDocSummary( "Interface allowing certain camera corrections to be made." )]
	[CogDocRemarks( "<include file='CognexCore.merged.xml' " +
		"path='//interface[@name=\"ICogAcqCameraCalibration\"]/CONTENT' />" )]
	public interface ICogAcqCameraCalibration 
	{
		/// <summary>
		/// Toggles outlier pixel correction. Reading it reports the current state, so code can
		/// save, change and later restore it.
		/// </summary>
		[CogDocSummary( "Read or set whether outlier pixel correction is enabled." )]
		[CogDocRemarks( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqCameraCalibration\"]/function[@vbname=\"OutlierPixelCorrectionEnabled\"]/CONTENT' />" )]
		[CogDocValue( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqCameraCalibration\"]/function[@vbname=\"OutlierPixelCorrectionEnabled\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqCameraCalibration\"]/function[@vbname=\"OutlierPixelCorrectionEnabled\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqCameraCalibration\"]/function[@vbname=\"OutlierPixelCorrectionEnabled\"]/ERROR_HRESULTS' />" )]
		bool OutlierPixelCorrectionEnabled 
		{ 
			// Marshals the returned bool as a one-byte value. Without this attribute the default
			// bool marshaling uses a wider type, and a native side expecting one byte would read
			// or write the wrong size.
			[return: MarshalAs(UnmanagedType.U1)]
			get; 
			// Applies the same one-byte marshaling to the incoming value. Getter and setter must
			// agree, or a value written and then read back could be misinterpreted across the
			// interop boundary.
			[param: MarshalAs(UnmanagedType.U1)]
			set; 
		}		

		/// <summary>
		/// Toggles row and column calibration, independent of outlier correction. The accessors use
		/// the same one-byte bool marshaling as the other switch.
		/// </summary>
		[CogDocSummary( "Read or set whether row and column calibration is enabled." )]
		[CogDocRemarks( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqCameraCalibration\"]/function[@vbname=\"RowColumnCalibrationEnabled\"]/CONTENT' />" )]
		[CogDocValue( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqCameraCalibration\"]/function[@vbname=\"RowColumnCalibrationEnabled\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqCameraCalibration\"]/function[@vbname=\"RowColumnCalibrationEnabled\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqCameraCalibration\"]/function[@vbname=\"RowColumnCalibrationEnabled\"]/ERROR_HRESULTS' />" )]
		bool RowColumnCalibrationEnabled 
		{ 
			// One-byte marshaling for the returned bool, matching OutlierPixelCorrectionEnabled.
			// Keep both properties consistent if either attribute changes.
			[return: MarshalAs( UnmanagedType.U1 )]
			get; 
			[param: MarshalAs( UnmanagedType.U1 )]
			set; 
		}
	}

	/// <summary>
	/// Exposes one timing setting, the charge transfer interval, as a read/write double.
	/// </summary>
	[CogDocSummary( "Interface which allows control of a camera's charge transfer interval." )]
	[CogDocRemarks( "<include file='CognexCore.merged.xml' " +
		"path='//interface[@name=\"ICogAcqChargeTransferInterval\"]/CONTENT' />" )]
	public interface ICogAcqChargeTransferInterval
	{
		/// <summary>
		/// Measured in video lines counted from the start of the vertical drive signal, not in time
		/// units. Converting to seconds needs the line period of the active video format. The
		/// double type admits fractional lines such as 2.5, but this declaration does not say
		/// whether an implementation honors the fraction.
		/// </summary>
		[CogDocSummary( "Reads or sets the charge transfer interval in units of video lines relative to the beginning " +
			"of the vertical drive signal." )]
		[CogDocRemarks( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqChargeTransferInterval\"]/function[@vbname=\"ChargeTransferInterval\"]/CONTENT' />" )]
		[CogDocValue( "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqChargeTransferInterval\"]/function[@vbname=\"ChargeTransferInterval\"]/parameter[@retval=\"1\"]/CONTENT' />" )]
		[CogDocEvent( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqChargeTransferInterval\"]/function[@vbname=\"ChargeTransferInterval\"]/EVENTS' />" )]
		[CogDocException( "Txmog", "<include file='CognexCore.merged.xml' " +
			"path='//interface[@name=\"ICogAcqChargeTransferInterval\"]/function[@vbname=\"ChargeTransferInterval\"]/ERROR_HRESULTS' />" )]
		Double ChargeTransferInterval 
		{ 
			get; 
			// Setting moves the transfer point relative to vertical drive; a larger number means
			// later in the frame in line units.
			set; 
		}
	}

    /// <summary>
    /// Holds acquisition-side 1394 DCAM properties. It is separate from ICog1394DCAMAccess, which
    /// covers identity and raw registers; this one carries only the bandwidth setting.
    /// </summary>
    [CogDocSummary("Interface for controlling IEEE 1394 DCAM properties.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' " +
        "path='//interface[@name=\"ICogAcq1394DCAM\"]/CONTENT' />")]
    public interface ICogAcq1394DCAM
    {
        /// <summary>
        /// Bandwidth is a fraction with a documented minimum of 0.0, a maximum of 1.0 and a default
        /// of 1.0. Setting 0.5 therefore requests half of the maximum rather than a byte rate. The
        /// summary says values are limited to that range, so out-of-range inputs should not be
        /// expected to pass through unchanged.
        /// </summary>
        [CogDocSummary("Reads or sets the camera bandwidth. Values limited to 0.0 (minimum) and 1.0 (maximum). Default is 1.0.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' " +
            "path='//interface[@name=\"ICogAcq1394DCAM\"]/function[@vbname=\"CameraBandwidth\"]/CONTENT' />")]
        [CogDocValue("<include file='CognexCore.merged.xml' " +
            "path='//interface[@name=\"ICogAcq1394DCAM\"]/function[@vbname=\"CameraBandwidth\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' " +
            "path='//interface[@name=\"ICogAcq1394DCAM\"]/function[@vbname=\"CameraBandwidth\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' " +
            "path='//interface[@name=\"ICogAcq1394DCAM\"]/function[@vbname=\"CameraBandwidth\"]/ERROR_HRESULTS' />")]
        Double CameraBandwidth
        {
            get;
            // Lowering this value is the way to share a bus among several cameras through this
            // interface. Read it back after setting to see the value actually in effect.
            set;
        }
    }
}
