/*
 * Declares a one-member interface that exposes an integer CVMID for a frame grabber. A grabber
 * object offers this id only if its type also implements this interface.
 */
using System.Runtime.CompilerServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro {
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabberCVM\"]/CONTENT' />")]
	[CogDocSummary("Interface for finding the CVM id of a frame grabber.")]
	public interface ICogFrameGrabberCVM {
		/// <summary>
		/// The value is an int with a getter only. Its documentation is keyed by vbname "CVMID"
		/// under the ICogFrameGrabberCVM entry in CognexCore.merged.xml.
		/// </summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabberCVM\"]/function[@vbname=\"CVMID\"]/CONTENT' />")]
		[CogDocSummary("Returns the id of any attached CVM.")]
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabberCVM\"]/function[@vbname=\"CVMID\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabberCVM\"]/function[@vbname=\"CVMID\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabberCVM\"]/function[@vbname=\"CVMID\"]/EVENTS' />")]
		int CVMID {
			get;
		}

	}
}
