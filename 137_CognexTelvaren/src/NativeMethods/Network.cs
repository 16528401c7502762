using System;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.NativeMethods
{
    /// <summary>
    /// Helper class used to get information about machine network adapters.
    /// </summary>
    /// <remarks>
    /// This class is for Cognex internal use only.
    /// </remarks>
    [CLSCompliant(false)]
    public class Network
    {
        /// <summary>
        /// Win32 status codes that GetIpAddrTable can return; 122 and 111 both mean the supplied
        /// buffer was too small and the needed size has been written back.
        /// </summary>
        private enum IPConfigConst {
            ERROR_INSUFFICIENT_BUFFER = 122,
            ERROR_BUFFER_OVERFLOW = 111,
            ERROR_SUCCESS = 0
        }
        /// <summary>
        /// Resolved by the loader from the system path; the IP Helper API lives here.
        /// </summary>
        private const string IphlpapiDllName = "Iphlpapi.dll";

        /// <summary>Winsock I/O control codes: SIO_UDP_CONNRESET = _WSAIOW(IOC_VENDOR, 12).</summary>
        public enum SIO { UDP_CONNRESET = unchecked((int)0x9800000C) }

        //  DWORD GetIpAddrTable(      PMIB_IPADDRTABLE pIpAddrTable,      PULONG            pdwSize,      BOOL              bOrder
        [DllImport(IphlpapiDllName, CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetIpAddrTable(IntPtr table, ref int size, bool sort);

        /// <summary>
        /// This structure describes an IP address row, part of the IP Address table which
        /// is returned when calling GetIpAddressTable.  An instance of this structure describes a single IP address
        /// known to this machine.
        /// </summary>
        [CLSCompliant(false)]
        public struct IpAddressRow
        {
            /// <summary>
            /// The IPv4 address mapped to 32 bits.
            /// </summary>
            public uint dwAddr;

            /// <summary>
            /// The one based index of this address.  This index matches that of other Windows API's.
            /// </summary>
            public uint dwIndex;

            /// <summary>
            /// The subnet mask for the IPv4 network address.
            /// </summary>
            public uint dwMask;

            /// <summary>
            /// The IPv4 broadcast address. An IPv4 broadcast address is an address on the local
            /// network (subnet) for broadcasting IPv4 datagrams.
            /// The value of the IPv4 broadcast address is 255.255.255.255, or the all-ones
            /// IPv4 address. For reasons of backward compatibility with IPv4 hosts that cannot
            /// interpret the all-ones IPv4 address as a broadcast address, the value of the
            /// IPv4 broadcast address can be obtained from the host portion of the IPv4 address.
            /// When this member is one (1), the IPv4 broadcast address is 255.255.255.255.
            /// When this member is zero (0), the IPv4 broadcast address is address in which
            /// the host portion of the IPv4 address contains all zeros (for example, 10.1.1.0
            /// or 192.168.1.0).
            /// </summary>
            public uint dwBCastAddr;

            /// <summary>
            /// The maximum reassembly size of incoming IPv4 datagram fragments.
            /// </summary>
            public uint dwReasmSize;

            /// <summary>
            /// This value is currently unused and should be ignored.
            /// </summary>
            public ushort unused1;

            /// <summary>
            /// The type of IP address indicated by this structure.
            /// </summary>
            /// <remarks>
            /// The value of this member can be a combination of the
            /// following values:
            ///
            /// <list type="table">
            /// <listheader>
            ///     <term>Value</term>
            ///     <description>Description</description>
            /// </listheader>
            /// <item>
            ///     <term>BIND_ADDR</term>
            ///     <description>The address is manually configured.</description>
            /// </item>
            /// <item>
            ///     <term>DISCONNECTED_ADDR</term>
            ///     <description>The address is disconnected.</description>
            /// </item>
            /// <item>
            ///     <term>DYNAMIC_ADDR</term>
            ///     <description>The address is created dynamically.</description>
            /// </item>
            /// <item>
            ///     <term>REGISTERED_ADDR</term>
            ///     <description>The address was obtained from a dynamic log</description>
            /// </item>
            /// </list>
            /// </remarks>
            public ushort wType;
        }

        /// <summary>
        /// Retrieves an array of IP addresses known to the system.  Each instance of IpAddressRow describes
        /// a single IP address.
        /// </summary>
        public static IpAddressRow[] GetIpAddressTable()
        {
            // Stays null unless the second native call succeeds, so callers must handle a null
            // table as well as an empty one.
            IpAddressRow[] result = null;
            // Zero forces the first call to report the required byte count instead of filling
            // anything.
            int bufSize = 0;

            // First pass only asks for the size; the third argument requests the table sorted by
            // address.
            int retVal = GetIpAddrTable(IntPtr.Zero, ref bufSize, true);

            // ERROR_BUFFER_OVERFLOW is declared but not listed here, so a sizing call that returns
            // it falls through to the final null.
            switch (retVal)
            {
                // Success on the sizing pass can occur when the table is empty; the buffer is
                // still allocated and read as a count of zero.
                case (int)IPConfigConst.ERROR_SUCCESS:
                // The normal path: bufSize now holds the bytes the table needs.
                case (int)IPConfigConst.ERROR_INSUFFICIENT_BUFFER:

                    //  typedef struct _MIB_IPADDRROW {
                    //      IPADDR dwAddr;
                    //      DWORD dwIndex;
                    //      DWORD dwMask;
                    //      DWORD dwBCastAddr;
                    //      DWORD dwReasmSize;
                    //      USHORT unused1;
                    //      USHORT wType;
                    //  } MIB_IPADDRROW, *PMIB_IPADDRROW;

                    // MIB_IPADDRTABLE is defined as follows
                    //  typedef struct _MIB_IPADDRTABLE {
                    //      DWORD dwNumEntries;
                    //      MIB_IPADDRROW table[ANY_SIZE];
                    //  } MIB_IPADDRTABLE, *PMIB_IPADDRTABLE;

                    IntPtr pTable = Marshal.AllocHGlobal(bufSize);

                    // The unmanaged buffer must be released on every exit, including the early
                    // null return and any marshalling exception.
                    try
                    {
                        // The table can grow between the two calls, in which case this returns a
                        // non-success code and the method gives up rather than retrying.
                        retVal = GetIpAddrTable(pTable, ref bufSize, true);
                        if (retVal != (int)IPConfigConst.ERROR_SUCCESS)
                        {
                            // The finally block still frees the buffer before this return
                            // completes.
                            return null;
                        }

                        // The first DWORD of MIB_IPADDRTABLE is the row count.
                        int numberOfEntries = Marshal.ReadInt32(pTable);

                        // Rows start right after the 4-byte count; ToInt64 keeps the arithmetic
                        // correct on 64-bit processes.
                        IntPtr currentPtr = new IntPtr(pTable.ToInt64() + 4);

                        // A count of zero yields an empty array, not null.
                        result = new IpAddressRow[numberOfEntries];

                        for (int index = 0; index < numberOfEntries; ++index)
                        {
                            // Each row is copied into a managed struct, so the result stays valid
                            // after the buffer is freed.
                            result[index] = (IpAddressRow)Marshal.PtrToStructure(currentPtr, typeof(IpAddressRow));
                            // Stride is the marshalled row size, 24 bytes for five uints and two
                            // ushorts, so row n begins at offset 4 + 24n.
                            currentPtr = new IntPtr(currentPtr.ToInt64() + Marshal.SizeOf(typeof(IpAddressRow)));
                        }
                    }
                    finally
                    {
                        // Only memory from AllocHGlobal is freed here; the returned rows are
                        // independent copies.
                        Marshal.FreeHGlobal(pTable);
                    }
                    // Reached only after a successful second call; result holds one entry per
                    // table row.
                    return result;
            }
            // Any other status from the sizing call, such as an invalid parameter, ends up here as
            // null.
            return null;
        }
    }
}
