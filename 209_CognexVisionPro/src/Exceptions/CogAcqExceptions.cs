/*
 * Defines the exception types thrown for image acquisition failures. All of them derive from
 * CogAcqException, which derives from CogException and has only protected constructors. Each of
 * the 20 subclasses adds no state or behavior of its own. A caller can tell one failure from
 * another by a catch clause or a type test, or handle every one of them with a single catch of
 * CogAcqException. Every type has the same four constructors: empty, message, message with an
 * inner cause, and the serialization constructor used when an instance is rebuilt from a
 * serialized stream.
 */
#region Using directives

using System;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
#endregion

namespace Cognex.VisionPro.Exceptions
{
	#region Acq exceptions

	/// <summary>
	/// SerializableAttribute is not inherited, so each subclass below repeats it. Removing it from
	/// one subclass would make that type fail to serialize even though its base still carries it.
	/// </summary>
	[Serializable]
	public class CogAcqException : CogException
	{
		/// <summary>
		/// Every constructor of this base is protected, so only subclasses can create an instance.
		/// Code that throws must pick one of the specific types, while code that catches can use
		/// this one for all of them.
		/// </summary>
		protected CogAcqException()
		{
		}

		protected CogAcqException(string msg) : base(msg)
		{
		}

		/// <summary>
		/// Passes the message and the cause unchanged to CogException, so the lower-level error
		/// stays attached to this one.
		/// </summary>
		protected CogAcqException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}

		/// <summary>
		/// Formatter-based deserialization calls a constructor with exactly this signature. Without
		/// it, rebuilding a serialized instance fails. The stored state is handed straight to
		/// CogException.
		/// </summary>
		protected CogAcqException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	/// <summary>
	/// Constructors are not inherited in C#, so each subclass redeclares every overload it exposes
	/// and chains to the matching base one. The public overloads here open up construction that the
	/// base keeps protected.
	/// </summary>
	[Serializable]
	public class CogAcqBadVideoFormatException : CogAcqException
	{
		/// <summary>
		/// With the parameterless overload, the message is whatever default the base chain
		/// supplies.
		/// </summary>
		public CogAcqBadVideoFormatException() : base()
		{
		}

		public CogAcqBadVideoFormatException(string msg) : base(msg)
		{
		}

