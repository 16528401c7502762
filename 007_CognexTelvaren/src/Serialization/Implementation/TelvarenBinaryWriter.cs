using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.Serialization.Implementation
{

    /// <summary>
    /// Writes tagged values to a BinaryWriter in the layout that TelvarenBinaryReader reads. Each
    /// object's values are collected first, so that its value count (and, for an extension object,
    /// its byte length) can be written in front of them.
    /// </summary>
    internal class TelvarenBinaryWriter : ITelvarenWriterEx
    {
        public TelvarenBinaryWriter(BinaryWriter writer)
        {
            _rawBinaryWriter = writer;
            _writer = writer;
            _valueInfo = new ObjectValueInfo();
        }

        /// <summary>
        /// The value counters of one object: ValueCount values are declared, ValuesDone are done.
        /// </summary>
        internal class ObjectValueInfo
        {
            public int ValueCount;
            public int ValuesDone;
        }

        public BinaryWriter RawBinaryWriter
        {
            get { return _rawBinaryWriter; }
        }

        public void Flush()
        {
            _rawBinaryWriter.Flush();
        }

        private void BeginObject()
        {
            // The values of the object go to a buffer of their own until EndObject knows how many
            // there are.
            _valueInfoStack.Push(_valueInfo);
            _writerStack.Push(_writer);
            _valueInfo = new ObjectValueInfo();
            _writer = new BinaryWriter(new MemoryStream(), _encoding);
        }

        private void EndObject(bool writeLength)
        {
            MemoryStream body = (MemoryStream)_writer.BaseStream;
            _valueInfo.ValueCount = _valueInfo.ValuesDone;
            int count = _valueInfo.ValueCount;

            _valueInfo = _valueInfoStack.Pop();
            _writer = _writerStack.Pop();

            // An extension object's length covers the value count and the values.
            if (writeLength)
                _writer.Write((int)body.Length + 4);
            _writer.Write(count);
            _writer.Write(body.GetBuffer(), 0, (int)body.Length);
        }

        private void WriteDataType(TelvarenBinaryDataTypes dataType)
        {
            // Every type tag counts as one value of the current object.
            _valueInfo.ValuesDone++;
            _writer.Write((byte)dataType);
        }

        #region ITelvarenWriter Members

        void ITelvarenWriter.WriteInt32(int value)
        {
            WriteDataType(TelvarenBinaryDataTypes.Int32);
            _writer.Write(value);
        }

        void ITelvarenWriter.WriteString(string value)
        {
            // A null string is written as a Null tag, which ReadString reads back as null.
            if (value == null)
            {
                WriteDataType(TelvarenBinaryDataTypes.Null);
                return;
            }
            WriteDataType(TelvarenBinaryDataTypes.String);
            WriteStringData(_writer, value);
        }

        void ITelvarenWriter.WriteObject(object value)
        {
            WriteObject(value);
        }

        ITelvarenByteStringWriter ITelvarenWriter.WriteByteString(int length)
        {
            WriteDataType(TelvarenBinaryDataTypes.ByteString);
            _writer.Write(length);
            // The caller writes the bytes right after the size, before the next value.
            return new ByteStringWriter(_writer, length);
        }

        void ITelvarenWriterEx.WriteSByte(sbyte value)
        {
            WriteDataType(TelvarenBinaryDataTypes.SByte);
            _writer.Write(value);
        }

        void ITelvarenWriterEx.WriteUInt16(ushort value)
        {
            WriteDataType(TelvarenBinaryDataTypes.UInt16);
            _writer.Write(value);
        }

        void ITelvarenWriterEx.WriteUInt32(uint value)
        {
            WriteDataType(TelvarenBinaryDataTypes.UInt32);
            _writer.Write(value);
        }

        void ITelvarenWriterEx.WriteUInt64(ulong value)
        {
            WriteDataType(TelvarenBinaryDataTypes.UInt64);
            _writer.Write(value);
        }

        #endregion ITelvarenWriter Members

        /// <summary>
        /// Writes a byte block of a fixed length straight to the writer; writing past the declared
        /// length throws.
        /// </summary>
        private class ByteStringWriter : ITelvarenByteStringWriter
        {
            public ByteStringWriter(BinaryWriter writer, int length)
            {
                _writer = writer;
                _directStream = writer.BaseStream as ITelvarenDirectMemoryStream;
                _length = length;
            }

            public int Length
            {
                get { return _length; }
            }

            public void Write(byte[] buffer, int offset, int count)
            {
                if (buffer == null) throw new ArgumentNullException("buffer");
                if ((offset < 0) || (offset > buffer.Length)) throw new ArgumentOutOfRangeException("offset");
                if ((count < 0) || (count > buffer.Length - offset)) throw new ArgumentOutOfRangeException("count");
                Reserve(count);
                _writer.Write(buffer, offset, count);
            }

            public void Write(IntPtr buffer, int count)
            {
                if (buffer == IntPtr.Zero) throw new ArgumentNullException("buffer");
                if (count < 0) throw new ArgumentOutOfRangeException("count");
                Reserve(count);

                if (_directStream != null)
                {
                    _writer.Flush();
                    _directStream.Write(buffer, count);
                    return;
                }

                byte[] tempBuffer = new byte[Math.Min(count, ByteBufferSize)];
                int done = 0;
                while (done < count)
                {
                    int chunk = Math.Min(count - done, tempBuffer.Length);
                    Marshal.Copy(new IntPtr(buffer.ToInt64() + done), tempBuffer, 0, chunk);
                    _writer.Write(tempBuffer, 0, chunk);
                    done += chunk;
                }
            }

            private void Reserve(int count)
            {
                if (_bytesDone + count > _length)
                    throw new InvalidOperationException("Too many bytes written to a byte string of length " + _length.ToString() + ".");
                _bytesDone += count;
            }

            private readonly int _length;
            private int _bytesDone;
            private readonly BinaryWriter _writer;
            private readonly ITelvarenDirectMemoryStream _directStream;
        }

        /// <summary>
        /// Writes one value with its type tag, the counterpart of TelvarenBinaryReader.Deserialize.
        /// </summary>
        public void Serialize(object obj)
        {
            WriteObject(obj);
        }

        /// <summary>
        /// Writes an object's schema node id, then its value count and values, the counterpart of
        /// TelvarenBinaryReader.ReadTypedObject.
        /// </summary>
        public void WriteTypedObject(object obj)
        {
            ITelvarenSchema schema = GetSchema(obj);
            WriteNodeId(schema.NodeId);

            BeginObject();
            schema.Write(obj, this);
            EndObject(false);
        }

        /// <summary>
        /// Writes an object's value count and values without its schema node id; the reader has to
        /// know the schema.
        /// </summary>
        public void WriteUntypedObject(object obj)
        {
            ITelvarenSchema schema = GetSchema(obj);

            BeginObject();
            schema.Write(obj, this);
            EndObject(false);
        }

        private static ITelvarenSchema GetSchema(object obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            ITelvarenSchema schema = TelvarenSchema.GetSchema(obj.GetType());
            if (schema == null)
                throw new TelvarenSerializationTypeException("Unable to get a serialization schema for " + obj.GetType().FullName);
            return schema;
        }

        /// <summary>
        /// The length of buffer to use
        /// </summary>
        private const int ByteBufferSize = 256;

        /// <summary>
        /// Write a TELVAREN format string to a binary writer: the byte length of the UTF-8 data
        /// (-1 for a null string), then the data.
        /// </summary>
        public static void WriteStringData(BinaryWriter writer, string value)
        {
            if (value == null)
            {
                writer.Write(-1);
                return;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(value);
            writer.Write(bytes.Length);
            writer.Write(bytes);
        }

        /// <summary>
        /// Write an identifier used for a schema type, in the shortest encoding that holds it
        /// </summary>
        private void WriteNodeId(ITelvarenNodeId nodeId)
        {
            if (nodeId.IdentifierType == TelvarenNodeIdentifierType.String)
            {
                _writer.Write((byte)3);
                _writer.Write(nodeId.NamespaceIndex);
                WriteStringData(_writer, nodeId.StringValue);
            }
            else if (nodeId.NumericValue >= 0 && nodeId.NumericValue <= ushort.MaxValue && nodeId.NamespaceIndex <= byte.MaxValue)
            {
                _writer.Write((byte)1);
                _writer.Write((byte)nodeId.NamespaceIndex);
                _writer.Write((ushort)nodeId.NumericValue);
            }
            else
            {
                _writer.Write((byte)2);
                _writer.Write(nodeId.NamespaceIndex);
                _writer.Write(nodeId.NumericValue);
            }
        }

        private void WriteExtensionObjectTypeId(ITelvarenNodeId typeId)
        {
            _writer.Write((byte)3);
            WriteNodeId(typeId);
        }

        private void WriteExtensionObject(object obj, ITelvarenSchema schema)
        {
            WriteExtensionObjectTypeId(schema.NodeId);

            BeginObject();
            schema.Write(obj, this);
            EndObject(true);
        }

        /// <summary>
        /// Writes a value with its type tag; enums go as Int32, arrays with the Array flag, and
        /// serializable objects as extension objects.
        /// </summary>
        private void WriteObject(object value)
        {
            if (value == null)
            {
                WriteDataType(TelvarenBinaryDataTypes.Null);
                return;
            }

            Array array = value as Array;
            if (array != null)
            {
                WriteArray(array);
                return;
            }

            if (value is Enum)
            {
                WriteDataType(TelvarenBinaryDataTypes.Int32);
                _writer.Write(Convert.ToInt32(value));
                return;
            }

            TelvarenBinaryDataTypes dataType = GetVariantDataType(value.GetType());
            if (dataType != TelvarenBinaryDataTypes.ExtensionObject)
            {
                WriteDataType(dataType);
                WriteVariantData(dataType, value);
                return;
            }

            ITelvarenSchema schema = GetSchema(value);
            WriteDataType(TelvarenBinaryDataTypes.ExtensionObject);
            WriteExtensionObject(value, schema);
        }

        private static TelvarenBinaryDataTypes GetVariantDataType(Type type)
        {
            if (type.IsEnum) return TelvarenBinaryDataTypes.Int32;
            if (type == typeof(bool)) return TelvarenBinaryDataTypes.Boolean;
            if (type == typeof(sbyte)) return TelvarenBinaryDataTypes.SByte;
            if (type == typeof(byte)) return TelvarenBinaryDataTypes.Byte;
            if (type == typeof(short)) return TelvarenBinaryDataTypes.Int16;
            if (type == typeof(ushort)) return TelvarenBinaryDataTypes.UInt16;
            if (type == typeof(int)) return TelvarenBinaryDataTypes.Int32;
            if (type == typeof(uint)) return TelvarenBinaryDataTypes.UInt32;
            if (type == typeof(long)) return TelvarenBinaryDataTypes.Int64;
            if (type == typeof(ulong)) return TelvarenBinaryDataTypes.UInt64;
            if (type == typeof(float)) return TelvarenBinaryDataTypes.Single;
            if (type == typeof(double)) return TelvarenBinaryDataTypes.Double;
            if (type == typeof(string)) return TelvarenBinaryDataTypes.String;
            if (type == typeof(DateTime)) return TelvarenBinaryDataTypes.DateTime;
            if (type == typeof(Guid)) return TelvarenBinaryDataTypes.Guid;
            return TelvarenBinaryDataTypes.ExtensionObject;
        }

        private void WriteVariantData(TelvarenBinaryDataTypes dataType, object value)
        {
            switch (dataType)
            {
                case TelvarenBinaryDataTypes.Boolean: _writer.Write((byte)((bool)value ? 1 : 0)); break;
                case TelvarenBinaryDataTypes.SByte: _writer.Write((sbyte)value); break;
                case TelvarenBinaryDataTypes.Byte: _writer.Write((byte)value); break;
                case TelvarenBinaryDataTypes.Int16: _writer.Write((short)value); break;
                case TelvarenBinaryDataTypes.UInt16: _writer.Write((ushort)value); break;
                case TelvarenBinaryDataTypes.Int32: _writer.Write(Convert.ToInt32(value)); break;
                case TelvarenBinaryDataTypes.UInt32: _writer.Write((uint)value); break;
                case TelvarenBinaryDataTypes.Int64: _writer.Write((long)value); break;
                case TelvarenBinaryDataTypes.UInt64: _writer.Write((ulong)value); break;
                case TelvarenBinaryDataTypes.Single: _writer.Write((float)value); break;
                case TelvarenBinaryDataTypes.Double: _writer.Write((double)value); break;
                case TelvarenBinaryDataTypes.String: WriteStringData(_writer, (string)value); break;
                case TelvarenBinaryDataTypes.DateTime: _writer.Write(((DateTime)value).ToFileTimeUtc()); break;
                case TelvarenBinaryDataTypes.Guid: _writer.Write(((Guid)value).ToByteArray()); break;
                default: throw new Exception("Unsupported variant type " + dataType.ToString());
            }
        }

        private void WriteArray(Array array)
        {
            Type elementType = array.GetType().GetElementType();
            TelvarenBinaryDataTypes elementDataType = GetVariantDataType(elementType);

            if (elementDataType != TelvarenBinaryDataTypes.ExtensionObject)
            {
                // Primitive elements carry no tag of their own and are not counted as values.
                WriteDataType(elementDataType | TelvarenBinaryDataTypes.Array);
                _writer.Write(array.Length);
                foreach (object element in array)
                    WriteVariantData(elementDataType, element);
                return;
            }

            // Elements that all are of one serializable type share a single type id.
            ITelvarenSchema schema = (array.Length > 0) ? TelvarenSchema.GetSchema(elementType) : null;
            if (schema != null)
            {
                foreach (object element in array)
                {
                    if (element == null || element.GetType() != elementType)
                    {
                        schema = null;
                        break;
                    }
                }
            }

            if (schema != null)
            {
                WriteDataType(TelvarenBinaryDataTypes.ExtensionObject | TelvarenBinaryDataTypes.Array);
                _writer.Write(array.Length);

                // The type id's length covers all elements, so they are collected first.
                BinaryWriter outer = _writer;
                MemoryStream elements = new MemoryStream();
                _writer = new BinaryWriter(elements, _encoding);
                try
                {
                    foreach (object element in array)
                    {
                        BeginObject();
                        schema.Write(element, this);
                        EndObject(false);
                    }
                }
                finally
                {
                    _writer = outer;
                }

                WriteExtensionObjectTypeId(schema.NodeId);
                _writer.Write((int)elements.Length);
                _writer.Write(elements.GetBuffer(), 0, (int)elements.Length);
                return;
            }

            // Any other elements each carry their own type tag; the reader counts those tags in a
            // frame of their own, so they don't count as values of the enclosing object.
            WriteDataType(TelvarenBinaryDataTypes.Variant | TelvarenBinaryDataTypes.Array);
            _writer.Write(array.Length);
            ObjectValueInfo enclosing = _valueInfo;
            _valueInfo = new ObjectValueInfo();
            try
            {
                foreach (object element in array)
                    WriteObject(element);
            }
            finally
            {
                _valueInfo = enclosing;
            }
        }

        #region Private Members
        private readonly BinaryWriter _rawBinaryWriter;
        private BinaryWriter _writer;
        private readonly Stack<ObjectValueInfo> _valueInfoStack = new Stack<ObjectValueInfo>();
        private readonly Stack<BinaryWriter> _writerStack = new Stack<BinaryWriter>();
        private ObjectValueInfo _valueInfo;
        private readonly Encoding _encoding = new UTF8Encoding(false, true);
        #endregion
    }
}
