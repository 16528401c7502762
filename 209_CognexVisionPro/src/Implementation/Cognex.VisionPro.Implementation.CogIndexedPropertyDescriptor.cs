using System;
using System.Reflection;
using System.Collections;
using System.ComponentModel;

namespace Cognex.VisionPro.Implementation
{
  /// <summary>
  /// CogIndexedPropertyDescriptor is the default PropertyDescriptor used by CogModels.
  /// The CogModels use it to provide appropriate names to the PropertyDescriptors
  /// created for each of the input models used in the CogModel.  They also use it
  /// to provide an enhanced display indicating the nature of the property - in
  /// particular, the index is displayed as part of the PropertyDescriptor's
  /// <see cref="CogIndexedPropertyDescriptor.Name"/> and
  /// <see cref="CogIndexedPropertyDescriptor.DisplayName"/>.</summary>
  public class CogIndexedPropertyDescriptor : CogPropertyDescriptor
  {
    private readonly string   name_;
    private readonly string   displayName_;
    private readonly object[] keys_;
    private readonly PropertyInfo propertyInfo_;

    /// <summary>Constructs a new <see cref="CogIndexedPropertyDescriptor"/>
    /// formulated to describe the whole property being accessed at the given
    /// index.</summary>
    /// <param name="propertyInfo">The <see cref="PropertyInfo"/> from which the
    /// descriptor is being created.</param>
    /// <param name="componentType">The <see cref="Type"/> of the component being
    /// described.</param>
    /// <param name="keys">The keys to use when performing the property's
    /// indexer.</param>
    /// <exception cref="ArgumentNullException">Thrown if <i>propertyInfo, componentType</i>,
    /// or <i>keys</i> is <see langword="null"/>.</exception>
    public CogIndexedPropertyDescriptor (
      PropertyInfo propertyInfo, 
      Type         componentType, 
      object[]     keys) : base (new CogSyntheticPropertyDescriptor (propertyInfo, componentType))
    {
      if (propertyInfo == null)
        throw new ArgumentNullException ("propertyInfo");
      // componentType is reported first when both componentType and keys are null.
      if (componentType == null || keys == null)
        throw new ArgumentNullException (componentType == null ? "componentType" : "keys");

      keys_ = keys;

      // Generate a name for us, one which has the index embedded within it
      name_ = Internal.CogToolTerminals.FormatNameAsIndexedProperty (propertyInfo.Name, keys_);
      // Name and DisplayName are always the same indexed string.
      displayName_ = name_;

      propertyInfo_ = propertyInfo;
    }

    /// <summary>Gets a reference to the internally used <see cref="PropertyInfo"/>.</summary>
    public PropertyInfo PropertyInfo
    {
      get
      {
        return propertyInfo_;
      }
    }

    /// <summary>Gets the index for this property</summary>
    public object[] IndexParameters
    {
      get
      {
        return keys_;
      }
    }

    /// <inheritdoc />
    public override string Name
    {
      get
      {
        return name_;
      }
    }

    /// <inheritdoc />
    public override string DisplayName
    {
      get
      {
        return displayName_;
      }
    }

    /// <inheritdoc />
    public override Type PropertyType
    {
      get
      {
        return base.PropertyType;
      }
    }

