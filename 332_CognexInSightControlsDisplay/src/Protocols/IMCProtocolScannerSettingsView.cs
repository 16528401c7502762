namespace Cognex.InSight.Controls.Display.Protocols
{
    using System.Collections.Generic;
    using System.Net;

    /// <summary>
    /// The MC Protocol configuration dialog, a contract for the available
    /// state data and control of that data in the corresponding view.
    /// </summary>
    public interface IMCProtocolScannerSettingsView
    {
        IPAddress IPAddress { get; set; }

        /// <summary>
        /// Port, timeout and poll interval are integers whose units are fixed by the model, not by
        /// this view.
        /// </summary>
        int Port { get; set; }

        int Timeout { get; set; }

        int PollInterval { get; set; }

        int NetworkNumber { get; set; }

        int PCNumber { get; set; }

        SolmetorMCProtocolScannerControllerType ControllerType { get; set; }

        /// <summary>
        /// Fills the controller type choice before ControllerType is set.
        /// </summary>
        void PopulateControllerTypes(IEnumerable<SolmetorMCProtocolScannerControllerType> types);

        SolmetorMCProtocolScannerDestinationModuleType DestinationModule { get; set; }

        bool ConnectToRemoteStation { get; set; }

        /// <summary>
        /// The test connection control needs both offline mode and canTestConnection.
        /// </summary>
        void UpdateEnables(bool offline, bool canTestConnection);

        void UpdateConnectionStatus(string status);

        /// <summary>
        /// Turns controls off while a connection test or other long operation runs.
        /// </summary>
        void SetBusyEnables(bool enabled);
    }
}
