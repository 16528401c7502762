/*
 * Abstract base for event responses that adds nothing to CogPrioEventConfigObjectBase; validity
 * state and change notification are inherited from it.
 */
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Comm.Implementation.Internal;

public abstract class CogPrioEventResponseBase : CogPrioEventConfigObjectBase
{
	public CogPrioEventResponseBase()
	{
	}

#region Serialization
	protected CogPrioEventResponseBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
#endregion
}
