/*
 * Describes one controller on the network: its display name, IP address, optional MAC address and
 * a map from service names to ports. An instance is built either from up to four service URIs that
 * must share one host, or by parsing an identify string made of '*'-delimited tokens. ToString
 * writes that same format back through GetIdentifyString, and Equals, GetHashCode and the
 * operators all compare those strings. The URL and port properties resolve each port through
 * GetPort, and ConvertToTemporaryLocalPath maps controller paths into a temporary project folder
 * that every instance shares.
 */
namespace Cognex.Designer.Remote.FileSystem
{
    using Cognex.Designer.Core.Internal;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Web;
    using System.IO;

    public class ControllerInfo
    {
        /// <summary>
        /// Resolved once through the service locator when the class is first used, and shared by
        /// every instance for building TemporaryProjectFolder.
        /// </summary>
        private static readonly ITemporaryPathProvider temporaryPathProvider = Cognex.ServiceLocator.Locator.Current.GetInstance<ITemporaryPathProvider>();

        public class ControllerConnectionStatus
        {
            public ClientType Client;
            public string Location;
            public string Address;
            public string Version;
        }

        public enum ClientType
        {
            Designer,
            WebHMI,
            None
        }

        public enum ControllerState
        {
            Program,
            Run,
            Maintenance,
            Error,
            Booting,
            Fault,
            Misconfigured,
            Missing,
            Unknown,
            None
        }

        public enum ControllerUserClass
        {
            Full,
            Protected,
            Locked,
            None,
            Cancel,
            Error
        }

        public const string MaintenanceServiceName = "cog-mnt";
        public const string HttpsServiceName = "https";
        public const string HttpServiceName = "http";
        public const string FtpServiceName = "ftp";
        public const string WssServiceName = "cog-wss";
        public const string TelnetServiceName = "telnet";
        public const string DmccServiceName = "dmccconsole";

        // Default port numbers
        public const ushort DefaultHttpsPort = 443;
        public const ushort DefaultHttpPort = 80;
        public const ushort DefaultFtpPort = 21;
        public const ushort DefaultTelnetPort = 23;
        public const ushort DefaultMaintenancePort = 8084;
        /// <summary>
        /// Fallback ports GetPort uses when a service has no stored port or a stored 0; cog-wss and
        /// dmccconsole have no entry here, so GetPort returns 0 for them unless the caller passes a
        /// nonzero default.
        /// </summary>
        private Dictionary<string, ushort> defaultPorts = new Dictionary<string, ushort>()
        {
            { HttpsServiceName, DefaultHttpsPort },
            { HttpServiceName, DefaultHttpPort },
            { FtpServiceName, DefaultFtpPort },
            { TelnetServiceName, DefaultTelnetPort },
            { MaintenanceServiceName, DefaultMaintenancePort },
        };

        public const int MaxNumberBytesProjectName = 255;

        /// <summary>
        /// Separator tokens of the identify string; each is written with '*' on both sides, so
        /// splitting on '*' leaves each separator as a token of its own.
        /// </summary>
        private const string IpAddressSeparator = "@";
        private const string MacIdSeparator = "#";
        private const string ServicesSeparator = "|";

        /// <summary>
        /// Replaced wholesale by the string constructor, which puts an empty dictionary back if
        /// parsing yields none, so it is not null once either constructor finishes.
        /// </summary>
        private Dictionary<string, int> services = new Dictionary<string, int>();

        private PhysicalAddress macId;
        private IPAddress ipAddress;

