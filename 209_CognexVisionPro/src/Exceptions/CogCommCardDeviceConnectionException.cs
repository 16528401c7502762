using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions;

/// <summary>
/// This exception is thrown for communication card device connection errors.
/// </summary>
[System.Serializable]
public class CogCommCardDeviceConnectionException : CogException
{
	/// <summary>
	/// Standard constructors forwarding to CogException.
	/// </summary>
	public CogCommCardDeviceConnectionException()
	  : base()
	{
	}
	public CogCommCardDeviceConnectionException(string msg)
	  : base(msg)
	{
	}

	public CogCommCardDeviceConnectionException(string msg, System.Exception innerExc)
	  : base(msg, innerExc)
	{
	}

	/// <summary>
	/// Serialization constructor forwarded to the base class.
	/// </summary>
	protected CogCommCardDeviceConnectionException(SerializationInfo info,
	  StreamingContext ctxt)
	  : base(info, ctxt)
	{
	}
}
