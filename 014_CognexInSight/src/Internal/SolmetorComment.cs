using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// This structure gives a client access to the comment of a spreadsheet cell.
	/// </summary>
	/// <since>1.0</since>
	[Serializable, ComVisible(false)]
	public sealed class SolmetorComment : ISolmetorTagData, ICloneable
	{
		/// <summary>
		/// Key under which the comment is stored inside the cell's tag.
		/// </summary>
		private const string TagKey = "CMT";
		private const string TextKey = "TXT";
		private const string FlagColorKey = "FC";

		private SolmetorCellComment mComment = SolmetorCellComment.Empty;

		/// <summary>
		/// Reads a comment from the given Tag, yielding a null if the
		/// Tag is malformed or the comment type is not recognized.  The 
		/// result is cached in the Tag.
		/// </summary>
		/// <since>1.0</since>
		public static SolmetorComment FromTag(SolmetorTag tag)
		{
			if (tag == null)
				return null;	// return null, not empty, kind of ambiguous
			// A missing entry yields null, not an empty comment, so callers must check for null.
			object o = tag[TagKey];
			if (o == null)
				return null;	// return null, not empty, kind of ambiguous
			if (o is SolmetorComment)
				return (SolmetorComment)o;
			else if (o is SolmetorTagReader)
			{
				SolmetorComment newComment = new SolmetorComment((SolmetorTagReader)o);
				// Replaces the raw reader with the parsed comment so later calls skip parsing.
				tag[Strings.NL(TagKey)] = newComment;	// save for next time
				return newComment;
			}
			return null;
		}

		/// <since>1.0</since>
		public static void ToTag(SolmetorTag tag, SolmetorComment comment)
		{
			tag[Strings.NL(TagKey)] = comment;
		}

		/// <since>1.0</since>
		public SolmetorComment() {}

		/// <since>1.0</since>
		public SolmetorComment(SolmetorCellComment comment) {mComment = comment;}

		/// <since>1.0</since>
		public SolmetorComment(SolmetorComment other) : this(other.mComment) {}

		/// <since>1.0</since>
		public SolmetorComment(SolmetorTagReader reader)
		{
			string key;
			object value;
			// Unknown keys are skipped so tags written with more fields still load.
			while((key = reader.Next(out value)) != null)
			{
				switch(key)
				{
					case TextKey:
						Text = value as string;
						break;
					case FlagColorKey:
						// Assumes the stored value is a Color; any other type throws here.
						FlagColor = (Color)value;
						break;
				}
			}
		}


		/// <summary>
		/// A comment with no text is not written at all, even if it has a flag color.
		/// </summary>
		bool ISolmetorTagData.ShouldWrite { get {return Text != null;} }


		/// <since>1.0</since>
		void ISolmetorTagData.Write(SolmetorTagWriter writer)
		{
			if (Text != null)
				writer.Write(Strings.NL(TextKey), Text);
			// The flag color is written only when it differs from the default, so the default
			// costs no space in the tag.
			if (FlagColor != SolmetorCellComment.DefaultFlagColor)
				writer.Write(Strings.NL(FlagColorKey), FlagColor);
		}

		/// <since>1.0</since>
		public string Text
		{
			get {return mComment.Text;}
			set {mComment.Text = value;}
		}

		/// <since>1.0</since>
		public Color FlagColor 
		{
			get {return mComment.FlagColor;}
			set {mComment.FlagColor=value;}
		}

		/// <since>1.0</since>
		public static explicit operator SolmetorCellComment(SolmetorComment comment)
		{
			// A null comment converts to SolmetorCellComment.Empty rather than throwing.
			if (comment == null)
				return SolmetorCellComment.Empty;
			return comment.mComment;
		}


		object ICloneable.Clone() { return new SolmetorComment(this); }
	}
}
