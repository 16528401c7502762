using System;
using System.Globalization;
using Cognex.Telvaren.Net.Implementation.Internal;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Active job state
    /// </summary>
    public enum TelvarenOperationalStatus
    {
        /// <summary>
        /// Control is in offline state, the job is not running.
        /// </summary>
        Idle = 0,

        /// <summary>
        /// Control is in online state and executing a job.
        /// </summary>
        Busy,

        /// <summary>
        /// Control is in the maintenance state
        /// </summary>
        Maintenance
    };

    /// <summary>
    /// Contains the information about the sensor.
    /// </summary>
    public class TelvarenMachineStatus
    {
        /// <summary>
        /// Current sensor time and date.
        /// </summary>
        private readonly DateTime _dateTime;

        /// <summary>
        /// Sensor's host name.
        /// </summary>
        private readonly string _hostName;

        /// <summary>
        /// The model number.
        /// </summary>
        private readonly string _inSightModel;

        /// <summary>
        /// The application firmware version.
        /// </summary>
        private readonly string _firmwareVersion;

        /// <summary>
        /// The sensor's boot date and time.
        /// </summary>
        private readonly DateTime _bootDateTime;

        /// <summary>
        /// Gets the active job.
        /// </summary>
        private readonly string _activeJob;

        /// <summary>
        /// The date and time the job was last loaded.
        /// </summary>
        private readonly DateTime _jobLoadDateTime;

        /// <summary>
        /// True if online
        /// </summary>
        private readonly bool _online;

        /// <summary>
        /// The operational status.
        /// </summary>
        private readonly TelvarenOperationalStatus _operationalStatus;

        /// <summary>
        /// The name of the user connected to the sensor.
        /// </summary>
        private readonly string _userName;

        /// <summary>
        /// The host name of the connected user's machine.
        /// </summary>
        private readonly string _machine;

        /// <summary>
        /// Sensor's UserData property set in In-Sight Explorer.
        /// </summary>
        private readonly string _userData;

        /// <summary>
        /// The sensor diagnostic log.
        /// </summary>
        private readonly string _diagnosticLog;

        /// <summary>
        /// The input status.
        /// </summary>
        private readonly string _inputs;

        /// <summary>
        /// The output status.
        /// </summary>
        private readonly string _outputs;

        /// <summary>
        /// The device status.
        /// </summary>
        private readonly string _cameras;

        /// <summary>
        /// The IO card's firmware version.
        /// </summary>
        private readonly string _ioCardFirmwareVersion;

        /// <summary>
        /// The IO card's ip address.
        /// </summary>
        private readonly string _ioCardIPAddress;

        /// <summary>
        /// The IO card's mac/etherner address.
        /// </summary>
        private readonly string _ioCardMacAddress;

        /// <summary>
        /// The telnet port for this sensor
        /// </summary>
        private readonly int _telnetPort = 23;

        /// <summary>
        /// The FTP local port for this sensor
        /// </summary>
        private readonly int _ftpLocalPort = 21;

        /// <summary>
        /// The FTP remote port for this sensor
        /// </summary>
        private readonly int _ftpRemotePort = 21;

        /// <summary>
        /// Constructs a new TelvarenMachineStatus object.
        /// </summary>
        /// <param name="ms">is object created by xml deserialzation.</param>
        internal TelvarenMachineStatus(TelvarenMachineStatusEntry ms)
        {
            // TimeAndDate, BootTime and OperationalStatus are required. A null or unparsable value
            // throws out of the constructor, which GetStatusBuffer turns into a disconnect.
            this._dateTime = DateTime.Parse(
                ms.TimeAndDate,
                CultureInfo.InvariantCulture);

            this._hostName = ms.HostName;
            _inSightModel = ms.InSightModel;
            this._firmwareVersion = ms.FirmwareVersion;

            this._bootDateTime = DateTime.Parse(
                ms.BootTime,
                CultureInfo.InvariantCulture);

            this._activeJob = ms.ActiveJob;

            // JobLoadTime must be present in the XML. A missing element leaves it null, and Length
            // then throws.
            if (ms.JobLoadTime.Length == 0)
            {
                // some smart cameras have never loaded a job and this will be blank.
                // use job load time = boot time when this occurs
                _jobLoadDateTime = _bootDateTime;
            }
            else
            {
                _jobLoadDateTime = DateTime.Parse(
                    ms.JobLoadTime,
                    CultureInfo.InvariantCulture);
            }

            // Only the exact string "1" means online. "true", " 1" and "01" all read as offline,
            // and a missing element throws.
            this._online = ms.Online.Equals("1");
            this._userName = ms.UserName;
            this._machine = ms.UserHostName;
            this._userData = ms.UserData;
            this._diagnosticLog = ms.DiagnosticLog;

            // A missing or non-numeric port keeps the field initializer default: 23 for telnet, 21
            // for both FTP ports.
            if (ms.TelnetPort != null)
            {
                try
                {
                    // int.Parse uses the current culture here, unlike the date parsing above,
                    // which uses the invariant culture.
                    this._telnetPort = int.Parse(ms.TelnetPort);
                }
                catch
                {
                }
            }

            if (ms.FtpLocalPort != null)
            {
                try
                {
                    this._ftpLocalPort = int.Parse(ms.FtpLocalPort);
                }
                catch
                {
                }
            }

            if (ms.FtpRemotePort != null)
            {
                try
                {
                    this._ftpRemotePort = int.Parse(ms.FtpRemotePort);
                }
                catch
                {
                }
            }

            // An unrecognised status leaves the field at its default of 0, which is Idle.
            switch (ms.OperationalStatus.ToUpper(CultureInfo.InvariantCulture))
            {
                case "IDLE":
                    this._operationalStatus = TelvarenOperationalStatus.Idle;
                    break;
                case "BUSY":
                    this._operationalStatus = TelvarenOperationalStatus.Busy;
                    break;
                case "MAINTENANCE":
                    this._operationalStatus = TelvarenOperationalStatus.Maintenance;
                    break;
            }

            this._inputs = ms.Inputs;
            this._outputs = ms.Outputs;
            this._cameras = ms.Cameras;

            // Without an IOCard element, all three IO card properties stay null.
            if (ms.IOCard != null)
            {
                this._ioCardFirmwareVersion = ms.IOCard.FirmwareVersion;
                this._ioCardIPAddress = ms.IOCard.IP;
                this._ioCardMacAddress = ms.IOCard.MAC;
            }
        }

        /// <summary>
        /// Gets the smart camera's current date and time.
        /// </summary>
        public DateTime CurrentDateTime
        {
            get
            {
                return this._dateTime;
            }
        }

        /// <summary>
        /// Gets the smart camera's host name.
        /// </summary>
        /// <remarks>
        /// It can also be used to get the IP Address by passing it to the function 
        /// that gets the IP Address using the hostname
        /// </remarks> 
        public string HostName
        {
            get
            {
                return this._hostName;
            }
        }


        /// <summary>
        /// Gets the smart camera's model
        /// </summary>
        public string InSightModel
        {
            get
            {
                return this._inSightModel;
            }
        }

        /// <summary>
        /// Gets the smart camera's firmware version.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return this._firmwareVersion;
            }
        }

        /// <summary>
        /// Gets the smart camera's boot date and time.
        /// </summary>
        public DateTime BootDateTime
        {
            get
            {
                return this._bootDateTime;
            }
        }

        /// <summary>
        /// Gets the active job.
        /// </summary>
        public string ActiveJob
        {
            get
            {
                return this._activeJob;
            }
        }

        /// <summary>
        /// Gets the date and time the job was last loaded.
        /// </summary>
        public System.DateTime JobLoadDateTime
        {
            get
            {
                return this._jobLoadDateTime;
            }
        }

        /// <summary>
        /// Gets if the smart camera is online.
        /// </summary>
        public bool Online
        {
            get
            {
                return this._online;
            }
        }

        /// <summary>
        /// Gets the smart camera's operational status.
        /// </summary>
        public TelvarenOperationalStatus OperationalStatus
        {
            get
            {
                return this._operationalStatus;
            }
        }

        /// <summary>
        /// Gets the name of the user connected to the smart camera.
        /// </summary>
        public string Username
        {
            get
            {
                return this._userName;
            }
        }

        /// <summary>
        /// Gets the host name of the machine connected to the smart camera.
        /// </summary>
        public string Machine
        {
            get
            {
                return this._machine;
            }
        }

        /// <summary>
        /// Gets the smart camera's user data.
        /// </summary>
        public string UserData
        {
            get
            {
                return this._userData;
            }
        }

        /// <summary>
        /// Gets the smart camera's diagnostic log.
        /// </summary>
        public string DiagnosticLog
        {
            get
            {
                return this._diagnosticLog;
            }
        }

        /// <summary>
        /// Gets the smart camera's telnet port.
        /// </summary>
        public int TelnetPort
        {
            get
            {
                return this._telnetPort;
            }
        }

        /// <summary>
        /// Gets the smart camera's FTP local port.
        /// </summary>
        public int FtpLocalPort
        {
            get
            {
                return this._ftpLocalPort;
            }
        }

        /// <summary>
        /// Gets the smart camera's FTP remote port.
        /// </summary>
        public int FtpRemotePort
        {
            get
            {
                return this._ftpRemotePort;
            }
        }

        /// <summary>
        /// Gets the smart camera's digital inputs
        /// </summary>
        public string Inputs
        {
            get
            {
                return this._inputs;
            }
        }

        /// <summary>
        /// Gets the smart camera's digital outputs.
        /// </summary>
        public string Outputs
        {
            get
            {
                return this._outputs;
            }
        }

        /// <summary>
        /// Gets the smart camera's cameras.
        /// </summary>
        public string Cameras
        {
            get
            {
                return this._cameras;
            }
        }

        /// <summary>
        /// Gets the smart camera's IO card firmware version.
        /// </summary>
        public string IOCardFirmwareVersion
        {
            get
            {
                return this._ioCardFirmwareVersion;
            }
        }

        /// <summary>
        /// Gets the smart camera's IO card IP address.
        /// </summary>
        public string IOCardIPAddress
        {
            get
            {
                return this._ioCardIPAddress;
            }
        }

        /// <summary>
        /// Gets the smart camera's IO card Mac/Ethernet address.
        /// </summary>
        public string IOCardMacAddress
        {
            get
            {
                return this._ioCardMacAddress;
            }
        }
    }
}
