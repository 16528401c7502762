using System;
using System.Diagnostics;
using System.Net;
using Cognex.InSight.Opc.Server;
using Cognex.InSight.Opc.Controls.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Opc.Controls.Internal {
    /// <summary>
    /// Managed the dialog that gets displayed for editing a specific sensor
    /// </summary>
    internal class EditSensorDialogController : IEditSensorDialogController {

        private static readonly TraceSwitch _EditSensorSwitch = new TraceSwitch("EditSensorController", "Trace Level");
        private const string _TraceCategory = "EditSensorController";

        private readonly OpcServerConfiguration _ServerConfig;
        private OpcInSightConfig _InSightConfig;
        private readonly IEditSensorDialogView _View;

        /// <summary>
        /// Each flag tracks one field; the OK button is enabled only when all of them pass, see
        /// UpdateAllControlDataValid.
        /// </summary>
        private bool _ValidUserName;
        private bool _UsingStaticIP;
        private bool _ValidPassword;
        private bool _ValidIPAddress;
        private bool _ValidDnsName;
        private bool _ValidSensorName;
        private bool _PasswordVerified;
        private bool _ControlDataChanged;

        /// <summary>
        /// Construct the controller for the given view and server configuration
        /// </summary>
        /// <param name="view">The view to control (the dependent)</param>
        /// <param name="serverConfig">The subject to obtain information from</param>
        internal EditSensorDialogController(IEditSensorDialogView view, OpcServerConfiguration serverConfig) {
            _ServerConfig = serverConfig;
            _View = view;
        }

        /// <summary>
        /// Call to cause the information provided in the view to be moved into the OpcInsightConfig
        /// </summary>
        public void OnOK() {
            // Copies the view into the config with no check of its own; the OK button is enabled
            // only when every field is valid.
            _InSightConfig.Username = _View.UserName;
            _InSightConfig.Password = _View.Password;
            _InSightConfig.Name = _View.SensorName;
            _InSightConfig.IPAddress = _View.IPAddress;
            // An empty DNS name keeps the previously stored name.
            if (_View.DnsName != null && _View.DnsName.Length > 0) {
                _InSightConfig.DnsName = _View.DnsName;
            }
            _InSightConfig.UseDNS = !_View.StaticIPChecked;
        }


        /// <summary>
        /// Respond to the possible change in the ipAddress string
        /// </summary>
        /// <param name="ipAddr">The possibly updated IP Address to be validated</param>
        public void OnIPAddressChanged(IPAddress ipAddr) {
            _ControlDataChanged = true;
            string ip = string.Empty;
            if (ipAddr != null) {
                ip = ipAddr.ToString();
            }

            bool staticIp = _View.StaticIPChecked;
            // Order matters: the format check comes first, then an empty address under static IP,
            // and only static addresses are checked for duplicates.
            if (!SolmetorHost.IsValidHostIPAddress(ip)) {
                _View.IPAddressErrorInfo = OpcControls.IPAddressRangeError_NoArgs;
                _ValidIPAddress = false;
            }
            else if (staticIp && ip == string.Empty) {
                _View.IPAddressErrorInfo = OpcControls.IPAddressRangeError_NoArgs;
                _ValidIPAddress = false;
            }
            else if (!staticIp) {
                _View.IPAddressErrorInfo = "";
                _ValidIPAddress = true;
            }
            else {
                // if it conflicts with an existing sensor, it's no good either!
                OpcInSightConfig found = FindConfigWithIPAddr(ip);
                if (found == null) {
                    _View.IPAddressErrorInfo = "";
                    _ValidIPAddress = true;
                }
                else {
                    _View.IPAddressErrorInfo = string.Format(OpcControls.IPAddressDuplicateError, ip, found.Name);
                    _ValidIPAddress = false;
                }
            }
            UpdateAllControlDataValid();
        }

        /// <summary>
        /// Respond to the possible change in the password string
        /// </summary>
        /// <param name="password">The possibly updated Password to be validated</param>
        public void OnPasswordChanged(string password) {
            _ControlDataChanged = true;
            if (SolmetorUser.IsValidPassword(password)) {
                _View.PasswordErrorInfo = "";
                // The password is written back to the view only when it is valid.
                _View.Password = password;
                _ValidPassword = true;
            }
            else {
                _View.PasswordErrorInfo = OpcControls.PasswordError;
                _ValidPassword = false;
            }
            // The password and its confirmation are re-compared whenever either changes.
            VerifyPassword(password, _View.VerifyPassword);
        }

        /// <summary>
        /// Respond to the possible change in the VerifyPassword string
        /// </summary>
        /// <param name="password">The possibly updated VerifyPassword to be validated</param>
        public void OnVerifyPasswordChanged(string password) {
            _ControlDataChanged = true;
            VerifyPassword(_View.Password, password);
        }

        /// <summary>
        /// Respond to the possible change in the static/dynamic buttons
        /// </summary>
        /// <param name="usingStaticIP">True if the static radio button is checkd, false otherwise</param>
        public void OnStaticIPCheckChanged(bool usingStaticIP) {
            _ControlDataChanged = true;
            _UsingStaticIP = usingStaticIP;
            // An invalid DNS name is cleared when the addressing mode changes.
            if (!_ValidDnsName) {
                _View.DnsName = "";
            }
            _View.DnsNameEnabled = !usingStaticIP;
            _View.StaticIPEnabled = usingStaticIP;
            // The IP is revalidated because its rules depend on the static/DNS choice.
            OnIPAddressChanged(_View.IPAddress);
        }

        /// <summary>
        /// When we move to a different sensor in the tree view
        /// </summary>
        public OpcInSightConfig Subject {
            get { return _InSightConfig; }
            set {
                // A null subject starts a new sensor with default credentials; the name and DNS
                // fields of the view are cleared and revalidated.
                if (value == null) {
                    _InSightConfig = new OpcInSightConfig();
                    _InSightConfig.Username = "admin";
                    _InSightConfig.Password = "";
                    _View.SensorName = "";
                    _View.DnsName = "";
                    OnSensorNameChanged("");
                    OnDnsNameChanged("");
                }
                else {
                    _InSightConfig = value;
                    _View.SensorName = _InSightConfig.Name;
                    _View.DnsName = _InSightConfig.DnsName;
                }
                // The view is filled and validated field by field, then the changed flag is reset,
                // because these handler calls set it as a side effect.
                _View.IPAddress = _InSightConfig.IPAddress;
                OnIPAddressChanged(_InSightConfig.IPAddress);
                _View.StaticIPChecked = !_InSightConfig.UseDNS;
                OnStaticIPCheckChanged(!_InSightConfig.UseDNS);
                _View.UserName = _InSightConfig.Username;
                _View.Password = _InSightConfig.Password;
                _View.VerifyPassword = _InSightConfig.Password;
                _ControlDataChanged = false;
                UpdateAllControlDataValid();
            }
        }

        /// <summary>
        /// Validate the user name proposed by the user
        /// </summary>
        /// <param name="userName">The user name proposed by the user</param>
        public void OnUserNameChanged(string userName) {
            _ControlDataChanged = true;
            if (SolmetorUser.IsValidUserName(userName)) {
                _View.UserNameErrorInfo = "";
                _ValidUserName = true;
            }
            else {
                // An empty entry is still invalid, but no error text is shown for it.
                _View.UserNameErrorInfo = userName.Equals("") ? "" : OpcControls.UserNameError;
                _ValidUserName = false;
            }
            UpdateAllControlDataValid();
        }

        /// <summary>
        /// Validate the DNS Name proposed by the user
        /// </summary>
        /// <param name="dnsName">The user proposed (and validated) DNS Name</param>
        public void OnDnsNameChanged(string dnsName) {
            _ControlDataChanged = true;
            // When static IP is chosen, DNS validity does not count toward OK.
            if (SolmetorHost.IsValidHostName(dnsName, false)) {
                _View.DnsNameErrorInfo = "";
                _ValidDnsName = true;
            }
            else {
                _View.DnsNameErrorInfo = dnsName.Equals("") ? "" : OpcControls.DnsNameError;
                _ValidDnsName = false;
            }
            UpdateAllControlDataValid();
        }

        /// <summary>
        /// Validate the sensor name and check that it is unique
        /// </summary>
        /// <param name="sensorName">The user proposed (and validated) sensor name</param>
        public void OnSensorNameChanged(string sensorName) {
            _ControlDataChanged = true;
            if (SolmetorHost.IsValidSensorName(sensorName, false)) {
                // The name must be well formed and also unused, apart from by the sensor being
                // edited.
                if (VerifyUniqueSensorName(sensorName)) {
                    _View.SensorNameErrorInfo = "";
                    _ValidSensorName = true;
                }
                else {
                    _View.SensorNameErrorInfo = sensorName.Equals("") ? "" : string.Format(OpcControls.SensorNameDuplicateError, sensorName);
                    _ValidSensorName = false;
                }

            }
            else {
                _View.SensorNameErrorInfo = sensorName.Equals("") ? "" : OpcControls.SensorNameError;
                _ValidSensorName = false;
            }
            UpdateAllControlDataValid();
        }

       #region // Private Properties /////////////

        private void VerifyPassword(string password, string verifyPassword) {
            if (password.Equals(verifyPassword)) {
                _View.VerifyPasswordErrorInfo = "";
                _PasswordVerified = true;
            }
            else {
                _View.VerifyPasswordErrorInfo = OpcControls.VerifyPasswordError;
                _PasswordVerified = false;
            }
            UpdateAllControlDataValid();
        }

        private void UpdateAllControlDataValid() {
            _View.OKEnabled = _ValidUserName &&
                             _ValidPassword &&
                             _PasswordVerified &&
                             _ValidIPAddress &&
                             (_ValidDnsName || _UsingStaticIP) &&
                             _ValidSensorName;
        }

        public bool HasDataChanged {
            get { return _ControlDataChanged; }
        }

        private OpcInSightConfig FindConfigWithIPAddr(string ipAddr) {
            foreach (OpcInSightConfig config in _ServerConfig.InSightConfigs) {
                // The sensor being edited is skipped so it does not clash with its own address;
                // the comparison uses the text form of the address.
                if (config != _InSightConfig &&
                     config.IPString == ipAddr) {
                    return config;
                }
            }
            return null;
        }

        private bool VerifyUniqueSensorName(string sensorName) {
            // A name held by this same sensor counts as unique, so saving without renaming is
            // allowed.
            if (_ServerConfig[sensorName] == _InSightConfig) {
                return true;
            }
            if (_ServerConfig[sensorName] == null) {
                return true;
            }
            return false;
        }



        #endregion
    }
}
