/*
 * Reads a series of tagged values in which each entry is a zero-terminated UTF-8 name, a one-byte
 * type code, and then a payload whose layout depends on that type. A reader is backed either by a
 * caller's stream or by a byte array, and the array is wrapped in a read-only MemoryStream the
 * first time the BinaryReader property is used. Next walks the entries, decodes the known types,
 * skips unknown ones by their length prefix, and stops at an empty name. ReadString and ReadCount
 * are the shared helpers behind every string and length. Nested tagged values come back as new
 * readers over a copied slice of bytes.
 */
namespace Cognex.InSight.Internal
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Text;
    using Cognex.InSight.Internal.Resources;
    using RCCONSTANTS = Cognex.InSight.Internal.SolmetorSymbols;

    /// <summary>
    /// Reads arbitrary values and data from a tag series. The data may be written
    /// in a tag series with the <see cref="SolmetorTagWriter"/> class.
    /// </summary>
    /// <remarks>
    /// This class is a reader of tagged values. It is deliberately <b>not</b>
    /// declared to implement <c>IEnumerator</c>. That is to avoid confusion between
    /// the <c>Next()</c> method of this class and the <c>MoveNext()</c> method
    /// of <c>IEnumerator</c>. Subclasses may implement <c>IEnumerator</c> if they
    /// are wrappers around this class.
    /// </remarks>
    /// <include file='SolmetorTagReader.xdoc' path='documentation/tagReader/class[@name="SolmetorTagReader"]/remarks'/>
    [Serializable]
    [ComVisible(false)]
    public class SolmetorTagReader : ICloneable, ISerializable
    {
        /// <summary>
        /// Shared UTF-8 encoding used to decode every tag name and string value.
        /// </summary>
        private static readonly UTF8Encoding mEncoding = new UTF8Encoding();

        /// <summary>
        /// Set only by the byte-array and deserialization constructors; it stays null when the
        /// reader was built over a stream.
        /// </summary>
        private readonly byte[] mData;
        /// <summary>
        /// Created by the stream constructor, or later from mData by the BinaryReader property;
        /// every read advances its position.
        /// </summary>
        private BinaryReader mReader;
        
        /// <summary>
        /// Creates a new reader that uses the specified stream
        /// </summary>
        /// <include file='SolmetorTagReader.xdoc' path='documentation/tagReader/class[@name="SolmetorTagReader"]/constructor[@name="(Cognex.InSight.Internal.StreamProxy)"]/*'/>
        public SolmetorTagReader(Stream stream)
        {
            // The BinaryReader wraps the caller's stream, so reading advances that stream's own
            // position.
            mReader = new BinaryReader(stream);
        }

        /// <summary>
        /// Creates a new reader that uses the specified data
        /// </summary>
        /// <include file='SolmetorTagReader.xdoc' path='documentation/tagReader/class[@name="SolmetorTagReader"]/constructor[@name="(System.Byte[])"]/*'/>
        public SolmetorTagReader(byte[] data)
        {
            // No reader is built yet, so decoding starts at offset 0 when the BinaryReader
            // property first wraps this array.
            mData = data;
        }

        /// <summary>
        /// Restores a tag reader from its serialized representation
        /// </summary>
        protected SolmetorTagReader(SerializationInfo info, StreamingContext context)
        {
            // Only the "bytes" entry is restored, so a deserialized reader starts again at the
            // beginning of the data.
            mData = (byte[]) info.GetValue("bytes", typeof(byte[]));
        }

        /// <summary>
        /// The binary data reader (for extension classes)
        /// </summary>
        internal BinaryReader BinaryReader
        {
            get
            {
                // The final true makes the buffer publicly visible, which lets ReadString scan it
                // directly through GetBuffer instead of reading byte by byte.
                return mReader ?? (mReader = new BinaryReader(new MemoryStream(mData, 0, mData.Length, false, true)));
            }
        }

        /// <summary>
        /// Reads the next tag name and value from the tag stream. If the current position
        /// is past the end of the tags, <c>next</c> is <c>null</c> and <c>value</c> is undefined.
        /// </summary>
        /// <include file='SolmetorTagReader.xdoc' path='documentation/tagReader/class[@name="SolmetorTagReader"]/next/*'/>
        /// <include file='SolmetorTagReader.xdoc' path='documentation/commonDocs/nextcomment[@method="Next"]/*'/>
        public string Next(out object value)
        {
            // Fetched once so that all reads in this call share one stream position.
            BinaryReader reader = BinaryReader;
            string name;
            // The loop repeats only after an unknown type is skipped; every known case jumps to
            // done with value set.
            for (;;)
            {
                name = ReadString();
                // An empty name, meaning a lone zero byte, ends the series, and value is then
                // null.
                if (name == null || name.Length == 0)
                {
                    value = null;
                    return null;
                }
                // The type code is one byte; a code not listed below falls to the default case.
                SolmetorTagDataTypes type = (SolmetorTagDataTypes)reader.ReadByte();
                switch (type)
                {
                    default:
                        {
                            // For an unknown type, an Int32 byte length is expected to follow,
                            // checked against the data left and then skipped; with a length of 12
                            // the position moves forward 12 bytes and the next tag is read.
                            int count = ReadCount(reader, 1);
                            reader.BaseStream.Position += count;
                            break;
                        }
                    case SolmetorTagDataTypes.Null:
                        {
                            value = null;
                            goto done;
                        }

                    case SolmetorTagDataTypes.Boolean:
                        value = reader.ReadBoolean();
                        goto done;

                    case SolmetorTagDataTypes.Byte:
                        value = reader.ReadByte();
                        goto done;

                    case SolmetorTagDataTypes.Int16:
                        value = reader.ReadInt16();
                        goto done;

                    case SolmetorTagDataTypes.Int32:
                        value = reader.ReadInt32();
                        goto done;

                    case SolmetorTagDataTypes.Int64:
                        value = reader.ReadInt64();
                        goto done;

                    case SolmetorTagDataTypes.Single:
                        value = reader.ReadSingle();
                        goto done;

                    case SolmetorTagDataTypes.Double:
                        value = reader.ReadDouble();
                        goto done;

                    case SolmetorTagDataTypes.String:
                        // The string value is zero-terminated like the name; the writer emits the
                        // Null type instead of a null string.
                        value = ReadString();
                        goto done;

                    case SolmetorTagDataTypes.ByteArray:
                        {
                            // ReadCount rejects a length larger than the bytes left before
                            // ReadBytes allocates anything.
                            int length = ReadCount(reader, 1);
                            value = reader.ReadBytes(length);
                            goto done;
                        }

                    case SolmetorTagDataTypes.Int32Array:
                        {
                            // With an element size of 4, a count of 10 needs at least 40 bytes
                            // left; a larger count throws EndOfStreamException before the array is
                            // allocated.
                            int count = ReadCount(reader, 4);

                            int[] results = new int[count];
                            for (int i = 0; i < count; i++)
                                results[i] = reader.ReadInt32();

                            value = results;
                            goto done;
                        }

                    case SolmetorTagDataTypes.Int16Array:
                        {
                            int count = ReadCount(reader, 2);

                            short[] results = new short[count];
                            for (int i = 0; i < count; i++)
                                results[i] = reader.ReadInt16();

                            value = results;
                            goto done;
                        }

                    case SolmetorTagDataTypes.SingleArray:
                        {
                            int count = ReadCount(reader, 4);

                            float[] results = new float[count];
                            for (int i = 0; i < count; i++)
                                results[i] = reader.ReadSingle();

                            value = results;
                            goto done;
                        }

                    case SolmetorTagDataTypes.DoubleArray:
                        {
                            int count = ReadCount(reader, 8);

                            double[] results = new double[count];
                            for (int i = 0; i < count; i++)
                                results[i] = reader.ReadDouble();

                            value = results;
                            goto done;
                        }

                    case SolmetorTagDataTypes.StringArray:
                        {
                            // The leading Int32 is the byte length of the block that
                            // WriteBuffer(string[]) produced; it is read past, and the element
                            // count follows. An element size of 1 is used because each string
                            // takes at least its terminator.
                            reader.ReadInt32();
                            int count = ReadCount(reader, 1);

                            string[] results = new string[count];
                            for (int i = 0; i < count; i++)
                                results[i] = ReadString();

                            value = results;
                            goto done;
                        }

                    case SolmetorTagDataTypes.DateTime:
                        // Stored as a UTC file time, so the value comes back as a DateTime of UTC
                        // kind.
                        value = DateTime.FromFileTimeUtc(reader.ReadInt64());
                        goto done;

                    case SolmetorTagDataTypes.Color:
                        // The colour is one packed ARGB Int32, matching Color.ToArgb on the
                        // writing side.
                        value = System.Drawing.Color.FromArgb(reader.ReadInt32());
                        goto done;

                    case SolmetorTagDataTypes.Point:
                        {
                            int x = reader.ReadInt32();
                            int y = reader.ReadInt32();
                            value = new Point(x, y);
                            goto done;
                        }

                    case SolmetorTagDataTypes.Rectangle:
                        {
                            int x = reader.ReadInt32();
                            int y = reader.ReadInt32();
                            int width = reader.ReadInt32();
                            int height = reader.ReadInt32();

                            value = new Rectangle(x, y, width, height);
                            goto done;
                        }

                    case SolmetorTagDataTypes.SolmetorCellLocation:
                        {
                            int row = reader.ReadInt32();
                            int column = reader.ReadInt32();
                            value = new SolmetorCellLocation(row, column);
                            goto done;
                        }

                    case SolmetorTagDataTypes.SolmetorCellRange:
                        {
                            int row = reader.ReadInt32();
                            int column = reader.ReadInt32();
                            int numRows = reader.ReadInt32();
                            int numColumns = reader.ReadInt32();

                            value = new SolmetorCellRange(row, column, numRows, numColumns);
                            goto done;
                        }
                    case SolmetorTagDataTypes.TaggedValues:
                        {
                            // The nested series is copied out by its byte length, so the returned
                            // reader keeps its own position, independent of this one.
                            int numBytes = ReadCount(reader, 1);

                            byte[] nested = reader.ReadBytes(numBytes);

                            value = new SolmetorTagReader(nested);
                            goto done;
                        }
                    case SolmetorTagDataTypes.SolmetorCellLocationOffset:
                        {
                            // A byte-length Int32 comes before the two deltas, which are stored
                            // rows first, then columns.
                            int objectLength = reader.ReadInt32();
                            int deltaRows = reader.ReadInt32();
                            int deltaCols = reader.ReadInt32();

                            value = new SolmetorCellLocationOffset( deltaRows, deltaCols );
                            goto done;
                        }
                    case SolmetorTagDataTypes.SolmetorColorMap:
                        {
                            // After the byte-length prefix, the SolmetorColorMap constructor reads
                            // the rest from this same reader, so its reads must consume exactly
                            // what WriteBinary wrote.
                            int cbObject = reader.ReadInt32();
                            SolmetorColorMap result = new SolmetorColorMap(reader);
                            value = result;
                            goto done;
                        }
                    case SolmetorTagDataTypes.SolmetorColorMapArray:
                        {
                            int cbObject = reader.ReadInt32();
                            // The element count follows the block's byte length; each map is then
                            // read in turn from the shared reader.
                            int count = ReadCount(reader, 1);
                            SolmetorColorMap[] result = new SolmetorColorMap[count];
                            for (int i = 0; i < count; i++)
                                result[i] = new SolmetorColorMap(reader);
                            value = result;
                            goto done;
                        }                    
                }
            }

            // Reached from every decoded case; name is returned with value already assigned.
            done:
            return name;
        }

        /// <summary>
        /// Read a zero-terminated string directly from the input stream
        /// </summary>
        internal string ReadString()
        {
            BinaryReader reader = BinaryReader;
            // Fast path, taken only when the base stream is a MemoryStream whose buffer can be
            // read directly.
            byte[] bytes = GetPublicBuffer(reader.BaseStream);
            if (bytes != null)
            {
                int start = (int)reader.BaseStream.Position;
                int end = start;
                int length = (int)reader.BaseStream.Length;
                // The scan for the zero terminator stops at length-2. For example, with "ab\0" at
                // position 0, end stops at 2, the result is "ab", and the position becomes 3.
                while (end < length-2 && bytes[end] != 0)
                    end++;
                string result = mEncoding.GetString(bytes, (int)reader.BaseStream.Position, end - start);
                // The position moves past the terminator, so the next read starts at the following
                // field.
                reader.BaseStream.Position = end+1;
                return result;
            }

            // Slow path: bytes are collected one at a time until a zero; if none arrives, ReadByte
            // throws EndOfStreamException at the end of the stream.
            MemoryStream output = new MemoryStream();
            for (;;)
            {
                byte value = reader.ReadByte();
                if (value == 0)
                    break;
                output.WriteByte(value);
            }
            // GetBuffer can be longer than the bytes written, so decoding is limited to
            // output.Length.
            return mEncoding.GetString(output.GetBuffer(), 0, (int)output.Length);
        }

        /// <summary>
        /// Returns the buffer of a MemoryStream whose buffer is publicly visible, otherwise null
        /// </summary>
        private static byte[] GetPublicBuffer(Stream stream)
        {
            // Any stream that is not a MemoryStream uses the byte-by-byte path in ReadString.
            MemoryStream ms = stream as MemoryStream;
            if (ms == null)
                return null;
            try
            {
                // A MemoryStream created without a publicly visible buffer throws
                // UnauthorizedAccessException here, and that case returns null so the slow path is
                // used.
                return ms.GetBuffer();
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads an element count and checks it against the data left in the stream
        /// </summary>
        private static int ReadCount(BinaryReader reader, int elementSize)
        {
            int count = reader.ReadInt32();
            Stream stream = reader.BaseStream;
            // The remaining bytes are divided by the element size: with 20 bytes left and size 8,
            // at most 2 elements pass, and a count of 3 throws. Streams that cannot seek get only
            // the negative-count check.
            if (count < 0 || (stream.CanSeek && count > (stream.Length - stream.Position) / elementSize))
                throw new EndOfStreamException();
            return count;
        }

        private Stream ReadStream()
        {
            // The block is length-prefixed and is copied into its own read-only MemoryStream whose
            // buffer is publicly visible.
            int length = ReadCount(mReader, 1);

            byte[] data = mReader.ReadBytes(length);
            
            return new MemoryStream(data, 0, length, false, true);
        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            // A reader backed by a byte array is cloned over the same array and starts at offset
            // 0.
            if (mData != null)
                return new SolmetorTagReader(mData);

            // The base stream must be a MemoryStream with a visible buffer. The clone covers the
            // whole buffer, which can be longer than the stream's Length, and starts at position 0
            // rather than at the current position.
            MemoryStream ms = (MemoryStream)mReader.BaseStream;
            byte[] bytes = ms.GetBuffer();
            return new SolmetorTagReader(new MemoryStream(bytes, 0, bytes.Length, false, true));
        }

        #endregion
    }
}
