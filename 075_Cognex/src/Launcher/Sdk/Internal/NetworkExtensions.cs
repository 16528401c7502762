using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Cognex.Launcher.Sdk.Internal
{
    public static class NetworkExtensions
    {
        /// <summary>
        /// Tests if a given address, when dotted with a subnet mask, is a member of the subnet.
        /// </summary>
        /// <param name="targetAddress"></param>
        /// <param name="subnetAddr"></param>
        /// <param name="subnetMask"></param>
        /// <returns></returns>
        public static bool OnSubnet(this IPAddress targetAddress, IPAddress subnetAddr, IPAddress subnetMask)
        {
            if (IPAddress.Any.Equals(targetAddress))
                return true;
            byte[] targetAddr = targetAddress.GetAddressBytes();
            byte[] remoteAddr = subnetAddr.GetAddressBytes();
            byte[] sbntMask = subnetMask.GetAddressBytes();

            // The loop runs over the target's byte count, so all three addresses must be the same
            // family; an IPv4 target against IPv6 subnet bytes would compare mismatched lengths or
            // index past the shorter arrays.
            for (int i = 0; i < targetAddr.Length; i++)
            {
                if ((targetAddr[i] & sbntMask[i]) != (remoteAddr[i] & sbntMask[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true if the string argument is a valid IPv4 address dotted notation like #.#.#.#
        /// </summary>
        /// <param name="ipString"></param>
        /// <returns>If valid dotted notation IPV4 address is in ipString, the parsed value is in ipAddress.</returns>
        public static bool TryParseIPAddress(this string ipString, out IPAddress ipAddress)
        {
            // On failure the caller gets IPAddress.None, not null.
            ipAddress = IPAddress.None;

            // IPv6 notation is a string like ##:##:##:##:##:##:##:## where ## is hex. 
            var strArr = ipString.Split('.');
            // Requiring exactly four dot-separated parts rejects IPv6 text and short forms such as
            // "10.1", which IPAddress.TryParse would otherwise accept.
            if (strArr.Length != 4)
                return false;

            return IPAddress.TryParse(ipString, out ipAddress);
        }

        /// <summary>
        /// Returns true if the input string is valid MacID format. Accept Format is XX-XX-XX-XX-XX-XX XX:XX:XX:XX:XX:XX or XXXXXXXXXXXX
        /// </summary>
        /// <param name="macIdString"></param>
        /// <returns>If valid string is provided, returns true and macId will contain the parsed value. Otherwise return false and macId may be an all-zero address.</returns>
        public static bool TryParseMacId(this string macIdString, out PhysicalAddress macId)
        {
            // Initialize output to an all-zero address
            macId = new PhysicalAddress(Enumerable.Repeat((byte)0, 8).ToArray());

            // Check for dash and colon delimited string.
            // If the macIDString is has separators, make sure it converts to a valid hex value.
            var strArr = macIdString.Split('-', ':');
            // Six parts means a dash or colon delimited address; the parts are joined so
            // PhysicalAddress.Parse sees the bare 12-digit form.
            if (strArr.Length == 6)
            {
                macIdString = string.Join(string.Empty, strArr).ToUpperInvariant();
                long output;
                // A 12-digit hex value fits in a long (at most 48 bits), so this only screens out
                // non-hex characters before parsing.
                if (!Int64.TryParse(macIdString, NumberStyles.HexNumber, null, out output))
                {
                    // Conversion will fail later in either case, but exit fast here.
                    return false;
                }

                try
                {
                    macId = PhysicalAddress.Parse(macIdString);
                    return true;
                }
                catch (FormatException)
                {
                    return false;
                }
            };

            // Check for string2(12 characters)
            // This is assume to contain only hex string.
            if (macIdString.Length == 12)
            {
                // Upper-casing is needed because PhysicalAddress.Parse on this framework rejects
                // lower-case hex digits.
                macIdString = macIdString.ToUpperInvariant();
                try
                {
                    macId = PhysicalAddress.Parse(macIdString);
                    return true;
                }
                catch (FormatException)
                {
                    return false;
                }
            };

            // Any other length, including the empty string, is rejected.
            return false;
        }

        /// <summary>
        /// Converts a PhysicalAddress into a readable form. String will separate each octet with the char defined in the argument.
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="separator"></param>
        /// <param name="upperCase"></param>
        /// <returns></returns>
        public static string Format(this PhysicalAddress addr, char separator, bool upperCase = false)
        {
            // A '\0' separator means no separator; otherwise the 12 hex digits are split into
            // pairs, e.g. "0011AABBCCDD" with ':' gives "00:11:AA:BB:CC:DD".
            string result = (separator == '\0') ? addr.ToString() : SplitEvery(addr.ToString(), 2).Aggregate((s1, s2) => s1 + separator.ToString() + s2);
            // Output is lower-case unless upperCase is set.
            return upperCase ? result : result.ToLowerInvariant();
        }

        /// <summary>
        /// Returns the last 6 bytes of the PhysicalAddress appended to two 0 bytes as a long.
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        public static long ToLong(this PhysicalAddress addr)
        {
            // Two zero bytes plus the last six address bytes make eight bytes; reversing puts the
            // last address byte first so that on a little-endian machine, e.g. 00-11-22-33-44-55,
            // the result is 0x001122334455.
            return BitConverter.ToInt64(new byte[2].Concat(addr.GetAddressBytes().TakeLast(6)).Reverse().ToArray(), 0);
        }

        /// <summary>
        /// Returns a list of strings which return all of the elements of string split into substrings of the size of the argument.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static List<string> SplitEvery(this string s, int size)
        {
            // The last piece is shorter when the length is not a multiple of size, e.g. "abcde" by
            // 2 gives "ab", "cd", "e".
            return s.Select((x, i) => i).Where(i => i % size == 0).Select(i => new string(s.Skip(i).Take(size).ToArray())).ToList();
        }

        /// <summary>
        /// Takes the last part of a enumerable list.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="N"></param>
        /// <returns></returns>
        public static IEnumerable<T> TakeLast<T>(this IEnumerable<T> source, int N)
        {
            // Math.Max keeps the skip count non-negative, so asking for more items than exist
            // returns the whole sequence.
            return source.Skip(Math.Max(0, source.Count() - N));
        }
    }
}
