/*
 * Holds the buffered half of IspWriter: a BinaryWriter whose output goes to Stream.Null until the
 * sized constructor or Compose installs a fresh MemoryStream. Position and GetBuffer then expose
 * what has been written. Strings are written as fixed-size fields in the language's encoding,
 * truncated to fit and padded with zero bytes. Callers pair GetBuffer with Position, because the
 * array can be longer than the data.
 */
using System.IO;
using System.Text;
using System;

using InSightEncoding = Cognex.InSight.FirmwareUpdate.Internal.InSightEncoding;
namespace Cognex.Launcher.Sdk.InSight.Internal
{
    internal sealed partial class IspWriter
    {
        private readonly CognexLanguage mLanguage;
        private MemoryStream ms;
        private IspMsgType mMsgType;

        /// <summary>
        /// Writes made before a MemoryStream is installed go to Stream.Null and are discarded.
        /// </summary>
        internal IspWriter(CognexLanguage lang)
            : base(Stream.Null, InSightEncoding.GetEncoding(lang))
        {
            mLanguage = lang;
        }

        internal IspWriter(int len, CognexLanguage lang)
            : this(lang)
        {
            ms = new MemoryStream(len);
            OutStream = (Stream)ms;
        }

        internal CognexLanguage Language
        {
            get { return mLanguage; }
        }

        //reset the MemoryBuffer and write out the ISP message type and length into it
        internal void Compose(IspMsgType msgType, int len)
        {
            // Starts a new buffer, dropping anything composed earlier; len is only the initial
            // capacity, and only the message type is written.
            ms = new MemoryStream(len);
            OutStream = (Stream)ms;
            Write((short)msgType);
            mMsgType = msgType;
        }

        internal void Compose(IspMsgType msgType, short flags, int len)
        {
            Compose(msgType, len);
            Write(flags);
        }

        //return string size in bytes (for byte arrays)
        internal int GetStringSize(String str)
        {
            Encoding encoding = InSightEncoding.GetEncoding(mLanguage);
            return encoding.GetByteCount(str);
        }

        /// <summary>
        /// Shrinks the character count until the encoded bytes fit in len, removing half the excess
        /// bytes per step. Ten 2-byte characters with len 16 give 20 &gt; 16, so newLen drops by 2
        /// to 8 and the loop stops at 16 bytes. Exactly len bytes are always written.
        /// </summary>
        internal void Write(String str, int len)
        {
            int newLen = str.Length;
            int byteCount;

            Encoding encoding = InSightEncoding.GetEncoding(mLanguage);
            char[] chars = str.ToCharArray();

            while ((byteCount = encoding.GetByteCount(chars, 0, newLen)) > len)
                newLen -= Math.Max(1, (int)Math.Ceiling((byteCount - len) / 2.0));

            byte[] bytes = new byte[len];

            encoding.GetBytes(str, 0, Math.Min(str.Length, newLen), bytes, 0);

            Write(bytes);
        }

        //write an array of strings to the stream
        internal void Write(String[] array, int length)
        {
            for (int i = 0; i < array.Length; ++i)
                Write(array[i], length);
        }

        internal long Position
        {
            get { return ms.Position; }
        }

        internal IspMsgType MessageType
        {
            get { return mMsgType; }
        }

        internal byte[] GetBuffer()
        {
            return ms.GetBuffer();
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (ms != null)
            {
                ms.Close();
                ms = null;
            }
        }

        #endregion
    }
}
