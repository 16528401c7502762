/*
 * Carries script point records in a JSON-serializable shape and converts them to ScriptablePoint[]
 * through IConvertible.ToType. Every other IConvertible member, GetTypeCode included, throws
 * InvalidCastException, so the only usable conversion is to that exact array type.
 */
using System;
using System.Linq;
using Cognex.Designer.Scripting;
using Newtonsoft.Json;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    /// <summary>
    /// A surrogate that serializer and deserializer will use to handle ScriptPoint[] data type.
    /// Implements IConvertible interface so the serializer will recognize it as a primitive type.
    /// </summary>
    [JsonObject]
    public class CjsScriptPointContainer : IConvertible
    {
        /// <summary>
        /// One record per script point; Id, DisplayName and IsFrequent become the matching
        /// ScriptablePoint constructor arguments in ToType.
        /// </summary>
        [JsonObject]
        public class CjsScriptPoint
        {
            public string Id { get; set; }
            public string DisplayName { get; set; }
            public bool IsFrequent { get; set; }
        }

        /// <summary>
        /// An empty array converts to an empty ScriptablePoint[]; a null array makes ToType throw
        /// from LINQ's Select.
        /// </summary>
        public CjsScriptPoint[] Points;

        /* IConvertible implementation */
        public TypeCode GetTypeCode()
        {
            throw new InvalidCastException();
        }
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public char ToChar(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public byte ToByte(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public short ToInt16(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public int ToInt32(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public uint ToUInt32(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public long ToInt64(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public float ToSingle(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public double ToDouble(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
        public string ToString(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            // Only the exact type ScriptablePoint[] is accepted; object or any other target type
            // throws.
            if(conversionType!=typeof(ScriptablePoint[]))
            {
                throw new InvalidCastException();
            }
            // Order is preserved and the third argument is always an empty string, e.g. {Id "a",
            // DisplayName "A", IsFrequent true} becomes ScriptablePoint("a", "A", "", true).
            return Points.Select(item => new ScriptablePoint(item.Id, item.DisplayName, "",item.IsFrequent)).ToArray();
        }
    }
}
