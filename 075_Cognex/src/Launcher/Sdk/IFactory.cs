/*
 * Declares a disposable factory that takes global options and a network configuration, and creates
 * firmware update, backup and restore, and network services for a given CogNamer device type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;

namespace Cognex.Launcher.Sdk
{
    public interface IFactory : IDisposable
    {
        /// <summary>
        /// Every parameter has a default, so a call can set just one option.
        /// </summary>
        void SetOptions(CultureInfo language = null, IDispatcher notificationDispatcher = null, string backupsDirectory = null, string logDirectory = null, bool useCachedNetworkAdapters = true);

        void NetworkConfiguration(IEnumerable<ICogNamerRemoteSubnet> remoteSubnets, bool discoverMisconfiguredDevices = false);

        IFirmwareUpdateService CreateFirmwareUpdateService(CogNamerNetworkDeviceType type);

        IBackupRestoreService CreateBackupRestoreService(CogNamerNetworkDeviceType type);

        INetworkService CreateNetworkService(CogNamerNetworkDeviceType type, bool trackNetwork = false);
    }
}
