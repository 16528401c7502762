using System;

using Cognex.Designer.Core;

namespace Cognex.Designer.Devices
{
	/// <summary>
	/// Defines a subscribable object. A subscribable object is something that you can
	/// subscribe to, to recieve updates of its values in the form of the
	/// ValueChanged event. The SubscribableObject can be a device, service
	/// or similar. Refer to the section Development of Automation Tools,
	/// Adding Device Support in your online help or the Designer SDK
	/// for additional information.
	/// </summary>
	public interface ISubscribableObject : IApplicationComponent, IAddressableObject
	{
		/// <summary>
		/// Occurs when a subscribed item value has changed.
		/// </summary>
		event EventHandler<SubscriptionValueChangeEventArgs> ValueChanged;

		/// <summary>
		/// Subscribes to an item using for the specified path.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <param name="updateRate">Specify how often, in ms, to check for updates.</param>
		void Subscribe(string path, int updateRate);

		/// <summary>
		/// Unsubscribes from the item with the specified path.
		/// </summary>
		/// <param name="path">The path.</param>
		void Unsubscribe(string path);

		/// <summary>
		/// Starts the subscription processing. This method is used to control when the real
		/// work of subscribing to real items starts; the actual effect differs from one
		/// subscribable object to another. In most cases Start starts the subscription process,
		/// creating the ValueChanged event when one of the subscribed items change.
		/// If we have one object (one OPC server) this method will start the work. In case
		/// of a communication service on top we must make sure that the underlying communication
		/// as well as the level on top has been started.
		/// </summary>
		void Start();

		/// <summary>
		/// Stops the subscription processing.
		/// </summary>
		void Stop();
	}
}
