/*
 * Builds ISP messages in memory with a BinaryWriter that uses the session language's ISP encoding.
 * Until a MemoryStream is attached by the length constructor or by Compose, writes go to
 * Stream.Null. Compose starts each message with its Int16 type, optionally followed by Int16 flags
 * and an Int16 row and column. Strings are written as zero-padded fields of fixed byte width.
 * GetBuffer together with Position hands the bytes to IspSocket.SendBuffer.
 */
using System;
using System.Text;
using System.IO;
using Cognex.InSight.Internal.Resources;
using Cognex.Telvaren;
using System.Resources;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Writes ISP packets into a byte stream
    /// </summary>
    [Serializable]
    sealed internal class IspWriter : BinaryWriter, IDisposable
    {
        private MemoryStream ms;
        private readonly SolmetorInSightLanguage mLanguage;
        private IspMsgType mMsgType;
        private SolmetorCellLocation mLocation = SolmetorCellLocation.Invalid;

        public IspWriter(SolmetorInSightLanguage lang)
            : base(Stream.Null, IspEncoding.GetEncoding(lang))
        {
            mLanguage = lang;
        }

        public IspWriter(int len, SolmetorInSightLanguage lang)
            : this(lang)
        {
            // Used for the 176-byte logon record, where no message type header is written.
            ms = new MemoryStream(len);
            OutStream = ms;
        }

        public SolmetorInSightLanguage Language
        {
            get { return mLanguage; }
        }

        /// <summary>
        /// Each call replaces the stream, so the message starts empty and its first two bytes are
        /// the type.
        /// </summary>
        public void Compose(IspMsgType msgType, int len)
        {
            ms = new MemoryStream(len);
            OutStream = ms;
            Write((Int16)msgType);
            mMsgType = msgType;
        }

        public void Compose(IspMsgType msgType, Int16 flags, int len)
        {
            Compose(msgType, len);
            Write(flags);
        }

        public void Compose(IspMsgType msgType, Int16 flags, SolmetorCellLocation location, int len)
        {
            Compose(msgType, flags, len);
            Write((Int16)location.Row);
            Write((Int16)location.Column);
            // Only this overload assigns mLocation. Otherwise it holds the value left by an
            // earlier call or its default, Invalid.
            mLocation = location;
        }

        public int GetStringSize(string str)
        {
            return IspEncoding.GetEncoding(mLanguage).GetByteCount(str);
        }

        /// <summary>
        /// Drops characters until the encoded bytes fit in len. Each step removes half the excess,
        /// rounded up, but at least one. With a one-byte encoding, 20 characters into 16 go
        /// 20→18→17→16. The field is then written as exactly len bytes, zero-padded.
        /// </summary>
        public void Write(string str, int len)
        {
            int strCharLen = str.Length;
            System.Text.Encoding isp = IspEncoding.GetEncoding(mLanguage);
            char[] wchar = str.ToCharArray();

            int encodedLen;
            while ((encodedLen = isp.GetByteCount(wchar, 0, strCharLen)) > len)
            {
                strCharLen -= Math.Max(1, (int)Math.Ceiling((encodedLen - len) / 2d));
            }

            byte[] buffer = new byte[len];
            isp.GetBytes(str, 0, Math.Min(str.Length, strCharLen), buffer, 0);
            this.Write(buffer);
        }

        public void Write(string[] array, int length)
        {
            for (int i = 0; i < array.Length; i++)
            {
                Write(array[i], length);
            }
        }

        /// <summary>
        /// With sendBytes each value is cut to its low byte (300 becomes 44); otherwise each is
        /// written as a 4-byte Int32.
        /// </summary>
        public void Write(int[] array, bool sendBytes)
        {
            for (int i = 0; i < array.Length; i++)
            {
                if (sendBytes) Write(unchecked((byte)array[i]));
                else Write(array[i]);
            }
        }

        public void Write(bool[] array, bool sendBytes)
        {
            for (int i = 0; i < array.Length; i++)
            {
                if (sendBytes) Write(Convert.ToByte(array[i]));
                else Write(Convert.ToInt32(array[i]));
            }
        }

        public void WriteIP(string ip)
        {
            if (ip.Length == 0 || ip.Equals("..."))
            {
                Write(Resources.Strings.NL("0.0.0.0"), 16);
            }
            else
            {
                Write(ip, 16);
            }
        }

        /// <summary>
        /// Byte count of the current message. It requires a stream from Compose or the length
        /// constructor, since ms is null otherwise.
        /// </summary>
        public long Position
        {
            get { return ms.Position; }
        }

        public IspMsgType MessageType
        {
            get { return mMsgType; }
        }

        /// <summary>
        /// Returns the MemoryStream's whole internal array, which can be longer than the message,
        /// so callers pair it with Position.
        /// </summary>
        public byte[] GetBuffer()
        {
            return ms.GetBuffer();
        }

        public MessageSentEventArgs GetMessageSentEventArgs()
        {
            return new MessageSentEventArgs(mMsgType, mLocation, ms.GetBuffer(), (int) ms.Position);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            
            if (ms != null)
            {
                ms.Close();
                ms = null;
            }
        }
    }
}
