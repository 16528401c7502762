/*
 * Defines the library's exception types. Each is a thin subclass of CogException that adds no
 * fields or methods and only passes its four constructors to the base, so the kind of failure is
 * carried by the type alone. Callers tell failures apart by catching the specific class, and a
 * catch for CogException receives all of them. The types fall into groups for security, image,
 * transform, timing and cancellation, internal and hardware, file access, shape and contour, and
 * operator errors. Every type is marked serializable and keeps the protected serialization
 * constructor, so instances can pass through a formatter. The many namespace blocks all open the
 * same namespace, and the compiler merges them into one.
 */
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// SerializableAttribute is not inherited, so each subclass needs its own marking even though
	/// its base may have one. Attribute arguments must be compile-time constants, so the long
	/// summary below is built only from string literals joined with +, which the compiler folds
	/// into one constant. String.Format or a variable would not compile there.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when security is not enabled for the vision tool being used. " +
		 " See the topic titled 'Resolving Security-Related Error Messages' in the online help for more information.")]
	public class CogSecurityViolationException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// Deserialization constructor. A formatter rebuilding this exception finds the
		/// (SerializationInfo, StreamingContext) signature by reflection, so no call site names it,
		/// and it must not be removed as unused. It reads nothing itself because the class adds no
		/// fields. All restoring is left to the base constructor.
		/// </summary>
		protected CogSecurityViolationException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Use this overload when a lower-level failure led to the security error, so the original
		/// exception travels with it. Both arguments go to the base constructor unchanged.
		/// </summary>
		public CogSecurityViolationException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogSecurityViolationException(string message) : base(message) { }
		/// <summary>
		/// Supplies neither message nor inner exception, so any default text comes from the base
		/// constructor.
		/// </summary>
		public CogSecurityViolationException() : base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// Image errors begin here. A handler that needs to react only to an image without pixels can
	/// catch this type directly. A catch for it must come before any catch for CogException, or the
	/// compiler rejects the later clause as unreachable.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the image has no pixels.")]
	public class CogImageNoPixelsException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// This constructor is protected, not private, because the class is not sealed. A further
		/// subclass can then chain its own deserialization constructor to this one.
		/// </summary>
		protected CogImageNoPixelsException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogImageNoPixelsException(string message, global::System.Exception innerException) : base(message, innerException) { }
		/// <summary>
		/// Message-only overload, for raising the error where no underlying exception exists.
		/// </summary>
		public CogImageNoPixelsException(string message): base(message) { }
		public CogImageNoPixelsException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type covers a failure to obtain image memory in general. The neighbouring
	/// CogImageAllocateSizeException covers the case where the requested dimensions themselves
	/// cannot be allocated. Keeping them separate lets a handler retry with a smaller size only in
	/// the second case.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the memory for an image cannot be allocated.")]
	public class CogImageAllocatedException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// If a field is ever added to this class, it has to be written in an override of
		/// GetObjectData and read back here. Otherwise the field is lost after a round trip through
		/// a formatter.
		/// </summary>
		protected CogImageAllocatedException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogImageAllocatedException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogImageAllocatedException(string message): base(message) { }
		public CogImageAllocatedException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// Like its sibling types, this class holds no record of the size that failed. Any detail about
	/// the requested width or height can only travel in the message text.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when an image of the specified size cannot be allocated.")]
	public class CogImageAllocateSizeException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogImageAllocateSizeException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// The inner exception lets an allocation failure reported by lower code stay attached to
		/// this size-specific error.
		/// </summary>
		public CogImageAllocateSizeException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogImageAllocateSizeException(string message): base(message) { }
		public CogImageAllocateSizeException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks an image result that was clipped. It has no members that would say where or
	/// by how much, so callers learn only the fact from the type.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the image is clipped.")]
	public class CogImageClippedException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// This constructor is called by the serialization machinery, not by user code. Its
		/// parameters are passed on unchanged so that the base restores the message and any inner
		/// exception it stored.
		/// </summary>
		protected CogImageClippedException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogImageClippedException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogImageClippedException(string message): base(message) { }
		public CogImageClippedException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a pixel coordinate outside the image. No coordinate value is stored on the
	/// exception, so code that needs the offending point must put it in the message when raising
	/// it.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the specified pixel coordinate does not exist in this image.")]
	public class CogImageBadCoordException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogImageBadCoordException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Wrapping overload. It is useful when a lower-level bounds check fails and should surface
		/// as this coordinate error.
		/// </summary>
		public CogImageBadCoordException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogImageBadCoordException(string message): base(message) { }
		public CogImageBadCoordException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks an image whose format the operation cannot process. It is distinct from the
	/// coordinate and size errors, so format problems can be handled apart from geometry problems.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when an operation does not support the specified image's format.")]
	public class CogImageBadTypeException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// Required for deserialization, as in every type here. A missing constructor of this shape
		/// shows up only at run time, when a formatter tries to rebuild the exception.
		/// </summary>
		protected CogImageBadTypeException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogImageBadTypeException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogImageBadTypeException(string message): base(message) { }
		public CogImageBadTypeException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks an operation that needed a coordinate space tree and found none. It is the
	/// most basic of the coordinate-space errors defined here, ahead of the selected-space checks
	/// below.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when no coordinate space tree was specified.")]
	public class CogImageNoTreeException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogImageNoTreeException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogImageNoTreeException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogImageNoTreeException(string message): base(message) { }
		/// <summary>
		/// Parameterless overload. It keeps the class usable where only a default constructor can
		/// be invoked, such as generic code with a new() constraint.
		/// </summary>
		public CogImageNoTreeException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// One type covers three separate selected-space failures, so a handler cannot tell from the
	/// type which of the three happened. Only the message can say. The summary text is spread over
	/// several concatenated literals because attribute arguments must be constants.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when one of the following is true: (1) The selected space of the input " +
		 "image is not a valid space of the input image's coordinate space tree, (2) The input image's selected space " +
		 "is nonqualified and more than one instance of it exists in the input image's space tree, or (3) The input " +
		 "image's selected space is not a legal space name.")]
	public class CogImageBadSelectedSpaceNameException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// Passes the serialized state to the base constructor. With no extra fields, nothing else
		/// has to be restored for this class.
		/// </summary>
		protected CogImageBadSelectedSpaceNameException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// When a space-name lookup fails in lower code, that exception can be passed here as the
		/// cause.
		/// </summary>
		public CogImageBadSelectedSpaceNameException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogImageBadSelectedSpaceNameException(string message): base(message) { }
		public CogImageBadSelectedSpaceNameException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a transform that is not linear where only linear transforms are accepted.
	/// Catching it apart from the singular-transform errors lets callers offer a linear
	/// approximation or reject the input.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when a nonlinear transform is used in an operation that requires only" +
		 " linear transforms.")]
	public class CogTransformNotLinearException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogTransformNotLinearException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// The inner exception can carry the failure that showed the transform was nonlinear.
		/// </summary>
		public CogTransformNotLinearException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogTransformNotLinearException(string message): base(message) { }
		public CogTransformNotLinearException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type is for a transform that is singular only at one given point.
	/// CogTransformSingularException, declared next, covers a transform that is singular as a
	/// whole. A handler can retry at another point only in this case.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the transform is singular at the given point.")]
	public class CogTransformSingularPointException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// This protected constructor is part of the serialization pattern shared by every type
		/// here, and must keep exactly this parameter list.
		/// </summary>
		protected CogTransformSingularPointException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogTransformSingularPointException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogTransformSingularPointException(string message): base(message) { }
		public CogTransformSingularPointException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type is for the whole transform being singular, so it cannot be inverted anywhere.
	/// Retrying at a different point will not help, unlike with the point-specific type above.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when a transform is singular.")]
	public class CogTransformSingularException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogTransformSingularException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Use this overload to wrap a lower-level numeric failure that revealed the singularity.
		/// </summary>
		public CogTransformSingularException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogTransformSingularException(string message): base(message) { }
		public CogTransformSingularException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type is raised for a pop from a composed transform that holds nothing. For example,
	/// with Count at 0, a call to PopFromRight or PopFromLeft ends here. Checking Count first
	/// avoids the exception. The &lt;see cref&gt; inside a literal is plain text to the compiler.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the Count of a " +
		 "Cognex.VisionPro.CogTransform2DComposed is zero and you attempt to call either the PopFromRight or PopFromLeft " +
		 "methods of that object.")]
	public class CogTransformCantPopEmptyComposedException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// This constructor restores the exception through the base class. The class stores neither
		/// the Count nor which pop was attempted.
		/// </summary>
		protected CogTransformCantPopEmptyComposedException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogTransformCantPopEmptyComposedException(string message, global::System.Exception innerException) : base(message, innerException) { }
		/// <summary>
		/// Message-only overload. The message can name which side, left or right, the pop was
		/// attempted from.
		/// </summary>
		public CogTransformCantPopEmptyComposedException(string message): base(message) { }
		public CogTransformCantPopEmptyComposedException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type is raised when a best-fit linear transform is requested from too few point pairs.
	/// The exception does not record the required minimum, so callers must supply enough points
	/// themselves.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when too few points were provided to compute a best fit linear" +
		 " transform.")]
	public class CogTransformTooFewPointsLinFitException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogTransformTooFewPointsLinFitException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// The inner exception can hold the solver failure behind the too-few-points error.
		/// </summary>
		public CogTransformTooFewPointsLinFitException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogTransformTooFewPointsLinFitException(string message): base(message) { }
		public CogTransformTooFewPointsLinFitException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a timeout that has elapsed. It is separate from CogCanceledException so a
	/// caller can retry with a longer timeout without mistaking a deliberate cancellation for
	/// slowness.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the specified timeout period has elapsed.")]
	public class CogTimeoutExpiredException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogTimeoutExpiredException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Wrapping overload, for a wait whose timeout was detected by lower code.
		/// </summary>
		public CogTimeoutExpiredException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogTimeoutExpiredException(string message): base(message) { }
		public CogTimeoutExpiredException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks an operation stopped by cancellation. Handlers usually treat it as an
	/// expected outcome, not an error, which is why it has its own type and is not folded into the
	/// timeout.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when an operation has been canceled.")]
	public class CogCanceledException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogCanceledException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogCanceledException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogCanceledException(string message): base(message) { }
		/// <summary>
		/// With no message supplied, any text comes from the base constructor.
		/// </summary>
		public CogCanceledException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// A general type for internal errors. It gives no cause beyond its message and any inner
	/// exception, so the inner exception is the main clue when diagnosing it.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when an internal error occurs.")]
	public class CogInternalErrorException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogInternalErrorException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// This overload matters most for this type, since wrapping the underlying exception is the
		/// only way to keep its stack trace and type.
		/// </summary>
		public CogInternalErrorException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogInternalErrorException(string message): base(message) { }
		public CogInternalErrorException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks hardware that is not supported. It is not tied to any image or transform
	/// state, so it can appear before any vision work starts.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when VisionPro does not support this hardware.")]
	public class CogUnsupportedHardwareException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// Deserialization entry point, kept so the exception can be rebuilt after crossing a
		/// serialization boundary.
		/// </summary>
		protected CogUnsupportedHardwareException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogUnsupportedHardwareException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogUnsupportedHardwareException(string message): base(message) { }
		public CogUnsupportedHardwareException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// The file errors begin here, with one type for each stage: open, read, write, no open file,
	/// bad format and bad mode. This lets a handler react to the exact stage that failed.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when there is an error opening a file.")]
	public class CogFileOpenException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogFileOpenException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// An I/O exception from the framework can be passed here as the cause of the open failure.
		/// </summary>
		public CogFileOpenException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogFileOpenException(string message): base(message) { }
		public CogFileOpenException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a failure while reading a file that is already open. It is distinct from the
	/// open failure above and from the format error below.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when there is an error reading a file.")]
	public class CogFileReadException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// Same serialization constructor as the other types. The class keeps no file name or
		/// position of its own.
		/// </summary>
		protected CogFileReadException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructor.

		#region Public Constructors.

		public CogFileReadException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogFileReadException(string message): base(message) { }
		public CogFileReadException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a failure while writing. It pairs with CogFileReadException, so read and
	/// write paths can be caught separately.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when there is an error writing a file.")]
	public class CogFileWriteException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogFileWriteException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Wrapping overload, so that the underlying write failure stays attached.
		/// </summary>
		public CogFileWriteException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogFileWriteException(string message): base(message) { }
		public CogFileWriteException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a read or write attempted with no file open. It reflects a call-order rule:
	/// a file must be opened before any read or write on it.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when you try to read from or write to a file, but no file is" +
		 " open.")]
	public class CogNoFileOpenException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogNoFileOpenException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogNoFileOpenException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogNoFileOpenException(string message): base(message) { }
		/// <summary>
		/// Parameterless overload; the base constructor decides any default message.
		/// </summary>
		public CogNoFileOpenException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a file that opened and read but whose format does not fit the current use,
	/// as opposed to a failure of the I/O itself.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the file format is not appropriate for the current use.")]
	public class CogBadFileFormatException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogBadFileFormatException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// The inner exception can hold the parse failure that exposed the bad format.
		/// </summary>
		public CogBadFileFormatException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogBadFileFormatException(string message): base(message) { }
		public CogBadFileFormatException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks an operation the current file mode does not allow. For example, a file
	/// opened for reading and then written ends here, not in CogFileWriteException.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the current file mode does not permit the specified operation." +
		 " For example, you may have opened a file in read mode, but tried to write to it.")]
	public class CogBadFileModeException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// Serialization constructor; it passes the stored state to the base constructor unchanged.
		/// </summary>
		protected CogBadFileModeException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogBadFileModeException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogBadFileModeException(string message): base(message) { }
		public CogBadFileModeException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// The shape errors begin here. This first one marks points that do not form a rectangle, and
	/// CogShapeNotAffineRectException, next, is its counterpart for regions that must be affine
	/// rectangles.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the specified points do not describe a rectangle.")]
	public class CogShapeNotRectangleException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeNotRectangleException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Wrapping overload for a geometry check that failed in lower code.
		/// </summary>
		public CogShapeNotRectangleException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeNotRectangleException(string message): base(message) { }
		public CogShapeNotRectangleException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a region that must be an affine rectangle and is not. It is separate from
	/// the plain rectangle case so callers can tell which kind of rectangle was required.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the specified region must be an affine rectangle, but is not.")]
	public class CogShapeNotAffineRectException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// The protected access lets subclasses and the formatter use this constructor while
		/// keeping it off the public surface.
		/// </summary>
		protected CogShapeNotAffineRectException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogShapeNotAffineRectException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeNotAffineRectException(string message): base(message) { }
		public CogShapeNotAffineRectException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a composite shape that has no children. An operation over an empty composite
	/// ends here, not with an empty result.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the composite shape has no children.")]
	public class CogShapeNoCompositeChildrenException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeNoCompositeChildrenException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogShapeNoCompositeChildrenException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeNoCompositeChildrenException(string message): base(message) { }
		/// <summary>
		/// Parameterless overload, for cases where no extra text is needed.
		/// </summary>
		public CogShapeNoCompositeChildrenException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a shape whose start point and end point are the same. For example, a segment
	/// from (5, 5) to (5, 5) has no direction or length, which is the case this type names.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the start point and endpoint coordinates must differ.")]
	public class CogShapeCoordinatesMustDifferException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeCoordinatesMustDifferException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// The inner exception can hold whatever failure revealed the identical coordinates.
		/// </summary>
		public CogShapeCoordinatesMustDifferException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeCoordinatesMustDifferException(string message): base(message) { }
		public CogShapeCoordinatesMustDifferException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a polygon with too few vertices for the requested operation. The exception
	/// does not say how many were needed, so the message must carry that detail.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the polygon does not have enough vertices for the operation" +
		 " you requested.")]
	public class CogShapeDegeneratePolygonException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeDegeneratePolygonException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Wrapping overload, for vertex-count checks done in lower code.
		/// </summary>
		public CogShapeDegeneratePolygonException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeDegeneratePolygonException(string message): base(message) { }
		public CogShapeDegeneratePolygonException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a shape that cannot be enclosed by a rectangle. It carries no geometry, so
	/// the caller still holds the only reference to the shape involved.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the shape cannot be enclosed by a rectangle.")]
	public class CogShapeCannotEncloseException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// Serialization constructor, forwarding everything to the base constructor because the
		/// class holds no state.
		/// </summary>
		protected CogShapeCannotEncloseException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogShapeCannotEncloseException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeCannotEncloseException(string message): base(message) { }
		public CogShapeCannotEncloseException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// The most general shape-degeneracy type. The polygon, contour and elliptical-arc variants
	/// declared in this namespace narrow it to one shape kind, although none of them derives from
	/// it.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the shape is degenerate.")]
	public class CogShapeDegenerateShapeException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeDegenerateShapeException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// None of these exception types derives from another, so a catch for this type does not
		/// catch the more specific degenerate-shape types.
		/// </summary>
		public CogShapeDegenerateShapeException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeDegenerateShapeException(string message): base(message) { }
		public CogShapeDegenerateShapeException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a polygon that is complex rather than simple. It is separate from the
	/// degenerate-polygon type, so too few vertices and crossing edges are reported by different
	/// types.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the polygon is complex.")]
	public class CogShapeComplexPolygonException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeComplexPolygonException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Wrapping overload for a lower-level polygon test.
		/// </summary>
		public CogShapeComplexPolygonException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeComplexPolygonException(string message): base(message) { }
		public CogShapeComplexPolygonException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks an attempt to add a shape as a child while it already has a parent. Each
	/// shape has at most one parent, so the shape must be detached from its current parent before
	/// it is added elsewhere.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the shape cannot be added as a child because it already has" +
		 " a parent.")]
	public class CogShapeCantParentShapeException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeCantParentShapeException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// The message can name the shape and its current parent, since the exception itself stores
		/// neither.
		/// </summary>
		public CogShapeCantParentShapeException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeCantParentShapeException(string message): base(message) { }
		public CogShapeCantParentShapeException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a shape whose internal representation cannot be converted for the operation.
	/// The literal concatenation in the summary is joined into one constant at compile time.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the specified shape type cannot be used because its internal" +
		 " representation cannot be converted.")]
	public class CogShapeCannotConvertException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeCannotConvertException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Wrapping overload, for keeping the conversion failure that caused this error.
		/// </summary>
		public CogShapeCannotConvertException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeCannotConvertException(string message): base(message) { }
		public CogShapeCannotConvertException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a contour segment of the wrong type for the requested operation. The contour
	/// errors that follow cover connection flags, segment order, chain closure and empty contours.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the type of the contour segment is not appropriate for the operation" +
		 " you requested.")]
	public class CogShapeBadContourSegTypeException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeBadContourSegTypeException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Carries the failure raised while checking the segment type.
		/// </summary>
		public CogShapeBadContourSegTypeException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeBadContourSegTypeException(string message): base(message) { }
		public CogShapeBadContourSegTypeException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This summary text is identical to the ones on CogShapeAddWontBreakContourException and
	/// CogShapeBadContourChainClosureException, so the text does not tell these three apart; only
	/// the type does. The cref uses the XML documentation ID form, with T: marking a type.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the contour vertex connection flags are incompatible.  (See " +
		 "<see cref=\"T:Cognex.VisionPro.CogGeneralContourVertexConstants\">)")]
	public class CogShapeBadContourSegConnException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// Serialization constructor, passing the stored state to the base constructor like the
		/// others.
		/// </summary>
		protected CogShapeBadContourSegConnException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogShapeBadContourSegConnException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeBadContourSegConnException(string message): base(message) { }
		public CogShapeBadContourSegConnException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type shares its summary text with two other contour types. Code that needs to tell them
	/// apart must catch by type, not inspect the message or the attribute.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the contour vertex connection flags are incompatible.  (See " +
		 "<see cref=\"T:Cognex.VisionPro.CogGeneralContourVertexConstants\">)")]
	public class CogShapeAddWontBreakContourException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeAddWontBreakContourException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Wrapping overload; the cause can show which vertex flags were in conflict.
		/// </summary>
		public CogShapeAddWontBreakContourException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeAddWontBreakContourException(string message): base(message) { }
		public CogShapeAddWontBreakContourException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a pen key that is already in use. Each key can be held by only one pen at a
	/// time, so adding a second pen under the same key ends here.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the pen with the specified key is in use.")]
	public class CogShapePenKeyInUseException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapePenKeyInUseException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// The message can carry the key that was in conflict, since no field holds it.
		/// </summary>
		public CogShapePenKeyInUseException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapePenKeyInUseException(string message): base(message) { }
		public CogShapePenKeyInUseException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a segment range whose starting segment comes after its ending segment. For
	/// example, a start at segment 4 with an end at segment 2 is rejected; the start must not come
	/// after the end.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the starting segment is positioned after the ending segment.")]
	public class CogShapeBadContourSegmentSetException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeBadContourSegmentSetException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Wrapping overload for the range check that failed.
		/// </summary>
		public CogShapeBadContourSegmentSetException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeBadContourSegmentSetException(string message): base(message) { }
		public CogShapeBadContourSegmentSetException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a contour chain whose closure conflicts with its vertex connection flags,
	/// even though its summary text is the same as that of the segment-connection type.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the contour vertex connection flags are incompatible.  (See " +
		 "<see cref=\"T:Cognex.VisionPro.CogGeneralContourVertexConstants\">)")]
	public class CogShapeBadContourChainClosureException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// Serialization constructor shared in shape with every type here.
		/// </summary>
		protected CogShapeBadContourChainClosureException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogShapeBadContourChainClosureException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeBadContourChainClosureException(string message): base(message) { }
		public CogShapeBadContourChainClosureException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a contour with no segments, the contour form of degeneracy. An empty contour
	/// cannot serve operations that need at least one segment.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the contour contains no segments.")]
	public class CogShapeDegenerateContourException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeDegenerateContourException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogShapeDegenerateContourException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeDegenerateContourException(string message): base(message) { }
		/// <summary>
		/// Parameterless overload; the base constructor supplies any default text.
		/// </summary>
		public CogShapeDegenerateContourException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a general contour that an existing shape model already references. A contour
	/// can back at most one shape model at a time, so reuse ends here.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when this shape is a <see cref=\"T:Cognex.VisionPro.CogGeneralContour" +
		 "\"/> and is already referenced " +
		 "by an existing shape model.")]
	public class CogShapeAlreadyAShapeModelException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeAlreadyAShapeModelException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// The inner exception can hold the failure from the model that already holds the contour.
		/// </summary>
		public CogShapeAlreadyAShapeModelException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeAlreadyAShapeModelException(string message): base(message) { }
		public CogShapeAlreadyAShapeModelException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks an elliptical arc segment whose points are colinear. Such points lie on a
	/// straight line, so no ellipse passes through them in the way the arc requires.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when points on the elliptical arc segment are colinear.")]
	public class CogShapeDegenerateEllipticalArcSegException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogShapeDegenerateEllipticalArcSegException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Wrapping overload for the colinearity test behind this error.
		/// </summary>
		public CogShapeDegenerateEllipticalArcSegException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogShapeDegenerateEllipticalArcSegException(string message): base(message) { }
		public CogShapeDegenerateEllipticalArcSegException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// The operator errors begin here. Each names one missing or invalid input: input image,
	/// training, region, train image, run parameters or shape space. This lets callers check them
	/// in a fixed setup order.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the operator does not have an input image.")]
	public class CogOperatorNoInputImageException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogOperatorNoInputImageException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Use this overload when the missing input image is detected by code that raised its own
		/// exception.
		/// </summary>
		public CogOperatorNoInputImageException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogOperatorNoInputImageException(string message): base(message) { }
		public CogOperatorNoInputImageException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks an operator run before training. Training must happen before running, and
	/// this type reports a call made out of that order.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the operator is not trained.")]
	public class CogOperatorNotTrainedException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// Serialization constructor; the trained state is not stored on the exception.
		/// </summary>
		protected CogOperatorNotTrainedException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogOperatorNotTrainedException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogOperatorNotTrainedException(string message): base(message) { }
		public CogOperatorNotTrainedException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks a supplied region the operator cannot use. It differs from
	/// CogShapeNotAffineRectException, which names the needed shape kind instead of only calling
	/// the region invalid.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the operator cannot use the supplied region because it is" +
		 " invalid.")]
	public class CogOperatorInvalidRegionException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogOperatorInvalidRegionException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Wrapping overload for the region check done in lower code.
		/// </summary>
		public CogOperatorInvalidRegionException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogOperatorInvalidRegionException(string message): base(message) { }
		public CogOperatorInvalidRegionException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks an operator that has no train image. It is related to
	/// CogOperatorNotTrainedException: a train image must be present before training can take
	/// place.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the operator does not have a train image.")]
	public class CogOperatorNoTrainImageException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogOperatorNoTrainImageException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		public CogOperatorNoTrainImageException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogOperatorNoTrainImageException(string message): base(message) { }
		/// <summary>
		/// Parameterless overload; the base constructor decides any default message.
		/// </summary>
		public CogOperatorNoTrainImageException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type marks an operator run without run parameters. The parameters are a precondition of
	/// running, like the input image.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when no run parameters are specified for the operator.")]
	public class CogOperatorNoRunParamsException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		protected CogOperatorNoRunParamsException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// The inner exception can hold the failure that left the run parameters unset.
		/// </summary>
		public CogOperatorNoRunParamsException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogOperatorNoRunParamsException(string message): base(message) { }
		public CogOperatorNoRunParamsException(): base() { }

		#endregion Public Constructors.
	}
}
namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This type applies the same three selected-space checks as
	/// CogImageBadSelectedSpaceNameException, but to a shape's selected space tested against the
	/// input image's tree. Catching one type does not catch the other.
	/// </summary>
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when one of the following is true: (1) The selected space" +
		 " of the shape is not a valid space in the input image's coordinate space tree, (2) " +
		 "The selected space of the shape is nonqualified and more than one instance of the name is present in the" +
		 " input image's coordinate space tree, or (3) The selected space of the shape is not a legal " +
		 "space name.")]
	public class CogOperatorInvalidShapeException : global::Cognex.VisionPro.Exceptions.CogException
	{
		#region Protected Constructors.

		/// <summary>
		/// Serialization constructor, the last of the identical set. Its signature must stay
		/// exactly as it is for a formatter to find it.
		/// </summary>
		protected CogOperatorInvalidShapeException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

		#endregion Protected Constructors.

		#region Public Constructors.

		/// <summary>
		/// Wrapping overload; a lookup failure in the space tree can be passed as the cause.
		/// </summary>
		public CogOperatorInvalidShapeException(string message, global::System.Exception innerException) : base(message, innerException) { }
		public CogOperatorInvalidShapeException(string message): base(message) { }
		public CogOperatorInvalidShapeException(): base() { }

		#endregion Public Constructors.
	}
}
