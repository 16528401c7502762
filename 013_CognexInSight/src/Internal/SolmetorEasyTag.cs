/*
 * Holds a text string and a flag color, stored under one key of a SolmetorTag. FromTag returns the
 * stored object or, when it finds an unparsed tag reader, parses it and caches the result back
 * into the tag; ToTag stores it. Writing emits the text only when set and the color only when it
 * is not the default, and nothing is written without text. The text is split on CRLF to form the
 * entries used by GetArray, GetList and Contains.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	/// <summary>
	///   This class is a container for data passed over tagged protocol by SOLMETOR.
	/// </summary>
	[Serializable, ComVisible(false)]
	public sealed class SolmetorEasyTag : ISolmetorTagData, ICloneable
	{
		const string TagKey = "EZT";
		const string TextKey = "TXT";
		const string FlagColorKey = "FC";
		static readonly Color DefaultFlagColor = Color.Green;

		private string mText;
		private Color mFlagColor = DefaultFlagColor;

		public static SolmetorEasyTag FromTag(SolmetorTag tag)
		{
			if (tag == null)
			{
				return null;
			}

			object value = tag[TagKey];
			if (value == null)
			{
				return null;
			}
			if (value is SolmetorEasyTag)
			{
				return (SolmetorEasyTag) value;
			}
			// The parsed object replaces the reader in the tag, so later calls return the same
			// instance without parsing again.
			if (value is SolmetorTagReader)
			{
				SolmetorEasyTag easytag = new SolmetorEasyTag((SolmetorTagReader)value);
				tag[TagKey] = (SolmetorEasyTag) easytag;
				return easytag;
			}
			
			// A value of any other type gives null.
			return null;
		}

		public static void ToTag(SolmetorTag tag, SolmetorEasyTag easyTag)
		{
			tag[TagKey] = easyTag;
		}

		public SolmetorEasyTag()
		{
		}

		public SolmetorEasyTag(SolmetorEasyTag other)
		{
			this.mText = other.mText;
			this.mFlagColor = other.mFlagColor;
		}

		public SolmetorEasyTag(SolmetorTagReader reader)
		{
			string key;
			object o;
			while ((key = reader.Next(out o)) != null)
			{
				// Unknown keys are skipped. A missing color key leaves the default green, which
				// matches Write leaving out the default color.
				switch (key)
				{
					case TextKey:
						Text = o as string;
						break;
					case FlagColorKey:
						FlagColor = (Color) o;
						break;
				}
			}
		}

		/// <summary>
		/// A tag with a non-default color but null text is not written.
		/// </summary>
		bool ISolmetorTagData.ShouldWrite
		{
			get
			{
				return mText != null;
			}
		}

		void ISolmetorTagData.Write(SolmetorTagWriter writer)
		{
			if (mText != null)
			{
				writer.Write(TextKey, mText);
			}
			if (mFlagColor != DefaultFlagColor)
			{
				writer.Write(FlagColorKey, mFlagColor);
			}
		}

		public string Text
		{
			get
			{ 
				return mText;
			}

			set
			{
				// Workaround: In Solmetor.Client SpreadsheetModel requires
				// an empty string to be null for comparison purposes.
				// Solmetor.Client requires an empty string to clear the text tag.
				if (value == "")
					value = null;
				mText = value;
			}
		}

		public Color FlagColor
		{
			get
			{
				return mFlagColor;
			}
			set
			{	
				mFlagColor = value;
			}
		}
		
		public string[] GetArray()
		{
			if (Text == null)
				return new string[0];
			// RemoveEmptyEntries drops blank lines. For example, "a\r\n\r\nb" gives ["a","b"].
			return Text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
		}

		public List<string> GetList()
		{
			var list = new List<string>();
			if (Text == null)
				return list;
			string[] textArray = Text.Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
			list.AddRange(textArray);
			return list;
		}

		public bool Contains(string tag)
		{
			// Matches whole lines only, using ordinary string equality.
			return GetList().Contains(tag);
		}

		object ICloneable.Clone()
		{
			return new SolmetorEasyTag(this);
		}
	}
}
