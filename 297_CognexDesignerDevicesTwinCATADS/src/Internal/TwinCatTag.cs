/*
 * Wraps one PLC symbol from the TwinCAT symbol info loader as a tag that can be browsed and
 * subscribed. Direct reads and writes go to the owning device's ADS client, and notification bytes
 * are decoded into .NET values. The device fills Children to build the tag tree. When it registers
 * a notification, it assigns TcHandle, TcStreamOffset and UpdateRate and passes the index group,
 * offset, size and maximum delay to the client. On each notification the device positions a reader
 * at this tag's bytes and calls ReadValue, which walks arrays element by element through
 * ReadSingleValue, with ElementSize and ReadExtended handling strings and 80-bit reals.
 */
using Cognex.Designer.Core.Tags;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TwinCAT.Ads;

namespace Cognex.Designer.Devices.TwinCAT.ADS.Internal
{
    internal class TwinCatTag : INotifyPropertyChanged
    {
        #region Private Fields

        /// <summary>
        /// Owning device; its TcClient field is read at each call, so GetValue and SetValue use
        /// whichever client the device currently holds.
        /// </summary>
        private readonly TwinCatDevice _client;
        private readonly TcAdsSymbolInfo _symbolInfo;

        #endregion Private Fields

        #region Public Constructors

        public TwinCatTag(TwinCatDevice client, TcAdsSymbolInfo symbolInfo)
        {
            _client = client;
            _symbolInfo = symbolInfo;
            // Filled by the device's tree builder with sub-symbols keyed by their full symbol
            // name; stays empty for symbols without sub-symbols.
            Children = new Dictionary<string, TwinCatTag>();
            TagAddress = new TagAddress(_symbolInfo.ShortName, _symbolInfo.Name);
        }

        #endregion Public Constructors

        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events

        #region Public Properties

        public Dictionary<string, TwinCatTag> Children { get; }

        public TagAddress TagAddress { get; }
        /// <summary>
        /// Notification handle returned by AddDeviceNotification; the device keys its live
        /// subscription list by this value.
        /// </summary>
        public int TcHandle { get; set; }

        public long TcIndexGroup
        {
            get { return _symbolInfo.IndexGroup; }
        }

        public long TcIndexOffset
        {
            get { return _symbolInfo.IndexOffset; }
        }

        /// <summary>
        /// Passed as the maximum delay of every device notification for this tag; always zero.
        /// </summary>
        public int TcMaxDelay
        {
            get
            {
                return 0;
            }
        }

        public int TcSize
        {
            get { return _symbolInfo.Size; }
        }

        /// <summary>
        /// Byte offset of this tag's slot in the device's notification stream, taken from the
        /// running total of sizes already subscribed.
        /// </summary>
        public int TcStreamOffset { get; set; }

        /// <summary>
        /// Cycle time given to the notification; the device treats a value above zero as an
        /// existing subscription and unsubscribes before registering again.
        /// </summary>
        public int UpdateRate { get; set; }

        #endregion Public Properties

        #region Public Methods

        public object GetValue()
        {
            // Synchronous read through the client's symbol read, independent of any notification
            // or stream offset.
            return _client.TcClient.ReadSymbol(_symbolInfo);
        }

        /// <summary>
        /// The reader must already sit at the tag's first byte. Arrays are filled with the last
        /// index varying fastest, so a 2×3 array takes consecutive elements into [0,0], [0,1],
        /// [0,2], [1,0], and so on, each decoded with the symbol's own DataTypeId.
        /// </summary>
        public object ReadValue(AdsBinaryReader reader)
        {
            if (_symbolInfo.Category.HasFlag(global::TwinCAT.TypeSystem.DataTypeCategory.Array))
            {
                var dimension = _symbolInfo.ArrayDimensions;

                switch (dimension)
                {
                    case 1:
                        var elements1 = _symbolInfo.ArrayInfos[0].Elements;
                        var array = new object[elements1];

                        for (var j = 0; j < elements1; j++)
                        {
                            array[j] = ReadSingleValue(reader);
                        }

                        return array;

                    case 2:
                        var elements2D1 = _symbolInfo.ArrayInfos[0].Elements;
                        var elements2D2 = _symbolInfo.ArrayInfos[1].Elements;
                        var array2D = new object[elements2D1, elements2D2];

                        for (var i1 = 0; i1 < array2D.GetLength(0); i1++)
                        {
                            for (var i2 = 0; i2 < array2D.GetLength(1); i2++)
                            {
                                array2D[i1, i2] = ReadSingleValue(reader);
                            }
                        }

                        return array2D;

                    case 3:
                        var elements3D1 = _symbolInfo.ArrayInfos[0].Elements;
                        var elements3D2 = _symbolInfo.ArrayInfos[1].Elements;
                        var elements3D3 = _symbolInfo.ArrayInfos[2].Elements;
                        var array3D = new object[elements3D1, elements3D2, elements3D3];

                        for (var i1 = 0; i1 < array3D.GetLength(0); i1++)
                        {
                            for (var i2 = 0; i2 < array3D.GetLength(1); i2++)
                            {
                                for (var i3 = 0; i3 < array3D.GetLength(2); i3++)
                                {
                                    array3D[i1, i2, i3] = ReadSingleValue(reader);
                                }
                            }
                        }

                        return array3D;
                }
            }

