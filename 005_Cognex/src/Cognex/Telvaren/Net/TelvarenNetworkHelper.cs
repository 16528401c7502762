using System;
using System.Globalization;
using System.Net;
using System.Text;

namespace Cognex.Telvaren.Net
{
    public class TelvarenNetworkHelper
    {
        /// <summary>
        /// Waits until the socket has received bytes not yet read, polling every 25 ms for at most
        /// the timeout; true if bytes are there.
        /// </summary>
        public static bool WaitForResponseBytes(System.Net.Sockets.Socket socket, int millisecondsTimeout)
        {
            for (int count = millisecondsTimeout; count >= 0; count -= 25)
            {
                System.Threading.Thread.Sleep(count >= 25 ? 25 : count);
                if (socket != null && socket.Available > 0)
                {
                    return true;
                }
            }
            return socket != null && socket.Available > 0;
        }

        /// <summary>
        /// Convert the string to an IPAddress instance.
        /// </summary>
        /// <param name="str">the value to convert.</param>
        /// <returns>the IPAddress instance if successful, otherwise IPAddress.Any.</returns>
        public static IPAddress ParseIPString(string str)
        {
            try
            {
                return str == null ? IPAddress.Any : IPAddress.Parse(str);
            }
            catch 
            {
                return IPAddress.Any;
            }
        }

        /// <summary>
        /// Convert the string to a uint IP based on the machine's endianness.
        /// </summary>
        /// <param name="str">the value to convert.</param>
        [CLSCompliant(false)]
        public static uint ParseIPStringToUint(string str)
        {
            //order is according to machine endianness
            return unchecked((uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ParseIPString(str).GetAddressBytes(), 0)));
        }

        /// <summary>
        /// Convert the string to an int IP based on the machine's endianness.
        /// </summary>
        /// <param name="str">the value to convert.</param>
        public static int ParseIPStringToInt(string str)
        {
            //order is according to machine endianness
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ParseIPString(str).GetAddressBytes(), 0));
        }

        /// <summary>
        /// Converts a long into a string without dashes.
        /// </summary>
        /// <param name="value">the value to convert.</param>
        /// <returns>Converted value.</returns>
        public static string MacIdLongToString(long value)
        {
            return value.ToString("X12");
        }

        /// <summary>
        /// Converts a long into a string with dashes.
        /// </summary>
        /// <param name="value">the value to convert.</param>
        /// <returns>Converted value.</returns>
        public static string MacIdLongToStringDashed(long value)
        {
            var dashSB = new StringBuilder(value.ToString("X12"));
            dashSB.Insert(10, new[] {'-'});
            dashSB.Insert(8, new[] {'-'});
            dashSB.Insert(6, new[] {'-'});
            dashSB.Insert(4, new[] {'-'});
            dashSB.Insert(2, new[] {'-'});

            return dashSB.ToString();
        }

        /// <summary>
        /// Converts a string into long
        /// </summary>
        /// <param name="value">the value to convert.</param>
        /// <returns>Converted value.</returns>
        public static long MacIdStringToLong(string value)
        {
            if (string.IsNullOrEmpty(value))
                return 0;

            if (value.Contains("-"))
            {
                var newValue = new StringBuilder();
                foreach (char c in value)
                {
                    if (c != '-') newValue.Append(c);
                }
                value = newValue.ToString();
            }
            return long.Parse(value, NumberStyles.HexNumber);
        }

        /// <summary>
        /// Compares MAC IDs represented by strings with and without dashes.
        /// </summary>
        /// <param name="lhs">first item to compare.</param>
        /// <param name="rhs">second item to compare.</param>
        /// <returns>true if are equal, false if not.</returns>
        public static bool CompareMacId(string lhs, string rhs)
        {
            return (MacIdStringToLong(lhs) == MacIdStringToLong(rhs));
        }

        public class MacIdComparer : System.Collections.Generic.IComparer<string>
        {
            #region Implementation of IComparer<in T>

            /// <summary>
            /// Compares string mac IDs.
            /// </summary>
            /// <param name="lhs">first item to compare.</param>
            /// <param name="rhs">second item to compare.</param>
            /// <returns>negative, zero or positive as lhs is less than, equal to or greater than rhs.</returns>
            public int Compare(string lhs, string rhs)
            {
                return MacIdStringToLong(lhs).CompareTo(MacIdStringToLong(rhs));
            }

            #endregion
        }
    }
}