        /// <summary>
        /// Each non-null URI sets Name and Address to its host and adds its port under its service
        /// name. Because Address runs the host through IPAddress.Parse, each host must be text that
        /// method accepts.
        /// </summary>
        public ControllerInfo(
            Uri ftp = null,
            Uri wss = null,
            Uri https = null,
            Uri http = null)
        {
            if (ftp != null)
            {
                Address = Name = ftp.Host;
                this.services.Add("ftp", (ushort)ftp.Port);
            }

            if (wss != null)
            {
                // Name is still null only when no earlier URI was given; otherwise this host must
                // equal the earlier one as a string, or ArgumentException is thrown.
                if (Name != null)
                {
                    if (Name != wss.Host)
                    {
                        throw new ArgumentException("Undefined Host");
                    }
                }

                Address = Name = wss.Host;
                this.services.Add(WssServiceName, (ushort)wss.Port);
            }

            if (https != null)
            {
                if (Name != null)
                {
                    if (Name != https.Host)
                    {
                        throw new ArgumentException("https");
                    }
                }

                Address = Name = https.Host;
                this.services.Add("https", (ushort)https.Port);
            }

            if (http != null)
            {
                if (Name != null)
                {
                    if (Name != http.Host)
                    {
                        throw new ArgumentException(HttpServiceName);
                    }
                }

                var HostString = http.Host;
                Name = HostString;
                Address = HostString;
                this.services.Add("http", (ushort)http.Port);
            }
        }

        public ControllerInfo(string text) : this(null, null, null, null)
        {
            string trimmedId = text?.Trim();

            if (!string.IsNullOrWhiteSpace(trimmedId))
            {
                string[] parts = trimmedId.Split('*');
                // The name is the last token before "@", Cam1 in the example; when there is no "@"
                // token it is the last token of the whole string.
                string name = parts.TakeWhile(j => j != IpAddressSeparator).LastOrDefault();

                // Uses the token after "@", or the text of IPAddress.None when there is none, so
                // ipAddress is set here; a malformed address throws FormatException.
                this.ipAddress =
                    IPAddress.Parse(
                        parts
                        .SkipWhile(j => j != IpAddressSeparator)
                        .Skip(1)
                        .FirstOrDefault()
                            ?? IPAddress.None.ToString());

                // An unparsable MAC token is ignored and leaves macId null, which later makes the
                // controller count as manually added.
                try
                {
                    macId = PhysicalAddress.Parse(parts
                        .SkipWhile(j => j != MacIdSeparator)
                        .Skip(1)
                        .FirstOrDefault()
                        ?.ToUpperInvariant());
                }
                catch (FormatException)
                {
                }

                // Each comma-separated entry splits on ':' into a trimmed name and a port from
                // ParsePort, so "https: 443" maps https to 443 and "ftp: x" maps ftp to 0. An
                // entry without ':' throws IndexOutOfRangeException, and a repeated name makes
                // ToDictionary throw ArgumentException. With no "|" token the chain yields null.
                this.services = parts
                    .SkipWhile(j => j != ServicesSeparator)
                    .Skip(1)
                    .FirstOrDefault()?
                    .Split(',')
                    .Select(s => s.Split(':'))
                    .ToDictionary(
                        key => key[0].Trim(),
                        key => this.ParsePort(key[1].Trim()));

                if (this.services == null)
                {
                    this.services = new Dictionary<string, int>();
                }

                // Without a name, fall back to the MAC text when no IP was given, and to the IP
                // text otherwise.
                if (string.IsNullOrEmpty(name))
                {
                    if (this.ipAddress.Equals(IPAddress.None))
                    {
                        Name = MacId;
                    }
                    else
                    {
                        Name = Address;
                    }
                }
                else
                {
                    Name = name;
                }
            }

            // Manually added exactly when no MAC address was parsed, which makes ToString leave
            // out the MAC and services.
            ManuallyAdded = string.IsNullOrWhiteSpace(this.MacId);
        }

        public string Name { get; set; }
        /// <summary>
        /// Stored as an IPAddress, so setting text that IPAddress.Parse rejects throws
        /// FormatException.
        /// </summary>
        public string Address
        {
            get => ipAddress.ToString();
            set => ipAddress = IPAddress.Parse(value);
        }

        /// <summary>
        /// Reads as lowercase two-digit hex bytes joined by ':', e.g. bytes 0x00 0x1A give "00:1a",
        /// or null when unset; the setter uppercases the text before PhysicalAddress.Parse.
        /// </summary>
        public string MacId
        {
            set => macId = PhysicalAddress.Parse(value?.ToUpperInvariant());
            get
            {
                return this.macId == null ? null : string.Join(":", this.macId.GetAddressBytes().Select(b => b.ToString("x2")));
            }
        }

