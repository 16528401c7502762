using System;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;

namespace Cognex.Telvaren.Drawing
{
	/////////////////////////////////////////////////////////////
	/// <summary>
	/// Encapsulates the shape, effect, size, and color state of an image, shape, or image area border
	/// </summary>
	[CoverageExclude]
	[Serialization.TelvarenSerializable]
	[TypeConverter(typeof(TelvarenBorderTypeConverter))]
	public class TelvarenBorder
	{
		TelvarenBorderShape _shape;			// what is the overall shape of the border?
		TelvarenBorderEffect _effect;		// what visual effect to use?
		int _size;						// thickness of the border (not counting the optional indent)
		int _indentSize;				// thickness of the indentation around the border (optional)
		int _margin;					// amount of space between the border and the area it surrounds
		bool _inset;					// is the border inset or outset?

		/////////////////////////////////////////////////////////////
		/// <summary>
		/// The overall shape of the feature
		/// </summary> 
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(TelvarenBorderShape), "RoundCorners")]
		[Description("The overall shape of the feature")]
		public TelvarenBorderShape Shape
		{
			get { return _shape; }
			set { _shape = value; }
		}
		/////////////////////////////////////////////////////////////
		/// <summary>
		/// The effect to use when rendering the borders
		/// </summary> 
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(TelvarenBorderEffect), "Curved")]
		[Description("The effect to use when rendering the borders")]
		public TelvarenBorderEffect Effect
		{
			get { return _effect; }
			set { _effect = value; }
		}
		/////////////////////////////////////////////////////////////
		/// <summary>
		/// The thickness of the border in pixels
		/// </summary> 
		[NotifyParentProperty(true)]
		[DefaultValue(6)]
		[Description("The thickness of the border in pixels")]
		public int Size
		{
			get { return _size; }
			// Negative thicknesses clamp to zero, so a setter never stores a value below 0; the
			// same holds for Margin and IndentSize.
			set { _size = value < 0 ? 0 : value; }
		}
		/////////////////////////////////////////////////////////////
		/// <summary>
		/// Extra space to leave between the border and the contents within
		/// </summary> 
		[NotifyParentProperty(true)]
		[DefaultValue(4)]
		[Description("Extra space to leave between border and internal contents")]
		public int Margin
		{
			get { return _margin; }
			set { _margin = value < 0 ? 0 : value; }
		}
		/////////////////////////////////////////////////////////////
		/// <summary>
		/// The thickness of the indent (or outdent) surrounding the border in pixels
		/// </summary> 
		[NotifyParentProperty(true)]
		[DefaultValue(4)]
		[Description("The thickness of the indent surrounding the border in pixels")]
		public int IndentSize
		{
			get { return _indentSize; }
			set { _indentSize = value < 0 ? 0 : value; }
		}
		/////////////////////////////////////////////////////////////
		/// <summary>
		/// True if the border should be inset (i.e., pressed)
		/// </summary> 
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[Description("True if the border should be rendered inset (i.e., pressed)")]
		public bool Inset
		{
			get { return _inset; }
			set { _inset = value; }
		}
		/////////////////////////////////////////////////////////////
		/// <summary>
		/// The total size of the border area from outer edge to inner edge, including the indent
		/// </summary> 
		[Browsable(false)]
		public int TotalSize
		{
			// Example: the default Size 6 plus IndentSize 4 gives a TotalSize of 10 pixels.
			get { return _indentSize + _size; }
		}
		/////////////////////////////////////////////////////////////
		/// <summary>
		/// True if the various shapes of border have rounded corners 
		/// </summary> 
		[Browsable(false)]
		public bool HasRoundedCorners
		{
			get
			{
				// Unlisted shape values fall through to the final return and report no rounded
				// corners.
				switch (_shape)
				{
					case TelvarenBorderShape.None:		 
					case TelvarenBorderShape.Tab:	 		return false;
					// RoundCorners with zero Size and zero IndentSize has nothing to round, so it
					// reports false.
					case TelvarenBorderShape.RoundCorners:	return TotalSize > 0;
					case TelvarenBorderShape.RoundTab:  		return true;
				}
				return false;
			}
		}


		// construction
		public TelvarenBorder()
		{
			_effect = TelvarenBorderEffect.Curved;
			_shape = TelvarenBorderShape.RoundCorners;
			_size = 6;
			_indentSize = 4;
			_margin = 4;
			_inset = false;
		}
		public TelvarenBorder(
			TelvarenBorderShape shape,
			TelvarenBorderEffect effect, 
			int size, 
			int indentSize, 
			int margin,
			bool inset)
		{
			_effect = effect;
			_shape = shape;
			// Clamped like the property setters, so this constructor also never stores a negative
			// thickness or margin.
			_size = Math.Max(0, size);
			_indentSize = Math.Max(0, indentSize);
			_margin = Math.Max(0, margin);
			_inset = inset;
		}
		// copy constructor
		public TelvarenBorder(TelvarenBorder other)
		{
			_effect = other._effect;
			_shape = other._shape;
			_size = other._size;
			_indentSize = other._indentSize;
			_margin = other._margin;
			_inset = other._inset;
		}

		/////////////////////////////////////////////////////////////
		/// <summary>
		/// Return a border configuration that, when rendered, is equivalent to none at all
		/// </summary> 
		public static TelvarenBorder CreateEmpty()
		{
			// The margin stays at 2 even though nothing is drawn, so the content keeps a small gap
			// to its surroundings.
			return new TelvarenBorder(TelvarenBorderShape.None, TelvarenBorderEffect.None, 0, 0, 2, false);
		}

		// Test equality between two objects (not just references)
		public static bool operator ==(TelvarenBorder a, TelvarenBorder b)
		{
			// The casts to object keep these null tests from calling this operator again and
			// recursing.
			if ((object)a == null) return ((object)b == null);
			if ((object)b == null) return false;
			// Compares every stored setting, so two distinct instances holding the same values are
			// equal.
			return (a.Effect == b.Effect) && (a.Shape == b.Shape) && (a.Size == b.Size) &&  
				   (a.IndentSize == b.IndentSize) && (a.Margin == b.Margin) && (a.Inset == b.Inset);
		}
		public static bool operator !=(TelvarenBorder a, TelvarenBorder b)
		{
			return ! (a == b);
		}
		public override bool Equals(object obj)
		{
			return (obj is TelvarenBorder) && (((TelvarenBorder)obj) == this);
		}
		public override int GetHashCode()
		{
			// The hash comes from the same values that == compares, so equal borders hash alike.
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + _effect.GetHashCode();
				hash = hash * 31 + _shape.GetHashCode();
				hash = hash * 31 + _size;
				hash = hash * 31 + _indentSize;
				hash = hash * 31 + _margin;
				hash = hash * 31 + (_inset ? 1 : 0);
				return hash;
			}
		}
		public override string ToString()
		{
			// Fields come out in the same order ConvertFrom reads them, so this text can be parsed
			// back into an equal border.
			return _shape.ToString() + ", " + 
				   _effect.ToString() + ", " + 
				   _size.ToString() + ", " +
				   _indentSize.ToString() + ", " +
				   _margin.ToString() + ", " +
				   _inset.ToString();
		}


	}
	/////////////////////////////////////////////////////////////
	/// <summary>
	/// Allows the TelvarenBorder class to be edited in the PropertyGrid 
	/// </summary>
	[CoverageExclude]
	public class TelvarenBorderTypeConverter : ExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				// Starts from all zeros and None, so any word that is missing or unrecognised
				// leaves that setting at zero, None or false, not at the class defaults.
				TelvarenBorder border = new TelvarenBorder(TelvarenBorderShape.None, TelvarenBorderEffect.None, 0,0,0,false);
				// break it into words separated by comma and/or space
				char[] separators = new char[] { ',', ' ' };
				// Commas and spaces both separate words and empty entries are dropped, so "Tab,
				// Curved, 6" and "Tab Curved 6" read alike.
				String[] words = ((string)value).Split(separators, StringSplitOptions.RemoveEmptyEntries);
					
				// A short word list makes the index throw; the catch turns each missing position
				// into the zero value for that setting.
				try { if (words[0] == TelvarenBorderShape.RoundTab.ToString()) border.Shape = TelvarenBorderShape.RoundTab;
				      else if (words[0] == TelvarenBorderShape.RoundCorners.ToString()) border.Shape = TelvarenBorderShape.RoundCorners;
				      else if (words[0] == TelvarenBorderShape.Tab.ToString()) border.Shape = TelvarenBorderShape.Tab;
				} catch { border.Shape = TelvarenBorderShape.None; }
		
				// Only HairLine and Curved are recognised; any other effect name stays None.
				try { if (words[1] == TelvarenBorderEffect.HairLine.ToString()) border.Effect = TelvarenBorderEffect.HairLine;
				      else if (words[1] == TelvarenBorderEffect.Curved.ToString()) border.Effect = TelvarenBorderEffect.Curved;
				} catch { border.Effect = TelvarenBorderEffect.None; }

				// A word that is not an integer makes int.Parse throw, and the catch sets that
				// value to 0.
				try {border.Size = Math.Max(0, int.Parse(words[2]));} catch { border.Size = 0; }
				try { border.IndentSize = Math.Max(0, int.Parse(words[3])); } catch { border.IndentSize = 0; }
				try {border.Margin = Math.Max(0, int.Parse(words[4]));} catch { border.Margin = 0; }
				// bool.Parse accepts "True" and "False" in any letter case, which matches the
				// ToString output.
				try { border.Inset = bool.Parse(words[5]); } catch { border.Inset = false; }

				return border;
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertTo(context, sourceType);
		}
	}

} // Cognex.Telvaren.Drawing
