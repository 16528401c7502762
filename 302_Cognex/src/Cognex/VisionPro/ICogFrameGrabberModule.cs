/*
 * Declares an interface with a single read-only string Name for a frame grabber module, with its
 * documentation supplied as include paths into CognexCore.merged.xml.
 */
using System.Runtime.CompilerServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro {
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabberModule\"]/CONTENT' />")]
	[CogDocSummary("Frame grabber module.")]
	public interface ICogFrameGrabberModule {
		/// <summary>
		/// This Name is documented under interface ICogFrameGrabberModule with vbname "Name". That
		/// entry is separate from the ICogFrameGrabber entry with the same vbname, because each
		/// path starts from its own interface name.
		/// </summary>
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabberModule\"]/function[@vbname=\"Name\"]/CONTENT' />")]
		[CogDocSummary("Name of the frame grabber module.")]
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabberModule\"]/function[@vbname=\"Name\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabberModule\"]/function[@vbname=\"Name\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabberModule\"]/function[@vbname=\"Name\"]/EVENTS' />")]
		string Name {
			get;
		}

	}
}
