using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions;

/// <summary>
/// CogScheduledEventOverflowException is thrown when the PRIO event queue is full
/// and cannot accept any more events.
/// </summary>
public class CogScheduledEventOverflowException : CogException
{
	/// <summary>
	/// Standard constructors forwarding to CogException.
	/// </summary>
	public CogScheduledEventOverflowException()
	  : base()
	{
	}
	public CogScheduledEventOverflowException(string msg)
	  : base(msg)
	{
	}

	public CogScheduledEventOverflowException(string msg, System.Exception innerExc)
	  : base(msg, innerExc)
	{
	}

	/// <summary>
	/// Serialization constructor forwarded to the base class.
	/// </summary>
	protected CogScheduledEventOverflowException(SerializationInfo info,
	  StreamingContext ctxt)
	  : base(info, ctxt)
	{
	}
}
