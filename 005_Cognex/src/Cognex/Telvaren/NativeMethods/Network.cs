/*
 * Reads the local IPv4 address table through the Windows IP helper library and returns it as
 * managed rows. GetIpAddressTable first asks the native call for the buffer size it needs,
 * allocates that much unmanaged memory and calls again to fill it. It then copies each row out
 * before freeing the buffer. Any failure gives null rather than an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.NativeMethods
{
    [CLSCompliant(false)]
    public class Network
    {
       #region Config Manager constants
        private enum IPConfigConst : int {
            ERROR_INSUFFICIENT_BUFFER = 122,
            ERROR_BUFFER_OVERFLOW = 111,
            ERROR_SUCCESS = 0,
        }
        #endregion

        #region Native Method DLLs

        private const string IphlpapiDllName = "Iphlpapi.dll";

        #endregion

    #region Native Method Declarations
    [DllImport(IphlpapiDllName, CharSet = CharSet.Auto)]
    private static extern int GetIpAddrTable(IntPtr table, ref uint size, bool sort);
    
    /// <remarks>
    /// This structure is not in the CLSCompliant form, however it is only used
    /// Internally and does not affect the interface
    /// </remarks>
    [CLSCompliant(false)]
    public struct IpAddressRow
    {
      public uint dwAddr;
      public uint dwIndex;
      public uint dwMask;
      public uint dwBCastAddr;
      public uint dwReasmSize;
      private readonly ushort unused1;
      private readonly ushort unused2;
    }

    #endregion
    
    public static IpAddressRow[] GetIpAddressTable()
    {
      IpAddressRow[] array = null;
      uint size = 0;
      
      // A call with no buffer and a size of zero only reports, through size, how many bytes the
      // table needs.
      int result = GetIpAddrTable(IntPtr.Zero, ref size, true);
      
      switch(result)
      {
        case (int)IPConfigConst.ERROR_SUCCESS:
        case (int)IPConfigConst.ERROR_INSUFFICIENT_BUFFER:
          // Allocate memory and call GetIpAddrTable to retrieve the table
          IntPtr memory = Marshal.AllocHGlobal((int)size);
          try
          {
            result = GetIpAddrTable(memory, ref size, true);
            if (result != (int)IPConfigConst.ERROR_SUCCESS)
            {
              return null;   
            }
            
            // The buffer begins with a 4-byte row count, followed directly by the rows.
            int rows = Marshal.ReadInt32(memory);
            
            // Get a pointer to the first row
            IntPtr rowPointer = (IntPtr)( (long) memory + 4);
            array = new IpAddressRow[rows];
            for (int index = 0; index < rows; index ++)
            {
              array[index] = (IpAddressRow) Marshal.PtrToStructure(rowPointer, typeof(IpAddressRow));
              // Each row is 24 bytes (five uints and two ushorts), so with two rows they start at
              // offsets 4 and 28.
              rowPointer = (IntPtr)( (long) rowPointer + Marshal.SizeOf(typeof(IpAddressRow)));
            }
          }
          
          finally
          {
            // We must free the memory we received.
            Marshal.FreeHGlobal(memory);
          }
          return array;
        // Any other native result code ends here with null.
        default:
          return null;  
      }
    }
    }
}
