using System;
using System.Text;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Intellect.Internal
{
    /// <summary>
    /// This class handles the transmission of binary data to/from the CXP
    /// imaging / python subsystems.
    /// </summary>
    /// 
    /// <typeparam name="None">
    /// This class is thread-safe (see <see cref="TelvarenDevice"/> and <a
    /// href="docId:8659be88-53c6-4a68-98e5-d7124e624fcf">Multithreading Overview</a> for
    /// more information).
    /// </typeparam>
    internal class TelvarenIntellectBinaryWriter
    {
        #region Private members

        /// <summary>
        /// Internal buffer large enough for all expected commands.
        /// </summary>
        private byte[] _buffer = new byte[2100];
        private int _bytesToSend = 0;
        private const int _maxSendTime = 5000;
        private TelvarenIntellectSocket _connectionSocket;

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Constructs this class.
        /// </summary>
        /// 
        /// <param name="socket">
        /// The socket to use for communication with the device.
        /// </param>
        /// 
        /// <exception cref="ArgumentNullException">
        /// Thrown if parameter 'socket' is null.
        /// </exception>
        public TelvarenIntellectBinaryWriter(TelvarenIntellectSocket socket)
        {
            if (socket == null) throw new ArgumentNullException("socket");
            _connectionSocket = socket;
        }

        #endregion

        #region Internal members

        /// <summary>
        /// Writes the specified string to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// The string to write.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WriteString(string value)
        {
            int byteCount = Encoding.UTF8.GetByteCount(value);
            if (_bytesToSend + 4 + byteCount > _buffer.Length)
                throw new TelvarenCommunicationException();
            Encoding.UTF8.GetBytes(value, 0, value.Length,
                _buffer, _bytesToSend + 3);
            _bytesToSend += byteCount;
        }

        /// <summary>
        /// Writes the specified string to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// The string to write or null (in that case nothing will be written).
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WriteStringIfNotNull(string value)
        {
            if (value != null) WriteString(value);
        }

        /// <summary>
        /// Writes a quoted string to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// The string to write.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WriteQuotedString(string value)
        {
            string quotedString = "\"";
            for (int i = 0; i < value.Length; i++)
            {
                char nextC = value[i];
                switch (nextC)
                {
                    case '\'':  quotedString += "\\'"; break;
                    case '\r': quotedString += "\\r"; break;
                    case '\n': quotedString += "\\n"; break;
                    case '\t': quotedString += "\\t"; break;
                    case '\\': quotedString += "\\\\"; break;
                    case '"': quotedString += "\\q"; break;
                    case ',': quotedString += "\\c"; break;
                    default: quotedString += nextC; break;
                }
            }
            quotedString += '"';
            WriteString(quotedString);
        }

        /// <summary>
        /// Writes a encrypted string to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// The string to encrypt and write.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WriteEncryptedString(string value)
        {
            string encryptedString = "";
            byte[] valueBytes = Encoding.UTF8.GetBytes(value);
            for (int i = 0; i < valueBytes.Length; i++)
            {
                byte encrypted = (byte)((((valueBytes[i] + 64) ^ 53) + i) & 0x7F);
                string hexValueString = encrypted.ToString("X2");
                encryptedString += hexValueString;
            }
            WriteString(encryptedString);
        }

        /// <summary>
        /// Writes the '+'/'-' sign to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// '+' if true and '-' if false.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WritePlusMinus(bool value)
        {
            if (_bytesToSend + 4 + 1 > _buffer.Length)
                throw new TelvarenCommunicationException();
            _buffer[_bytesToSend + 3] = value ? (byte)'+' : (byte)'-';
            _bytesToSend += 1;
        }

        /// <summary>
        /// Writes a single byte to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// The byte to write.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WriteInt8(sbyte value)
        {
            if (_bytesToSend + 4 + 1 > _buffer.Length)
                throw new TelvarenCommunicationException();
            _buffer[_bytesToSend + 3] = (byte)value;
            _bytesToSend += 1;
        }
        /// <summary>
        /// Writes a single byte to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// The boolean value to write as a byte.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WriteInt8(bool value)
        {
            WriteInt8(value ? (sbyte)1 : (sbyte)0);
        }

        /// <summary>
        /// Writes a single byte to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// The byte to write.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WriteUInt8(byte value)
        {
            if (_bytesToSend + 4 + 1 > _buffer.Length)
                throw new TelvarenCommunicationException();
            _buffer[_bytesToSend + 3] = value;
            _bytesToSend += 1;
        }

        /// <summary>
        /// Writes a single byte to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// The boolean value to write as a byte.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WriteUInt8(bool value)
        {
            WriteUInt8(value ? (byte)1 : (byte)0);
        }

        /// <summary>
        /// Writes a single byte to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// The char value to write as a byte.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WriteUInt8(char value)
        {
            WriteUInt8((byte)value);
        }


        /// <summary>
        /// Writes a 2 byte value to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// The number to write.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WriteInt16(short value)
        {
            if (_bytesToSend + 4 + 2 > _buffer.Length)
                throw new TelvarenCommunicationException();
            _buffer[_bytesToSend + 3] = (byte)((value & 0xFF00) >> 8);
            _buffer[_bytesToSend + 4] = (byte)(value & 0xFF);
            _bytesToSend += 2;
        }

        /// <summary>
        /// Writes a 2 byte value to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// The number to write.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WriteUInt16(ushort value)
        {
            if (_bytesToSend + 4 + 2 > _buffer.Length)
                throw new TelvarenCommunicationException();
            _buffer[_bytesToSend + 3] = (byte)((value & 0xFF00) >> 8);
            _buffer[_bytesToSend + 4] = (byte)(value & 0xFF);
            _bytesToSend += 2;
        }

        /// <summary>
        /// Writes a 4 byte value to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// The number to write.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WriteInt32(int value)
        {
            if (_bytesToSend + 4 + 4 > _buffer.Length)
                throw new TelvarenCommunicationException();
            _buffer[_bytesToSend + 3] = (byte)((value & 0xFF000000) >> 24);
            _buffer[_bytesToSend + 4] = (byte)((value & 0xFF0000) >> 16);
            _buffer[_bytesToSend + 5] = (byte)((value & 0xFF00) >> 8);
            _buffer[_bytesToSend + 6] = (byte)(value & 0xFF);
            _bytesToSend += 4;
        }

        /// <summary>
        /// Writes a 4 byte value to the buffer.
        /// </summary>
        /// 
        /// <param name="value">
        /// The number to write.
        /// </param>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not enough space in the buffer.
        /// </exception>
        public void WriteUInt32(uint value)
        {
            if (_bytesToSend + 4 + 4 > _buffer.Length)
                throw new TelvarenCommunicationException();
            _buffer[_bytesToSend + 3] = (byte)((value & 0xFF000000) >> 24);
            _buffer[_bytesToSend + 4] = (byte)((value & 0xFF0000) >> 16);
            _buffer[_bytesToSend + 5] = (byte)((value & 0xFF00) >> 8);
            _buffer[_bytesToSend + 6] = (byte)(value & 0xFF);
            _bytesToSend += 4;
        }

        /// <summary>
        /// Resets the number of bytes to send to zero.
        /// </summary>
        /// 
        /// <seealso cref="_bytesToSend"/>
        public void ClearBuffer()
        {
            _bytesToSend = 0;
        }

        /// <summary>
        /// Sends the currently buffered data on the socket.
        /// </summary>
        /// 
        /// <seealso cref="ClearBuffer"/>
        /// 
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not data was really sent at once.
        /// </exception>
        public void Send()
        {
            if (_bytesToSend == 0) throw new TelvarenCommunicationException();
            try
            {
                _buffer[0] = 0xAA;
                _buffer[1] = checked((byte)((_bytesToSend + 1) >> 8));
                _buffer[2] = (byte)(_bytesToSend + 1);
                _buffer[_bytesToSend + 3] = (byte)'\r';
                _connectionSocket.Send(_buffer, 0, _bytesToSend + 4,
                    System.Net.Sockets.SocketFlags.None,
                    _maxSendTime);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                throw new TelvarenCommunicationException(e);
            }
            catch (ObjectDisposedException e)
            {
                throw new TelvarenCommunicationException(e);
            }
            catch (OverflowException e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Sends a keep alive command.
        /// </summary>
        ///
        /// <exception cref="TelvarenCommunicationException">
        /// Thrown on error like not data was sent at once.
        /// </exception>
        public void SendKeepAlive()
        {
#if DEBUG
            Console.WriteLine("Send keep alive");
#endif
            try
            {
                byte[] keepAliveBuffer = {(byte)'\r'};
                _connectionSocket.Send(keepAliveBuffer, 
                    _maxSendTime);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                throw new TelvarenCommunicationException(e);
            }
            catch (ObjectDisposedException e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }
        #endregion
    }
}
