using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	/// <summary>
	/// Defines if CogRTEvent has a value or is just simple event.
	/// </summary>
	public enum CogRTEventTypeConstants
	{
		/// <summary>Just a simple event.
		/// </summary>
		Simple = 0,				// just a simple event

		/// <summary>Event with value.
		/// </summary>
		Value = 1				// have value
	};


	/// <summary>
	/// Contract for one IO device's work queue and thread. Run starts the thread, Shutdown ends it,
	/// and Stop only halts the device. ValidateIOConnections reports failure as a message string
	/// rather than throwing; an empty string means no error. Write queues the record and does not
	/// send it directly, so IOQueueCapacity bounds how many records can wait. Clear discards
	/// records still waiting.
	/// </summary>
	internal interface ICogIODeviceHandler
	{
		/// <summary>
		/// Gets ot sets the capacity of the IO queue.
		/// Queue capacity must be greater than 0; 0 is not defined.
		/// </summary>
		int	IOQueueCapacity { get;set;}

		/// <summary>
		/// Clears the IO work queue
		/// </summary>
		void 	Clear();

		/// <summary>
		/// Runs the IO device - also starts IO thread
		/// </summary>
		void 	Run();

		/// <summary>
		/// Stops the IO device
		/// </summary>
		void 	Stop();

		/// <summary>
		/// Shuts down the IO device - also stops IO thread
		/// </summary>
		void 	Shutdown();

		/// <summary>
		/// Validate IO connection.
		/// </summary>
		/// <returns>error message if error, empty string if no error</returns>
		string ValidateIOConnections();

		/// <summary>
		/// Validates that the IO Devices used (if any) by the system are in a valid state.
		/// </summary>
		void ValidateUsedIODevices();

		/// <summary>
		/// Queries weather IO device is running.
		/// </summary>
		/// <returns>true if device is running, false if it is stopped</returns>
		bool   IsRunning {get;}

		/// <summary>
		/// Queues data record to be sent to the device
		/// </summary>
		/// <param name="record">Record to be sent</param>
		void Write(ICogRecord record);
	}
}
