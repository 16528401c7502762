/*
 * Typed, serializable collection whose elements are CogPrioEventCauseLine; all storage and
 * serialization come from the generic base, and this class only fixes the element type.
 */
using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Comm;

/// <summary>
/// Collection of <see cref="CogPrioEventCauseLine"/>.
/// </summary>
[Serializable]
public sealed class CogPrioEventCauseLineCollection
	: Cognex.VisionPro.Implementation.CogSerializableCollectionBase<Cognex.VisionPro.Comm.CogPrioEventCauseLine>
{
	/// <summary><see cref="CogPrioEventCauseLineCollection"/> constructor</summary>
	public CogPrioEventCauseLineCollection()
	{
	}

	/// <summary>
	/// Deserialization constructor; private is enough because the class is sealed.
	/// </summary>
	private CogPrioEventCauseLineCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		: base(info, context)
	{
	}
}
