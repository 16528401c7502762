using System;
using System.IO;

namespace Cognex.Designer.Modbus.Internal.Devices.Adapters
{
    /// <summary>
    /// The Modbus TCP frame: MBAP header (transaction id, protocol id 0, length of unit id and PDU,
    /// unit id), then the PDU (function code and data), all words big-endian.
    /// </summary>
    internal static class ModbusTcpFrame
    {
        internal static byte[] Build(ushort transactionId, byte unitId, byte function, byte[] data)
        {
            byte[] frame = new byte[8 + data.Length];
            frame[0] = (byte)(transactionId >> 8);
            frame[1] = (byte)transactionId;
            frame[4] = (byte)((data.Length + 2) >> 8);
            frame[5] = (byte)(data.Length + 2);
            frame[6] = unitId;
            frame[7] = function;
            Array.Copy(data, 0, frame, 8, data.Length);
            return frame;
        }

        /// <summary>
        /// Reads one frame; returns its PDU, or null where the stream ended before a frame began.
        /// </summary>
        internal static byte[] Read(Stream stream, out ushort transactionId, out byte unitId)
        {
            byte[] header = new byte[7];
            if (!ReadAll(stream, header, true))
            {
                transactionId = 0;
                unitId = 0;
                return null;
            }

            transactionId = (ushort)((header[0] << 8) | header[1]);
            unitId = header[6];
            int length = ((header[4] << 8) | header[5]) - 1;
            if (header[2] != 0 || header[3] != 0 || length < 1)
            {
                throw new IOException("Not a Modbus TCP frame.");
            }

            byte[] pdu = new byte[length];
            ReadAll(stream, pdu, false);
            return pdu;
        }

        private static bool ReadAll(Stream stream, byte[] buffer, bool endAllowed)
        {
            int done = 0;
            while (done < buffer.Length)
            {
                int read = stream.Read(buffer, done, buffer.Length - done);
                if (read == 0)
                {
                    if (endAllowed && done == 0)
                    {
                        return false;
                    }

                    throw new EndOfStreamException();
                }

                done += read;
            }

            return true;
        }
    }
}