    /// <inheritdoc />
    public override object GetValue (object component)
    {
      if (component == null)
        throw new ArgumentNullException ("component");

      // The indexer is tried first. Any exception it throws is swallowed so that the collection
      // search below can still run.
      PropertyInfo propertyInfo = this.propertyInfo_;
      if (propertyInfo != null)
      {
        try 
        {
          return propertyInfo.GetValue (component, keys_);
        }
        catch
        {
        }
      }

      // This fallback searches only IDictionary or IList components, and only by keys_[0]. Any
      // other component type yields null. Keys are compared with object.Equals, which is value
      // equality.
      IEnumerator enumerator = null;
      if (component is IDictionary)
      {
        // dictionary
        IDictionary dictionary = (IDictionary)component;
        enumerator = dictionary.GetEnumerator ();
      }
      else if (component is IList)
      {
        // list
        IList list = (IList)component;
        enumerator = list.GetEnumerator ();
      }

      if (enumerator is IDictionaryEnumerator)
      {
        // dictionary
        IDictionaryEnumerator dictionaryEnumerator = (IDictionaryEnumerator)enumerator;
        while (dictionaryEnumerator.MoveNext ())
        {
          if (object.Equals (dictionaryEnumerator.Key, keys_[0]))
            return dictionaryEnumerator.Value;
        }
      }
      else if (enumerator != null)
      {
        // list 
        while (enumerator.MoveNext ())
        {
          // On a list hit, the element that matched the key is returned.
          if (object.Equals (enumerator.Current, keys_[0]))
            return enumerator.Current;
        }
      }
      return null;
    }

    /// <inheritdoc />
    public override void SetValue (object component, object value)
    {
      if (component == null)
        throw new ArgumentNullException ("component");
      PropertyInfo propertyInfo = this.propertyInfo_;
      if (propertyInfo != null)
      {
        // Unlike GetValue, there is no collection fallback here, so writing requires the indexer.
        propertyInfo.SetValue (component, value, keys_);
        return;
      }
      throw new ArgumentException ("Component must support the requisite indexer if to be passed to CogIndexedPropertyDescriptor.SetValue", "component");
    }

    /// <summary>This is a static (<see langword="Shared"/> under Visual Basic) method
    /// useful for locating an indexed <see cref="PropertyInfo"/> based on its name and the types
    /// of its keys</summary>
    /// <param name="componentType">The type in which the indexer should be found</param>
    /// <param name="propertyName">The name by which the indexer is known</param>
    /// <param name="keys">An array of the objects corresponding to the keys of
    /// the indexer.  Note that this array must contain objects of the correct type
    /// - otherwise, null will be returned.  This array must also be the proper
    /// length so that the indexer will be fully specified.</param>
    public static PropertyInfo GetPropertyInfo(System.Type componentType, String propertyName, object[] keys)
    {
      // A property matches on name, then on index-parameter count, then on the exact runtime type
      // of each key. Derived or convertible types do not match; for example, an int key does not
      // match a long index parameter.
      foreach(PropertyInfo pi in componentType.GetProperties())
      {
        if (pi.Name != propertyName)
        {
          continue;
        }

        ParameterInfo[] indexParams = pi.GetIndexParameters();
        if (indexParams.Length != keys.Length)
        {
          continue;
        }
        // Iterate through both sets of params
        System.Collections.IEnumerator ipEnumerator = indexParams.GetEnumerator();
        System.Collections.IEnumerator keysEnumerator = keys.GetEnumerator();

        while(ipEnumerator.MoveNext() && keysEnumerator.MoveNext())
        {
          // Both arrays have the same length, so on a full match both enumerators run out
          // together.
          ParameterInfo pInfo      = (ParameterInfo) ipEnumerator.Current;
            System.Type pType = pInfo.ParameterType;        // index key type
            System.Type currKType = keysEnumerator.Current.GetType();// supplied key type

            // Just make sure each type's the same.
            if (pType != currKType)
            {
                // Doesn't match - i.e. skip to the next indexer.
              ipEnumerator.Reset();
              // Resetting both enumerators places them before the start, so the MoveNext test
              // below succeeds and this property is skipped.
              keysEnumerator.Reset();
              break;  
            }
        }
        // If we did them all, return the matching property info.  Otherwise,
        // loop around for the next indexer (if any).
        if (!ipEnumerator.MoveNext() && !keysEnumerator.MoveNext())
        {
          // This is reached only when both enumerators were exhausted without a reset.
          return pi;
        }
      }
      // No match found.
      return null;
    }
  }
}
