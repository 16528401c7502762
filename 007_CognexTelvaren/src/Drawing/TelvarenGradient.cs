/*
 * Describes a two-color gradient and the point it fills from as a mutable value, with equality and
 * hashing based on its contents, and computes the colors between its two ends. ColorAt blends red,
 * green and blue linearly with integer arithmetic and returns an opaque color.
 */
using System.Drawing;

using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing
{
	[CoverageExclude]
	[TelvarenSerializable]
	public class TelvarenGradient
	{
		private Color _c1;
		private Color _c2;
		private TelvarenAlignment _fillFrom;

		public Color Color1
		{
			get { return _c1; }
			set { _c1 = value; }
		}

		public Color Color2
		{
			get { return _c2; }
			set { _c2 = value; }
		}

		public TelvarenAlignment FillFrom
		{
			get { return _fillFrom; }
			set { _fillFrom = value; }
		}

		public TelvarenGradient()
		{
			_c1 = Color.White;
			_c2 = Color.Black;
			_fillFrom = TelvarenAlignment.TopLeft;
		}

		public TelvarenGradient(Color c1, Color c2, TelvarenAlignment fillFrom)
		{
			_c1 = c1;
			_c2 = c2;
			_fillFrom = fillFrom;
		}

		public TelvarenGradient(TelvarenGradient other)
		{
			_c1 = other._c1;
			_c2 = other._c2;
			_fillFrom = other._fillFrom;
		}

		public static TelvarenGradient Default
		{
			get
			{
				return new TelvarenGradient();
			}
		}

		public static bool operator ==(TelvarenGradient a, TelvarenGradient b)
		{
			if (ReferenceEquals(a, b))
				return true;
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
				return false;
			// Equality compares both colors and the fill origin; Equals and GetHashCode build on
			// these same three fields, so equal gradients hash alike.
			return a._c1 == b._c1 && a._c2 == b._c2 && a._fillFrom == b._fillFrom;
		}

		public static bool operator !=(TelvarenGradient a, TelvarenGradient b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is TelvarenGradient && (TelvarenGradient)obj == this;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				return (_c1.GetHashCode() * 397 ^ _c2.GetHashCode()) * 397 ^ _fillFrom.GetHashCode();
			}
		}

		public override string ToString()
		{
			return _c1.ToString() + ", " + _c2.ToString() + ", " + _fillFrom.ToString();
		}

		/// <summary>
		/// Returns the color at the given step between steps steps.  0 is color1, steps is color2.  Out-of-range steps are clamped to the end colors.
		/// </summary>
		public Color ColorAt(int step, int steps)
		{
			if (steps <= 0 || step < 0)
			{
				return _c1;
			}

			if (step >= steps)
			{
				return _c2;
			}

			// Each channel is a weighted average with integer division; for white to black at step
			// 1 of 4, red is (255*3 + 0*1)/4 = 191.
			int r = (_c1.R * (steps - step) + _c2.R * step) / steps;
			int g = (_c1.G * (steps - step) + _c2.G * step) / steps;
			int b = (_c1.B * (steps - step) + _c2.B * step) / steps;

			// The alpha of both end colors is ignored: the packed value fixes alpha at 255 and
			// places red, green and blue in the lower three bytes.
			return Color.FromArgb(unchecked((int)0xff000000) + (r << 16) + (g << 8) + b);
		}

	}
}
