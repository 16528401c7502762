using System;

using Cognex.Designer.Core;

namespace Cognex.Designer.Devices
{
	/// <summary>
	/// Defines the behavior a device has to implement in order to be known to the system.
	/// </summary>
	/// <remarks>Normally should not be implemented manually. Device configured instances
	/// are automatically created for every concrete device implementing this interface.</remarks>
	/// <seealso cref="T:Cognex.Designer.Core.IApplicationComponent"/>
	public interface IDevice : IApplicationComponent
	{
		/// <summary>
		/// Occurs when the Connect() method was called and SetState(DeviceState.Connected)
		/// has been called in OnConnect. Override method OnConnect to react on
		/// this event.
		/// </summary>
		event EventHandler Connected;

		/// <summary>
		/// Occurs when the Disconnect() method was called and SetState(DeviceState.Disconnected)
		/// has been called in OnDisconnect. Override method OnDisconnect  to react on this
		/// event.
		/// </summary>
		event EventHandler Disconnected;

		/// <summary>
		/// Occurs when the UID property has been changed.
		/// </summary>
		event EventHandler UniqueIdentifierChanged;

		/// <summary>
		/// Determines if the state of the device is Connected.
		/// </summary>
		bool IsConnected { get; }

		/// <summary>
		/// Determines if the device is a simulation.
		/// </summary>
		bool IsSimulation { get; }

		/// <summary>
		/// Determines if the device is of the correct model.
		/// </summary>
		bool IsCorrectModel { get; }

		/// <summary>
		/// Gets the main interface type of the simulation device.
		/// </summary>
		Type SimulationType { get; }

		/// <summary>
		/// Gets or sets the unique hardware identifier of the device.
		/// </summary>
		string UID { get; set; }

		/// <summary>
		/// Gets or sets a device enabled setting.
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>
		/// Attempts to connect to the device represented by this device instance.
		/// </summary>
		void Connect();

		/// <summary>
		/// Attempts to disconnect from the device represented by this device instance.
		/// </summary>
		void Disconnect();

		/// <summary>
		/// Determines if the connection to the device or the device properties are valid..
		/// </summary>
		/// <returns>Whether the check was successful.</returns>
		bool Check();
	}
}
