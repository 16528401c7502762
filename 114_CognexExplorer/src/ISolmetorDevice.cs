#region Namespaces
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Cognex.InSight.UserAccess;
using System.Xml;
using System.IO;

#endregion

namespace Cognex.Explorer
{
	/// <summary>
	/// Sensor object.
	/// </summary>
	public interface ISolmetorDevice
	{
		/// <summary>
		/// Logical name of the sensor.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Attribute collection for the sensor.
		/// </summary>
		/// <returns></returns>
		IDictionary GetAttributes();

		/// <summary>
		/// The location of the sensor (URL).
		/// </summary>
		Uri Path { get; }

		/// <summary>
		/// A unique ID of the sensor.  May differ from Name.
		/// </summary>
		string SensorID { get; }

		/// <summary>
		/// A Bitmap image for the sensor.
		/// </summary>
		/// <param name="large"></param>
		/// <param name="viewShowing"></param>
		/// <returns></returns>
		Bitmap GetImage(bool large, bool viewShowing);

		/// <summary>
		/// Gets the Actions for this device
		/// </summary>
		/// <returns>a list of available solmetor actions</returns>
		ISolmetorDeviceAction[] GetActions();

		/// <summary>
		/// Return true if this action is allowed
		/// </summary>
		/// <param name="action">specified SolmetorAction</param>
		/// <returns>true if allowed, false not</returns>
		bool IsAllowed(SolmetorDeviceExplorerAction action);

		/// <summary>
		/// Indicates whether the device supports Secure mode operation
		/// </summary>
		bool IsSecureSupported { get; }

		/// <summary>
		/// Indicates whether the device supports FENVAVEL mode operation
		/// </summary>
		bool IsFenvavelSupported { get; }

		/// <summary>
		/// A unique hardware ID for a FENVAVEL-enabled InSight. May differ from all other IDs
		/// including SensorId.
		/// </summary>
		string GetFenvavelPhysicalId();

		/// <summary>
		/// Backup sensor firmware settings.
		/// </summary>
		/// <param name="explorer">the GUI or service calling Backup</param>
		/// <param name="info">SolmetorBackupDirectoryInfo - not used, may disappear</param>
		/// <param name="settings">set of options</param>
		/// <param name="form">Form may be null in case of SDBackup service - Gets form owner for message boxes</param>
		/// <param name="progressHandler">callback for progress bar and dialog updates</param>
		void Backup(ISolmetorExplorer explorer, SolmetorBackupDirectoryInfo info, Hashtable settings, Form form, ProgressEventHandler progressHandler);

		/// <summary>
		/// Restore sensor firmware settings.
		/// </summary>
		/// <param name="explorer">the GUI or service calling Restore</param>
		/// <param name="info">SolmetorBackupDirectoryInfo - not used, may disappear</param>
		/// <param name="settings">set of options</param>
		/// <param name="form">Form may be null in case of SDBackup service - Gets form owner for message boxes</param>
		/// <param name="progressHandler">callback for progress bar and dialog updates</param>
		void Restore(ISolmetorExplorer explorer, SolmetorBackupDirectoryInfo info, Hashtable settings, Form form, ProgressEventHandler progressHandler);

		/// <summary>
		/// Create report of sensor firmware settings.
		/// </summary>
		/// <param name="explorer">the GUI or service calling CreateReport</param>
		/// <param name="report">detailed report is created. May throw SolmetorSensorCreateReportException</param>
		/// <param name="form">Form may be null in case of SDBackup service - Gets form owner for message boxes</param>
		/// <param name="progressHandler">callback for progress bar and dialog updates</param>
		void CreateReport(ISolmetorExplorer explorer, XmlWriter report, Form form, ProgressEventHandler progressHandler);

		/// <summary>
		/// Clone a sensor firmware settings.
		/// </summary>
		/// <param name="explorer">the GUI or service calling Clone</param>
		/// <param name="sensors">list of sensors for cloning - The first instance is the clone source</param>
		/// <param name="form">Form may be null in case of SDBackup service - Gets form owner for message boxes</param>
		/// <param name="progressHandler">callback for progress bar and dialog updates</param>
		void Clone(ISolmetorExplorer explorer, ISolmetorDevice[] sensors, Form form, ProgressEventHandler progressHandler);

		/// <summary>
		/// List the files in the specified directory.
		/// </summary>
		/// <param name="explorer">Explorer that corresponds to this call.</param>
		/// <param name="path">Name of the directory to list, or an empty string to list the root.</param>
		/// <param name="filter">file spec filter to list, null for all files</param>
		/// <returns>An array of file info for each file found in the directory.</returns>
		/// <remarks>The return value is the same as ISolmetorDevice.ListFiles.</remarks>
		ISolmetorDeviceFileInfo[] ListFiles(ISolmetorExplorer explorer, string path, string filter);

