using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions;

/// <summary>
/// CogHardwareInUseException is thrown when the hardware is already in use.
/// </summary>
public class CogHardwareInUseException : CogException
{
	/// <summary>
	/// The class name differs from its file name.
	/// </summary>
	public CogHardwareInUseException()
	  : base()
	{
	}
	public CogHardwareInUseException(string msg)
	  : base(msg)
	{
	}

	public CogHardwareInUseException(string msg, System.Exception innerExc)
	  : base(msg, innerExc)
	{
	}

	/// <summary>
	/// Serialization constructor passed to the base class.
	/// </summary>
	protected CogHardwareInUseException(SerializationInfo info,
	  StreamingContext ctxt)
	  : base(info, ctxt)
	{
	}
}
