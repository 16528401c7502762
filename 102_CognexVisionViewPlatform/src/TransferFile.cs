/*
 * Holds a file path and a CRC kept as text. The constructors differ only in where the CRC comes
 * from, and the copy constructor duplicates both values.
 */
using Cognex.Telvaren.Diagnostics;

namespace Cognex.VisionView.Platform
	{
    /// <summary>
    /// Tx/Rx Backup/Restore objects
    /// </summary>
    public class TransferFile
        {
        public string FilePath { get; set; }
        public string FileCRC { get; set; }

        public TransferFile()
            {
            FilePath = string.Empty;
            // A default instance has an empty path and the CRC text "0" rather than nulls.
            FileCRC = "0";
            }
        public TransferFile( string filePath, Crc32 crc )
            {
            FilePath = filePath;
            FileCRC = string.Format( "{0}", crc.CrcValue );
            }
        public TransferFile( string filePath, int crc )
            {
            FilePath = filePath;
            // The {0} format gives the number's default text, so an int CRC of -5 becomes "-5".
            FileCRC = string.Format( "{0}", crc );
            }
        public TransferFile( TransferFile f )
            {
            FilePath = f.FilePath;
            FileCRC = f.FileCRC;
            }
        }
	}
