namespace Cognex.InSight.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using Cognex.Telvaren.Serialization.Implementation;

    /// <summary>
    ///     Reads primitives in InSight ISP format from the underlying stream using a <see cref="T:
    ///     Cognex.InSight.Internal.IspEncoding" /> object. This class cannot be inherited.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class IspReader : BinaryReader
    {
        private readonly SolmetorInSightLanguage mLanguage;
        private readonly Encoding mEncoding;
        private readonly TelvarenMemoryStream mTelvarenMemoryStream;

        /// <summary>
        ///     Initializes a new instance of the <see cref="IspReader" /> class.
        /// </summary>
        /// <param name="ms">The input stream.</param>
        /// <param name="lang">The encoding.</param>
        /// <exception cref="ArgumentException">
        ///     The stream does not support reading, is null, or its position is negative.
        /// </exception>
        /// <exception cref="ArgumentNullException"><paramref name="ms"/> is null.</exception>
        public IspReader(Stream ms, SolmetorInSightLanguage lang)
            : base(ms, IspEncoding.GetEncoding(lang))
        {
            // Null for any other stream type; ReadLabel then reads the bytes itself.
            mTelvarenMemoryStream = ms as TelvarenMemoryStream;
            mLanguage = lang;
            // The same shared instance the base reader was given.
            mEncoding = IspEncoding.GetEncoding(mLanguage);
        }

        /// <summary>
        ///     Gets the text encoding language.
        /// </summary>
        /// <value> The text encoding language. </value>
        public SolmetorInSightLanguage Language
        {
            get
            {
                return mLanguage;
            }
        }

        /// <summary>
        /// Reads the label.
        /// </summary>
        /// <returns> The unformatted label. </returns>
        public string ReadLabel()
        {
            if (mTelvarenMemoryStream != null)
            {
                return mTelvarenMemoryStream.ReadString(mEncoding);
            }

            var bytes = new List<byte>();
            // Reads up to a zero byte. The terminator is consumed but not returned, and a leading
            // zero gives an empty label. BinaryReader.ReadByte throws EndOfStreamException if the
            // stream ends first.
            while (true)
            {
                var b = ReadByte();
                if (b == 0)
                {
                    break;
                }

                bytes.Add(b);
            }

            return mEncoding.GetString(bytes.ToArray(), 0, bytes.Count);
        }

        /// <summary>
        ///     Reads the color label.
        /// </summary>
        /// <param name="foreColor"> Color of the text. </param>
        /// <param name="backColor"> Color of the back. </param>
        /// <returns> The label without its leading color characters. </returns>
        public string ReadColorLabel(out Color foreColor, out Color backColor)
        {
            foreColor = Color.Empty;
            backColor = Color.Empty;
            var label = ReadLabel();
            int i;
            for (i = 0; i < Math.Min(2, label.Length); i++)
            {
                if (label[i] >= '\xE200' && label[i] <= '\xE2FF')
                {
                    backColor = SolmetorColorHelper.InSightToARGB((InSightColors)(label[i] & 0xFF));
                }
                else if (label[i] >= '\xE300' && label[i] <= '\xE3FF')
                {
                    foreColor = SolmetorColorHelper.InSightToARGB((InSightColors)(label[i] & 0xFF));
                }
                else
                {
                    break;
                }
            }

            if (i > 0)
            {
                label = label.Substring(i);
            }

            return label;
        }

        /// <summary>
        ///     Reads the location.
        /// </summary>
        /// <returns> The cell location. </returns>
        public SolmetorCellLocation ReadLocation()
        {
            var loc = ReadInt32();
            SolmetorCellLocation ret;
            // -1 denotes the property sheet.
            if (loc == -1)
            {
                ret = SolmetorCellLocation.PropertySheet;
            }
            else
            {
                // The low 16 bits are the signed row, and the high 16 bits, sign kept by >>, go to
                // SplitSheetColumn. For example, 0x00030005 gives row 5 and passes 3.
                int row = (short)loc;
                int colN, colI;
                SolmetorCellLocation.SplitSheetColumn(loc >> 16, out colN, out colI);
                ret = new SolmetorCellLocation(new SolmetorSheetDefinition(colN, string.Empty), row, colI);
            }

            return ret;
        }

        /// <summary>
        /// Pads the underlying stream to align to a 32 bit boundary. If the
        /// stream is already at 32 bit boundary, no padding occurs.
        /// </summary>
        public void ReadPadding()
        {
            // Align current position to 4 byte boundary.
            var fill = (int)BaseStream.Position & 3;
            // At position 13, fill is 1 and the stream advances 3 to 16. Setting Position requires
            // a seekable stream.
            if (fill != 0)
            {
                BaseStream.Position += 4 - fill;
            }
        }

        /// <summary>
        /// Fills the int buff.
        /// </summary>
        /// <param name="intBuffer"> The int buffer. </param>
        /// <param name="readBytes"> if set to <c>true</c> read bytes. </param>
        /// <returns> True if sucessful. </returns>
        public bool FillIntBuff(int[] intBuffer, bool readBytes)
        {
            return FillIntBuff(intBuffer, 0, intBuffer.Length, readBytes);
        }

        /// <summary>
        /// Fills the int buff.
        /// </summary>
        /// <param name="intBuffer"> The int buffer. </param>
        /// <param name="index"> The index. </param>
        /// <param name="length"> The length. </param>
        /// <param name="readBytes"> if set to <c>true</c> read bytes. </param>
        /// <returns> True if sucessful. </returns>
        public bool FillIntBuff(int[] intBuffer, int index, int length, bool readBytes)
        {
            // Returns false without reading for null, negative values, or a range past the array
            // end.
            if (intBuffer == null || index < 0 || length < 0)
            {
                return false;
            }

            if (intBuffer.Length < index + length)
            {
                return false;
            }

            if (readBytes)
            {
                // Read bits as integers
                for (var i = index; i < index + length; i++)
                {
                    // One byte per entry, so each value is 0-255.
                    intBuffer[i] = ReadByte();
                }
            }
            else
            {
                // Read integers
                for (var i = index; i < index + length; i++)
                {
                    // Four bytes per entry, little-endian as BinaryReader reads them.
                    intBuffer[i] = ReadInt32();
                }
            }

            return true;
        }

        /// <summary>
        /// Fills the bool buff.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns>True if sucessful.</returns>
        public bool FillBoolBuff(bool[] array)
        {
            if (array == null)
            {
                return false;
            }

            // Each flag occupies four bytes, and only a value of exactly 1 is true.
            for (var i = 0; i < array.Length; i++)
            {
                // Read 32 bits but only set a bool in the list
                array[i] = ReadInt32() == 1;
            }

            return true;
        }

        /// <summary>
        /// Fills the string buff.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="len">The maximum length of the string (This should be known when you call this function).</param>
        /// <returns>True if sucessful.</returns>
        public bool FillStringBuff(string[] array, int len)
        {
            if (array == null)
            {
                return false;
            }

            for (var i = 0; i < array.Length; i++)
            {
                array[i] = ReadString(len);
            }

            return true;
        }

        /// <summary>
        ///     Reads a fixed with string (not auto sizing as in BinaryReader, as in ISP).
        /// </summary>
        /// <param name="len"> Length of the string (in bytes).</param>
        /// <returns> The string read. </returns>
        public string ReadString(int len)
        {
            // Consumes all len bytes (fewer only at end of stream), so the next field starts after
            // the full width. The text stops at the first zero.
            var bytes = ReadBytes(len);
            int i;

            for (i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] == 0)
                {
                    break;
                }
            }

            return mEncoding.GetString(bytes, 0, i);
        }
    }
}
