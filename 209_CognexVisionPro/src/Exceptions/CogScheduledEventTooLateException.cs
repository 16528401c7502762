using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions;

/// <summary>
/// CogScheduledEventTooLateException is thrown when a scheduled event is submitted
/// too late to be executed.
/// </summary>
public class CogScheduledEventTooLateException : CogException
{
	/// <summary>
	/// Standard constructors forwarding to CogException.
	/// </summary>
	public CogScheduledEventTooLateException()
	  : base()
	{
	}
	public CogScheduledEventTooLateException(string msg)
	  : base(msg)
	{
	}

	public CogScheduledEventTooLateException(string msg, System.Exception innerExc)
	  : base(msg, innerExc)
	{
	}

	/// <summary>
	/// Serialization constructor forwarded to the base class.
	/// </summary>
	protected CogScheduledEventTooLateException(SerializationInfo info,
	  StreamingContext ctxt)
	  : base(info, ctxt)
	{
	}
}
