/*
 * Decodes values from a tagged binary stream: each value starts with a one-byte type tag, and its
 * payload follows and is read through the wrapped BinaryReader. Objects are read as frames. A
 * value count is taken from the stream and the frame is pushed on a stack, so each tagged read
 * counts against the current frame until EndObject checks the total and pops it. Schema-typed
 * objects are looked up by node id in TelvarenSchema and read recursively through this same
 * reader. Strings are length-prefixed UTF-8 decoded through static buffers shared under a
 * type-wide lock, and raw bytes can go straight to memory when the stream is an
 * ITelvarenDirectMemoryStream.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.Serialization.Implementation
{

    internal class TelvarenBinaryReader : ITelvarenReaderEx
    {
        /// <summary>
        /// Wraps an existing BinaryReader. All reads advance that reader's stream, so the stream
        /// must be positioned at the start of a tagged value before Deserialize or any Read call.
        /// </summary>
        public TelvarenBinaryReader(BinaryReader reader)

        {
            _rawBinaryReader = reader;
           // Null unless the base stream supports direct memory reads.
           _directStream = reader.BaseStream as ITelvarenDirectMemoryStream;
            _encoding = new UTF8Encoding(false, true);
        }

        public BinaryReader RawBinaryReader
        {
            get { return _rawBinaryReader; }
        }

        /// <summary>
        /// Creates the shared static buffers on first use. It is called only from ReadStringData
        /// while the type lock is held, so two callers cannot both see a null buffer and allocate
        /// twice.
        /// </summary>
        private static void AllocateBuffers()
        {
            if (__byteBuffer == null)
            {
                __byteBuffer = new byte[ByteBufferSize];
                // The char buffer is sized to the most characters a full byte buffer can decode
                // to, so one decoder call on up to ByteBufferSize bytes, plus any character
                // carried over from the previous chunk, always fits.
                __maxBufferedCharacters = System.Text.Encoding.UTF8.GetMaxCharCount(ByteBufferSize);
                __charBuffer = new char[__maxBufferedCharacters];
            }
        }

        /// <summary>
        /// Starts a nested frame. The enclosing frame is saved first, and the new frame's expected
        /// value count is the next Int32 in the stream. Every BeginObject must be matched by an
        /// EndObject.
        /// </summary>
        private void BeginObject()
        {
            _valueInfoStack.Push(_valueInfo);
            _valueInfo = new TelvarenBinaryWriter.ObjectValueInfo();
            _valueInfo.ValueCount = _rawBinaryReader.ReadInt32();
        }

        private void EndObject()
        {
            // A schema that reads fewer values than the frame declared fails here. For example, a
            // count of 3 with 2 values read throws rather than leaving the stream mid-object.
            if (_valueInfo.ValuesDone != _valueInfo.ValueCount)
                throw new InvalidOperationException("Incorrect number of values read from ITelvarenReader. Expected " + _valueInfo.ValueCount.ToString() + " got " + _valueInfo.ValuesDone.ToString() + ".");

            _valueInfo = _valueInfoStack.Pop();
        }

        /// <summary>
        /// Counts the value against the current frame before reading its tag. The fourth read in a
        /// frame declared with 3 values throws before any byte is consumed.
        /// </summary>
        private TelvarenBinaryDataTypes ReadDataType()
        {
            if (_valueInfo.ValuesDone >= _valueInfo.ValueCount)
                throw new InvalidOperationException("Too many values read from ITelvarenReader.");
            _valueInfo.ValuesDone++;
            return (TelvarenBinaryDataTypes)_rawBinaryReader.ReadByte();
        }

        /// <summary>
        /// Consumes the tag and counts the value even when the tag does not match, so after this
        /// exception the frame's count and the stream position are both past the tag.
        /// </summary>
        private void VerifyDataType(TelvarenBinaryDataTypes expectedDataType)
        {
            TelvarenBinaryDataTypes type = ReadDataType();
            if (type != expectedDataType)
                throw new TelvarenSerializationTypeException("Serialization error. Expected data type " + expectedDataType.ToString() + " got " + type.ToString());
        }

        #region ITelvarenReader Members

        int ITelvarenReader.ValueCount
        {
            get
            {
                // Values still unread in the current frame. For example, a count of 5 with 2 done
                // gives 3.
                return _valueInfo.ValueCount - _valueInfo.ValuesDone;
            }
        }

        bool ITelvarenReader.ReadBoolean()
        {
            VerifyDataType(TelvarenBinaryDataTypes.Boolean);
            // Any non-zero payload byte reads as true, not just 1.
            return _rawBinaryReader.ReadByte() != 0;
        }

        byte ITelvarenReader.ReadByte()
        {
            VerifyDataType(TelvarenBinaryDataTypes.Byte);
            return _rawBinaryReader.ReadByte();
        }

        short ITelvarenReader.ReadInt16()
        {
            VerifyDataType(TelvarenBinaryDataTypes.Int16);
            return _rawBinaryReader.ReadInt16();
        }

        int ITelvarenReader.ReadInt32()
        {
            VerifyDataType(TelvarenBinaryDataTypes.Int32);
            return _rawBinaryReader.ReadInt32();
        }

        long ITelvarenReader.ReadInt64()
        {
            VerifyDataType(TelvarenBinaryDataTypes.Int64);
            return _rawBinaryReader.ReadInt64();
        }
        float ITelvarenReader.ReadSingle()
        {
            VerifyDataType(TelvarenBinaryDataTypes.Single);
            return _rawBinaryReader.ReadSingle();
        }

        double ITelvarenReader.ReadDouble()
        {
            VerifyDataType(TelvarenBinaryDataTypes.Double);
            return _rawBinaryReader.ReadDouble();
        }

        /// <summary>
        /// A string can be null in two ways: a Null tag with no payload, returned here, or a String
        /// tag whose length prefix is negative, handled in ReadStringData.
        /// </summary>
        string ITelvarenReader.ReadString()
        {
            TelvarenBinaryDataTypes type = ReadDataType();
            if (type == TelvarenBinaryDataTypes.Null)
                return null;
            if (type != TelvarenBinaryDataTypes.String)
                throw new TelvarenSerializationTypeException("Serialization error. Expected data type " + TelvarenBinaryDataTypes.String.ToString() + " got " + type.ToString());
            return ReadStringData();
        }

        DateTime ITelvarenReader.ReadDateTime()
        {
            VerifyDataType(TelvarenBinaryDataTypes.DateTime);
            // The Int64 payload is a Windows file time in UTC, in 100-nanosecond ticks.
            // FromFileTimeUtc throws for negative or out-of-range values.
            return DateTime.FromFileTimeUtc(_rawBinaryReader.ReadInt64());
        }

        Guid ITelvarenReader.ReadGuid()
        {
            VerifyDataType(TelvarenBinaryDataTypes.Guid);
            // ReadBytes returns fewer than 16 bytes at the end of the stream, and the Guid
            // constructor then throws ArgumentException.
            return new Guid(_rawBinaryReader.ReadBytes(16));
        }

        /// <summary>
        /// A Null tag yields a null array. Any other tag must have the Array flag set, and the rest
        /// of the tag then names the element encoding.
        /// </summary>
        Array ITelvarenReader.ReadArray(Type elementType)
        {
            TelvarenBinaryDataTypes type = ReadDataType();
            if (type == TelvarenBinaryDataTypes.Null)
                return null;

            if ((type & TelvarenBinaryDataTypes.Array) == 0)
                throw new TelvarenSerializationTypeException("Expected " + elementType.Name + "[] but did not read an array");

            return ReadArray(type, elementType);
        }

        object ITelvarenReader.ReadObject()
        {
            TelvarenBinaryDataTypes type = ReadDataType();
            // Dispatches on whatever tag comes next, so the caller gets a boxed value of the
            // encoded type rather than a requested one.
            return ReadVariantData(type);
        }

        /// <summary>
        /// Only the tag and the Int32 size are consumed here. The caller must read or skip all size
        /// bytes through the returned reader before the next read on this reader, because later
        /// reads continue at the stream's current position.
        /// </summary>
        ITelvarenByteStringReader ITelvarenReader.ReadByteString()
        {
            VerifyDataType(TelvarenBinaryDataTypes.ByteString);
            int size = _rawBinaryReader.ReadInt32();
            return new ByteStringReader(_rawBinaryReader.BaseStream, size);
        }

        /// <summary>
        /// Bounds reads of a byte string to its declared length. _bytesDone tracks how much has
        /// been consumed from the shared stream.
        /// </summary>
        private class ByteStringReader : ITelvarenByteStringReader
        {
            public ByteStringReader(Stream stream, int length)

            {
                _stream = stream;
                _directStream = stream as ITelvarenDirectMemoryStream;
                _length = length;
            }

            public int Length
            {
                get { return _length; }
            }

            /// <summary>
            /// Fills buffer[offset..offset+count) exactly or throws. A request that would pass the
            /// declared length throws EndOfStreamException before any byte is read.
            /// </summary>
            public unsafe void Read(byte[] buffer, int offset, int count)
            {
                if (buffer == null) throw new ArgumentNullException("buffer");
                if ((offset < 0) || (offset >= buffer.Length)) throw new ArgumentOutOfRangeException("offset");
                if ((count < 0) || (count > buffer.Length - offset)) throw new ArgumentOutOfRangeException("count");
                if (_bytesDone + count > _length)
                    throw new EndOfStreamException();

                _bytesDone += count;

                if (_directStream != null)
                {
                    // The array is pinned so that ReadAllBytes can write through a raw pointer at
                    // the given offset while the stream copies into it directly.
                    fixed (byte* ptr = buffer)
                    {
                        ReadAllBytes(_stream, new IntPtr(ptr + offset), count);
                    }
                }
                else
                {
                    int done = 0;
                    // Stream.Read may return fewer bytes than asked, so the loop repeats until
                    // count bytes arrive, and a zero return means the stream ended early.
                    while (done < count)
                    {
                        int n = _stream.Read(buffer, offset + done, count - done);
                        if (n == 0)
                            throw new EndOfStreamException();
                        done += n;
                    }
                }
            }

            /// <summary>
            /// Copies count bytes to unmanaged memory the caller owns. The counter is advanced only
            /// after ReadAllBytes succeeds.
            /// </summary>
            public void Read(IntPtr buffer, int count)
            {
                if (_bytesDone + count > _length)
                    throw new EndOfStreamException();
                ReadAllBytes(_stream, buffer, count);
                _bytesDone += count;
            }

            /// <summary>
            /// Seekable streams jump forward by count. Other streams are drained one byte at a
            /// time, and a -1 from ReadByte means the data ran out.
            /// </summary>
            public void Skip(int count)
            {
                if (_bytesDone + count > _length)
                    throw new EndOfStreamException();
                _bytesDone += count;
                if (_stream.CanSeek)
                {
                    _stream.Seek(count, SeekOrigin.Current);
                }
                else
                {
                    while (count-- > 0)
                    {
                        int next = _stream.ReadByte();
                        if (next < 0)
                            throw new EndOfStreamException();
                    }
                }
            }

            private readonly int _length;
            private int _bytesDone;
            private readonly Stream _stream;
            private readonly ITelvarenDirectMemoryStream _directStream;
        }

        sbyte ITelvarenReaderEx.ReadSByte()
        {
            VerifyDataType(TelvarenBinaryDataTypes.SByte);
            return _rawBinaryReader.ReadSByte();
        }

        ushort ITelvarenReaderEx.ReadUInt16()
        {
            VerifyDataType(TelvarenBinaryDataTypes.UInt16);
            return _rawBinaryReader.ReadUInt16();
        }

        uint ITelvarenReaderEx.ReadUInt32()
        {
            VerifyDataType(TelvarenBinaryDataTypes.UInt32);
            return _rawBinaryReader.ReadUInt32();
        }

        ulong ITelvarenReaderEx.ReadUInt64()
        {
            VerifyDataType(TelvarenBinaryDataTypes.UInt64);
            return _rawBinaryReader.ReadUInt64();
        }

        #endregion ITelvarenReader Members


        /// <summary>
        /// Entry point for one top-level value. A one-value frame is built directly because no
        /// count precedes the root value in the stream. EndObject then checks that exactly one
        /// value was read and restores the prior frame.
        /// </summary>
        public object Deserialize()
        {
            _valueInfoStack.Push(_valueInfo);
            _valueInfo = new TelvarenBinaryWriter.ObjectValueInfo();
            _valueInfo.ValueCount = 1;

            object value = ((ITelvarenReader)this).ReadObject();

            EndObject();

            return value;
        }

        /// <summary>
        /// Reads an object whose schema is identified by a leading node id
        /// </summary>
        public object ReadTypedObject()
        {
            // read the schema type
            ITelvarenNodeId schemaId = ReadNodeId();

            // The node id must have been registered with TelvarenSchema, otherwise the lookup
            // fails with a null result and an exception is thrown below.
            ITelvarenSchema schema = TelvarenSchema.GetSchema(schemaId);

            if (schema == null)
                throw new TelvarenSerializationTypeException("Unable to get a deserialization schema for " + schemaId.ToString());

            // The frame's value count follows the node id in the stream, and schema.Read must
            // consume exactly that many values through this reader.
            BeginObject();
            object value = schema.Read(this);
            EndObject();

            return value;
        }

        /// <summary>
        /// The length of buffer to use
        /// </summary>
        private const int ByteBufferSize = 256;
        /// <summary>
        /// ByteBufferSize is the chunk size for string decoding and for the temporary buffer in
        /// ReadAllBytes.
        /// </summary>
        private string ReadStringData()
        {
            return ReadStringData(_rawBinaryReader);
        }

        /// <summary>
        /// Read a TELVAREN format string from a binary reader
        /// </summary>
        public static string ReadStringData(BinaryReader reader)
        {
            // byte length of character data
            int length = reader.ReadInt32();

            if (length < 0)
                return null;


            // The byte and char buffers are static and shared by every reader, so the whole decode
            // runs under the lock. This serializes string reads across instances.
            lock (typeof(TelvarenBinaryReader))
            {
                AllocateBuffers();

                int bytesRead;
                // Short strings are read completely into the byte buffer and decoded in one call.
                // The loop covers Read returning fewer bytes than requested.
                if (length <= ByteBufferSize)
                {
                    int bytesReadTotal = 0;
                    while (bytesReadTotal < length)
                    {
                        bytesRead = reader.Read(__byteBuffer, bytesReadTotal, length - bytesReadTotal);
                        if (bytesRead == 0)
                            throw new EndOfStreamException();
                        bytesReadTotal += bytesRead;
                    }
                    return Encoding.UTF8.GetString(__byteBuffer, 0, length);
                }

                StringBuilder sb = new StringBuilder();
                // Longer strings are decoded chunk by chunk. The Decoder keeps a multi-byte
                // character split across two chunks, and the flush flag is true only when the
                // chunk ends the string. For example, 600 bytes are read as 256, 256 and 88 if
                // each Read returns in full.
                Decoder decoder = Encoding.UTF8.GetDecoder();
                int remainingBytes = length;
                while (remainingBytes > 0)
                {
                    int bytesToRead = Math.Min(remainingBytes, ByteBufferSize);
                    bytesRead = reader.Read(__byteBuffer, 0, bytesToRead);
                    if (bytesRead == 0)
                        throw new EndOfStreamException();
                    int charactersRead = decoder.GetChars(__byteBuffer, 0, bytesRead, __charBuffer, 0, bytesRead == remainingBytes);
                    sb.Append(__charBuffer, 0, charactersRead);
                    remainingBytes -= bytesRead;
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Read an identifier used for a schema type
        /// </summary>
        private ITelvarenNodeId ReadNodeId()
        {
            // The first byte picks the layout. 1 means a one-byte namespace and a UInt16 id, 2
            // means an Int32 namespace and an Int32 id, and 3 means an Int32 namespace and a
            // string id. Only namespace 1 is accepted in each layout.
            byte encoding = _rawBinaryReader.ReadByte();

            switch (encoding)
            {
                case 1:
                    byte idNamespace1 = _rawBinaryReader.ReadByte();
                    if (idNamespace1 != 1)
                        throw new Exception("Unrecognized node id namespace " + idNamespace1.ToString());

                    return TelvarenNodeId.CreateNew(_rawBinaryReader.ReadUInt16());
                case 2:
                    int idNamespace2 = _rawBinaryReader.ReadInt32();
                    if (idNamespace2 != 1)
                        throw new Exception("Unrecognized node id namespace " + idNamespace2.ToString());
                    return TelvarenNodeId.CreateNew(_rawBinaryReader.ReadInt32());

                case 3:
                    // get the namespace.
                    int idNamespace3 = _rawBinaryReader.ReadInt32();
                    if (idNamespace3 != 1)
                        throw new Exception("Unrecognized node id namespace " + idNamespace3.ToString());
                    return TelvarenNodeId.CreateNew(ReadStringData());

            }

            throw new Exception("Unrecognized node id encoding " + encoding.ToString());
        }

        private ITelvarenNodeId ReadExtensionObjectTypeId()
        {
            // Only encoding byte 3 is accepted. It is followed by a node id and an Int32 that is
            // read here.
            byte encoding = _rawBinaryReader.ReadByte();

            switch (encoding)
            {
                case 3:
                    ITelvarenNodeId typeId = ReadNodeId();
                    int length = _rawBinaryReader.ReadInt32();
                    return typeId;
            }

            throw new Exception("Unrecognized ExtensionObject encoding");
        }

        private object ReadExtensionObject()
        {
            // An extension object consists of its type id, then a frame whose value count is read
            // by BeginObject, then the values that the looked-up schema reads.
            ITelvarenNodeId type = ReadExtensionObjectTypeId();

            ITelvarenSchema schema = TelvarenSchema.GetSchema(type);

            if (schema == null)
                throw new TelvarenSerializationTypeException("Unable to read unknown schema " + type.ToString());

            BeginObject();
            object obj = schema.Read(this);
            EndObject();

            return obj;
        }


        private object ReadVariantData(TelvarenBinaryDataTypes dataType)
        {
            // The Array flag is tested before the switch, so any tag carrying it is read as an
            // array of untyped elements, whatever the element tag is.
            if ((dataType & TelvarenBinaryDataTypes.Array) != 0)
                return ReadArray(dataType, null);

            switch (dataType)
            {
                case TelvarenBinaryDataTypes.Null: return null;

                case TelvarenBinaryDataTypes.Boolean: return (_rawBinaryReader.ReadByte() != 0) ? true : false;
                case TelvarenBinaryDataTypes.SByte: return _rawBinaryReader.ReadSByte();
                case TelvarenBinaryDataTypes.Byte: return _rawBinaryReader.ReadByte();
                case TelvarenBinaryDataTypes.Int16: return _rawBinaryReader.ReadInt16();
                case TelvarenBinaryDataTypes.UInt16: return _rawBinaryReader.ReadUInt16();
                case TelvarenBinaryDataTypes.Int32: return _rawBinaryReader.ReadInt32();
                case TelvarenBinaryDataTypes.UInt32: return _rawBinaryReader.ReadUInt32();
                case TelvarenBinaryDataTypes.Int64: return _rawBinaryReader.ReadInt64();
                case TelvarenBinaryDataTypes.UInt64: return _rawBinaryReader.ReadUInt64();
                case TelvarenBinaryDataTypes.Single: return _rawBinaryReader.ReadSingle();
                case TelvarenBinaryDataTypes.Double: return _rawBinaryReader.ReadDouble();

                case TelvarenBinaryDataTypes.String: return ReadStringData();
                case TelvarenBinaryDataTypes.DateTime: return DateTime.FromFileTimeUtc(_rawBinaryReader.ReadInt64());
                case TelvarenBinaryDataTypes.Guid: return new Guid(_rawBinaryReader.ReadBytes(16));
                case TelvarenBinaryDataTypes.ExtensionObject: return ReadExtensionObject();
                // A Variant tag is followed by a node id and a counted frame, the same layout
                // ReadTypedObject expects.
                case TelvarenBinaryDataTypes.Variant: return ReadTypedObject();
            }

            throw new Exception("Unsupported variant type " + dataType.ToString());
        }

        /// <summary>
        /// Maps an element tag to the CLR element type used to create arrays of primitive values.
        /// For example, Int32 gives an int[] whose elements are boxed and unboxed through SetValue.
        /// </summary>
        private Type GetTypeForVariantData(TelvarenBinaryDataTypes dataType)
        {
            switch (dataType)
            {
                case TelvarenBinaryDataTypes.Null: return typeof(object);

                case TelvarenBinaryDataTypes.Boolean: return typeof(bool);
                case TelvarenBinaryDataTypes.SByte: return typeof(sbyte);
                case TelvarenBinaryDataTypes.Byte: return typeof(byte);
                case TelvarenBinaryDataTypes.Int16: return typeof(short);
                case TelvarenBinaryDataTypes.UInt16: return typeof(ushort);
                case TelvarenBinaryDataTypes.Int32: return typeof(int);
                case TelvarenBinaryDataTypes.UInt32: return typeof(uint);
                case TelvarenBinaryDataTypes.Int64: return typeof(long);
                case TelvarenBinaryDataTypes.UInt64: return typeof(ulong);
                case TelvarenBinaryDataTypes.Single: return typeof(float);
                case TelvarenBinaryDataTypes.Double: return typeof(double);
                case TelvarenBinaryDataTypes.String: return typeof(string);
                case TelvarenBinaryDataTypes.DateTime: return typeof(DateTime);
                case TelvarenBinaryDataTypes.Guid: return typeof(Guid);
                case TelvarenBinaryDataTypes.Variant: return typeof(object);
                case TelvarenBinaryDataTypes.ExtensionObject: return typeof(object);
            }

            throw new Exception("Unsupported variant type " + dataType.ToString());
        }

        /// <summary>
        /// Arrays have three layouts. Extension-object arrays share one type id for all elements,
        /// and each element has its own counted frame. Variant arrays carry a tag per element.
        /// Primitive arrays carry only raw payloads. In every case the array as a whole was counted
        /// once in the enclosing frame, by the caller's ReadDataType.
        /// </summary>
        private Array ReadArray(TelvarenBinaryDataTypes dataType, Type arrayElementType)
        {
            // length of the array
            int length = _rawBinaryReader.ReadInt32();

            // Clearing the Array flag leaves the element tag, so an Int32 tag with the flag set
            // yields Int32.
            TelvarenBinaryDataTypes elementDataType = (TelvarenBinaryDataTypes)(dataType & ~TelvarenBinaryDataTypes.Array);

            VerifyArrayLength(length, elementDataType);

            if (elementDataType == TelvarenBinaryDataTypes.ExtensionObject)
            {
                // The type id is read once, before any element, and its schema is used for every
                // element.
                ITelvarenNodeId type = ReadExtensionObjectTypeId();

                ITelvarenSchema schema = TelvarenSchema.GetSchema(type);

                if (schema == null)
                    throw new TelvarenSerializationTypeException("Unable to read array of unrecognized type " + type.ToString());

                Array values;
                // Without a requested element type, the array uses the schema's deserialized type.
                // A requested type must accept what schema.Read returns, or SetValue throws.
                if (arrayElementType == null)
                {
                    values = Array.CreateInstance(schema.DeserializedType, length);
                }
                else
                {
                    values = Array.CreateInstance(arrayElementType, length);

                }

                for (int ii = 0; ii < length; ii++)
                {
                    BeginObject();
                    values.SetValue(schema.Read(this), ii);
                    EndObject();
                }

                return values;
            }

            if (elementDataType == TelvarenBinaryDataTypes.Variant)
            {
                // Elements here each carry a tag, so a frame of length values is pushed, and each
                // ReadObject counts against it. EndObject then checks that all of them were read
                // and restores the enclosing frame.
                _valueInfoStack.Push(_valueInfo);
                _valueInfo = new TelvarenBinaryWriter.ObjectValueInfo();
                _valueInfo.ValueCount = length;

                Array values;
                if (arrayElementType == null)
                {
                    object[] valueArray = new object[length];
                    values = valueArray;
                    for (int ii = 0; ii < length; ii++)
                    {
                        valueArray[ii] = ((ITelvarenReader)this).ReadObject();
                    }
                }
                else
                {
                    values = Array.CreateInstance(arrayElementType, length); ;
                    for (int ii = 0; ii < length; ii++)
                    {
                        values.SetValue(((ITelvarenReader)this).ReadObject(), ii);
                    }
                }
                EndObject();

                return values;
            }

            // For primitive elements the tag is not repeated per element, and ReadVariantData
            // reads each payload without counting it in any frame.
            if (arrayElementType == null)
            {
                arrayElementType = GetTypeForVariantData(elementDataType);
            }

            Array variantValues = Array.CreateInstance(arrayElementType, length);
            for (int ii = 0; ii < length; ii++)
            {
                variantValues.SetValue(ReadVariantData(elementDataType), ii);
            }

            return variantValues;
        }

        /// <summary>
        /// Checks an array length against the data left in the stream; every element takes at
        /// least one byte, and an array of null elements is refused.
        /// </summary>
        private void VerifyArrayLength(int length, TelvarenBinaryDataTypes elementDataType)
        {
            // A negative length is refused before any allocation or element read.
            if (length < 0)
                throw new TelvarenSerializationTypeException("Invalid array length " + length.ToString());

            // Null elements occupy no bytes, so no data bounds their count; the writer never writes
            // an array of them.
            if (elementDataType == TelvarenBinaryDataTypes.Null)
                throw new TelvarenSerializationTypeException("Invalid array element type " + elementDataType.ToString());

            Stream stream = _rawBinaryReader.BaseStream;
            // This check applies only to seekable streams. For example, 10 bytes left with length
            // 20 throws before the array is created. Non-seekable streams fail later, with
            // EndOfStreamException from the element reads.
            if (stream.CanSeek && length > stream.Length - stream.Position)
                throw new EndOfStreamException();
        }

        #region Private Members
        private readonly BinaryReader _rawBinaryReader;
        private ITelvarenDirectMemoryStream _directStream;
        /// <summary>
        /// Holds the enclosing frames while a nested object or variant array is read. The top of
        /// the stack is restored by EndObject.
        /// </summary>
        private readonly Stack<TelvarenBinaryWriter.ObjectValueInfo> _valueInfoStack = new Stack<TelvarenBinaryWriter.ObjectValueInfo>();
        /// <summary>
        /// The frame that ReadDataType currently counts against.
        /// </summary>
        private TelvarenBinaryWriter.ObjectValueInfo _valueInfo;
        private Encoding _encoding;
        #endregion


        /// <summary>
        /// Copies count bytes from the stream to unmanaged memory. A direct-memory stream writes
        /// into the target itself, and other streams go through a ByteBufferSize temporary array
        /// and Marshal.Copy. A count of zero or less returns without reading.
        /// </summary>
        public static void ReadAllBytes(Stream stream, IntPtr buffer, int count)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            if (buffer == IntPtr.Zero)
                throw new ArgumentNullException("buffer");

            ITelvarenDirectMemoryStream directStream = stream as ITelvarenDirectMemoryStream;
            byte[] tempBuffer = (directStream != null) ? null : new byte[ByteBufferSize];

            unsafe
            {
                byte* bufferPtr = (byte*)buffer.ToPointer();
                int bytesRemaining = count;
                while (bytesRemaining > 0)
                {
                    int bytesRead;
                    if (directStream != null)
                    {
                        bytesRead = directStream.Read(new IntPtr(bufferPtr), bytesRemaining);
                    }
                    else
                    {
                        bytesRead = stream.Read(tempBuffer, 0, Math.Min(bytesRemaining, tempBuffer.Length));
                        Marshal.Copy(tempBuffer, 0, new IntPtr(bufferPtr), bytesRead);
                    }
                    // A zero-byte read before count bytes arrive means the stream ended, and bytes
                    // already copied stay in the target.
                    if (bytesRead == 0)
                        throw new EndOfStreamException();
                    bufferPtr = bufferPtr + bytesRead;
                    bytesRemaining -= bytesRead;
                }
            }
        }

        /// <summary>
        /// Shared by every instance and used only inside the lock in ReadStringData.
        /// </summary>
        private static byte[] __byteBuffer;
        private static char[] __charBuffer;
        private static int __maxBufferedCharacters;
    }
}
