namespace Cognex.Telvaren.Serialization
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using Cognex.Telvaren.Serialization;

    /// <summary>Class for encoding Telvaren serialized data.</summary>
    [CLSCompliant(false),
    ComVisible(false)]
    public class TelvarenBinaryEncoder
    {
        #region Private Members

        private readonly byte[] _buffer = new byte[256];
        private readonly Stream _stream;
        /// <summary>
        /// Two-byte headers with length 0; for example, 0xF0 closes a sub-object list and 0xF1 to
        /// 0xF3 form sync blocks. The decoder recognises these by a zero length and a type in the
        /// 0xF0 range.
        /// </summary>
        private static TelvarenObjectHeader16 __endMarkerHeader = new TelvarenObjectHeader16(0, 0xF0);
        private static TelvarenObjectHeader16 __syncMarkerHeader = new TelvarenObjectHeader16(0, 0xF1);
        private static TelvarenObjectHeader16 __syncEndHeader = new TelvarenObjectHeader16(0, 0xF2);
        private static TelvarenObjectHeader16 __syncBackHeader = new TelvarenObjectHeader16(0, 0xF3);

        /// <summary>Initializes a new instance of the <see cref="TelvarenBinaryEncoder"></see> class.</summary>
        /// 
        /// <param name="stream">Output stream on which to encode Telvaren serialized data.</param>
        /// <param name="nominalFacility">Nominal facility for newly encoded data.</param>
        public TelvarenBinaryEncoder(Stream stream, ushort nominalFacility)
        {
            _stream = stream;
            _nominalFacility = nominalFacility;
        }
        private uint _padding;
        private uint _objectLevel;
        private readonly ushort _nominalFacility;
        private uint _dataRemaining;
        private bool _hasSubObjects;

        #endregion

        #region Public methods

        /// <summary>Starts writing the specified object to the encoder stream.</summary>
        /// 
        /// <param name="objectInfo">Object type information that describes object to be
        /// written.</param>
        public unsafe void BeginWriteObject(TelvarenObjectInfo objectInfo)
        {
            TelvarenHeaderUnion headerUnion = new TelvarenHeaderUnion();

            TelvarenTypeId typeId = new TelvarenTypeId(objectInfo.typeId);
            int typeIdFacility = typeId.Facility;
            uint headerLength = 0;

            uint dataLength = objectInfo.dataLength;
            uint length = dataLength;

            // calculate padding for padding object to word boundary
            uint remainder = (uint)((ushort)dataLength % 4);
            uint padding = (remainder > 0 ? 4 - remainder : 0);

            objectInfo.objectLevel = _objectLevel;

            // first pad data remaining from previous object
            if (_dataRemaining > 0)
                PadRemainingData();

            // The short form is used only when the facility is implicit and the group fits in its
            // reduced type field; otherwise the full 32-bit type is written.
            if ((typeIdFacility == 0 || typeIdFacility == _nominalFacility) && typeId.Group < 128)
            {
                // Short Form
                headerLength = (uint)sizeof(TelvarenObjectHeader16);
                headerUnion.shortHeader.header.typeId16 = typeId.ToTypeId16((int)_nominalFacility);

                if (length <= TelvarenObjectHeader16.MaxLengthValue)
                    headerUnion.shortHeader.header.length16 = (ushort)length;
                else
                {
                    /* Encode with Extended length */
                    headerUnion.shortHeader.header.length16 = TelvarenObjectHeader16.ExtendedLength32;
                    headerUnion.shortHeader.extendedLengthLow = length;
                    // The extended length word follows the 4-byte header, so the header grows to 8
                    // bytes.
                    headerLength += 4;
                }

                if (objectInfo.hasSubObjects)
                    headerUnion.shortHeader.header.length16 |= TelvarenObjectHeader16.SubObjectFlag;
            }
            else
            {
                /* Long Form */
                headerLength = (uint)sizeof(TelvarenObjectHeader32);
                headerUnion.longHeader.header.typeId32 = typeId.Value;

                if (length <= TelvarenObjectHeader32.MaxLengthValue)
                    headerUnion.longHeader.header.length32 = length;
                else
                {
                    headerUnion.longHeader.header.length32 = TelvarenObjectHeader32.ExtendedLength32;
                    headerUnion.longHeader.extendedLengthLow = length;
                    headerLength += 4;
                }

                if (objectInfo.hasSubObjects)
                    headerUnion.longHeader.header.length32 |= TelvarenObjectHeader32.SubObjectFlag;
            }
            WriteRawData(headerLength, &headerUnion);

            _dataRemaining = dataLength;
            // Padding is stored and written only when the object's last data byte has been
            // written.
            _padding = padding;
            _hasSubObjects = objectInfo.hasSubObjects;
            _objectLevel++;
        }

        private unsafe void WriteRawData(uint dataLength, void* pData)
        {
            byte* buff = (byte*)pData;

            while (dataLength > 0)
            {
                uint dataWritten = (uint)_buffer.Length;
                if (dataWritten > dataLength)
                    dataWritten = dataLength;
                // Data is staged through the 256-byte buffer because Stream.Write takes only a
                // managed array.
                Marshal.Copy(new IntPtr(buff), _buffer, 0, (int)dataWritten);
                _stream.Write(_buffer, 0, (int)dataWritten);
                dataLength -= dataWritten;
                buff += dataWritten;
            }
        }

        /// <summary>
        /// Writes that are too large are cut to the declared length and written first, and the
        /// exception is thrown afterwards, so the declared length and padding still hold.
        /// </summary>
        private unsafe void WriteDataInternal(uint dataLength, void* pData)
        {
            Exception thrown = null;

            if (dataLength > _dataRemaining)
            {
                thrown = new InvalidOperationException("Attempt to encode more data than was specified.");
                dataLength = _dataRemaining;
            }

            if (pData != null)
                WriteRawData(dataLength, pData);

            _dataRemaining -= dataLength;
            if (_dataRemaining == 0 && _padding > 0)
            {
                uint zero = 0;
                WriteRawData(_padding, &zero);
                _padding = 0;
            }

            if (thrown != null)
                throw thrown;
        }

        #endregion

        #region Public Methods

        /// <overloads>
        /// <summary>Writes scalar data to the encoder stream.</summary></overloads>
        /// 
        /// <summary>Writes raw data to the binary encoder stream.</summary>
        /// 
        /// <param name="dataLength">Length of the data to be written.</param>
        /// <param name="pData">Pointer to the data to be written. May be null only if
        /// dataLength is zero.</param>
        /// 
        /// <exception cref="InvalidOperationException">Raised if an attempt is made to write
        /// more data than is indicated by the current fixed object.</exception>
        public unsafe void WriteData(uint dataLength, void* pData)
        {
            if (dataLength != 0 && pData == null)
                throw new ArgumentException();

            WriteDataInternal(dataLength, pData);
        }

        /// <summary>Writes a 16-bit signed integer to the binary encoder stream.</summary>
        /// 
        /// <param name="val">The value to be written.</param>
        public unsafe void WriteInt16(Int16 val)
        {
            WriteData(2, &val);
        }

        /// <summary>Writes a 16-bit unsigned integer to the binary encoder stream.</summary>
        /// 
        /// <param name="val">The value to be written.</param>
        public unsafe void WriteUInt16(UInt16 val)
        {
            WriteData(2, &val);
        }

        /// <summary>Writes a 32-bit signed integer to the binary encoder stream.</summary>
        /// 
        /// <param name="val">The value to be written.</param>
        public unsafe void WriteInt32(Int32 val)
        {
            WriteData(4, &val);
        }

        /// <summary>Writes a 32-bit unsigned integer to the binary encoder stream.</summary>
        /// 
        /// <param name="val">The value to be written.</param>
        public unsafe void WriteUInt32(UInt32 val)
        {
            WriteData(4, &val);
        }

        /// <summary>Writes a 64-bit signed integer to the binary encoder stream.</summary>
        /// 
        /// <param name="val">The value to be written.</param>
        public unsafe void WriteInt64(Int64 val)
        {
            WriteData(8, &val);
        }

        /// <summary>Writes a 64-bit unsigned integer to the binary encoder stream.</summary>
        /// 
        /// <param name="val">The value to be written.</param>
        public unsafe void WriteUInt64(UInt64 val)
        {
            WriteData(8, &val);
        }

        /// <summary>Writes a byte array value to the binary encoder stream, using whatever
        /// representation is most efficient on the local platform.</summary>
        /// 
        /// <param name="val">The value to be written.</param>
        public unsafe void WriteByteArray(byte[] val)
        {
            fixed (byte* pVal = val)
            {
                WriteData((uint)val.Length, pVal);
            }
        }

        /// <summary>Writes the specified object to the encoder stream, writing the object in
        /// its entirety</summary>
        /// 
        /// <param name="obj">The object to be written.</param>
        public unsafe void WriteObject(object obj)
        {
            if (obj == null)
            {
                WriteFixedObject(0x20000000, 0, null);
            }
            else if (obj is byte[])
            {
                WriteByteArray((byte[])obj);
            }
            else if (obj is ITelvarenBinaryEncodable)
                ((ITelvarenBinaryEncodable)obj).Encode(this);
            else
                WriteString8(Convert.ToString(obj, CultureInfo.InvariantCulture));
        }

        /// <summary>Indicates that an amount of data has been written to the encoder stream
        /// independently, and that the writing of a following end-of-object marker can
        /// proceed.</summary>
        /// 
        /// <param name="dataLength">Length of data written.</param>
        public unsafe void WroteDataExternally(uint dataLength)
        {
            WriteDataInternal(dataLength, null);
        }

        /// <overloads>
        /// <summary>Ends writing an object to the encoder stream.</summary></overloads>
        /// 
        /// <summary>Ends writing an object to the encoder stream.</summary>
        /// 
        /// <param name="objectInfo">Metadata describing the object. May be null, in which
        /// case all open objects are ended.</param>
        public unsafe void EndWriteObject(TelvarenObjectInfo objectInfo)
        {
            if (objectInfo == null)
                objectInfo = new TelvarenObjectInfo();

            // A null argument, or an info from level 0, closes all open objects. Each level is
            // first zero-filled, then closed with an end marker when it has sub-objects.
            while (_objectLevel > objectInfo.objectLevel)
            {
                if (_dataRemaining > 0)
                    PadRemainingData();

                if (_hasSubObjects)
                {
                    fixed (TelvarenObjectHeader16* pHeader = &__endMarkerHeader)
                    {
                        WriteRawData((uint)sizeof(TelvarenObjectHeader16), pHeader);
                    }
                }

                _objectLevel--;
                // After a pop, any remaining level is treated as a container, so its close also
                // writes an end marker.
                _hasSubObjects = (_objectLevel != 0);
            }
        }

        /// <summary>Writes a fixed (scalar) object to the encoder stream.</summary>
        /// 
        /// <param name="typeId">Type ID of the fixed object.</param>
        /// <param name="dataLength">Length of the data in the fixed object.</param>
        /// <param name="pData">Pointer to the data to be written. May be null only if
        /// dataLength is zero.</param>
        public unsafe void WriteFixedObject(int typeId, uint dataLength, void* pData)
        {
            Exception thrown = null;

            if (dataLength > 0 && pData == null)
                throw new ArgumentNullException();

            TelvarenObjectInfo objectInfo = new TelvarenObjectInfo();
            objectInfo.typeId = typeId;
            objectInfo.dataLength = dataLength;
            BeginWriteObject(objectInfo);

            if (dataLength > 0)
            {
                try
                {
                    WriteData(dataLength, pData);
                }
                catch (Exception ex)
                {
                    thrown = ex;
                }
            }

            // The object is always closed, even when the data write failed; the first exception
            // raised is the one rethrown.
            try
            {
                EndWriteObject(objectInfo);
            }
            catch (Exception ex)
            {
                thrown = thrown ?? ex;
            }

            if (thrown != null)
                throw thrown;
        }

        /// <summary>Writes an encoded string to the encoder stream.</summary>
        /// 
        /// <param name="s">The string to be written.</param>
        public unsafe void WriteString(String s)
        {
            fixed (char* ps = s)
            {
                // The length counts a terminator char, but only the string's chars are counted in
                // the pointer span passed in.
                WriteFixedObject(0x20000062, (uint)((s.Length + 1) * sizeof(char)), ps);
            }
        }

        /// <overloads>
        /// <summary>Writes an encoded string to the encoder stream.</summary></overloads>
        /// 
        /// <summary>Writes the specified string to the encoder stream as UTF-8.</summary>
        /// 
        /// <param name="s">The string to be written.</param>
        public void WriteString8(String s)
        {
            WriteString8(s, 0x20000061);
        }

        /// <summary>Writes 8-bit encoded string data to binary encoder stream, using a
        /// type ID appropriate for the type of string (standard or legacy)</summary>
        /// 
        /// <param name="s">String to be written.</param>
        /// <param name="typeId">8-bit encoded string type ID.</param>
        public unsafe void WriteString8(String s, int typeId)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            fixed (byte* pBytes = bytes)
            {
                TelvarenObjectInfo objInfo = new TelvarenObjectInfo(
                        typeId,
                        (uint)(bytes.Length + 1),
                        false
                        );
                BeginWriteObject(objInfo);
                WriteData((uint)bytes.Length, pBytes);
                EndWriteObject(objInfo);
            }
        }

        /// <summary>Flushes the internal buffer, causing all data written to be transferred
        /// to the underlying stream.</summary>
        public void Flush()
        {
            _stream.Flush();
        }

        #endregion

        #region Private methods

        private unsafe void PadRemainingData()
        {
            // pad data
            while (_dataRemaining > 0)
            {
                uint pad = 0;
                // Zeros are written in steps of at most 4 bytes; the last step also writes the
                // object's padding.
                uint writeLength = (_dataRemaining > 4) ? 4 : _dataRemaining;
                WriteData(writeLength, &pad);
            }
        }

        #endregion

        #region Synchronization

        /// <summary>Writes a sync-block to the binary encoder stream.</summary>
        /// 
        /// <param name="count">Number of sync markers (2-byte headers, with no length or
        /// data) to be written.</param>
        /// <param name="requestSyncBack">Whether the sync-block contains a 2-byte header
        /// requesting a responding sync-block..</param>
        public unsafe void WriteSyncBlock(int count, bool requestSyncBack)
        {
            // Sync markers are written as bare 2-byte headers and bypass object state, so they
            // should only be written between objects.
            while (count-- > 0)
            {
                fixed (TelvarenObjectHeader16* pHeader = &__syncMarkerHeader)
                {
                    WriteRawData((uint)sizeof(TelvarenObjectHeader16), pHeader);
                }
            }

            if (requestSyncBack)
            {
                fixed (TelvarenObjectHeader16* pHeader = &__syncBackHeader)
                {
                    WriteRawData((uint)sizeof(TelvarenObjectHeader16), pHeader);
                }
            }
            else
            {
                fixed (TelvarenObjectHeader16* pHeader = &__syncEndHeader)
                {
                    WriteRawData((uint)sizeof(TelvarenObjectHeader16), pHeader);
                }
            }
        }

        #endregion
    }
}
