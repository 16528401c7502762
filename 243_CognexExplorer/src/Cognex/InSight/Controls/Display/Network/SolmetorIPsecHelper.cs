// Stands in for the helper that reads and writes the PC's own IPsec policy (Windows' IPsec policy store), which the
// explorer's IPsec options page exports to a file and imports from one. That store is part of Windows and is not
// to be had here: each call refuses with NotSupportedException, which the page reports as a failed export/import.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using Cognex.InSight;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Network
{
    /// <summary>
    /// Exports and imports the PC's IPsec policy (the explorer's IPsec options page).
    /// </summary>
    internal static class SolmetorIPsecHelper
    {
        /// <summary>Saves the PC's IPsec policy to the file; refuses here (no Windows IPsec policy store).</summary>
        public static void ExportWindowsIPsec(string filename)
        {
            throw new NotSupportedException("The Windows IPsec policy store is not available on this system: nothing was exported to " + filename + ".");
        }

        /// <summary>Replaces the PC's IPsec policy with the one saved in the file; refuses here (no Windows IPsec policy store).</summary>
        public static void ImportWindowsIPsec(string filename)
        {
            throw new NotSupportedException("The Windows IPsec policy store is not available on this system: nothing was imported from " + filename + ".");
        }

        /// <summary>The camera whose rules the IPsec pages edit (332's rule list sets it).</summary>
        internal static SolmetorInSight InSight { get; set; }

        /// <summary>The PC's own IPv4 address (the first that is not loopback), else the loopback address.</summary>
        public static IPAddress GetLocalIPAddress()
        {
            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
                if (address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address))
                    return address;
            return IPAddress.Loopback;
        }

        /// <summary>
        /// Reads "a.b.c.d" (last: None) or a range "a.b.c.d-e.f.g.h". Text of other characters than digits,
        /// dots, '-' and blanks is no address (a host name): both stay None. Address text that does not parse
        /// throws FormatException.
        /// </summary>
        public static void ConvertStringToIPAddresses(string text, ref IPAddress first, ref IPAddress last)
        {
            first = IPAddress.None;
            last = IPAddress.None;
            text = (text ?? string.Empty).Trim();
            if (text.Length == 0)
                return;
            foreach (char c in text)
                if (!char.IsDigit(c) && c != '.' && c != '-' && c != ' ')
                    return;
            string[] parts = text.Split('-');
            if (parts.Length > 2)
                throw new FormatException("Invalid IP address range: " + text);
            first = ParseIPv4(parts[0]);
            if (parts.Length == 2)
                last = ParseIPv4(parts[1]);
        }

        private static IPAddress ParseIPv4(string text)
        {
            text = text.Trim();
            IPAddress address;
            if (text.Split('.').Length != 4 || !IPAddress.TryParse(text, out address))
                throw new FormatException("Invalid IP address: " + text);
            return address;
        }

        /// <summary>"a.b.c.d", or "a.b.c.d-e.f.g.h" for a range.</summary>
        public static string ConvertIpAddressesToString(IPAddress first, IPAddress last)
        {
            if (first == null)
                return string.Empty;
            if (last == null || last.Equals(IPAddress.None) || last.Equals(first))
                return first.ToString();
            return first + "-" + last;
        }

        /// <summary>Reads "n" (last: 0) or a range "n-m" of ports 0..65535; throws SolmetorIPsecException on bad text.</summary>
        public static void ConvertStringToPorts(string text, ref int port, ref int last)
        {
            port = 0;
            last = 0;
            text = (text ?? string.Empty).Trim();
            if (text.Length == 0)
                return;
            string[] parts = text.Split('-');
            if (parts.Length > 2)
                throw new SolmetorIPsecException("Invalid port range: " + text);
            port = ParsePort(parts[0]);
            if (parts.Length == 2)
            {
                last = ParsePort(parts[1]);
                if (last < port)
                    throw new SolmetorIPsecException("The last port of the range is below the first: " + text);
            }
        }

        private static int ParsePort(string text)
        {
            int port;
            if (!int.TryParse(text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out port) || port > 65535)
                throw new SolmetorIPsecException("Invalid port number: " + text);
            return port;
        }

        /// <summary>"n", or "n-m" for a range (a last port of 0 or equal to the first is no range).</summary>
        public static string ConvertPortsToString(int port, int last)
        {
            if (last == 0 || last == port)
                return port.ToString(CultureInfo.InvariantCulture);
            return string.Format(CultureInfo.InvariantCulture, "{0}-{1}", port, last);
        }

        /// <summary>The algorithm's name (both for display and for the rule text).</summary>
        public static string ConvertAuthenticationAlgorithmToString(SolmetorAuthenticationAlgorithms algorithm, bool forDisplay)
        {
            return algorithm.ToString();
        }

        /// <summary>The algorithm's name (both for display and for the rule text).</summary>
        public static string ConvertEncryptionAlgorithmToString(SolmetorEncryptionAlgorithms algorithm, bool forDisplay)
        {
            return algorithm.ToString();
        }

        /// <summary>A rule needs a PC-side (Windows) rule when its peer is this PC.</summary>
        public static bool IsWindowsIPsecRule(SolmetorIPsecRule rule)
        {
            return rule.DestIPAddress != null && rule.DestIPAddress.Equals(GetLocalIPAddress());
        }

        /// <summary>The PC's IPsec rules; refuses here (no Windows IPsec policy store).</summary>
        public static List<SolmetorIPsecRule> GetExistingRules()
        {
            throw new NotSupportedException("The Windows IPsec policy store is not available on this system: its rules cannot be read.");
        }

        /// <summary>Removes the PC's IPsec rules; refuses here (no Windows IPsec policy store).</summary>
        public static void RemoveWindowsIPsecRules()
        {
            throw new NotSupportedException("The Windows IPsec policy store is not available on this system: no rule was removed.");
        }

        /// <summary>Adds the rules to the PC's IPsec policy; refuses here (no Windows IPsec policy store).</summary>
        public static void AddWindowsIPsecRules(List<SolmetorIPsecRule> rules)
        {
            throw new NotSupportedException("The Windows IPsec policy store is not available on this system: no rule was added.");
        }
    }
}