        public bool ManuallyAdded { get; set; } = false;

        // Constructs a local path to a temporary folder in which a copy
        // of the controller's project may be stored. Note that this
        // is strictly the path, and does not make any guarantee that
        // the given local folder actually exists.
        public string TemporaryProjectFolder
        {
            get
            {
                return Path.Combine(
                    temporaryPathProvider.TempPath,
                    "cogdes-temporary-project-916b073c-cfb6-43b5-b7c7-45c84b52b024");
            }

        }

        public string ControllerSocketUrl
        {
            get
            {
                return $"{SocketRootUrl}/cogctrl/engine";
            }
        }

        public string SocketRootUrl
        {
            get
            {
                return string
                    .Format(
                        "wss://{0}:{1}",
                        Address,
                        GetPort(HttpsServiceName, DefaultHttpsPort));
            }
        }

        /// <summary>
        /// Create a URI from login credentials and remote path
        /// </summary>
        /// <returns>Ftp URI</returns>
        public Uri CreateUri(NetworkCredential _credentials,
            string localPath)
        {
            return new Uri(string.Format("ftp://{0}:{1}@{2}:{3}/{4}",
                HttpUtility.UrlEncode(_credentials.UserName),
                HttpUtility.UrlEncode(_credentials.Password),
                Address,
                GetPort("ftp", 21),
                localPath.Trim('/')));
        }

        public string HttpRootUrl
        {
            get
            {
                return string.Format("http://{0}:{1}",
                        Address,
                        HttpPort);
            }
        }

        public string HttpsRootUrl
        {
            get
            {
                return string.Format("https://{0}:{1}",
                        Address,
                        HttpsPort);
            }
        }

        public string FtpRootUrl
        {
            get
            {
                return string.Format("ftp://{0}:{1}",
                        Address,
                        FtpPort);
            }
        }

        /// <summary>
        /// Widens GetPort's result to uint; this and the HTTPS and FTP properties fall back to the
        /// standard port of their scheme.
        /// </summary>
        public uint HttpPort
        {
            get
            {
                return (uint)GetPort(HttpServiceName, DefaultHttpPort);
            }
        }

        public uint HttpsPort
        {
            get
            {
                return (uint)GetPort(HttpsServiceName, DefaultHttpsPort);
            }
        }

        public uint FtpPort
        {
            get
            {
                return (uint)GetPort(FtpServiceName, DefaultFtpPort);
            }
        }



        public string ConvertToTemporaryLocalPath(string controllerPath,
            string operation = null)
        {
            // operation is appended to the folder name with no separator, so each distinct
            // operation gets its own sibling folder, e.g. the fixed folder name followed by
            // "-download".
            var tempProjectPath = TemporaryProjectFolder + operation;

            // Leading slashes are stripped so Path.Combine treats the controller path as relative,
            // and '/' becomes the local separator.
            var localPath = Path.Combine(
                tempProjectPath,
                controllerPath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));

            // Both paths are normalized by GetFullPath and given exactly one trailing separator,
            // so the folder itself passes the prefix test while a sibling such as folderX does
            // not.
            var basePath = Path.GetFullPath(tempProjectPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(localPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

            // A path like "/../x" resolves beside the folder and is rejected. The check ignores
            // case, and on success the combined path is returned without normalization.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Controller path resolves outside the temporary project folder.", nameof(controllerPath));
            }

            return localPath;
        }

        /// <summary>
        /// Rebuilds the identify string from the current properties; a MAC that
        /// PhysicalAddress.Parse rejects is left out without an error.
        /// </summary>
        public override string ToString()
        {
            PhysicalAddress macAddress = null;
            try
            {
                if (this.MacId != null)
                {
                    macAddress = PhysicalAddress.Parse(this.MacId.ToUpperInvariant());
                }
            }
            catch (FormatException)
            {
            }

            return GetIdentifyString(this.Name,
                                     IPAddress.Parse(this.Address),
                                     this.ManuallyAdded,
                                     macAddress,
                                     this.services);
        }

