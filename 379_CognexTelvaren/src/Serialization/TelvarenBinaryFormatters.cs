/*
 * Reads and writes objects in a tagged binary format. Each value starts with a one-byte data type,
 * each object body starts with an Int32 count of its values, and objects are decoded by the
 * ITelvarenSchema that TelvarenSchema returns for a node id. TelvarenBinaryFormatter wraps the
 * stream in a BinaryWriter or BinaryReader and hands off to TelvarenBinaryWriter or
 * TelvarenBinaryReader. The reader keeps a stack of value-count frames: Deserialize, BeginObject
 * and variant arrays push one, each type-byte read counts against the top frame, and EndObject
 * checks the count before restoring the enclosing frame. String decoding uses static buffers
 * shared under a lock on the reader type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Serialization
{
    public class TelvarenBinaryFormatter : TelvarenFormatter
    {
        /// <summary>
        /// A new BinaryWriter is made for each call and is not disposed, so the caller's stream
        /// stays open afterwards.
        /// </summary>
        protected override void SerializeInternal(Stream stream, object obj) {
            TelvarenBinaryWriter writer = new TelvarenBinaryWriter(new BinaryWriter(stream));
            writer.Serialize(obj);
        }

        protected override object DeserializeInternal(Stream stream) {
            TelvarenBinaryReader reader = new TelvarenBinaryReader(new BinaryReader(stream));
            return reader.Deserialize();
        }

        internal void WriteUntypedObject(Stream stream, object obj) {
            TelvarenBinaryWriter writer = new TelvarenBinaryWriter(new BinaryWriter(stream));
            writer.WriteUntypedObject(obj);
        }

        /// <summary>
        /// Measures a string's encoded size by writing it through ITelvarenWriter.WriteString into
        /// a TelvarenCountingStream and returning that stream's Length, so the result covers
        /// everything WriteString emits.
        /// </summary>
        internal static int GetEncodedLength(string value) {
            TelvarenCountingStream encodedStream = new TelvarenCountingStream();
            TelvarenBinaryWriter writer = new TelvarenBinaryWriter(new BinaryWriter(encodedStream));
            ((ITelvarenWriter) writer).WriteString(value);
            return (int) encodedStream.Length;
        }
    }

    class TelvarenBinaryReader : ITelvarenReaderEx, ITelvarenReader
    {
        /// <summary>
        /// Frames of the enclosing objects, saved while _valueInfo tracks the object being read
        /// now.
        /// </summary>
        readonly Stack<TelvarenBinaryWriter.ObjectValueInfo> _valueInfoStack = new Stack<TelvarenBinaryWriter.ObjectValueInfo>();
        readonly BinaryReader _rawBinaryReader;
        ITelvarenDirectMemoryStream _directStream;
        TelvarenBinaryWriter.ObjectValueInfo _valueInfo;
        Encoding _encoding;
        

        public TelvarenBinaryReader (BinaryReader reader) {
            _rawBinaryReader = reader;
            _directStream = reader.BaseStream as ITelvarenDirectMemoryStream;
            _encoding = new UTF8Encoding(false, true);
        }

        public BinaryReader RawBinaryReader {
            get { return _rawBinaryReader; }
        }

        /// <summary>
        /// Creates the static buffers on first use. Every caller must hold the lock on
        /// typeof(TelvarenBinaryReader), as ReadStringData does, because all instances share the
        /// buffers. The char buffer is sized with GetMaxCharCount, so one full byte buffer always
        /// decodes into it.
        /// </summary>
        private static void AllocateBuffers() {
            if (_byteBuffer == null) {
                _byteBuffer = new byte [ByteBufferSize];
                _maxBufferedCharacters = Encoding.UTF8.GetMaxCharCount(ByteBufferSize);
                _charBuffer = new char[_maxBufferedCharacters];
            }
        }

        /// <summary>
        /// Reads the Int32 value count that begins an object body and opens a frame for it; each
        /// call must be paired with EndObject.
        /// </summary>
        private void BeginObject() {
            _valueInfoStack.Push(_valueInfo);
            _valueInfo = new TelvarenBinaryWriter.ObjectValueInfo();

            _valueInfo.ValueCount = _rawBinaryReader.ReadInt32();
        }

        private void EndObject() {
            // A schema that reads fewer values than were written fails here. Otherwise the outer
            // object would go on reading from a misaligned position.
            if (_valueInfo.ValuesDone != _valueInfo.ValueCount) {
                throw new InvalidOperationException(
                    string.Format("Incorrect number of values read from ITelvarenReader. Expected {0} got {1}.", 
                        _valueInfo.ValueCount, _valueInfo.ValuesDone));
            }
            _valueInfo = _valueInfoStack.Pop();
        }

        private TelvarenBinaryDataTypes ReadDataType() {
            // The slot is claimed before the type byte is read, so reading more values than the
            // count allows throws without touching the stream.
            if (_valueInfo.ValuesDone >= _valueInfo.ValueCount) {
                throw new InvalidOperationException("Too many values read from ITelvarenReader.");
            }
            ++_valueInfo.ValuesDone;

            return (TelvarenBinaryDataTypes) _rawBinaryReader.ReadByte();
        }

        private void VerifyDataType(TelvarenBinaryDataTypes expectedDataType) {
            TelvarenBinaryDataTypes dataType = ReadDataType();
            if (dataType != expectedDataType) {
                throw new TelvarenSerializationTypeException("Serialization error. Expected data type " + expectedDataType.ToString() + " got " + dataType.ToString());
            }
        }

#region ITelvarenReader interface

        int ITelvarenReader.ValueCount
        {
            // Number of values in the current object that have not yet been read; for example, 5
            // written and 2 read gives 3.
            get { return _valueInfo.ValueCount - _valueInfo.ValuesDone; }
        }

        bool ITelvarenReader.ReadBoolean() {
            VerifyDataType(TelvarenBinaryDataTypes.Boolean);
            // Stored as one byte; any non-zero value reads as true.
            return _rawBinaryReader.ReadByte() != 0;
        }

        byte ITelvarenReader.ReadByte() {
            VerifyDataType(TelvarenBinaryDataTypes.Byte);
            return _rawBinaryReader.ReadByte();
        }

        Int16 ITelvarenReader.ReadInt16() {
            VerifyDataType(TelvarenBinaryDataTypes.Int16);
            return _rawBinaryReader.ReadInt16();
        }

        Int32 ITelvarenReader.ReadInt32() {
            VerifyDataType(TelvarenBinaryDataTypes.Int32);
            return _rawBinaryReader.ReadInt32();
        }

        Int64 ITelvarenReader.ReadInt64() {
            VerifyDataType(TelvarenBinaryDataTypes.Int64);
            return _rawBinaryReader.ReadInt64();
        }

        float ITelvarenReader.ReadSingle() {
            VerifyDataType(TelvarenBinaryDataTypes.Single);
            return _rawBinaryReader.ReadSingle();
        }

        double ITelvarenReader.ReadDouble() {
            VerifyDataType(TelvarenBinaryDataTypes.Double);
            return _rawBinaryReader.ReadDouble();
        }

        string ITelvarenReader.ReadString() {
            TelvarenBinaryDataTypes dataType = ReadDataType();
            // A Null tag is accepted in place of a string and yields null.
            if (dataType == TelvarenBinaryDataTypes.Null) {
                return null;
            }
            if (dataType != TelvarenBinaryDataTypes.String) {
                throw new TelvarenSerializationTypeException("Serialization error. Expected data type String got "
                    + dataType.ToString());
            }
            return ReadStringData();
        }

        DateTime ITelvarenReader.ReadDateTime() {
            VerifyDataType(TelvarenBinaryDataTypes.DateTime);
            // Stored as an Int64 Windows file time; the result has DateTimeKind.Utc.
            return DateTime.FromFileTimeUtc(_rawBinaryReader.ReadInt64());
        }

        Guid ITelvarenReader.ReadGuid() {
            VerifyDataType(TelvarenBinaryDataTypes.Guid);
            // Stored as 16 raw bytes in the layout the Guid(byte[]) constructor expects.
            return new Guid(_rawBinaryReader.ReadBytes(16));
        }

        /// <summary>
        /// Accepts any tag that has the Array bit and returns null for a Null tag. When elementType
        /// is given, it decides the element type of the array that is created.
        /// </summary>
        Array ITelvarenReader.ReadArray(Type elementType) {
            TelvarenBinaryDataTypes dataType = ReadDataType();
            if (dataType == TelvarenBinaryDataTypes.Null) {
                return null;
            }
            // verify it's an array
            if ((dataType & TelvarenBinaryDataTypes.Array) == 0) {
                throw new TelvarenSerializationTypeException("Expected " + elementType.Name + "[] but did not read an array");
            }

            return ReadArray(dataType, elementType);
        }

        /// <summary>
        /// Untyped read: the tag alone decides what is read and which CLR type is returned.
        /// </summary>
        object ITelvarenReader.ReadObject() {
            TelvarenBinaryDataTypes dataType = ReadDataType();
            return ReadVariantData(dataType);
        }

        ITelvarenByteStringReader ITelvarenReader.ReadByteString() {
            // Only the length is consumed here. The caller must read or Skip exactly that many
            // bytes through the returned reader before the next value, because later reads
            // continue from the raw stream position.
            VerifyDataType(TelvarenBinaryDataTypes.ByteString);
            int length = _rawBinaryReader.ReadInt32();
            return new ByteStringReader(_rawBinaryReader.BaseStream, length);
        }

#endregion
#region ITelvarenReaderEx interface
        
        SByte ITelvarenReaderEx.ReadSByte() {
            VerifyDataType(TelvarenBinaryDataTypes.SByte);
            return _rawBinaryReader.ReadSByte();
        }

        UInt16 ITelvarenReaderEx.ReadUInt16() {
            VerifyDataType(TelvarenBinaryDataTypes.UInt16);
            return _rawBinaryReader.ReadUInt16();
        }

        UInt32 ITelvarenReaderEx.ReadUInt32() {
            VerifyDataType(TelvarenBinaryDataTypes.UInt32);
            return _rawBinaryReader.ReadUInt32();
        }

        UInt64 ITelvarenReaderEx.ReadUInt64() {
            VerifyDataType(TelvarenBinaryDataTypes.UInt64);
            return _rawBinaryReader.ReadUInt64();
        }

#endregion

        /// <summary>
        /// Opens a frame for one value so the top-level ReadObject is counted like any other value.
        /// EndObject then checks that exactly one value was read and restores the earlier frame.
        /// </summary>
        public object Deserialize() {
            _valueInfoStack.Push(_valueInfo);
            _valueInfo = new TelvarenBinaryWriter.ObjectValueInfo();

            _valueInfo.ValueCount = 1;
            object o = ((ITelvarenReader) this).ReadObject();
            EndObject();

            return o;
        }

        /// <summary>
        /// A Variant payload holds a node id that selects the schema, followed by the object's
        /// value count and a body that the schema reads back through this reader.
        /// </summary>
        public object ReadTypedObject() {
            ITelvarenNodeId schemaTypeId = ReadNodeId();

            ITelvarenSchema schema = TelvarenSchema.GetSchema(schemaTypeId);

            if (schema == null) {
                throw new TelvarenSerializationTypeException("Unable to get a deserialization schema for " + schemaTypeId.ToString());
            }

            BeginObject();
            object obj = schema.Read(this);
            EndObject();

            return obj;
        }


        private string ReadStringData() {
            return ReadStringData(_rawBinaryReader);
        }

        /// <summary>
        /// Layout is an Int32 byte length followed by that many UTF-8 bytes. A negative length
        /// gives null and 0 gives an empty string.
        /// </summary>
        public static string ReadStringData(BinaryReader reader) {
            int length = reader.ReadInt32();
            if (length < 0) {
                return null;
            }

            // The buffers are static and shared by every reader, so decoding is serialised across
            // all instances and threads.
            lock (typeof(TelvarenBinaryReader)) {
                string result;

                AllocateBuffers();

                // Strings up to 256 bytes are gathered whole and decoded in one call. The loop
                // repeats because Read may return fewer bytes than asked for.
                if (length <= ByteBufferSize) {
                    int totalRead = 0;
                    while (totalRead < length) {
                        int bytesRead = reader.Read(_byteBuffer, totalRead, length - totalRead);
                        if (bytesRead == 0) {
                            throw new EndOfStreamException();
                        }
                        totalRead += bytesRead;
                    }
                    // Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of
                    // throwing.
                    result = Encoding.UTF8.GetString(_byteBuffer, 0, length);
                }
                else {
                    // Longer strings are read in chunks through a single Decoder, which carries a
                    // UTF-8 sequence split across chunks into the next GetChars call; for example,
                    // 600 bytes decode as 256 + 256 + 88.
                    StringBuilder sb = new StringBuilder();
                    Decoder decoder = Encoding.UTF8.GetDecoder();

                    int bytesRead;
                    int bytesToDecode = length;
                    while(bytesToDecode > 0) {
                        int bytesToRead = Math.Min(bytesToDecode, ByteBufferSize);
                        bytesRead = reader.Read(_byteBuffer, 0, bytesToRead);
                        if (bytesRead == 0) {
                            throw new EndOfStreamException();
                        }
                        int charsRead = decoder.GetChars(_byteBuffer, 0, bytesRead, _charBuffer, 0);

                        sb.Append(_charBuffer, 0, charsRead);
                        bytesToDecode -= bytesRead;
                    }
                    result = sb.ToString();
                }

                return result;
            }
        }

        /// <summary>
        /// The first byte selects the layout. With 1, a byte namespace and a UInt16 id follow; with
        /// 2, an Int32 namespace and an Int32 id; with 3, an Int32 namespace and a length-prefixed
        /// string id. Only namespace 1 is accepted, and none of these reads count against the
        /// current frame.
        /// </summary>
        private ITelvarenNodeId ReadNodeId() {
            byte encodingMask = _rawBinaryReader.ReadByte();

            switch (encodingMask) {
                case 1: {
                    byte ns = (byte) _rawBinaryReader.ReadByte();
                    if (ns != 1) {
                        throw new Exception("Unrecognized node id namespace " + ns);
                    }
                    return TelvarenNodeId.CreateNew(_rawBinaryReader.ReadUInt16());
                }
                case 2: {
                    int ns = _rawBinaryReader.ReadInt32();
                    if (ns != 1) {
                        throw new Exception("Unrecognized node id namespace " + ns);
                    }
                    return TelvarenNodeId.CreateNew(_rawBinaryReader.ReadInt32());
                }
                case 3: {
                    int ns = _rawBinaryReader.ReadInt32();
                    if (ns != 1) {
                        throw new Exception("Unrecognized node id namespace " + ns);
                    }
                    return TelvarenNodeId.CreateNew(ReadStringData());
                }
                default:
                    throw new Exception("Unrecognized node id encoding " + encodingMask);
            }
        }

        /// <summary>
        /// Expects the byte 3, then a node id, then an Int32 length that is read and discarded; the
        /// schema parses the body itself instead of relying on that length.
        /// </summary>
        private ITelvarenNodeId ReadExtensionObjectTypeId() {
            if (_rawBinaryReader.ReadByte() != 3) {
                throw new Exception("Unrecognized ExtensionObject encoding");
            }

            ITelvarenNodeId nodeId = ReadNodeId();

            _rawBinaryReader.ReadInt32(); // skip length
            return nodeId;
        }

        private object ReadExtensionObject() {
            ITelvarenNodeId schemaTypeId = ReadExtensionObjectTypeId();

            ITelvarenSchema schema = TelvarenSchema.GetSchema(schemaTypeId);
            if (schema == null) {
                throw new TelvarenSerializationTypeException("Unable to read unknown schema " + schemaTypeId.ToString());
            }

            BeginObject();
            object obj = schema.Read(this);
            EndObject();

            return obj;
        }

        /// <summary>
        /// Reads the payload for a type tag that has already been consumed and counted. The payload
        /// reads below are not counted again. A tag carrying the Array bit goes to ReadArray before
        /// the scalar switch.
        /// </summary>
        private object ReadVariantData(TelvarenBinaryDataTypes dataType) {
            // scalar or array?
            if ((dataType & TelvarenBinaryDataTypes.Array) != 0) {
                return ReadArray(dataType, null);
            }

            switch (dataType) {
                case TelvarenBinaryDataTypes.Null:
                    return null;
                case TelvarenBinaryDataTypes.Boolean:
                    return _rawBinaryReader.ReadByte() != 0;
                case TelvarenBinaryDataTypes.SByte:
                    return _rawBinaryReader.ReadSByte();
                case TelvarenBinaryDataTypes.Byte:
                    return _rawBinaryReader.ReadByte();
                case TelvarenBinaryDataTypes.Int16:
                    return _rawBinaryReader.ReadInt16();
                case TelvarenBinaryDataTypes.UInt16:
                    return _rawBinaryReader.ReadUInt16();
                case TelvarenBinaryDataTypes.Int32:
                    return _rawBinaryReader.ReadInt32();
                case TelvarenBinaryDataTypes.UInt32:
                    return _rawBinaryReader.ReadUInt32();
                case TelvarenBinaryDataTypes.Int64:
                    return _rawBinaryReader.ReadInt64();
                case TelvarenBinaryDataTypes.UInt64:
                    return _rawBinaryReader.ReadUInt64();
                case TelvarenBinaryDataTypes.Single:
                    return _rawBinaryReader.ReadSingle();
                case TelvarenBinaryDataTypes.Double:
                    return _rawBinaryReader.ReadDouble();
                case TelvarenBinaryDataTypes.String:
                    return ReadStringData();
                case TelvarenBinaryDataTypes.DateTime:
                    return DateTime.FromFileTimeUtc(_rawBinaryReader.ReadInt64());
                case TelvarenBinaryDataTypes.Guid:
                    return new Guid(_rawBinaryReader.ReadBytes(16));
                case TelvarenBinaryDataTypes.ExtensionObject:
                    return ReadExtensionObject();
                case TelvarenBinaryDataTypes.Variant:
                    return ReadTypedObject();
                default:
                    throw new Exception("Unsupported variant type " + dataType.ToString());
            }
        }

        /// <summary>
        /// Picks the CLR element type for an untyped array of plain scalars; the Null, Variant and
        /// ExtensionObject tags map to object.
        /// </summary>
        private Type GetTypeForVariantData(TelvarenBinaryDataTypes dataType) {
            switch (dataType) {
                case TelvarenBinaryDataTypes.Null:
                    return typeof(object);
                case TelvarenBinaryDataTypes.Boolean:
                    return typeof(bool);
                case TelvarenBinaryDataTypes.SByte:
                    return typeof(SByte);
                case TelvarenBinaryDataTypes.Byte:
                    return typeof(Byte);
                case TelvarenBinaryDataTypes.Int16:
                    return typeof(Int16);
                case TelvarenBinaryDataTypes.UInt16:
                    return typeof(UInt16);
                case TelvarenBinaryDataTypes.Int32:
                    return typeof(Int32);
                case TelvarenBinaryDataTypes.UInt32:
                    return typeof(UInt32);
                case TelvarenBinaryDataTypes.Int64:
                    return typeof(Int64);
                case TelvarenBinaryDataTypes.UInt64:
                    return typeof(UInt64);
                case TelvarenBinaryDataTypes.Single:
                    return typeof(Single);
                case TelvarenBinaryDataTypes.Double:
                    return typeof(Double);
                case TelvarenBinaryDataTypes.String:
                    return typeof(string);
                case TelvarenBinaryDataTypes.DateTime:
                    return typeof(DateTime);
                case TelvarenBinaryDataTypes.Variant:
                    return typeof(object);
                case TelvarenBinaryDataTypes.ExtensionObject:
                    return typeof(object);
                default:
                    throw new Exception("Unsupported variant type " + dataType.ToString());
            }
        }

        private Array ReadArray(TelvarenBinaryDataTypes dataType, Type arrayElementType) {
            // Every array starts with an Int32 element count. Masking the tag with 0x7F keeps the
            // element kind and drops the top bit.
            int length = _rawBinaryReader.ReadInt32();

            TelvarenBinaryDataTypes scalarDataType = dataType & (TelvarenBinaryDataTypes) 0x7F;

            Array array;

            // An extension-object array writes its type id once, before the elements. Each element
            // then has its own value count and body, framed by BeginObject and EndObject. Without
            // an elementType, the schema's DeserializedType is used.
            if (scalarDataType == TelvarenBinaryDataTypes.ExtensionObject) {
                // read the schema
                ITelvarenNodeId schemaTypeId = ReadExtensionObjectTypeId();

                ITelvarenSchema schema = TelvarenSchema.GetSchema(schemaTypeId);

                if (schema == null) {             
                    throw new TelvarenSerializationTypeException("Unable to read array of unrecognized type " + schemaTypeId.ToString());
                }

                if (arrayElementType == null) {
                    array = Array.CreateInstance(schema.DeserializedType, length);
                }
                else {
                    array = Array.CreateInstance(arrayElementType, length);
                }

                for (int i = 0; i < length; ++i) {
                    BeginObject();
                    array.SetValue(schema.Read(this), i);
                    EndObject();
                }
            }
            else if (scalarDataType == TelvarenBinaryDataTypes.Variant) {
                // Each variant element carries its own tag. A frame with ValueCount equal to the
                // length is opened, so each ReadObject counts one element and EndObject checks
                // that exactly that many were read.
                _valueInfoStack.Push(_valueInfo);
                _valueInfo = new TelvarenBinaryWriter.ObjectValueInfo();
                _valueInfo.ValueCount = length;

                if (arrayElementType == null) {
                    object[] dynamicArray = new object[length];
                    array = dynamicArray;
                    for (int i = 0; i < length; ++i) {
                        dynamicArray[i] = ((ITelvarenReader) this).ReadObject();
                    }
                }
                else {
                    array = Array.CreateInstance(arrayElementType, length);
                    for (int i = 0; i < length; ++i) {
                        array.SetValue(((ITelvarenReader) this).ReadObject(), i);
                    }
                }
                EndObject();
            }
            else {
                // Plain scalar arrays have no tag per element: the one array tag applies to every
                // payload. For example, three Int32 values are the length followed by 12 bytes,
                // and none of them count against a frame.
                if (arrayElementType == null) {
                    arrayElementType = GetTypeForVariantData(scalarDataType);
                }
                array = Array.CreateInstance(arrayElementType, length);
                for (int i = 0; i < length; ++i) {
                    array.SetValue(ReadVariantData(scalarDataType), i);
                }
            }
            return array;
        }

        /// <summary>
        /// Serves the bytes of a byte string straight from the underlying stream, keeping a running
        /// total so that no read can go past the declared length.
        /// </summary>
        class ByteStringReader : ITelvarenByteStringReader
        {
            readonly int _length;
            int _bytesDone;
            readonly Stream _stream;
            readonly ITelvarenDirectMemoryStream _directStream;

            public ByteStringReader(Stream stream, int length) {
                _stream = stream;
                _directStream = stream as ITelvarenDirectMemoryStream;
                _length = length;
            }

            public int Length {
                get { return _length; }
            }

            /// <summary>
            /// Validates the range, then records the bytes as consumed before reading. For a
            /// direct-memory stream the managed buffer is pinned and filled through ReadAllBytes;
            /// for other streams Stream.Read is looped until count bytes arrive. An empty buffer,
            /// or an offset equal to its length, is rejected even when count is 0.
            /// </summary>
            public unsafe void Read(byte[] buffer, int offset, int count) {
                if (buffer == null) {
                    throw new ArgumentNullException("buffer");
                }
                if (offset < 0 || offset >= buffer.Length) {
                    throw new ArgumentOutOfRangeException("offset");
                }
                if (count < 0 || count > buffer.Length - offset) {
                    throw new ArgumentOutOfRangeException("count");
                }

                if (_bytesDone + count > _length) {
                    throw new EndOfStreamException();
                }
                _bytesDone += count;

                if (_directStream != null) {
                    fixed (byte* bufferPtr = buffer) {
                        ReadAllBytes(_stream, new IntPtr(bufferPtr + offset), count);
                    }
                }
                else {
                    int totalRead = 0;
                    while (totalRead < count) {
                        int bytesRead = _stream.Read(buffer, offset + totalRead, count - totalRead);
                        if (bytesRead == 0) {
                            throw new EndOfStreamException();
                        }
                        totalRead += bytesRead;
                    }
                }
            }

            /// <summary>
            /// The caller must supply at least count writable bytes at buffer. Here the count is
            /// recorded only after the read succeeds.
            /// </summary>
            public void Read(IntPtr buffer, int count) {
                if (_bytesDone + count > _length) {
                    throw new EndOfStreamException();
                }

                ReadAllBytes(_stream, buffer, count);
                _bytesDone += count;
            }

            /// <summary>
            /// Advances past count bytes by seeking when the stream allows it; otherwise it reads
            /// and discards them one at a time, throwing if the stream ends first.
            /// </summary>
            public void Skip(int count) {
                if (_bytesDone + count > _length) {
                    throw new EndOfStreamException();
                }
                _bytesDone += count;

                if (_stream.CanSeek) {
                    _stream.Seek(count, SeekOrigin.Current);
                }
                else {
                    while (count-- > 0) {
                        if (_stream.ReadByte() < 0) {
                            throw new EndOfStreamException();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills count bytes at buffer from the stream. A direct-memory stream writes straight into
        /// the target; other streams go through a 256-byte managed buffer and Marshal.Copy, so 600
        /// bytes take reads of 256, 256 and 88 when each read returns in full. A read that returns
        /// 0 throws EndOfStreamException.
        /// </summary>
        public static unsafe void ReadAllBytes(Stream stream, IntPtr buffer, int count) {
            if (stream == null) {
                throw new ArgumentNullException("stream");
            }
            if (buffer == IntPtr.Zero) {
                throw new ArgumentNullException("buffer");
            }

            ITelvarenDirectMemoryStream directStream = stream as ITelvarenDirectMemoryStream;
            // This buffer is allocated for each call rather than taken from the shared static
            // ones, so no lock is needed here.
            byte[] byteBuffer = (directStream != null) ? null : new byte[TelvarenBinaryReader.ByteBufferSize];

            byte* ptr = (byte*) buffer.ToPointer();

            int bytesToRead = count;
            while (bytesToRead > 0) {
                int bytesRead;
                if (directStream != null) {
                    bytesRead = directStream.Read(new IntPtr(ptr), bytesToRead);
                }
                else {
                    bytesRead = stream.Read(byteBuffer, 0,
                        Math.Min(bytesToRead, byteBuffer.Length));
                    System.Runtime.InteropServices.Marshal.Copy(byteBuffer, 0, new IntPtr(ptr), bytesRead);
                }

                if (bytesRead == 0) {
                    throw new EndOfStreamException();
                }
                ptr += bytesRead;
                bytesToRead -= bytesRead;
            }
        }

        /// <summary>
        /// Shared by every reader instance; created lazily by AllocateBuffers and only used while
        /// the type lock is held.
        /// </summary>
        static byte[] _byteBuffer;
        static char[] _charBuffer;
        static int _maxBufferedCharacters;
        /// <summary>
        /// Chunk size for string decoding and for copying in ReadAllBytes; strings up to this many
        /// bytes decode in a single call.
        /// </summary>
        const int ByteBufferSize = 256;
    }

}
