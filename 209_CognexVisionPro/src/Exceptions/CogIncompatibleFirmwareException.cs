using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions;

/// <summary>
/// CogIncompatibleFirmwareException is thrown when the hardware firmware is not
/// compatible.
/// </summary>
public class CogIncompatibleFirmwareException : CogException
{
	/// <summary>
	/// Standard exception constructors that forward to CogException.
	/// </summary>
	public CogIncompatibleFirmwareException()
	  : base()
	{
	}
	public CogIncompatibleFirmwareException(string msg)
	  : base(msg)
	{
	}

	public CogIncompatibleFirmwareException(string msg, System.Exception innerExc)
	  : base(msg, innerExc)
	{
	}

	/// <summary>
	/// Serialization constructor forwarded to the base class.
	/// </summary>
	protected CogIncompatibleFirmwareException(SerializationInfo info,
	  StreamingContext ctxt)
	  : base(info, ctxt)
	{
	}
}
