/*
 * Bundles the horizontal alignment, vertical alignment and format flags for drawn text. The Change
 * helpers build a new value with one alignment replaced, and equality compares all three fields.
 */
using System.Diagnostics.CodeAnalysis;

using Cognex.Telvaren.Data;
#region

using Cognex.Telvaren.Serialization;

#endregion

namespace Cognex.Telvaren.Drawing
{
	[TelvarenSerializable]
	[CoverageExclude]
	public struct TelvarenStringFormat
	{
		public TelvarenHorizontalAlignment HorizontalAlignment;
		public TelvarenVerticalAlignment VerticalAlignment;
		public TelvarenStringFormatFlags FormatFlags;

		public TelvarenStringFormat(TelvarenHorizontalAlignment horizontalAlignment, TelvarenVerticalAlignment verticalAlignment, TelvarenStringFormatFlags formatFlags)
		{
			HorizontalAlignment = horizontalAlignment;
			VerticalAlignment = verticalAlignment;
			FormatFlags = formatFlags;
		}

		public static TelvarenStringFormat Default
		{
			// A zeroed struct, so each member takes its enum's zero value.
			get { return new TelvarenStringFormat(); }
		}

		/// <summary>
		/// format is passed by value, so only the returned copy carries the new alignment and the
		/// argument is unchanged.
		/// </summary>
		public static TelvarenStringFormat ChangeHorizontalAlignment(TelvarenStringFormat format, TelvarenHorizontalAlignment newAlignment)
		{
			return new TelvarenStringFormat(newAlignment, format.VerticalAlignment, format.FormatFlags);
		}

		public static TelvarenStringFormat ChangeVerticalAlignment(TelvarenStringFormat format, TelvarenVerticalAlignment newVerticalAlignment)
		{
			return new TelvarenStringFormat(format.HorizontalAlignment, newVerticalAlignment, format.FormatFlags);
		}

		public static bool operator ==(TelvarenStringFormat a, TelvarenStringFormat b)
		{
			return a.HorizontalAlignment == b.HorizontalAlignment
				&& a.VerticalAlignment == b.VerticalAlignment && a.FormatFlags == b.FormatFlags;
		}

		public static bool operator !=(TelvarenStringFormat a, TelvarenStringFormat b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is TelvarenStringFormat && (TelvarenStringFormat)obj == this;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
