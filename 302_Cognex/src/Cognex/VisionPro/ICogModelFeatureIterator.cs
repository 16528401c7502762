#pragma warning disable 1591

using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	#region ICogModelFeatureIterator

	/// <summary>
	/// Extends ICogModelFeature, so the feature properties read or written through this interface
	/// belong to whichever feature the iterator sits on; after any move they refer to a different
	/// feature.
	/// </summary>
	[CogDocSummary("The feature iterator iterates all the features in a shape model, and allows reading and writing of the Weight and Polarity properties.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/CONTENT' />")]
	public interface ICogModelFeatureIterator : ICogModelFeature
	{
		/// <summary>
		/// Typed as object rather than a model type, so callers who need the concrete container
		/// must cast the result; comparing the references from two iterators shows whether they
		/// walk the same container.
		/// </summary>
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Container\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocSummary("Returns a reference to the container object being iterated.  This can be used for identifying the iterator's container.")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Container\"]/EVENTS' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Container\"]/ERROR_HRESULTS' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Container\"]/CONTENT' />")]
		object Container {get; }

		/// <summary>
		/// Pairs with MoveToPosition: saving Position and passing it back later is a way to return
		/// to an item after other moves.
		/// </summary>
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Position\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocSummary("Returns the position of the iterator in the container.")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Position\"]/EVENTS' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Position\"]/ERROR_HRESULTS' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Position\"]/CONTENT' />")]
		int Position {get; }

		/// <summary>
		/// The value is a set of bits from CogModelFeatureIteratorAttributeConstants; testing them
		/// before a move or an accessor lets a caller avoid the errors the other members describe,
		/// instead of checking IsFirst, IsEnd and IsInvalid one by one.
		/// </summary>
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Attributes\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocSummary("Returns property bits describing which iterator methods can be called at the current position of the iterator.")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Attributes\"]/EVENTS' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Attributes\"]/ERROR_HRESULTS' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Attributes\"]/CONTENT' />")]
		CogModelFeatureIteratorAttributeConstants Attributes {get; }

		/// <summary>
		/// The MarshalAs U1 on the getter makes the boolean cross the interop boundary as a single
		/// byte instead of the default four-byte Windows BOOL; IsEnd and IsInvalid carry the same
		/// attribute, and the size has to match the native side.
		/// </summary>
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"IsFirst\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocSummary("Returns True if this is the first item.  If True, a call to MoveToPrevious would return an error.")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"IsFirst\"]/EVENTS' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"IsFirst\"]/ERROR_HRESULTS' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"IsFirst\"]/CONTENT' />")]
		bool IsFirst {[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] get;}

		/// <summary>
		/// A loop that visits every feature reads the properties, then calls MoveToNext only while
		/// IsEnd is false, because at the end both moving forward and reading fail.
		/// </summary>
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"IsEnd\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocSummary("Returns True if this iterator is positioned past the last item of the sequence.  If True, calling MoveToNext will return an error, and attempting to read item properties will produce an error. Moving the iterator to a valid item will validate it.")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"IsEnd\"]/EVENTS' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"IsEnd\"]/ERROR_HRESULTS' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"IsEnd\"]/CONTENT' />")]
		bool IsEnd {[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] get;}

		/// <summary>
		/// Broader than IsEnd: the end position is one state in which it is true, and moving to a
		/// valid item with MoveToPosition, MoveToNext or MoveToPrevious is the declared way to
		/// clear it.
		/// </summary>
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"IsInvalid\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocSummary("Returns True if this iterator is not positioned at a valid item. If True, reading or writing any item properties will produce errors.")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"IsInvalid\"]/EVENTS' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"IsInvalid\"]/ERROR_HRESULTS' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"IsInvalid\"]/CONTENT' />")]
		bool IsInvalid {[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] get;}

		/// <summary>
		/// Jumps directly instead of stepping, so random access needs no chain of MoveToNext calls;
		/// for example, from position 2, MoveToPosition(5) reaches the same item that three
		/// MoveToNext calls would.
		/// </summary>
		[CogDocParam("position", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"MoveToPosition\"]/parameter[@name=\"Position\"]/CONTENT' />")]
		[CogDocSummary("Moves the iterator to the specified position in the sequence, loading that item's properties into this iterator.")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"MoveToPosition\"]/EVENTS' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"MoveToPosition\"]/ERROR_HRESULTS' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"MoveToPosition\"]/CONTENT' />")]
		[CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"MoveToPosition\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		void MoveToPosition(int position);

		/// <summary>
		/// Advances by one index: from position 4 the iterator lands on position 5, or on the end
		/// position if 4 held the last feature.
		/// </summary>
		[CogDocSummary("Moves the iterator to the next position, loading that item's properties into this iterator. If the iterator is at the end position, an error is returned. To avoid getting errors, you may wish to check IsEnd.")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"MoveToNext\"]/EVENTS' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"MoveToNext\"]/ERROR_HRESULTS' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"MoveToNext\"]/CONTENT' />")]
		[CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"MoveToNext\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		void MoveToNext();

		/// <summary>
		/// Steps back by one index, mirroring MoveToNext: from position 5 the iterator lands on 4,
		/// and on the first item the call fails, which IsFirst reports in advance.
		/// </summary>
		[CogDocSummary("Moves the iterator to the previous position, loading that item's properties into this iterator. If there are no items before this, an error is returned. To avoid getting errors, you may wish to check IsFirst.")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"MoveToPrevious\"]/EVENTS' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"MoveToPrevious\"]/ERROR_HRESULTS' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"MoveToPrevious\"]/CONTENT' />")]
		[CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"MoveToPrevious\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		void MoveToPrevious();

		/// <summary>
		/// indexOffset is added to the current position to place the new iterator, so from position
		/// 3, Copy(2) yields an iterator at 5, Copy(-1) one at 2, and Copy(0) one at the same item.
		/// </summary>
		[CogDocSummary("Makes a copy of this iterator. The copy will be positioned at the same item as this plus the given IndexOffset. For example, if IndexOffset is +1 the copy will be positioned at the next item, if IndexOffset is -1, the copy will be at the previous item.")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Copy\"]/EVENTS' />")]
		[CogDocParam("indexOffset", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Copy\"]/parameter[@name=\"IndexOffset\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Copy\"]/ERROR_HRESULTS' />")]
		[CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Copy\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/function[@vbname=\"Copy\"]/CONTENT' />")]
		ICogModelFeatureIterator Copy(int indexOffset);

	}

	#endregion
}

#pragma warning restore 1591
