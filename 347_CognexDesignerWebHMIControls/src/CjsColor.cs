/*
 * Holds an ARGB color as four bytes, each serialized as a data member, and converts to and from a
 * WPF Color. Equality and hashing go by the channel values, not by reference.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Media;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	[Serializable()]
	[DataContract(Name = "CjsColor")]
	[TypeConverter(typeof(ColorTypeConverter))]
	public class CjsColor : IEquatable<CjsColor>
	{
		private byte _red;
		private byte _green;
		private byte _blue;
		private byte _alpha;

		/// <summary>
		/// The parameterless constructor gives opaque black: every channel is 0 except alpha, which
		/// is 255.
		/// </summary>
		[ExcludeFromIntellisense]
		public CjsColor()
		{
			R = 0;
			G = 0;
			B = 0;
			A = 255;
		}

		/// <summary>
		/// Alpha comes first in the argument order, matching the ARGB layout.
		/// </summary>
		public CjsColor(byte a, byte r, byte g, byte b)
		{
			A = a;
			R = r;
			G = g;
			B = b;
		}

		[ExcludeFromIntellisense]
		public CjsColor(Color color)
		{
			A = color.A;
			R = color.R;
			G = color.G;
			B = color.B;
		}

		[DataMember]
		public byte R
		{
			get { return _red; }
			set { _red = value; }
		}

		[DataMember]
		public byte G
		{
			get { return _green; }
			set { _green = value; }
		}

		[DataMember]
		public byte B
		{
			get { return _blue; }
			set { _blue = value; }
		}

		[DataMember]
		public byte A
		{
			get { return _alpha; }
			set { _alpha = value; }
		}

		public static implicit operator CjsColor(Color color)
		{
			return new CjsColor(color);
		}

		[ExcludeFromIntellisense]
		public Color ToColor()
		{
			return new Color
			{
				R = R,
				B = B,
				G = G,
				A = A
			};
		}

		/// <summary>
		/// The text comes from a WPF Color built from these channels, so it uses that type's hex
		/// form, for example "#FF000000" for the default color.
		/// </summary>
		public override string ToString()
		{
			Color color = new Color
			{
				R = R,
				B = B,
				G = G,
				A = A
			};

			return color.ToString();
		}

		[ExcludeFromIntellisense]
		public override bool Equals(object right)
		{
			if (right == null)
				return false;

			if (ReferenceEquals(this, right))
				return true;

			if (GetType() != right.GetType())
				return false;

			return Equals(right as CjsColor);
		}

		[ExcludeFromIntellisense]
		public override int GetHashCode()
		{
			// byte hashes are the byte values themselves, so the XOR stays in 0–255. Equal colors
			// always produce equal hashes.
			return A.GetHashCode() ^ R.GetHashCode() ^ G.GetHashCode() ^ B.GetHashCode();
		}

		[ExcludeFromIntellisense]
		public bool Equals(CjsColor other)
		{
			// ReferenceEquals makes the null check independent of any operator overloads. All four
			// channels must match.
			return !ReferenceEquals(other, null) && A == other.A && R == other.R && G == other.G && B == other.B;
		}
	}
}
