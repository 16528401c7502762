/*
 * Packs a colour into one 32-bit ARGB integer, with alpha in the top byte, and derives channels,
 * brightness, hue and blended colours from it. It converts implicitly to and from
 * System.Drawing.Color through that same ARGB value. ToString writes a colour as "#AARRGGBB" and
 * Parse reads it back; Parse also accepts colour names. Parse and GetName share two lazily built
 * dictionaries for name lookup. Every derived property is marked TelvarenNonSerialized, which
 * leaves the Argb field as the one unmarked member.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing
{
	[TelvarenSerializable]
	public struct TelvarenColor
	{
		public int Argb;

		public TelvarenColor(int argb)
		{
			Argb = argb;
		}

		public TelvarenColor(byte a, byte r, byte g, byte b)
		{
			// Shifts each channel into place; an alpha of 128 or more sets the sign bit, so opaque
			// colours are negative ints.
			Argb = (a << 24) | (r << 16) | (g << 8) | b;
		}

		public TelvarenColor(byte r, byte g, byte b)
		{
			// The alpha byte is fixed at 255, so the colour is opaque.
			Argb = unchecked((int)0xff000000) | (r << 16) | (g << 8) | b;
		}

		public static implicit operator TelvarenColor(Color clr)
		{
			return new TelvarenColor(clr.ToArgb());
		}

		public static implicit operator Color (TelvarenColor clr)
		{
			return Color.FromArgb(clr.Argb);
		}

		[TelvarenNonSerialized]
		public byte A
		{
			get { return (byte)(Argb >> 24); }
		}

		[TelvarenNonSerialized]
		public byte R
		{
			get { return (byte)(Argb >> 16); }
		}

		[TelvarenNonSerialized]
		public byte G
		{
			get { return (byte)(Argb >> 8); }
		}

		[TelvarenNonSerialized]
		public byte B
		{
			get { return (byte)(Argb); }
		}

		[TelvarenNonSerialized]
		public int Rgb
		{
			get { return Argb & 0x00ffffff; }
		}

		[TelvarenNonSerialized]
		public byte Brightness
		{
			// The weights sum to 256, so shifting right by 8 gives a weighted average: white gives
			// 255*256 >> 8 = 255.
			get { return (byte)((77 * R + 151 * G + 28 * B) >> 8); }
		}

		[TelvarenNonSerialized]
		public TelvarenColor Grayscale
		{
			get
			{
				byte b = Brightness;
				return new TelvarenColor(A, b, b, b);
			}
		}

		/// <summary>
		/// Moves each channel toward white, further as step grows; a step of 0 or less returns the
		/// colour unchanged. numerator is step+1, and roundOffset is step*256 plus half of
		/// numerator, for rounding.
		/// </summary>
		public TelvarenColor Brighten(int step)
		{
			if (step <= 0)
			{
				return new TelvarenColor(Argb);
			}
			int numerator = step + 1;
			int r = R;
			int g = G;
			int b = B;

			int max = r;
			if (max < g) max = g;
			if (max < b) max = b;

			int roundOffset = (step << 8) + numerator / 2;
			// Black has no hue to keep, so it becomes a gray: step 1 gives (256+1)/2 = 128.
			if (max == 0)
			{
				byte last = (byte)(roundOffset / numerator);
				return new TelvarenColor(A, last, last, last);
			}
			if (max < 255)
			{
				// Lifts the largest channel to about (max + step*256)/(step+1) and scales the
				// others by the same ratio, which keeps the hue: (100,50,0) at step 1 gives a
				// scale of 178 and the colour (178,89,0).
				int scale = (max + roundOffset) / numerator;
				roundOffset = max / 2;
				return new TelvarenColor(A,
					(byte)Math.Min(255, (r * scale + roundOffset) / max),
					(byte)Math.Min(255, (g * scale + roundOffset) / max),
					(byte)Math.Min(255, (b * scale + roundOffset) / max));
			}
			// When a channel is already 255, each channel is averaged toward 256 instead: at step
			// 1, 255 stays 255 after clamping and 0 becomes 128.
			return new TelvarenColor(A,
				(byte)(Math.Min(255, (r + roundOffset) / numerator)),
				(byte)(Math.Min(255, (g + roundOffset) / numerator)),
				(byte)(Math.Min(255, (b + roundOffset) / numerator)));
		}


		public TelvarenColor Darken(int step)
		{
			if (step <= 0)
			{
				return new TelvarenColor(Argb);
			}
			int numerator = step + 1;
			// Divides each channel by step+1 with rounding, so step 1 turns 200 into 100; alpha is
			// kept.
			int roundOffset = numerator / 2;
			return new TelvarenColor(A,
				(byte)((R + roundOffset) / numerator),
				(byte)((G + roundOffset) / numerator),
				(byte)((B + roundOffset) / numerator));
		}

		/// <summary>
		/// A weighted average of the two colours, alpha included, with step parts of this and one
		/// part of other: step 1 is an even mix, and step 3 gives three parts this. A step of 0 or
		/// less returns other.
		/// </summary>
		public TelvarenColor Merge(TelvarenColor other, int step)
		{
			if (step <= 0)
			{
				return new TelvarenColor(other.Argb);
			}
			int numerator = step + 1;
			int roundOffset = numerator / 2;

			return new TelvarenColor(
				(byte)((step * A + other.A + roundOffset) / numerator),
				(byte)((step * R + other.R + roundOffset) / numerator),
				(byte)((step * G + other.G + roundOffset) / numerator),
				(byte)((step * B + other.B + roundOffset) / numerator));
		}

		public TelvarenColor Mute(int grayness)
		{
			// Mixes grayness parts of the gray version with one part of this colour: 0 returns the
			// colour unchanged, and larger values approach gray.
			return Grayscale.Merge(this, grayness);
		}

		public override string ToString()
		{
			return "#" + Argb.ToString("X8");
		}

		public static TelvarenColor Parse(string str)
		{
			if (str == null)
			{
				return TelvarenColors.Empty;
			}
			// A '#' prefix is read as hex, so ToString's "#AARRGGBB" form round-trips; text that
			// is not valid hex falls through to the name lookup.
			if (str.Length > 0 && str[0] == '#')
			{
				try
				{
					int argb = Convert.ToInt32(str.Substring(1), 16);
					return new TelvarenColor(argb);
				}
				catch (OverflowException)
				{
				}
				catch (FormatException)
				{
				}
			}
			// The maps are built on first use, and the lookup lowercases the input, so names match
			// in any case.
			if (__nameToColor == null)
			{
				CreateDictionaries();
			}
			int argb2;
			if (__nameToColor.TryGetValue(str.ToLower(), out argb2))
			{
				return new TelvarenColor(argb2);
			}

			// Unknown names throw InvalidCastException, and so does the empty string.
			throw new InvalidCastException("Unable to convert to TelvarenColor: " + str);
		}

		private static Dictionary<int, string> __colorToName;
		private static Dictionary<string, int> __nameToColor;

		public string GetName(IFormatProvider formatProvider)
		{
			if (__colorToName == null)
			{
				CreateDictionaries();
			}
			string name;
			// A colour with no name falls back to the "#AARRGGBB" form.
			if (!__colorToName.TryGetValue(Argb, out name))
			{
				name = ToString();
			}
			return name;
		}

		/// <summary>
		/// System.Drawing colours go in before TelvarenColors and duplicates keep the first entry,
		/// so where both define a name or value the System.Drawing one wins. Both maps are filled
		/// in locals and assigned only when complete.
		/// </summary>
		private static void CreateDictionaries()
		{
			lock (typeof(TelvarenColor))
			{
				Dictionary<int, string> colorToName = new Dictionary<int, string>();
				Dictionary<string, int> nameToColor = new Dictionary<string, int>();
				foreach (PropertyInfo property in typeof(Color).GetProperties(BindingFlags.Static | BindingFlags.Public))
				{
					if (property.PropertyType == typeof(Color))
					{
						Color original = (Color)property.GetValue(null, null);
						int argb = original.ToArgb();
						if (!colorToName.ContainsKey(argb))
						{
							colorToName.Add(argb, property.Name);
						}
						string name = property.Name.ToLower();
						if (!nameToColor.ContainsKey(name))
						{
							nameToColor.Add(name, argb);
						}
					}
				}
				foreach (FieldInfo field in typeof(TelvarenColors).GetFields(BindingFlags.Static | BindingFlags.Public))
				{
					if (field.FieldType == typeof(TelvarenColor))
					{
						TelvarenColor original = (TelvarenColor)field.GetValue(null);
						if (!colorToName.ContainsKey(original.Argb))
						{
							colorToName.Add(original.Argb, field.Name);
						}
						string name = field.Name.ToLower();
						if (!nameToColor.ContainsKey(name))
						{
							nameToColor.Add(name, original.Argb);
						}
					}
				}
				__colorToName = colorToName;
				__nameToColor = nameToColor;
			}
		}

		public bool IsEmpty
		{
			// Only the all-zero value, TelvarenColors.Empty, counts as empty; opaque black does
			// not.
			get { return Argb == 0; }
		}

		public override bool Equals(object obj)
		{
			return obj is TelvarenColor && ((TelvarenColor)obj).Argb == Argb;
		}

		public static bool operator ==(TelvarenColor a, TelvarenColor b)
		{
			return a.Argb == b.Argb;
		}

		public static bool operator !=(TelvarenColor a, TelvarenColor b)
		{
			return a.Argb != b.Argb;
		}

		[CoverageExclude]
		public override int GetHashCode()
		{
			return Argb;
		}

		public float GetHue()
		{
			// Grays have no hue and return 0.
			if (R == G && R == B)
			{
				return 0.0f;
			}
			float r = (float)R / 255.0f;
			float g = (float)G / 255.0f;
			float b = (float)B / 255.0f;
			float min = r;
			if (g < min) min = g;
			if (b < min) min = b;
			float max = r;
			if (b > max) max = b;
			if (g > max) max = g;

			float delta = max - min;
			float hue = 0;

			// Picks the hue sector from the dominant channel, giving degrees from 0 up to 360: red
			// is 0, green is 2*60 = 120 and blue is 240. Magenta (255,0,255) takes the red branch,
			// gives -60 and wraps to 300.
			if (r == max)
			{
				hue = (g - b) / delta;
			}
			else if (g == max)
			{
				hue = 2 + (b - r) / delta;
			}
			else if (b == max)
			{
				hue = 4 + (r - g) / delta;
			}
			hue *= 60;

			if (hue < 0)
			{
				hue += 360;
			}
			return hue;
		}
	}
}
