using System;
using System.Collections.Generic;
using Cognex.Telvaren.Platform;
using Cognex.VisionView.Platform.CogNamerApi;
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform.Internal
{
    /// <summary>
    /// The device's CogNamer entry: Start reads the application's device settings from the
    /// support service and adds the named services of <see cref="Services"/> to them; Stop ends
    /// the advertising, and CogNamerInfo is null until the next Start.
    /// </summary>
    internal sealed class CogNamerService : ICogNamerDeviceService
    {
        private readonly IHardwareService _hardwareService;
        private readonly IPermissionsService _permissionsService;
        private readonly ICogNamerSupport _support;
        private readonly INetworkControlService _networkControlService;
        private readonly object _syncRoot = new object();
        private CogNamerDevice _cogNamerInfo;

        public CogNamerService(IHardwareService hardwareService, IPermissionsService permissionsService, ICogNamerSupport support, INetworkControlService networkControlService)
        {
            if (support == null)
            {
                throw new ArgumentNullException("support");
            }
            _hardwareService = hardwareService;
            _permissionsService = permissionsService;
            _support = support;
            _networkControlService = networkControlService;
            Services = new Dictionary<string, ushort>();
        }

        public CogNamerDevice CogNamerInfo
        {
            get { lock (_syncRoot) { return _cogNamerInfo; } }
        }

        public Dictionary<string, ushort> Services { get; set; }

        public void Start()
        {
            lock (_syncRoot)
            {
                CogNamerDevice settings = _support.GetDeviceSettings();
                var services = new List<CogNamerDeviceService>(settings.Services);
                if (Services != null)
                {
                    foreach (KeyValuePair<string, ushort> service in Services)
                    {
                        services.RemoveAll(s => s.ServiceName == service.Key);
                        services.Add(new CogNamerDeviceService(service.Key, service.Value));
                    }
                }
                _cogNamerInfo = new CogNamerDevice(settings.DeviceId, settings.Model, settings.Type, settings.CogNamerType,
                    settings.CogNamerTypeID, settings.CogNamerSubTypeID, settings.SerialNumber, settings.FirmwareVersion,
                    settings.FupVersion, settings.Description, services, settings.NetworkInfoList);
            }
        }

        public void Stop()
        {
            lock (_syncRoot)
            {
                _cogNamerInfo = null;
            }
        }
    }
}
