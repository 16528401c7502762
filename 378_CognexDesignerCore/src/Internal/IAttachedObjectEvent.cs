namespace Cognex.Designer.Core.Internal
{
	/// <summary>
	/// Interface for events that stores a managed reference to attached managed object,
	/// which maintains the event's lifetime.
	/// </summary>
	public interface IAttachedObjectEvent : IEvent
	{
		/// <summary>
		/// Gets or Sets the managed object associated with this event whose lifetime needs to
		/// be maintained until the event is not needed.
		/// </summary>
		object AttachedObject { get; set; }
	}
}
