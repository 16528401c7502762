/*
 * Declares a device lifecycle: Connect and Disconnect paired with Connected and Disconnected
 * events, a settable UID with its own change event, an Enabled switch, and simulation and model
 * checks.
 */
using Cognex.Designer.Core;
using System;
namespace Cognex.Designer.Devices
{
    public interface IDevice : IApplicationComponent
    {
        event EventHandler Connected;
        event EventHandler Disconnected;
        event EventHandler UniqueIdentifierChanged;
        bool IsConnected { get; }
        bool IsSimulation { get; }
        bool IsCorrectModel { get; }
        Type SimulationType { get; }
        string UID { get; set; }
        bool Enabled { get; set; }
        void Connect();
        void Disconnect();
        bool Check();
    }
}
