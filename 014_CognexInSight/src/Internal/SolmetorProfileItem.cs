namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Represents a single profile data element.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public sealed class SolmetorProfileItem
  {
    /// <summary>
    /// Fixed field width handed to ReadString when reading the text fields of an entry.
    /// </summary>
    private const int PROFILE_EXPR_LEN = 50;
    private const int PROFILE_TAG_LEN = 10;
    /// <summary>
    /// Depth value that marks an item with no run-time dependencies; NoDependencies compares
    /// against it exactly.
    /// </summary>
    private const int PROFILE_NO_DEPENDENCIES_DEPTH = 10000;

    // Profile sentinel values:
    private const int PROFILE_NORUN = 0;
    private const int PROFILE_INVALID = 1;
    private const int PROFILE_NUMERIC = 2;
    private const int PROFILE_OTHER = 3;
    /// <summary>
    /// High bit of the type byte, carried as a flag beside the type code. For example, byte 130
    /// gives type code 2 with Complex set.
    /// </summary>
    private const int PROFILE_COMPLEX = 128;

    private int m_Row;
    private int m_Column;
    private int m_MSec;
    private int m_USec;
    private bool m_Enabled;
    private ProfileItemType m_Type;
    private bool m_Complex;
    private float m_Value;
    private int m_Depth;
    private string m_Expression;
    private string m_Tag;

    /// <summary>
    /// Initializes a new instance of the SolmetorProfileItem class.
    /// </summary>
    /// <param name="row">The row of the profile item in the profile table.</param>
    /// <param name="col">The column of the profile item in the profile table.</param>
    public SolmetorProfileItem(int row, int col)
    {
      m_Row = row;
      m_Column = col;
    }

    /// <summary>
    /// Reads a binary file data
    /// </summary>
    /// <param name="br">reader</param>
    /// <param name="flags">flags that determine how to ready the profile data</param>
    /// <param name="row">min expected row</param>
    /// <param name="col">min expected column</param>
    public void ReadBinary(IspReader br, int flags, int row, int col)
    {
        // Every field is read whatever the flags, so the reader always moves past one whole entry
        // and the next entry starts aligned. The read order is the stream layout and must not
        // change.
        int msec = br.ReadInt32();
        // Unsigned 16-bit value widened to int, so it is always in 0..65535.
        int usec = br.ReadUInt16();
        bool enabled = br.ReadByte() == 1 ? true : false;
        byte type = br.ReadByte();
        float val = br.ReadSingle();
        int depth = br.ReadInt32();
        string expression = br.ReadString(PROFILE_EXPR_LEN);
        string tag = br.ReadString(PROFILE_EXPR_LEN);

        // Flags 1 is a full load. It sets the table position, the type with the complex bit split
        // out, and both text fields.
        if (flags == 1)
        {
            // Here the row and column come from the caller, replacing the ones given to the
            // constructor.
            m_Row = row;
            m_Column = col;
            m_MSec = msec;
            m_USec = usec;
            m_Enabled = enabled;
            m_Type = (ProfileItemType)(type &
                ~PROFILE_COMPLEX);
            m_Complex = (type & PROFILE_COMPLEX) != 0;
            m_Value = val;
            m_Depth = depth;
            m_Expression = expression;
            m_Tag = tag;
        }
        else if (flags == 2)
        {
            // Flags 2 refreshes only the dependency depth; every other decoded field is dropped.
            m_Depth = depth;
        }
        else
        {
            // Any other flags value refreshes timing, enabled state and type only. Row, column,
            // depth, text and the complex flag keep their earlier values.
            m_MSec = msec;
            m_USec = usec;
            m_Enabled = enabled;
            m_Type = (ProfileItemType)(type & ~PROFILE_COMPLEX);
            if ((type & ~PROFILE_COMPLEX) == PROFILE_NUMERIC) m_Value = val;
        }
    }

    /// <summary>
    /// Resets the per-run data before new timing arrives. Enabled goes back to true. Row, column,
    /// depth, expression, tag and m_Complex are kept.
    /// </summary>
    internal void ClearData()
    {
      // keep only the complex bit of the type.
      m_Type &= (ProfileItemType)PROFILE_COMPLEX;
      m_Type &= m_Type;
      m_MSec = 0;
      m_USec = 0;
      m_Enabled = true;
      m_Value = 0;
    }

    /// <summary>
    /// Get the row of the profile item in the profile table.
    /// </summary>
    public int Row
    {
      get{return m_Row;}
    }

    /// <summary>
    /// Get the the column of the profile item in the profile table.
    /// </summary>
    public int Column
    {
      get{return m_Column;}
    }
    
    /// <summary>
    /// Get the time in milliseconds for the execution of the item.
    /// </summary>
    public double Time 
    { 
      // Combines whole milliseconds with the microsecond part, so 12 ms and 345 us give 12.345.
      get{ return m_MSec + m_USec/1000.0;} 
    }

    /// <summary>
    /// Get the dependency depth of the cell or expression.
    /// </summary>
    /// <remarks>
    /// The longer the evaluation chain (i.e. the more dependencies), the deeper is the expression
    /// or cell. For instance, if you have cell 'C1' in your spreadsheet, and two other cells that
    /// refer to 'C1' (e.g. A1 = 'C1' and A2 = '=C1' are cell formulas), then cell 'C1' must be
    /// evaluated earlier than the formulas of the two cells A1 and A2. When you sort the cells and 
    /// expressions (cell formulas) by depth, the (sub-)job will be evaluated in the right order
    /// of the cells.
    /// <para>
    /// This property is rarely used for diagnostic and tuning purposes.
    /// </para>
    /// </remarks>
    public int Depth
    {
      get{return m_Depth;}
    }

    /// <summary>
    /// Get a value indicating whether the cell or expression are enabled.   
    /// </summary>
    public bool Enabled
    {
      get{return m_Enabled;}
    }

    /// <summary>
    /// Get the value of the profiled cell or expression.
    /// </summary>
    public float Value
    {
      get {return m_Value;} 
    }

    /// <summary>
    /// Get the cell tag or expression of the profiled item.
    /// </summary>
    /// <remarks>
    /// Expressions are written as human-readable ASCII (like formulas in spreadsheets).
    /// </remarks>
    public string Expression
    {
      get{return m_Expression;}
    }

    /// <summary>
    /// Returns whether the expression is complex.
    /// </summary>
    /// <remarks>
    /// Complex expressions are blocks (i.e. composed of a complex piece of code), and they are
    /// evaluated as a single cell.
    /// </remarks>
    public bool Complex
    {
      get{return m_Complex;}
    }

    /// <summary>
    /// Get a value indicating whether the cell or expression did not run.
    /// </summary>
    /// <remarks>
    /// Cells and expressions that did not run have false conditions associated with scripts
    /// or formulas (such as 'IF'). This value always returns False when the item type 
    /// is ProfileItemType.Other.
    /// </remarks>
    /// <seealso cref="ProfileItemType"/>
    public bool NoRun
    {
      get{return m_Type == ProfileItemType.NoRun;}
    }

    /// <summary>
    /// Get a value indicating whether the cell or expression is invalid.
    /// </summary>
    public bool NotValid
    {
      get{return m_Type == ProfileItemType.Invalid;}
    }

    /// <summary>
    /// Get a value indicating whether the cell or expression has no dependencies at run time.
    /// </summary>
    public bool NoDependencies
    {
      get{return m_Depth == PROFILE_NO_DEPENDENCIES_DEPTH;}
    }
  }
}
