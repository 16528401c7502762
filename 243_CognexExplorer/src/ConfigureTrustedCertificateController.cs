using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cognex.Common;
using Cognex.Explorer.ServiceModel;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Internal;

namespace Cognex.Explorer
{
    /// <summary>
    /// Controller of the "Configure Trusted Certificates for Sensor(s)" page (written from its view,
    /// <see cref="IConfigureTrustedCertificateModeView"/>, and ConfigureTrustedCertificateDialog):
    /// lists the discovered sensors that support the secure mode with their state, tests the Cognex
    /// Network Server named in the view, and connects the ticked sensors to it over HTTPS (they are
    /// registered on the server and switched to its access mode) or disconnects them (removed from
    /// the server and switched back to the classic mode). The per-sensor work is the display's
    /// <see cref="CognexNetworkServerService"/>, with the explorer's log-on as the sensors' credentials.
    /// One piece of work runs at a time on a worker thread; meanwhile the view is Working.
    /// </summary>
    internal class ConfigureTrustedCertificateController : IDisposable
    {
        private readonly IConfigureTrustedCertificateModeView mView;
        private readonly IInSightEnumeratorModel mInSightList;
        private readonly ISolmetorExplorer mExplorer;
        private readonly BindingList<ConfigureTrustedCertificateViewItem> mDevices = new BindingList<ConfigureTrustedCertificateViewItem>();
        private readonly BackgroundWorker mWorker = new BackgroundWorker();
        private Action<object> mCompletion;
        private bool mDisposed;

        public ConfigureTrustedCertificateController(IConfigureTrustedCertificateModeView view, IExplorerRootModel rootModel, ICognexNetworkServerLogin login, ISolmetorExplorer explorer)
        {
            mView = view;
            mInSightList = rootModel.DiscoveredInSights;
            mExplorer = explorer;
            mWorker.DoWork += (sender, e) => e.Result = ((Func<object>)e.Argument)();
            mWorker.RunWorkerCompleted += OnWorkCompleted;

            mView.Initialize(this, login, mDevices);
            mInSightList.SensorListChanged += OnSensorListChanged;
        }

        /// <summary>True while a test, connect or disconnect runs.</summary>
        public bool Working { get; private set; }

        public void ViewLoaded()
        {
            mView.EnableExit = true;
            mView.SetServerFeedback(Resources.Explorer.FenvavelTheServerStatusHasNotYetBeEvaluated, ConfigureTrustedCertificateStatus.None);
            UpdateDeviceList();
            if (!string.IsNullOrEmpty(mView.ServerNameOrIp))
            {
                TestServerConnection();
            }
        }

        /// <summary>Connects to the server named in the view and shows the result; Connect and Disconnect are enabled when it is ready.</summary>
        public void TestServerConnection()
        {
            if (Working)
            {
                return;
            }

            ICognexNetworkServerLogin serverLogin = CreateServerLogin();
            mView.IsConnectionChangeEnabled = false;
            mView.SetServerFeedback(Resources.Explorer.FenvavelEvaluating, ConfigureTrustedCertificateStatus.Evaluating);
            RunWork(() => CreateService(null, serverLogin).ConnectToServer(), result => ShowServerStatus((CognexNetworkServerConnectionStatus)result));
        }

        public void ConnectSensors()
        {
            SwitchSensors(true);
        }

        public void DisconnectSensors()
        {
            SwitchSensors(false);
        }

        /// <summary>Stops following the sensor list once the view closes.</summary>
        internal void Close()
        {
            mInSightList.SensorListChanged -= OnSensorListChanged;
        }

        public void Dispose()
        {
            if (!mDisposed)
            {
                mDisposed = true;
                Close();
                mWorker.Dispose();
            }
        }

