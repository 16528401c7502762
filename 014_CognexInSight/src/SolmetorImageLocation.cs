namespace Cognex.InSight
{
  using System;
  using System.Runtime.InteropServices;
  using System.Diagnostics;
  using System.ComponentModel;
  using System.Drawing;
  using System.Globalization;

  ///<summary>
  /// A structure that defines a pixel location in an image.
  ///</summary>
  ///<remarks>
  ///<para>
  /// A <see cref="SolmetorImageLocation"/> contains a row and column. The values of row and
  /// column are expressed in single-precision floats. Conversion between a Point or a PointF
  /// and a SolmetorImageLocation can result in a loss of precision.
  ///</para>
  ///</remarks>
  [Guid ("28868491-959F-45EE-AC65-D84A1E2A45B7")]
  [Serializable]
  [DebuggerStepThrough]
  public struct SolmetorImageLocation
  {
    /// <summary>
    /// A location that indicates a value that is not a number (NaN)
    /// </summary>
    [EditorBrowsable (EditorBrowsableState.Never)]
    public static readonly SolmetorImageLocation NaN = new SolmetorImageLocation (float.NaN, float.NaN);

    private float row;
    private float column;

    public SolmetorImageLocation (float row, float column)
    {
      this.row    = row;
      this.column = column;
    }

    public SolmetorImageLocation (double row, double column)
    {
      this.row    = (float) row;
      this.column = (float) column;
    }

    public SolmetorImageLocation (SolmetorImageLocation location)
    {
      this.row    = location.Row;
      this.column = location.Column;
    }

    public void Set (float row, float column)
    {
      this.row = row;
      this.column = column;
    }
    
    public void Set (double row, double column)
    {
      this.row    = (float) row;
      this.column = (float) column;
    }

    public float Row
    {
    [DebuggerStepThrough]
      get
      {
        return this.row;
      }
      set
      {
        this.row = value;
      }
    }

    public float Column
    {
      [DebuggerStepThrough]
      get
      {
        return this.column;
      }
      set
      {
        this.column = value;
      }
    }

    public override bool Equals(object obj)
    {
      if (obj is SolmetorImageLocation)
      {
        SolmetorImageLocation rhs = (SolmetorImageLocation)obj;
        return this.Row == rhs.Row && this.Column == ((SolmetorImageLocation)obj).Column;
      }

      return false;
    }

    public static bool operator ==(SolmetorImageLocation left, SolmetorImageLocation right)
    {
      // NaN never compares equal, so NaN is not equal to itself under == or Equals.
      return left.Row == right.Row && left.Column == right.Column;
    }

    public static bool operator !=(SolmetorImageLocation left, SolmetorImageLocation right)
    {
      return left.Row != right.Row || left.Column != right.Column;
    }

    public static implicit operator PointF (SolmetorImageLocation rhs)
    {
      // PointF uses X for column and Y for row, so the fields are swapped when converting either
      // way.
      return new PointF (rhs.Column, rhs.Row);
    }

    public static implicit operator SolmetorImageLocation (PointF rhs)
    {
      return new SolmetorImageLocation (rhs.Y, rhs.X);
    }

    public override int GetHashCode()
    {
      return row.GetHashCode () ^ column.GetHashCode ();
    }

    public override string ToString()
    {
      // The invariant culture keeps the decimal separator fixed whatever the device's regional
      // settings are.
      return "{Row=" + Row.ToString (CultureInfo.InvariantCulture) +
          ",Column=" + Column.ToString (CultureInfo.InvariantCulture) + "}";
    }
  }
}
