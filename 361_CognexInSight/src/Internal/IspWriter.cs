namespace Cognex.InSight.Internal
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Provides a binary writer customized to build an <see cref="IspMessage"/> to be
    /// sent to a In-Sight Vision System.
    /// </summary>
    [Serializable]
    internal sealed class IspWriter : BinaryWriter, IDisposable
    {

        #region Fields

        readonly SolmetorInSightLanguage mLanguage;
        MemoryStream ms;
        IspMsgType mMsgType;
        SolmetorCellLocation mLocation = SolmetorCellLocation.Invalid;

        #endregion

        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public IspWriter(SolmetorInSightLanguage lang)
            : base(Stream.Null, IspEncoding.GetEncoding(lang))
        {
            this.mLanguage = lang;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public IspWriter(int len, SolmetorInSightLanguage lang)
            : this(lang)
        {
            ms = new MemoryStream(len);
            OutStream = ms;
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Returns the current Language setting.
        /// </summary>
        public SolmetorInSightLanguage Language
        {
            get { return this.mLanguage; }
        }

        #endregion

        #region Operations

        /// <summary>
        /// Reinitializes the writer for composing a message with the given type and length, and writes that value
        /// into the buffer being composed.
        /// </summary>
        public void Compose(IspMsgType msgType, int len)
        {
            // Each Compose starts a new stream, so anything written before is dropped; len only
            // sets the initial capacity and does not limit the message size.
            ms = new MemoryStream(len);
            OutStream = ms;

            Write((short)msgType);

            mMsgType = msgType;
        }

        /// <summary>
        /// Reinitializes the writer for composing a message with the given type, flags, and length, and writes
        /// those values into the buffer being composed.
        /// </summary>
        public void Compose(IspMsgType msgType, short flags, int len)
        {
            Compose(msgType, len);

            Write(flags);
        }

        /// <summary>
        /// Reinitializes the writer for composing a message with the given type, flags, location and length, and writes
        /// those values into the buffer being composed.
        /// </summary>
        public void Compose(IspMsgType msgType, short flags, SolmetorCellLocation location, int len, bool multiSheetSupported)
        {
            Compose(msgType, flags, len);

            // The header order is type, flags, row, then column, each a 16-bit value; receivers
            // depend on this layout.
            this.Write((short)location.Row);

            if (multiSheetSupported)
            {
                // When sheets are supported, the sheet index and column share one 16-bit field;
                // otherwise only the column is sent and the sheet is not written.
                short combinedSheetColumn = (short)SolmetorCellLocation.CombineSheetColumn(location.Sheet.Index, location.Column);
                this.Write(combinedSheetColumn);
            }
            else
            {
                this.Write((short)location.Column);
            }

            mLocation = location;
        }

        /// <summary>
        /// Reinitializes the writer for composing a message with the given type, flags, location and length, and writes
        /// those values into the buffer being composed.
        /// </summary>
        public void Compose(IspMsgType msgType, short flags, SolmetorCellLocation location, int len)
        {
            // This overload always writes the combined sheet and column form.
            Compose(msgType, flags, location, len, true);
        }

        /// <summary>
        /// Returns the length in bytes of the argument when encoded with the current language
        /// setting. This value does not include the 'null' terminator.
        /// </summary>
        public int GetStringSize(String str)
        {
            // This uses the same encoding as Write(string, int), so the count matches the bytes
            // that method writes before padding.
            return IspEncoding.GetEncoding(this.mLanguage).GetByteCount(str);
        }

        /// <summary>
        /// Writes a string with the required length.
        /// </summary>
        /// <remarks>If the string is too long, it is truncated to ensure it fits within the specified length</remarks>
        public void Write(string str, int len)
        {
            int curLen = str.Length;
            int byteCount;

            Encoding enc = IspEncoding.GetEncoding(this.mLanguage);
            Char[] ca = str.ToCharArray();

            //
            // Truncate the string if it's too long
            //
            while ((byteCount = enc.GetByteCount(ca, 0, curLen)) > len)
            {
                // Each pass shortens by at least one char, or by half the byte overshoot rounded
                // up (e.g. 13 bytes vs len 8 drops 3 chars), so the loop ends even with multi-byte
                // chars. It can drop more than the minimum needed.
                curLen -= (int)Math.Max(1, Math.Ceiling(((float)byteCount - (float)len) / 2));
            }

            //
            // Encode to bytes with the target encoding.
            //
            byte[] encodedStr = new byte[len];
            // The array is allocated at full len and left zero-filled past the encoded bytes, so
            // the field always takes exactly len bytes and a string shorter than len is padded
            // with at least one zero byte.
            enc.GetBytes(str, 0, Math.Min(str.Length, curLen), encodedStr, 0);
            Write(encodedStr);
        }

        /// <summary>
        /// Writes a series of fixed length strings.
        /// </summary>
        public void Write(String[] array, int length)
        {
            for (int i = 0; i < array.Length; ++i)
            {
                Write(array[i], length);
            }
        }

        /// <summary>
        /// Writes an array of integers.
        /// </summary>
        public void Write(int[] array, bool sendBytes)
        {
            for (int i = 0; i < array.Length; ++i)
            {
                if (sendBytes)
                {
                    // The cast keeps only the low 8 bits, so values outside 0 to 255 wrap.
                    Write((byte)(array[i]));
                }
                else
                {
                    Write(array[i]);
                }
            }
        }

        /// <summary>
        /// Writes an array of bools.
        /// </summary>
        public void Write(bool[] array, bool sendBytes)
        {
            for (int i = 0; i < array.Length; ++i)
            {
                if (sendBytes)
                {
                    Write((byte)(array[i] ? 1 : 0));
                }
                else
                {
                    // Without sendBytes, each bool is sent as a 4-byte integer, 0 or 1.
                    Write(array[i] ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// Writes the specified IP value into the buffer.
        /// </summary>
        public void WriteIP(String ip)
        {
            if (ip.Length == 0 || ip.Equals("..."))
            {
                Write("0.0.0.0", 16);
            }
            else
            {
                Write(ip, 16);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the current position in the buffer being composed.
        /// </summary>
        public Int64 Position
        {
            get
            {
                return ms.Position;
            }
        }

        /// <summary>
        /// Returns the message type for the current buffer being composed.
        /// </summary>
        public IspMsgType MessageType
        {
            get { return mMsgType; }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns the data, and avoids the extra data duplication of ToArray.
        /// </summary>
        public byte[] GetBuffer()
        {
            // The returned array may hold unused capacity past Position, and later writes to the
            // stream change it.
            return ms.GetBuffer();
        }

        /// <summary>
        /// Returns a <see cref="MessageSentEventArgs"/> object that wraps the raw data,
        /// as well as, additional message processing information.
        /// </summary>
        public MessageSentEventArgs GetMessageSentEventArgs()
        {
            // The buffer is the stream's internal array, which may be longer than the message;
            // Position marks how many bytes are valid, so it must still sit at the end of the
            // message when this is called.
            return new MessageSentEventArgs(this.mMsgType, this.mLocation, this.ms.GetBuffer(), (int)this.ms.Position);
        }

        /// <summary>
        /// Disposes of this instance of the <see cref="IspWriter"/> class.
        /// </summary>
        /// <param name="disposing"><b>true</b> to dispose of additional resources.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // After Dispose, ms is null and the buffer accessors can no longer be used.
            if (this.ms != null)
            {
                this.ms.Close();
                this.ms = null;
            }
        }

        #endregion
    }
}