        private void SwitchSensors(bool connect)
        {
            if (Working)
            {
                return;
            }

            List<ConfigureTrustedCertificateViewItem> selected = mDevices.Where(d => d.Selected).ToList();
            if (selected.Count == 0)
            {
                mView.ShowMessageBox(Resources.Explorer.FenvavelSelectionNeeded, Resources.Explorer.HttpsConnection, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
                return;
            }

            ICognexNetworkServerLogin serverLogin = CreateServerLogin();
            UpdateItems(selected, item =>
            {
                item.Status = string.Empty;
                item.StatusIcon = ConfigureTrustedCertificateStatus.Working;
            });

            RunWork(() =>
            {
                foreach (ConfigureTrustedCertificateViewItem item in selected)
                {
                    SwitchSensor(item, serverLogin, connect);
                }

                return null;
            }, result => mView.EndDeviceListUpdate(true));
        }

        /// <summary>Runs on the worker thread: switches one sensor and writes its result into its row.</summary>
        private void SwitchSensor(ConfigureTrustedCertificateViewItem item, ICognexNetworkServerLogin serverLogin, bool connect)
        {
            try
            {
                CognexNetworkServerService service = CreateService(item.Device as ISolmetorDevice, serverLogin);
                if (connect)
                {
                    service.EnableWebHmiHttps();
                }
                else
                {
                    service.DisableWebHmiHttps();
                }

                SetDeviceStatus(item, true);
                item.AppendToStatus(connect ? Resources.Explorer.SwitchToSecureModeSuccessful : Resources.Explorer.SwitchToUnsecureModeSuccessful);
                item.StatusIcon = ConfigureTrustedCertificateStatus.SwitchSuccess;
            }
            catch (Exception e)
            {
                ExceptionHelper.Log(e);
                item.Status = e.Message;
                item.StatusIcon = ConfigureTrustedCertificateStatus.SwitchError;
            }
        }

        private CognexNetworkServerService CreateService(ISolmetorDevice device, ICognexNetworkServerLogin serverLogin)
        {
            return new CognexNetworkServerService(device, mExplorer.Username, mExplorer.Password) { CognexNetworkServerLogin = serverLogin };
        }

        private ICognexNetworkServerLogin CreateServerLogin()
        {
            System.Net.NetworkCredential credentials = mView.ServerCredentials;
            return new CognexNetworkServerLogin
            {
                HostAddress = mView.ServerNameOrIp,
                UserName = credentials.UserName,
                Password = credentials.Password
            };
        }

        private void ShowServerStatus(CognexNetworkServerConnectionStatus status)
        {
            mView.IsConnectionChangeEnabled = status == CognexNetworkServerConnectionStatus.ServerReady;
            switch (status)
            {
                case CognexNetworkServerConnectionStatus.ServerReady:
                    mView.SetServerFeedback(Resources.Explorer.ReadyToConfigureForCognexNetworkServer, ConfigureTrustedCertificateStatus.ServerReady);
                    break;
                case CognexNetworkServerConnectionStatus.InsufficientPermissionToUpdateServer:
                    mView.SetServerFeedback(Resources.Explorer.InsufficientPermissionToUpdateServer, ConfigureTrustedCertificateStatus.ServerError);
                    break;
                case CognexNetworkServerConnectionStatus.InvalidUserCredentialsForServer:
                    mView.SetServerFeedback(Resources.Explorer.FENVAVELPasswordErrorProvider, ConfigureTrustedCertificateStatus.ServerError);
                    break;
                default:
                    mView.SetServerFeedback(Resources.Explorer.FenvavelServerNotFound, ConfigureTrustedCertificateStatus.ServerError);
                    break;
            }
        }

        /// <summary>Lists the discovered sensors that support the secure mode (the local emulator first) with their state.</summary>
        private void UpdateDeviceList()
        {
            mView.StartDeviceListUpdate();
            try
            {
                mDevices.Clear();
                foreach (IInSightModel sensor in mInSightList.InSights)
                {
                    if (!sensor.IsSecureSupported || string.IsNullOrEmpty(sensor.Model))
                    {
                        continue;
                    }

                    var item = new ConfigureTrustedCertificateViewItem
                    {
                        Device = sensor,
                        Name = sensor.Name,
                        Type = sensor.IsEmulator ? "Emulator" : sensor.Model,
                        Image = sensor.Images != null ? sensor.Images.SmallImage : null,
                        Sort = sensor.IsEmulator ? 0 : 1
                    };
                    SetDeviceStatus(item, false);
                    mDevices.Add(item);
                }
            }
            finally
            {
                mView.EndDeviceListUpdate(true);
            }
        }

        /// <summary>The sensor's state: connected over HTTPS, in directory mode without it, or classic (no text).</summary>
        private static void SetDeviceStatus(ConfigureTrustedCertificateViewItem item, bool forceRefresh)
        {
            FenvavelDeviceStatus status = item.Device.GetFenvavelStatus(forceRefresh);
            item.StatusIcon = ConfigureTrustedCertificateStatus.None;
            if (status != null && status.ConfiguredForSecure)
            {
                item.Status = Resources.Explorer.CertificateServerConnected;
            }
            else if (status != null && status.ConfiguredForFenvavel)
            {
                item.Status = Resources.Explorer.CertificateServerNotConnectedDueToDirectoryServices;
                item.StatusIcon = ConfigureTrustedCertificateStatus.EvalWarning;
            }
            else
            {
                item.Status = string.Empty;
            }

            item.ConnectionStatus = item.Status;
        }

        private void UpdateItems(IEnumerable<ConfigureTrustedCertificateViewItem> items, Action<ConfigureTrustedCertificateViewItem> update)
        {
            mView.StartDeviceListUpdate();
            foreach (ConfigureTrustedCertificateViewItem item in items)
            {
                update(item);
            }

            mView.EndDeviceListUpdate(true);
        }

        private void RunWork(Func<object> work, Action<object> completion)
        {
            Working = true;
            mView.Working = true;
            mCompletion = completion;
            mWorker.RunWorkerAsync(work);
        }

        private void OnWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Working = false;
            if (mDisposed)
            {
                return;
            }

            mView.Working = false;
            if (e.Error != null)
            {
                ExceptionHelper.Log(e.Error);
                mView.IsConnectionChangeEnabled = false;
                mView.SetServerFeedback(e.Error.Message, ConfigureTrustedCertificateStatus.ServerError);
                return;
            }

            mCompletion(e.Result);
        }

        private void OnSensorListChanged(object sender, SensorListChangedEventArgs e)
        {
            if (!Working && !mDisposed)
            {
                UpdateDeviceList();
            }
        }
    }
}
