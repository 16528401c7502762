using System.Drawing;

namespace Cognex.Explorer
{
	/// <summary>
	/// Interface to represent an enumerator for a group of sensors.
	/// </summary>
	public interface ISolmetorDeviceEnumerator
	{
		/// <summary>
		/// Property to contain the object the enumerator is sent when it's added to the list
		/// </summary>
		ISolmetorExplorer ExplorerContext { set; get; }

    /// <summary>
    /// Readonly name to be displayed on the group header. 
    /// </summary>
    string GroupName { get; }

		/// <summary>
		///  Readonly small (typically 16x16) image to be display as a type of sensor represented by the
		///  enumerator
		/// </summary>
		Bitmap Image { get; }


		/// <summary>
		///  Readonly large (typically 32x32) image to be displayed a type of sensor represented by the
		///  enumerator.
		/// </summary>
		Bitmap LargeImage { get; }

		/// <summary>
		/// Causes the enumerator to refresh it's compile list of sensors.
		/// </summary>
		void Refresh();


		/// <summary>
		/// Event notification for when the sensor list changes.
		/// Sends message to the Solmetor Device Explorer to update.
		/// </summary>
		event SensorListChangedEventHandler SensorListChanged;

		/// <summary>
		/// Gets a list of enumerated sensors.
		/// </summary>
		ISolmetorDevice[] GetSensorList();

		/// <summary>
		/// True if enumerator has refreshed the sensor list at least once.
		/// </summary>
		bool IsInitialized { get; }
	}
}
