/*
 * Holds a JSON-shaped array of script points and converts it to ScriptablePoint[] through
 * IConvertible. ToType is the only working conversion; every other IConvertible member throws
 * InvalidCastException, and so does ToType for any target other than ScriptablePoint[]. Each
 * nested point carries an Id, a DisplayName and an IsFrequent flag, which are copied into the
 * result.
 */
using Cognex.Designer.Scripting;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    [JsonObject]
    public class CjsScriptPointContainer : global::System.IConvertible
    {
        /// <summary>
        /// Source for ToType, mapped one to one and in order. If it is null, Enumerable.Select
        /// throws ArgumentNullException.
        /// </summary>
        public CjsScriptPoint[] Points;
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
            // The test is exact type equality, so a base or interface target such as object[] or
            // IEnumerable is rejected, as is a single ScriptablePoint.
            if (conversionType != typeof(ScriptablePoint[]))
                throw new InvalidCastException();
            // A new array is built on every call. Id, DisplayName and IsFrequent pass straight
            // through, and the third constructor argument is fixed to "".
            return Points.Select(item => new ScriptablePoint(item.Id, item.DisplayName, "", item.IsFrequent)).ToArray();
        }
        /// <summary>
        /// One serialized point. Newtonsoft binds it through the public properties, and the private
        /// backing fields add no logic.
        /// </summary>
        [JsonObject]
        public class CjsScriptPoint
        {
            private string _id;
            public string Id
            {
                get => _id;
                set => _id = value;
            }
            private string m_displayName;
            public string DisplayName
            {
                get => m_displayName;
                set => m_displayName = value;
            }
            private bool m_isFrequentAccess;
            public bool IsFrequent
            {
                get => m_isFrequentAccess;
                set => m_isFrequentAccess = value;
            }
        }
    }
}
