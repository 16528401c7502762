using System;
using System.Linq;
using System.Text;

namespace Cognex.DataMan.CogNamer
{
    /// <summary>
    /// For embedding language-ID into the encoded tokens.
    /// WARNING: Remove this record right after the first block of decoded/encoded data.
    /// </summary>
    public class LanguageIDRecord : CogNamerRecord
    {
        #region Public Properties

        // The language identifier field.
        public string LanguageID { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Every public constructor chains here, so Type is always LanguageID and LanguageID starts
        /// as an empty string rather than null.
        /// </summary>
        private LanguageIDRecord()
        {
            Type = RecordType.LanguageID;
            LanguageID = "";
        }

        /// <summary>
        /// Constructor used in CogNamerSerializer when deserializing a new instance instance.
        /// </summary>
        public LanguageIDRecord(string languageId) : this()
        {
            LanguageID = languageId;
        }

        /// <summary>
        /// Constructor used in CogNamerSerializer when deserializing a new instance instance from
        /// an array of bytes in ASCII.
        /// </summary>
        /// <param name="recordBytes">
        /// The byte array containing the Language ID encoded in ASCII.
        /// </param>
        public LanguageIDRecord(byte[] recordBytes) : this()
        {
            // The whole array is taken as the identifier, because the record carries no length
            // prefix of its own.
            LanguageID = CogNamerSerializer.GetStringFromAllInputBytes(recordBytes);
        }

        #endregion

        public override void Serialize(System.IO.MemoryStream output)
        {
            // The value is written without a length, since the record framing around it bounds it.
            byte[] value = CogNamerSerializer.GetBytesWithoutLength(LanguageID);

            CogNamerRecord.Serialize(Type, value, output);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(500);
            // AppendFormat treats braces as format markers, so "{{" and "}}" are the escapes that
            // emit a literal "{" and "}"; a single brace would throw a FormatException.
            sb.AppendFormat("LanguageIDRecord={{");
            sb.AppendFormat("LanguageID={0}", LanguageID);
            sb.AppendFormat("}}");
            return sb.ToString();
        }

    } // end class LanguageIDRecord

} // end namespace Cognex.DataMan.CogNamer
