#pragma warning disable 1591

using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	#region ICogRegion

	/// <summary>
	/// Inherits everything from ICogShape, including SelectedSpaceName and Map, and adds only the
	/// conversion to a CogRLEBuffer.
	/// </summary>
	[CogDocSummary("Base interface for all closed shapes.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogRegion\"]/CONTENT' />")]
	public interface ICogRegion : ICogShape
	{
		/// <summary>
		/// insidePelValue and outsidePelValue are bytes, so each is limited to 0 through 255, and
		/// the returned CogRLEBuffer stores the region using those two values in run-length form.
		/// </summary>
		[CogDocSummary("Create an RLE representation of this Region.")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogRegion\"]/function[@vbname=\"CreateRLE\"]/EVENTS' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogRegion\"]/function[@vbname=\"CreateRLE\"]/ERROR_HRESULTS' />")]
		[CogDocRemarks("Creates a <see cref=\"T:Cognex.VisionPro.CogRLEBuffer\"> representation of this region. Note that this method ignores the <see cref=\"P:Cognex.VisionPro.ICogShape.SelectedSpaceName\"> property and instead assumes that the shape is defined in pixel space coordinates. If that is not the case, consider first using the <see cref=\"M:Cognex.VisionPro.ICogShape.Map\"> method to produce a new region that is in pixel space.")]
		[CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogRegion\"]/function[@vbname=\"CreateRLE\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocParam("insidePelValue", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogRegion\"]/function[@vbname=\"CreateRLE\"]/parameter[@name=\"InsidePelValue\"]/CONTENT' />")]
		[CogDocParam("outsidePelValue", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogRegion\"]/function[@vbname=\"CreateRLE\"]/parameter[@name=\"OutsidePelValue\"]/CONTENT' />")]
		CogRLEBuffer CreateRLE(byte insidePelValue, byte outsidePelValue);

	}
	#endregion


}

#pragma warning restore 1591