		/// <summary>
		/// Validate filename.
		/// </summary>
		/// <param name="name">Filename to check.</param>
		/// <returns>true if the filename is valid, false otherwise</returns>
		bool ValidateFilename(string name);

		/// <summary>
		/// Read a file from the sensor.
		/// </summary>
		/// <param name="explorer">Explorer that corresponds to this call.</param>
		/// <param name="path">File to open, relative to ListFiles directory.</param>
		/// <returns>Stream containing the file's data.</returns>
		Stream ReadFile(ISolmetorExplorer explorer, string path);

		/// <summary>
		/// Write a file to the sensor.
		/// </summary>
		/// <param name="explorer">Explorer that corresponds to this call.</param>
		/// <param name="path">File to open, relative to ListFiles directory.</param>
		/// <param name="data">Data to write to the file.</param>
		void WriteFile(ISolmetorExplorer explorer, string path, Stream data);

		/// <summary>
		/// Delete a file from the sensor.
		/// </summary>
		/// <param name="explorer">Explorer that corresponds to this call.</param>
		/// <param name="path">File to delete, relative to ListFiles directory.</param>
		void DeleteFile(ISolmetorExplorer explorer, string path);

		/// <summary>
		/// Move a file on the sensor.
		/// </summary>
		/// <param name="explorer">Explorer that corresponds to this call.</param>
		/// <param name="path">File to move, relative to ListFiles directory.</param>
		/// <param name="newPath">Destination location, relative to ListFiles directory.</param>
		void MoveFile(ISolmetorExplorer explorer, string path, string newPath);

		/// <summary>
		/// Create a form to display options for the sensor.
		/// </summary>
		/// <param name="explorer">Explorer that corresponds to this call.</param>
		/// <returns>A Form to display in the Explorer window for the calling explorer.</returns>
		Form PropertiesForm(ISolmetorExplorer explorer);

		/// <summary>
		/// Dispatches the FileListChanged event.
		/// </summary>
		event EventHandler FileListChanged;

		/// <summary>
		/// Returns a FENVAVEL status (associated cloud and whether this device can associate with that
		/// cloud) of this device.
		/// </summary>
		/// <param name="forceRefresh">If true, will retrieve status from device even if a cached version is available. Generally
		///								this is only needed if for some reason the status might have changed outside of this device object</param>
		/// <returns></returns>
		ISolmetorFenvavelDeviceStatus GetFenvavelStatus(bool forceRefresh = false);

		/// <summary>
		/// Indicates whether the device supports local storage operation
		/// </summary>
		bool IsLocalStorageSupported { get; }
	}

	/// <summary>
	/// Commands supported by the Ethernet communications interface.
	/// </summary>
	public enum SolmetorEthernetDeviceCommand
	{
		/// <summary>
		/// Numbering starts at 1, so a default-initialised command of 0 matches no member.
		/// </summary>
		IPRequest = 1,
		/// <summary>
		/// Takes the value 2 from its position after IPRequest; inserting a member above it shifts
		/// this and every later value.
		/// </summary>
		SetNetwork,
		FactoryReset,
		Flash
	};

	/// <summary>
	/// Machine Vision Sensor object for Ethernet Communications classic sensors.
	/// </summary>
	public interface ISolmetorEthernetDevice : ISolmetorDevice
	{
		/// <summary>
		/// Returns a boolean value set to True if the MVS uses DHCP ; otherwise it returns a value of False.
		/// </summary>
		bool UsingDHCP { get; }

		/// <summary>
		/// Returns a System.Net.IPAddress value containing the MVS’s IP address.
		/// </summary>
		System.Net.IPAddress IPAddress { get; }

		/// <summary>
		/// Returns a System.Net.IPAddress value containing the IP address of the host interface on if the currently selected host's
		///	network interfaces on which the MVS can be reached.
		/// </summary>
		System.Net.IPAddress ConnectedLocalInterface { get; }

		/// <summary>
		/// Returns a System.Net.IPAddress value containing the MVS’s SubnetMask.
		/// </summary>
		System.Net.IPAddress SubnetMask { get; }

		/// <summary>
		/// Returns a System.Net.IPAddress value containing the MVS’s DefaultGateway.
		/// </summary>
		System.Net.IPAddress DefaultGateway { get; }

		/// <summary>
		/// Returns a System.Net.IPAddress value containing the MVS’s DNSServer.
		/// </summary>
		System.Net.IPAddress DNSServer { get; }

		/// <summary>
		/// Returns a string containing the MVS’s Domain name.
		/// </summary>
    string DomainName { get; }

		/// <summary>
		/// Mac address of device
		/// </summary>
		long MACAddress { get; }

		/// <summary>
		/// Check if the sensor supports the specified command.
		/// </summary>
		/// <param name="cmd">SolmetorEthernetDeviceCommand to check</param>
		/// <returns>true if supported, false if not</returns>
		bool SupportsCommand(SolmetorEthernetDeviceCommand cmd);
	}
}
