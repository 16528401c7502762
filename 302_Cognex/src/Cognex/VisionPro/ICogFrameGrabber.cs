/*
 * Declares the contract for a frame-grabber object. It covers read-only identity values and
 * capability queries about video formats, channels, camera ports and pixel formats. It also covers
 * creating an acquisition fifo, comparing hardware, disconnecting, optional access objects, I/O
 * line collections and a status query. Video formats are passed as plain strings:
 * AvailableVideoFormats and GetAvailableVideoFormatOptions return string collections, and
 * GetNumCameraPorts and CreateAcqFifo take a string videoFormat. The pixel-format enum that
 * GetSupportsPixelFormat checks is the same one CreateAcqFifo takes. Every bool crossing this
 * interface is marshaled as a single byte, and documentation is attached as attributes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro {
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/CONTENT' />")]
	[CogDocSummary("Interface for controlling a frame grabber.")]
	public interface ICogFrameGrabber {
		/// <summary>
		/// In this group of members, each one carries remarks, summary, value or returns, and
		/// parameter attributes, plus exception and event entries whose first argument is "Txmog".
		/// Only the summary text is written inline; the rest are include paths into
		/// CognexCore.merged.xml keyed by the vbname in the path, not by the C# member name.
		/// </summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"Name\"]/CONTENT' />")]
		[CogDocSummary("Name indicating the type of frame grabber.")]
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"Name\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"Name\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"Name\"]/EVENTS' />")]
		string Name {get;}

		/// <summary>
		/// SerialNumber is typed as a string, so any comparison by serial is a text comparison.
		/// Asking whether two grabber objects share hardware goes through SameHardware instead.
		/// </summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SerialNumber\"]/CONTENT' />")]
		[CogDocSummary("Serial number of this frame grabber.")]
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SerialNumber\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SerialNumber\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SerialNumber\"]/EVENTS' />")]
		string SerialNumber {get;}

		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"Index\"]/CONTENT' />")]
		[CogDocSummary("Index within the collection of frame grabbers of this type.")]
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"Index\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"Index\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"Index\"]/EVENTS' />")]
		int Index {
			get;
		}

		/// <summary>
		/// AvailableVideoFormats returns a CogStringCollection, the same collection type that
		/// GetAvailableVideoFormatOptions returns. Its entries are strings of the type that
		/// GetNumCameraPorts and CreateAcqFifo accept as videoFormat.
		/// </summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"AvailableVideoFormats\"]/CONTENT' />")]
		[CogDocSummary("Collection of video formats that this frame grabber supports.")]
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"AvailableVideoFormats\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"AvailableVideoFormats\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"AvailableVideoFormats\"]/EVENTS' />")]
		CogStringCollection AvailableVideoFormats {
			get;
		}

		/// <summary>
		/// NumVideoChannels is a single int with no format argument. The per-format number of
		/// camera ports is a separate query, GetNumCameraPorts, so this count should not be used as
		/// the range for cameraPort in CreateAcqFifo.
		/// </summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"NumVideoChannels\"]/CONTENT' />")]
		[CogDocSummary("Number of video channels this frame grabber supports. This is the maximum number of simultaneous acquisitions allowed.")]
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"NumVideoChannels\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"NumVideoChannels\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"NumVideoChannels\"]/EVENTS' />")]
		int NumVideoChannels {
			get;
		}

		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"GetAvailableVideoFormatOptions\"]/CONTENT' />")]
		[CogDocParam("requestedOptions", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"GetAvailableVideoFormatOptions\"]/parameter[@name=\"RequestedOptions\"]/CONTENT' />")]
		[CogDocParam("cameraManufacturer", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"GetAvailableVideoFormatOptions\"]/parameter[@name=\"CameraManufacturer\"]/CONTENT' />")]
		[CogDocParam("cameraModel", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"GetAvailableVideoFormatOptions\"]/parameter[@name=\"CameraModel\"]/CONTENT' />")]
		[CogDocParam("cameraResolution", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"GetAvailableVideoFormatOptions\"]/parameter[@name=\"CameraResolution\"]/CONTENT' />")]
		[CogDocParam("cameraDriveType", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"GetAvailableVideoFormatOptions\"]/parameter[@name=\"CameraDriveType\"]/CONTENT' />")]
		[CogDocParam("cameraOptions", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"GetAvailableVideoFormatOptions\"]/parameter[@name=\"CameraOptions\"]/CONTENT' />")]
		[CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"GetAvailableVideoFormatOptions\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocSummary("Returns a sorted list of video format options that match the selected criteria.")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"GetAvailableVideoFormatOptions\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"GetAvailableVideoFormatOptions\"]/EVENTS' />")]
		CogStringCollection GetAvailableVideoFormatOptions(CogAcqVideoFormatOptionConstants requestedOptions, string cameraManufacturer, string cameraModel, string cameraResolution, string cameraDriveType, string cameraOptions);

		/// <summary>
		/// The C# method is GetNumCameraPorts, but its documentation paths use vbname
		/// "NumCameraPorts" without the Get prefix. The paths therefore do not follow a rename of
		/// the method and must be edited separately.
		/// </summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"NumCameraPorts\"]/CONTENT' />")]
		[CogDocSummary("Number of camera ports available for the given video format.")]
		[CogDocParam("videoFormat", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"NumCameraPorts\"]/parameter[@name=\"VideoFormat\"]/CONTENT' />")]
		[CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"NumCameraPorts\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"NumCameraPorts\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"NumCameraPorts\"]/EVENTS' />")]
		int GetNumCameraPorts(string videoFormat);

		/// <summary>
		/// The return value is marshaled as UnmanagedType.U1, a one-byte boolean, instead of the
		/// default four-byte Win32 BOOL. Callers and implementations across interop depend on that
		/// width, so the attribute has to stay with the declaration. As with GetNumCameraPorts, the
		/// vbname here drops the Get prefix.
		/// </summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SupportsPixelFormat\"]/CONTENT' />")]
		[CogDocSummary("Whether this frame grabber supports the given pixel format.")]
		[CogDocParam("format", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SupportsPixelFormat\"]/parameter[@name=\"Format\"]/CONTENT' />")]
		[CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SupportsPixelFormat\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SupportsPixelFormat\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SupportsPixelFormat\"]/EVENTS' />")]
		[return: MarshalAs(UnmanagedType.U1)]
		bool GetSupportsPixelFormat(CogAcqFifoPixelFormatConstants format);

		/// <summary>
		/// CreateAcqFifo takes the inputs the queries above describe: a videoFormat string, a
		/// CogAcqFifoPixelFormatConstants value of the type GetSupportsPixelFormat checks, and an
		/// int cameraPort next to the per-format count from GetNumCameraPorts. Its autoPrepare flag
		/// uses the same one-byte boolean marshaling as the other bools here, and the fifo comes
		/// back as an ICogAcqFifo interface.
		/// </summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"CreateAcqFifo\"]/CONTENT' />")]
		[CogDocSummary("Create a new acquisition fifo on this frame grabber. The value of AutoPrepare will be used as the initial setting of the AutoPrepareEnabled property. If this value is true, the fifo will be prepared after it is created.")]
		[CogDocParam("videoFormat", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"CreateAcqFifo\"]/parameter[@name=\"VideoFormat\"]/CONTENT' />")]
		[CogDocParam("fifoType", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"CreateAcqFifo\"]/parameter[@name=\"FifoType\"]/CONTENT' />")]
		[CogDocParam("cameraPort", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"CreateAcqFifo\"]/parameter[@name=\"CameraPort\"]/CONTENT' />")]
		[CogDocParam("autoPrepare", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"CreateAcqFifo\"]/parameter[@name=\"AutoPrepare\"]/CONTENT' />")]
		[CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"CreateAcqFifo\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"CreateAcqFifo\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"CreateAcqFifo\"]/EVENTS' />")]
		ICogAcqFifo CreateAcqFifo(string videoFormat, CogAcqFifoPixelFormatConstants fifoType, int cameraPort, [MarshalAs(UnmanagedType.U1)] bool autoPrepare);

		/// <summary>
		/// SameHardware takes another ICogFrameGrabber object rather than a serial number or id, so
		/// the comparison is made through the objects themselves. Its bool result is marshaled as
		/// one byte, like GetSupportsPixelFormat.
		/// </summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SameHardware\"]/CONTENT' />")]
		[CogDocSummary("Whether this frame grabber refers to the same hardware as Other.")]
		[CogDocParam("other", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SameHardware\"]/parameter[@name=\"Other\"]/CONTENT' />")]
		[CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SameHardware\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SameHardware\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/function[@vbname=\"SameHardware\"]/EVENTS' />")]
		[return: MarshalAs(UnmanagedType.U1)]
		bool SameHardware(ICogFrameGrabber other);

		/// <summary>
		/// Breaks the connection between this software object and the hardware and cleans up the internal software objects.  This function
		/// should be called whenever something has caused the state of the hardware to get out of sync wit the software state (i.e. power is
		/// temporarily lost to a camera).  It should also be called prior to exiting the application.
		/// </summary>
		/// <param name="AllowRecovery">
		/// Determines whether the connection to hardware can be re-established.  It should always be set to true unless it is being called just prior
		/// to program termination.
		/// </param>
		[CogDocParam("AllowRecovery", "Determines whether the connection to hardware can be re-established.  It should always be set to true unless it is being called just prior to program termination.")]
		[CogDocSummary("Breaks the connection between this software object and the hardware and cleans up the internal software objects.  This function should be called whenever something has caused the state of the hardware to get out of sync wit the software state (i.e. power is temporarily lost to a camera).  It should also be called prior to exiting the application.")]
		void Disconnect([MarshalAs(UnmanagedType.U1)] bool AllowRecovery);

		/// <summary>
		/// Internal use only.
		/// </summary>
		[CogDocSummary("Internal use only.")]
		string UniqueID {
			// Like Disconnect and every member after it, UniqueID is documented twice: once in an
			// XML doc comment and once in a CogDocSummary string with the same text. Nothing links
			// the two copies, so they must be edited together.
			get;
		}

		/// <summary>
		/// Gets a <see cref="T:Cognex.VisionPro.ICog1394DCAMAccess"/> interface for this frame grabber if one exists.
		/// </summary>
		[CogDocSummary("Gets a <see cref=\"T:Cognex.VisionPro.ICog1394DCAMAccess\"/> interface for this frame grabber if one exists.")]
		ICog1394DCAMAccess Owned1394DCAMAccess {
			// The four Owned... getters each return a different access interface type, so a caller
			// asks for the specific one it needs. The declarations impose no ordering or
			// exclusivity between them; that depends on the implementing grabber.
			get;
		}

		/// <summary>
		/// Gets a <see cref="T:Cognex.VisionPro.ICogGigEAccess"/> interface for this frame grabber if one exists.
		/// </summary>
		[CogDocSummary("Gets a <see cref=\"T:Cognex.VisionPro.ICogGigEAccess\"/> interface for this frame grabber if one exists.")]
		ICogGigEAccess OwnedGigEAccess {
			get;
		}

		/// <summary>
		/// Gets a <see cref="T:Cognex.VisionPro.ICogImagingDeviceAccess"/> interface for this frame grabber if one exists.
		/// </summary>
		[CogDocSummary("Gets a <see cref=\"T:Cognex.VisionPro.ICogImagingDeviceAccess\"/> interface for this frame grabber if one exists.")]
		ICogImagingDeviceAccess OwnedImagingDeviceAccess {
			get;
		}

		/// <summary>
		/// Gets a <see cref="T:Cognex.VisionPro.ICogGenTLAccess"/> interface for this frame grabber if one exists.
		/// </summary>
		[CogDocSummary("Gets a <see cref=\"T:Cognex.VisionPro.ICogGenTLAccess\"/> interface for this frame grabber if one exists.")]
		ICogGenTLAccess OwnedGenTLAccess {
			// OwnedGenTLAccess follows the same shape as the three getters above. There is no
			// general lookup member, so adding another access type means adding another property
			// like these.
			get;
		}

		/// <summary>
		/// Gets the collection of available input lines.  If no input lines are available on this frame grabber the
		/// returned collection will have a Count of zero.
		/// </summary>
		[CogDocSummary("Gets the collection of available input lines.  If no input lines are available on this frame grabber the returned collection will have a Count of zero.")]
		CogInputLines InputLines {
			// Input and output lines use separate collection types, CogInputLines and
			// CogOutputLines. Their summaries state that a grabber without lines yields an empty
			// collection, so callers can test Count rather than checking for null.
			get;
		}

		/// <summary>
		/// Gets the collection of available output lines.  If no output lines are available on this frame grabber the
		/// returned collection will have a Count of zero.
		/// </summary>
		[CogDocSummary("Gets the collection of available output lines.  If no output lines are available on this frame grabber the returned collection will have a Count of zero.")]
		CogOutputLines OutputLines {
			get;
		}

		/// <summary>
		/// Returns the current status of the device.
		/// </summary>
		[CogDocSummary("Returns the current status of the device.")]
		CogFrameGrabberStatusConstants GetStatus([MarshalAs(UnmanagedType.U1)] bool Cached);
	}
}
