using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Comm.Implementation.Internal;

/// <summary>
/// Base class for all event causes.
/// </summary>
public abstract class CogPrioEventCauseBase : CogPrioEventConfigObjectBase
{
	/// <summary><see cref="CogPrioEventCauseBase"/> constructor</summary>
	public CogPrioEventCauseBase() : base()
	{
	}

#region Serialization
	/// <summary>
	/// Initializes a new instance of the CogPrioEventCauseBase class with serialized data.
	/// </summary>
	protected CogPrioEventCauseBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
#endregion
}
