using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Comm.Implementation.Internal;

/// <summary>
/// Base class for <see cref="CogPrioEvent"/>, <see cref="CogPrioEventCauseBase"/>, 
/// and <see cref="CogPrioEventResponseBase"/>.
/// </summary>
[Serializable]
public abstract class CogPrioEventBase
	: CogTrackedItemBaseEx
	, ICogTrackingCollectionTrackedItem
	, ICogChangedEvent
{
#region StateFlags
	/// <summary>
	/// Starts at 0x4 and takes no flags itself, so SfNextSf is also 0x4 and the first derived flag
	/// starts there.
	/// </summary>
	private const long Sf0 = 0x4;

	/// <summary>
	/// A constant that defines the next derived class' state flag start value.
	/// </summary>
	protected const long SfNextSf = Sf0 << 0;
#endregion //StateFlags

	/// <summary>
	/// ctor - Initializes the event base object.
	/// </summary>
	protected CogPrioEventBase(string name)
		: base(name)
	{
	}
	/// <summary>
	/// Serialization ctor.
	/// </summary>
	protected CogPrioEventBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		: base(info, context)
	{
	}
}
