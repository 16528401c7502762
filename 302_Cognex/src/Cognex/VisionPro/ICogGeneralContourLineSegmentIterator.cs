using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/CONTENT/*' />
	[Implementation.Internal.CogDocSummary("The general contour line segment iterator describes line segments of a general contour.")]
	[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/CONTENT' />")]
	public interface ICogGeneralContourLineSegmentIterator
	{ 
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="StartX"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns/sets the X coordinate of the start point of the segment.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartX&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartX&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartX&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartX&quot;]/ERROR_HRESULTS' />")]
		double StartX{get; set;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="StartY"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns/sets the Y coordinate of the start point of the segment.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartY&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartY&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartY&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartY&quot;]/ERROR_HRESULTS' />")]
		double StartY{get; set;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="StartAdornmentCustomPen"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns/sets the custom pen used to draw the adornment at the start point of the segment.")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartAdornmentCustomPen&quot;]/ERROR_HRESULTS' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartAdornmentCustomPen&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartAdornmentCustomPen&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartAdornmentCustomPen&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		int StartAdornmentCustomPen{get; set;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="StartFlags"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns the flags describing the contour's behavior at start point of the segment.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartFlags&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartFlags&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartFlags&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartFlags&quot;]/ERROR_HRESULTS' />")]
		CogGeneralContourVertexConstants StartFlags{get;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="CustomPen"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns/sets the key that refers to the custom pen properties used for drawing this segment.  A key of 0 (the default) causes the segment to use the pen properties of the contour.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;CustomPen&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;CustomPen&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;CustomPen&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;CustomPen&quot;]/ERROR_HRESULTS' />")]
		int CustomPen{get; set;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="EndX"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns/sets the X coordinate of the end point of the segment.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndX&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndX&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndX&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndX&quot;]/ERROR_HRESULTS' />")]
		double EndX{get; set;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="EndY"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns/sets the Y coordinate of the end point of the segment.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndY&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndY&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndY&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndY&quot;]/ERROR_HRESULTS' />")]
		double EndY{get; set;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="EndFlags"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns the flags describing the contour's behavior at end point of the segment.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndFlags&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndFlags&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndFlags&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndFlags&quot;]/ERROR_HRESULTS' />")]
		CogGeneralContourVertexConstants EndFlags{get;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="EndAdornmentCustomPen"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns/sets the custom pen used to draw the adornment at the end point of the segment.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndAdornmentCustomPen&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndAdornmentCustomPen&quot;]/ERROR_HRESULTS' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndAdornmentCustomPen&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndAdornmentCustomPen&quot;]/EVENTS' />")]
		int EndAdornmentCustomPen{get; set;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="Length"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Computes the length of this segment of the contour.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Length&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Length&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Length&quot;]/ERROR_HRESULTS' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Length&quot;]/EVENTS' />")]
		double Length{get;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="StartAngle"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Computes the angle (in radians) of the tangent to this segment's shape at the start of the segment.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartAngle&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartAngle&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartAngle&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;StartAngle&quot;]/ERROR_HRESULTS' />")]
		[CogPropertyTypeAdapter(typeof(CogRadian))]
		double StartAngle{get;}

		 /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="EndAngle"]/CONTENT/*' />
		[CogPropertyTypeAdapter(typeof(CogRadian))]
		[Implementation.Internal.CogDocSummary("Computes the angle (in radians) of the tangent to this segment's shape at the end of the segment.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndAngle&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndAngle&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndAngle&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;EndAngle&quot;]/ERROR_HRESULTS' />")]
		double EndAngle{get;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="Container"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns a reference to the container object being iterated.  This can be used for identifying the iterator's container.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Container&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Container&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Container&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Container&quot;]/ERROR_HRESULTS' />")]
		object Container{get;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="Position"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns the position of the iterator in the container.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Position&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Position&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Position&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Position&quot;]/ERROR_HRESULTS' />")]
		int Position{get;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="Attributes"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns property bits describing which iterator methods can be called at the current position of the iterator.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Attributes&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Attributes&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Attributes&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Attributes&quot;]/ERROR_HRESULTS' />")]
		CogGeneralContourSegmentIteratorAttributeConstants Attributes{get;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="IsFirst"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns True if this is the first item.  If True, a call to MoveToPrevious would return an error.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;IsFirst&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;IsFirst&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;IsFirst&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;IsFirst&quot;]/ERROR_HRESULTS' />")]
		bool IsFirst{[return: MarshalAs(UnmanagedType.U1)] get;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="IsEnd"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns True if this iterator is positioned past the last item of the sequence.  If True, calling MoveToNext will return an error, and attempting to read item properties will produce an error. Moving the iterator to a valid item will validate it.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;IsEnd&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;IsEnd&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;IsEnd&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;IsEnd&quot;]/ERROR_HRESULTS' />")]
		bool IsEnd{[return: MarshalAs(UnmanagedType.U1)] get;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="IsInvalid"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns True if this iterator is not positioned at a valid item. If True, reading or writing any item properties will produce errors.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;IsInvalid&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;IsInvalid&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;IsInvalid&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;IsInvalid&quot;]/ERROR_HRESULTS' />")]
		bool IsInvalid{[return: MarshalAs(UnmanagedType.U1)] get;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="SegmentType"]/CONTENT/*' />
		[Implementation.Internal.CogDocSummary("Returns the type of this segment of the contour. The segment type can be used to choose the most specific iterator to extract all information about the segment.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SegmentType&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SegmentType&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SegmentType&quot;]/ERROR_HRESULTS' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SegmentType&quot;]/EVENTS' />")]
		CogGeneralContourSegmentTypeConstants SegmentType{get;}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="MoveToPosition"]/CONTENT/*' />
		[Implementation.Internal.CogDocParam("position", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;MoveToPosition&quot;]/parameter[@name=&quot;Position&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocSummary("Moves the iterator to the specified position in the sequence, loading that item's properties into this iterator.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;MoveToPosition&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;MoveToPosition&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;MoveToPosition&quot;]/ERROR_HRESULTS' />")]
		[Implementation.Internal.CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;MoveToPosition&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		void MoveToPosition(int position);

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="MoveToNext"]/CONTENT/*' />
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;MoveToNext&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;MoveToNext&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;MoveToNext&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;MoveToNext&quot;]/ERROR_HRESULTS' />")]
		[Implementation.Internal.CogDocSummary("Moves the iterator to the next position, loading that item's properties into this iterator. If the iterator is at the end position, an error is returned. To avoid getting errors, you may wish to check IsEnd.")]
		void MoveToNext();

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="MoveToPrevious"]/CONTENT/*' />
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;MoveToPrevious&quot;]/ERROR_HRESULTS' />")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;MoveToPrevious&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;MoveToPrevious&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocSummary("Moves the iterator to the previous position, loading that item's properties into this iterator. If there are no items before this, an error is returned. To avoid getting errors, you may wish to check IsFirst.")]
		[Implementation.Internal.CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;MoveToPrevious&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		void MoveToPrevious();

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="Copy"]/CONTENT/*' />
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Copy&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocParam("indexOffset", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Copy&quot;]/parameter[@name=&quot;IndexOffset&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Copy&quot;]/ERROR_HRESULTS' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Copy&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocSummary("Makes a copy of this iterator. The copy will be positioned at the same item as this plus the given IndexOffset. For example, if IndexOffset is +1 the copy will be positioned at the next item, if IndexOffset is -1, the copy will be at the previous item.")]
		[Implementation.Internal.CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;Copy&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		CogGeneralContourSegmentIterator Copy(int indexOffset);

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="GetLineSegmentIterator"]/CONTENT/*' />
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetLineSegmentIterator&quot;]/ERROR_HRESULTS' />")]
		[Implementation.Internal.CogDocSummary("Gets the iterator interface that provides full access to line segment properties.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetLineSegmentIterator&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetLineSegmentIterator&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetLineSegmentIterator&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		ICogGeneralContourLineSegmentIterator GetLineSegmentIterator();

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="GetEllipticalArcSegmentIterator"]/CONTENT/*' />
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetEllipticalArcSegmentIterator&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocSummary("Gets the iterator interface that provides full access to arc segment properties.")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetEllipticalArcSegmentIterator&quot;]/ERROR_HRESULTS' />")]
		[Implementation.Internal.CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetEllipticalArcSegmentIterator&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetEllipticalArcSegmentIterator&quot;]/CONTENT' />")]
		ICogGeneralContourEllipticalArcSegmentIterator GetEllipticalArcSegmentIterator();

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="GetStartEnd"]/CONTENT/*' />
		[Implementation.Internal.CogDocParam("endX", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetStartEnd&quot;]/parameter[@name=&quot;EndX&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetStartEnd&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetStartEnd&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetStartEnd&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocParam("endY", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetStartEnd&quot;]/parameter[@name=&quot;EndY&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocParam("startY", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetStartEnd&quot;]/parameter[@name=&quot;StartY&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocParam("startX", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetStartEnd&quot;]/parameter[@name=&quot;StartX&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocSummary("Returns the start and end coordinates for the line segment.")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;GetStartEnd&quot;]/ERROR_HRESULTS' />")]
		void GetStartEnd(out double startX, out double startY, out double endX, out double endY);

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="SetStartEnd"]/CONTENT/*' />
		[Implementation.Internal.CogDocParam("endY", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SetStartEnd&quot;]/parameter[@name=&quot;EndY&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocSummary("Sets the start and end coordinates for the line segment. Note that this may change the start or end coordinates of any segments connected to this one.")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SetStartEnd&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocParam("startY", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SetStartEnd&quot;]/parameter[@name=&quot;StartY&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SetStartEnd&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SetStartEnd&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocParam("endX", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SetStartEnd&quot;]/parameter[@name=&quot;EndX&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocParam("startX", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SetStartEnd&quot;]/parameter[@name=&quot;StartX&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SetStartEnd&quot;]/ERROR_HRESULTS' />")]
		void SetStartEnd(double startX, double startY, double endX, double endY);

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="CreateLineSegment"]/CONTENT/*' />
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;CreateLineSegment&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocSummary("Creates a gcnew CogLineSegment with the same geometric and graphics properties as this segment.")]
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;CreateLineSegment&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;CreateLineSegment&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;CreateLineSegment&quot;]/ERROR_HRESULTS' />")]
		CogLineSegment CreateLineSegment();

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGeneralContourLineSegmentIterator"]/function[@vbname="SetFromLineSegment"]/CONTENT/*' />
		[Implementation.Internal.CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SetFromLineSegment&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocParam("lineSegment", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SetFromLineSegment&quot;]/parameter[@name=&quot;LineSegment&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SetFromLineSegment&quot;]/EVENTS' />")]
		[Implementation.Internal.CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SetFromLineSegment&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT' />")]
		[Implementation.Internal.CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=&quot;ICogGeneralContourLineSegmentIterator&quot;]/function[@vbname=&quot;SetFromLineSegment&quot;]/ERROR_HRESULTS' />")]
		[Implementation.Internal.CogDocSummary("Sets the line segment geometry from the given LineSegment. Only the geometry is copied, graphics properties are ignored. Note that this method also changes the geometry of any connected segments because it changes both Start and End of this segment.")]
		void SetFromLineSegment(CogLineSegment lineSegment);
	}
}
