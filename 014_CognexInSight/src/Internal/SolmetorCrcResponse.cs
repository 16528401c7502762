/*
 * Holds a dirty flag and a CRC read from a binary response. ReadBinary discards a 16-bit value and
 * two 32-bit values. It then treats any nonzero fourth field as dirty and keeps the unsigned CRC's
 * bits as an int.
 */
namespace Cognex.InSight.Internal
{
    [System.Runtime.InteropServices.GuidAttribute("D59F686D-D978-4A4E-8FA4-7B3C14618987")]
    public class SolmetorCrcResponse
    {
        private bool mDirty;
        private int mCrc;

        public SolmetorCrcResponse()
        {

        }

        public bool IsDirty
        {
            get { return mDirty; }
        }

        public int Crc
        {
            get { return mCrc; }
        }

        internal void ReadBinary(IspReader reader)
        {
            reader.ReadInt16();
            reader.ReadInt32();
            reader.ReadInt32();
            mDirty = reader.ReadInt32() != 0;
            mCrc = (int)reader.ReadUInt32();
        }
    }
}
