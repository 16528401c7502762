using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPointMarkerGraphicTypeConstants"]/CONTENT' />
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPointMarkerGraphicTypeConstants\"]/CONTENT' />")]
	[CogDocSummary("Enumeration of selections for GraphicType property in ICogPointMarker.")]
	public enum CogPointMarkerGraphicTypeConstants
	{
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPointMarkerGraphicTypeConstants"]/constant[@name="cogPointMarkerGraphicTypeCross"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPointMarkerGraphicTypeConstants\"]/constant[@name=\"cogPointMarkerGraphicTypeCross\"]/CONTENT' />")]
		[CogDocSummary("Displays a cross with the center point at the X,Y coordinates of the point marker.")]
		Cross=0,

		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPointMarkerGraphicTypeConstants"]/constant[@name="cogPointMarkerGraphicTypeCrosshair"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPointMarkerGraphicTypeConstants\"]/constant[@name=\"cogPointMarkerGraphicTypeCrosshair\"]/CONTENT' />")]
		[CogDocSummary("Displays a circle with a cross at the X,Y coordinates of the point marker.")]
		Crosshair=1,

		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPointMarkerGraphicTypeConstants"]/constant[@name="cogPointMarkerGraphicTypeCircle"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPointMarkerGraphicTypeConstants\"]/constant[@name=\"cogPointMarkerGraphicTypeCircle\"]/CONTENT' />")]
		[CogDocSummary("Displays a circle with the center point at the X,Y coordinates of the point marker.")]
		Circle=2,

		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPointMarkerGraphicTypeConstants"]/constant[@name="cogPointMarkerGraphicTypeSquare"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPointMarkerGraphicTypeConstants\"]/constant[@name=\"cogPointMarkerGraphicTypeSquare\"]/CONTENT' />")]
		[CogDocSummary("Display a square with the center point at the X,Y coordinates of the point marker.")]
		Square=3,

		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPointMarkerGraphicTypeConstants"]/constant[@name="cogPointMarkerGraphicTypeOutwardArrow"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPointMarkerGraphicTypeConstants\"]/constant[@name=\"cogPointMarkerGraphicTypeOutwardArrow\"]/CONTENT' />")]
		[CogDocSummary("Displays an arrow originating at the X,Y coordinates of the point marker.")]
		OutwardArrow=4,

		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPointMarkerGraphicTypeConstants"]/constant[@name="cogPointMarkerGraphicTypeInwardArrow"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPointMarkerGraphicTypeConstants\"]/constant[@name=\"cogPointMarkerGraphicTypeInwardArrow\"]/CONTENT' />")]
		[CogDocSummary("Displays an arrow terminating at the X,Y coordinates of the point marker.")]
		InwardArrow=5,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPointMarkerGraphicTypeConstants"]/constant[@name="cogPointMarkerGraphicTypeCenteredLineSegment"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPointMarkerGraphicTypeConstants\"]/constant[@name=\"cogPointMarkerGraphicTypeCenteredLineSegment\"]/CONTENT' />")]
        [CogDocSummary("Displays a line segment with its center at the X,Y coordinates of the point marker.")]
        CenteredLineSegment = 6,

        // Types 374's corner finder (Plus) and 403's graphic handler (CrossLine) draw (no source gives their values:
        // the next free numbers).
        Plus = 7,
        CrossLine = 8,

	}
}
