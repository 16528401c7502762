/*
 * Builds a name-to-value table of the state flags a type declares: the public static Int64 fields
 * whose names start with "Sf", including those inherited through FlattenHierarchy. Keys have the
 * "Sf" prefix removed, so a field SfVisible is looked up as "Visible". The table is filled once in
 * the constructor and is only read afterwards, through the indexer, the Names and Flags snapshots,
 * or the ICollection members that pass through to the underlying Hashtable.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Cognex.InSight.Controls.Display.Internal
{
  public class StateFlagsCollection : ICollection
  {
    #region Constructors

    /// <summary>
    /// Reads each field's value with GetValue(null), which works because only static fields are
    /// selected; Hashtable.Add throws if two selected fields produce the same key.
    /// </summary>
    public StateFlagsCollection(Type objType)
    {
      _sf = new Hashtable(23);
      FieldInfo[] fields = objType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
      foreach (FieldInfo fi in fields)
      {
        if (fi.Name.StartsWith("Sf") && fi.FieldType == typeof(Int64))
        {
          _sf.Add(fi.Name.Substring(2), (Int64)fi.GetValue(null));
        }
      }
    }
    #endregion Constructors

    #region Properties

    /// <summary>
    /// Takes the name without its "Sf" prefix and returns 0 for an unknown name, so a missing flag
    /// reads the same as a flag with no bits set.
    /// </summary>
    public Int64 this[string statename]
    {
      get
      {
        object o = _sf[statename];
        if (o != null)
        {
          return (Int64)o;
        }
        else
        {
          return 0;
        }
      }
    }

    /// <summary>
    /// Returns a new array on each call; its order is the Hashtable's and is not alphabetical or
    /// declaration order.
    /// </summary>
    public string[] Names
    {
      get
      {
        int size = _sf.Keys.Count;
        int n = 0;
        string[] strings = new string[size];
        foreach (string name in _sf.Keys)
        {
          strings[n++] = name;
        }

        return strings;
      }
    }

    /// <summary>
    /// Snapshot of the flag values as a new array; for an unchanged Hashtable, Keys and Values
    /// enumerate in matching order, so Flags[i] belongs to Names[i].
    /// </summary>
    public long[] Flags
    {
      get
      {
        int size = _sf.Values.Count;
        int n = 0;
        long[] longs = new long[size];
        foreach (long flag in _sf.Values)
        {
          longs[n++] = flag;
        }

        return longs;
      }
    }

    #endregion Properties

    #region ICollection Members

    public bool IsSynchronized
    {
      get { return _sf.IsSynchronized; }
    }

    public int Count
    {
      get { return _sf.Count; }
    }

    public void CopyTo(Array array, int index)
    {
      _sf.CopyTo(array, index);
    }

    #endregion

    #region ICollection Members

    public object SyncRoot
    {
      get { return _sf.SyncRoot; }
    }

    /// <summary>
    /// Enumerates DictionaryEntry items holding the stripped name and its Int64 value, as CopyTo
    /// does.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
      return _sf.GetEnumerator();
    }
    #endregion

    #region Fields

    private readonly Hashtable _sf;

    #endregion Fields
  }
}
