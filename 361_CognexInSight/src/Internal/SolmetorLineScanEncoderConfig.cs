/*
 * Holds the two line-scan encoder settings and converts them to and from a fixed 24-byte binary
 * record. The record is one byte for the type, one byte for the direction, then 22 bytes of
 * padding.
 */
using System.Runtime.InteropServices;
using Cognex.Telvaren.Core;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorLineScanEncoderConfig
    {
        public SolmetorLineScanEncoderType EncoderType;
        public SolmetorLineScanEncoderDirection EncoderDir;

        public SolmetorLineScanEncoderConfig()
        {
        }

        internal void ReadBinary(IspReader reader)
        {
            this.EncoderType = (SolmetorLineScanEncoderType)reader.ReadByte();
            this.EncoderDir = (SolmetorLineScanEncoderDirection)reader.ReadByte();
            // The 22 padding bytes are read and discarded so the reader ends after the whole
            // record, where HandleLineScanResponse reads the statistics block next.
            reader.ReadBytes(22);
        }

        internal void WriteBinary(IspWriter writer)
        {
            writer.Write((byte)this.EncoderType);
            writer.Write((byte)this.EncoderDir);
            writer.Write(new byte[22]);
        }

        internal static void WriteBinaryDefaults(IspWriter writer)
        {
            // Writes the same 24-byte layout with both enum bytes zero, for commands that carry no
            // configuration.
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write(new byte[22]);
        }
    }
}
