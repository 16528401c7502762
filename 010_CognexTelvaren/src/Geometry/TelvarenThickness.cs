/*
 * Holds four edge widths (left, top, right, bottom) and converts them to and from text. ToString
 * writes the shortest of three forms (one, two or four values), and Parse reads each form back.
 * Both get their separator from ListSeparator with the same format provider, so text round-trips
 * only when both sides use a provider whose decimal separator agrees. Equality compares the four
 * floats exactly, and negation flips the sign of each edge.
 */
using System;
using System.Globalization;

using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Geometry
{
   [TelvarenSerializable(1004)]
   public struct TelvarenThickness : IFormattable
   {
      public float Left;
      public float Top;
      public float Right;
      public float Bottom;

      public TelvarenThickness( float left, float top, float right, float bottom )
      {
         Left = left;
         Top = top;
         Right = right;
         Bottom = bottom;
      }

      /// <summary>
      /// Gives every edge the same width, which ToString then writes as a single value.
      /// </summary>
      public TelvarenThickness( float width )
      {
         Left = width;
         Top = width;
         Right = width;
         Bottom = width;
      }

      public override string ToString()
      {
         // Uses the current culture for both the decimal mark and the separator, so parse this
         // text with a provider for the same culture.
         return this.ToString(CultureInfo.CurrentCulture);
      }

      /// <summary>
      /// Writes the shortest form Parse reads back. All equal gives "5"; left=right with top=bottom
      /// gives "2,3"; anything else gives all four values as left, top, right, bottom. Values are
      /// separated by ';' instead of ',' when the provider's decimal separator contains a comma.
      /// </summary>
      public string ToString(IFormatProvider formatProvider)
      {
         string sep = ListSeparator(formatProvider).ToString();
         if (Left == Right && Top == Bottom)
         {
            if (Left == Top)
            {
               return Left.ToString(formatProvider);
            }
            return Left.ToString(formatProvider) + sep + Top.ToString(formatProvider);
         }
         return Left.ToString(formatProvider) + sep + Top.ToString(formatProvider) + sep + Right.ToString(formatProvider) + sep + Bottom.ToString(formatProvider);
      }

      private static char ListSeparator(IFormatProvider formatProvider)
      {
         // When the decimal separator contains a comma, text like "1,5" could be one value or two,
         // so ';' is used instead; with such a culture, (1.5, 2, 1.5, 2) is written "1,5;2".
         return NumberFormatInfo.GetInstance(formatProvider).NumberDecimalSeparator.IndexOf(',') >= 0 ? ';' : ',';
      }

      public bool IsEmpty 
      { 
         // The comparisons are exact, and -0.0f also passes because it equals 0.0f.
         get { return Left == 0.0f && Top == 0.0f && Right == 0.0f && Bottom == 0.0f; } 
      }

      public static TelvarenThickness Empty 
      { 
         // The default struct has all four edges at zero, so Empty.IsEmpty is true.
         get { return new TelvarenThickness(); } 
      }
      
      public override bool Equals( object obj )
      {
         if( obj is TelvarenThickness )
         {
            TelvarenThickness other = (TelvarenThickness) obj;
            // This uses the same exact float comparison as operator ==, so a NaN edge makes a
            // thickness unequal even to itself.
            return other.Left == this.Left && other.Top == this.Top && other.Right == this.Right && other.Bottom == this.Bottom;
         }
         else
         {
            return( false );
         }
      }

      public override int GetHashCode()
      {
         return base.GetHashCode();
      }

		/// <summary>
		/// Takes one, two or four comma-separated values (semicolon-separated when the provider's
		/// decimal separator contains a comma). Two values mean left/right, then
		/// top/bottom, so "2,3" gives (2,3,2,3). Three parts, or more than four, throw
		/// ArgumentException. An empty string fails in Single.Parse, and a null string throws
		/// before splitting.
		/// </summary>
		public static TelvarenThickness Parse( string str, IFormatProvider formatProvider )
      {
         // Split keeps empty entries. "2,,3" gives three parts and throws ArgumentException. "2,"
         // gives an empty second part, which Single.Parse rejects.
         string[] parts = str.Split( new char[] { ListSeparator(formatProvider) } );
         if (parts.Length == 1)
         {
            float standalone = Single.Parse(parts[0], formatProvider);
            return new TelvarenThickness(standalone, standalone, standalone, standalone);
         }
         else if (parts.Length == 2)
         {
            float left_right = Single.Parse(parts[0], formatProvider);
            float top_bottom = Single.Parse(parts[1], formatProvider);
            return new TelvarenThickness(left_right, top_bottom, left_right, top_bottom);
         }
         else if (parts.Length == 4)
         {
            float left = Single.Parse(parts[0], formatProvider);
            float top = Single.Parse(parts[1], formatProvider);
            float right = Single.Parse(parts[2], formatProvider);
            float bottom = Single.Parse(parts[3], formatProvider);
            // The order is left, top, right, bottom, the same as the four-value ToString output,
            // so each edge lands back in place.
            return new TelvarenThickness(left, top, right, bottom);
         }
         else
         {
            throw new ArgumentException("Invalid string format for TelvarenThickness");
         }
		}



      #region IFormattable Members

      string IFormattable.ToString(string format, IFormatProvider formatProvider)
      {
         // The format string is ignored and only the provider matters, so a format specifier in
         // string.Format still gives the plain form.
         return this.ToString(formatProvider);
      }

      #endregion

      #region Operators

      public static TelvarenThickness operator -( TelvarenThickness val )
      {
         // Negating a uniform thickness of 5 gives a uniform -5, which ToString writes as "-5".
         return new TelvarenThickness( -val.Left, -val.Top, -val.Right, -val.Bottom );
      }

      public static bool operator ==(TelvarenThickness x, TelvarenThickness y)
      {
          return x.Left == y.Left && x.Top == y.Top && x.Right == y.Right && x.Bottom == y.Bottom;
      }

      public static bool operator !=(TelvarenThickness x, TelvarenThickness y)
      {
          return !(x == y);
      }
      #endregion
   }
}
