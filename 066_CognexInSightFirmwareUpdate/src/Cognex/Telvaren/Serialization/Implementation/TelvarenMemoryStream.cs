namespace Cognex.Telvaren.Serialization.Implementation
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Text;

	/*=================================================================
	 * The TelvarenMemoryStream class extends IO.MemoryStream
	 * in that it has special support for deserialization of strings.
	 *===============================================================*/
	internal sealed class TelvarenMemoryStream
		: MemoryStream {
		private readonly int _startIndex;

		/********** Construction and destruction **********/

		/*
		 * Constructor
		*/
		public TelvarenMemoryStream() {
			_startIndex = 0;
		}

		/*
		 * Constructor
		*/
		public TelvarenMemoryStream(
			byte[] buffer,
			int index,
			int count,
			bool writable,
			bool publiclyVisible)
			: base( buffer, index, count, writable, publiclyVisible ) {
			_startIndex = index;
		}
		
		/********** Methods **********/

		/*
		 * Read bytes (with bulk count)
		*/
		public int Read( IntPtr buffer, int count ) {
			// Compute the number of bytes to copy
			int maxCount = Math.Min( count, (int)this.Length - (int)this.Position );
			if ( maxCount < 1 ) {
				// No bytes to read
				return 0;
			}

			// Copy the bytes to the destination buffer
			Marshal.Copy( this.GetBuffer(), _startIndex + (int)this.Position, buffer, maxCount );

			// Update the stream position and count of bytes read
			this.Position += maxCount;

			// Return the number of bytes read
			return maxCount;
		}

		/*
		 * Write bytes (with bulk count)
		*/
		public void Write( IntPtr buffer, int count ) {
			int capacity = (int)this.Position + count;

			if ( capacity > this.Capacity ) {
				this.Capacity = capacity;
			}

			// Extend the stream to cover the bytes written (before the copy, as SetLength clears the new bytes)
			if ( capacity > this.Length ) {
				this.SetLength( capacity );
			}

			// Copy the bytes from the source buffer
			Marshal.Copy( buffer, this.GetBuffer(), _startIndex + (int)this.Position, count );

			// Update the position
			this.Position += count;
		}

		/*
		 * Read a string
		*/
		public string ReadString( Encoding encoding ) {
			int maxCount	= (int)this.Length - (int)this.Position;
			int index		= _startIndex + (int)this.Position;
			int count		= 0;
			byte[] buffer	= this.GetBuffer();

			unsafe {
				fixed (byte* p = &buffer[index])
				while ( p[count] != 0 ) {
					if ( ++count >= maxCount ) {
						throw new EndOfStreamException();
					}
				}
			}
						
			this.Position += count + 1;

			return encoding.GetString( buffer, index, count );
		}
	}
}
