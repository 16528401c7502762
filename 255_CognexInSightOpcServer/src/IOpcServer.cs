/*
 * Defines the server contract: loading configuration and tags, connecting to and disconnecting
 * from sensors, reading and writing tag items by name, and events for state, client count and tag
 * updates.
 */
using System;

namespace Cognex.InSight.Opc.Server
{
    /// <summary>
    /// Uses the standard sender-plus-event-args shape with OpcServerConfigurationChangedEventArgs.
    /// </summary>
    public delegate void OpcServerConfigurationChangedHandler(object sender, OpcServerConfigurationChangedEventArgs e);

    public interface IOpcServer
    {
        OpcEventLog EventLog
        {
            get;
        }

        StatusDetail ErrorReason
        {
            get;
            set;
        }

        /// <summary>
        /// It is declared directly rather than through IDisposable, so a using statement cannot
        /// take an IOpcServer-typed variable.
        /// </summary>
        void Dispose();

        OpcServerState LoadTags(OpcServerConfiguration config);

        OpcItemValue[] GetTagItems(string[] tagName);

        void WriteTagItem(string tagName, object value);

        OpcServerConfiguration Config
        {
            get;
        }

        string DefaultConfigFile
        {
            get;
        }

        OpcServerConfiguration LoadConfig(string fileName);

        OpcServerState ConnectToInSights();

        void DisconnectInSights();

        OpcServerState State
        {
            get;
        }

        OpcClientState GetSensorState(string sensorName);

        int NumberOfConnectedOpcClients
        {
            get;
        }

        /// <summary>
        /// This event type and the next two are delegates nested in the OpcServer class.
        /// </summary>
        event OpcServer.ServerToInSightStateChangedEventHandler ServerToInSightStateChanged;

        event OpcServer.NumberOfOpcClientsChangedHandler NumberOfOpcClientsChanged;

        event OpcServer.TagUpdatedEventHandler TagUpdated;

        event EventHandler StateChanged;

        string AboutWinTech
        {
            get;
        }

        int UpdateRate
        {
            get;
            set;
        }

        bool Shutdown();
    }
}
