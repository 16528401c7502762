using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Cognex.InSight.Internal;

namespace Cognex.InSight
{
  /// <summary>
  /// Defines sheet names for use with reading and writing cell addresses.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [Browsable(false)]
  [ComVisible(false)]
  public struct SolmetorSheetContext
  {
    /// <summary>
    /// Null only in a default-constructed context; every constructor substitutes an array.
    /// </summary>
    readonly SolmetorSheetDefinition[] mSheets;
    int mCurrentSheetIndex;
    /// <summary>
    /// Lazy cache of names built from mSheets; reset to null by every constructor.
    /// </summary>
    string[] mSheetNames;

    /// <summary>
    /// Construct a sheet context given the sheet structure and an index.
    /// </summary>
    /// <param name="defs">The sheet definitions of the context.</param>
    /// <param name="index">The index of the current sheet.</param>
    public SolmetorSheetContext(SolmetorSheetDefinition[] defs, int index)
    {
      this.mCurrentSheetIndex = index;
      // A null array becomes an empty one, which makes GetSheetFor treat the context as
      // single-sheet.
      this.mSheets = (defs == null) ?
        new SolmetorSheetDefinition[0] : defs;
      mSheetNames = null;
    }

    /// <summary>
    /// Construct a sheet context given the sheet structure with a default index of zero.
    /// </summary>
    /// <param name="defs">The sheet definitions of the context.</param>
    public SolmetorSheetContext(SolmetorSheetDefinition[] defs)
      : this(defs, 0)
    {
    }

    /// <summary>
    /// Construct a sheet context from sheet info objects and an index.
    /// </summary>
    /// <param name="sheetInfo">The sheet information to build the sheet definitions from.</param>
    /// <param name="index">The index of the current sheet.</param>
    public SolmetorSheetContext(SolmetorSheetInfo[] sheetInfo, int index)
    {
      int count = sheetInfo == null ? 0 : sheetInfo.Length;
      mSheets = new SolmetorSheetDefinition[count];
      for (int i = 0; i < mSheets.Length; ++i)
      {
        // A null entry becomes sheet 0 with an empty name, through the SolmetorSheetDefinition
        // constructor.
        mSheets[i] = new SolmetorSheetDefinition(sheetInfo[i]);
      }
      mCurrentSheetIndex = index;
      mSheetNames = null;
    }

    /// <summary>
    /// Copy constructor which sets the index to a specific value.
    /// </summary>
    /// <param name="other">Other sheet context from which to copy the sheet information</param>
    /// <param name="index">New index</param>
    public SolmetorSheetContext(SolmetorSheetContext other, int index)
    {
      // The array is shared with the other context, not copied; the name cache is rebuilt on
      // demand.
      mSheets = other.mSheets;
      mCurrentSheetIndex = index;
      mSheetNames = null;
    }

    /// <summary>
    /// Construct a sheet context with a specific index and no sheet definitions.
    /// </summary>
    /// <param name="index">The index of the current sheet.</param>
    public SolmetorSheetContext(int index)
      : this((SolmetorSheetDefinition[])null, index)
    {
    }

    /// <summary>
    /// Get or set the index of the current sheet in this context
    /// </summary>
    public int CurrentSheetIndex
    {
      get
      {
        return mCurrentSheetIndex;
      }
      set
      {
        mCurrentSheetIndex = value;
      }
    }

    /// <summary>
    /// Get the current sheet defined by the current index in this context.
    /// </summary>
    public SolmetorSheetDefinition CurrentSheet
    {
      get
      {
        return GetSheetFor(mCurrentSheetIndex);
      }
    }

    /// <summary>
    /// Get the array of sheets defined in this context.
    /// </summary>
    public SolmetorSheetDefinition[] Sheets
    {
      get
      {
        return mSheets;
      }
    }

    /// <summary>
    /// Get the array of names defined in this context.
    /// </summary>
    public string[] SheetNames
    {
      get
      {
        // The cache is written into this struct instance. Copies, including the static
        // single-sheet context returned by value, each rebuild their own.
        if (mSheetNames == null)
        {
          int count = this.mSheets != null ? this.mSheets.Length : 0;
          this.mSheetNames = new string[count];
          for (int i = 0; i < count; ++i)
          {
            mSheetNames[i] = mSheets[i].Name;
          }
        }
        return mSheetNames;
      }
    }

    /// <summary>
    /// Returns true if this sheet context represents a multi-sheet job.  Returns
    /// false if the context has only 0 or 1 sheets.
    /// </summary>
    public bool IsMultiSheetContext
    {
      get
      {
        return mSheets != null && mSheets.Length > 1;
      }
    }

    /// <summary>
    /// Locate the sheet definition whose index matches the one given and return
    /// it, if available in the context.
    /// </summary>
    /// <remarks>
    /// If the context does not have any sheet definitions, then it will return what
    /// appears to be a single default sheet.  This behavior is required for
    /// compatibility with an embedded SolmetorCellLocation in the logging system.
    /// </remarks>
    /// <param name="index">A sheet index.</param>
    /// <returns>The sheet definition for the given index, or undefined if it does
    /// not exist.</returns>
    public SolmetorSheetDefinition GetSheetFor(int index)
    {
      // The first sheet whose index matches wins, so duplicate indexes resolve to the earlier
      // entry.
      if (mSheets != null && this.mSheets.Length > 0)
      {
        foreach (SolmetorSheetDefinition def in mSheets)
        {
          if (def.Index == index)
          {
            return def;
          }
        }

        // Not found, return undefined.
        return SolmetorSheetDefinition.Undefined;
      }
      else if (index != 0)
      {
        // Caller has ambitions to evaluate something in a non-existent sheet.
        // Send back undefined.
        return SolmetorSheetDefinition.Undefined;
      }

      // Send back a default sheet.
      return SolmetorSheetDefinition.Default;
    }

    /// <summary>
    /// Get a context containing a single, default sheet.
    /// </summary>
    public static SolmetorSheetContext SingleSheetContext
    {
      get
      {
        return sSingleSheetContext;
      }
    }

    /// <summary>
    /// Default-constructed, so it has no sheets and current index 0.
    /// </summary>
    private static readonly SolmetorSheetContext sSingleSheetContext =
      new SolmetorSheetContext();
  }
}
