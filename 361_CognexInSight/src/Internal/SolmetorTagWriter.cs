/*
 * Encodes key/value entries in the layout that SolmetorTagReader.Next decodes: the key as UTF-8
 * ended by a zero byte, one SolmetorTagDataTypes byte, then the value. Fixed-size values are
 * written inline, and arrays of numbers or bytes carry an element count. String arrays, color maps
 * and cell offsets are first built in a scratch MemoryStream so their byte length can be written
 * ahead of them. WriteObject picks a method by the value's exact runtime type. For other classes
 * it reserves space, writes the payload, then seeks back to fill in type and length, so the stream
 * must be seekable there. The top-level list is not ended here; SolmetorTag.GetBytes appends that
 * zero byte.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorTagWriter
    {
        /// <summary>
        /// Values go through this BinaryWriter, but WriteStringInternal writes keys and strings
        /// straight to its base stream as zero-ended bytes, not in BinaryWriter's length-prefixed
        /// string form.
        /// </summary>
        private readonly BinaryWriter mWriter;

        private static readonly UTF8Encoding mEncoding = new UTF8Encoding();

        public SolmetorTagWriter(Stream stream)
        {
            mWriter = new BinaryWriter(stream);
        }

        internal BinaryWriter BinaryWriter { get { return mWriter; } }

        /// <summary>
        /// The Null type has no payload; the reader returns a null value for it.
        /// </summary>
        public void WriteEmpty(string key)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.Null);
        }

        public void Write(string key, bool value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.Boolean);
            mWriter.Write(value);
        }


        public void Write(string key, byte value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.Byte);
            mWriter.Write(value);
        }

        public void Write(string key, Int16 value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.Int16);
            mWriter.Write(value);
        }

        public void Write(string key, Int32 value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.Int32);
            mWriter.Write(value);
        }

        public void Write(string key, Int64 value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.Int64);
            mWriter.Write(value);
        }

        public void Write(string key, float value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.Single);
            mWriter.Write(value);
        }

        public void Write(string key, double value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.Double);
            mWriter.Write(value);
        }

        public void Write(string key, string value)
        {
            WriteStringInternal(key);

            // A null string is written as Null, not as an empty string, so it reads back as null.
            if (value == null)
            {
                mWriter.Write((byte)SolmetorTagDataTypes.Null);
                return;
            }

            mWriter.Write((byte)SolmetorTagDataTypes.String);
            WriteStringInternal(value);
        }

        internal void WriteStringInternal(string value)
        {
            WriteStringInternal(mWriter, mEncoding, value);
        }
        /// <summary>
        /// Encoding.GetBytes throws ArgumentNullException for a null value, so null keys and null
        /// string-array elements throw. A key containing a zero character would be cut short when
        /// read, and an empty key would read as the end of the list.
        /// </summary>
        internal void WriteStringInternal(BinaryWriter writer, Encoding encoding, string value)
        {
            byte[] bytes = encoding.GetBytes(value);
            writer.BaseStream.Write(bytes, 0, bytes.Length);
            writer.BaseStream.WriteByte(0);
        }
        public void Write(string key, byte[] value)
        {
            Write(key, value, 0, value.Length);
        }

        /// <summary>
        /// Only count is stored, not index; the reader takes count bytes.
        /// </summary>
        public void Write(string key, byte[] buffer, int index, int count)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.ByteArray);
            mWriter.Write(count);
            mWriter.Write(buffer, index, count);
        }



        /// <summary>
        /// Element count, then each element; the Int16, float and double arrays below use the same
        /// layout.
        /// </summary>
        public void Write(string key, Int32[] value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.Int32Array);
            mWriter.Write(value.Length);
            for (int i = 0; i < value.Length; ++i)
            {
                mWriter.Write(value[i]);
            }
        }

        public void Write(string key, Int16[] value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.Int16Array);
            mWriter.Write(value.Length);
            for (int i = 0; i < value.Length; ++i)
            {
                mWriter.Write(value[i]);
            }
        }

        public void Write(string key, float[] value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.SingleArray);
            mWriter.Write(value.Length);
            for (int i = 0; i < value.Length; ++i)
            {
                mWriter.Write(value[i]);
            }
        }

        public void Write(string key, double[] value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.DoubleArray);
            mWriter.Write(value.Length);
            for (int i = 0; i < value.Length; ++i)
            {
                mWriter.Write(value[i]);
            }
        }

        /// <summary>
        /// For "a" and "bc", the buffer holds a 4-byte count, "a" plus a zero and "bc" plus a zero,
        /// 9 bytes in all. This method writes 9, then 2, then the strings; the reader reads the 9
        /// and ignores it.
        /// </summary>
        public void Write(string key, string[] value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.StringArray);

            byte[] bytes = WriteBuffer(value).ToArray();
            WriteBytes(bytes);
        }

        MemoryStream WriteBuffer(string[] value)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            {
                writer.Write(value.Length);
                for (int i = 0; i < value.Length; ++i)
                {
                    WriteStringInternal(writer, mEncoding, value[i]);
                }
            }

            return ms;
        }

        /// <summary>
        /// Count, then each map's WriteBinary output. The reader builds each map with
        /// SolmetorColorMap(reader), so the two must agree byte for byte.
        /// </summary>
        public void Write(string key, SolmetorColorMap[] value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.SolmetorColorMapArray);
            byte[] bytes = WriteBuffer(value).ToArray();
            WriteBytes(bytes);
        }

        MemoryStream WriteBuffer(SolmetorColorMap[] value)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            {
                writer.Write(value.Length);
                for (int i = 0; i < value.Length; ++i)
                {
                    value[i].WriteBinary(writer);
                }
            }

            return ms;
        }

        /// <summary>
        /// Stored as a UTC file time. DateTime.ToFileTimeUtc throws ArgumentOutOfRangeException for
        /// times before 1601, and the reader returns Kind Utc.
        /// </summary>
        public void Write(string key, DateTime value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.DateTime);
            mWriter.Write(value.ToFileTimeUtc());
        }

        /// <summary>
        /// Only the ARGB value is kept, so a named color reads back as an unnamed one with the same
        /// components.
        /// </summary>
        public void Write(string key, Color value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.Color);
            mWriter.Write(value.ToArgb());
        }

        public void Write(string key, Point value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.Point);
            mWriter.Write(value.X);
            mWriter.Write(value.Y);
        }

        public void Write(string key, Rectangle value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.Rectangle);
            mWriter.Write(value.X);
            mWriter.Write(value.Y);
            mWriter.Write(value.Width);
            mWriter.Write(value.Height);
        }

        /// <summary>
        /// Row then Column, the order in which the reader passes the two values to the
        /// SolmetorCellLocation constructor.
        /// </summary>
        public void Write(string key, SolmetorCellLocation value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.SolmetorCellLocation);
            mWriter.Write(value.Row);
            mWriter.Write(value.Column);
        }

        /// <summary>
        /// Row, Column, Rows, Columns, in the order the reader hands them to the SolmetorCellRange
        /// constructor.
        /// </summary>
        public void Write(string key, SolmetorCellRange value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.SolmetorCellRange);
            mWriter.Write(value.Row);
            mWriter.Write(value.Column);
            mWriter.Write(value.Rows);
            mWriter.Write(value.Columns);
        }

        /// <summary>
        /// The reader ignores the length prefix and reads DeltaRows and DeltaColumns as two Int32
        /// values.
        /// </summary>
        public void Write(string key, SolmetorCellLocationOffset value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.SolmetorCellLocationOffset);
            byte[] bytes = WriteBuffer(value).ToArray();
            WriteBytes(bytes);
        }

        MemoryStream WriteBuffer(SolmetorCellLocationOffset value)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            {
                writer.Write(value.DeltaRows);
                writer.Write(value.DeltaColumns);
            }
            return ms;
        }
        
        /// <summary>
        /// Matches the exact runtime type, so derived classes skip the specific branches, and enums
        /// or unlisted value types end in ArgumentException. A null value is written as Null under
        /// the key.
        /// </summary>
        public void WriteObject(string key, object value)
        {
            if (value == null)
            {
                WriteStringInternal(key);

                mWriter.Write((byte)SolmetorTagDataTypes.Null);
                return;
            }

            Type type = value.GetType();
            if (type == typeof(bool)) { Write(key, (bool)value); return; }
            if (type == typeof(byte)) { Write(key, (byte)value); return; }
            if (type == typeof(Int16)) { Write(key, (short)value); return; }
            if (type == typeof(Int32)) { Write(key, (int)value); return; }
            if (type == typeof(Int64)) { Write(key, (long)value); return; }
            if (type == typeof(float)) { Write(key, (float)value); return; }
            if (type == typeof(double)) { Write(key, (double)value); return; }
            if (type == typeof(string)) { Write(key, (string)value); return; }
            if (type == typeof(byte[])) { Write(key, (byte[])value); return; }
            if (type == typeof(Int16[])) { Write(key, (Int16[])value); return; }
            if (type == typeof(Int32[])) { Write(key, (Int32[])value); return; }
            if (type == typeof(float[])) { Write(key, (float[])value); return; }
            if (type == typeof(double[])) { Write(key, (double[])value); return; }
            if (type == typeof(string[])) { Write(key, (string[])value); return; }
            if (type == typeof(DateTime)) { Write(key, (DateTime)value); return; }
            if (type == typeof(Color)) { Write(key, (Color)value); return; }
            if (type == typeof(Point)) { Write(key, (Point)value); return; }
            if (type == typeof(Rectangle)) { Write(key, (Rectangle)value); return; }
            if (type == typeof(SolmetorCellLocation)) { Write(key, (SolmetorCellLocation)value); return; }
            if (type == typeof(SolmetorCellRange)) { Write(key, (SolmetorCellRange)value); return; }

            if (type == typeof(SolmetorCellLocationOffset)) { Write(key, (SolmetorCellLocationOffset)value); return; }
            if (type == typeof(SolmetorColorMap)) { Write(key, (SolmetorColorMap)value); return; }
            if (type == typeof(SolmetorColorMap[])) { Write(key, (SolmetorColorMap[])value); return; }
            // Copies the nested reader's whole stream from its start, whatever its current
            // position. Its base stream must be a MemoryStream.
            if (type == typeof(SolmetorTagReader))
            {
                WriteStringInternal(key);

                mWriter.Write((byte)SolmetorTagDataTypes.TaggedValues);

                SolmetorTagReader reader = (SolmetorTagReader)value;
                MemoryStream stream = (MemoryStream)reader.BinaryReader.BaseStream;
                mWriter.Write((int)stream.Length);
                mWriter.Write(stream.GetBuffer(), 0, (int)stream.Length);
                return;
            }
            if (type.IsClass)
            {
                ISolmetorTagData tagData = value as ISolmetorTagData;
                // An ISolmetorTagData whose ShouldWrite is false is left out entirely, key
                // included.
                if (tagData != null && !tagData.ShouldWrite)
                    return;

                WriteStringInternal(key);

                // Flush so that Position counts everything written so far.
                mWriter.Flush();
                long pos = mWriter.BaseStream.Position;
                // Five bytes hold the type byte and the Int32 length filled in later. With pos 10
                // and the payload ending at 30, the type goes at 10, the length 30 - 10 - 5 = 15
                // goes at 11..14, and the payload sits at 15..29.
                mWriter.BaseStream.Position = pos + 5; // leave 5 bytes for the length and data type
                
                SolmetorTagDataTypes dataType;
                if (tagData != null)
                {
                    dataType = SolmetorTagDataTypes.TaggedValues;
                    // Nested entries go through this same writer at the current position. The zero
                    // byte after them ends the nested list for the reader's Next.
                    tagData.Write(this);

                    mWriter.Write((byte)0);
                }
                else
                {
                    dataType = SolmetorTagDataTypes.BinaryFormatter;
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // The Simple assembly format matches the reader's formatter setting.
                    bf.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                    bf.Serialize(mWriter.BaseStream, value);
                }

                mWriter.Flush();
                // back up to length and write it
                long p1 = mWriter.BaseStream.Position;
                // Seek back to fill the reserved slot, then return to the end so later entries
                // follow the payload.
                mWriter.BaseStream.Position = pos;
                mWriter.Write((byte)dataType);
                mWriter.Write((int)(p1 - pos - 5));  // back up to length and write it
                mWriter.BaseStream.Position = p1;

                return;
            }

            throw new ArgumentException(type.FullName + " is not a supported tag data type");
        }

        /// <summary>
        /// Length prefix, then WriteBinary's bytes. The reader ignores the length and lets
        /// SolmetorColorMap read its own data.
        /// </summary>
        public void Write(string key, SolmetorColorMap value)
        {
            WriteStringInternal(key);

            mWriter.Write((byte)SolmetorTagDataTypes.SolmetorColorMap);
            byte[] bytes = WriteBuffer(value).ToArray();
            WriteBytes(bytes);
        }

        MemoryStream WriteBuffer(SolmetorColorMap value)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            {
                value.WriteBinary(writer);
            }

            return ms;
        }

        /// <summary>
        /// Int32 byte length, then the bytes; every WriteBuffer result above is written this way.
        /// </summary>
        private void WriteBytes(byte[] bytes)
        {
            mWriter.Write(bytes.Length);
            mWriter.Write(bytes, 0, bytes.Length);
        }
    }
}
