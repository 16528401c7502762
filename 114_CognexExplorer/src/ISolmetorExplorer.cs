using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Cognex.Explorer.ServiceModel;

namespace Cognex.Explorer
{
	/// <summary>
	/// Delegate called to update progress.
	/// </summary>
	/// <param name="message">Verbose progress message.</param>
	/// <param name="shortMessage">Brief progress message.</param>
	/// <param name="progress">Percentage done 0-100, or -1 to leave unchanged.</param>
	/// <returns>True to cancel any pending actions; False to continue.</returns>
	public delegate bool ProgressEventHandler(string message, string shortMessage, int progress);

	/// <summary>
	/// Delegate handler for SensorListChanged event.
	/// </summary>
	public delegate void SensorListChangedEventHandler(object sender, SensorListChangedEventArgs e);

	/// <summary>
	/// Interface used by plugins to access explorer functionality.
	/// </summary>
	public interface ISolmetorExplorer
	{
		/// <summary>
		/// User name.
		/// </summary>
		string Username { get; }

		/// <summary>
		/// Password.
		/// </summary>
		string Password { get; }

		/// <summary>
		/// List of enumerators (read-only).
		/// </summary>
		IList DeviceEnumerators { get; }

		/// <summary>
		/// List of views (read-only).
		/// </summary>
		IList DeviceViews { get; }

		/// <summary>
		/// List of options controls (read-only).
		/// </summary>
		IList OptionsControls { get; }

		/// <summary>
		/// Closes the splash screen, if the main process has one open
		/// </summary>
		void CloseSplashScreen();

		/// <summary>
		/// Changes the current active user name
		/// </summary>
		/// <param name="activeUser">user name string (CIM mode) or <(User name)> (Classic Mode)</param>
		void ChangeActiveClassicUser(object activeUser);

		/// <summary>
		///  Returns a hashtable of lists containing "toolbox" definitions and explorer options such as
		/// current login credentials.
		/// </summary>
		/// <returns>
		/// A Hashtable of lists containing ToolBoxDefinition structures
		/// </returns>
		Hashtable GetExplorerOptions();

		/// <summary>
		/// Registers a pair of option class type and its name that can be used to retrieve a class
		/// instance using the pair as key using the GetPluginOptions method.
		/// </summary>
		/// <param name="optionsClassType">The type of the options class </param>
		/// <param name="name">The name of the options class</param>
		void RegisterPluginOptions(Type optionsClassType, string name);

		/// <summary>
		/// Gets an options object that was previously registered through the
		/// RegisterPluginOptions call.
		/// </summary>
		/// <param name="optionsClassType">The type of the options class </param>
		/// <param name="name">The name of the options class</param>
		/// <returns></returns>
		object GetPluginOptions(Type optionsClassType, string name);

		/// <summary>
		/// Save the visibility of the Explorer all of the Classic ISEView toolbar buttons. This will ensure that if the user
		/// makes adjustments to the visibility of any of the buttons using the right button menu, that the adjustments
		/// are persisted in the ise.ini file.
		/// </summary>
		void SaveToolBarButtonVisibility();

		/// <summary>
		/// Load the visibility of the Classic ISEView toolbar buttons from the registry. Note, that this should really be
		/// called only once during Plugin initialization.
		/// </summary>
		/// <param name="defaultVisibility"> A dictionary containing the keys indicating the name of the
		/// buttons in the ISEView toolbar and values indicating the default state to which they should be set.
		/// </param>
		void LoadToolBarButtonVisibility(Dictionary<string, bool> defaultVisibility);

		/// <summary>
		/// Indicates that plugin initialization has completed.
		/// </summary>
		event EventHandler InitializationCompleted;

		/// <summary>
		/// Dispatches the form's Closing event.
		/// </summary>
		event System.ComponentModel.CancelEventHandler Closing;

		/// <summary>
		/// Dispatches the form's Closed event.
		/// </summary>
		event EventHandler Closed;

		/// <summary>
		/// Dispatches firmware update initializing event.
		/// </summary>
		event EventHandler FirmwareUpdateInitializing;

		/// <summary>
		/// Dispatched firmware update competed event.
		/// </summary>
		event EventHandler FirmwareUpdateCompleted;

		/// <summary>
		/// Add event for explorers that a host table change has happened
		/// </summary>
		event EventHandler HostTableChanged;

		/// <summary>
		/// Add event for when layer3 remote subnets have changed.
		/// </summary>
		event EventHandler RemoteSubnetsChanged;

		/// <summary>
		/// Show or create specific view
		/// </summary>
		/// <param name="sensor">sensor object</param>
		/// <param name="viewName">typically the same as the dialog title</param>
		/// <param name="specialOptions">Optional user object containing special options</param>
		/// <returns>Form The Form object associated with the View</returns>
		Form ShowView(ISolmetorDevice sensor, string viewName, Hashtable specialOptions);

		/// <summary>
		/// Show specific view
		/// </summary>
		/// <param name="sensor">sensor object</param>
		/// <param name="viewName">typically the same as the dialog title</param>
		/// <returns>Form The Form object associated with the View</returns>
		Form CreateView(ISolmetorDevice sensor, string viewName);

		/// <summary>
		/// Find open views for given sensor
		/// </summary>
		/// <param name="sensor">sensor object</param>
		/// <param name="viewName">a ViewName</param>
		/// <returns>Form The Form object associated with the View</returns>
		Form FindView(ISolmetorDevice sensor, string viewName);

		/// <summary>
		/// Connect a view form's sensor, same as user pressing the "Connect" button
		/// </summary>
		/// <param name="view">an IViewForm object</param>
		/// <param name="reconnect">true if reconnecting</param>
		void ConnectView(Form view, bool reconnect);

		/// <summary>
		/// Find open views for given sensor
		/// </summary>
		/// <param name="sensor">sensor object</param>
		/// <returns>Form The Form object associated with the View</returns>
		Form[] FindViews(ISolmetorDevice sensor);

		/// <summary>
		/// Add enumerator to list
		/// </summary>
		/// <param name="enumerator">A sensor list enumerator</param>
		/// <param name="sortOrder">Sort order that the enumerators should appear in the list</param>
		void AddEnumeratorToTree(ISolmetorDeviceEnumerator enumerator, int sortOrder);

		/// <summary>
		/// Remove an enumerator from list
		/// </summary>
		/// <param name="enumerator">A sensor list enumerator</param>
		void RemoveEnumeratorFromTree(ISolmetorDeviceEnumerator enumerator);

		/// <summary>
		/// Refresh the tree view.
		/// </summary>
		void RefreshTree();

		/// <summary>
		/// Update a sensor's position in the tree.
		/// </summary>
		/// <param name="oldSensorID"></param>
		/// <param name="newSensorID"></param>
		/// <param name="connected"></param>
		void UpdateNetworkTree(string oldSensorID, string newSensorID, bool connected);

		/// <summary>
		/// Launch the firmware update window
		/// </summary>
		/// <param name="sensors">Set of SolmetorDevices to be queued for FUP</param>
		void LaunchFirmwareUpdate(IEnumerable<ISolmetorDevice> sensors);

	}
}
