using System;
using System.IO;

namespace Cognex.Telvaren.Remoting.Implementation
{
	/// <summary>
	/// A stream that converts sent streams into messages using the Telvaren transport format.
	/// </summary>
	internal class TelvarenUaTcpDataSendStream : Stream, Serialization.Implementation.ITelvarenDirectMemoryStream
	{
		private const int MaxSendBufferSize = 5000;
		private readonly Stream _baseStream;
		private readonly Serialization.Implementation.ITelvarenDirectMemoryStream _baseStreamDirect;
		private readonly int _maxSendLength;
		private TelvarenUaTcpDataMessageHeader _sendDataHeader;

		/// <summary>
		/// Creates a new TelvarenUaTcpDataSendStream
		/// 
		/// baseStream is the underlying stream which the messages are sent as.
		/// maxSendLenght is the maximum size for a message.
		/// </summary>
		public unsafe TelvarenUaTcpDataSendStream(Stream baseStream, int maxSendLength)
		{
			_baseStream = baseStream;
			_baseStreamDirect = baseStream as Serialization.Implementation.ITelvarenDirectMemoryStream;
			_maxSendLength = maxSendLength;
			// A length that leaves no room for data after the header would make every write loop
			// without sending anything.
			if (maxSendLength <= sizeof(TelvarenUaTcpDataMessageHeader))
				throw new Exceptions.TelvarenCommunicationException("Invalid send buffer length " + maxSendLength);

			int maxBufferSize = Math.Min(maxSendLength, MaxSendBufferSize);

			// add an extra guard byte after the end of the buffer for debugging.
			_sendBuffer = new Byte[maxBufferSize + 1];
			_sendBuffer[_sendBuffer.Length - 1] = 42;

			_maxSendBufferBytes = maxBufferSize - sizeof(TelvarenUaTcpDataMessageHeader);
		}

		/// <summary>
		/// Signals the start of service message. 
		/// 
		/// All writes to the stream will
		/// be prepended with the appropriate message headers. 
		/// 
		/// The message ends when EndSendServiceMessage is called.
		/// </summary>
		public void BeginSendServiceMessage(Guid connectionId, int requestId)
		{
			if (_sendingServiceMessage)
			{
				throw new InvalidOperationException("Attempt to being sending a service message before the previous one is complete.");
			}

			_sendDataHeader.IsComplete = false;
			_sendDataHeader.ConnectionId = connectionId;
			_sendDataHeader.RequestId = requestId;

			_sendBufferBytes = 0;
			_sendingServiceMessage = true;
		}

		/// <summary>
		/// Signals the end of a service message.
		/// </summary>
		public void EndSendServiceMessage()
		{
			if (!_sendingServiceMessage)
			{
				throw new InvalidOperationException("Attempt to end sending a service message when not sending one.");
			}

			_sendDataHeader.IsComplete = true;
			_sendingServiceMessage = false;

			FlushSendBuffer();
			_baseStream.Flush();
		}

		#region I/O Stream functions

		public override bool CanSeek
		{
			get { return false; }
		}

		public override long Length
		{
			get { throw new NotSupportedException(); }
		}

		public override long Position
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}

		public override bool CanRead
		{
			get { return false; }
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			throw new NotSupportedException();
		}

		public unsafe int Read(System.IntPtr buffer, int count)
		{
			throw new NotSupportedException();
		}


		public override bool CanWrite
		{
			get { return _sendingServiceMessage; }
		}

		public override void Flush()
		{
			if (!_sendingServiceMessage)
			{
				throw new InvalidOperationException("Attempt to flush data stream when not sending a service message");
			}

			FlushSendBuffer();
			_baseStream.Flush();
		}

		public override unsafe void Write(byte[] buffer, int offset, int count)
		{
			if (buffer == null)
			{
				throw new ArgumentNullException("buffer");
			}

			if (offset < 0 || count < 0 || offset + count > buffer.Length)
			{
				throw new IndexOutOfRangeException();
			}

			fixed (byte* p = buffer)
			{
				Write((System.IntPtr)(p + offset), count);
			}
		}

		public unsafe void Write(System.IntPtr buffer, int count)
		{
			if (!_sendingServiceMessage)
			{
				throw new InvalidOperationException("Attempt to write to stream when not sending a service message");
			}

			int bytesAvailable = _maxSendBufferBytes - _sendBufferBytes;
			int unsentBytes = count - bytesAvailable;

			// write directly to the output stream, if possible.
			if (unsentBytes <= _maxSendBufferBytes || _baseStreamDirect == null)
			{
				BufferedWrite(buffer, count);
				return;
			}

			// fill the remaining buffer and send it.
			BufferedWrite(buffer, bytesAvailable);
			FlushSendBuffer();

			// write the remaining block in stages
			UnbufferedWrite((System.IntPtr)((byte*)buffer.ToPointer() + bytesAvailable), (count - bytesAvailable));
		}
		#endregion

		#region Private Members
		private readonly byte[] _sendBuffer;
		private int _sendBufferBytes = 0;
		private readonly int _maxSendBufferBytes;
		private bool _sendingServiceMessage = false;

		private unsafe void BufferedWrite(System.IntPtr buffer, int count)
		{
			// write w/o flushing.
			int count2 = count;
			byte* pBuffer = (byte*)buffer.ToPointer();

			while (true)
			{
				int bytes = Math.Min(
					count2,
					_maxSendBufferBytes - _sendBufferBytes);

				if (bytes > 0)
				{

					System.Runtime.InteropServices.Marshal.Copy(
						(System.IntPtr)pBuffer,
						_sendBuffer,
						sizeof(TelvarenUaTcpDataMessageHeader) + _sendBufferBytes,
						bytes);

					_sendBufferBytes += bytes;
					count2 -= bytes;
					pBuffer += bytes;
				}

				if (count2 <= 0)
				{
					return;
				}

				FlushSendBuffer();
			}
		}

		private unsafe void UnbufferedWrite(System.IntPtr buffer, int count)
		{
			// unbuffered write
			int count2 = count;
			byte* pBuffer = (byte*)buffer.ToPointer();

			while (count2 > 0)
			{
				int bytes = Math.Min(
					count2,
					_maxSendLength - sizeof(TelvarenUaTcpDataMessageHeader));

				_sendDataHeader.DataLength = bytes;
				_sendDataHeader.ToBuffer(_sendBuffer);

				_baseStream.Write(_sendBuffer, 0, sizeof(TelvarenUaTcpDataMessageHeader));
				_baseStreamDirect.Write((System.IntPtr)pBuffer, bytes);

				pBuffer += bytes;
				count2 -= bytes;

				// try to buffer any remainder.
				if ((count2 > 0) && (count2 <= _maxSendBufferBytes))
				{
					BufferedWrite((System.IntPtr)pBuffer, count2);
					return;
				}
			}
		}

		private void FlushSendBuffer()
		{
			// only write out messages that have data or are complete, 
			// do not write empty intermediate messages.
			if (_sendBufferBytes > 0 || _sendDataHeader.IsComplete)
			{
				_sendDataHeader.DataLength = _sendBufferBytes;
				_sendDataHeader.ToBuffer(_sendBuffer);

				_baseStream.Write(_sendBuffer, 0, _sendDataHeader.Length);

				_sendBufferBytes = 0;
			}
		}
		#endregion
	}
}
