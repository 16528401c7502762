/*
 * Reads host-table data from an IspReader in fixed layouts, advancing the reader without keeping
 * anything in fields.
 */
using System;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    [Serializable]
    internal sealed class SolmetorHostTableCollection
    {
        /// <summary> Maximum length of host or unit label. </summary>
        public const int MaxNameLength = 63;

        /// <summary>
        /// ReadBinary reads this many name fields, then this many address fields.
        /// </summary>
        public const int MaxHostTableEntries = 32;

        #region Construction

        public SolmetorHostTableCollection()
        {
        }

        /// <summary>
        /// Reads only the count-prefixed record list; ReadBinary is a separate call.
        /// </summary>
        internal SolmetorHostTableCollection(IspReader br)
        {
            ReadBinaryHostNames(br);
        }

        #endregion

        #region Serialization

        // Binary version
        internal void ReadBinary(IspReader br)
        {
            var hostNames = new string[MaxHostTableEntries];
            var hostAddrs = new string[MaxHostTableEntries];

            int i;
            for (i = 0; i < MaxHostTableEntries; i++)
            {
                // Name fields are 64 wide, one more than MaxNameLength.
                hostNames[i] = br.ReadString(64);
            }

            var nextString = string.Empty;

            for (var j = 0; j < MaxHostTableEntries; j++)
            {
                nextString = br.ReadString(16);
                // An all-zero address becomes an empty string, so unset slots read as "".
                nextString = nextString.Equals("0.0.0.0") ? "" : nextString;
                hostAddrs[j] = nextString;
            }
        }

        /// <summary> Reads collection from binary stream. </summary>
        private void ReadBinaryHostNames(IspReader br)
        {
            // The version is read and ignored; nothing branches on it.
            br.ReadInt16(); // handle version

            // A count of zero or less skips the loop.
            var connectionSetSize = br.ReadInt32();
            for (var i = 0; i < connectionSetSize; i++)
            {
                // Each record is one byte, a 16-wide string, then a label.
                br.ReadByte();
                br.ReadString(16);
                br.ReadLabel();
            }
        }

        #endregion // Serialization
    }
}
