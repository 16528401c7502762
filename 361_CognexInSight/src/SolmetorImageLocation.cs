using Cognex.InSight.Internal;
using System;
using System.Diagnostics;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
  /// <summary>
  /// The SolmetorImageLocation struct represents a single pixel location in an image.
  /// </summary>
  /// <remarks>
  /// SolmetorImageLocation is a struct that represents the row and column coordinate of a single
  /// pixel in an image.
  /// </remarks>
  [Guid("28868491-959F-45EE-AC65-D84A1E2A45B7")]
  [Serializable]
  [DebuggerStepThrough]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public struct SolmetorImageLocation
  {
    /// <summary>
    /// Stored as float; sub-pixel values are kept, with float precision.
    /// </summary>
    private float row;
    private float column;

    #region Public Fields

    /// <summary>
    /// A location containing NaN's in both the row and column coordinates.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static readonly SolmetorImageLocation NaN = new SolmetorImageLocation(Single.NaN, Single.NaN);
    #endregion

    #region Public Constructors
    /// <summary>
    /// Initialize an image location using row and column coordinates.
    /// </summary>
    /// <param name="row">The image Row containing the image location represented by the object</param>
    /// <param name="column">The image Column containing the image location represented by the object</param>
    public SolmetorImageLocation(float row, float column)
    {
      this.row = row;
      this.column = column;
    }


    /// <summary>
    ///  Initialize an image location using row and column coordinates.
    /// </summary>
    /// <param name="row">The image Row containing the cell represented by the object</param>
    /// <param name="column">The image Column containing the cell represented by the object</param>
    public SolmetorImageLocation(double row, double column)
      : this()
    {
      // Narrowing to float can round large or very precise doubles; reading back does not restore
      // the double.
      this.row = (float)row;
      this.column = (float)column;
    }


    /// <summary>
    ///  Initialize an image location from another image location.
    /// </summary>
    /// <param name="location">The image location to clone.</param>
    public SolmetorImageLocation(SolmetorImageLocation location)
      : this()
    {
      this.row = location.Row;
      this.column = location.Column;
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Calling this method will set the Column and Row simultaneously
    /// </summary>
    /// <param name="row">New value for the row.</param>
    /// <param name="column">New value for the column.</param>
    public void Set(float row, float column)
    {
      this.row = row;
      this.column = column;
    }

    /// <summary>
    /// Calling this method will set the Column and Row simultaneously
    /// </summary>
    /// <param name="row">New value for the row.</param>
    /// <param name="column">New value for the column.</param>    
    public void Set(double row, double column)
    {
      this.row = (float)row;
      this.column = (float)column;
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Returns the current Row of the image location
    /// </summary>
    public float Row
    {
      get
      {
        return row;
      }
      set
      {
        row = value;
      }
    }

    /// <summary>
    /// Returns the current Column of the image location
    /// </summary>
    public float Column
    {
      get
      {
        return column;
      }
      set
      {
        column = value;
      }
    }
    #endregion

    #region Boolean Operators
    /// <summary>
    /// Test whether this location is equal to another object.
    /// </summary>
    /// <param name="obj">The object to compare against.  Only another SolmetorImageLocation
    /// can compare equal.</param>
    /// <returns>A value indicating whether the two objects are equal.</returns>
    public override bool Equals(object obj)
    {
      if (obj is SolmetorImageLocation)
      {
        // Exact float comparison with no tolerance; values differing by rounding are unequal.
        if (((SolmetorImageLocation)obj).Row == this.Row)
          return ((SolmetorImageLocation)obj).Column == this.Column;
        return false;
      }
      else
        // Locations are not to be really compared to other types.
        return false;
    }

    /// <summary>
    /// Overloading of the equality operator.  
    /// </summary>
    /// <remarks>
    /// This exists to supplement the inherited 
    /// Object.Equals test.  This is a faster test because it doesn't require boxing the
    /// left and right objects.
    /// </remarks>
    /// <param name="left">The left operator of the comparison to test</param>
    /// <param name="right">The right operator of the comparison to test</param>
    /// <returns>A value indicating whether the two objects are equal.</returns>
    public static bool operator ==(SolmetorImageLocation left, SolmetorImageLocation right)
    {
      return left.Row == right.Row && left.Column == right.Column;
    }

    /// <summary>
    /// Overloading of the inequality operator.  
    /// </summary>
    /// <remarks>
    /// This exists to supplement the inherited 
    /// Object.Equals test.  This is a faster test because it doesn't require boxing the
    /// left and right objects.
    /// </remarks>
    /// <param name="left">The left operator of the comparison to test</param>
    /// <param name="right">The right operator of the comparison to test</param>
    /// <returns>A value indicating whether the two objects are not equal.</returns>
    public static bool operator !=(SolmetorImageLocation left, SolmetorImageLocation right)
    {
      // Written as the exact negation of ==, so both always agree, including false for any NaN
      // coordinate.
      return left.Row != right.Row || left.Column != right.Column;
    }

    /// <summary>
    /// Converts to a drawing point
    /// </summary>
    /// <param name="rhs">The image location to convert.</param>
    /// <returns>A drawing point</returns>
    public static implicit operator PointF(SolmetorImageLocation rhs)
    {
      // PointF is X-then-Y, so column maps to X and row to Y; the reverse conversion swaps them
      // back.
      return new PointF(rhs.Column, rhs.Row);
    }

    /// <summary>
    /// Converts a drawing point to this object
    /// </summary>
    /// <param name="rhs">The drawing point to convert.</param>
    /// <returns>A new SolmetorImageLocation object.</returns>
    public static implicit operator SolmetorImageLocation(PointF rhs)
    {
      return new SolmetorImageLocation(rhs.Y, rhs.X);
    }
    #endregion
    #region Private Implementation
    /// <summary>
    /// Returns a hash for the location.  This allows the location to be used as
    /// a key for hashtables.
    /// </summary>
    /// <returns>A hash value for the location.</returns>
    public override int GetHashCode()
    {
      // Equal locations always hash equally. Swapping row and column gives the same hash, because
      // XOR is symmetric.
      return row.GetHashCode() ^ column.GetHashCode();
    }

    /// <summary>
    /// Returns a normalized string representation of the location.
    /// </summary>
    /// <remarks>
    /// The string returned by this method will be in the format {Row=#,Column=#},
    /// regardless of how the location object was constructed.
    /// </remarks>
    /// <returns>A string representation of the image location.</returns>
    public override string ToString()
    {
      // The invariant culture keeps the decimal separator '.' whatever the thread culture is.
      return "{Row=" + Row.ToString(CultureInfo.InvariantCulture) + ",Column=" + Column.ToString(CultureInfo.InvariantCulture) + "}";
    }
    #endregion
  }
}
