using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using System.Runtime.Serialization;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// A dictionary keyed by strings.
  /// </summary>
  [Serializable]
  [ComVisible(false)]
  [Guid("7EF19993-517E-450b-A4BE-BCA3C11790B8")]
  public class SolmetorDictionary : MarshalByRefObject, IEnumerable, ISerializable, ISolmetorTagData, ICloneable
  {
    /// <summary>
    /// A list instead of a hash table keeps insertion order (which is also write order) and uses
    /// little memory for the few keys a tag holds; lookups are linear scans.
    /// </summary>
    private readonly List<KeyValuePair> mKeyValuePairs = new List<KeyValuePair>(1);
    /// <summary>
    /// Shared by all instances and grows without bound; access is guarded by locking the list itself.
    /// </summary>
    private static readonly List<string> _stringCache = new List<string>(10);

    private class KeyValuePair
    {
      public KeyValuePair(string key, object value)
      {
        Key = key;
        Value = value;
      }

      public string Key { get; private set; }
      public object Value { get; set; }
    }

    private class KeyValuePairListDictionaryEnumerator : IDictionaryEnumerator
    {
      private readonly List<KeyValuePair> mList;
      private int mIndex;

      public KeyValuePairListDictionaryEnumerator(List<KeyValuePair> list)
      {
        mList = list;
        mIndex = -1;
      }

      #region IDictionaryEnumerator Members

      public bool MoveNext()
      {
        ++mIndex;
        return mIndex < mList.Count;
      }

      public void Reset()
      {
        mIndex = -1;
      }

      public object Current
      {
        get { return new DictionaryEntry(mList[mIndex].Key, mList[mIndex].Value); }
      }

      public DictionaryEntry Entry
      {
        get { return new DictionaryEntry(mList[mIndex].Key, mList[mIndex].Value); }
      }

      public object Key
      {
        get { return mList[mIndex].Key; }
      }

      public object Value
      {
        get { return mList[mIndex].Value; }
      }

      #endregion
    }

    /// <summary>
    /// Create a new empty dictionary.
    /// </summary>
    public SolmetorDictionary()
    {
    }

    /// <summary>
    /// Copy constructor. Allocate a dictionary and copy it's contents
    /// into this new dictionary.
    /// </summary>
    /// <param name="other">Dictionary to copy.</param>
    public SolmetorDictionary(SolmetorDictionary other)
    {
      // Values that are ICloneable are cloned, and all other values are shared with the source
      // dictionary.
      foreach (DictionaryEntry dvp in other)
      {
        if (dvp.Value is ICloneable)
        {
          Add((string)dvp.Key, ((ICloneable)dvp.Value).Clone());
        }
        else
        {
          Add((string)dvp.Key, dvp.Value);
        }
      }
    }

    /// <summary>
    /// Read a dictionary from a byte array.
    /// </summary>
    /// <param name="reader">Tag reader</param>
    public SolmetorDictionary(SolmetorTagReader reader)
    {
      ReadValues(reader);
    }

    private static string GetFromCache(string key)
    {
      // Interns key strings so that many tags with the same keys share one string instance.
      lock (_stringCache)
      {
        string s = _stringCache.Find(s1 => s1 == key);
        if (s == null)
        {
          _stringCache.Add(key);
          s = key;
        }
        return s;
      }
    }

    /// <summary>
    /// Read all the values from a tag reader.
    /// </summary>
    /// <param name="reader">Tag reader</param>
    protected virtual void ReadValues(SolmetorTagReader reader)
    {
      while (true)
      {
        object value;
        string key = reader.Next(out value);
        // A null key marks the end of the tag data.
        if (key == null)
        {
          break;
        }
        // Add does not check for duplicates, so repeated keys in the stream are all kept, and the
        // indexer returns the first.
        Add(GetFromCache(key), value);
      }
    }

    /// <summary>
    /// Constructor needed by serializable interface, to deserialize an object.
    /// </summary>
    /// <param name="info">Serialized data.</param>
    /// <param name="context">Streaming context</param>
    protected SolmetorDictionary(SerializationInfo info, StreamingContext context)
    {
    }

    #region IDictionary Members

    /// <summary>
    /// Get the object associated with the key, or null if the
    /// key is not present in the dictionary.
    /// </summary>
    /// <param name="key">Object's key</param>
    /// <returns>dictionary value</returns>
    [DispId(-1)]
    public object this[string key]
    {
      get
      {
        KeyValuePair kvp = mKeyValuePairs.Find(p => p.Key == key);

        if (kvp != null)
        {
          return kvp.Value;
        }

        return null;
      }

      set
      {
        // Assigning null removes the key, so null values are never stored through the indexer.
        if (value == null)
        {
          Remove(key);
        }
        else
        {
          KeyValuePair kvp = mKeyValuePairs.Find(p => p.Key == key);

          if (kvp != null)
          {
            kvp.Value = value;
          }
          else
          {
            mKeyValuePairs.Add(new KeyValuePair(key, value));
          }
        }

        OnChanged();
      }
    }

    /// <summary>
    /// Add a value to the dictionary.
    /// </summary>
    /// <param name="key">Value's key</param>
    /// <param name="value">Value</param>
    public void Add(string key, object value)
    {
      // Appends without checking for an existing key; use the indexer to replace a value.
      mKeyValuePairs.Add(new KeyValuePair(key, value));
      OnChanged();
    }

    /// <summary>
    /// Does the dictionary contain a value for this key.
    /// </summary>
    /// <param name="key">Value's key</param>
    /// <returns>true iff value exists</returns>
    public bool Contains(string key)
    {
      return null != mKeyValuePairs.Find(p => p.Key == key);
    }

    /// <summary>
    /// Does this dictionary contain the value?
    /// </summary>
    /// <param name="value">Value</param>
    /// <returns>true iff value is part of dictionary</returns>
    public bool ContainsValue(object value)
    {
      // Compares by reference, so boxed values that are equal do not match.
      return null != mKeyValuePairs.Find(p => p.Value == value);
    }

    /// <summary>
    /// Remove a value from the dictionary.
    /// </summary>
    /// <param name="key">Value's key</param>
    public void Remove(string key)
    {
      mKeyValuePairs.RemoveAll(p => p.Key == key);
      OnChanged();
    }

    /// <summary>
    /// Enumerate the dictionary's values.
    /// </summary>
    /// <returns>An enumerator that can be used to iterate through the values in the dictionary.</returns>
    public IDictionaryEnumerator GetEnumerator()
    {
      return new KeyValuePairListDictionaryEnumerator(mKeyValuePairs);
    }

    /// <summary>
    /// Clear the dictionary's contents.
    /// </summary>
    public void Clear()
    {
      mKeyValuePairs.Clear();
      OnChanged();
    }

    /// <summary>
    /// Size of dictionary's contents.
    /// </summary>
    public int Count
    {
      get { return mKeyValuePairs.Count; }
    }

    #endregion

    /// <summary>
    /// Called every time the dictionary changes.
    /// </summary>
    protected virtual void OnChanged()
    {
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      // This yields DictionaryEntry values, the same as the public GetEnumerator.
      return GetEnumerator();
    }

    /// <summary>
    /// Return true if there's any data in this dictionary
    /// </summary>
    protected virtual bool ShouldWrite
    {
      get
      {
        return (Count > 0);
      }
    }

    bool ISolmetorTagData.ShouldWrite
    {
      get
      {
        return this.ShouldWrite;
      }
    }

    /// <summary>
    /// Write all the data in this dictionary. Invoked by interface.
    /// </summary>
    /// <param name="writer">Tag writer</param>
    protected virtual void Write(SolmetorTagWriter writer)
    {
      // Keys are written in insertion order.
      foreach (KeyValuePair pair in mKeyValuePairs)
      {
        writer.WriteObject(pair.Key, pair.Value);
      }
    }

    void ISolmetorTagData.Write(SolmetorTagWriter writer)
    {
      Write(writer);
    }

    /// <summary>
    /// Deep clone of a dictionary and all the values in it.
    /// </summary>
    /// <returns>cloned dictionary</returns>
    public virtual object Clone()
    {
      return new SolmetorDictionary(this);
    }
  } // end class

} // end namespace
