using System;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// Describes a communication device capable of supporting blocks.
    /// </summary>
    public interface ICommunicationDevice : ISimulatorHandler
    {
        /// <summary>
        /// Communication card name as registered in the device picker.
        /// </summary>
        string CardName { get; }

        /// <summary>
        /// Communication card firmware version register in the card
        /// </summary>
        Version FirmwareVersion { get; }

        /// <summary>
        /// Product identifier register in the card
        /// </summary>
        Version ProductIdentity { get; }

        /// <summary>
        /// Communication card serial number register in the card
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// Whether device is connected.
        /// </summary>
        bool IsConnected { get; }
    }
}
