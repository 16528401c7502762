/*
 * Stores saved Cognex network server logins and links each sensor MAC to a server host, keeping
 * both maps in one process-wide options object. The static Options property loads that object on
 * first use from the system options store under KeyName, deserializing its XML. If nothing is
 * stored or reading fails, it falls back to an empty instance, and either way the instance is
 * registered back under the same key. The static helpers then read and change the two maps: a
 * login is looked up by host, and a host is looked up by a normalized MAC.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using Cognex.Common;
using Cognex.Explorer;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class CognexNetworkServerLoginOptions : Cognex.Explorer.Options
    {
        /// <summary>
        /// Holds the one instance that every static helper works on; it is filled the first time
        /// Options is read and reused after that.
        /// </summary>
        private static CognexNetworkServerLoginOptions sOptions;

        private const string KeyName = "CognexNetworkServerLoginOptions";

        private const string DefaultCognexNetworkServerUser = "adminserver";

        /// <summary>
        /// Starting both maps empty means a fresh instance, or the fallback made by Read, never has
        /// a null dictionary for the helpers to dereference.
        /// </summary>
        public CognexNetworkServerLoginOptions()
        {
            CognexNetworkServerLogins = new DictionarySerializable<string, CognexNetworkServerLogin>();
            CognexNetworkServerDeviceLogins = new DictionarySerializable<string, string>();
        }

        static private CognexNetworkServerLoginOptions Options
        {
            get
            {
                if (sOptions == null)
                {
                    sOptions = Read();
                }

                return sOptions;
            }
        }

        /// <summary>
        /// Gets its result by deserializing the stored XML string when one exists, or by creating
        /// an empty instance otherwise, and then registering that result with SystemOptions under
        /// KeyName.
        /// </summary>
        static private CognexNetworkServerLoginOptions Read()
        {
            CognexNetworkServerLoginOptions options = null;
            try
            {
                var serializedOptions = Cognex.Explorer.SystemOptions.GetOptions(KeyName);
                if (serializedOptions != null)
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(CognexNetworkServerLoginOptions));
                    // XmlSerializer raises UnknownElement for XML elements this type does not map,
                    // and hands them to Load_UnknownElement.
                    deserializer.UnknownElement += new XmlElementEventHandler(Load_UnknownElement);
                    var stringReader = new System.IO.StringReader(serializedOptions);
                    options = (CognexNetworkServerLoginOptions)deserializer.
                                    Deserialize(stringReader);
                    stringReader.Close();
                }
            }
            catch (Exception)
            {
            }

            // A missing entry, or any exception while deserializing, leaves options null, so the
            // caller still gets a usable empty instance.
            if (options == null)
            {
                options = new CognexNetworkServerLoginOptions();
            }

            Cognex.Explorer.SystemOptions.Add(KeyName, options);

            return options;
        }

        static public string DefaultUserName
        {
            get
            {
                return DefaultCognexNetworkServerUser;
            }
        }

        public DictionarySerializable<string/*Server-Name*/, CognexNetworkServerLogin> CognexNetworkServerLogins { get; set; }

        public DictionarySerializable<string /*Device-Mac*/, string /*Server-Name*/> CognexNetworkServerDeviceLogins { get; set; }

        static public CognexNetworkServerLogin GetCognexNetworkServerLogin(string hostName)
        {
            if (string.IsNullOrWhiteSpace(hostName))
            {
                return null;
            }

            CognexNetworkServerLogin loginForHost;

            Options.CognexNetworkServerLogins.TryGetValue(hostName, out loginForHost);
            
            return loginForHost;
        }

        /// <summary>
        /// Saves credentials keyed by the login's HostAddress and links the MAC to that host; a
        /// blank MAC or a null login is ignored.
        /// </summary>
        static public void AddCognexNetworkServerLogin(string mac, CognexNetworkServerLogin cognexNetworkServerLogin)
        {
            if (string.IsNullOrWhiteSpace(mac) || cognexNetworkServerLogin == null)
            {
                return;
            }

            // Normalizing makes "a1-b2-c3" and "A1B2C3" the same key, and the device lookup below
            // applies the same rule.
            mac = mac.ToUpper().Replace("-", string.Empty);
            var existingQws = GetCognexNetworkServerLogin(cognexNetworkServerLogin.HostAddress);
            // When the host is already known, the stored object gets the new user name and
            // password in place, so its other fields stay as they were.
            if (existingQws != null)
            {
                existingQws.UserName = cognexNetworkServerLogin.UserName;
                existingQws.Password = cognexNetworkServerLogin.Password;

                Options.CognexNetworkServerLogins[existingQws.HostAddress] = existingQws;
                Options.CognexNetworkServerDeviceLogins[mac] = existingQws.HostAddress;
            }
            else
            {
                Options.CognexNetworkServerLogins.Add(cognexNetworkServerLogin.HostAddress, cognexNetworkServerLogin);
                Options.CognexNetworkServerDeviceLogins[mac] = cognexNetworkServerLogin.HostAddress;
            }
        }

        static public string GetCognexNetworkServerHostNameForDevice(string mac)
        {
            if (string.IsNullOrWhiteSpace(mac))
            {
                return null;
            }

            mac = mac.ToUpper().Replace("-", string.Empty);

            if (Options.CognexNetworkServerDeviceLogins.ContainsKey(mac))
            {
                return Options.CognexNetworkServerDeviceLogins[mac];
            }

            return null;
        }

        /// <summary>
        /// Returns the first value in the dictionary's enumeration order, or null when no login is
        /// saved.
        /// </summary>
        static public CognexNetworkServerLogin GetAnyCognexNetworkServerLogin()
        {
            return Options.CognexNetworkServerLogins.Values.FirstOrDefault();
        }
    }
}
