/*
 * Reads and writes a device's user-access configuration by sending text commands through the ISP
 * client's EV message handler. A value is fetched with a FENVAVEL_GetConfig command naming a
 * ConfigurationOptions member, and its XML reply is reduced to the element text. Writes send
 * FENVAVEL_SetConfig with a value that is already formatted. Instances are private and are created
 * for each call by the static ReadSettings, WriteSettings and GetConfigurationAsXML, which map
 * between device values and settings objects. Single-value reads return defaults without
 * contacting a device that reports no support, and a nonzero reply code on a single read or write
 * becomes a SolmetorNetworkException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.UserAccess.Internal
{
    class SolmetorFenvavelSettingsManager
    {
        /// <summary>
        /// Member names are sent as they stand as option names in the device commands, so renaming
        /// a member changes the protocol.
        /// </summary>
        private enum ConfigurationOptions
        {
            PrimaryServer,
            SecondaryServer,
            OperationMode,
        }

        private SolmetorFenvavelSettingsManager(SolmetorIspClient ispClient)
        {
            IspClient = ispClient;
        }

        private int SendEvCommand(string command, out string response)
        {
            // The response is taken from the handler's LastResponse right after the send, so these
            // two steps must stay in this order.
            var replyCode = IspClient.EvMessageHandler.SendEvCommand(command);
            response = IspClient.EvMessageHandler.LastResponse;
            return replyCode;
        }

        private string GetEnumName(ConfigurationOptions option)
        {
            return Enum.GetName(typeof(ConfigurationOptions), option);
        }
        private string GetConfigurationValue(ConfigurationOptions option)
        {
            if (!FenvavelSupported)
                return string.Empty;
            var name = GetEnumName(option);
            string result = string.Empty;
            // For PrimaryServer this produces FENVAVEL_GetConfig with the quoted name
            // PrimaryServer as its argument.
            var command = string.Format("FENVAVEL_GetConfig(\"{0}\")", name);
            var replycode = SendEvCommand(command, out result);
            if (replycode != 0)
            {
                throw new SolmetorNetworkException(String.Format(Resources.InSight.FENVAVELErrorReadingConfigurationValue, replycode, name));
            }
            try
            {
                // The reply is parsed as an XML element fragment and only its text is kept, so a
                // reply such as <v>advanced</v> becomes advanced. A malformed reply is wrapped,
                // together with its raw text, in a SolmetorNetworkException.
                using (var xmlReader = new XmlTextReader(result, XmlNodeType.Element, null))
                {
                    // A null resolver keeps the parser from resolving external resources that the
                    // reply refers to.
                    xmlReader.XmlResolver = null;
                    xmlReader.MoveToContent();
                    result = xmlReader.ReadString();
                }
            }
            catch (Exception exception)
            {
                throw new SolmetorNetworkException(String.Format(Resources.InSight.FENVAVELErrorParsingConfigurationValue, result, name), exception);
            }
            return result;
        }

        private int GetConfigurationValueAsInteger(ConfigurationOptions option)
        {
            // An unsupported device yields 0 without a round trip, and the Boolean helper turns
            // that into false.
            if (!FenvavelSupported)
                return 0;
            var result = GetConfigurationValue(option);
            try
            {
                // Int32.Parse uses the current culture. Reply-code errors from
                // GetConfigurationValue pass through unchanged, while parse failures are wrapped
                // here.
                var retval = Int32.Parse(result);
                return retval;
            }
            catch (Exception exception)
            {
                var optionName = GetEnumName(option);
                throw new SolmetorNetworkException(String.Format(Resources.InSight.FENVAVELErrorParsingConfigurationValue, result, optionName), exception);
            }

        }

        private bool GetConfigurationValueAsBoolean(ConfigurationOptions option)
        {
            var result = GetConfigurationValueAsInteger(option);
            return result != 0;
        }

        /// <summary>
        /// Wraps the text in double quotes to form a string argument; the text is inserted as it
        /// is.
        /// </summary>
        private static string QuoteString(string str)
        {
            return string.Format("\"{0}\"", str);
        }

        private void SetConfigurationValue(ConfigurationOptions option, string value)
        {
            string response = string.Empty;
            string optionName = GetEnumName(option);
            // The value is inserted unquoted, so callers pass strings through QuoteString and
            // numbers as they are. Setting the mode to secure sends FENVAVEL_SetConfig with the
            // arguments "OperationMode" and "secure".
            string command = string.Format("FENVAVEL_SetConfig(\"{0}\", {1})", optionName, value);
            var replycode = SendEvCommand(command, out response);
            if (replycode != 0)
            {
                // Unlike reads, the write error message carries the device response rather than
                // the reply code.
                throw new SolmetorNetworkException(String.Format(Resources.InSight.FENVAVELErrorWritingConfigurationValue, response, optionName));
            }
        }

        private void SetConfigurationValue(ConfigurationOptions option, int value)
        {
            // The invariant culture keeps culture-specific number formatting out of the command
            // text.
            SetConfigurationValue(option, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        private void SetConfigurationValue(ConfigurationOptions option, bool value)
        {
            SetConfigurationValue(option, value ? 1 : 0);
        }

        #region Properties
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "System.String.CompareOrdinal(System.String,System.String)")]
        private SolmetorFenvavelSettings.SolmetorUserAccessMode Mode
        {
            get
            {
                // With no support the device is not queried and Classic is reported.
                if (!FenvavelSupported && !SecureSupported)
                    return SolmetorFenvavelSettings.SolmetorUserAccessMode.Classic;
                var retVal = GetConfigurationValue(ConfigurationOptions.OperationMode);
                // Matching is case-insensitive against the three public names; any other reply, an
                // empty one included, throws.
                if (String.Compare(retVal, FenvavelName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return SolmetorFenvavelSettings.SolmetorUserAccessMode.CognexDirectory;
                }
                if (String.Compare(retVal, SecureName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return SolmetorFenvavelSettings.SolmetorUserAccessMode.Secure;
                }
                if (String.Compare(retVal, ClassicName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return SolmetorFenvavelSettings.SolmetorUserAccessMode.Classic;
                }
                var option = GetEnumName(ConfigurationOptions.OperationMode);
                throw new SolmetorNetworkException(String.Format(Resources.InSight.FENVAVELErrorParsingConfigurationValue, retVal, option));
            }
            set
            {
                switch (value)
                {
                    case SolmetorFenvavelSettings.SolmetorUserAccessMode.Classic:
                        SetConfigurationValue(ConfigurationOptions.OperationMode, QuoteString(ClassicName));
                        break;
                    case SolmetorFenvavelSettings.SolmetorUserAccessMode.Secure:
                        SetConfigurationValue(ConfigurationOptions.OperationMode, QuoteString(SecureName));
                        break;
                    case SolmetorFenvavelSettings.SolmetorUserAccessMode.CognexDirectory:
                        SetConfigurationValue(ConfigurationOptions.OperationMode, QuoteString(FenvavelName));
                        break;
                    default:
                        // Values other than the three named members are sent as their integer
                        // value, unquoted.
                        SetConfigurationValue(ConfigurationOptions.OperationMode, (int)value);
                        break;
                }
            }
        }

        private string PrimaryLDAPServer
        {
            get { return GetConfigurationValue(ConfigurationOptions.PrimaryServer); }
            // Writes do not check support themselves; WriteSettings checks it before calling.
            set { SetConfigurationValue(ConfigurationOptions.PrimaryServer, QuoteString(value)); }
        }

        private string SecondaryLDAPServer
        {
            get { return GetConfigurationValue(ConfigurationOptions.SecondaryServer); }
        }

        #endregion

        #region Static Methods (Public)

        /// <summary>
        /// These are the texts the device stores for OperationMode; reads compare against them
        /// case-insensitively.
        /// </summary>
        public static string ClassicName = "classic";
        public static string FenvavelName = "advanced";
        public static string SecureName = "secure";

        public static SolmetorFenvavelSettings ReadSettings(SolmetorIspClient ispClient)
        {
            var settingsManager = new SolmetorFenvavelSettingsManager(ispClient);
            var settings = new SolmetorFenvavelSettings();
            settings.IsFenvavelSupported = settingsManager.FenvavelSupported;
            settings.IsSecureSupported = settingsManager.SecureSupported;
            // Servers and mode are queried only for supported devices; otherwise they keep the
            // defaults of the new settings object.
            if (settings.IsFenvavelSupported || settings.IsSecureSupported)
            {
                settings.PrimaryLdapServer = settingsManager.PrimaryLDAPServer;
                settings.SecondaryLdapServer = settingsManager.SecondaryLDAPServer;
                settings.Mode = settingsManager.Mode;
            }
            return settings;
        }

        public static void WriteSettings(SolmetorIspClient client, SolmetorAdvancedCapabilities settings)
        {
            if (!IsSupported(client))
                return;
            var settingsManager = new SolmetorFenvavelSettingsManager(client);
            // The server is written as host:port, so host H with port 52442 gives "H:52442"; the
            // secondary server is not written.
            settingsManager.PrimaryLDAPServer = settings.FenvavelServer.Host + ":" + settings.FenvavelServer.Port;
            // A true FenvavelMode casts 1 to the mode enum and false casts 0; the resulting member
            // depends on the enum's numeric values.
            settingsManager.Mode = (SolmetorFenvavelSettings.SolmetorUserAccessMode)(settings.FenvavelMode ? 1 : 0);
        }

        internal static string GetConfigurationAsXML(SolmetorIspClient client)
        {
            var settingsManager = new SolmetorFenvavelSettingsManager(client);
            // Unlike the other static methods, this sends its command without checking support
            // first.
            var command = "FENVAVELGetConfigAllXML";
            var result = string.Empty;
            // On failure an empty string is returned rather than the handler's last response.
            if (settingsManager.SendEvCommand(command, out result) != 0)
                return string.Empty;
            return result;
        }

        public static bool IsSupported(SolmetorIspClient client)
        {
            // A null client or null settings count as unsupported rather than throwing.
            if (client == null)
                return false;
            var settings = client.Settings;
            if (settings == null)
                return false;
            return settings.FenvavelSupported;
        }

        public static bool IsSupported(SolmetorInSight insight)
        {
            return IsSupported(insight.GetInternalIsp());
        }
        #endregion

        private bool FenvavelSupported
        {
            get { return IsSupported(IspClient); }
        }

        /// <summary>
        /// This check is identical to FenvavelSupported, so both flags always agree.
        /// </summary>
        private bool SecureSupported
        {
            get { return IsSupported(IspClient); }
        }

        /// <summary>
        /// Set once by the private constructor; every command and support check goes through this
        /// client.
        /// </summary>
        private SolmetorIspClient IspClient { get; set; }
    }
}
