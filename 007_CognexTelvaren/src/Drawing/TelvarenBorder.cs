namespace Cognex.Telvaren.Drawing
{
/// <summary>
/// This class describes a border for elements drawn in a view or a layer in a view.
/// It has the Effect, shape, size, margin, and indent, plus an inset attribute.
/// </summary>
	
[global::CoverageExclude]


	// Serializable
[global::Cognex.Telvaren.Serialization.TelvarenSerializableAttribute]
public class TelvarenBorder
{
	/// <summary>
	/// This field holds the shape of the border.
	/// </summary>
	private TelvarenBorderShape _shape;

	/// <summary>
	/// This field holds the effect to use when drawing the border.
	/// </summary>
	private TelvarenBorderEffect _effect;

	/// <summary>
	/// This field holds the line size/width of the border.
	/// </summary>
	private int _size;

	/// <summary>
	/// This field holds the indent (outer space) size of the border.
	/// </summary>
	private int _indentSize;

	/// <summary>
	/// This field holds the margin (inner space) size of the border.
	/// </summary>
	private int _margin;

	/// <summary>
	/// This field determines whether the border is drawn inset by 1,1, or not.
	/// </summary>
	private bool _inset;

	/// <summary>
	/// returns true if this border has rounded shadows to its corners.
	/// </summary>
	/// <returns>true if this border has rounded shadows to its corners.</returns>
	public bool HasRoundedCorners
	{
		get
		{
			switch (_shape)
			{
				// A round rectangle only counts as rounded when indent plus line size is above
				// zero; with both at 0 there is no corner to round.
				case TelvarenBorderShape.RoundRectangle:
					return TotalSize>0;

				// A round square reports rounded corners even when TotalSize is 0.
				case TelvarenBorderShape.RoundSquare:
					return true;
			}
			// None and every other shape have square corners.
			return false;
		}
	}

	/// <summary>
	/// creates a TelvarenBorder with default values.
	/// </summary>
	public TelvarenBorder()
	{
		// Defaults give TotalSize 10 (indent 4 plus line 6), so HasRoundedCorners is true for a
		// new border.
		_effect = TelvarenBorderEffect.DropShadow;
		_shape = TelvarenBorderShape.RoundRectangle;
		_size = 6;
		_indentSize = 4;
		_margin = 4;
		_inset = false;
	}

	/// <summary>
	/// creates a TelvarenBorder with the given attribute values for shape, effect, size, indent, margin, and 
	/// inset.
	/// </summary>
	/// <param name="shape">the shape of the border.</param>
	/// <param name="effect">the effect to used when drawing the border.</param>
	/// <param name="size">the line size (thickness) of the border. size is bounded to >=0.</param>
	/// <param name="indentSize">the indent (outer space) size of the border. indentSize is bounded to >=0.</param>
	/// <param name="margin">the margin (inner space) size of the border. margin is bounded to >=0.</param>
	/// <param name="inset">true if the border is to be drawn inset by 1 pixel, false if drawn on the exact client rectangle.</param>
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
		// Negative sizes are clamped to 0 here and in the setters, so Size, IndentSize and Margin
		// are never below zero.
		_size = System.Math.Max(0, size);
		_indentSize = System.Math.Max(0, indentSize);
		_margin = System.Math.Max(0, margin);
		_inset = inset;
	}

	/// <summary>
	/// constructs a TelvarenBorder with the same attribute values as the given TelvarenBorder.
	/// </summary>
	/// <param name="other">the TelvarenBorder object whose values are to be copied.</param>
	public TelvarenBorder(TelvarenBorder other)
	{
		// Copies values directly without clamping; the source already holds non-negative values
		// because every path that sets them clamps.
		_effect = other._effect;
		_shape = other._shape;
		_size = other._size;
		_indentSize = other._indentSize;
		_margin = other._margin;
		_inset = other._inset;
	}

	/// <summary>
	/// this creates a TelvarenBorder with empty values, i.e. shape of TelvarenBorderShape.None, 
	/// size of 0.  This is convenient for removing a border.
	/// </summary>
	/// <returns>a TelvarenBorder with empty values</returns>
	public static TelvarenBorder CreateEmpty()
	{
		// The margin stays 2 while shape and sizes are empty, so an empty border still keeps 2
		// pixels of inner space.
		return
			new TelvarenBorder(
				TelvarenBorderShape.None,
				TelvarenBorderEffect.Plain,
				0, 0, 2,
				false);
	}

	/// <summary>
	/// true if two TelvarenBorders have the same attribute values, false otherwise.
	/// </summary>
	/// <param name="a">border to be compared.</param>
	/// <param name="b">border to be compared.</param>
	/// <returns>true if border attribute values are equal, false otherwise.</returns>
	public static bool operator==(TelvarenBorder a, TelvarenBorder b)
	{
		// The casts to object avoid calling this operator again, which would recurse without end.
		if ((object)a == null)
			return (object)b == null;
		if ((object)b == null)
			return false;

		return
			a.Effect == b.Effect &&
			a.Shape == b.Shape &&
			a.Size == b.Size &&
			a.IndentSize == b.IndentSize &&
			a.Margin == b.Margin &&
			a.Inset == b.Inset;
	}

	/// <summary>
	/// true if two TelvarenBorders do not have the same attribute values, false otherwise.
	/// </summary>
	/// <param name="a">border to be compared.</param>
	/// <param name="b">border to be compared.</param>
	/// <returns>true if values are not equal, false otherwise.</returns>
	public static bool operator!=(TelvarenBorder a, TelvarenBorder b)
	{
		return !(a==b);
	}

	/// <summary>
	/// true if the given object is a TelvarenBorder with the same attribute values, false otherwise.
	/// </summary>
	/// <param name="obj">object to be compared.</param>
	/// <returns>true if attribute values are equal, false otherwise.</returns>
	public override bool Equals(object obj)
	{
		// Equality compares values, and GetHashCode below hashes the same values, so two equal
		// borders hash alike in a dictionary or set.
		return obj is TelvarenBorder && (TelvarenBorder)obj == this;
	}

	/// <summary>
	/// returns the hash code of this object.
	/// </summary>
	/// <returns>the hash code.</returns>
	public override int GetHashCode()
	{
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

	/// <summary>
	/// returns the border's effect.
	/// </summary>
	public TelvarenBorderEffect Effect
	{
		get { return _effect;}
		set { _effect = value;}
	}

	/// <summary>
	/// returns the border's shape. This describes how the layer is to be bounded with this border.
	/// </summary>
	public TelvarenBorderShape Shape
	{
		get { return _shape;}
		set { _shape = value;}
	}

	/// <summary>
	/// returns the border's line size (thickness). Lines are drawn centered along the layer's
	/// outer edge.
	/// </summary>
	public int Size
	{
		get { return _size;}
		// Same clamp as the constructor: Size = -3 stores 0.
		set { _size = value<0?0:value;}
	}

	/// <summary>
	/// returns the border's margin, that is, the inner space between the border's edge and the
	/// layer's alignment rectangle.
	/// </summary>
	public int Margin
	{
		get { return _margin;}
		set { _margin = value<0?0:value;}
	}

	/// <summary>
	/// returns the border's indent size, that is, the amount of space around the border's
	/// edge on the outside, to be left unpainted.
	/// </summary>
	public int IndentSize
	{
		get { return _indentSize;}
		set { _indentSize = value<0?0:value;}
	}

	/// <summary>
	/// returns whether the border is to be drawn with its border rectangle inset 1 pixel, or not.
	/// </summary>
	public bool Inset
	{
		get { return _inset;}
		set { _inset = value;}
	}

	/// <summary>
	/// returns the total of the indent size and the line size.
	/// </summary>
	public int TotalSize { get { return _indentSize+_size;}}

	/// <summary>
	/// builds a string from the border attributes.
	/// </summary>
	/// <returns>string with text describing the border.</returns>
	public override string ToString()
	{
		// The order is shape, effect, size, indent, margin, inset, for example "RoundRectangle,
		// DropShadow, 6, 4, 4, False".
		return 
			_shape+", "+
			_effect+", "+
			_size+", "+
			_indentSize+", "+
			_margin+", "+
			_inset;
	}
}
}
