using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Cognex.Telvaren.Serialization
{
#pragma warning disable 3002

	/// <summary>
	/// Message deserializer for binary encoded messages.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	[CLSCompliant(false)]
	public partial class TelvarenBinaryDecoder
	{
		/// <summary>
		/// Caps nesting depth; the stack entries are allocated up front and reused, so decoding
		/// does not allocate per object.
		/// </summary>
		private const int MaxObjectLevel = 128;

		private readonly Stream _stream;
		private Stream _rawDataStream;
		private UInt32 _dataRemaining;
		private UInt32 _padding;
		private readonly Int32 _nominalFacility;
		private UInt32 _objectLevel;
		private readonly TelvarenObjectInfo[] _objectStack;
		private TelvarenObjectInfo _currentObject;

		private readonly byte[] _buffer = new byte[256];
		/// <summary>
		/// Static and shared across decoders.
		/// </summary>
		private static readonly byte[] __skipBuffer = new byte[256];
		/// <summary>
		/// Level 0 sentinel that lets EndReadObject(null) unwind every open object.
		/// </summary>
		private static readonly TelvarenObjectInfo __nullObjectInfo = new TelvarenObjectInfo();

		/// <summary>
		/// <b>Architectural</b> Initializes a new instance of the <see cref="TelvarenBinaryDecoder"/> class.
		/// </summary>
		/// <param name="stream">Stream to use for decoding messages.</param>
		/// <param name="nominalFacility">Facility used for type id resolution.</param>
		public TelvarenBinaryDecoder(Stream stream, Int32 nominalFacility)
		{
			_stream = stream;
			_nominalFacility = nominalFacility;
			// Every slot is filled here, so BeginReadObject can Assign into any level without a
			// null check.
			_objectStack = new TelvarenObjectInfo[MaxObjectLevel];

			for (int level = 0; level < MaxObjectLevel; ++level)
				_objectStack[level] = new TelvarenObjectInfo();
		}

		/// <summary>
		/// Resets the decoder.
		/// </summary>
		public void Reset()
		{
			// The object stack entries are kept; they are overwritten by Assign as objects are
			// read again.
			_currentObject = null;
			_dataRemaining = 0;
			_objectLevel = 0;
			_padding = 0;
		}

		/// <summary>
		/// Gets or sets the raw data stream.  Whenever data is read from the stream, it is also written
		/// to the raw data stream if it is not null.
		/// </summary>
		public Stream RawDataStream { get { return _rawDataStream; } set
		{
			_rawDataStream = value;
		} }

		/// <summary>
		/// Read the header of the next object to be decoded.
		/// </summary>
		/// <param name="objectInfo">Object information.</param>
		/// <returns>True if an object header was found.</returns>
		public unsafe bool BeginReadObject(TelvarenObjectInfo objectInfo)
		{
			UInt16 shortLength = 0;

			// Recorded before the header is read; EndReadObject unwinds until the level is back to
			// this value.
			objectInfo.objectLevel = _objectLevel;

			if (_currentObject != null)
			{
				// Skip any unread data for previous object.

				SkipUnreadData();

				// If the previous object doesn't have sub-objects, we don't need to try to find extra headers.

				if (!_currentObject.hasSubObjects)
					return false;
			}

			// Read the next object.

			TelvarenHeaderUnion headerUnion;

			// Count the iterations of this loop. 
			// Insert a limit to keep this from running forever in case there is something wrong with the message.
			// 1024 is just a WAG.
			int loopCounter = 0;
			// Skips filler words between objects. A zero type id with nonzero low length byte, a
			// zero type id with nonzero high byte, or a 0xF000-class type id each skips a set
			// number of bytes; a restart padding id loops again.
			while (true)
			{
				// Bounds the loop so a corrupt stream cannot spin forever.
				if (++loopCounter > 1024)
					throw new TelvarenInvalidObjectSchema("Too many iterations to skip unknown message format.");
				uint word0 = 0;
				if (!ReadRawData(TelvarenBinaryEncoder.WordLengthInBytes, &word0))
					return false;

				headerUnion = new TelvarenHeaderUnion((int)word0);

				if (headerUnion.shortHeader.header.typeId16 == 0)
				{
					if ((headerUnion.shortHeader.header.length16 & 0x00FF) != 0)
					{
						SkipData(TelvarenBinaryEncoder.RestartPaddingRemovedLength);
					}
					else if ((headerUnion.shortHeader.header.length16 & 0xFF00) != 0)
					{
						SkipData((UInt32)(TelvarenBinaryEncoder.WordLengthInBytes - 1));
					}
					else
					{
						Debug.Assert(headerUnion.shortHeader.header.length16 == 0);
						break;
					}
				}
				else
				{
					if (headerUnion.shortHeader.header.length16 != 0)
						break;

					if ((headerUnion.shortHeader.header.typeId16 & 0xF000) == 0xF000)
						SkipData(1);
					else if (headerUnion.shortHeader.header.typeId16 != TelvarenTypeId16.RestartPadding16)
						break;
				}
			}

			// Short ids carry a 15-bit length plus the sub-object flag in bit 15; other ids use a
			// second word as a 32-bit length.
			if (TelvarenTypeId16.IsValid(headerUnion.shortHeader.header.typeId16))
			{
				shortLength = (UInt16)(headerUnion.shortHeader.header.length16 & 0x7FFF);
				objectInfo.typeId = TelvarenTypeId16.ToTypeId32(headerUnion.shortHeader.header.typeId16, _nominalFacility);
				objectInfo.hasSubObjects = (headerUnion.shortHeader.header.length16 & TelvarenObjectHeader16.SubObjectFlag) != 0;
				if (shortLength <= TelvarenObjectHeader16.MaxLengthValue)
					objectInfo.dataLength = shortLength;
				else if (shortLength == TelvarenObjectHeader16.ExtendedLength32)
				{
					objectInfo.dataLength = ReadRawUInt32();
					// Only the low 16 bits feed the padding calculation below, so truncation has
					// no effect there.
					shortLength = (UInt16)objectInfo.dataLength;
				}
				else
					throw new NotSupportedException("64-bit extended lengths are not supported by this decoder.");
			}
			else
			{
				headerUnion.longHeader.header.length32 = ReadRawUInt32();
				objectInfo.typeId = headerUnion.longHeader.header.typeId32;

				UInt32 longLength = headerUnion.longHeader.header.length32 & ~TelvarenObjectHeader32.SubObjectFlag;
				objectInfo.hasSubObjects = (headerUnion.longHeader.header.length32 & TelvarenObjectHeader32.SubObjectFlag) != 0;

				if (longLength > TelvarenObjectHeader32.MaxLengthValue)
				{
					if (longLength == TelvarenObjectHeader32.ExtendedLength32)
						longLength = ReadRawUInt32();
					else
						throw new NotSupportedException("64-bit extended lengths are not supported by this decoder.");
				}

				objectInfo.dataLength = longLength;
				shortLength = (UInt16)longLength;
			}

			// Pads the data up to a word boundary. With 4-byte words, a length of 5 gives -5 & 3 =
			// 3 padding bytes.
			_padding = (UInt32)(-shortLength & (TelvarenBinaryEncoder.WordLengthInBytes - 1));
			_dataRemaining = objectInfo.dataLength;

			// If we found a restart padding type id, all the padding has been skipped.
			// We need to reset the padding length and stop the sequence with no header found indication.

			if (objectInfo.typeId == TelvarenTypeId32.RestartPadding32)
			{
				if (_currentObject != null)
					_currentObject.hasSubObjects = false;
				return false;
			}

			// Checked only after the header is read, so the header bytes are already consumed when
			// this throws.
			if (_objectLevel >= MaxObjectLevel)
				throw new NotSupportedException("Object levels nested too deeply.");

			// Found an object header.  Save in the stack.

			_currentObject = _objectStack[_objectLevel];
			_currentObject.Assign(objectInfo);
			_objectLevel += 1;

			return true;
		}

		/// <summary>
		/// Returns false only when the stream ends before a chunk is read; bytes already copied
		/// stay consumed and mirrored.
		/// </summary>
		private unsafe bool ReadRawData(uint dataLength, void* pData)
		{
			var data = (byte*)pData;

			while (dataLength > 0)
			{
				// Read data in buffer sized chunks.

				uint chunkSize = (uint)_buffer.Length;
				if (chunkSize > dataLength)
					chunkSize = dataLength;

				// Stream.Read may return fewer bytes than asked for, so the loop continues until
				// the requested length is met.
				chunkSize = (uint)_stream.Read(_buffer, 0, (int)chunkSize);

				if (chunkSize == 0)
					return false;

				// Write to raw stream, if there is one.

				if (_rawDataStream != null)
					_rawDataStream.Write(_buffer, 0, (int)chunkSize);

				// The caller must supply at least dataLength writable bytes at pData.
				System.Runtime.InteropServices.Marshal.Copy(_buffer, 0, new IntPtr(data), (int)chunkSize);

				dataLength -= chunkSize;
				data += chunkSize;
			}

			return true;
		}

		private unsafe UInt32 ReadRawUInt32()
		{
			UInt32 value = 0;
			if (!ReadRawData(TelvarenBinaryEncoder.WordLengthInBytes, &value))
				throw new EndOfStreamException();
			return value;
		}

		private unsafe Int32 ReadRawInt32()
		{
			Int32 value = 0;
			if (!ReadRawData(TelvarenBinaryEncoder.WordLengthInBytes, &value))
				throw new EndOfStreamException();
			return value;
		}

		/// <summary>
		/// A null pointer skips the bytes: they still count against _dataRemaining but are not read
		/// here.
		/// </summary>
		private unsafe void ReadDataInternal(UInt32 dataLength, void* value)
		{
			bool reading_more_data_than_available = false;
			// An overlong read is clamped to the bytes left, then throws after the stream has been
			// kept in step.
			if (_dataRemaining < dataLength)
			{
				reading_more_data_than_available = true;
				dataLength = _dataRemaining;
			}

			if (value != (void*)0 && !ReadRawData(dataLength, value))
				throw new EndOfStreamException();

			_dataRemaining -= dataLength;

			// Padding is consumed as soon as the data runs out, so the stream position ends on a
			// word boundary.
			if (_dataRemaining == 0 && _padding > 0 && _padding > 0)
			{
				// Read padding immediately to actually make _stream reflect actually used object data length

				SkipData(_padding);
				_padding = 0;
			}

			if (reading_more_data_than_available)
				throw new InvalidOperationException("Attempt to decode more data than available.");
		}

		/// <summary>
		/// Read primitive data from method object.
		/// </summary>
		/// <param name="dataLength">Length of data to read, in bytes.</param>
		/// <param name="value">Pointer to buffer for data.</param>
		public unsafe void ReadData(UInt32 dataLength, void* value)
		{
			// A zero-length read with a null pointer is allowed.
			if (dataLength != 0 && value == (void*)0)
				throw new ArgumentNullException();

			ReadDataInternal(dataLength, value);
		}

		/// <summary>
		/// Finish decoding an object.  Skips ahead past any sub-objects and unread data.
		/// </summary>
		/// <param name="objectInfo">Object information.</param>
		public void EndReadObject(TelvarenObjectInfo objectInfo)
		{
			if (objectInfo == null)
				objectInfo = __nullObjectInfo;

			// Unwinds every object opened at or below the given level, including unread nested
			// sub-objects.
			while (_objectLevel > objectInfo.objectLevel)
			{
				// Skip any data that we didn't come around to reading, as well as the padding.

				SkipUnreadData();

				//
				// Skip any sub-objects that we didn't read.  Beware: This routine is recursive.
				//

				while (_currentObject.hasSubObjects)
				{
					var nestedObjectInfo = new TelvarenObjectInfo();

					// False means end of stream or restart padding; either ends this object's
					// sub-objects.
					if (!BeginReadObject(nestedObjectInfo))
						break;

					EndReadObject(nestedObjectInfo);
				}

				// Roll back to previous object level.

				_objectLevel -= 1;
				if (_objectLevel > 0)
					_currentObject = _objectStack[_objectLevel-1];
				else
					_currentObject = null;
			}
		}

		/// <summary>
		/// Gets or sets the resource manager for this decoder.
		/// </summary>
		public System.Resources.ResourceManager ResourceManager { get; set; }

		/// <summary>
		/// Gets the length of data remaining in the current object.
		/// </summary>
		public UInt32 DataRemaining { get { return _dataRemaining; } }

		/// <summary>
		/// Gets a value indicating whether data exists on the stream.
		/// </summary>
		public bool DataAvailable
		{
			get
			{
				// Only network and memory streams can be probed; any other stream type reports
				// true.
				var endPoint = _stream as NetworkStream;
				if (endPoint != null)
					return endPoint.DataAvailable;
				var memoryStream = _stream as MemoryStream;
				return (memoryStream == null || memoryStream.Position < memoryStream.Length);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the current object has sub-objects.
		/// </summary>
		public bool HasSubObjects { get { return _currentObject.hasSubObjects; } }

		/// <summary>
		/// Clearing only when skipLength is nonzero leaves nothing to reset otherwise, since both
		/// values are already zero.
		/// </summary>
		private void SkipUnreadData()
		{
			// Skip remaining data, and move past the padding.

			var skipLength = _dataRemaining + _padding;

			if (skipLength > 0)
			{
				SkipData(skipLength);
				_dataRemaining = 0;
				_padding = 0;
			}
		}

		/// <summary>
		/// Read a boolean.
		/// </summary>
		public unsafe bool ReadBoolean()
		{
			Byte i = 0;
			ReadData(sizeof(byte), &i);
			return (i != 0);
		}

		/// <summary>
		/// Read an unsigned byte.
		/// </summary>
		public unsafe Byte ReadByte()
		{
			Byte i = 0;
			ReadData(sizeof(Byte), &i);
			return i;
		}

		/// <summary>
		/// Read a date/time.
		/// </summary>
		public DateTime ReadDateTime()
		{
			// The 64-bit value is a Windows file time in UTC.
			return DateTime.FromFileTimeUtc(ReadInt64());
		}

		/// <summary>
		/// Read a floating point value.
		/// </summary>
		public unsafe double ReadDouble()
		{
			Double i = 0;
			ReadData(sizeof(Double), &i);
			return i;
		}

		/// <summary>
		/// Read a signed 16-bit integer.
		/// </summary>
		public unsafe Int16 ReadInt16()
		{
			Int16 i = 0;
			ReadData(sizeof(Int16), &i);
			return i;
		}

		/// <summary>
		/// Read an unsigned 16-bit integer.
		/// </summary>
		public unsafe UInt16 ReadUInt16()
		{
			UInt16 i = 0;
			ReadData(sizeof(UInt16), &i);
			return i;
		}

		/// <summary>
		/// Read a signed 32-bit integer.
		/// </summary>
		public unsafe Int32 ReadInt32()
		{
			Int32 i = 0;
			ReadData(sizeof(Int32), &i);
			return i;
		}

		/// <summary>
		/// Read an unsigned 32-bit integer.
		/// </summary>
		public unsafe UInt32 ReadUInt32()
		{
			UInt32 i = 0;
			ReadData(sizeof(UInt32), &i);
			return i;
		}

		/// <summary>
		/// Read a signed 64-bit integer.
		/// </summary>
		public unsafe Int64 ReadInt64()
		{
			Int64 i = 0;
			ReadData(sizeof(Int64), &i);
			return i;
		}

		/// <summary>
		/// Read an unsigned 64-bit integer.
		/// </summary>
		public unsafe UInt64 ReadUInt64()
		{
			UInt64 i = 0;
			ReadData(sizeof(UInt64), &i);
			return i;
		}

		/// <summary>
		/// Read an object.
		/// </summary>
		public object ReadObject()
		{
			object obj;
			TelvarenSerializer.ReadObject(this, out obj);
			return obj;
		}

		/// <summary>
		/// Read a floating point value.
		/// </summary>
		public unsafe Single ReadSingle()
		{
			Single i = 0;
			ReadData(sizeof(Single), &i);
			return i;
		}

		/// <summary>
		/// Read a generic string.
		/// </summary>
		public unsafe string ReadString(Encoding encoding)
		{
			// Zero bytes of data mean null, and the terminator alone (one byte, or two for 16-bit
			// text) means an empty string. The terminator is never read here, so the padding is
			// skipped later by SkipUnreadData.
			if (DataRemaining == 0)
				return null;
			uint terminatorLength = (uint)encoding.GetByteCount("\0");
			if (DataRemaining <= terminatorLength)
				return "";

			byte[] chars;
			// The terminator at the end is left unread.
			uint length = DataRemaining - terminatorLength;
			var chunk = new byte[_buffer.Length];
			using (var collected = new MemoryStream())
			{
				while (length > 0)
				{
					uint chunkSize = (uint)chunk.Length;
					if (chunkSize > length)
						chunkSize = length;

					fixed (Byte* ptr = chunk)
					{
						ReadData(chunkSize, ptr);
					}

					collected.Write(chunk, 0, (int)chunkSize);
					length -= chunkSize;
				}

				chars = collected.ToArray();
			}

			// With a single-byte encoding and a resource manager, a leading 1 marks a numeric
			// resource id, and a leading 2 marks a named resource.
			if (ResourceManager != null && encoding.IsSingleByte)
			{
				if (chars[0] == 1)
				{
					// The 1 marker is followed by a little-endian 16-bit id and one more byte,
					// four bytes in all. For example, bytes 1, 0x2C, 0x01 give id 300.
					if (chars.Length == 4)
					{
						int id = chars[1] | (chars[2] << 8);
						string result = ResourceManager.GetString(id.ToString());
						if (result != null)
							return result;
						// A missing resource comes back as the id in braces, for example "{300}".
						return "{" + id + "}";
					}

					// Returns null for a 1 marker with any length other than four bytes.
					return null;
				}
				if (chars[0] == 2)
				{
					string str = encoding.GetString(chars, 1, chars.Length - 1);
					string result = ResourceManager.GetString(str);
					if (result != null)
						return result;
					return "{" + str + "}";
				}
			}

			return encoding.GetString(chars, 0, chars.Length);
		}

		/// <summary>
		/// Read an ASCII/UTF-8 string.
		/// </summary>
		public string ReadString8()
		{
			return ReadString(Encoding.UTF8);
		}

		/// <summary>
		/// Read a Unicode string.
		/// </summary>
		public string ReadString16()
		{
			return ReadString(Encoding.Unicode);
		}
	}
}
