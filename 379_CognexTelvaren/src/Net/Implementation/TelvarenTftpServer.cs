using System.Net.Sockets;
using System.Net;
using Cognex.Telvaren.Implementation;
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Cognex.Telvaren.Net.Implementation
{
   /// <summary>
   /// This class provides support for TFTP writes and reads.
   /// The caller handles file writing and reading as just a Stream object.
   /// This module handles the dirty work of TFTP communications.
   /// </summary>
   public class TelvarenTftpServer
   {
      #region Class fields
      string _serverName = string.Empty;
      UdpClient _socket;
      int _port;
      GetFileDelegate _getReadFileStream;
      GetFileDelegate _getWriteFileStream;
      
      Stream _fileStream = null;
      BinaryReader _streamReader = null;
      int _currentBlock = 1;
      string _lastError = string.Empty;
      byte[] _sendBuffer = new byte[MAXSENDLENGTH];
      int _lastReceiveSize;
      BinaryWriter _streamWriter = null;

      AutoResetEvent _cancelEvent;     
      #endregion Class fields

      /// <summary>
      /// Size of the send buffer: one block of data plus the opcode and block
      /// number
      /// </summary>
      const int MAXSENDLENGTH = 516;

      /// <summary>
      /// Event that will be raised when we send a block of data out via the socket
      /// </summary>
      public event EventHandler ReadBlockSent;

      #region Class Properties
      /// <summary>
      /// If set, this will fill in a new stream object for the reading of the file being
      /// transferred by TFTP
      /// </summary>
      public GetFileDelegate ReadFileHandler
      {
         get { return _getReadFileStream; }
         set { _getReadFileStream = value; }
      }

      /// <summary>
      /// If set, this will fill in a new stream object for the writing of the file being
      /// transferred by TFTP
      /// </summary>
      public GetFileDelegate WriteFileHandler
      {
         get { return _getWriteFileStream; }
         set { _getWriteFileStream = value; }
      }
      #endregion Class Properties
   
      #region Constructors

      /// <summary>
      /// Construct tftp server instance.
      /// </summary>
      /// <param name="server">host name of the tftp server</param>
      /// <param name="port">port # of the tftp server</param>
      public TelvarenTftpServer(string server, int port)
      {
         _serverName = server;
         _port = port;
         _cancelEvent = new AutoResetEvent(false);
      }

      public TelvarenTftpServer(string server)
         : this(server, System.Net.IPEndPoint.MinPort + 69)
      { }

      public TelvarenTftpServer()
      {
         _cancelEvent = new AutoResetEvent(false);
      }
      #endregion Constructors
      
      public void Run()
      {
         if (_socket == null)
            _socket = new UdpClient(_port);
         while (!_cancelEvent.WaitOne(0, false))
         {
            try
            {
               IPEndPoint remoteHost = null;
               byte[] msg = _socket.Receive(ref remoteHost);

               // Decode the message and route it to the proper routine
               int header = (msg[0] * 256) + msg[1];
               
               switch ((TelvarenTftpDefines.OpCodes) (byte) header)
               {
                  case TelvarenTftpDefines.OpCodes.Read:
                     ReadRequest(msg, remoteHost);
                     break;
                  case TelvarenTftpDefines.OpCodes.Error:
                     Error(msg, remoteHost);
                     break;
                  case TelvarenTftpDefines.OpCodes.Ack:
                     Ack(msg, remoteHost);
                     break;
                  case TelvarenTftpDefines.OpCodes.Write:
                     WriteRequest(msg, remoteHost);
                     break;
                  case TelvarenTftpDefines.OpCodes.Data:
                     WriteData(msg, remoteHost);
                     break;
                  default:
                     // Bad header data                  
                     break;
               }
            }
            catch (Exception)
            {
            }
         }
      }
      
      #region Internal functions

      /// <summary>
      /// Handle an incoming data ACK
      /// </summary>
      /// <param name="data">data read from the network</param>
      /// <param name="endpoint">Incoming connection information</param>
      void Ack(byte[] data, IPEndPoint endpoint)
      {
         int block = (data[2] * 256) + data[3];
         if (_fileStream != null && _lastReceiveSize == MAXSENDLENGTH)
         {
            int nextBlock = block + 1;
            _currentBlock = nextBlock;
            SendStream(endpoint, _currentBlock);
         }
         else if (_streamReader != null)
         {
            _streamReader.Close();
            _streamReader = null;
            _fileStream = null;
         }
      }

      /// <summary>
      /// Handle an incoming error on one of the TFTP services above
      /// </summary>
      /// <param name="data">data read from the network</param>
      /// <param name="endpoint">Incoming connection information</param>
      void Error(byte[] data, IPEndPoint endpoint)
      {
         string errorValue = ((data[2] << 8) & 0xff00 | data[3]).ToString();   // Skip the opcode
         _lastError = errorValue + Encoding.ASCII.GetString(data, 4, data.Length - 5).Trim('\0');
      }

      /// <summary>
      /// Handle the formation of a new tftp read request.
      /// </summary>
      /// <param name="data">Original data read from the socket</param>
      /// <param name="endpoint">>Incoming connection information</param>      
      void ReadRequest(byte[] data, IPEndPoint endpoint)
      {
         // Get the filename
         string request = System.Text.Encoding.ASCII.GetString(data, 2, data.Length - 2);  // skip opcode            
         string[] components = request.Split('\0');
         string file = components[0];
         string mode = components[1].ToLower();
         
         if (_getReadFileStream != null)
         {
            Stream fs = _getReadFileStream(file, mode);
            if (fs != null)
            {
               if (_fileStream != null)
                  _fileStream.Close();

               _fileStream = fs;
               _streamReader = new BinaryReader(_fileStream);

               // Re-init the blocks
               _currentBlock = 1;
               SendStream(endpoint, _currentBlock);
            }
         }
      }

      /// <summary>
      /// Send a single packet of data, consisting of the current open stream + any 
      /// delta needed + the opcode / block number for TFTP
      /// </summary>
      /// <param name="endpoint">Endpoint to send data</param>
      /// <param name="block">Block to send (or resend)</param>
      /// <remarks>If the data is currently streaming, this will increment the streampointer</remarks>
      void SendStream(IPEndPoint endpoint, int block)
      {
         int startpos = (block - 1) * (MAXSENDLENGTH - 4);
         _fileStream.Seek(startpos, SeekOrigin.Begin);         
            
         _sendBuffer[0] = 0;
         _sendBuffer[1] = (int)TelvarenTftpDefines.OpCodes.Data;

         _sendBuffer[2] = (byte)(((block) & 0xff00) / 256);
         _sendBuffer[3] = (byte)((block)&0xff);
         
         // Read the next block of data
         _lastReceiveSize = _streamReader.Read(_sendBuffer, 4, MAXSENDLENGTH - 4);
         _lastReceiveSize += 4;                  // Add in the opcode

         // Send the data to the remote host
         int bytesToSend = _socket.Send(_sendBuffer, _lastReceiveSize, endpoint);
         
         try
         {
            // Now raise the 'progress' event
            if (ReadBlockSent != null)
               ReadBlockSent(_lastReceiveSize - 4, null);  // Subtract any overhead
         }
         catch (Exception)
         {
         }
      }

      /// <summary>
      /// Handle the formation of a new tftp write request.
      /// </summary>
      /// <param name="data">Original data read from the socket</param>
      /// <param name="endpoint">>Incoming connection information</param>      
      void WriteRequest(byte[] data, IPEndPoint endpoint)
      {
         // Get the filename
         string request = System.Text.Encoding.ASCII.GetString(data, 2, data.Length - 2);  // skip opcode         
         string[] components = request.Split('\0');
         string file = components[0];
         string mode = components[1].ToLower();

         if (_getWriteFileStream != null)
         {
            Stream fs = _getWriteFileStream(file, mode);
            if (fs != null)
            {
               if (_fileStream != null)
                  _fileStream.Close();

               _fileStream = fs;
               _streamWriter = new BinaryWriter(_fileStream);

               // Re-init the blocks
               _currentBlock = 1;
               WriteStream(endpoint, _currentBlock);
            }
         }
      }

      /// <summary>
      /// Incoming write data; currently ignored.
      /// </summary>
      void WriteData(byte[] data, IPEndPoint endpoint)
      {
      }

      /// <summary>
      /// Position the open stream at the start of the indicated write block.
      /// </summary>
      /// <param name="endpoint">Endpoint of the writing client</param>
      /// <param name="block">Block to position at</param>
      /// <remarks>Does not update the current block</remarks>
      void WriteStream(IPEndPoint endpoint, int block)
      {
         int startpos = (block - 1) * (MAXSENDLENGTH - 4);
         _fileStream.Seek(startpos, SeekOrigin.Begin);
      }
      #endregion Internal functions

      
      #region Delegate definitions
      public delegate Stream GetFileDelegate(string filename, string mode);
      #endregion
   }
}
