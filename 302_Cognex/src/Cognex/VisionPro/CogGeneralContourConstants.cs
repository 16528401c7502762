/*
 * Declares four enumerations for general contours: segment kinds, interactively editable degrees
 * of freedom, direction adornments and segment-iterator state bits. Only the degree-of-freedom and
 * iterator enums carry [Flags]; the segment-type and adornment enums do not. Every member has an
 * explicit value, so reordering members does not change their numbers. The CogDoc attributes
 * repeat the summaries and point each remarks entry at a node in CognexCore.merged.xml.
 */
using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Enumeration of the types of segments in a contour.
	/// </summary>
	[CogDocSummary("Enumeration of the types of segments in a contour.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourSegmentTypeConstants\"]/CONTENT' />")]
	public enum CogGeneralContourSegmentTypeConstants
	{
		/// <summary>
		/// No member is 0, so a default-initialized field of this type holds 0, which matches
		/// neither Line nor EllipticalArc.
		/// </summary>
		[CogDocSummary("Indicates a line segment of the contour.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourSegmentTypeConstants\"]/constant[@name=\"cogGeneralContourSegmentTypeLine\"]/CONTENT' />")]
		Line = 0x0001,

		/// <summary>
		/// Values 1 and 2 look like bits, but the enum has no [Flags], so ToString of 3 gives "3"
		/// rather than a list of names.
		/// </summary>
		[CogDocSummary("Indicates an elliptical arc segment of the contour.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourSegmentTypeConstants\"]/constant[@name=\"cogGeneralContourSegmentTypeEllipticalArc\"]/CONTENT' />")]
		EllipticalArc = 0x0002,
	}


	/// <summary>
	/// Enumeration of DOF constants for a CogGeneralContour.
	/// </summary>
	/// <remarks>These constants are provided to assist enabling the users of
	/// display controls to interactively manipulate various degrees of freedom
	/// on a contour.</remarks>
	[Flags]
	[CogDocSummary("Enumeration of DOF constants for a CogGeneralContour.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourDOFConstants\"]/CONTENT' />")]
	public enum CogGeneralContourDOFConstants
	{
		/// <summary>
		/// None is 0, so masking with it always yields 0; test for None with equality, not with
		/// HasFlag, which returns true for any value when the flag is 0.
		/// </summary>
		[CogDocSummary("Disables interactive manipulation of the contour.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourDOFConstants\"]/constant[@name=\"cogGeneralContourDOFNone\"]/CONTENT' />")]
		None = 0,

		/// <summary>
		/// Each named DOF has its own bit, so VertexPosition | EllipticalArcBend is 0x0003 and each
		/// part can be tested with its own mask.
		/// </summary>
		[CogDocSummary("Enables interactive manipulation of the position of any vertex of the contour.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourDOFConstants\"]/constant[@name=\"cogGeneralContourDOFVertexPosition\"]/CONTENT' />")]
		VertexPosition = 0x0001,

		[CogDocSummary("Enables interactive manipulation of the curvature of elliptical arc segments.  Notice that changing the curvature is likely to affect the center, radii, rotation, start and span of the arc, but will not modify its endpoints.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourDOFConstants\"]/constant[@name=\"cogGeneralContourDOFEllipticalArcBend\"]/CONTENT' />")]
		EllipticalArcBend = 0x0002,

		/// <summary>
		/// Bend and constrained span are separate bits, 0x0002 and 0x0004, so both may be set at
		/// once; ORed with VertexPosition they give 0x0007.
		/// </summary>
		[CogDocSummary("Enables interactive manipulation of the curvature of elliptical arc segments, constraining them to pass through the endpoints and bend handle.  This DOF allows the user to change the fraction of the full ellipse that appears between the arc endpoints.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourDOFConstants\"]/constant[@name=\"cogGeneralContourDOFEllipticalArcConstrainedSpan\"]/CONTENT' />")]
		EllipticalArcConstrainedSpan = 0x0004,

		/// <summary>
		/// Position is the top bit, 0x80000000, which exceeds int.MaxValue, so the cast needs
		/// unchecked and the stored value is int.MinValue, a negative number.
		/// </summary>
		[CogDocSummary("Enables interactive manipulation of the X,Y position of the general contour.  Changing the position will affect the Start and End points of all the segments.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourDOFConstants\"]/constant[@name=\"cogGeneralContourDOFPosition\"]/CONTENT' />")]
		Position = unchecked((int)0x80000000),
		
		/// <summary>
		/// All sets every one of the 32 bits, including bits no member names, so (value &amp; All)
		/// equals value for any input and All is -1 as an int.
		/// </summary>
		[CogDocSummary("Enables interactive manipulation of all degrees of freedom for the contour.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourDOFConstants\"]/constant[@name=\"cogGeneralContourDOFAll\"]/CONTENT' />")]
		All = unchecked((int)0xFFFFFFFF),
	}

	/// <summary>
	/// Enumeration of direction adornments for the CogGeneralContour.
	/// </summary>
	[CogDocSummary("Enumeration of direction adornments for the CogGeneralContour.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourDirectionAdornmentConstants\"]/CONTENT' />")]
	public enum CogGeneralContourDirectionAdornmentConstants
	{
		/// <summary>
		/// None is 0 and so is also the default of an unset field of this type.
		/// </summary>
		[CogDocSummary("Show no adornment indicating contour direction.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourDirectionAdornmentConstants\"]/constant[@name=\"cogGeneralContourDirectionAdornmentNone\"]/CONTENT' />")]
		None = 0,

		[CogDocSummary("Show an open arrow adornment to indicate contour direction.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourDirectionAdornmentConstants\"]/constant[@name=\"cogGeneralContourDirectionAdornmentArrow\"]/CONTENT' />")]
		Arrow = 0x0001,

		/// <summary>
		/// Without [Flags], the OR of Arrow and SolidArrow, 3, names no member and prints as the
		/// number.
		/// </summary>
		[CogDocSummary("Show a solid arrow adornment to indicate contour direction.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourDirectionAdornmentConstants\"]/constant[@name=\"cogGeneralContourDirectionAdornmentSolidArrow\"]/CONTENT' />")]
		SolidArrow = 0x0002
	};





	/// <summary>
	/// Bit field of attributes for the iterator.  The bits indicate
	/// which operations are available at the current position of
	/// the iterator.
	/// </summary>
	/// <remarks>You may OR together these bit fields.</remarks>
	[Flags]
	[CogDocSummary("Bit field of attributes for the iterator.  The bits indicate which operations are available at the current position of the iterator.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourSegmentIteratorAttributeConstants\"]/CONTENT' />")]
	public enum CogGeneralContourSegmentIteratorAttributeConstants
	{
		/// <summary>
		/// First can be set together with Invalid, so code that reads items must check Invalid or
		/// End and not rely on First alone.
		/// </summary>
		[CogDocSummary("When this bit is set, the iterator is positioned at the first item in the sequence. In this state, there are no items before the iterator so calling MoveToPrevious will produce an error. Note that 'First' does not imply the iterator is valid.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourSegmentIteratorAttributeConstants\"]/constant[@name=\"cogGeneralContourSegmentIteratorAttributeFirst\"]/CONTENT' />")]
		First = 0x0001,

		/// <summary>
		/// End and Invalid are bits 0x0004 and 0x0008, so when both are set the value is 0x000C;
		/// test each with its own mask rather than by equality.
		/// </summary>
		[CogDocSummary("When this bit is set, the iterator is positioned past the final item in the sequence and is invalid. In this state, calling MoveToNext or attempting to read item properties will produce an error. Moving to a valid item will validate the iterator.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourSegmentIteratorAttributeConstants\"]/constant[@name=\"cogGeneralContourSegmentIteratorAttributeEnd\"]/CONTENT' />")]
		End =   0x0004,

		/// <summary>
		/// Even with this bit set the attribute value itself stays readable, so checking it before
		/// reading segment properties avoids the error.
		/// </summary>
		[CogDocSummary("When this bit is set, the iterator is not in a valid state. Attempting to read or write item properties of an invalid iterator will produce an error. Iterator attribute properties can still be read.")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourSegmentIteratorAttributeConstants\"]/constant[@name=\"cogGeneralContourSegmentIteratorAttributeInvalid\"]/CONTENT' />")]
		Invalid = 0x0008
	};

}
