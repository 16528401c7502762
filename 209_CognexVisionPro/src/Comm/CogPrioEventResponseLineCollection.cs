/*
 * Typed, serializable collection whose elements are CogPrioEventResponseLine; all storage and
 * serialization come from the generic base, and this class only fixes the element type.
 */
using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Comm;

/// <summary>
/// Collection of <see cref="CogPrioEventResponseLine"/>.
/// </summary>
[Serializable]
public sealed class CogPrioEventResponseLineCollection
	: Cognex.VisionPro.Implementation.CogSerializableCollectionBase<Cognex.VisionPro.Comm.CogPrioEventResponseLine>
{
	/// <summary><see cref="CogPrioEventResponseLineCollection"/> constructor</summary>
	public CogPrioEventResponseLineCollection()
	{
	}

	/// <summary>
	/// Deserialization constructor; private is enough because the class is sealed and never derived
	/// from.
	/// </summary>
	private CogPrioEventResponseLineCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		: base(info, context)
	{
	}
}
