/*
 * A four-byte color with blue, green, red and alpha channels. Equality and hashing both use all
 * four channels, so equal colors always give equal hash codes.
 */
using System;

namespace MivaNix
{
    public struct Color32
    {
        /// <summary>
        /// Blue is declared first. With the default sequential struct layout, the bytes therefore
        /// sit in memory in B, G, R, A order.
        /// </summary>
        public System.Byte B;
        public System.Byte G;
        public System.Byte R;
        public System.Byte A;


        public override System.Boolean Equals(System.Object obj)
        {
            if (obj is  MivaNix.Color32)
            {
                var val = (MivaNix.Color32)obj;
                return (this == val);
            }
            return false;
        }

        public override System.Int32 GetHashCode()
        {
            return (new System.ValueTuple<System.Byte, System.Byte, System.Byte, System.Byte>(B, G, R, A)).GetHashCode();
        }

        public static System.Boolean operator ==(Color32 a, Color32 b)
        {
            return (
                a.B == b.B &&  
                a.G == b.G &&  
                a.R == b.R &&  
                a.A == b.A);
        }

        public static System.Boolean operator !=(Color32 a, Color32 b)
        { return !(a == b); }
    }
}
