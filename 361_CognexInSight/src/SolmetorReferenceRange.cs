/*
 * Holds one cell range together with a display color, a resize permission, a highlight flag and
 * four flags marking the first and last row and column as absolute when the range is written as
 * text. Range, Highlight and the absolute flags raise their own change events only when a value
 * actually differs. AllowResize changes without any event, and Color is fixed at construction.
 * Equality compares every field, and a static palette supplies colors for new ranges by index.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	[ComVisible(false)]
	public class SolmetorReferenceRange
	{

		/// <summary>
		/// Derived types can assign this field directly, which bypasses the RangeChanged event.
		/// </summary>
		protected SolmetorCellRange mRange;
		private readonly Color mColor;
		private bool mAllowResize;
		private bool mHighlight;
		private bool mAbsoluteRow;
		private bool mAbsoluteColumn;
		private bool mAbsoluteLastRow;
		private bool mAbsoluteLastColumn;

		/// <summary>
		/// Indicates that the <see cref="SolmetorReferenceRange.Range"/> of this reference range has changed.
		/// </summary>
		public virtual event EventHandler RangeChanged;
		public virtual event EventHandler HighlightChanged;
		public virtual event EventHandler AbsoluteChanged;

		public SolmetorReferenceRange()
		{
			mColor = Color.Blue;
		}

		/// <summary>
		/// Highlight is not copied, so the copy starts with Highlight false, and no event handlers
		/// carry over. The other argument must not be null.
		/// </summary>
		public SolmetorReferenceRange(SolmetorReferenceRange other)
		{
			this.mRange = other.Range;
			this.mColor = other.Color;
			this.mAllowResize = other.AllowResize;
			this.mAbsoluteRow = other.AbsoluteRow;
			this.mAbsoluteColumn = other.AbsoluteColumn;
			this.mAbsoluteLastRow = other.AbsoluteLastRow;
			this.mAbsoluteLastColumn = other.AbsoluteLastColumn;
			
		}

		/// <summary>
		/// The absolute flags come in row, column, last row, last column order, unlike SetAbsolute,
		/// which takes column first.
		/// </summary>
		public SolmetorReferenceRange(SolmetorCellRange range, Color color, bool allowResize, bool absoluteRow, bool absoluteColumn, bool absoluteLastRow, bool absoluteLastColumn)
		{
			mRange = range;
			mColor = color;
			mAllowResize = allowResize;
			mAbsoluteRow = absoluteRow;
			mAbsoluteColumn = absoluteColumn;
			mAbsoluteLastRow = absoluteLastRow;
			mAbsoluteLastColumn = absoluteLastColumn;
		}

		public override bool Equals(object obj)
		{
			var rr = obj as SolmetorReferenceRange;
			if (rr == null)
			{
				return false;
			}
			else
			{
				// All eight fields are compared, including Color and Highlight, so two objects
				// covering the same cells in different colors are unequal.
				return (rr.mAbsoluteColumn == this.mAbsoluteColumn &&
						rr.mAbsoluteLastColumn == this.mAbsoluteLastColumn &&
						rr.mAbsoluteLastRow == this.mAbsoluteLastRow &&
						rr.mAbsoluteRow == this.mAbsoluteRow &&
						rr.mAllowResize == this.mAllowResize &&
						rr.mColor == this.mColor &&
						rr.mHighlight == this.mHighlight &&
						rr.mRange == this.mRange);
			}
		}

		public override int GetHashCode()
		{
			// Hashing only the range still gives equal objects equal hash codes, since equal
			// objects share a range. Changing Range changes the hash of an object held as a key in
			// a hashed collection.
			return mRange.GetHashCode();
		}

		public override string ToString()
		{
			return ToString(SolmetorSheetContext.SingleSheetContext);
		}

		internal string ToString(SolmetorSheetContext context)
		{
			// An invalid location prints as "<Invalid>". Otherwise the four flags go to the
			// range's formatter in row, column, last row, last column order.
			return (this.mRange.Location == SolmetorCellLocation.Invalid) ? "<Invalid>" : this.mRange.ToString(this.mAbsoluteRow, this.mAbsoluteColumn, this.mAbsoluteLastRow, this.mAbsoluteLastColumn, context);
		}

		public virtual SolmetorCellRange Range
		{
			get
			{
				return mRange;
			}
			set
			{
				// RangeChanged fires only on a real change, so assigning the same range twice
				// raises it once.
				if (mRange != value)
				{
					mRange = value;
					if (RangeChanged != null)
					{
						RangeChanged(this, EventArgs.Empty);
					}
				}
			}
		}
		public virtual bool Highlight
		{
			get
			{
				return mHighlight;
			}
			set
			{
				if (mHighlight != value)
				{
					mHighlight = value;
					if (HighlightChanged != null)
					{
						HighlightChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		public virtual System.Drawing.Color Color
		{
			get
			{
				return mColor;
			}
		}

		/// <summary>
		/// Unlike the other settable properties, changing this raises no event.
		/// </summary>
		public virtual bool AllowResize
		{
			get
			{
				return mAllowResize;
			}
			set
			{
				mAllowResize = value;
			}
		}
		public virtual bool AbsoluteRow
		{
			get
			{
				return mAbsoluteRow;
			}
			set
			{
				if (mAbsoluteRow != value)
				{
					mAbsoluteRow = value;
					if (AbsoluteChanged != null)
					{
						AbsoluteChanged(this, EventArgs.Empty);
					}
				}
			}
		}
		public virtual bool AbsoluteColumn
		{
			get
			{
				return mAbsoluteColumn;
			}
			set
			{
				if (mAbsoluteColumn != value)
				{
					mAbsoluteColumn = value;
					if (AbsoluteChanged != null)
					{
						AbsoluteChanged(this, EventArgs.Empty);
					}
				}
			}
		}
		public virtual bool AbsoluteLastRow
		{
			get
			{
				return mAbsoluteLastRow;
			}
			set
			{
				if (mAbsoluteLastRow != value)
				{
					mAbsoluteLastRow = value;
					if (AbsoluteChanged != null)
					{
						AbsoluteChanged(this, EventArgs.Empty);
					}
				}
			}
		}
		public virtual bool AbsoluteLastColumn
		{
			get
			{
				return mAbsoluteLastColumn;
			}
			set
			{
				if (mAbsoluteLastColumn != value)
				{
					mAbsoluteLastColumn = value;
					if (AbsoluteChanged != null)
					{
						AbsoluteChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Note the parameter order: column before row, and last column before last row.
		/// </summary>
		public void SetAbsolute(bool absoluteColumn, bool absoluteRow, bool absoluteLastColumn, bool absoluteLastRow)
		{
			if (absoluteColumn != this.AbsoluteColumn ||
				absoluteRow != this.AbsoluteRow ||
				absoluteLastColumn != this.AbsoluteLastColumn ||
				absoluteLastRow != this.AbsoluteLastRow)
			{
				// The fields are written instead of the properties, so changing several flags
				// raises AbsoluteChanged once rather than once per flag.
				this.mAbsoluteColumn = absoluteColumn;
				this.mAbsoluteRow = absoluteRow;
				this.mAbsoluteLastColumn = absoluteLastColumn;
				this.mAbsoluteLastRow = absoluteLastRow;

				// Raise events only if there is a change
				if (AbsoluteChanged != null)
				{
					AbsoluteChanged(this, EventArgs.Empty);
				}
			}
		}

		#region Private Members

		/// <summary>
		/// The palette holds thirteen colors. Index 0 is Blue, which matches the default
		/// constructor's color.
		/// </summary>
		private static readonly Color[] mColors = { Color.Blue, Color.DarkOrange, Color.MediumVioletRed, Color.DarkTurquoise, Color.Lime,
													Color.Violet, Color.Chocolate, Color.MediumPurple, Color.LightSeaGreen, Color.HotPink,
													Color.Coral, Color.SteelBlue, Color.LimeGreen };
		/// <summary>
		/// Returns the color for a reference range by index, cycling through a fixed palette
		/// so that colors are assigned to new ranges in a predictable order.
		/// </summary>
		public static System.Drawing.Color GetRangeColor(int index)
		{
			// For example, 14 % 13 = 1 picks DarkOrange. A negative index gives a negative
			// remainder, and the array access throws.
			return mColors[index % mColors.Length];
		}

		#endregion
	}
}
