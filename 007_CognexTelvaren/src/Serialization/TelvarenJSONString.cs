using System;

namespace Cognex.Telvaren.Serialization
{
    /// <summary>
    /// Represents a String containing a JSON data structure.
    /// Used to resolve the ambigous use of string to represent both
    /// simple strings and JSON data structures in TELVAREN objects.
    /// </summary>
    public class TelvarenJSONString
    {
        private readonly string _string;

        /// <summary>
        /// Telvaren.Net <see cref="TelvarenJSONString"/> class constructor.
        /// </summary>
        /// <param name="s">
        /// String containing your JSON data structure.
        /// If <code>s</code> is null, an empty string is assumed.
        /// </param>
        public TelvarenJSONString(string s)
        {
            // Null is normalized to "", so ToString never returns null.
            if (s == null)
            {
                s = "";
            }
            _string = s;
        }

        /// <summary>
        /// Returns the string as originally passed to the constructor.
        /// </summary>
        /// <returns>
        /// Returns the string as originally passed to the constructor.
        /// </returns>
        public override string ToString()
        {
            return _string;
        }

        /// <summary>
        /// Two wire forms, 8-bit and 16-bit strings, decode to the same managed type. Both produce
        /// an TelvarenJSONString instead of a plain string.
        /// </summary>
        class Serializer8 : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x2000007E; }
            }
            public Type ManagedType
            {
                get { return typeof(TelvarenJSONString); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                string s = decoder.ReadString8();
                return new TelvarenJSONString(s);
            }
        }

        class Serializer16 : ITelvarenTypeSerializer
        {
            public int TypeId
            {
                get { return 0x2000007F; }
            }
            public Type ManagedType
            {
                get { return typeof(TelvarenJSONString); }
            }

            public object Decode(TelvarenBinaryDecoder decoder)
            {
                string s = decoder.ReadString16();
                return new TelvarenJSONString(s);
            }
        }
    }
}
