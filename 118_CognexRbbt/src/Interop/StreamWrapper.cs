using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Cognex.Rbbt.Interop
{
    public class StreamWrapper
    {

        private Stream _stream;

        /// <summary>
        /// These fields hold the delegates for the wrapper's lifetime. Native code gets only raw
        /// function pointers, and those do not keep a delegate from being collected.
        /// </summary>
        private StreamRead _streamReadDel;
        private StreamWrite _streamWriteDel;

        public StreamWrapper(Stream stream)
        {
            _stream = stream;
            _streamReadDel = Read;
            _streamWriteDel = Write;
            // A direction the stream does not support is passed as a null pointer, so native code
            // must check for zero before calling it.
            Data = new StreamData{ReadDelegatePtr = _stream.CanRead?Marshal.GetFunctionPointerForDelegate(_streamReadDel):IntPtr.Zero,
                                  WriteDelegatePtr = _stream.CanWrite?Marshal.GetFunctionPointerForDelegate(_streamWriteDel):IntPtr.Zero};
        }

        public StreamData Data { get; }

        /// <summary>
        /// The write method called by cpp code.
        /// </summary>
        public int Write(IntPtr address, int size)
        {
            try
            {
                // A negative size throws here and is reported as -1.
                var buffer = new byte[size];
                Marshal.Copy(address, buffer, 0, size);
                _stream.Write(buffer, 0, size);
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// The read method called by the cpp code.
        /// </summary>
        public unsafe int Read(IntPtr address, int size)
        {
            try
            {
                var buffer = new byte[size];
                // Returns the number of bytes actually copied, which may be less than size; 0
                // means end of stream. Native code must provide at least size writable bytes at
                // address.
                int n=_stream.Read(buffer,0,size);
                var ptr = (byte*)address.ToPointer();
                for (int i=0;i<n;i++)
                {
                    *ptr++ = buffer[i];
                }
                return n;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Passes a <see cref="StreamWrapper" /> as the underlying <see cref="StreamData" />.
        /// This is useful for passing the <see cref="StreamData" /> as an argument to functions
        /// expecting a <see cref="StreamData" /> as an argument.
        /// </summary>
        /// <param name="wrapper"> The StreamWrapper to convert. </param>
        /// <returns> A reference to the wrapped StreamData. </returns>
        public static implicit operator StreamData(StreamWrapper wrapper)
        {
            return wrapper.Data;
        }
    }
}
