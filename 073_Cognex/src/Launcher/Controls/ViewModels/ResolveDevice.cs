using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// Reads a device selection string (what <see cref="DeviceViewModel"/> is made from): an IPv4 address, a MAC
    /// address (six hex bytes, with ':' or '-' between them or without), or a host name.
    /// </summary>
    public static class ResolveDevice
    {
        /// <summary>What the selection string names; the parts it does not give are empty (a zero MAC address).</summary>
        public sealed class Result
        {
            public IPAddress Address { get; internal set; }

            public string HostName { get; internal set; }

            public PhysicalAddress MacId { get; internal set; } = new PhysicalAddress(new byte[6]);
        }

        public static bool TryParse(string text, out Result result)
        {
            result = null;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            text = text.Trim();

            if (IPAddress.TryParse(text, out var address) && address.AddressFamily == AddressFamily.InterNetwork && text.Count(c => c == '.') == 3)
            {
                result = new Result { Address = address };
                return true;
            }

            var hex = text.Replace(":", string.Empty).Replace("-", string.Empty);
            if (hex.Length == 12 && (hex.Length == text.Length || text.Length == 17)
                && hex.All(c => Uri.IsHexDigit(c)))
            {
                var bytes = Enumerable.Range(0, 6).Select(i => byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber)).ToArray();
                result = new Result { MacId = new PhysicalAddress(bytes) };
                return true;
            }

            // A host name: labels of letters, digits and hyphens, separated by dots.
            if (text.Length <= 255 && text.Split('.').All(label => label.Length > 0 && label.Length <= 63
                    && label.All(c => char.IsLetterOrDigit(c) || c == '-') && label[0] != '-' && label[label.Length - 1] != '-'))
            {
                result = new Result { HostName = text };
                return true;
            }

            return false;
        }
    }
}
