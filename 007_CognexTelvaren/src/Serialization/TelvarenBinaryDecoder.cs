namespace Cognex.Telvaren.Serialization
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Text;
    using Cognex.Telvaren.Serialization;

    /// <summary>Class for decoding Telvaren serialized data.</summary>
    [CLSCompliant(false),
    ComVisible(false)]
    public partial class TelvarenBinaryDecoder
    {
        #region Private members

        /// <summary>
        /// Depth limit for nested objects; BeginReadObject throws NotSupportedException once this
        /// many levels are open, because the state stack is preallocated to this size.
        /// </summary>
        private const int MaxObjectLevel = 128;

        /// <summary>
        /// Staging buffer for stream reads; a raw read longer than 256 bytes is split into several
        /// stream reads of at most this size.
        /// </summary>
        private readonly byte[] _buffer = new byte[256];

        private readonly Stream _stream;

        private Stream _rawDataStream;
        private uint _dataRemaining;
        private uint _padding;
        private readonly int _nominalFacility;
        /// <summary>
        /// Number of objects currently open; it is also the index of the next free slot in
        /// _objectStack.
        /// </summary>
        private uint _objectLevel;
        /// <summary>
        /// Preallocated so that opening an object copies into an existing slot instead of
        /// allocating; slot level-1 always belongs to the innermost open object.
        /// </summary>
        private readonly TelvarenObjectInfo[] _objectStack;
        private TelvarenObjectInfo _currentObject;

        #endregion

        #region Construction and destruction

        /// <summary>Initializes a new instance of the <see cref="TelvarenBinaryDecoder"></see> class.</summary>
        /// 
        /// <param name="stream">Stream on which to decode Telvaren serialized data.</param>
        /// <param name="nominalFacility">Nominal facility.</param>
        public TelvarenBinaryDecoder(Stream stream, int nominalFacility)
        {
            _stream = stream;
            _nominalFacility = nominalFacility;

            // Every slot is filled here, so Assign in BeginReadObject can never meet a null entry.
            _objectStack = new TelvarenObjectInfo[MaxObjectLevel];
            for (int i = 0; i < MaxObjectLevel; i++)
                _objectStack[i] = new TelvarenObjectInfo();
        }

        /// <summary>Resets the decoder to a known initial state. Useful to recover from
        /// decode failures.</summary>
        public void Reset()
        {
            // State is cleared but the stream is left where it is, so the caller must put it back
            // at an object boundary before decoding again.
            _currentObject = null;
            _dataRemaining = 0;
            _objectLevel = 0;
            _padding = 0;
        }

        #endregion

        #region Public properties

        /// <summary>Gets or sets the (optional) stream on which to echo all decoded raw
        /// data.</summary>
        /// 
        /// <value>An instance of a class derived from <see cref="Stream"></see>, or null
        /// (the default) if no data is to be echoed.</value>
        public Stream RawDataStream
        {
            get { return _rawDataStream; }
            set { _rawDataStream = value; }
        }

        /// <summary>Starts reading an object from the decoder stream. Discovers the object
        /// type and  information needed to read the object, outputs that information to the
        /// objectInfo parameter.</summary>
        /// 
        /// <param name="objectInfo">Object to read, as described by a
        /// <see cref="TelvarenObjectInfo"></see> instance.</param>
        /// 
        /// <returns>A Boolean value that is true if the object was successfully read and is
        /// present, false otherwise.</returns>
        public unsafe bool BeginReadObject(TelvarenObjectInfo objectInfo)
        {
            ushort length16;

            // The level is recorded before the header is read, so EndReadObject(objectInfo) later
            // unwinds back to this depth.
            objectInfo.objectLevel = _objectLevel;
            if (_currentObject != null)
            {
                // Unread data and padding of the current object are consumed first so the stream
                // sits at the next header; a scalar parent then has no sub-objects to return,
                // hence false.
                SkipUnreadData();
                if (!_currentObject.hasSubObjects)
                    return false;
            }

            TelvarenHeaderUnion headerUnion;
            // Filler and marker words are skipped until a real header is found. Each case skips
            // just enough bytes to move the read position to the next candidate header.
            for (; ; )
            {
                int word0 = 0;
                if (!ReadRawData(sizeof(int), &word0))
                    return false;

                headerUnion = new TelvarenHeaderUnion(word0);

                // A zero type in the first word means this is not a short header; the length bytes
                // decide how many bytes are skipped before reading again, and an all-zero word
                // ends the loop.
                if (headerUnion.shortHeader.header.typeId16 == 0)
                {
                    if ((headerUnion.shortHeader.header.length16 & 0x00ff) != 0)
                        SkipData(2);
                    else if ((headerUnion.shortHeader.header.length16 & 0xff00) == 0)
                        break;
                    else
                        SkipData(3);
                }
                else
                {
                    // A non-zero length means a real short header. A zero-length header with
                    // 0xFxxx type is a two-byte marker of which three bytes were over-read, so one
                    // more byte is skipped.
                    if (headerUnion.shortHeader.header.length16 != 0)
                        break;

                    if ((headerUnion.shortHeader.header.typeId16 & 0xF000) == 0xF000)
                        SkipData(1);
                    else if (headerUnion.shortHeader.header.typeId16 != 0xF1)
                        break;
                }
            }

            short typeId16 = headerUnion.shortHeader.header.typeId16;

            if (TelvarenTypeId16.IsValid(typeId16))
            {
                length16 = (ushort)(headerUnion.shortHeader.header.length16 & ~TelvarenObjectHeader16.SubObjectFlag);
                objectInfo.typeId = TelvarenTypeId16.ToTypeId32(typeId16, _nominalFacility);
                objectInfo.hasSubObjects = ((headerUnion.shortHeader.header.length16 & TelvarenObjectHeader16.SubObjectFlag) != 0);

                if (length16 <= TelvarenObjectHeader16.MaxLengthValue)
                {
                    // fits short length field
                    objectInfo.dataLength = length16;
                }
                else if (length16 == TelvarenObjectHeader16.ExtendedLength32)
                {
                    // uses 32-bit length field
                    objectInfo.dataLength = ReadRawUInt32();
                    // Only the low two bits matter for padding, so truncating to 16 bits is
                    // enough; for example, dataLength 70001 gives padding 3.
                    length16 = (ushort)objectInfo.dataLength;
                }
                else
                    throw new NotSupportedException("64-bit extended lengths are not supported by this decoder.");
            }
            else
            {
                // Long form: the first word was the 32-bit type ID and the length is in the
                // following word; bit 31 flags sub-objects.
                headerUnion.longHeader.header.length32 = ReadRawUInt32();
                uint dataLength = headerUnion.longHeader.header.length32 & ~0x80000000U;
                objectInfo.typeId = headerUnion.longHeader.header.typeId32;
                objectInfo.hasSubObjects = ((headerUnion.longHeader.header.length32 & 0x80000000U) != 0);

                // Lengths 0x7FFFFFFD..0x7FFFFFFF are reserved; only the 32-bit extended-length
                // code is handled and it reads the real length from the next word.
                if (dataLength > 0x7ffffffc)
                {
                    if (dataLength == TelvarenObjectHeader32.ExtendedLength32)
                        dataLength = ReadRawUInt32();
                    else
                        throw new NotSupportedException("64-bit extended lengths are not supported by this decoder.");
                }

                objectInfo.dataLength = dataLength;
                length16 = (ushort)dataLength;
            }

            // Data is padded to a 4-byte boundary. For example, a length of 5 gives padding 3, and
            // a length of 8 gives padding 0.
            _padding = (uint)((4 - (length16 & 0x3)) & 0x3);
            _dataRemaining = objectInfo.dataLength;
            // End-of-sub-objects marker: the parent is flagged as having no more children so that
            // EndReadObject stops looking for them, and the marker is never pushed onto the stack.
            if (objectInfo.typeId == 0x200000F0)
            {
                // this is an empty (end-of-sub-objects) marker, skip it and return false
                if (_currentObject != null)
                    _currentObject.hasSubObjects = false;
                return false;
            }

            if (_objectLevel >= MaxObjectLevel)
                throw new NotSupportedException("Object levels nested too deeply.");

            // The info is copied into the stack slot, so changes made later to the caller's
            // objectInfo do not affect decoder state.
            _currentObject = _objectStack[_objectLevel];
            _currentObject.Assign(objectInfo);
            _objectLevel++;

            return true;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Returns false only if the stream ends before all bytes arrive; the bytes already copied
        /// stay in the destination. Every byte read is echoed to RawDataStream, headers and padding
        /// included.
        /// </summary>
        private unsafe bool ReadRawData(uint dataLength, void* pData)
        {
            byte* dest = (byte*)pData;

            while (dataLength > 0)
            {
                uint dataRead = (uint)_buffer.Length;
                if (dataRead > dataLength)
                    dataRead = dataLength;
                dataRead = (uint)_stream.Read(_buffer, 0, (int)dataRead);
                if (dataRead == 0)
                    return false;

                if (_rawDataStream != null)
                    _rawDataStream.Write(_buffer, 0, (int)dataRead);

                Marshal.Copy(_buffer, 0, new IntPtr(dest), (int)dataRead);
                dataLength -= dataRead;
                dest += dataRead;
            }

            return true;
        }

        private unsafe uint ReadRawUInt32()
        {
            uint val;
            if (!ReadRawData(4, &val))
                throw new EndOfStreamException();

            return val;
        }

        private unsafe int ReadRawInt32()
        {
            int val;
            if (!ReadRawData(4, &val))
                throw new EndOfStreamException();

            return val;
        }

        /// <summary>
        /// A request larger than the remaining data is cut to fit and still consumed, and the
        /// exception is thrown only afterwards, so the stream stays in step with the object. A null
        /// value reads nothing but still counts the bytes as consumed.
        /// </summary>
        private unsafe void ReadDataInternal(uint dataLength, void* value)
        {
            bool tryingToReadTooMuch = false;
            if (_dataRemaining < dataLength)
            {
                tryingToReadTooMuch = true;
                dataLength = _dataRemaining;
            }

            if (value != null && !ReadRawData(dataLength, value))
                throw new EndOfStreamException();

            _dataRemaining -= dataLength;
            // The trailing padding is consumed as soon as the last data byte is read, so the next
            // read starts on a word boundary.
            if (_dataRemaining == 0 && _padding > 0)
            {
                if (_padding > 0)
                {
                    SkipData(_padding);
                    _padding = 0;
                }
            }

            if (tryingToReadTooMuch)
                throw new InvalidOperationException("Attempt to decode more data than available.");
        }

        #endregion

        #region Public Methods

        private static readonly byte[] __skipBuffer = new byte[256];

        /// <summary>Reads raw data from the decoder stream.</summary>
        /// 
        /// <param name="dataLength">Length of the data to be read.</param>
        /// <param name="value">Receives the data.</param>
        /// 
        /// <exception cref="InvalidOperationException">Attempt to read more data
        /// than is available.</exception>
        public unsafe void ReadData(uint dataLength, void* value)
        {
            if (dataLength != 0 && value == null)
                throw new ArgumentNullException();

            ReadDataInternal(dataLength, value);
        }

        private static readonly TelvarenObjectInfo __nullObjectInfo = new TelvarenObjectInfo();

        /// <summary>Ends reading an object from the decoder stream. Essential to maintain
        /// consistent state.</summary>
        /// 
        /// <param name="objectInfo">Object info for object to be read/skipped.</param>
        public void EndReadObject(TelvarenObjectInfo objectInfo)
        {
            // A null argument means level 0, which unwinds every open object.
            if (objectInfo == null)
                objectInfo = __nullObjectInfo;

            while (_objectLevel > objectInfo.objectLevel)
            {
                SkipUnreadData();
                // Unread children are consumed recursively until the end marker or the end of the
                // stream, so the parent closes cleanly.
                while (_currentObject.hasSubObjects)
                {
                    TelvarenObjectInfo decObjectInfo = new TelvarenObjectInfo();
                    bool bHasObject = BeginReadObject(decObjectInfo);
                    if (!bHasObject)
                        break;

                    EndReadObject(decObjectInfo);
                }

                // After each pop, _currentObject is set to the new innermost object, or to null
                // once the outermost object has been closed.
                if (--_objectLevel > 0)
                    _currentObject = _objectStack[_objectLevel - 1];
                else
                    _currentObject = null;
            }
        }

        /// <summary>Gets or sets the <see cref="ResourceManager"></see> to use in decoding
        /// resource IDs.</summary>
        /// 
        /// <value>A <see cref="ResourceManager"></see> object, or null if no resource
        /// manager is available.</value>
        public ResourceManager ResourceManager
        {
            get;
            set;
        }

        /// <summary>Gets the amount of data not yet read for the current scalar or leaf
        /// object.</summary>
        /// 
        /// <value>The amount of data not yet read in bytes, as an unsigned integer.</value>
        public uint DataRemaining
        {
            get { return _dataRemaining; }
        }

        /// <summary>Gets a Boolean value indicating whether incoming data has has been seen by
        /// the <see cref="NetworkStream"></see> and is ready for processing.</summary>
        /// 
        /// <value>A Boolean value, true if incoming data is ready for processing, false
        /// otherwise.</value>
        public bool DataAvailable
        {
            get
            {
                NetworkStream ns = _stream as NetworkStream;
                if (ns != null)
                    return ns.DataAvailable;

                MemoryStream ms = _stream as MemoryStream;
                // Streams that are neither network nor memory streams always report true, because
                // the code cannot know for them.
                return (ms == null || ms.Position < ms.Length);
            }
        }

        /// <summary>Gets a Boolean value indicating whether the current object has
        /// sub-objects.</summary>
        /// 
        /// <value>A Boolean value, true if the current object has sub-objects, false
        /// otherwise.</value>
        public bool HasSubObjects
        {
            // This throws when no object is open, because _currentObject is null.
            get { return _currentObject.hasSubObjects; }
        }

        private void SkipUnreadData()
        {
            // Data and padding are skipped together; for example, 3 unread bytes plus 1 padding
            // byte skip 4 bytes.
            uint dataRemaining = _dataRemaining + _padding;
            if (dataRemaining > 0)
            {
                SkipData(dataRemaining);
                _dataRemaining = 0;
                _padding = 0;
            }
        }

        /// <overloads>
        /// <summary>Reads scalar data from the decoder stream.</summary></overloads>
        /// 
        /// <summary>Reads a Boolean value from the decoder stream.</summary>
        /// 
        /// <returns>The Boolean value read.</returns>
        public unsafe bool ReadBoolean()
        {
            byte val = 0;
            ReadData(1, &val);
            return (val != 0);
        }

        /// <summary>Reads a Byte value from the decoder stream.</summary>
        /// 
        /// <returns>The Byte value read.</returns>
        public unsafe byte ReadByte()
        {
            byte val = 0;
            ReadData(1, &val);
            return val;
        }

        /// <summary>Reads a date and time value from the decoder stream.</summary>
        /// 
        /// <returns>The date and time value read.</returns>
        public DateTime ReadDateTime()
        {
            // The eight bytes are read as a UTC file time.
            return DateTime.FromFileTimeUtc(ReadInt64());
        }

        /// <summary>Reads a double-precision floating point value from the decoder
        /// stream.</summary>
        /// 
        /// <returns>The double-precision floating point value read.</returns>
        public unsafe double ReadDouble()
        {
            double val = 0.0;
            ReadData(8, &val);
            return val;
        }

        /// <summary>Reads an <see cref="Int16"></see> value from the decoder stream.</summary>
        /// 
        /// <returns>The 16-bit signed integer value read.</returns>
        public unsafe Int16 ReadInt16()
        {
            Int16 val = 0;
            ReadData(2, &val);
            return val;
        }

        /// <summary>Reads an <see cref="UInt16"></see> value from the decoder stream.</summary>
        /// 
        /// <returns>The 16-bit unsigned integer value read.</returns>
        public unsafe UInt16 ReadUInt16()
        {
            UInt16 val = 0;
            ReadData(2, &val);
            return val;
        }

        /// <summary>Reads an <see cref="Int32"></see> value from the decoder stream.</summary>
        /// 
        /// <returns>The 32-bit signed integer value read.</returns>
        public unsafe Int32 ReadInt32()
        {
            Int32 val = 0;
            ReadData(4, &val);
            return val;
        }

        /// <summary>Reads an <see cref="UInt32"></see> value from the decoder stream.</summary>
        /// 
        /// <returns>The 32-bit unsigned integer value read.</returns>
        public unsafe UInt32 ReadUInt32()
        {
            UInt32 val = 0;
            ReadData(4, &val);
            return val;
        }

        /// <summary>Reads an <see cref="Int64"></see> value from the decoder stream.</summary>
        /// 
        /// <returns>The 64-bit signed integer value read.</returns>
        public unsafe Int64 ReadInt64()
        {
            Int64 val = 0;
            ReadData(8, (void*)&val);
            return val;
        }

        /// <summary>Reads a <see cref="UInt64"></see> value from the decoder stream.</summary>
        /// 
        /// <returns>The 64-bit unsigned integer value read.</returns>
        public unsafe UInt64 ReadUInt64()
        {
            UInt64 val = 0;
            ReadData(8, &val);
            return val;
        }

        /// <summary>Reads an object from the decoder stream. Determines the object type,
        /// allocates objects if needed, and reads the object in its entirety.</summary>
        /// 
        /// <returns>An object whose value was decoded from the Telvaren serialized data.</returns>
        public object ReadObject()
        {
            object ret;
            TelvarenSerializer.ReadObject(this, out ret);

            return ret;
        }

        /// <summary>Reads a single-precision floating point value from the decoder
        /// stream.</summary>
        /// 
        /// <returns>The single-precision floating point value read.</returns>
        public unsafe float ReadSingle()
        {
            float f = 0;
            ReadData(4, &f);
            return f;
        }

        /// <summary>Reads an 8-bit or 16-bit encoded string from the decoder stream, using
        /// the specified encoding.</summary>
        /// 
        /// <param name="encoding">The text encoding to use.</param>
        /// 
        /// <returns>The string value read.</returns>
        public unsafe string ReadString(Encoding encoding)
        {
            // The string length includes a terminator (one byte, or two for 16-bit text) that is
            // not read here: a zero length gives null, and the terminator alone gives the empty
            // string.
            if (DataRemaining == 0)
                return null;

            uint terminatorLength = (uint)encoding.GetByteCount("\0");
            if (DataRemaining <= terminatorLength)
                return String.Empty;

            // The terminator is not read here; SkipUnreadData or EndReadObject consumes it
            // later.
            byte[] buf = ReadDataBytes(DataRemaining - terminatorLength);

            if (ResourceManager != null)
            {
                // With a resource manager set, a leading byte of 1 marks a numeric resource ID in
                // a 4-byte payload, and a leading byte of 2 marks a named ID. When lookup fails
                // the ID is returned in braces.
                if (buf[0] == 1)
                {
                    // if it's a resource ID, bytes 1 and 2 hold the ID
                    if (buf.Length != sizeof(int))
                        return null;

                    // The ID is 16-bit little-endian; for example, bytes 0x34 0x12 give 4660.
                    int id = (buf[1] | (buf[2] << 8));
                    string sResource = ResourceManager.GetString(id.ToString());
                    if (sResource != null)
                        return sResource;
                    return "{" + id + "}";
                }

                if (buf[0] == 2)
                {
                    string resId = encoding.GetString(buf, 1, buf.Length - 1);
                    string sResource = ResourceManager.GetString(resId.ToString());
                    if (sResource != null)
                        return sResource;
                    return "{" + resId + "}";
                }
            }

            // just pass through
            return encoding.GetString(buf, 0, buf.Length);
        }

        private unsafe byte[] ReadDataBytes(uint length)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Chunks are at most 256 bytes, and each one is pinned only while ReadData fills
                // it.
                byte[] chunk = new byte[length < (uint)_buffer.Length ? length : (uint)_buffer.Length];
                while (length > 0)
                {
                    uint count = length < (uint)chunk.Length ? length : (uint)chunk.Length;
                    fixed (byte* pChunk = chunk)
                    {
                        ReadData(count, pChunk);
                    }
                    ms.Write(chunk, 0, (int)count);
                    length -= count;
                }
                return ms.ToArray();
            }
        }

        /// <summary>Reads an 8-bit encoded string from the decoder stream.</summary>
        /// 
        /// <returns>The character string read.</returns>
        public string ReadString8()
        {
            return ReadString(Encoding.UTF8);
        }

        /// <summary>Reads a 16-bit encoded string from the decoder stream.</summary>
        /// 
        /// <returns>The character string read.</returns>
        public string ReadString16()
        {

            return ReadString(Encoding.Unicode);
        }

        #endregion
    }
}
