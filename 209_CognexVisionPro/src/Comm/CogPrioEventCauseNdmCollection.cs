/*
 * Typed, serializable collection whose elements are CogPrioEventCauseNdm; all storage and
 * serialization come from the generic base, and this class only fixes the element type.
 */
using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Comm;

/// <summary>
/// Collection of <see cref="CogPrioEventCauseNdm"/>.
/// </summary>
[Serializable]
public sealed class CogPrioEventCauseNdmCollection
	: Cognex.VisionPro.Implementation.CogSerializableCollectionBase<Cognex.VisionPro.Comm.CogPrioEventCauseNdm>
{
	/// <summary><see cref="CogPrioEventCauseNdmCollection"/> constructor</summary>
	public CogPrioEventCauseNdmCollection()
	{
	}

	/// <summary>
	/// Deserialization constructor; private is enough because the class is sealed.
	/// </summary>
	private CogPrioEventCauseNdmCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		: base(info, context)
	{
	}
}
