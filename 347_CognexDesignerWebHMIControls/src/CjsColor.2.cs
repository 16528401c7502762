/*
 * Holds a color as four bytes (alpha, red, green, blue) that are serialized through the data
 * contract, and converts to and from the WPF System.Windows.Media.Color struct. An implicit
 * conversion lets a Color be used wherever a CjsColor is expected, while ToColor and ToString
 * rebuild a Color from the stored bytes. Equality and hashing both use all four channels, so two
 * instances match only when every channel matches.
 */
using System;
using Cognex.Designer.Resources;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using System.ComponentModel;


namespace Cognex.Designer.WebHMI.Controls
{
    [DataContract(Name = "CjsColor")]
    [TypeConverter(typeof(ColorTypeConverter))]
    public class CjsColor : IEquatable<CjsColor>
    {

        /// <summary>
        /// The parameterless default is opaque black: alpha 255 and every color channel 0.
        /// </summary>
        [ExcludeFromIntellisense]
        public CjsColor()
        {
            A = 255;
            R = 0;
            G = 0;
            B = 0;
        }

        public CjsColor(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        [ExcludeFromIntellisense]
        public CjsColor(System.Windows.Media.Color color)
        {
            R = color.R;
            G = color.G;
            B = color.B;

            A = color.A;
        }

        [DataMember]
        public byte R { get; set; }

        [DataMember]
        public byte G { get; set; }

        [DataMember]
        public byte B { get; set; }

        [DataMember]
        public byte A { get; set; }

        /// <summary>
        /// Each conversion builds a new instance from the struct's channel values, so later changes
        /// to the source Color do not reach it.
        /// </summary>
        public static implicit operator CjsColor(System.Windows.Media.Color color)
        {
            return new CjsColor(color);
        }

        [ExcludeFromIntellisense]
        public System.Windows.Media.Color ToColor()
        {
            System.Windows.Media.Color col = new System.Windows.Media.Color();
            col.R = R;
            col.G = G;
            col.B = B;

            col.A = A;

            return col;
        }

        /// <summary>
        /// The text comes from WPF's Color.ToString in #AARRGGBB hex form; for example, the default
        /// opaque black prints as #FF000000.
        /// </summary>
        public override string ToString()
        {
            System.Windows.Media.Color col = new System.Windows.Media.Color();
            col.R = R;
            col.G = G;
            col.B = B;

            col.A = A;

            return col.ToString();
        }

        [ExcludeFromIntellisense]
        public override bool Equals(Object right)
        {
            // Because right is typed as Object, == here compares references, not channel values.
            if (this == right)
                return true;

            // The exact runtime type check means an instance of a derived class never equals a
            // plain CjsColor.
            if (right == null || GetType() != right.GetType())
                return false;

            return Equals(right as CjsColor);
        }

        [ExcludeFromIntellisense]
        public override int GetHashCode()
        {
            // A byte's hash is its own value, so this XORs the raw channels; for example, opaque
            // black gives 255 ^ 0 ^ 0 ^ 0 = 255.
            return A.GetHashCode() ^ R.GetHashCode() ^ G.GetHashCode() ^ B.GetHashCode();
        }

        [ExcludeFromIntellisense]
        public bool Equals(CjsColor other)
        {
            if (other.R == R &&
                other.G == G &&
                other.A == A &&
                other.B == B)

                return true;

            return false;
        }

    }
}
