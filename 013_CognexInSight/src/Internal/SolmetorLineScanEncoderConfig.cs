namespace Cognex.InSight.Internal
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class SolmetorLineScanEncoderConfig
    {
        public SolmetorLineScanEncoderType EncoderType;
        public SolmetorLineScanEncoderDirection EncoderDir;

        /// <summary>
        /// Read from a binary ISP stream
        /// </summary>
        internal void ReadBinary(IspReader reader)
        {
            // Each field is one byte on the wire.
            EncoderType = (SolmetorLineScanEncoderType)reader.ReadByte();
            EncoderDir = (SolmetorLineScanEncoderDirection)reader.ReadByte();

            // Skips the 22 reserved bytes so the record stays 24 bytes long.
            reader.ReadBytes(22);
        }

        /// <summary>
        /// Write to a binary ISP stream
        /// </summary>
		internal void WriteBinary(IspWriter writer)
		{
            writer.Write((byte)EncoderType);
            writer.Write((byte)EncoderDir);
            // Two bytes of data plus 22 bytes of padding make the fixed 24-byte record that
            // ReadBinary expects.
            writer.Write(new byte[22]);  //this write is meant to serve as padding so if new params are added, the data structure size doesn't change
		}

        /// <summary>
        /// Make a binary config matching what ISP looks for when defaulting
        /// </summary>
        internal static void WriteBinaryDefaults(IspWriter writer)
        {
            // Zero type and direction with the same 24-byte layout as WriteBinary.
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write(new byte[22]);  
        }

	}
}
