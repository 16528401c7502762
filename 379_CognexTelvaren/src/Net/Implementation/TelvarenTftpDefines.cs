using System;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Common Tftp defines.
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenTftpDefines
    {
        /// <summary>        
        /// We don't use this in TELVAREN, but this is the standard TFTP port value        
        /// </summary>        
        public const int DefaultPort = 69;

        /// <summary>
        /// The size of a TFTP data block; a shorter block ends the transfer.
        /// </summary>
        public const int BLOCK = 512;

        /// <summary>
        /// defines TFTP commands codes.
        /// </summary>
        public enum OpCodes : byte
        {
            /// <summary>
            /// Values 1 to 5 are the standard TFTP opcodes and 6 is the option acknowledgement; the
            /// byte base type keeps each within one byte.
            /// </summary>
            Unknown = 0,
            Read = 1,
            Write = 2,
            Data = 3,
            Ack = 4,
            Error = 5,
            OptionAck = 6
        } ;

        /// <summary>
        /// defines TFTP command errors.
        /// </summary>
        public enum ErrorCodes
        {
            /// <summary>
            /// Codes 0 to 7 are the standard TFTP error codes and are sent as written.
            /// </summary>
            TFTP_ERROR_UNDEFINED = 0,
            TFTP_ERROR_FILE_NOT_FOUND = 1,
            TFTP_ERROR_ACCESS_VIOLATION = 2,
            TFTP_ERROR_ALLOC_ERROR = 3,
            TFTP_ERROR_ILLEGAL_OP = 4,
            TFTP_ERROR_UNKNOWN_TID = 5,
            TFTP_ERROR_FILE_EXISTS = 6,
            TFTP_ERROR_INVALID_USER = 7
        }

        /// <summary>
        /// TFTP file format modes.
        /// </summary>
        public enum Modes
        {
            /// <summary>
            /// Unknown is a local placeholder, not a wire mode; the others map to the standard mode
            /// names.
            /// </summary>
            Unknown=0,
            NetAscii=1,  /* ASCII character set */
            Octet=2,     /* Raw 8-bit bytes */
            Mail=3,      /* Sent to a user as mail */
        } /* mode */

    }
}
