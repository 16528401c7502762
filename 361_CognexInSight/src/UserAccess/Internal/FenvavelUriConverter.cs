using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// Class used for converting Cognex Directory Service Uris to strings and visa-versa.
    /// </summary>
    [SuppressMessage("Microsoft.Globalization", "CA1303:RemoveLiteralsFromUITest", Justification = "Default ldap and ldaps port")]
    [ComVisible(false)]
    public static class FenvavelUriConverter
    {
        private const string LdapScheme = "ldap";
        private const string LdapsScheme = "ldaps";
        private const int LdapPort = 52442;
        private const int LdapsPort = 52441;
        private const int HttpsPort = 52443;
        private const int HttpPort = 52444;

        /// <summary>
        /// Converts a <see cref="Uri"/> to a <see cref="String"/>
        /// </summary>
        /// <param name="uri">A uri to a Cognex Directory Service</param>
        /// <returns>A <see cref="String"/> representation of that Uri, if the port is the default FENVAVEL  port the form will
        /// be Url.Actual, otherwise the form will be Url.Actual:Port.
        /// Usages: "10.10.10.164"   "10.10.10.164:52444"</returns>
        public static string UriToString(Uri uri)
        {
            // A null uri and an any or none address both render as an empty string, meaning no
            // server.
            if (uri == null)
                return string.Empty;
            IPAddress address;
            if(IPAddress.TryParse(uri.Host, out address))
            {
                if(address.Equals(IPAddress.Any) || address.Equals(IPAddress.None))
                {
                    return string.Empty;
                }
            }
            // The port is left out only for ldap on 52442 or https on 52443, the defaults
            // StringToUri fills back in; other scheme and port pairs keep it.
            if (uri.Port <= 0 || (uri.Port == LdapPort && string.Compare(uri.Scheme, "ldap", true) == 0)
                || (uri.Port == HttpsPort && string.Compare(uri.Scheme, "https", true) == 0))
                return uri.Host;

            string retval = string.Format(CultureInfo.InvariantCulture, "{0}:{1}", uri.Host, uri.Port);
            return retval;
        }

        /// <summary>
        /// Converts a <see cref="String"/> to a <see cref="Uri"/>
        /// </summary>
        /// <param name="address">The <see cref="String"/> to convert to a uri</param>
        /// <returns>The <see cref="Uri"/> corresponding to the <see cref="String"/> if the <see cref="String"/> is an ill formed
        /// uri null is retured.
        /// Usages: "10.10.10.164"   "10.10.10.164:52444"</returns>
        public static Uri StringToUri(string address)
        {
            return StringToUri(address, LdapScheme);
        }

        /// <summary>
        /// Converts a <see cref="String"/> to a <see cref="Uri"/> using a specified default scheme
        /// </summary>
        /// <param name="address">The <see cref="String"/> to convert to a uri</param>
        /// <param name="defaultScheme">The default scheme to use if the address string provided doesn't include one</param>
        /// <returns>The <see cref="Uri"/> corresponding to the <see cref="String"/> if the <see cref="String"/> is an ill formed
        /// uri null is retured.
        /// Usages: "10.10.10.164"   "10.10.10.164:52444"</returns>
        public static Uri StringToUri(string address, string defaultScheme)
        {
            if (string.IsNullOrEmpty(address))
                return null;
            try
            {
                int schemeDelimiterPosition = address.IndexOf("://");
                string scheme = schemeDelimiterPosition < 0 ? defaultScheme : address.Substring(0, schemeDelimiterPosition);
                string addressPart = schemeDelimiterPosition < 0 ? address : address.Substring(schemeDelimiterPosition + 3);
                int ipPortDelimiterPosition = addressPart.IndexOf(":");
                string ipaddress = ipPortDelimiterPosition < 0 ? addressPart : addressPart.Substring(0, ipPortDelimiterPosition);
                // UriBuilder reparses the host and port text only to extract the explicit port; -1
                // marks that no port was given.
                int port = ipPortDelimiterPosition < 0 ? -1 : new UriBuilder(scheme + "://" + addressPart).Port;
                var builder = new UriBuilder(scheme, ipaddress, port);
                // Missing ports get the directory service defaults per scheme: ldap 52442, ldaps
                // 52441, https 52443, http 52444.
                if (port <= 0)
                {
                    if (string.Compare(scheme, LdapScheme, true) == 0)
                    {
                        builder.Port = LdapPort;
                    }
                    else if (string.Compare(scheme, LdapsScheme, true) == 0)
                    {
                        builder.Port = LdapsPort;
                    }
                    else if (string.Compare(scheme, "https", true) == 0)
                    {
                        builder.Port = HttpsPort;
                    }
                    else if (string.Compare(scheme, "http", true) == 0)
                    {
                        builder.Port = HttpPort;
                    }
                    else
                    {
                        builder.Port = -1;  // whatever this is, we can't default it
                    }
                }
                return builder.Uri;
            }
            catch
            {
                return null;
            }
        }
    }
}
