using System;
using System.ComponentModel;
using System.Drawing;

namespace Cognex.Telvaren.Drawing
{
	//////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Encapsulates the decoration to apply around a UI item;
	/// often this is a drop shadow and/or a glow color close to the object.
	/// </summary>
	
	[CoverageExclude]
	[Serialization.TelvarenSerializable]
	[TypeConverter(typeof(TelvarenDecorationTypeConverter))]
	public class TelvarenDecoration
	{
		//////////////////////////////////////////////////////////////
		/// <summary>
		/// True if the decoration should include a drop shadow
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[Description("True to show a drop shadow")]
		public bool DropShadow
		{
			get { return _bDropShadow; }
			set { _bDropShadow = value; }
		}
		//////////////////////////////////////////////////////////////
		/// <summary>
		/// The color of the "glow" effect; Color.Transparent means no glow
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Color), "Transparent")]
		[Description("The color of the glow effect, or Transparent for no glow")]
		public Color GlowColor
		{
			get { return _glowColor; }
			set { _glowColor = value; }
		}
		//////////////////////////////////////////////////////////////
		/// <summary>
		/// The color of the "glow" effect; Argb == 0 means no glow
		/// </summary>
		[NotifyParentProperty(true)]
		[Browsable(false)]
		public TelvarenColor TelvarenGlowColor
		{
			// Round-trips through a packed ARGB integer; ARGB 0 is fully transparent, meaning no
			// glow.
			get { return new TelvarenColor(_glowColor.ToArgb()); }
			set { _glowColor = Color.FromArgb(value.Argb); }
		}
		//////////////////////////////////////////////////////////////
		/// <summary>
		/// The size of the glow effect in pixels
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(4)]
		[Description("The size of the glow effect in pixels")]
		public int GlowSize
		{
			get { return _glowSize; }
			// The glow size is clamped to be no less than zero, as in both constructors.
			set { _glowSize = Math.Max(0, value); }
		}

		// construction
		public TelvarenDecoration()
		{
			_glowColor = Color.Transparent;
			_glowSize = 4;
			_bDropShadow = false;
		}
		public TelvarenDecoration(bool bDropShadow, Color glowColor, int glowSize)
		{
			_bDropShadow = bDropShadow;
			_glowColor = glowColor;
			_glowSize = Math.Max(0, glowSize);
		}
		// copy constructor
		public TelvarenDecoration(TelvarenDecoration other)
		{
			_bDropShadow = other._bDropShadow;
			_glowColor = other._glowColor;
			_glowSize = Math.Max(0, other._glowSize);
		}

		//////////////////////////////////////////////////////////////
		/// <summary>
		/// Return a default decoration object (no drop shadow, no glow effect)
		/// </summary>
		public static TelvarenDecoration Default { get { return new TelvarenDecoration(); } }

		// Test equality between two objects (not just references)
		public static bool operator ==(TelvarenDecoration a, TelvarenDecoration b)
		{
			if ((object)a == null) return ((object)b == null);
			if ((object)b == null) return false;
			// Color equality also compares named-colour state, so a named colour and the same ARGB
			// built from values are not equal.
			return (a.DropShadow == b.DropShadow) && (a.GlowColor == b.GlowColor) && (a.GlowSize == b.GlowSize);
		}
		public static bool operator !=(TelvarenDecoration a, TelvarenDecoration b)
		{
			return !(a == b);
		}
		public override bool Equals(object obj)
		{
			return (obj is TelvarenDecoration) && (((TelvarenDecoration)obj) == this);
		}

		public override int GetHashCode()
		{
			// The hash comes from the same values that == compares, so equal decorations hash
			// alike.
			return _bDropShadow.GetHashCode() ^ _glowColor.GetHashCode() ^ _glowSize.GetHashCode();
		}

		public override string ToString()
		{
			// The glow shows as NoGlow whenever alpha is 0, so any fully transparent colour gives
			// the same text.
			return (_bDropShadow ? "Drop, " : "NoDrop, ") +
				   (_glowColor.A == 0 ? "NoGlow, " : (_glowColor.IsNamedColor ? _glowColor.Name : _glowColor.ToArgb().ToString("X8")) + ", ") +
				   _glowSize.ToString();
		}


		#region private members
		private bool _bDropShadow;
		private Color _glowColor;
		private int _glowSize;
		#endregion
	}
	/////////////////////////////////////////////////////////////
	/// <summary>
	/// Allows the TelvarenDecoration class to be edited in the PropertyGrid 
	/// </summary>
	public class TelvarenDecorationTypeConverter : ExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				// Starts from the class defaults, so a missing glow size falls back to 4, not 0.
				TelvarenDecoration d = new TelvarenDecoration();
				// break it into words separated by comma and/or space
				char[] separators = new char[] { ',', ' ' };
				string[] words = ((string)value).Split(separators, StringSplitOptions.RemoveEmptyEntries);
				// Checked without regard to letter case; any first word other than DROP, or none
				// at all, means no drop shadow.
				try { d.DropShadow = words[0].ToUpper() == "DROP"; }
				catch { d.DropShadow = false; }
				// Color.FromName does not throw on an unknown name, so text it cannot match yields
				// a colour that is not transparent in place of Transparent.
				try { d.GlowColor = (words[1].ToUpper() == "NOGLOW") ? Color.Transparent : ParseGlowColor(words[1]); }
				catch { d.GlowColor = Color.Transparent; }
				// A word that is missing or not an integer resets the size to 4, the constructor
				// default.
				try { d.GlowSize = Math.Max(0, int.Parse(words[2])); }
				catch { d.GlowSize = 4; }

				return d;
			}
			return base.ConvertFrom(context, culture, value);
		}

		private static Color ParseGlowColor(string word)
		{
			Color c = Color.FromName(word);
			if (c.IsKnownColor) return c;
			int argb;
			if (int.TryParse(word, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out argb))
				return Color.FromArgb(argb);
			return c;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertTo(context, sourceType);
		}
	}


}
