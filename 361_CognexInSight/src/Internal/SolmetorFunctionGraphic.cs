namespace Cognex.InSight.Internal
{
using System;

using Cognex.InSight.Graphic;

/// <summary>
/// Our custom class pertaining to function graphics.
/// </summary>
[Serializable]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class SolmetorFunctionGraphic
{
	private readonly int m_Index;
	private int m_Type;
	private int m_FixStart;
	private int m_AuxFix;
	private int m_EditStart;
	private int m_EditEnd;
	private int m_HiLtStart;
	private int m_HiLtEnd;
	private short m_Attribute;
	private short m_Reserved;
	
	/// <summary>
	/// The index is given by the caller and is not read from the binary data.
	/// </summary>
	internal SolmetorFunctionGraphic(int index)
	{
		m_Index = index;
	}
	/// <summary>
	/// Gets the unique index of this function ID.
	/// </summary>
	public int Index => m_Index;
	
	/// <summary>
	/// Gets the starting text position (in function syntax) for an enum section.
	/// If this is the final position of the graphic, then the syntax will want to
	/// have the next enum placed at this index.
	/// </summary>
	public int EditStart => m_EditStart;

    /// <summary>
    /// Gets the ending text position (in function syntax) for an enum section
    /// </summary>
    public int EditEnd => m_EditEnd;

    /// <summary>
    /// Gets the starting text position (in function syntax) for a highlight section
    /// </summary>
    public int HighlightStart => m_HiLtStart;

    /// <summary>
    /// Gets the ending position (in function syntax) for a highlight section
    /// </summary>
    public int HighlightEnd => m_HiLtEnd;

    /// <summary>
    /// Gets the attribute bits associated with this graphic.
    /// </summary>
    public short Attribute => m_Attribute;

    /// <summary>
    /// Gets the meaning of the attribute.
    /// This is only valid if the graphic type is a normal region with Function.EditStart >= 0
    /// </summary>
    public SolmetorEditFlags EditFlags => (SolmetorEditFlags) (m_Attribute >> 4);

		
    /// <summary>
    /// Gets whether this graphic is a region, as opposed to an argument expression.
    /// </summary>
    public bool IsRegion => m_Type == 0x7d;

		
	internal void ReadBinary(System.IO.BinaryReader br)
	{
	    // Seven Int32 fields and two Int16 fields are read in this fixed order, 32 bytes per
	    // graphic. The order must match the resource layout, because the reader keeps no markers
	    // to resync.
	    m_Type = br.ReadInt32();
		m_FixStart = br.ReadInt32();
		m_AuxFix = br.ReadInt32();
		m_EditStart = br.ReadInt32();
		m_EditEnd = br.ReadInt32();
		m_HiLtStart = br.ReadInt32();
		m_HiLtEnd = br.ReadInt32();
		// EditFlags uses the attribute bits from bit 4 up; the low four bits are not part of the
		// flags.
		m_Attribute = br.ReadInt16();
		m_Reserved = br.ReadInt16();
	}

}
}
