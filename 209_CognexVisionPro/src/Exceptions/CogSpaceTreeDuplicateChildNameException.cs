/*
 * Exception with the four usual constructors, each passing its arguments straight to CogException;
 * it is marked serializable and keeps the protected deserialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions;

[Serializable]
public class CogSpaceTreeDuplicateChildNameException : CogException
{
	public CogSpaceTreeDuplicateChildNameException()
		: base()
	{
	}

	public CogSpaceTreeDuplicateChildNameException(string message)
		: base(message)
	{
	}

	public CogSpaceTreeDuplicateChildNameException(string message, Exception innerException)
		: base(message, innerException)
	{
	}

	protected CogSpaceTreeDuplicateChildNameException(SerializationInfo info,
	  StreamingContext ctxt)
	  : base(info, ctxt)
	{
	}
}
