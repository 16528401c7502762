namespace TwinCatSymbols
{
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.TwinCAT.ADS;
    using Cognex.Diagnostics.Logging;
    using System;
    using System.Buffers.Binary;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using TwinCAT;
    using TwinCAT.TypeSystem;

    /// <summary>
    /// Wraps one PLC symbol with its owning device, address and child map, and turns raw bytes read
    /// for it into .NET values.
    /// </summary>
    internal class TwinCatVariable : INotifyPropertyChanged
    {
        private static readonly ILogger Logger = LogManager.GetLogger<TwinCatDevice>();
        private readonly TwinCatDevice parentDevice;
        private readonly ISymbol sourceSymbol;
        private PropertyChangedEventHandler propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // The lock-free loop retries until no other thread swapped the delegate between
                // the read and the exchange, so concurrent subscribers are not lost.
                var handler = propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler;
                do
                {
                    propertyChangedEventHandler = handler;
                    handler = Interlocked.CompareExchange(ref propertyChanged, propertyChangedEventHandler + value, propertyChangedEventHandler);
                }
                while (handler != propertyChangedEventHandler);
            }

            remove
            {
                // Same retry loop as add, so concurrent unsubscribes are not lost.
                var handler = propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler;
                do
                {
                    propertyChangedEventHandler = handler;
                    handler = Interlocked.CompareExchange(ref propertyChanged, propertyChangedEventHandler - value, propertyChangedEventHandler);
                }
                while (handler != propertyChangedEventHandler);
            }
        }

        public TwinCatVariable(TwinCatDevice device, ISymbol symbol)
        {
            this.parentDevice = device;
            this.sourceSymbol = symbol;
            // The symbol's names are read here, so a null symbol throws at construction.
            this.path = new TagAddress(sourceSymbol.InstanceName, sourceSymbol.InstancePath);
            this.children = new Dictionary<string, TwinCatVariable>();
        }

        /// <summary>
        /// Gets the hierarchical descendents of the current symbol instance.
        /// </summary>
        public Dictionary<string, TwinCatVariable> GetChildren() { return this.children; }
        private readonly Dictionary<string, TwinCatVariable> children;

        /// <summary>
        /// Gets the element path of the current symbol entry.
        /// </summary>
        public TagAddress GetTagAddress() { return this.path; }
        private readonly TagAddress path;

        /// <summary>
        /// Gets or sets the flags of the current symbol entry.
        /// </summary>
        public uint GetFlags() { return this.flags; }
        public void SetFlags(uint value) { this.flags = value; }
        private uint flags;

        /// <summary>
        /// Gets the default index of the current symbol entry, always 0.
        /// </summary>
        public int GetDefaultIndex() { return 0; }

        /// <summary>
        /// Gets the size of the current symbol instance.
        /// </summary>
        public int GetBitSize() { return this.sourceSymbol.Size; }

        /// <summary>
        /// Gets or sets the element count of the current symbol instance.
        /// </summary>
        public int GetElementCount() { return this.elementCount; }
        public void SetElementCount(int value) { this.elementCount = value; }
        private int elementCount;

        /// <summary>
        /// Gets or sets the index of the current symbol instance.
        /// </summary>
        public int GetIndex() { return this.index; }
        public void SetIndex(int value) { this.index = value; }
        private int index;

        public object ReadValue(object opaqueData)
        {
            if (opaqueData != null && this.sourceSymbol == null)
            {
                Logger.Debug("No symbol information for " + this.GetTagAddress().FullPath + ". Returning data unchanged.");
                return opaqueData;
            }

            // Only byte buffers are converted; null stays null, and any other object is treated as
            // an already typed value and returned unchanged.
            switch (opaqueData)
            {
                case ReadOnlyMemory<byte> readOnlyMemory:
                    return this.ConvertOpaqueDataToType(readOnlyMemory.Span, this.sourceSymbol);

                case byte[] byteArray:
                    return this.ConvertOpaqueDataToType(byteArray, this.sourceSymbol);

                case null:
                    return null;

                default:
                    return opaqueData;
            }
        }

        /// <summary>
        /// Converts a ReadOnlySpan<byte> to the .NET type appropriate for the TwinCAT symbol's data type.
        /// </summary>
        /// <param name="data">The raw bytes read from the TwinCAT memory symbol.</param>
        /// <param name="symbol">The symbol metadata providing the TwinCAT data type.</param>
        /// <returns>
        /// The converted value as the corresponding .NET type, or a byte array copy of the original data
        /// if the type is unrecognized or conversion fails.
        /// </returns>
        private object ConvertOpaqueDataToType(ReadOnlySpan<byte> data, ISymbol symbol)
        {
            // Upper-casing makes type matching case-insensitive; a missing type or name gives an
            // empty string, which matches no case and falls through to the raw-byte return.
            var twinCatType = symbol.DataType?.Name?.ToUpperInvariant() ?? string.Empty;

            try
            {
                // A buffer shorter than the type's size throws; the catch below turns that into a
                // raw-byte copy.
                switch (twinCatType)
                {
                    case "BOOL":
                        // Any nonzero byte is true, not just 1.
                        return data[0] != 0;
                    case "BYTE":
                    case "USINT":
                        return data[0];
                    case "SINT":
                        // Reinterprets the byte as signed, so 0xFF becomes -1.
                        return (sbyte)data[0];
                    case "WORD":
                    case "UINT":
                        // Integer types are always read little-endian, whatever the host byte
                        // order.
                        return BinaryPrimitives.ReadUInt16LittleEndian(data);
                    case "INT":
                        return BinaryPrimitives.ReadInt16LittleEndian(data);
                    case "DWORD":
                    case "UDINT":
                        return BinaryPrimitives.ReadUInt32LittleEndian(data);
                    case "DINT":
                        return BinaryPrimitives.ReadInt32LittleEndian(data);
                    case "LWORD":
                    case "ULINT":
                        return BinaryPrimitives.ReadUInt64LittleEndian(data);
                    case "LINT":
                        return BinaryPrimitives.ReadInt64LittleEndian(data);
                    case "REAL":
                        // BitConverter uses the host byte order, unlike the integer cases above.
                        return BitConverter.ToSingle(data.ToArray(), 0);
                    case "LREAL":
                        return BitConverter.ToDouble(data.ToArray(), 0);
                    case "STRING":
                        // Text stops at the first zero byte, so 'A','B',0,'C' gives "AB"; with no
                        // zero byte the whole buffer is decoded.
                        var nullIndex = data.IndexOf((byte)0);
                        return nullIndex >= 0 ? Encoding.ASCII.GetString(data.Slice(0, nullIndex).ToArray()) : Encoding.ASCII.GetString(data.ToArray());
                }

                // Match for STRING(n) or WSTRING(n)
                var stringPattern = @"^(?:STRING|WSTRING)\((\d+)\)$";
                // For "STRING(80)", group 1 is "80", so at most 80 bytes are decoded.
                var stringMatch = Regex.Match(twinCatType, stringPattern);
                if (stringMatch.Success)
                {
                    // Too many digits make int.Parse throw, and a length beyond the buffer makes
                    // Slice throw; both end in the catch.
                    var length = int.Parse(stringMatch.Groups[1].Value);
                    // A WSTRING holds two bytes a character, decoded as UTF-16 up to the first zero
                    // character.
                    if (twinCatType.StartsWith("W"))
                        return Encoding.Unicode.GetString(data.Slice(0, 2 * length).ToArray()).Split('\0')[0];
                    var stringData = data.Slice(0, length);
                    var terminatorIndex = stringData.IndexOf((byte)0);
                    return Encoding.ASCII.GetString((terminatorIndex >= 0 ? stringData.Slice(0, terminatorIndex) : stringData).ToArray());
                }

                // Unknown types still return a copy of the bytes, so callers get data.
                Logger.Warn("Unhandled TwinCAT data type: " + twinCatType + ". Returning raw bytes for instance path: " + symbol.InstancePath + ".");
                return data.ToArray();
            }
            catch (Exception ex)
            {
                // Conversion never rethrows; failures are logged and the bytes are returned as for
                // an unknown type.
                Logger.ErrorException($"Failed to convert data for {symbol.InstancePath} (TwinCAT type: {twinCatType}). " + ex.Message, ex);
                return data.ToArray();
            }
        }

        public object ReadValue()
        {
            // The client's result is returned as is, with no conversion here.
            return this.parentDevice.Client.ReadSymbol(this.sourceSymbol.InstancePath);
        }

        public void WriteValue(object values)
        {
            switch (values)
            {
                case null:
                    this.parentDevice.Client.WriteValue(this.sourceSymbol, (object)null);
                    break;
                // Strings go through the generic string overload; null and all other values use
                // the object overload.
                case string stringValue:
                    this.parentDevice.Client.WriteValue<string>(this.sourceSymbol, stringValue);
                    break;
                default:
                    this.parentDevice.Client.WriteValue(this.sourceSymbol, values);
                    break;
            }
        }
    }
}