		public CogAcqBadVideoFormatException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		/// <summary>
		/// Protected like the base version, since only the deserialization machinery and further
		/// subclasses need to call it.
		/// </summary>
		protected CogAcqBadVideoFormatException(System.Runtime.Serialization.SerializationInfo info,
												System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	[Serializable]
	public class CogAcqTimeoutException : CogAcqException
	{
		public CogAcqTimeoutException() : base()
		{
		}

		public CogAcqTimeoutException(string msg) : base(msg)
		{
		}

		public CogAcqTimeoutException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqTimeoutException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	[Serializable]
	public class CogAcqInvalidROIException : CogAcqException
	{
		public CogAcqInvalidROIException() : base()
		{
		}

		public CogAcqInvalidROIException(string msg) : base(msg)
		{
		}

		public CogAcqInvalidROIException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqInvalidROIException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	/// <summary>
	/// This type declares no members of its own. A handler that needs more than the type must read
	/// Message or InnerException, which it inherits from Exception.
	/// </summary>
	[Serializable]
	public class CogAcqOverrunException : CogAcqException
	{
		public CogAcqOverrunException() : base()
		{
		}

		public CogAcqOverrunException(string msg) : base(msg)
		{
		}

		public CogAcqOverrunException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqOverrunException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	[Serializable]
	public class CogAcqBadTicketException : CogAcqException
	{
		public CogAcqBadTicketException() : base()
		{
		}

		public CogAcqBadTicketException(string msg) : base(msg)
		{
		}

		public CogAcqBadTicketException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqBadTicketException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	[Serializable]
	public class CogAcqOldTicketException : CogAcqException
	{
		public CogAcqOldTicketException() : base()
		{
		}

		public CogAcqOldTicketException(string msg) : base(msg)
		{
		}

		public CogAcqOldTicketException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqOldTicketException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	/// <summary>
	/// The type alone carries the meaning. Nothing in the instance records which device or call
	/// raised it unless the thrower puts that into the message.
	/// </summary>
	[Serializable]
	public class CogAcqNoFrameGrabberException : CogAcqException
	{
		public CogAcqNoFrameGrabberException() : base()
		{
		}

		public CogAcqNoFrameGrabberException(string msg) : base(msg)
		{
		}

		public CogAcqNoFrameGrabberException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqNoFrameGrabberException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	[Serializable]
	public class CogAcqWrongTriggerModelException : CogAcqException
	{
		public CogAcqWrongTriggerModelException() : base()
		{
		}

		public CogAcqWrongTriggerModelException(string msg) : base(msg)
		{
		}

		public CogAcqWrongTriggerModelException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqWrongTriggerModelException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	/// <summary>
	/// In a single try statement, a catch for this type must come before any catch for
	/// CogAcqException. C# rejects a catch clause that follows one for its base type.
	/// </summary>
	[Serializable]
	public class CogAcqMissedException : CogAcqException
	{
		public CogAcqMissedException() : base()
		{
		}

		public CogAcqMissedException(string msg) : base(msg)
		{
		}

		public CogAcqMissedException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqMissedException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	[Serializable]
	public class CogAcqAbnormalException : CogAcqException
	{
		public CogAcqAbnormalException() : base()
		{
		}

		public CogAcqAbnormalException(string msg) : base(msg)
		{
		}

		public CogAcqAbnormalException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqAbnormalException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	/// <summary>
	/// Each of these types is a direct subclass of CogAcqException, so the type hierarchy has no
	/// grouping between related errors.
	/// </summary>
	[Serializable]
	public class CogAcqNotAllowedForSlaveException : CogAcqException
	{
		public CogAcqNotAllowedForSlaveException() : base()
		{
		}

		public CogAcqNotAllowedForSlaveException(string msg) : base(msg)
		{
		}

		public CogAcqNotAllowedForSlaveException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqNotAllowedForSlaveException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	/// <summary>
	/// This is a sibling of CogAcqNotAllowedForSlaveException, not a subclass of it, so catching
	/// one does not catch the other.
	/// </summary>
	[Serializable]
	public class CogAcqCannotSlaveException : CogAcqException
	{
		public CogAcqCannotSlaveException() : base()
		{
		}

		public CogAcqCannotSlaveException(string msg) : base(msg)
		{
		}

		public CogAcqCannotSlaveException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqCannotSlaveException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	[Serializable]
	public class CogAcqTimingException : CogAcqException
	{
		public CogAcqTimingException() : base()
		{
		}

		public CogAcqTimingException(string msg) : base(msg)
		{
		}

		public CogAcqTimingException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqTimingException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	/// <summary>
	/// Like the others, it can be thrown bare with the parameterless constructor; a handler should
	/// not assume Message holds device details.
	/// </summary>
	[Serializable]
	public class CogAcqHardwareInUseException : CogAcqException
	{
		public CogAcqHardwareInUseException() : base()
		{
		}

		public CogAcqHardwareInUseException(string msg) : base(msg)
		{
		}

		public CogAcqHardwareInUseException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqHardwareInUseException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	[Serializable]
	public class CogAcqNoCamerasException : CogAcqException
	{
		public CogAcqNoCamerasException() : base()
		{
		}

		public CogAcqNoCamerasException(string msg) : base(msg)
		{
		}

		public CogAcqNoCamerasException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqNoCamerasException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	[Serializable]
	public class CogAcqOtherFifoErrorException : CogAcqException
	{
		public CogAcqOtherFifoErrorException() : base()
		{
		}

		public CogAcqOtherFifoErrorException(string msg) : base(msg)
		{
		}

		public CogAcqOtherFifoErrorException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqOtherFifoErrorException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	[Serializable]
	public class CogAcqNoOutstandingStartsException : CogAcqException
	{
		public CogAcqNoOutstandingStartsException() : base()
		{
		}

		public CogAcqNoOutstandingStartsException(string msg) : base(msg)
		{
		}

		public CogAcqNoOutstandingStartsException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqNoOutstandingStartsException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	/// <summary>
	/// The type name is used as it stands by any code that throws or catches it. Renaming it breaks
	/// those callers, and also any serialized instance, because the stream records the type name.
	/// </summary>
	[Serializable]
	public class CogAcqEnelbeVexrunException : CogAcqException
	{
		public CogAcqEnelbeVexrunException() : base()
		{
		}

		public CogAcqEnelbeVexrunException(string msg) : base(msg)
		{
		}

		public CogAcqEnelbeVexrunException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqEnelbeVexrunException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	/// <summary>
	/// Both the public and the protected constructors chain through CogAcqException rather than
	/// straight to CogException, which keeps every acquisition error on the one base path.
	/// </summary>
	[Serializable]
	public class CogAcqTooManyStartsException : CogAcqException
	{
		public CogAcqTooManyStartsException() : base()
		{
		}

		public CogAcqTooManyStartsException(string msg) : base(msg)
		{
		}

		public CogAcqTooManyStartsException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqTooManyStartsException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	/// <summary>
	/// A new acquisition error type follows the same pattern: mark it Serializable, derive it from
	/// CogAcqException, and redeclare all four constructors, keeping the serialization one
	/// protected.
	/// </summary>
	[Serializable]
	public class CogAcqCannotCreateFifoException : CogAcqException
	{
		public CogAcqCannotCreateFifoException() : base()
		{
		}

		public CogAcqCannotCreateFifoException(string msg) : base(msg)
		{
		}

		public CogAcqCannotCreateFifoException(string msg, Exception inrEx) : base(msg, inrEx)
		{
		}	

		protected CogAcqCannotCreateFifoException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) 
		{
		}
	}

	#endregion // Acq exceptions
}
