/*
 * Declares the exception types that VisionPro code throws for tool, RLE buffer, I/O line, math,
 * iterator, collection and acquisition failures. The acquisition types derive from
 * CogAcqException, which is itself a CogException, and every other type derives directly from
 * CogException. A handler can therefore catch one specific condition, every acquisition failure at
 * once, or all of them through the base. No type adds state or behavior; each only forwards its
 * constructors to its base, so the type itself is what tells a catch block which failure happened.
 * Every class is marked Serializable and keeps a protected serialization constructor so an
 * instance can be rebuilt as the same type after serialization, and every type except
 * CogAcqException carries its description text in a CogDocSummaryAttribute.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	#region Public Exception Classes
	#region Tool Exceptions
	/// <summary>
	/// Grouped with CogToolNoResultException and CogToolSpaceNameMismatchException under tool
	/// errors. All three derive straight from CogException with no shared tool base, so a handler
	/// that must separate tool errors from collection or iterator errors has to catch each type by
	/// name.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when an operator object was not found for this tool.")]
	public class CogToolNoOperatorException: CogException
	{
		/// <summary>
		/// Deserialization entry point. Because the class is Serializable and Exception implements
		/// ISerializable, the runtime rebuilds an instance through this constructor, and removing
		/// it makes deserializing this type fail. It is protected so only the formatter and derived
		/// classes reach it, and the same pattern repeats in every class below.
		/// </summary>
		protected CogToolNoOperatorException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		/// <summary>
		/// Use this form when wrapping a lower-level failure, so the original exception stays
		/// reachable through InnerException along with its own stack trace.
		/// </summary>
		public CogToolNoOperatorException(string message, Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// Message-only form, for failures detected directly rather than caught from another call.
		/// </summary>
		public CogToolNoOperatorException(string message) : base(message) {}
		/// <summary>
		/// Parameterless form; the message is whatever CogException's parameterless constructor
		/// supplies.
		/// </summary>
		public CogToolNoOperatorException() : base() {}
	}

	/// <summary>
	/// Signals that a result was requested when none is available, which is kept distinct from a
	/// tool that cannot run at all for lack of an operator.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the result is not available.")]
	public class CogToolNoResultException: CogException
	{
		protected CogToolNoResultException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogToolNoResultException(string message, Exception innerException) : base(message, innerException) {}
		public CogToolNoResultException(string message) : base(message) {}
		public CogToolNoResultException() : base() {}
	}

	/// <summary>
	/// Raised when the image and the shapes do not all share the same selected space name. For
	/// example, an image in one named space checked against a region in another fails here.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the selected space name of the image and all shapes must be equivalent, but are not.")]
	public class CogToolSpaceNameMismatchException: CogException
	{
		protected CogToolSpaceNameMismatchException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogToolSpaceNameMismatchException(string message, Exception innerException) : base(message, innerException) {}
		public CogToolSpaceNameMismatchException(string message) : base(message) {}
		public CogToolSpaceNameMismatchException() : base() {}
	}
	#endregion

	#region RLE Buffer Exceptions
	/// <summary>
	/// First of the RLE buffer group. It covers use of a buffer before it has been initialized,
	/// whereas the four combine exceptions below cover an initialized buffer that cannot merge a
	/// subimage.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the RLE buffer is not initialized.")]
	public class CogRLEBufferNotInitializedException: CogException
	{
		protected CogRLEBufferNotInitializedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogRLEBufferNotInitializedException(string message, Exception innerException) : base(message, innerException) {}
		public CogRLEBufferNotInitializedException(string message) : base(message) {}
		public CogRLEBufferNotInitializedException() : base() {}
	}

	/// <summary>
	/// General combine failure. The size, offset and extent exceptions that follow each name one
	/// specific way a subimage fails to fit. None of the four derives from another, so catching
	/// this type does not catch the other three.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when a <see cref=\"T:Cognex.VisionPro.CogRLEBuffer\"/> cannot combine two images.  Typically, this error means that the subimage exceeds the primary image's bounds.")]
	public class CogRLEBufferCombineFailedException: CogException
	{
		protected CogRLEBufferCombineFailedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogRLEBufferCombineFailedException(string message, Exception innerException) : base(message, innerException) {}
		public CogRLEBufferCombineFailedException(string message) : base(message) {}
		public CogRLEBufferCombineFailedException() : base() {}
	}

	/// <summary>
	/// Size case: a subimage wider or taller than the buffer cannot fit wherever it is placed. For
	/// example, a 120 by 50 subimage against a 100 by 100 buffer fails on width alone.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the subimage size is greater than the RLE buffer.  The subimage must fit entirely in the RLE buffer.")]
	public class CogRLEBufferCombineSubImageSizeException: CogException
	{
		protected CogRLEBufferCombineSubImageSizeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogRLEBufferCombineSubImageSizeException(string message, Exception innerException) : base(message, innerException) {}
		public CogRLEBufferCombineSubImageSizeException(string message) : base(message) {}
		public CogRLEBufferCombineSubImageSizeException() : base() {}
	}

	/// <summary>
	/// Offset case: with the buffer at (10,10), a subimage starting at (5,20) begins left of the
	/// buffer because 5 is less than 10, so it fails here even though its size would fit.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the subimage's x- or y-position is less than the RLE buffer's (x,y) position.  The subimage must fit entirely in the RLE buffer.")]
	public class CogRLEBufferCombineSubImageOffsetException: CogException
	{
		protected CogRLEBufferCombineSubImageOffsetException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogRLEBufferCombineSubImageOffsetException(string message, Exception innerException) : base(message, innerException) {}
		public CogRLEBufferCombineSubImageOffsetException(string message) : base(message) {}
		public CogRLEBufferCombineSubImageOffsetException() : base() {}
	}

	/// <summary>
	/// Extent case: with a 100 by 100 buffer at (10,10), an 80 by 80 subimage at (50,50) reaches
	/// 130 on each axis, past the buffer's far edge at 110. It passes the size and offset
	/// conditions but fails this one.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the subimage extends beyond the size of the RLE buffer.")]
	public class CogRLEBufferCombineSubImageExtentException: CogException
	{
		protected CogRLEBufferCombineSubImageExtentException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogRLEBufferCombineSubImageExtentException(string message, Exception innerException) : base(message, innerException) {}
		public CogRLEBufferCombineSubImageExtentException(string message) : base(message) {}
		public CogRLEBufferCombineSubImageExtentException() : base() {}
	}
	#endregion

	#region IO Exceptions
	/// <summary>
	/// Ordering rule from the description: a line must be enabled before its value is changed, and
	/// changing the value of a line that is not enabled raises this.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the I/O line in use is not enabled. It must first be enabled before you can change it's value.")]
	public class CogIOLineNotEnabledException: CogException
	{
		protected CogIOLineNotEnabledException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogIOLineNotEnabledException(string message, Exception innerException) : base(message, innerException) {}
		public CogIOLineNotEnabledException(string message) : base(message) {}
		public CogIOLineNotEnabledException() : base() {}
	}

	/// <summary>
	/// Enabling can fail because of other lines; per the description, disabling other lines first
	/// may let a later attempt succeed, so this is not necessarily a permanent condition.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when this I/O line cannot be enabled. It may be possible to enable it if other lines are first disabled.")]
	public class CogIOLineCannotEnableException: CogException
	{
		protected CogIOLineCannotEnableException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogIOLineCannotEnableException(string message, Exception innerException) : base(message, innerException) {}
		public CogIOLineCannotEnableException(string message) : base(message) {}
		public CogIOLineCannotEnableException() : base() {}
	}
	#endregion

	#region Math Exceptions
	/// <summary>
	/// Raised when a calculation is requested with coordinate transformations it does not support.
	/// It is the only math exception in this set.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the mathematical operation is not supported with the specified coordinate transformations.")]
	public class CogMathUnsupportedGeometryException: CogException
	{
		protected CogMathUnsupportedGeometryException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogMathUnsupportedGeometryException(string message, Exception innerException) : base(message, innerException) {}
		public CogMathUnsupportedGeometryException(string message) : base(message) {}
		public CogMathUnsupportedGeometryException() : base() {}
	}
	#endregion

	#region Iterator Exceptions
	/// <summary>
	/// Three iterator failures are kept apart: an iterator not on a valid item, a requested
	/// position out of range, and an iterator already at the end of the collection. A loop can
	/// therefore treat reaching the end differently from a bad position.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the iterator is not positioned at a valid item.")]
	public class CogIteratorInvalidIteratorException: CogException
	{
		protected CogIteratorInvalidIteratorException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogIteratorInvalidIteratorException(string message, Exception innerException) : base(message, innerException) {}
		public CogIteratorInvalidIteratorException(string message) : base(message) {}
		public CogIteratorInvalidIteratorException() : base() {}
	}

	/// <summary>
	/// Concerns a position argument that is out of range or not valid, as opposed to an iterator
	/// whose current placement is invalid.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the specified iterator position is out of range or not valid.")]
	public class CogIteratorInvalidPositionException: CogException
	{
		protected CogIteratorInvalidPositionException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogIteratorInvalidPositionException(string message, Exception innerException) : base(message, innerException) {}
		public CogIteratorInvalidPositionException(string message) : base(message) {}
		public CogIteratorInvalidPositionException() : base() {}
	}

	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the iterator is at the end of the collection.")]
	public class CogIteratorEndOfContainerException: CogException
	{
		protected CogIteratorEndOfContainerException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogIteratorEndOfContainerException(string message, Exception innerException) : base(message, innerException) {}
		public CogIteratorEndOfContainerException(string message) : base(message) {}
		public CogIteratorEndOfContainerException() : base() {}
	}
	#endregion

	#region Collection Exceptions
	/// <summary>
	/// Index failure for collections. Key-based access has its own exceptions below, so index
	/// errors and key errors can be caught separately.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the specified index is not valid for the collection.  The index value should be greater than zero and less than the collection item count.")]
	public class CogCollectionInvalidIndexException: CogException
	{
		protected CogCollectionInvalidIndexException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogCollectionInvalidIndexException(string message, Exception innerException) : base(message, innerException) {}
		public CogCollectionInvalidIndexException(string message) : base(message) {}
		public CogCollectionInvalidIndexException() : base() {}
	}

	/// <summary>
	/// Concerns a key that is not a valid key value at all, as opposed to a well-formed key that is
	/// absent, which raises CogCollectionKeyNotFoundException instead.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the specified key is not a valid key value. The key is a string that uniquely identifies an item in the collection.")]
	public class CogCollectionInvalidKeyException: CogException
	{
		protected CogCollectionInvalidKeyException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogCollectionInvalidKeyException(string message, Exception innerException) : base(message, innerException) {}
		public CogCollectionInvalidKeyException(string message) : base(message) {}
		public CogCollectionInvalidKeyException() : base() {}
	}

	/// <summary>
	/// Keys compare case-sensitively: after an item is added under "Part", a lookup of "part" finds
	/// nothing and raises this.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the specified key string was not found in the collection. Keys are case-sensitive.")]
	public class CogCollectionKeyNotFoundException: CogException
	{
		protected CogCollectionKeyNotFoundException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogCollectionKeyNotFoundException(string message, Exception innerException) : base(message, innerException) {}
		public CogCollectionKeyNotFoundException(string message) : base(message) {}
		public CogCollectionKeyNotFoundException() : base() {}
	}

	/// <summary>
	/// Raised when the same item is added twice, independent of keys;
	/// CogCollectionDuplicateKeyException covers a repeated key.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the item already exists in the collection.")]
	public class CogCollectionDuplicateItemException: CogException
	{
		protected CogCollectionDuplicateItemException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogCollectionDuplicateItemException(string message, Exception innerException) : base(message, innerException) {}
		public CogCollectionDuplicateItemException(string message) : base(message) {}
		public CogCollectionDuplicateItemException() : base() {}
	}

	/// <summary>
	/// Because keys are case-sensitive, "Part" and "part" can both be added without raising this;
	/// only an exact repeat of a key does.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the key already exists in the collection. Key strings must be unique. Keys are case-sensitive.")]
	public class CogCollectionDuplicateKeyException: CogException
	{
		protected CogCollectionDuplicateKeyException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogCollectionDuplicateKeyException(string message, Exception innerException) : base(message, innerException) {}
		public CogCollectionDuplicateKeyException(string message) : base(message) {}
		public CogCollectionDuplicateKeyException() : base() {}
	}

	/// <summary>
	/// Concerns an item that is null or empty, which the collections do not accept.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when a collection item cannot be null or empty.")]
	public class CogCollectionNullItemException: CogException
	{
		protected CogCollectionNullItemException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogCollectionNullItemException(string message, Exception innerException) : base(message, innerException) {}
		public CogCollectionNullItemException(string message) : base(message) {}
		public CogCollectionNullItemException() : base() {}
	}
	#endregion

	#region Acquisition Exceptions
	/// <summary>
	/// Common base of every acquisition exception below. Catching CogAcqException handles all
	/// acquisition failures at once and leaves tool, collection and other errors to other handlers.
	/// Unlike every other type here, it has no description attribute.
	/// </summary>
	[Serializable]
	public class CogAcqException: CogException
	{
		protected CogAcqException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		/// <summary>
		/// All four constructors are protected, so code outside the hierarchy cannot create a bare
		/// CogAcqException. Only a specific subclass can be thrown, and each subclass forwards its
		/// public constructors here.
		/// </summary>
		protected CogAcqException(string message, Exception innerException) : base(message, innerException) {}
		protected CogAcqException(string message) : base(message) {}
		protected CogAcqException() : base() {}
	}

	/// <summary>
	/// Covers two cases: a video format that is not recognized, and a recognized format that no
	/// connected camera supports.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the video format is not recognized, or no connected camera supports the video format.")]
	public class CogAcqBadVideoFormatException: CogAcqException
	{
		protected CogAcqBadVideoFormatException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqBadVideoFormatException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqBadVideoFormatException(string message) : base(message) {}
		public CogAcqBadVideoFormatException() : base() {}
	}

	/// <summary>
	/// Raised when the Timeout period set on the acquisition FIFO expires.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the <see cref=\"P:Cognex.VisionPro.ICogAcqFifo.Timeout\"/> period expires.")]
	public class CogAcqTimeoutException: CogAcqException
	{
		protected CogAcqTimeoutException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqTimeoutException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqTimeoutException(string message) : base(message) {}
		public CogAcqTimeoutException() : base() {}
	}

	/// <summary>
	/// Raised for an acquisition region of interest that is not valid.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the <see cref=\"T:Cognex.VisionPro.CogAcqROI\"/> is not valid.")]
	public class CogAcqInvalidROIException: CogAcqException
	{
		protected CogAcqInvalidROIException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqInvalidROIException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqInvalidROIException(string message) : base(message) {}
		public CogAcqInvalidROIException() : base() {}
	}

	/// <summary>
	/// Overrun here means a trigger that could not be serviced. CogAcqEnelbeVexrunException below
	/// is a separate type for the encoder case.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when a trigger could not be serviced.")]
	public class CogAcqOverrunException: CogAcqException
	{
		protected CogAcqOverrunException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqOverrunException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqOverrunException(string message) : base(message) {}
		public CogAcqOverrunException() : base() {}
	}

	/// <summary>
	/// Ticket errors come in three kinds. This one is for a ticket with no outstanding
	/// StartAcquire, CogAcqOldTicketException is for a ticket whose image was already collected,
	/// and CogAcqNoOutstandingStartsException is for the ticket value -1 when no starts are
	/// pending.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when there is no outstanding <see cref=\"M:Cognex.VisionPro.ICogAcqFifo.StartAcquire\"/> for the supplied ticket.")]
	public class CogAcqBadTicketException: CogAcqException
	{
		protected CogAcqBadTicketException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqBadTicketException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqBadTicketException(string message) : base(message) {}
		public CogAcqBadTicketException() : base() {}
	}

	/// <summary>
	/// A ticket serves one collection. Once its image has been collected, presenting the same
	/// ticket again raises this rather than CogAcqBadTicketException.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the ticked supplied corresponds to an image that has already been collected.")]
	public class CogAcqOldTicketException: CogAcqException
	{
		protected CogAcqOldTicketException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqOldTicketException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqOldTicketException(string message) : base(message) {}
		public CogAcqOldTicketException() : base() {}
	}

	/// <summary>
	/// Raised for a FIFO that has no frame grabber associated with it.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when a FIFO was not associated with a frame grabber.")]
	public class CogAcqNoFrameGrabberException: CogAcqException
	{
		protected CogAcqNoFrameGrabberException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqNoFrameGrabberException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqNoFrameGrabberException(string message) : base(message) {}
		public CogAcqNoFrameGrabberException() : base() {}
	}

	/// <summary>
	/// Pairing rule between the trigger model and the call made. The description's example is
	/// calling Acquire while the trigger model is Auto, which raises this.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the acquisition trigger model selected is not compatible with the type of acquisition performed by an acquisition FIFO.  For example, it is an error to call the Acquire method when the trigger model is 'Auto'. See <see cref=\"P:Cognex.VisionPro.ICogAcqTrigger.TriggerModel\"> for more information.")]
	public class CogAcqWrongTriggerModelException: CogAcqException
	{
		protected CogAcqWrongTriggerModelException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqWrongTriggerModelException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqWrongTriggerModelException(string message) : base(message) {}
		public CogAcqWrongTriggerModelException() : base() {}
	}

	/// <summary>
	/// The FIFO queue holds 32 requests, and this is raised when it fills.
	/// CogAcqTooManyStartsException names a 32-request limit as well, on the StartAcquire side.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the FIFO fills up.  The size of the FIFO queue is 32 requests.")]
	public class CogAcqMissedException: CogAcqException
	{
		protected CogAcqMissedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqMissedException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqMissedException(string message) : base(message) {}
		public CogAcqMissedException() : base() {}
	}

	/// <summary>
	/// Hardware faults such as a blown camera fuse or an overheating frame grabber land here. It
	/// signals an abnormal system state rather than a wrong call sequence.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the acquisition fails because of a fault in the acquisition hardware, or because of some other unusual problem.  This failure should never happen in a properly functioning system. Some examples of abnormal failures are a blown camera fuse or a temperature alert that indicates that the frame grabber is overheating.")]
	public class CogAcqAbnormalException: CogAcqException
	{
		protected CogAcqAbnormalException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqAbnormalException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqAbnormalException(string message) : base(message) {}
		public CogAcqAbnormalException() : base() {}
	}

	/// <summary>
	/// Slave FIFO errors are split three ways. This one is for an operation not permitted on a
	/// slave FIFO, CogAcqCannotSlaveException is for a FIFO that cannot take a slave, and
	/// CogAcqOtherFifoErrorException reports an error in another FIFO of the same master/slave
	/// group.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when you attempt an illegal operation on a slave FIFO.")]
	public class CogAcqNotAllowedForSlaveException: CogAcqException
	{
		protected CogAcqNotAllowedForSlaveException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqNotAllowedForSlaveException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqNotAllowedForSlaveException(string message) : base(message) {}
		public CogAcqNotAllowedForSlaveException() : base() {}
	}

	/// <summary>
	/// Two causes share this type: incompatible video formats, or no free ports for slave FIFOs.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when a FIFO cannot have a slave FIFO because of incompatible video formats or because there are no available ports for slave FIFOs.")]
	public class CogAcqCannotSlaveException: CogAcqException
	{
		protected CogAcqCannotSlaveException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqCannotSlaveException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqCannotSlaveException(string message) : base(message) {}
		public CogAcqCannotSlaveException() : base() {}
	}

	/// <summary>
	/// Raised when a timing error occurs during acquisition.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when a timing error occurs.")]
	public class CogAcqTimingException: CogAcqException
	{
		protected CogAcqTimingException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqTimingException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqTimingException(string message) : base(message) {}
		public CogAcqTimingException() : base() {}
	}

	/// <summary>
	/// Only one process per computer may use the hardware, so a second process that tries to use it
	/// gets this.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when another process is using the hardware resource.  Only a single process per computer can make use of Cognex hardware.")]
	public class CogAcqHardwareInUseException: CogAcqException
	{
		protected CogAcqHardwareInUseException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqHardwareInUseException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqHardwareInUseException(string message) : base(message) {}
		public CogAcqHardwareInUseException() : base() {}
	}

	/// <summary>
	/// Raised when no camera is available to acquire an image from.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when no cameras are available with which to acquire an image.")]
	public class CogAcqNoCamerasException: CogAcqException
	{
		protected CogAcqNoCamerasException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqNoCamerasException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqNoCamerasException(string message) : base(message) {}
		public CogAcqNoCamerasException() : base() {}
	}

	/// <summary>
	/// Lets a FIFO report that the failure came from another FIFO in its master/slave group rather
	/// than from itself.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when there was an error in another FIFO in the same master/slave group.")]
	public class CogAcqOtherFifoErrorException: CogAcqException
	{
		protected CogAcqOtherFifoErrorException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqOtherFifoErrorException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqOtherFifoErrorException(string message) : base(message) {}
		public CogAcqOtherFifoErrorException() : base() {}
	}

	/// <summary>
	/// Special case of the ticket value -1. For example, with zero outstanding StartAcquire
	/// requests, a ticket of -1 has no request to refer to and raises this.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when an acquisition ticket is -1, but there are no outstanding StartAcquire requests.")]
	public class CogAcqNoOutstandingStartsException: CogAcqException
	{
		protected CogAcqNoOutstandingStartsException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqNoOutstandingStartsException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqNoOutstandingStartsException(string message) : base(message) {}
		public CogAcqNoOutstandingStartsException() : base() {}
	}

	/// <summary>
	/// Its description attribute gives an encoder overrun, which is a separate case from the
	/// trigger overrun reported by CogAcqOverrunException.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when an encoder overrun occurs.")]
	public class CogAcqEnelbeVexrunException: CogAcqException
	{
		protected CogAcqEnelbeVexrunException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqEnelbeVexrunException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqEnelbeVexrunException(string message) : base(message) {}
		public CogAcqEnelbeVexrunException() : base() {}
	}

	/// <summary>
	/// At most 32 acquisition requests may be outstanding. For example, after 32 StartAcquire calls
	/// with none completed, a 33rd raises this until CompleteAcquire or Flush removes completed
	/// requests.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when no more acquisition requests can be made. The limit is 32 acquisition requests.  You must call either CompleteAcquire or Flush to remove completed acquisition requests from the acquisition FIFO.")]
	public class CogAcqTooManyStartsException: CogAcqException
	{
		protected CogAcqTooManyStartsException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqTooManyStartsException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqTooManyStartsException(string message) : base(message) {}
		public CogAcqTooManyStartsException() : base() {}
	}

	/// <summary>
	/// Limited by its description to digital or linescan cameras.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when a FIFO cannot be created (digital or linescan cameras only).")]
	public class CogAcqCannotCreateFifoException: CogAcqException
	{
		protected CogAcqCannotCreateFifoException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqCannotCreateFifoException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqCannotCreateFifoException(string message) : base(message) {}
		public CogAcqCannotCreateFifoException() : base() {}
	}

	/// <summary>
	/// Covers failed register reads or writes, limited by its description to digital cameras.
	/// </summary>
	[Serializable,
	Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when a register read or write access has failed (digital cameras only).")]
	public class CogAcqRegisterAccessException: CogAcqException
	{
		protected CogAcqRegisterAccessException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		public CogAcqRegisterAccessException(string message, Exception innerException) : base(message, innerException) {}
		public CogAcqRegisterAccessException(string message) : base(message) {}
		public CogAcqRegisterAccessException() : base() {}
	}
	#endregion
	#endregion
}
