/*
 * Decodes the entry stream that SolmetorTagWriter produces, one entry per call to Next. Each entry
 * is a UTF-8 key ended by a zero byte, a SolmetorTagDataTypes byte, and type-specific data; an
 * empty key ends the list. A reader wraps either a caller's stream or a byte array. For a byte
 * array, the BinaryReader is made on first use over a MemoryStream whose buffer is visible, which
 * lets ReadString scan bytes in place and lets Clone and serialization pass the bytes on. Nested
 * tagged values come back as a new reader over their bytes.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    [Serializable]
    [ComVisible(false)]
    public class SolmetorTagReader : ICloneable, ISerializable
    {
        /// <summary>
        /// Set by the byte-array and deserializing constructors. The stream constructor leaves it
        /// null and sets mReader instead.
        /// </summary>
        readonly byte[] mData;
        System.IO.BinaryReader mReader;

        private static readonly UTF8Encoding mEncoding = new UTF8Encoding();

        public SolmetorTagReader(Stream stream)
        {
            mReader = new System.IO.BinaryReader(stream);
        }

        public SolmetorTagReader(byte[] data)
        {
            mData = data;
        }

        protected SolmetorTagReader(SerializationInfo info, StreamingContext context)
        {
            mData = (byte[])info.GetValue("bytes", typeof(byte[]));
        }

        internal System.IO.BinaryReader BinaryReader
        {
            get
            {
                // Created lazily with publiclyVisible true so that GetPublicBuffer can reach the
                // array.
                return mReader ?? (mReader = new System.IO.BinaryReader(new MemoryStream(mData, 0, mData.Length, false, true)));
            }
        }

        /// <summary>
        /// Returns the key and sets value for the next entry, moving past it; at the end of the
        /// list it returns null with a null value. An unknown type byte is taken to be followed by
        /// an Int32 length, that data is skipped, and the loop reads the following entry.
        /// </summary>
        public string Next(out object value)
        {
            System.IO.BinaryReader reader = BinaryReader;
            while (true)
            {
                string key = ReadString();

                if (key == null || key.Length == 0)
                {
                    value = null;
                    return null;
                }

                SolmetorTagDataTypes type = (SolmetorTagDataTypes)reader.ReadByte();
                switch (type)
                {
                    case SolmetorTagDataTypes.Null: { value = null; } return key;
                    case SolmetorTagDataTypes.Boolean: { value = reader.ReadBoolean(); } return key;
                    case SolmetorTagDataTypes.Byte: { value = reader.ReadByte(); } return key;
                    case SolmetorTagDataTypes.Int16: { value = reader.ReadInt16(); } return key;
                    case SolmetorTagDataTypes.Int32: { value = reader.ReadInt32(); } return key;
                    case SolmetorTagDataTypes.Int64: { value = reader.ReadInt64(); } return key;
                    case SolmetorTagDataTypes.Single: { value = reader.ReadSingle(); } return key;
                    case SolmetorTagDataTypes.Double: { value = reader.ReadDouble(); } return key;
                    case SolmetorTagDataTypes.String: { value = ReadString(); } return key;
                    // Int32 element count, then that many bytes. Int32Array, Int16Array,
                    // SingleArray and DoubleArray below use the same count-then-elements layout.
                    case SolmetorTagDataTypes.ByteArray: { value = reader.ReadBytes(reader.ReadInt32()); } return key;

                    case SolmetorTagDataTypes.Int32Array:
                        {
                            int count = reader.ReadInt32();
                            int[] tinyStrings = new int[count];
                            for (int i = 0; i < count; ++i)
                            {
                                tinyStrings[i] = reader.ReadInt32();
                            }
                            value = tinyStrings;
                        }
                        return key;

                    case SolmetorTagDataTypes.Int16Array:
                        {
                            int count = reader.ReadInt32();
                            short[] tinyStrings = new short[count];
                            for (int i = 0; i < count; ++i)
                            {
                                tinyStrings[i] = reader.ReadInt16();
                            }
                            value = tinyStrings;
                        }
                        return key;

                    case SolmetorTagDataTypes.SingleArray:
                        {
                            int count = reader.ReadInt32();
                            float[] tinyStrings = new float[count];
                            for (int i = 0; i < count; ++i)
                            {
                                tinyStrings[i] = reader.ReadSingle();
                            }
                            value = tinyStrings;
                        }
                        return key;

                    case SolmetorTagDataTypes.DoubleArray:
                        {
                            int count = reader.ReadInt32();
                            double[] tinyStrings = new double[count];
                            for (int i = 0; i < count; ++i)
                            {
                                tinyStrings[i] = reader.ReadDouble();
                            }
                            value = tinyStrings;
                        }
                        return key;

                    // The writer puts the total byte length before the count; it is read here only
                    // to move past it.
                    case SolmetorTagDataTypes.StringArray:
                        {
                            int length = reader.ReadInt32();
                            int count = reader.ReadInt32();
                            string[] tinyStrings = new string[count];
                            for (int i = 0; i < count; ++i)
                            {
                                tinyStrings[i] = ReadString();
                            }
                            value = tinyStrings;
                        }
                        return key;

                    // Stored as a UTC file time, so the DateTime comes back with Kind Utc.
                    case SolmetorTagDataTypes.DateTime: { value = DateTime.FromFileTimeUtc(reader.ReadInt64()); } return key;
                    case SolmetorTagDataTypes.Color: { value = Color.FromArgb(reader.ReadInt32()); } return key;
                    case SolmetorTagDataTypes.Point: { value = new Point(reader.ReadInt32(), reader.ReadInt32()); } return key;
                    case SolmetorTagDataTypes.Rectangle: { value = new Rectangle(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()); } return key;
                    case SolmetorTagDataTypes.SolmetorCellLocation: { value = new SolmetorCellLocation(reader.ReadInt32(), reader.ReadInt32()); } return key;
                    case SolmetorTagDataTypes.SolmetorCellRange: { value = new SolmetorCellRange(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()); } return key;

                    // The bytes are not decoded here; the caller walks them with the returned
                    // reader's own Next.
                    case SolmetorTagDataTypes.TaggedValues:
                        {
                            int len = reader.ReadInt32();
                            byte[] bytes = reader.ReadBytes(len);
                            value = new SolmetorTagReader(bytes);
                            return key;
                        }

                    // ReadStream consumes the length and the payload before deserializing. If
                    // deserialization fails, value is null and the next entry still starts at the
                    // right place.
                    case SolmetorTagDataTypes.BinaryFormatter:
                        {
                            BinaryFormatter bf = new BinaryFormatter();
                            bf.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                            try
                            {
                                value = bf.Deserialize(ReadStream());
                            }
                            catch (Exception)
                            {
                                value = null;
                            }
                            return key;
                        }

                    // The length prefix is read and ignored, then the two Int32 values follow,
                    // matching the writer's buffered layout.
                    case SolmetorTagDataTypes.SolmetorCellLocationOffset:
                        {
                            int length = reader.ReadInt32();
                            value = new SolmetorCellLocationOffset(reader.ReadInt32(), reader.ReadInt32());
                        }
                        return key;

                    // SolmetorColorMap's reader constructor consumes its own bytes, so it must
                    // read exactly what WriteBinary wrote. The length is not used to correct the
                    // position.
                    case SolmetorTagDataTypes.SolmetorColorMap:
                        {
                            int length = reader.ReadInt32();
                            value = new SolmetorColorMap(reader);
                        }
                        return key;

                    case SolmetorTagDataTypes.SolmetorColorMapArray:
                        {
                            int length = reader.ReadInt32();
                            int count = reader.ReadInt32();
                            SolmetorColorMap[] colorMaps = new SolmetorColorMap[count];

                            for (int i = 0; i < count; ++i)
                            {
                                colorMaps[i] = new SolmetorColorMap(reader);
                            }
                            value = colorMaps;
                        }
                        
                        return key;

                    default:
                        {
                            // A negative length throws InvalidDataException. Otherwise the data is
                            // skipped by moving Position, which needs a seekable stream.
                            int length = reader.ReadInt32();
                            if (length < 0) throw new InvalidDataException("Invalid tag data length " + length);
                            reader.BaseStream.Position += length; // no match, skip
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Reads a zero-ended UTF-8 string and leaves Position after the zero. With a visible
        /// MemoryStream buffer it scans the array in place. Otherwise it reads one byte at a time,
        /// and a stream that ends before a zero throws EndOfStreamException.
        /// </summary>
        internal string ReadString()
        {
            System.IO.BinaryReader reader = BinaryReader;
            byte[] bytes = GetPublicBuffer(reader.BaseStream);
            if (bytes != null)
            {
                int start = (int)reader.BaseStream.Position;
                int zeroindex = start;
                // The scan stops short of the last two bytes of the stream. For "ab", a zero, then
                // more data from Position 0, zeroindex stops at 2, the key is "ab" and Position
                // becomes 3.
                for (int end = (int)reader.BaseStream.Length - 2;
                    zeroindex < end && bytes[zeroindex] != 0;
                    ++zeroindex)
                    ;

                string key = mEncoding.GetString(bytes, (int)reader.BaseStream.Position, zeroindex - start);
                reader.BaseStream.Position = zeroindex + 1;

                return key;
            }
            else
            {
                MemoryStream stream = new MemoryStream();
                while (true)
                {
                    byte rb = reader.ReadByte();
                    if (rb == 0)
                        break;

                    stream.WriteByte(rb);
                }

                return mEncoding.GetString(stream.GetBuffer(), 0, (int)stream.Length);
            }
        }

        /// <summary>
        /// Returns the buffer of a MemoryStream whose buffer is publicly visible, otherwise null
        /// </summary>
        private static byte[] GetPublicBuffer(Stream stream)
        {
            // MemoryStream.GetBuffer throws UnauthorizedAccessException when the stream was
            // created with publiclyVisible false, and that case is handled by the catch below.
            MemoryStream ms = stream as MemoryStream;
            if (ms == null)
                return null;
            try
            {
                return ms.GetBuffer();
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }

        /// <summary>
        /// Wraps exactly the length-prefixed payload in its own read-only stream so BinaryFormatter
        /// cannot read past it. It uses mReader directly, which Next has already created through
        /// BinaryReader.
        /// </summary>
        private Stream ReadStream()
        {
            int length = mReader.ReadInt32();
            byte[] buffer = mReader.ReadBytes(length);
            return new MemoryStream(buffer, 0, length, false, true);
        }

        #region ICloneable

        /// <summary>
        /// A byte-backed clone shares mData but keeps its own position, starting from the
        /// beginning. A stream-backed clone requires a MemoryStream, wraps its whole buffer, and
        /// also starts at position 0 rather than where this reader stands.
        /// </summary>
        object ICloneable.Clone()
        {
            if (mData != null)
            {
                return new SolmetorTagReader(mData);
            }

            MemoryStream m = (MemoryStream)mReader.BaseStream;
            byte[] b = m.GetBuffer();
            return new SolmetorTagReader(new MemoryStream(b, 0, b.Length, false, true));
        }
        #endregion

        #region ISerializable
        /// <summary>
        /// Stores the whole underlying buffer under "bytes", which the protected constructor reads
        /// back into mData. The base stream must be a MemoryStream.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            System.IO.BinaryReader reader = BinaryReader;

            MemoryStream stream = (MemoryStream)reader.BaseStream;
            byte[] bytes = stream.GetBuffer();
            info.AddValue("bytes", bytes);
        }
        #endregion
    }
}
