namespace Cognex.InSight.Internal
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using Cognex.InSight.Internal.Resources;

    /// <summary>
    /// Writes arbitrary values and data as a tag series. The data may be read back
    /// with with the <see cref="SolmetorTagReader"/> class.
    /// </summary>
    /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/remarks'/>
    [ComVisible(false)]
    public class SolmetorTagWriter
    {
        /// <summary>
        /// Keys and string values are written as UTF-8 with no byte-order mark.
        /// </summary>
        private static readonly UTF8Encoding mEncoding = new UTF8Encoding();

        private readonly BinaryWriter mWriter;

        /// <summary>
        /// Creates a new tag writer that writes to the given stream.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/constructor[@name="(System.IO.Stream)"]/*'/>
        public SolmetorTagWriter(Stream stream)
        {
            // The writer never flushes or closes the stream except during WriteObject's header
            // fix-up.
            mWriter = new BinaryWriter(stream);
        }
        
        /// <summary>
        /// The binary writer (for extension classes)
        /// </summary>
        internal BinaryWriter BinaryWriter
        {
            get { return mWriter; }
        }

        /// <summary>
        /// Adds a null with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="WriteEmpty"]/*'/>
        public void WriteEmpty(string key)
        {
            // Each entry is laid out as a zero-terminated key, then one type byte, then the
            // payload.
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.Null);
        }

        /// <summary>
        /// Adds a boolean with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Boolean)"]/*'/>
        public void Write(string key, bool value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.Boolean);
            mWriter.Write(value);
        }

        /// <summary>
        /// Adds a byte with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Byte)"]/*'/>
        public void Write(string key, byte value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.Byte);
            mWriter.Write(value);
        }

        /// <summary>
        /// Adds an Int16 with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Int16)"]/*'/>
        public void Write(string key, short value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.Int16);
            mWriter.Write(value);
        }

        /// <summary>
        /// Adds an Int32 with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Int32)"]/*'/>
        public void Write(string key, int value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.Int32);
            mWriter.Write(value);
        }

        /// <summary>
        /// Adds an Int64 with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Int64)"]/*'/>
        public void Write(string key, long value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.Int64);
            mWriter.Write(value);
        }

        /// <summary>
        /// Adds a single with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Single)"]/*'/>
        public void Write(string key, float value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.Single);
            mWriter.Write(value);
        }

        /// <summary>
        /// Adds a double with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Double)"]/*'/>
        public void Write(string key, double value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.Double);
            mWriter.Write(value);
        }

        /// <summary>
        /// Adds a string with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.String)"]/*'/>
        public void Write(string key, string value)
        {
            WriteStringInternal(key);
            if (value == null)
            {
                mWriter.Write((byte)SolmetorTagDataTypes.Null);
            }
            else
            {
                mWriter.Write((byte)SolmetorTagDataTypes.String);
                WriteStringInternal(value);
            }
        }
        
        internal void WriteStringInternal(string value)
        {
            WriteStringInternal(mWriter, mEncoding, value);
        }

        internal void WriteStringInternal(BinaryWriter writer, Encoding encoding, string value)
        {
            byte[] bytesArray = encoding.GetBytes(value);
            // String bytes go straight to the base stream and bypass the BinaryWriter's buffer, so
            // anything the writer has buffered must already be flushed for the order to hold.
            writer.BaseStream.Write(bytesArray, 0, bytesArray.Length);
            // Strings end with a single zero byte, so an embedded NUL character would cut the
            // string short when it is read back.
            writer.BaseStream.WriteByte(0);
        }

        /// <summary>
        /// Adds a byte[] with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Byte[])"]/*'/>
        public void Write(string key, byte[] value)
        {
            // A null array throws here, when its Length is read.
            Write(key, value, 0, value.Length);
        }

        /// <summary>
        /// Adds a byte[] with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Byte[],System.Int32,System.Int32)"]/*'/>
        public void Write(string key, byte[] buffer, int index, int count)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.ByteArray);
            // The payload is prefixed with the count of bytes written, not with the length of the
            // buffer.
            mWriter.Write(count);
            mWriter.Write(buffer, index, count);
        }

        /// <summary>
        /// Adds an Int32[] with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Int32[])"]/*'/>
        public void Write(string key, int[] value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.Int32Array);
            // Arrays of numbers are written as an Int32 element count followed by the elements in
            // order.
            mWriter.Write(value.Length);
            for (int i = 0; i < value.Length; i++)
                mWriter.Write(value[i]);
        }

        /// <summary>
        /// Adds an Int16[] with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Int16[])"]/*'/>
        public void Write(string key, short[] value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.Int16Array);
            mWriter.Write(value.Length);
            for (int i = 0; i < value.Length; i++)
                mWriter.Write(value[i]);
        }

        /// <summary>
        /// Adds a Single[] with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Single[])"]/*'/>
        public void Write(string key, float[] value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.SingleArray);
            mWriter.Write(value.Length);
            for (int i = 0; i < value.Length; i++)
                mWriter.Write(value[i]);
        }

        /// <summary>
        /// Adds a Double[] with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Double[])"]/*'/>
        public void Write(string key, double[] value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.DoubleArray);
            mWriter.Write(value.Length);
            for (int i = 0; i < value.Length; i++)
                mWriter.Write(value[i]);
        }

        /// <summary>
        /// Adds a string[] with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.String[])"]/*'/>
        public void Write(string key, string[] value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.StringArray);

            // The string array is serialized to a separate buffer first, so the stream carries its
            // total size ahead of the element count; the reader skips that size.
            byte[] buffer = WriteBuffer(value).ToArray();
            WriteBytes(buffer);
        }

        private MemoryStream WriteBuffer(string[] value)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter tmp = new BinaryWriter(ms);
            // The element count is written first, then each string zero-terminated.
            tmp.Write(value.Length);
            for (int i = 0; i < value.Length; i++)
                WriteStringInternal(tmp, mEncoding, value[i]);
            return ms;
        }

        /// <summary>
        /// Adds a SolmetorColorMap[] with a tag name to the series.
        /// </summary>
        public void Write(string key, SolmetorColorMap[] value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.SolmetorColorMapArray);

            // The colour-map array is written as a byte length, then the element count, then each
            // map.
            byte[] buffer = WriteBuffer(value).ToArray();
            WriteBytes(buffer);
        }

        private MemoryStream WriteBuffer(SolmetorColorMap[] value)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter result = new BinaryWriter(ms);
            result.Write(value.Length);
            for (int i = 0; i < value.Length; i++)
                value[i].WriteBinary(result);
            return ms;
        }

        /// <summary>
        /// Adds a DateTime with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.DateTime)"]/*'/>
        public void Write(string key, DateTime value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.DateTime);
            // Dates are stored as UTC file time in 64 bits, so dates before the file-time epoch
            // cannot be written.
            mWriter.Write(value.ToFileTimeUtc());
        }

        /// <summary>
        /// Adds a Color with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Drawing.Color)"]/*'/>
        public void Write(string key, System.Drawing.Color value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.Color);
            // Colours are stored as 32-bit ARGB, so any name the colour carries is lost.
            mWriter.Write(value.ToArgb());
        }
        
        /// <summary>
        /// Adds a Point with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Drawing.Point)"]/*'/>
        public void Write(string key, Point value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.Point);
            mWriter.Write(value.X);
            mWriter.Write(value.Y);
        }

        /// <summary>
        /// Adds a Rectangle with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,System.Drawing.Rectangle)"]/*'/>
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
        /// Adds a SolmetorCellLocation with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,Cognex.InSight.SolmetorCellLocation)"]/*'/>
        public void Write(string key, SolmetorCellLocation value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.SolmetorCellLocation);
            mWriter.Write(value.Row);
            mWriter.Write(value.Column);
        }

        /// <summary>
        /// Adds a SolmetorCellRange with a tag name to the series.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/write[@name="(System.String,Cognex.InSight.SolmetorCellRange)"]/*'/>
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
        /// Adds a SolmetorCellLocationOffset with a tag name to the series.
        /// </summary>
        public void Write(string key, SolmetorCellLocationOffset value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.SolmetorCellLocationOffset);
            // The offset is written with a length prefix of 8, followed by the row delta and the
            // column delta.
            byte[] buffer = WriteBuffer( value ).ToArray();
            WriteBytes( buffer );
        }

        private MemoryStream WriteBuffer( SolmetorCellLocationOffset value )
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter result = new BinaryWriter( ms );
            result.Write( value.DeltaRows );
            result.Write( value.DeltaColumns );
            return ms;
        }

        /// <summary>
        /// Adds a generic object with a tag name to the series. The object must
        /// be one of the types listed under <see cref="SolmetorTagReader.Next"/> or
        /// a tag data.
        /// </summary>
        /// <include file='SolmetorTagWriter.xdoc' path='documentation/tagWriter/class[@name="SolmetorTagWriter"]/writeObject/*'/>
        public void WriteObject(string key, object value)
        {
            // A null value is written as a key with a Null type byte and no payload.
            if (value == null)
            {
                WriteStringInternal(key);
                mWriter.Write((byte)SolmetorTagDataTypes.Null);
                return;
            }
            // Types are matched exactly, so subclasses and other numeric types fall through to the
            // class or error branches.
            Type t = value.GetType();
            if (t == typeof(bool))
            {
                Write(key, (bool)value);
                return;
            }
            if (t == typeof(byte))
            {
                Write(key, (byte)value);
                return;
            }
            if (t == typeof(short))
            {
                Write(key, (short)value);
                return;
            }
            if (t == typeof(int))
            {
                Write(key, (int)value);
                return;
            }
            if (t == typeof(long))
            {
                Write(key, (long)value);
                return;
            }
            if (t == typeof(float))
            {
                Write(key, (float)value);
                return;
            }
            if (t == typeof(double))
            {
                Write(key, (double)value);
                return;
            }
            if (t == typeof(string))
            {
                Write(key, (string)value);
                return;
            }
            if (t == typeof(byte[]))
            {
                Write(key, (byte[])value);
                return;
            }
            if (t == typeof(short[]))
            {
                Write(key, (short[])value);
                return;
            }
            if (t == typeof(int[]))
            {
                Write(key, (int[])value);
                return;
            }
            if (t == typeof(float[]))
            {
                Write(key, (float[])value);
                return;
            }
            if (t == typeof(double[]))
            {
                Write(key, (double[])value);
                return;
            }
            if (t == typeof(string[]))
            {
                Write(key, (string[])value);
                return;
            }
            if (t == typeof(DateTime))
            {
                Write(key, (DateTime)value);
                return;
            }
            if (t == typeof(Color))
            {
                Write(key, (Color)value);
                return;
            }
            if (t == typeof(Point))
            {
                Write(key, (Point)value);
                return;
            }
            if (t == typeof(Rectangle))
            {
                Write(key, (Rectangle)value);
                return;
            }
            if (t == typeof(SolmetorCellLocation))
            {
                Write(key, (SolmetorCellLocation)value);
                return;
            }
            if (t == typeof(SolmetorCellRange))
            {
                Write(key, (SolmetorCellRange)value);
                return;
            }
            if ( t == typeof( SolmetorCellLocationOffset ) )
            {
                Write(key, (SolmetorCellLocationOffset)value);
                return;
            }
            if ( t == typeof( SolmetorColorMap ) )
            {
                Write( key, (SolmetorColorMap)value );
                return;
            }
            if ( t == typeof( SolmetorColorMap[] ) )
            {
                Write( key, (SolmetorColorMap[])value );
                return;
            }
            if (t == typeof(SolmetorTagReader))
            {
                WriteStringInternal(key);
                mWriter.Write((byte)SolmetorTagDataTypes.TaggedValues);
                SolmetorTagReader tagv = (SolmetorTagReader)value;

                // A reader built from a byte array is backed by a publicly visible MemoryStream,
                // which is what makes GetBuffer usable here; a reader built from some other stream
                // would fail this cast.
                MemoryStream ms = (MemoryStream)tagv.BinaryReader.BaseStream;
                mWriter.Write((int)ms.Length);
                // The whole buffer of the reader is copied, whatever its current position.
                mWriter.Write(ms.GetBuffer(), 0, (int)ms.Length);
                return;
            }
            if (t.IsClass)
            {
                ISolmetorTagData cType = value as ISolmetorTagData;
                // Tag data that reports it should not be written is skipped completely, including
                // its key.
                if (cType != null && !cType.ShouldWrite)
                    return;

                WriteStringInternal(key);
                // The writer is flushed so that Position reflects every byte already written
                // before the header is reserved.
                mWriter.Flush();
                long hdr = mWriter.BaseStream.Position;
                // Five bytes are reserved here and filled in later: one type byte and an Int32
                // payload size. The stream must therefore be seekable.
                mWriter.BaseStream.Position += 5; // skip the tag data type and object size
                SolmetorTagDataTypes type;
                if (cType != null)
                {
                    type = SolmetorTagDataTypes.TaggedValues;
                    cType.Write(this);
                    // The nested values end with a Null type byte, which the reader sees as an
                    // empty key and the end of the series.
                    mWriter.Write((byte)SolmetorTagDataTypes.Null);
                }
                else
                {
                    throw new Exception("Serialization of arbitrary objects is not supported on WindowsCE");
                }

                mWriter.Flush();
                long position = mWriter.BaseStream.Position;
                mWriter.BaseStream.Position = hdr;
                mWriter.Write((byte)type);
                // The size excludes the header itself; for example, a header at 10 with the writer
                // ending at 40 gives a size of 25.
                mWriter.Write((int)(position - hdr - 5));
                // Position is restored to the end so that later writes append after this object.
                mWriter.BaseStream.Position = position;
                return;
            }
            throw new ArgumentException(t.FullName + Strings.NL(" is not a supported tag data type"));
        }

        /// <summary>
        /// Adds a SolmetorColorMap with a tag name to the series.
        /// </summary>
        public void Write(string key, SolmetorColorMap value)
        {
            WriteStringInternal(key);
            mWriter.Write((byte)SolmetorTagDataTypes.SolmetorColorMap);

            byte[] buffer = WriteBuffer(value).ToArray();
            WriteBytes(buffer);
        }

        private MemoryStream WriteBuffer(SolmetorColorMap value)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter result = new BinaryWriter(ms);
            value.WriteBinary(result);
            return ms;
        }


        private void WriteBytes(byte[] bytes)
        {
            // Each buffered payload is written as an Int32 byte length followed by the bytes.
            mWriter.Write(bytes.Length);
            mWriter.Write(bytes, 0, bytes.Length);
        }
    }
}