            return ReadSingleValue(reader);
        }

        /// <summary>
        /// Writes through the client's symbol write; a null value is passed on as null.
        /// </summary>
        public void SetValue(object value)
        {
            if (value != null)
            {
                if (value is string s)
                {
                    _client.TcClient.WriteSymbol(_symbolInfo, s);
                }
                else
                {
                    _client.TcClient.WriteSymbol(_symbolInfo, value);
                }
            }
            else
            {
                _client.TcClient.WriteSymbol(_symbolInfo, null);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Decodes one element at the reader's position according to the symbol's ADS data type. A
        /// type with no case here returns null and reads no bytes.
        /// </summary>
        private object ReadSingleValue(AdsBinaryReader reader)
        {
            object value = null;

            switch (_symbolInfo.DataTypeId)
            {
                case AdsDatatypeId.ADST_BIT:
                    value = reader.ReadBoolean();
                    break;

                case AdsDatatypeId.ADST_INT8:
                    value = reader.ReadSByte();
                    break;

                case AdsDatatypeId.ADST_INT16:
                    value = reader.ReadInt16();
                    break;

                case AdsDatatypeId.ADST_INT32:
                    value = reader.ReadInt32();
                    break;

                case AdsDatatypeId.ADST_INT64:
                    value = reader.ReadInt64();
                    break;

                case AdsDatatypeId.ADST_UINT8:
                    value = reader.ReadByte();
                    break;

                case AdsDatatypeId.ADST_UINT16:
                    value = reader.ReadUInt16();
                    break;

                case AdsDatatypeId.ADST_UINT32:
                    value = reader.ReadUInt32();
                    break;

                case AdsDatatypeId.ADST_UINT64:
                    value = reader.ReadUInt64();
                    break;

                case AdsDatatypeId.ADST_REAL32:
                    value = reader.ReadSingle();
                    break;

                case AdsDatatypeId.ADST_REAL64:
                    value = reader.ReadDouble();
                    break;

                case AdsDatatypeId.ADST_REAL80:
                    value = ReadExtended(reader);
                    break;

                case AdsDatatypeId.ADST_STRING:
                    // One element of the symbol holds the characters and a terminating zero, so
                    // the length read is its byte size less the zero.
                    value = reader.ReadPlcAnsiString(ElementSize() - 1);
                    break;

                case AdsDatatypeId.ADST_WSTRING:
                    // WSTRING elements are UTF-16 with a two-byte terminator: all ElementSize
                    // bytes are decoded and everything from the first NUL onward is dropped, so a
                    // WSTRING(10) element takes 22 bytes and yields at most 10 characters.
                    value = System.Text.Encoding.Unicode.GetString(reader.ReadBytes(ElementSize())).Split('\0')[0];
                    break;
            }

            return value;
        }

        /// <summary>
        /// Byte size of one element: the symbol size divided by every dimension's element count. An
        /// ARRAY[1..10] OF STRING(80) has Size 810 and 10 elements, giving 81, so the ANSI read
        /// above takes 80 characters. Non-array symbols return Size unchanged.
        /// </summary>
        private int ElementSize()
        {
            var size = _symbolInfo.Size;
            if (_symbolInfo.Category.HasFlag(global::TwinCAT.TypeSystem.DataTypeCategory.Array))
            {
                foreach (var info in _symbolInfo.ArrayInfos)
                {
                    size /= info.Elements;
                }
            }

            return size;
        }

        /// <summary>
        /// Converts an 80-bit extended real into a double. The format is a 64-bit mantissa that
        /// includes an explicit integer bit, followed by a 16-bit word holding the sign bit and a
        /// 15-bit exponent biased by 16383, read little-endian in that order.
        /// </summary>
        private static double ReadExtended(AdsBinaryReader reader)
        {
            var mantissa = reader.ReadUInt64();
            var signExponent = reader.ReadUInt16();
            var sign = (signExponent & 0x8000) != 0 ? -1.0 : 1.0;
            var exponent = signExponent & 0x7FFF;
            if (exponent == 0x7FFF)
            {
                // Exponent all ones: shifting out the explicit integer bit leaves the fraction, so
                // a zero fraction gives signed infinity and any other fraction gives NaN.
                return (mantissa << 1) == 0 ? sign * double.PositiveInfinity : double.NaN;
            }

            // Dividing by 2^63 scales the integer bit to 1.0. For 1.0 the mantissa is
            // 0x8000000000000000 and the exponent 16383, giving 1 × 2^0. Exponents far below the
            // double range, including zero for zero and denormals, make Math.Pow underflow to 0;
            // exponents far above it overflow to infinity.
            return sign * (mantissa / 9223372036854775808.0) * Math.Pow(2, exponent - 16383);
        }

        #endregion Private Methods
    }
}
