using System;

namespace Cognex.Telvaren.Drawing
{
/// <summary>
/// This class describes decoration to be applied to elements drawn in a view or a 
/// layer in a view, for example, a glow color or drop shadow.
/// </summary>
	
[global::CoverageExclude]


	[global::Cognex.Telvaren.Serialization.TelvarenSerializableAttribute]
public class TelvarenDecoration
{
	/// <summary>
	/// true if the decoration's drop shadow is enabled, false otherwise.
	/// </summary>
	private bool _bDropShadow;

	/// <summary>
	/// the glow color.
	/// </summary>
	private System.Drawing.Color _glowColor;

	/// <summary>
	/// the glow size.
	/// </summary>
	private int _glowSize;

	/// <summary>
	/// the decoration's drop shadow
	/// </summary>
	public bool DropShadow
	{
		get { return _bDropShadow;}
		set { _bDropShadow = value;}
	}

	/// <summary>
	/// the decoration's glow color.
	/// </summary>
	public System.Drawing.Color GlowColor
	{
		get { return _glowColor;}
		set { _glowColor = value;}
	}

    /// <summary>
    /// the decoration's glow color.
    /// </summary>
    public TelvarenColor TelvarenGlowColor
    {
        // Converts through the packed ARGB int, so alpha and all three channels carry across in
        // both directions.
        get { return new TelvarenColor(_glowColor.ToArgb()); }
        // Colours set this way lose any known-colour name that System.Drawing.Color carries.
        set { _glowColor = System.Drawing.Color.FromArgb(value.Argb); }
    }

    /// <summary>
	/// the decoration's glow size.
	/// </summary>
	public int GlowSize
	{
		get { return _glowSize;}
		// Negative glow sizes are stored as 0.
		set { _glowSize = Math.Max(0,value);}
	}

	/// <summary>
	/// constructs a TelvarenDecoration with no glow color and no drop shadow.
	/// </summary>
	public TelvarenDecoration()
	{
		// Transparent means no glow; ToString reports "NoGlow" whenever alpha is 0.
		_glowColor = System.Drawing.Color.Transparent;
		// The glow size stays 4 even with no glow colour, so setting a colour alone enables a glow
		// of size 4.
		_glowSize = 4;
		_bDropShadow = false;
	}

	/// <summary>
	/// constructs a TelvarenDecoration with the provided values of drop shadow, glow color and glow size.
	/// </summary>
	/// <param name="bDropShadow">true if decoration enables a drop shadow, false otherwise.</param>
	/// <param name="glowColor">the color of the glow.</param>
	/// <param name="glowSize">the size of the glow. The value is bounded to >=0.</param>
	public TelvarenDecoration(bool bDropShadow, System.Drawing.Color glowColor, int glowSize)
	{
		_bDropShadow = bDropShadow;
		_glowColor = glowColor;
		_glowSize = Math.Max(0, glowSize);
	}

	/// <summary>
	/// constructs a TelvarenDecoration with the same values of drop shadow, glow color and glow size as the given TelvarenDecoration.
	/// </summary>
	/// <param name="other">the TelvarenDecoration object whose values are to be copied.</param>
	public TelvarenDecoration(TelvarenDecoration other)
	{
		_bDropShadow = other._bDropShadow;
		_glowColor = other._glowColor;
		// Clamped again even though the source value is already non-negative.
		_glowSize = Math.Max(0, other._glowSize);
	}

	/// <summary>
	/// constructs a TelvarenDecoration with no glow color and no drop shadow.
	/// </summary>
	public static TelvarenDecoration Default
	{
		// Builds a new instance on every read, so a caller changing it cannot change the default
		// seen by others.
		get { return new TelvarenDecoration();}
	}

	/// <summary>
	/// true if two TelvarenDecorations have the same attribute values, false otherwise.
	/// </summary>
	/// <param name="a">decoration to be compared.</param>
	/// <param name="b">decoration to be compared.</param>
	/// <returns>true if the attribute values are equal, false otherwise.</returns>
	public static bool operator==(TelvarenDecoration a, TelvarenDecoration b)
	{
		// The casts to object avoid recursing into this operator.
		if ((object)a == null)
			return (object)b == null;
		if ((object)b == null)
			return false;

		return 
			a.DropShadow == b.DropShadow &&
			a.GlowColor == b.GlowColor &&
			a.GlowSize == b.GlowSize;
	}

	/// <summary>
	/// true if the given TelvarenDecoration does not have the same attribute values as this one, false otherwise.
	/// </summary>
	/// <param name="a">decoration to be compared.</param>
	/// <param name="b">decoration to be compared.</param>
	/// <returns>true if values are not equal, false otherwise.</returns>
	public static bool operator!=(TelvarenDecoration a, TelvarenDecoration b)
	{
		return !(a==b);
	}

	/// <summary>
	/// true if the given object is a TelvarenDecoration with the same attribute values, false otherwise.
	/// </summary>
	/// <param name="obj">object to be compared.</param>
	/// <returns>true if attribute values are equal, false otherwise.</returns>
	public override bool Equals(object obj)
	{
		// Equal decorations also hash alike, since GetHashCode uses the same attribute values.
		return obj is TelvarenDecoration && (TelvarenDecoration)obj == this;
	}

	/// <summary>
	/// returns the hash code of this object.
	/// </summary>
	/// <returns>the hash code.</returns>
	public override int GetHashCode()
	{
		return _bDropShadow.GetHashCode() ^ _glowColor.GetHashCode() ^ _glowSize.GetHashCode();
	}

	/// <summary>
	/// returns a string with all attribute values.
	/// </summary>
	/// <returns>string with text describing decoration.</returns>
	public override string ToString()
	{
		return 
			(_bDropShadow?"Drop, ":"NoDrop, ")+
			(_glowColor.A==0?"NoGlow, ":GlowColor+", ")+
			_glowSize;
	}
}
}
