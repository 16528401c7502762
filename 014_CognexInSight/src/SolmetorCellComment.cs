using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Represents a comment attached to a cell.
	/// </summary>
	[Serializable] [Guid("41D2241E-0F61-4080-B953-19B1881B628D")]
	public struct SolmetorCellComment
	{
		#region Public Members

		/// <summary>
		/// The default flag color, red.
		/// </summary>
		public static readonly Color DefaultFlagColor = 
			Color.Red;

		/// <summary>
		/// An empty comment object.
		/// </summary>
		public static readonly SolmetorCellComment Empty	= 
			new SolmetorCellComment(null, DefaultFlagColor);

		#endregion

		#region Private data

		private string mText;
		private Color  mFlagColor;

		#endregion
		#region Constructors

		/// <summary>
		/// Constructs a comment with the given text and a red flag.
		/// </summary>
		/// <param name="text">The comment text.</param>
		public SolmetorCellComment(string text)
			: this(text, DefaultFlagColor)
		{
			// No implementation needed.
		}

		/// <summary>
		/// Constructs a comment with the given text and flag color.
		/// </summary>
		/// <param name="text">The comment text.</param>
		/// <param name="flagColor">The comment flag color.</param>
		public SolmetorCellComment(string text, Color flagColor)
		{
			// A struct constructor must assign every field before it can call property setters.
			// Clearing the whole struct first lets the Text and FlagColor setters run.
			this = new SolmetorCellComment();
			Text      = text;
			FlagColor = flagColor;
		}

		/// <summary>
		/// Constructs a copy of a comment.
		/// </summary>
		/// <param name="comment">The comment to copy.</param>
		public SolmetorCellComment(SolmetorCellComment comment)
			: this(comment.Text, comment.FlagColor)
		{
			// No implementation needed.
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The cell's comment text.
		/// </summary>
		public string Text
		{
			get { return mText; }
			// An empty string is stored as null, so "" and null text compare equal and both match
			// Empty.
			set { mText = (value == "") ? null : value; }
		}

		/// <summary>
		/// The comment's flag color.
		/// </summary>
		public Color FlagColor
		{
			get { return mFlagColor; }
			set { mFlagColor = value; }
		}

		#endregion

		#region Comparison Members

		/// <summary>
		/// Determines equality against another object without handling
		/// comparison of compatible but equal values.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns>Result of comparison.</returns>
		public override bool Equals(object obj)
		{
			// We don't handle value comparison
			if (!(obj is SolmetorCellComment))
				return false;

			// Check comment data
			SolmetorCellComment c = (SolmetorCellComment)obj;

			// Two comments without text are equal whatever their flag colors. This matches
			// GetHashCode, which returns 0 for null text.
			if (mText == null && c.mText == null)
				return true;

			return mText == c.mText && 
				mFlagColor.ToArgb() == c.mFlagColor.ToArgb();
		}

		/// <summary>
		/// Returns a valid hashcode for this comment.
		/// </summary>
		/// <returns>Valid hashcode.</returns>
		public override int GetHashCode()
		{
			// Uses the same fields as Equals, so equal comments get equal hash codes.
			return mText == null 
				? 0
				: mText.GetHashCode() ^ mFlagColor.ToArgb();
		}

		#endregion
	}
}
