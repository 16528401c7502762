using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Remoting.Implementation
{
    partial struct TelvarenUaTcpDataMessageHeader
    {
        /// <summary>
        /// Writes the 36 header bytes, in the layout the receiving stream reads them back in, to the
        /// front of the buffer.
        /// </summary>
        public unsafe void ToBuffer(byte[] buffer)
        {
            fixed (TelvarenUaTcpDataMessageHeader* header = &this)
                Marshal.Copy(new System.IntPtr(header), buffer, 0, sizeof(TelvarenUaTcpDataMessageHeader));
        }
    }
}
