/*
 * Transfers one file at a time to or from a TFTP server over UDP, exchanging 512-byte data blocks
 * and acknowledgements in lock-step. Get and Put each resolve the server, open a socket, send a
 * read or write request and then loop, checking each received packet for an error before matching
 * block numbers. Both share one send buffer, one receive buffer and the socket, whose non-null
 * value marks a transfer in progress. Cancel signals an event that the loops poll between packets,
 * and socket or file failures surface as TelvarenCommunicationException.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// TelvarenTFTPClient class. 
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenTFTPClient
    {
        private int _port;
        public int Port
        {
            get
            {
                return this._port;
            }
        }

        private string _serverName = string.Empty;
        public string Name
        {
            get
            {
                return this._serverName;
            }
        }

        /// <summary>
        /// 516 bytes is the 4-byte opcode-and-block header plus a full 512-byte data block, the
        /// largest packet either direction carries.
        /// </summary>
        const int MAXSENDLENGTH = 516;
        private byte[] _sendBuffer = new byte[MAXSENDLENGTH];

        const int MAXRECVLENGTH = 516;
        private byte[] _recvBuffer = new byte[MAXRECVLENGTH];

        /// <summary>
        /// Non-null only while Get or Put runs; both methods refuse to start while it is set and
        /// clear it in their finally blocks.
        /// </summary>
        private Socket _tftpSocket;
        private IPEndPoint _serverEP;
        private EndPoint _dataEP;
        private string _lastError;
        private int _lastReceiveSize;

        /// <summary>
        /// AutoResetEvent: one Cancel is consumed by the first loop check that sees it, and a
        /// Cancel made while idle stays pending and stops the next transfer at its first check.
        /// </summary>
        private AutoResetEvent _cancelEvent;
        private readonly object _syncRoot = new object();

        public TelvarenTFTPClient(string server) : this(server, 69)
        {            
        }

        public TelvarenTFTPClient(string server, int port)
        {
            this._serverName = server;
            this._port = port;
            this._cancelEvent = new AutoResetEvent(false);
        }

        public void Cancel()
        {
            this._cancelEvent.Set();
        }

        public void Get(string remoteFile, string localFile)
        {
            this.Get(remoteFile, localFile, TelvarenTftpDefines.Modes.Octet);
        }

        public void Get(string remoteFile, string localFile, TelvarenTftpDefines.Modes tftpMode)
        {
            lock(this._syncRoot)
            {
                if(this._tftpSocket != null)
                {
                    throw new ApplicationException("TFTP client is busy");
                }
            } //lock(this._syncRoot)

            int block = 0;
            BinaryWriter fileStream;

            try
            {
                fileStream = new BinaryWriter(new FileStream(localFile, FileMode.Create, FileAccess.Write, FileShare.Read));
            }
            catch(Exception ex)
            {
                throw new TelvarenCommunicationException(Cognex.Telvaren.Common.Strings.FileTransferError, ex);
            }

            _serverEP = new IPEndPoint(Dns.GetHostEntry(this._serverName).AddressList[0], this._port);
            _dataEP = (EndPoint)_serverEP;
            _tftpSocket = new Socket(_serverEP.Address.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            // A reply slower than 1000 ms makes ReceiveFrom throw, which Receive turns into
            // TelvarenCommunicationException, ending the transfer.
            _tftpSocket.ReceiveTimeout = 1000;

            SendRequestPacket(TelvarenTftpDefines.OpCodes.Read, remoteFile, tftpMode);
            Receive();

            try
            {
                while(!this._cancelEvent.WaitOne(0, false))
                {
                    // Error packets are tested first; otherwise an error packet whose code bytes
                    // happened to match could be taken for data.
                    CheckTransferErrorOccurred();

                    if(this.HasReceivedNextBlock(block))
                    {
                        ReceiveToFile(fileStream);
                        // The ack carries the block just received; block counts from 0, so the
                        // first data block, numbered 1, is acknowledged as 1.
                        this.SendAckPacket(++block);

                        //We know that this is the last _recvBuffer in the transfer.
                        if(this._lastReceiveSize < 516)
                        {
                            // A full packet is 516 bytes, so anything shorter ends the transfer; a
                            // 1000-byte file arrives as packets of 516 and then 492 bytes, and the
                            // loop stops after acknowledging block 2.
                            break;
                        }

                        Receive();
                    }
                } //while(!this._cancelEvent.WaitOne(0, false))
            } //try
            finally
            {
                _tftpSocket.Close();
                fileStream.Close();
                _tftpSocket = null;
            } //finally
        }

        public void Put(string remoteFile, string localFile)
        {
            this.Put(remoteFile, localFile,TelvarenTftpDefines.Modes.Octet);
        }

        public void Put(string remoteFile, string localFile, TelvarenTftpDefines.Modes tftpMode)
        {
            lock(this._syncRoot)
            {
                if(this._tftpSocket != null)
                {
                    throw new ApplicationException("TFTP client is busy");
                }
            } //lock(this._syncRoot)

            int block = 0;
            BinaryReader fileStream;

            try
            {
                fileStream = new BinaryReader(new FileStream(localFile, FileMode.Open, FileAccess.Read, FileShare.None));
            }
            catch(Exception ex)
            {
                throw new TelvarenCommunicationException(Cognex.Telvaren.Common.Strings.FileTransferError, ex);
            }

            _serverEP = new IPEndPoint(Dns.GetHostEntry(this._serverName).AddressList[0], this._port);
            _dataEP = (EndPoint)_serverEP;
            _tftpSocket = new Socket(_serverEP.Address.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            _tftpSocket.ReceiveTimeout = 1000;

            SendRequestPacket(TelvarenTftpDefines.OpCodes.Write, remoteFile, tftpMode);
            Receive();

            try
            {
                while(!this._cancelEvent.WaitOne(0, false))
                {
                    CheckTransferErrorOccurred();

                    // The server acknowledges a write request with block 0, so the first pass
                    // matches while block is still 0 and then sends block 1.
                    if(this.GoodAck(block))
                    {
                        byte[] dataPacket = fileStream.ReadBytes(512);
                        this.SendDataPacket(++block, dataPacket);

                        // ReadBytes returns fewer than 512 bytes only at end of file; a 1024-byte
                        // file goes out as two full blocks plus an empty block 3, which the server
                        // takes as the end.
                        if(dataPacket.Length < 512)
                        {
                            break;
                        }

                        Receive();
                    }
                } //while(!this._cancelEvent.WaitOne(0, false))
            } //try
            finally
            {
                _tftpSocket.Close();
                fileStream.Close();
                _tftpSocket = null;
            } //finally
        }

        private void Receive()
        {
            try
            {
                Array.Clear(this._recvBuffer, 0, this._recvBuffer.Length);
                this._lastReceiveSize = _tftpSocket.ReceiveFrom(this._recvBuffer, ref _dataEP);
                // TFTP servers reply from a new port for the transfer, so every following send is
                // redirected to the port the last packet came from.
                _serverEP.Port = ((IPEndPoint)this._dataEP).Port;
            }
            catch(SocketException ex)
            {
                throw new TelvarenCommunicationException(Cognex.Telvaren.Common.Strings.FileTransferError, ex);
            }        
        }

        private void ReceiveToFile(BinaryWriter fileStream)
        {
            try
            {
                // Skips the 4-byte header; a 516-byte packet writes 512 bytes and a 4-byte packet
                // writes none.
                fileStream.Write(this._recvBuffer, 4, this._lastReceiveSize - 4);
            }
            catch(IOException ex)
            {
                throw new TelvarenCommunicationException(Cognex.Telvaren.Common.Strings.FileTransferError, ex);
            }
        }

        private bool HasReceivedNextBlock(int block)
        {
            // Bytes 2 and 3 form a big-endian 16-bit block number, so 0x01 and 0x02 give 258; the
            // packet's opcode is not checked here.
            return (((this._recvBuffer[2] << 8) & 0xff00) | (this._recvBuffer[3])) == block + 1;
        }

        private void CheckTransferErrorOccurred()
        {
            if(this._recvBuffer[1] == (byte)TelvarenTftpDefines.OpCodes.Error)
            {
                // The message starts at byte 4 and runs to byte 514, and trimming NUL characters
                // removes the terminator and zero fill; the numeric code is put in front with no
                // separator.
                this._lastError = (((this._recvBuffer[2] << 8) & 0xff00) | (this._recvBuffer[3])).ToString() + 
                                Encoding.ASCII.GetString(this._recvBuffer, 4, this._recvBuffer.Length - 5).Trim(new char[1]);
                throw new TelvarenCommunicationException(Cognex.Telvaren.Common.Strings.FileTransferError);
            }
        }

        private bool GoodAck(int block)
        {
            // Matches only when the opcode is Ack and the block number equals the last block sent,
            // or 0 right after the write request.
            return (this._recvBuffer[1] == (byte)TelvarenTftpDefines.OpCodes.Ack) && ((((this._recvBuffer[2] << 8) & 0xff00) | (this._recvBuffer[3])) == block);
        }

        private void SendRequestPacket(TelvarenTftpDefines.OpCodes op, string remoteFile, TelvarenTftpDefines.Modes mode)
        {
            int offset = 0;

            // Request layout: a zero byte and the opcode, the ASCII file name, a zero terminator,
            // the mode name and a final zero terminator.
            this._sendBuffer[offset++] = (byte)0;
            this._sendBuffer[offset++] = (byte)op;
            offset += Encoding.ASCII.GetBytes(remoteFile, 0, remoteFile.Length, this._sendBuffer, offset);
            this._sendBuffer[offset++] = (byte)0;
            string modeString = mode.ToString().ToLower();
            offset += Encoding.ASCII.GetBytes(modeString, 0, modeString.Length, this._sendBuffer, offset);
            this._sendBuffer[offset] = (byte)0;

            try
            {
                // ASCII yields one byte per character, so the length is name plus mode plus four
                // separator bytes; "a.bin" in octet mode gives 5 + 5 + 4 = 14 bytes.
                this._tftpSocket.SendTo(this._sendBuffer, modeString.Length + remoteFile.Length + 4, SocketFlags.None, this._serverEP);
            }
            catch(SocketException ex)
            {
                throw new TelvarenCommunicationException(Cognex.Telvaren.Common.Strings.FileTransferError, ex);
            }
        }

        private void SendDataPacket(int block, byte[] data)
        {
            this._sendBuffer[0] = (byte)0;
            this._sendBuffer[1] = (byte)TelvarenTftpDefines.OpCodes.Data;
            this._sendBuffer[2] = (byte)((block >> 8) & 0xff);
            this._sendBuffer[3] = (byte)(block & 0xff);
            Array.Copy(data,0,this._sendBuffer, 4, data.Length);

            try
            {
                // Only the header and this block's bytes are sent, so leftovers from a longer
                // earlier packet in the shared buffer are not.
                this._tftpSocket.SendTo(this._sendBuffer, data.Length + 4, SocketFlags.None, this._serverEP);
            }
            catch(SocketException ex)
            {
                throw new TelvarenCommunicationException(Cognex.Telvaren.Common.Strings.FileTransferError, ex);
            }
        }

        private void SendAckPacket(int block)
        {
            this._sendBuffer[0] = (byte)0;
            this._sendBuffer[1] = (byte)TelvarenTftpDefines.OpCodes.Ack;
            this._sendBuffer[2] = (byte)((block >> 8) & 0xff);
            this._sendBuffer[3] = (byte)(block & 0xff);

            try
            {
                this._tftpSocket.SendTo(this._sendBuffer, 4, SocketFlags.None, this._serverEP);
            }
            catch(SocketException ex)
            {
                throw new TelvarenCommunicationException(Cognex.Telvaren.Common.Strings.FileTransferError, ex);
            }
        }
    }
}