        /// <summary>
        /// GetIdentifyString is a helper function that will help transform the passed in ControllerInfo properties
        /// To the Identify String format. 
        /// 
        /// Identify String Format:
        /// 
        /// {Name}, then {IP Address}, {MacId} and {Services}, each preceded by its own separator.
        /// </summary>
        /// <param name="name">Controller Friendly Name, This Param is Required </param>
        /// <param name="ipAddress">Controller IP Address. NOTE: This param only takes an IPAddress type and not a string</param>
        /// <param name="manuallyAdded">Whether the IP address and MAC ID were manually added or not. </param>
        /// <param name="macId">Mac Address. NOTE: This param only takes a PhysicalAddress type and not a string. </param>
        /// <param name="services">Key Pair of ports with their respective services.</param>
        public static string GetIdentifyString(string name, 
                                               IPAddress ipAddress = null, 
                                               bool manuallyAdded = false, 
                                               PhysicalAddress macId = null, 
                                               Dictionary<string, int> services = null)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException("Controller name is required.");
            }

            
            string identifierString = string.IsNullOrWhiteSpace(name) ? string.Empty : name;

            if (ipAddress != null)
            {
                identifierString += WrapSeparator(IpAddressSeparator) + ipAddress?.ToString();
            }

            // For a manually added controller only the name and IP are written, so its MAC and
            // services play no part in Equals.
            if (!manuallyAdded)
            {
                if (macId != null)
                {
                    identifierString += WrapSeparator(MacIdSeparator) + string.Join(":", macId.GetAddressBytes().Select(b => b.ToString("x2")));
                }

                if (services != null && services.Any())
                {
                    // Entries are written as "name: port" joined by ", ", which the string
                    // constructor reads back after trimming each part.
                    identifierString += WrapSeparator(ServicesSeparator) + services.Select(kv => kv.Key + ": " + kv.Value.ToString()).Aggregate((c, n) => c + ", " + n);

                }
            }
            return identifierString;
        }

        private static string WrapSeparator(string separator)
        {
            return "*" + separator + "*";
        }

        /// <summary>
        /// A stored nonzero port wins over defaultPort. Otherwise a nonzero defaultPort is used,
        /// and a stored 0, or a missing entry with default 0, falls back to the defaultPorts table.
        /// E.g. a stored https 0 yields 443, and an unknown service with no default yields 0.
        /// </summary>
        private int GetPort(string serviceName, ushort defaultPort = 0)
        {
            int port = defaultPort;

            //check if services list has port
            if (services.ContainsKey(serviceName))
            {
                port = services[serviceName];
            }

            if (port != 0)
            {
                return port;
            }

            //check in defaultPorts list
            if (defaultPorts.ContainsKey(serviceName))
            {
                port = defaultPorts[serviceName];
            }

            return port;
        }

        /// <summary>
        /// Returns 0 for text that is not a whole number from 0 to 65535, which GetPort then treats
        /// as no port.
        /// </summary>
        private int ParsePort(string strortparse)
        {
            ushort out_;
            if (ushort.TryParse(strortparse, out out_))
            {
                return out_;
            }

            return 0;
                
        }

        /// <summary>
        /// Two controllers are equal when their identify strings match, so equality follows
        /// ToString exactly, and GetHashCode hashes that same string to stay consistent with it.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ControllerInfo && obj.ToString() == this.ToString();
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// Two null references compare equal; a null on only one side gives false, because Equals
        /// rejects null.
        /// </summary>
        public static bool operator ==(ControllerInfo con1, ControllerInfo con2)
        {
            if (ReferenceEquals(con1, null))
            {
                return ReferenceEquals(con2, null);
            }

            return con1.Equals(con2);
        }

        public static bool operator !=(ControllerInfo con1, ControllerInfo con2)
        {
            return !(con1 == con2);
        }
    }
}
