/*
 * Writes a stream of nested, length-prefixed binary objects. BeginWriteObject emits a 16- or
 * 32-bit header that declares the data length and whether sub-objects follow. The Write methods
 * then feed data against that declared length, and EndWriteObject closes one or more levels. Only
 * the innermost open object's outstanding bytes and alignment padding are tracked, so a parent's
 * data must come before its children; starting a child or ending an object zero-fills whatever the
 * current object still owes. Data is padded to a 4-byte boundary once its declared length is
 * written, and objects with sub-objects end with a marker header.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Globalization;

namespace Cognex.Telvaren.Serialization
{
    [ComVisible(false), CLSCompliant(false)]
    public class TelvarenBinaryEncoder
    {
        /// <summary>
        /// Destination for every header, data and padding byte; only Flush flushes it.
        /// </summary>
        private readonly Stream _stream;
        /// <summary>
        /// Zero bytes still to append after the current object's data to reach a 4-byte boundary;
        /// they are written and this is cleared when _dataRemaining reaches zero.
        /// </summary>
        private uint _padding;
        /// <summary>
        /// Nesting depth, the number of objects begun and not yet ended; BeginWriteObject stores
        /// the depth before incrementing it, and EndWriteObject unwinds back to that stored value.
        /// </summary>
        private uint _objectLevel;
        /// <summary>
        /// Facility that headers may leave implicit: type IDs in facility 0 or in this facility can
        /// use the short 16-bit header.
        /// </summary>
        private readonly ushort _nominalFacility;
        /// <summary>
        /// Declared data bytes of the innermost open object not yet written; one counter serves all
        /// levels, so it always refers to the most recently begun object.
        /// </summary>
        private uint _dataRemaining;
        /// <summary>
        /// Whether the innermost open object declared sub-objects, which decides whether
        /// EndWriteObject writes an end marker for it.
        /// </summary>
        private bool _hasSubObjects;

        public TelvarenBinaryEncoder(Stream stream, ushort nominalFacility)
        {
            _stream = stream;
            _nominalFacility = nominalFacility;
        }

        /// <summary>
        /// Writes the header for a new object and makes it the current one; padding is derived from
        /// the low two bits of the length, e.g. a 5-byte payload gives (4 - (5 &amp; 3)) &amp; 3 =
        /// 3 padding bytes, while a multiple of 4 gives 0.
        /// </summary>
        public unsafe void BeginWriteObject(TelvarenObjectInfo objectInfo)
        {
            TelvarenHeaderUnion bufferUnion = new TelvarenHeaderUnion();
            TelvarenTypeId typeid = new TelvarenTypeId(objectInfo.typeId);

            int typeFacility = typeid.Facility;
            uint headerLength = 0;
            uint inDataLength = objectInfo.dataLength;
            uint unpaddedLength = inDataLength;
            uint padding = (uint)((4 - (((ushort)inDataLength) & 0x3)) & 0x3);

            // Recording the depth before incrementing lets EndWriteObject, given this same info,
            // close this object and any children still open beneath it.
            objectInfo.objectLevel = _objectLevel;

            //Check for non-zero remaining data.
            //If so, then we've had to add a subobject but we still don't have all of the data that we've been told is for the parent object.
            //Add some padding to bring us to the right length.
            if (_dataRemaining > 0)
            {
                // The parent's remaining bytes are zero-filled before the child header because the
                // shared counter is about to be overwritten with the child's length.
                PadRemainingData();
            }

            // The short header is chosen only when the facility can be implied and the group is
            // below 128; every other type gets the full 32-bit type ID.
            if ((typeFacility == 0 || typeFacility == _nominalFacility) && typeid.Group < 128)
            {
                //write a 16-bit type id
                headerLength = (uint)sizeof(TelvarenObjectHeader16);
                bufferUnion.shortHeader.header.typeId16 = typeid.ToTypeId16(_nominalFacility);
                // check for extended length
                if (unpaddedLength <= 0x7ffc)
                {
                    bufferUnion.shortHeader.header.length16 = (ushort)unpaddedLength;
                }
                else
                {
                    // Lengths above 0x7ffc store the sentinel 0x7fff and append the real length as
                    // a 32-bit field, growing the header by 4 bytes; e.g. 0x8000 bytes gives
                    // length16 0x7fff plus extendedLengthLow 0x8000.
                    bufferUnion.shortHeader.header.length16 = 0x7fff;
                    bufferUnion.shortHeader.extendedLengthLow = unpaddedLength;
                    headerLength += 4;
                }
                // The sub-object flag is ORed in after the length is set, so it is kept in both
                // the plain and the extended form.
                if (objectInfo.hasSubObjects)
                    bufferUnion.shortHeader.header.length16 |= 0x8000;
            }
            else
            {
                //write a 32-bit type id
                headerLength = (uint)sizeof(TelvarenObjectHeader32);
                bufferUnion.longHeader.header.typeId32 = typeid.Value;
                // check for extended length
                if (unpaddedLength <= 0x7ffffffc)
                {
                    bufferUnion.longHeader.header.length32 = unpaddedLength;
                }
                else
                {
                    // Same scheme at 32 bits: 0x7fffffff marks an extended length, and the top bit
                    // flags sub-objects.
                    bufferUnion.longHeader.header.length32 = 0x7fffffff;
                    bufferUnion.longHeader.extendedLengthLow = unpaddedLength;
                    headerLength += 4;
                }
                if (objectInfo.hasSubObjects)
                    bufferUnion.longHeader.header.length32 |= 0x80000000;
            }

            // Only headerLength bytes of the union are written, so a short header goes out with or
            // without its 4-byte length extension as chosen above.
            WriteRawData(headerLength, &bufferUnion);
            //Since we have already written the length above, we use the actual data length here.
            _dataRemaining = inDataLength;
            _padding = padding;
            _hasSubObjects = objectInfo.hasSubObjects;
            _objectLevel++;
        }

        /// <summary>
        /// Copies unmanaged bytes to the stream through the 256-byte _buffer in chunks, e.g. 600
        /// bytes go out as 256, 256 and 88; the caller must guarantee dataLength readable bytes at
        /// pData.
        /// </summary>
        private unsafe void WriteRawData(uint dataLength, void* pData)
        {
            byte* pdata = (byte*)pData;
            while (dataLength > 0)
            {
                uint copyLength = (uint) _buffer.Length;
                if (copyLength > dataLength)
                    copyLength = dataLength;
                Marshal.Copy((IntPtr)pdata, _buffer, 0, (int)copyLength);
                _stream.Write(_buffer, 0, (int) copyLength);
                dataLength -= copyLength;
                pdata += copyLength;
            }
        }

        /// <summary>
        /// Counts data against the current object's declared length. An overlong request is cut to
        /// what remains and written before the exception is thrown, so the stream still matches its
        /// headers. A null pointer only advances the count. When the count reaches zero the
        /// alignment zeros are written and _padding is cleared so they go out once.
        /// </summary>
        private unsafe void WriteDataInternal(uint dataLength, void* pData)
        {
            Exception ex = null;
            //If they wrote too much data, just write out as much as they specified. Avoids a corrupted stream.
            if (dataLength > _dataRemaining)
            {
                ex = new System.InvalidOperationException("Attempt to encode more data than was specified.");
                dataLength = _dataRemaining;
            }
            if (pData != null)
                WriteRawData(dataLength, pData);

            _dataRemaining -= dataLength;

            //Pad out 32-bit boundary if necessary
            if (_dataRemaining == 0 && _padding > 0)
            {
                uint pad = 0;
                WriteRawData(_padding, &pad);
                _padding = 0;
            }

            if (ex != null)
                throw ex;
        }

        public unsafe void WriteData(uint dataLength, void* pData)
        {
            // A null pointer is accepted only with zero length here; counting bytes without a
            // pointer goes through WroteDataExternally instead.
            if (dataLength != 0 && pData == null)
                throw new ArgumentException();

            WriteDataInternal(dataLength, pData);
        }

        /// <summary>
        /// The numeric writers copy the value's in-memory bytes, so the byte order is that of the
        /// running machine.
        /// </summary>
        public unsafe void WriteInt16(short val)
        {
            WriteData(sizeof(short), &val);
        }

        public unsafe void WriteUInt16(ushort val)
        {
            WriteData(sizeof(ushort), &val);
        }

        public unsafe void WriteInt32(int val)
        {
            WriteData(sizeof(int), &val);
        }

        public unsafe void WriteUInt32(uint val)
        {
            WriteData(sizeof(uint), &val);
        }

        public unsafe void WriteInt64(Int64 val)
        {
            WriteData(sizeof(Int64), &val);
        }

        public unsafe void WriteUInt64(UInt64 val)
        {
            WriteData(sizeof(UInt64), &val);
        }

        /// <summary>
        /// Adds the bytes to the current object's data without a header of its own; an empty array
        /// pins as a null pointer, which WriteData accepts because the length is zero.
        /// </summary>
        public unsafe void WriteByteArray(byte[] val)
        {
            fixed (byte* pdata = val)
            {
                WriteData((uint)val.Length, pdata);
            }
        }

        /// <summary>
        /// Writes a value as a complete object: null becomes a None object with no data, encodable
        /// objects write themselves, JSON strings use the JSONString8 type, and anything else
        /// becomes a String8 of its invariant-culture text; byte[] differs in that its bytes go
        /// into the current object as plain data.
        /// </summary>
        public unsafe void WriteObject(object obj)
        {
            if (obj == null)
            {
                WriteFixedObject((int)TelvarenCoreTypeId.None, 0, null);
                return;
            }

            if(obj is byte[])
            {
                WriteByteArray((byte[]) obj);
                return;
            }

            if (obj is ITelvarenBinaryEncodable)
            {
                ((ITelvarenBinaryEncodable)obj).Encode(this);
                return;
            }

            if (obj is TelvarenJSONString)
            {
                WriteString8(obj.ToString(), (int) TelvarenCoreTypeId.JSONString8);
                return;
            }

            // Booleans thus become "true" or "false" instead of "True" or "False".
            if (obj is bool)
            {
                //default conversion yields awkward strings
                obj = obj.ToString().ToLowerInvariant();
            }

            WriteString8(Convert.ToString(obj, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Counts dataLength bytes that the caller put into the underlying stream itself, keeping
        /// the declared length and the padding in step.
        /// </summary>
        public unsafe void WroteDataExternally(uint dataLength)
        {
            WriteDataInternal(dataLength, null);
        }

        /// <summary>
        /// Closes every level deeper than objectInfo's recorded level, innermost first: unfinished
        /// data is zero-filled, then an end marker follows if that level had sub-objects. After
        /// each step any level still open is treated as having sub-objects, so its end marker will
        /// be written too.
        /// </summary>
        public unsafe void EndWriteObject(TelvarenObjectInfo objectInfo)
        {
            if (objectInfo == null)
            {
                objectInfo = new TelvarenObjectInfo();
            }

            while (_objectLevel > objectInfo.objectLevel)
            {
                if (_dataRemaining > 0)
                {
                    PadRemainingData();
                }
                if (_hasSubObjects)
                {
                    // A static struct field is movable, so its address has to be pinned with fixed
                    // before it is passed to WriteRawData.
                    fixed (TelvarenObjectHeader16* pendMarker = &__endMarkerHeader)
                    {
                        WriteRawData((uint)sizeof(TelvarenObjectHeader16), pendMarker);
                    }
                }
                _objectLevel--;
                _hasSubObjects = _objectLevel != 0;
            }
        }

        /// <summary>
        /// Writes a whole object with a single payload; if writing the data fails, the object is
        /// still ended so the stream stays in step with its headers, and the first exception raised
        /// is rethrown.
        /// </summary>
        public unsafe void WriteFixedObject(int typeId, uint dataLength, void* pData)
        {
            Exception ex = null;
            if (dataLength > 0 && pData == null)
                throw new ArgumentNullException();
            TelvarenObjectInfo objInfo = new TelvarenObjectInfo();
            objInfo.typeId = typeId;
            objInfo.dataLength = dataLength;
            BeginWriteObject(objInfo);
            if (dataLength > 0)
            {
                try
                {
                    WriteData(dataLength, pData);
                }
                catch (Exception e)
                {
                    //catch the exception so we can write out the end object, but then re-raise it.
                    ex = e;
                }
            }
            try
            {
                EndWriteObject(objInfo);
            }
            catch (Exception e)
            {
                if (ex == null)
                    ex = e;
            }
            if (ex != null)
                throw ex;
        }

        /// <summary>
        /// Declares the UTF-16 text plus the null char that a pinned string supplies after its last
        /// character, e.g. "ab" declares (2 + 1) * 2 = 6 bytes.
        /// </summary>
        public unsafe void WriteString(string s)
        {
            fixed (char* pstr = s)
            {
                WriteFixedObject((int)TelvarenCoreTypeId.String16, (uint)((s.Length + 1) * 2), pstr);
            }
        }

        public void WriteString8(string s)
        {
            WriteString8(s, (int)TelvarenCoreTypeId.String8);
        }

        /// <summary>
        /// Declares one byte more than the UTF-8 text but writes only the text; EndWriteObject
        /// zero-fills that last byte as the terminator. E.g. "ab" declares 3 bytes with padding 1:
        /// 2 text bytes, 1 zero from PadRemainingData, then 1 alignment zero.
        /// </summary>
        public unsafe void WriteString8(string s, int typeId)
        {
            byte[] str = Encoding.UTF8.GetBytes(s);
            fixed (byte* pstr = str)
            {
                TelvarenObjectInfo debugDescObject = new TelvarenObjectInfo(
                    typeId,
                    (uint)(str.Length + 1),
                    false);
                BeginWriteObject(debugDescObject);
                WriteData((uint)str.Length, pstr);
                EndWriteObject(debugDescObject);
            }
        }

        public void Flush()
        {
            _stream.Flush();
        }

        /// <summary>
        /// Fills the current object's outstanding bytes with zeros, at most 4 per call; going
        /// through WriteData means the alignment padding follows once the count hits zero.
        /// </summary>
        private unsafe void PadRemainingData()
        {
            while (_dataRemaining > 0)
            {
                uint padding = 0;
                uint nextWriteSize = _dataRemaining > 4 ? (uint)4 : _dataRemaining;
                WriteData(nextWriteSize, &padding);
            }
        }

        /// <summary>
        /// Writes count sync marker headers, then one closing header whose kind depends on
        /// requestSyncBack; these raw headers bypass _dataRemaining and _padding entirely.
        /// </summary>
        public unsafe void WriteSyncBlock(int count, bool requestSyncBack)
        {
            while (count-- > 0)
            {
                fixed (TelvarenObjectHeader16* pmarker = &__syncMarkerHeader)
                {
                    WriteRawData((uint)sizeof(TelvarenObjectHeader16), pmarker);
                }
            }

            if (requestSyncBack)
            {
                fixed (TelvarenObjectHeader16* psyncBack = &__syncBackHeader)
                {
                    WriteRawData((uint)sizeof(TelvarenObjectHeader16), psyncBack);
                }
            }
            else
            {
                fixed (TelvarenObjectHeader16* psyncEnd = &__syncEndHeader)
                {
                    WriteRawData((uint)sizeof(TelvarenObjectHeader16), psyncEnd);
                }
            }
        }


        /// <summary>
        /// Pre-built marker headers shared by all encoders and written verbatim by EndWriteObject
        /// and WriteSyncBlock.
        /// </summary>
        static TelvarenObjectHeader16 __endMarkerHeader = new TelvarenObjectHeader16(0, 240);
        static TelvarenObjectHeader16 __syncMarkerHeader = new TelvarenObjectHeader16(0, 241);
        static TelvarenObjectHeader16 __syncEndHeader = new TelvarenObjectHeader16(0, 242);
        static TelvarenObjectHeader16 __syncBackHeader = new TelvarenObjectHeader16(0, 243);
        /// <summary>
        /// Staging buffer reused by every WriteRawData call of this encoder.
        /// </summary>
        readonly byte[] _buffer = new byte[256];
    }
}
