using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight
{
  /// <summary>
  /// Provides a complete definition of a spreadsheet, including index and name.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [Browsable(false)]
  [ComVisible(false)]
  [Serializable()]
  public struct SolmetorSheetDefinition
  {
    /// <summary>
    /// Null in Default, because that instance is built without a constructor; every constructor
    /// stores an empty string instead of null.
    /// </summary>
    private string mName;
    private int mIndex;

    /// <summary>
    /// A cell address notation sheet reference for an undefined sheet.
    /// </summary>
    static public SolmetorSheetDefinition Undefined
    {
      get
      {
        return sUndefined;
      }
    }

    /// <summary>
    /// Returns the default spreadsheet for use in non-multisheet cases.
    /// </summary>
    static public SolmetorSheetDefinition Default
    {
      get
      {
        return sDefault;
      }
    }

    /// <summary>
    /// The layout for the sensor property sheet.
    /// </summary>
    static public SolmetorSheetDefinition PropertySheet
    {
      get
      {
        // The same value as Undefined, index -1 with an empty name, so the two compare equal.
        return sUndefined;
      }
    }

    /// <summary>
    /// Construct a sheet definition from a camera index and a name.
    /// </summary>
    /// <param name="index">The camera index for the sheet</param>
    /// <param name="name">The name for the sheet</param>
    public SolmetorSheetDefinition(int index, string name)
    {
      mIndex = index;
      mName = name ?? string.Empty;
    }

    /// <summary>
    /// Construct a sheet definition from a sheet info object.
    /// </summary>
    public SolmetorSheetDefinition(SolmetorSheetInfo info)
    {
      if (info != null)
      {
        mIndex = info.SheetIndex;
        mName = info.SheetName ?? string.Empty;
      }
      else
      {
        mIndex = 0;
        mName = string.Empty;
      }
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">The sheet definition to copy.</param>
    public SolmetorSheetDefinition(SolmetorSheetDefinition other)
    {
      mIndex = other.mIndex;
      mName = other.mName;
    }

    /// <summary>
    /// The name associated with this sheet, such as "Sheet1".
    /// </summary>
    public string Name
    {
      get { return mName; }
      // Null is stored as an empty string, so Name is never null after any assignment.
      set { mName = value ?? string.Empty; }
    }

    /// <summary>
    /// The index associated with this sheet.  The index is a zero based number.
    /// </summary>
    public int Index
    {
      get { return mIndex; }
      private set { mIndex = value; }
    }

    public int CameraIndex
    {
      get { return Index; }
    }

    /// <summary>
    /// Value comparison for sheet definitions.
    /// </summary>
    /// <param name="obj">Something to compare to this:</param>
    /// <returns>
    /// true if this definition has the same camera index and sheet name.
    /// </returns>
    public override bool Equals(object obj)
    {
      // Only an exact SolmetorSheetDefinition compares equal; a boxed object of another type never
      // does.
      if (obj == null || obj.GetType() != typeof(SolmetorSheetDefinition))
      {
        return false;
      }
      SolmetorSheetDefinition o = (SolmetorSheetDefinition)obj;
      if (mIndex != o.Index)
      {
        return false;
      }
      else if (mName == null)
      {
        return o.Name == null;
      }
      else
      {
        // Names match without regard to case, so "Sheet1" and "SHEET1" with the same index are
        // equal.
        return mName.Equals( o.Name , StringComparison.InvariantCultureIgnoreCase ); 
      }
    }

    /// <summary>
    /// Hash function for the sheet definition.  It will generate the same hash if the
    /// two definitions compare equal.
    /// </summary>
    /// <returns>
    /// a hash based on the name and index.
    /// </returns>
    public override int GetHashCode()
    {
      // Hashing the name with the same invariant ignore-case comparer keeps names differing only
      // in case on the same hash, matching the case-insensitive Equals.
      return StringComparer.InvariantCultureIgnoreCase.GetHashCode(Name ?? string.Empty) + Index;
    }

    /// <summary>
    /// Returns true if the two definitions are equal.
    /// </summary>
    /// <remarks>
    /// See Equals.
    /// </remarks>
    public static bool operator ==(SolmetorSheetDefinition a, SolmetorSheetDefinition b)
    {
      return a.Equals(b);
    }

    /// <summary>
    /// Returns true if the two definitions are not equal.
    /// </summary>
    /// <remarks>
    /// See Equals.
    /// </remarks>
    public static bool operator !=(SolmetorSheetDefinition a, SolmetorSheetDefinition b)
    {
      return !a.Equals(b);
    }

    private static readonly SolmetorSheetDefinition sUndefined = new SolmetorSheetDefinition(-1, string.Empty);
    /// <summary>
    /// Index 0 with a null name; equal to a definition with index 0 only when that one's name is
    /// also null.
    /// </summary>
    private static readonly SolmetorSheetDefinition sDefault = new SolmetorSheetDefinition();
  }
}
