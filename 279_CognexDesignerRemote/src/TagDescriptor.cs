using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.ServiceLocator;
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.Remote
{
  /// <summary>
  /// Contains a <c>TagDescriptor</c> object
  /// </summary>
  [DataContract(Name = "TagDescriptor")]
  public class TagDescriptor
  {
    private string _name;
    private string _dataType;
    private bool _isReadOnly;
    private object _currentValue;

    /// <summary>
    /// Get or set the name of the tag
    /// </summary>
    [DataMember]
    public string Name
    {
      get => _name;
      set
      {
        _name = value;
      }
    }

    /// <summary>
    /// Get or set the data type of the tag
    /// </summary>
    [DataMember]
    public string DataType
    {
      get => _dataType;
      set
      {
        _dataType = value;
      }
    }

    /// <summary>
    /// Get or set if the tag is read only
    /// </summary>
    [DataMember]
    public bool IsReadOnly
    {
      get => _isReadOnly;
      set
      {
        _isReadOnly = value;
      }
    }

    /// <summary>
    /// Get or set the current value of the tag
    /// </summary>
    [DataMember]
    public object CurrentValue
    {
      get => _currentValue;
      set { _currentValue = value; }
    }

    /// <summary>
    /// Runs after all data members are set, so DataType and CurrentValue are both available here.
    /// </summary>
    [OnDeserialized]
    public void OnDeserialized(StreamingContext context)
    {
      // The name "System.Object" is mapped to "Variant" before the type lookup below.
      if (this.DataType == "System.Object")
      {
        this.DataType = "Variant";
      }

      // In the old pattern (pre-ParaneApi), the data type was always Object (whatever the actual value was). In the new
      // ParaneApi based system, the data type is the specific type of the value. Due to the implementation of serialization
      // in ParaneApi this type is not preserved but instead converted to its closest JSON equivalent. The Double data type for
      // example would be converted to Int32 in many cases (all values that fit in the 32 bit range).
      try
      {
        // Restores the declared type. For example, a Double 5.0 that arrives as Int32 5 is
        // converted back to Double 5.0.
        Type dataType = SystemTypeResolver.TypeFromName(this.DataType);

        // A null value, or a value already of the declared type, is left unchanged.
        if (this.CurrentValue != null && dataType != this.CurrentValue.GetType())
        {
          // If resolving the name or converting fails, the empty catch keeps the value and type as
          // they were deserialized.
          this.CurrentValue = ConvertEx.ChangeType(this.CurrentValue, dataType, null, false);
        }
      }
      catch { }
    }
  }
}
