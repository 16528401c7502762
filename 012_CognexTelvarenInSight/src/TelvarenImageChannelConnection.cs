/*
 * Logs on to an In-Sight image channel over TCP, then streams images from it on a background
 * thread and publishes each finished frame through CurrentImage and the ImageChange event. The
 * constructor sends the user name and password, validates the reply in CheckResponse, requests
 * images, allocates two 640×480 Y8 buffers and only then starts the receive thread, which needs
 * those buffers. Per frame, the thread parses a big-endian header in readHeader, skips to the
 * pixel data, copies pixels into the back buffer with writeBytes, swaps the two buffers and wraps
 * the front one in a new image. Dispose stops the loop by clearing _running and shutting down the
 * socket, which makes any pending Receive return 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.InSight
{
	using TelvarenImage = Cognex.Telvaren.Imaging.Implementation.TelvarenImage;
	using Cognex.Telvaren.Imaging;

	/// <summary>
	/// Receives live images from an In-Sight system over its image channel.
	/// </summary>
	[global::CoverageExclude]
	internal class TelvarenImageChannelConnection
	{
		private const int IMAGE_WIDTH = 640;
		private const int IMAGE_HEIGHT = 480;
		private static readonly TelvarenVector2 SIZE = new TelvarenVector2( IMAGE_WIDTH, IMAGE_HEIGHT );
		private static readonly TelvarenRectangle BOUNDS = new TelvarenRectangle( TelvarenVector2.Empty, SIZE );

		public delegate void ImageChangeEvent( object sender, EventArgs e );
		public event ImageChangeEvent ImageChange;

		/// <summary>
		/// Setting this raises ImageChange on the receive thread, so handlers run there and no
		/// further data is read until they return.
		/// </summary>
		public TelvarenImage CurrentImage
		{
			get { return _currentImage; }
			private set
			{
				lock ( _currentImage )
				{
					_currentImage = value; 
				}

				ImageChangeEvent handler = ImageChange;
				if ( handler != null )
					handler( this, EventArgs.Empty );
			}
		}

		#region FIELDS
		private Socket _ImageChannel = null;
		/// <summary>
		/// Only negative values are rejected by the setter; zero is accepted.
		/// </summary>
		private int _dataChannelPort = 50000;
		private readonly byte[] EOL = new byte[] { 0x0D, 0x0A };
		private Thread _receiveThread = null;
		private bool _running = true;

		private TelvarenImage _currentImage = null;
		private ITelvarenImageBuffer _currentBuffer;
		private ITelvarenImageBuffer _nextBuffer;
		#endregion

		#region PROPERTIES
		public int Port
		{
			get
			{
				return this._dataChannelPort;
			}
			set
			{
				if( value < 0 )
				{
					throw new ArgumentException( "The port must be positive", "Port" );
				}
				this._dataChannelPort = value;
			}
		}
		#endregion

		#region CONSTRUCTORS
		public TelvarenImageChannelConnection( IPHostEntry entry, string username, string password )
		{
			// Only the first address of the host entry is used, for both the socket family and the
			// endpoint.
			this._ImageChannel = new Socket( entry.AddressList[0].AddressFamily, SocketType.Stream, ProtocolType.Tcp );
			IPEndPoint endPoint = new IPEndPoint( entry.AddressList[0], this._dataChannelPort );
			try
			{
				this._ImageChannel.Connect( endPoint );
				if (!this._ImageChannel.Connected)
				{
					throw new TelvarenInvalidLogonException("Failed to logon to " + entry.AddressList[0]);
				}

				// The user name and password each go out followed by EOL, and the reply must be
				// accepted before IMG is sent to start the image stream.
				this._ImageChannel.Send(Encoding.ASCII.GetBytes(username));
				this._ImageChannel.Send(EOL);
				this._ImageChannel.Send(Encoding.ASCII.GetBytes(password));
				this._ImageChannel.Send(EOL);

				this.CheckResponse();

				this._ImageChannel.Send(Encoding.ASCII.GetBytes("IMG"));
				this._ImageChannel.Send(EOL);
			}
			catch( SocketException sEx )
			{
				this._ImageChannel.Close();
				throw new TelvarenCommunicationException( sEx );
			}
			catch
			{
				this._ImageChannel.Close();
				throw;
			}

			if ( !this._ImageChannel.Connected )
			{
				throw new TelvarenInvalidAddressException( entry.AddressList[0].ToString() );
			}

			this._currentBuffer = TelvarenImage.CreateBuffer( SIZE, TelvarenPixelFormat.Y8 );
			this._nextBuffer = TelvarenImage.CreateBuffer( SIZE, TelvarenPixelFormat.Y8 );
			// The first image wraps the current buffer before any frame has arrived, so it exists
			// from the start.
			this._currentImage = new TelvarenImage(
				(TelvarenRectangleF) BOUNDS,
				TelvarenCoordinateOrientation.Default,
				this._currentBuffer,
				BOUNDS);


			this._receiveThread = new Thread( new ThreadStart( RecieveThread ) );
			this._receiveThread.IsBackground = true;
			this._receiveThread.Name = "Image Channel Receive Thread";
			this._receiveThread.Start();
		}
		#endregion

		#region HEADER: noncopied constructor
		/// <summary>
		/// readHeader fills every field by hand from the network bytes; the MarshalAs attributes
		/// are not used for that.
		/// </summary>
		private struct IMGHEADER
		{
			public UInt32 Length;
			public UInt16 Offset;
			public UInt16 Ver;
			public UInt16 ImgHigh;
			public UInt16 ImgWide;
			public UInt16 Row;
			public UInt16 Col;
			public UInt16 High;
			public UInt16 Wide;
			public UInt16 Rsub;
			public UInt16 Csub;
			public UInt16 CellRow;
			public UInt16 CellCol;
			public UInt16 RowIdx;
			public UInt16 ColIdx;
			public UInt32 Color;
			public Int64 Id;
			[MarshalAs( UnmanagedType.ByValArray, SizeConst=1 )]
			public UInt32[] Rsrvd;
			[MarshalAs( UnmanagedType.ByValArray, SizeConst=16 )]
			public char[] Tag;
		}
		private IMGHEADER _header;
		#endregion

		#region PRIVATE METHODS

		private void CheckResponse()
		{
			byte[] buffer = new byte[100];
			int length;
			string response = "";

			// Reads until the closing prompt arrives, and fails if the connection closes before
			// the marker appears.
			while ( ( response.IndexOf( "</Prompt>\r\n" ) ) == -1 )
			{
				length = Receive( buffer, buffer.Length );
				if ( length <= 0 )
				{
					throw new TelvarenCommunicationException( "Incomplete Response -" + response + "-" );
				}
				response += Encoding.ASCII.GetString( buffer, 0, length );
			}

			// The text between <Accept> and </Accept> must be exactly two characters; any other
			// length is thrown back as the rejection reason.
			int startIndex = response.IndexOf( "<Accept>" );
			if ( startIndex == -1 )
			{
				throw new TelvarenCommunicationException( "Unrecognized Response -" + response + "-" );
			}
			startIndex += "<Accept>".Length;

			int endIndex = response.IndexOf( "</Accept>" );
			if ( endIndex == -1 )
			{
				throw new TelvarenCommunicationException( "Incomplete Response -" + response + "-" );
			}
			int authStringLength = endIndex - startIndex;
			if ( authStringLength != 2 )
			{
				string authRejectionReason = response.Substring( startIndex, authStringLength );
				throw new TelvarenInvalidLogonException( authRejectionReason );
			}
		}

		private void RecieveThread()
		{
			try
			{
				int index = 0;
				const int IMAGE_SIZE = IMAGE_WIDTH * IMAGE_HEIGHT;
				const int BUFFER_SIZE = 40 * 1024;
				byte[] buffer = new byte[ BUFFER_SIZE ];

				while ( this._running )
				{
					int headerLength = readHeader();

					if ( !this._running ) break;
					// headerLength counts the 44 fixed bytes plus two per tag character read, so
					// Discard skips to Offset. If Offset is smaller, the count is negative and
					// nothing is skipped. Subtracting 4 makes index count from after the Length
					// field, so the loop below stops once Length bytes past that field have been
					// read.
					index = headerLength + (int) Discard( buffer, this._header.Offset - headerLength ) - 4;

					int bufferIndex = 0;
					// Each pass reads up to 40960 bytes and never more than remains of either the
					// 307200-byte image or the message. For a long message, seven full passes
					// reach 286720 and the eighth reads the last 20480.
					while ( index < this._header.Length && bufferIndex < IMAGE_SIZE && this._running )
					{
						int bytesRemainingInImage = (int) Math.Min( IMAGE_SIZE - bufferIndex, this._header.Length - index );
						int tmpSize = ( bytesRemainingInImage < buffer.Length ) ? bytesRemainingInImage : buffer.Length;

						int length = Receive( buffer, tmpSize );
						if ( length <= 0 )
						{
							// A closed or cancelled connection ends the whole thread, and no
							// buffer swap or image event follows for the partial frame.
							this._running = false;
							break;
						}
						writeBytes( bufferIndex, buffer, length );
						bufferIndex += length;
						index += length;
					}

					// Message bytes past the first 640×480 pixels are read and dropped so the next
					// header starts at the right position.
					if ( this._running && index < this._header.Length )
					{
						Discard( buffer, this._header.Length - index );
					}

					if( this._running )
					{
						// Pixels were written into _nextBuffer, so swapping makes the new frame
						// the current buffer, and the next frame overwrites the previous image's
						// buffer.
						ITelvarenImageBuffer swap = this._currentBuffer;
						this._currentBuffer = this._nextBuffer;
						this._nextBuffer = swap;

						this.CurrentImage = new TelvarenImage(
							(TelvarenRectangleF) BOUNDS,
							TelvarenCoordinateOrientation.Default,
							this._currentBuffer,
							BOUNDS);
					}
				}
			}
			catch ( Exception e )
			{
				TelvarenApplication.LogCriticalException( "TelvarenImageChannelConnection.ReceiveThread", e );
				this._running = false;
			}
		}

		/// <summary>
		/// Returns 0 instead of throwing when Dispose has nulled or closed the socket, or a
		/// blocking call was cancelled. Callers treat any result of 0 or less as the end of the
		/// stream.
		/// </summary>
		private int Receive( byte[] buffer, int length )
		{
			try
			{
				Socket channel = this._ImageChannel;
				if ( channel == null )
				{
					return 0;
				}
				return channel.Receive( buffer, length, SocketFlags.None );
			}
			catch ( ObjectDisposedException )
			{
				// Dispose closed the socket while a Receive was starting.
				return 0;
			}
			catch ( SocketException se )
			{
				// "A blocking call was cancelled by calling WSACancelBlockingCall."
				// We intentionally stop the thread by calling Shutdown, at which
				// point the Receive call will throw the following error.
				if ( se.ErrorCode == 10004 )
				{
					return 0;
				}

				throw new TelvarenCommunicationException( se );
			}
		}

		/// <summary>
		/// A short read clears _running and leaves the rest of buffer unfilled, so callers must
		/// check _running before trusting the contents.
		/// </summary>
		private void ReceiveExact( byte[] buffer, int length )
		{
			byte[] chunk = new byte[ length ];
			int total = 0;
			while ( total < length && this._running )
			{
				// Chunks are received into a scratch array and copied at offset total, because
				// Receive always writes from the start of its buffer.
				int received = Receive( chunk, length - total );
				if ( received <= 0 )
				{
					this._running = false;
					break;
				}
				Buffer.BlockCopy( chunk, 0, buffer, total, received );
				total += received;
			}
		}

		/// <summary>
		/// Returns the number of bytes actually skipped, which is less than length if the stream
		/// ends or the connection is stopped.
		/// </summary>
		private long Discard( byte[] buffer, long length )
		{
			long total = 0;
			while ( total < length && this._running )
			{
				int chunk = (int) Math.Min( length - total, (long) buffer.Length );
				int received = Receive( buffer, chunk );
				if ( received <= 0 )
				{
					break;
				}
				total += received;
			}
			return total;
		}

		private unsafe void writeBytes( int index, byte[] buffer, int length )
		{
			// index is a byte offset from Scan0, so the buffer's row layout decides where each
			// pixel lands. Both buffers have the same size, so the current image's bounds also fit
			// _nextBuffer.
			ITelvarenImageData data = this._nextBuffer.LockBits( this._currentImage.BufferBounds,
				TelvarenImageLockMode.WriteOnly );

			byte* pDest = (byte*) data.Scan0.ToPointer();

			pDest += index;
			for ( int count = 0; count < length; count++ )
			{
				*pDest = buffer[count];
				pDest++;
			}

			this._nextBuffer.UnlockBits( data );
		}

		private int readHeader()
		{
			// 44 bytes hold one 4-byte Length, fourteen 2-byte fields, then Color, Id and one
			// reserved word of 4 bytes each.
			byte[] headerBytes = new byte[ 44 ];
			IMGHEADER header = new IMGHEADER();

			// Receives until all 44 bytes have arrived.
			this.ReceiveExact( headerBytes, headerBytes.Length );

			int index = 0;

			// Each field arrives most significant byte first. It is reversed in place before
			// BitConverter reads it, which assumes a little-endian host.
			Array.Reverse( headerBytes, index, 4 );
			header.Length = BitConverter.ToUInt32( headerBytes, index );
			index += 4;
			Array.Reverse( headerBytes, index, 2 );
			header.Offset = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 2 );
			header.Ver = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 2 );
			header.ImgHigh = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 2 );
			header.ImgWide = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 2 );
			header.Row = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 2 );
			header.Col = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 2 );
			header.High = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 2 );
			header.Wide = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 2 );
			header.Rsub = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 2 );
			header.Csub = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 2 );
			header.CellRow = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 2 );
			header.CellCol = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 2 );
			header.RowIdx = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 2 );
			header.ColIdx = BitConverter.ToUInt16( headerBytes, index );
			index += 2;
			Array.Reverse( headerBytes, index, 4 );
			header.Color = BitConverter.ToUInt32( headerBytes, index );
			index += 4;
			Array.Reverse( headerBytes, index, 4 );
			header.Id = BitConverter.ToInt32( headerBytes, index );
			index += 4;
			Array.Reverse( headerBytes, index, 4 );
			header.Rsrvd = new uint[] { BitConverter.ToUInt32( headerBytes, index ) };
			index += 4;

			// Up to 16 two-byte, big-endian characters are read one by one, stopping after the
			// first zero character. That character is counted too: a tag "AB" plus its terminator
			// adds 6, giving 50.
			header.Tag = new char[16];
			for ( int i = 0; i < header.Tag.Length; i++ )
			{
				this.ReceiveExact( headerBytes, 2 );
				header.Tag[i] = Convert.ToChar( ( headerBytes[0] << 8 ) + headerBytes[1] );
				index += 2;

				if ( header.Tag[i] == 0 )
				{
					break;
				}
			}

			lock( this )
			{
				this._header = header;
			}

			return index;
		}
		#endregion

		#region PUBLIC METHODS
		public void Dispose()
		{
			// _running is cleared first so the receive loops exit once Shutdown unblocks the
			// pending Receive.
			this._running = false;
			if ( this._ImageChannel != null )
			{
				try
				{
					this._ImageChannel.Shutdown( SocketShutdown.Both );
				}
				catch
				{
					// Already disposed
				}
				this._ImageChannel.Close();
			}
			// Clearing the field makes later Receive calls return 0 instead of using a closed
			// socket.
			this._ImageChannel = null;
		}
		#endregion
	}
}
