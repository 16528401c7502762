namespace Cognex.VisionPro
{
	/// <summary>
	/// Iterator describing elliptical arc segments of a general contour.
	/// </summary>
	/// <remarks>
	/// This iterator is stepped through the shapes in a general
	/// contour. If the iterator is on a segment with a type other
	/// than CogGeneralContourSegmentTypeConstants.EllipticalArc, all
	/// properties on this iterator are undefined (unless the segment happens
	/// to implement the properties anyway). If the iterator is on an
	/// elliptical arc segment of a general contour, the properties are correctly defined.
	/// </remarks>
	public interface ICogGeneralContourEllipticalArcSegmentIterator
	{
		#region Properties

		/// <summary>
		/// Returns/sets the X coordinate of the start point of the segment.
		/// </summary>
		/// <value>
		/// The X coordinate of the start point of the segment.
		/// </value>
		/// <remarks>
		/// Due to limitations on how COM marshals interfaces with
		/// properties, VBScript users should call the Get and Set
		/// properties of the parent interface explicitly:
		/// <code>
		/// iter.StartX.Get()
		/// iter.StartX.Set(x)
		/// </code>
		/// 
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// This property specifies the one end of an arc segment.  Since the end of any
		/// segment must match the start of the next segment (except for end adornments),
		/// changing the StartX also sets the EndX of the previous segment.  If the iterator
		/// is on the first segment, then the EndX of the last segment will be set.  If the
		/// contour is not closed, the end and start of the contour will have adornments,
		/// so changing the EndX of the last segment may not affect the StartX of the first
		/// segment of the contour.
		/// <p/>
		/// To move a shape, use CogGeneralContour.TranslateAll.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		double StartX { get; set; }

		/// <summary>
		/// Returns/sets the Y coordinate of the start point of the segment.
		/// </summary>
		/// <value>
		/// The Y coordinate of the start point of the segment.
		/// </value>
		/// <remarks>
		/// Due to limitations on how COM marshals interfaces with
		/// properties, VBScript users should call the Get and Set
		/// properties of the parent interface explicitly:
		/// <code>
		/// iter.StartX.Get()
		/// iter.StartX.Set(x)
		/// </code>
		/// 
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// This property specifies the one end of an arc segment.  Since the end of any
		/// segment must match the start of the next segment (except for end adornments),
		/// changing the StartY also sets the EndY of the previous segment.  If the iterator
		/// is on the first segment, then the EndY of the last segment will be set.  If the
		/// contour is not closed, the end and start of the contour will have adornments,
		/// so changing the EndY of the last segment may not affect the StartY of the first
		/// segment of the contour.
		/// <p/>
		/// To move a shape, use CogGeneralContour.TranslateAll.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		double StartY { get; set; }

		/// <summary>
		/// Returns/sets the custom pen used to draw the adornment at the start point of the segment.
		/// </summary>
		/// <value>
		/// The custom pen used to draw the start point adornment.
		/// </value>
		/// <remarks>
		/// Due to limitations on how COM marshals interfaces with
		/// properties, VBScript users should call the Get and Set
		/// properties of the parent interface explicitly:
		/// <code>
		/// iter.StartX.Get()
		/// iter.StartX.Set(x)
		/// </code>
		/// 
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// Assign a value to <b>StartAdornmentCustomPen</b> to override the pen used to draw
		/// the segment (for logging and display).  Assign 0 to return to the default pen.
		/// To create custom pens, use CogGraphicCollection.SetCustomPen.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		int StartAdornmentCustomPen { get; set; }

		/// <summary>
		/// Returns the flags describing the contour's behavior at start point of the segment.
		/// </summary>
		/// <value>
		/// A bitfield consisting of one or more elements of <see
		/// cref="CogGeneralContourVertexConstants"/>
		/// </value>
		/// <remarks>
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// This flag controls how shape behaves at the segment's starting vertex.  Arc
		/// Control Start flags cannot be set using this iterator in a contour being built.
		/// Use <see cref="CogGeneralContour.AddArcControlStart"/> instead.
		/// </remarks>
		/// 
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		CogGeneralContourVertexConstants StartFlags { get; }

		/// <summary>
		/// Returns/sets the key that refers to the custom pen properties used for drawing this segment.  A key of 0 (the default) causes
		/// the segment to use the pen properties of the contour.
		/// </summary>
		/// <value>Probably 0 (default), CustomPenKeyConstants.Locked, or CustomPenKeyConstants.Unlocked.</value>
		/// <remarks>
		/// Due to limitations on how COM marshals interfaces with
		/// properties, VBScript users should call the Get and Set
		/// properties of the parent interface explicitly:
		/// <code>
		/// iter.StartX.Get()
		/// iter.StartX.Set(x)
		/// </code>
		/// 
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// Assign a value to <b>CustomPen</b> to override the segment-specific pen
		/// used to draw the segment, interacting with a graphic UI, and logging.
		/// Elliptical arc segments using the default pen will contain key
		/// <see cref="CustomPenKeyConstants.Unlocked"/>, which is equivalent to key 0 for
		/// drawing and log impacts. Selected and highlighted states will pick up new pens
		/// in the correct order. When the mouse hovers over elliptical arc segments and
		/// there is a click, the key property is returned.
		/// </remarks>
		int CustomPen { get; set; }

		/// <summary>
		/// Returns/sets the X coordinate of the end point of the segment.
		/// </summary>
		/// <value>
		/// The X coordinate of the end point of the segment.
		/// </value>
		/// <remarks>
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// This property specifies the one end of an arc segment.  Since the end of any
		/// segment must match the start of the next segment (except for end adornments),
		/// changing the EndX also sets the StartX of the next segment.  If the iterator
		/// is on the last segment, then the StartX of the first segment will be set.  If the
		/// contour is not closed, the end and start of the contour will have adornments,
		/// so changing the EndX of the last segment may not affect the StartX of the first
		/// segment of the contour.
		/// <p/>
		/// To move a shape, use CogGeneralContour.TranslateAll.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		double EndX { get; set; }

		/// <summary>
		/// Returns/sets the Y coordinate of the end point of the segment.
		/// </summary>
		/// <value>
		/// The Y coordinate of the end point of the segment.
		/// </value>
		/// <remarks>
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// This property specifies the one end of an arc segment.  Since the end of any
		/// segment must match the start of the next segment (except for end adornments),
		/// changing the EndY also sets the StartY of the next segment.  If the iterator
		/// is on the last segment, then the StartY of the first segment will be set.  If the
		/// contour is not closed, the end and start of the contour will have adornments,
		/// so changing the EndY of the last segment may not affect the StartY of the first
		/// segment of the contour.
		/// <p/>
		/// To move a shape, use CogGeneralContour.TranslateAll.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		double EndY { get; set; }

		/// <summary>
		/// Returns the flags describing the contour's behavior at end point of the segment.
		/// </summary>
		/// <value>
		/// A bitfield consisting of one or more elements of <see
		/// cref="CogGeneralContourVertexConstants"/>
		/// </value>
		/// <remarks>
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// This flag controls how shape behaves at the segment's starting vertex.  Arc
		/// Control Start flags cannot be set using this iterator in a contour being built.
		/// Use <see cref="CogGeneralContour.AddArcControlStart"/> instead.
		/// </remarks>
		/// 
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		CogGeneralContourVertexConstants EndFlags { get; }

		/// <summary>
		/// Returns/sets the custom pen used to draw the adornment at the end point of the segment.
		/// </summary>
		/// <value>
		/// The custom pen used to draw the end point adornment.
		/// </value>
		/// <remarks>
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// Assign a value to <b>EndAdornmentCustomPen</b> to override the pen used to draw
		/// the segment.  Assign 0 to return to the default pen.
		/// To create custom pens, use CogGraphicCollection.SetCustomPen.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		int EndAdornmentCustomPen { get; set; }

		/// <summary>
		/// Computes the length of this segment of the contour.
		/// </summary>
		/// <value>
		/// The length of this segment of the contour.
		/// </value>
		/// <remarks>
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// The length of a segment is equal to the length of its shape.  The length of the
		/// shape along each type of segment is as follows:
		/// <list type="bullet">
		/// <item><description><b>Open line segment</b> -- distance from the start to the end.</description></item>
		/// <item><description><b>End adornment</b> -- zero (the segment is empty).</description></item>
		/// <item><description><b>Arc (circular) and elliptical arc segment</b> -- the length along the arc, computed as closely as possible.</description></item>
		/// </list>
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		double Length { get; }

		/// <summary>
		/// Computes the angle (in radians) of the tangent to this segment's shape at the start of the segment.
		/// </summary>
		/// <value>
		/// The angle of the tangent to this segment's shape at the start of this segment.
		/// </value>
		/// <remarks>
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// Each segment starts at one location and ends at another location, and the slope and orientation of
		/// the shape changes smoothly between the endpoints.  This property returns the slope of the shape
		/// at the start of the segment.  The slope on an elliptical arc segment is a function of the slope of the line joining the
		/// start and end vertices and the ellipse fraction, and the slope at the start of the segment will not be the same
		/// as the slope at the end of the segment.
		/// <p/>
		/// The slope of the shape is measured as radians from 0 (due east) counter-clockwise.
		/// The identity of the shape's ends are based on the active direction.
		/// To find out how many radians there are in a degree, use <see
		/// cref="CogConstants.RadiansPerDegree"/>.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		[CogPropertyTypeAdapter( typeof( CogRadian ) )]
		double StartAngle { get; }

		/// <summary>
		/// Computes the angle (in radians) of the tangent to this segment's shape at the end of the segment.
		/// </summary>
		/// <value>
		/// The angle of the tangent to this segment's shape at the end of this segment.
		/// </value>
		/// <remarks>
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// Each segment starts at one location and ends at another location, and the slope and orientation of
		/// the shape changes smoothly between the endpoints.  This property returns the slope of the shape
		/// at the end of the segment.  The slope on an elliptical arc segment is a function of the slope of the line joining the
		/// start and end vertices and the ellipse fraction, and the slope at the start of the segment will not be the same
		/// as the slope at the end of the segment.
		/// <p/>
		/// The slope of the shape is measured as radians from 0 (due east) counter-clockwise.
		/// The identity of the shape's ends are based on the active direction.
		/// To find out how many radians there are in a degree, use <see cref="CogConstants.RadiansPerDegree"/>.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		[CogPropertyTypeAdapter( typeof( CogRadian ) )]
		double EndAngle { get; }

		/// <summary>
		/// Returns a reference to the container object being iterated.  This can be used for identifying the iterator's container.
		/// </summary>
		/// <value>
		/// A reference to the container object being iterated.
		/// </value>
		/// <remarks>
		/// Use this property to keep track of which container an iterator belongs to. Since
		/// iterators have value semantics, copying one assigns the values and not the containers
		/// being referenced. The reference returned here will allow an iterator user to test whether
		/// two iterators were pointing at the same container.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		object Container { get; }

		/// <summary>
		/// Returns the position of the iterator in the container.
		/// </summary>
		/// <value>
		/// The position of the iterator in the container.
		/// </value>
		/// <remarks>
		/// This property can be used as a "traditional for loop index" to loop through
		/// the primitives of a contour using <see cref="MoveToPosition"/>.
		/// <p/>
		/// Calling MoveToPosition with the integer value returned
		/// here will cause this iterator to move to be at the same position as the iterator
		/// used to query this property.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		int Position { get; }

		/// <summary>
		/// Returns property bits describing which iterator methods can be called at the current position of the iterator.
		/// </summary>
		/// <value>
		/// Definition of bits found here <see cref="CogGeneralContourSegmentIteratorAttributeConstants"/>
		/// </value>
		/// <remarks>
		/// This function allows you to check bits instead of calling methods, resulting in fewer errors.
		/// <p/>
		/// When the position property is greater than or equal to zero, positions are valid.
		/// When a negative value is used, the property returns None and positions are undefined.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		CogGeneralContourSegmentIteratorAttributeConstants Attributes { get; }

		/// <summary>
		/// Returns True if this is the first item.  If True, a call to MoveToPrevious would return an error.
		/// </summary>
		/// <value>
		/// Returns True if this is the first item (ie, no items exist before this one in the sequence).
		/// </value>
		/// <remarks>
		/// When an iterator is at the first position, it is also considered to be at the beginning of the sequence.
		/// <p/>
		/// When there are items in the container, MoveToPosition, MoveToNext, MoveToPrevious, Copy,
		/// and GetShapeIterator may succeed and might move the iterator to the first position.
		/// <p/>
		/// When the position property is greater than or equal to zero, positions are valid.
		/// When a negative value is used, the property returns None and positions are undefined.
		/// <p/>
		/// IsFirst is equivalent to calling:
		/// <code>
		/// ((Attributes &amp; (AttributeCanMoveToPrevious)) == 0)
		/// </code>
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		bool IsFirst{ [return : System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] get; }

		/// <summary>
		/// Returns True if this iterator is positioned past the last item of the sequence.  If True, calling MoveToNext will return an error, and attempting to read item properties will produce an error. Moving the iterator to a valid item will validate it.
		/// </summary>
		/// <value>
		/// Returns True if this iterator is positioned past the last item of the sequence.
		/// </value>
		/// <remarks>
		/// When an iterator is at the end position, it is also considered to be past the end of the sequence.
		/// Attempting to read or write the properties of the iterator will fail when it is past the end. If
		/// this is the case, MoveToNext, MoveToPrevious, MoveToPosition and Copy may be used to
		/// move the iterator to an item; after an item is accessed, the iterator properties former reference
		/// that item and may be read.
		/// <p/>
		/// When the position property is greater than or equal to zero, positions are valid.
		/// When a negative value is used, the property returns None and positions are undefined.
		/// <p/>
		/// When there are items in the container, MoveToPosition, MoveToNext, MoveToPrevious, Copy,
		/// and GetShapeIterator may succeed and might move the iterator to the end position.
		/// <p/>
		/// IsEnd is equivalent to calling:
		/// <code>
		/// ((Attributes &amp; (CogGeneralContourSegmentIteratorAttributeConstants.CogGeneralContourSegmentIteratorAttributeCanMoveToNext | CogGeneralContourSegmentIteratorAttributeConstants.CogGeneralContourSegmentIteratorAttributeIsValid)) == 0);
		/// </code>
		/// </remarks>
		bool IsEnd{ [return : System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] get; }

		/// <summary>
		/// Returns True if this iterator is not positioned at a valid item. If True, reading or writing any item properties will produce errors.
		/// </summary>
		/// <value>
		///  Returns True if the iterator is not positioned at a valid item.
		/// </value>
		/// <remarks>
		/// <code>
		/// IsInvalid = ((Attributes &amp; (AttributeIsValid)) == 0);
		/// </code>
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		bool IsInvalid{ [return : System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] get; }

		/// <summary>
		/// Returns the type of this segment of the contour. The segment type can be used to choose the most specific iterator to extract all information about the segment.
		/// </summary>
		/// <value>
		/// The type of this contour segment. See <see cref="CogGeneralContourSegmentTypeConstants"/>.
		/// </value>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		CogGeneralContourSegmentTypeConstants SegmentType { get; }

		/// <summary>
		/// Returns/sets the X coordinate of the elliptical arc midpoint.
		/// </summary>
		/// <value>
		/// The X coordinate of the elliptical arc midpoint.
		/// </value>
		/// <remarks>
		/// Due to limitations on how COM marshals interfaces with
		/// properties, VBScript users should call the Get and Set
		/// properties of the parent interface explicitly:
		/// <code>
		/// iter.MidpointX.Get()
		/// iter.MidpointX.Set(x)
		/// </code>
		/// 
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// An ellipse is fully described by three points on its perimeter and an
		/// ellipse fraction, so changing the MidpointX, MidpointY, or EllipseFraction
		/// will change the shape of the ellipse.
		/// <p/>
		/// To move a shape, use CogGeneralContour.TranslateAll.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		double MidpointX { get; set; }

		/// <summary>
		/// Returns/sets the Y coordinate of the elliptical arc midpoint.
		/// </summary>
		/// <value>
		/// The Y coordinate of the elliptical arc midpoint.
		/// </value>
		/// <remarks>
		/// Due to limitations on how COM marshals interfaces with
		/// properties, VBScript users should call the Get and Set
		/// properties of the parent interface explicitly:
		/// <code>
		/// iter.MidpointY.Get()
		/// iter.MidpointY.Set(x)
		/// </code>
		/// 
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// An ellipse is fully described by three points on its perimeter and an
		/// ellipse fraction, so changing the MidpointX, MidpointY, or EllipseFraction
		/// will change the shape of the ellipse.
		/// <p/>
		/// To move a shape, use CogGeneralContour.TranslateAll.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.
		/// </exception>
		double MidpointY { get; set; }

		/// <summary>
		/// Returns/sets the fraction of the ellipse that passes through the start, mid and end points.  For slight arcs, using roughly a quarter of the ellipse will usually provide good results. This property must be between 0 and 1 (exclusive).
		/// </summary>
		/// <value>
		/// The fraction of the ellipse that passes through the start, mid and end points.
		/// </value>
		/// <remarks>
		/// Due to limitations on how COM marshals interfaces with
		/// properties, VBScript users should call the Get and Set
		/// properties of the parent interface explicitly:
		/// <code>
		/// iter.EllipseFraction.Get()
		/// iter.EllipseFraction.Set(x)
		/// </code>
		/// 
		/// Calling this property when the iterator does not point to an elliptical arc
		/// segment will cause an error. You can check the <see
		/// cref="SegmentType"/> property to find out what type of segment the
		/// iterator refers to.
		/// <p/>
		/// An ellipse is fully described by three points on its perimeter and an
		/// ellipse fraction, so changing the MidpointX, MidpointY, or EllipseFraction
		/// will change the shape of the ellipse.
		/// <p/>
		/// The valid range for the ellipse fraction is between 0 and 1 (exclusive).
		/// </remarks>
		double EllipseFraction { get; set; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Moves the iterator to the specified position in the sequence, loading that item's properties into this iterator.
		/// </summary>
		/// <param name="position">Zero based index into the sequence. Should be >= 0 and &lt; Owner.Count. This value should be retrieved from the Position property.</param>
		/// <returns>Null, useful for VBScript.</returns>
		/// <remarks>
		/// This call does not succeed if the iterator has been invalidated. If so, you'll need to copy the iterator. This is why iterators have so many Copy methods.
		/// <p/>
		/// This method may be used to move the iterator to the end position. It is the only where iterators behave as cursors instead of just references to items.
		/// No error is returned if the position is too high; the iterator will be positioned past the end of the sequence if the position is greater than or equal to the number of items in the sequence.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException"><para/></exception>
		void MoveToPosition(int position);

		/// <summary>
		/// Moves the iterator to the next position, loading that item's properties into this iterator. If the iterator is at the end position, an error is returned. To avoid getting errors, you may wish to check IsEnd.
		/// </summary>
		/// <returns>Null, useful for VBScript.</returns>
		/// <remarks>
		/// This call does not succeed if the iterator has been invalidated. If so, you'll need to copy the iterator.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException"><para/></exception>
		void MoveToNext();

		/// <summary>
		/// Moves the iterator to the previous position, loading that item's properties into this iterator. If there are no items before this, an error is returned. To avoid getting errors, you may wish to check IsFirst.
		/// </summary>
		/// <returns>Null, useful for VBScript.</returns>
		/// <remarks>
		/// This call does not succeed if the iterator has been invalidated. If so, you'll need to copy the iterator.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException"><para/></exception>
		void MoveToPrevious();

		/// <summary>
		/// Makes a copy of this iterator. The copy will be positioned at the same item as this plus the given IndexOffset. For example, if IndexOffset is +1 the copy will be positioned at the next item, if IndexOffset is -1, the copy will be at the previous item.
		/// </summary>
		/// <param name="indexOffset">Offset to where to position the iterator. For example, 0 copies this iterator, +1 copies the the next iterator, -1 copies the previous iterator.</param>
		/// <returns>A copy of this iterator, positioned relative to this iterator by the amount given by IndexOffset.</returns>
		/// <remarks>
		/// If the offset causes this object to be positioned past the bounds of the number of items in the container, it is still returned. Use Position to determine whether or not an error occurred. An error status is only returned when the IndexOffset causes the iterator to be either before the beginning of the start of the sequence or after the end of the sequence.
		/// <p/>
		/// When an iterator is at the end position, it is also considered to be past the end of the sequence.  Attempting to read or write any properties of the iterator will fail when it is past the end; MoveToNext, MoveToPrevious, MoveToPosition, and Copy may be used to move the iterator to an item. After an item is accessed, the iterator properties refer to that item and may be read.
		/// <p/>
		/// In the Microsoft. NET environment, this method is implemented as a clone()
		/// operation, which returns the iterator as an object. In languages with a direct
		/// mapping to COM, this method must name the type of the return value. You explicitly
		/// specify a return value; make it be the same type as the object you call the Copy on.
		/// For example, CogGeneralContourIterator.Copy returns a CogGeneralContourIterator,
		/// CogGeneralContourShapeIterator.Copy returns a CogGeneralContourShapeIterator,
		/// and so on. In Microsoft. NET, you can downcast the return value to the same type.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException"><para>0 -- Position out of bounds.</para></exception>
		Cognex.VisionPro.CogGeneralContourSegmentIterator Copy(int indexOffset);

		/// <summary>
		/// Gets the iterator interface that provides full access to line segment properties.
		/// </summary>
		/// <returns>The iterator interface that provides full access to line segment properties.</returns>
		/// <remarks>
		/// Call GetLineSegmentIterator when this iterator is positioned on a line 
		/// segment to get access to all of the line segment 
		/// getters and setters. For all other types of segment, there is no extended iterator available.
		/// You may call GetLineSegmentIterator when the iterator is on a segment of any type, but you will get valid data and be able to set data
		/// only when the segment is a line segment.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException"><para>0 -- E_NOINTERFACE -- No interface available, the iterator was on a different segment type.</para></exception>
		ICogGeneralContourLineSegmentIterator GetLineSegmentIterator();

		/// <summary>
		/// Gets the iterator interface that provides full access to arc segment properties.
		/// </summary>
		/// <returns>The iterator interface that provides full access to arc segment properties.</returns>
		/// <remarks>
		/// Call GetEllipticalArcSegmentIterator when this iterator is positioned on an elliptical arc 
		/// segment to get access to all of the elliptical arc segment 
		/// getters and setters. For all other types of segment, there is no extended iterator available.
		/// You may call GetEllipticalArcSegmentIterator when the iterator is on a segment of any type, but you will get valid data and be able to set data
		/// only when the segment is a elliptical arc segment.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException"><para>0 -- E_NOINTERFACE -- No interface available, the iterator was on a different segment type.</para></exception>
		ICogGeneralContourEllipticalArcSegmentIterator GetEllipticalArcSegmentIterator();

		/// <summary>
		/// Gets StartX, StartY, MidpointX, MidpointY, EndX, EndY, and EllipseFraction of this elliptical arc.
		/// </summary>
		/// <param name="startX">The X coordinate of the star point.</param>
		/// <param name="startY">The Y coordinate of the star point.</param>
		/// <param name="midX">The X coordinate of the mid point.</param>
		/// <param name="midY">The Y coordinate of the mid point.</param>
		/// <param name="endX">The X coordinate of the end point.</param>
		/// <param name="endY">The Y coordinate of the end point.</param>
		/// <param name="ellipseFraction">The ellipse fraction, the fraction of the circle that the ellipse runs through. Valid range is 0 through 1, exclusive. </param>
		/// <returns>Null, but is useful for VBScript.</returns>
		/// <exception cref="System.Runtime.InteropServices.COMException"><para>0 -- E_NOINTERFACE -- No interface available, the iterator was on a different segment type.</para></exception>
		void GetStartMidpointEndEllipseFraction(out double startX, out double startY, out double midX, out double midY, out double endX, out double endY, out double ellipseFraction);

		/// <summary>
		/// Sets StartX, StartY, MidpointX, MidpointY, EndX, EndY, and EllipseFraction of this elliptical arc segment. Note that this method will also change the geometry of any connected segments because it changes the Start and End of this segment.
		/// </summary>
		/// <param name="startX">The X coordinate of the star point.</param>
		/// <param name="startY">The Y coordinate of the star point.</param>
		/// <param name="midX">The X coordinate of the mid point.</param>
		/// <param name="midY">The Y coordinate of the mid point.</param>
		/// <param name="endX">The X coordinate of the end point.</param>
		/// <param name="endY">The Y coordinate of the end point.</param>
		/// <param name="ellipseFraction">The ellipse fraction, the fraction of the circle that the ellipse runs through. Valid range is 0 through 1, exclusive. </param>
		/// <returns>Null (useful for VBScript).</returns>
		/// <exception cref="System.Runtime.InteropServices.COMException"><para/></exception>
		void SetStartMidpointEndEllipseFraction(double startX, double startY, double midX, double midY, double endX, double endY, double ellipseFraction);

		/// <summary>
		/// Creates a gcnew CogEllipticalArc with the same geometric and graphics properties as this segment.
		/// </summary>
		/// <returns>A gcnew CogEllipticalArc with the same geometric and graphics properties as this segment.</returns>
		/// <remarks>
		/// Segments are not shapes, and may not be used in shape contexts.  In order to get access to
		/// a shape that fully mimics this segment, this method creates a gcnew shape of the correct type and
		/// transfers all geometry and graphics properties.  Internally, all classes share the same data
		/// structures, but unfortunately COM does not provide a way to expose the internals.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException"><para>0 -- E_BADINPUT -- Invalid input state -- elliptical arc segment is not viable.</para></exception>
		Cognex.VisionPro.CogEllipticalArc CreateEllipticalArc();

		/// <summary>
		/// Sets the arc segment geometry from the specified elliptical arc. Only the geometry is copied, graphics properties are ignored. Note that this method also changes the geometry of any connected segments because it changes both Start and End of this segment.
		/// </summary>
		/// <param name="ellipticalArc">An elliptical arc to use for setting the segment properties.</param>
		/// <remarks>
		/// VBScript users might want to use this method for converting existing elliptical arc shapes to a contour segment.
		/// Segments are not shapes, and may not be used in shape contexts.  In order to get access to
		/// a shape that fully mimics this segment, this method creates a gcnew shape of the correct type and
		/// transfers all geometry and graphics properties.  Internally, all classes share the same data
		/// structures, but unfortunately COM does not provide a way to expose the internals.
		/// <p/>
		/// Only the elliptical arc properties will be used from the specified shape, custom graphics properties are ignored.
		/// </remarks>
		/// <exception cref="System.Runtime.InteropServices.COMException">
		/// <code>Txmog.HR_E_ITEM_DELETED</code> -- The iterator is pointing past the end of the sequence and cannot be read or set.<para/>
		/// <code>Txmog.CLOSED_CONTOUR</code> -- Contour deactivated by closing.<para/>
		/// <code>0</code> -- E_BADINPUT -- bad input state -- shape is not viable.
		/// </exception>
		void SetFromEllipticalArc(CogEllipticalArc ellipticalArc);

		#endregion Methods
	}
}
