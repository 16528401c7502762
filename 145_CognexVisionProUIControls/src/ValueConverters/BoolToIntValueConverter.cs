using System;

namespace Cognex.VisionProUI.Controls.ValueConverters
{
  /// <summary>Converts the property value from bool to int and vice versa.</summary>
  public class BoolToIntValueConverter : ChainablePropertyValueConverter
  {
    /// <summary>Gets the target type of the converter.</summary>
    public override global::System.Type TargetType
    {
      get
      {
        return typeof (long);
      }
    }

    /// <summary>Gets the internal property type.</summary>
    protected override global::System.Type InternalPropertyType
    {
      get
      {
        return typeof (bool);
      }
    }

    public override object ProcessGetPropertyValue(object value)
    {
      // The value returned by the previous links must be a bool. True becomes 1 and false becomes
      // 0 as a long.
      return (object) (((bool) this.BaseProcessGetPropertyValue(value)) ? 1L : 0L);
    }

    public override object ProcessSetPropertyValue(object value)
    {
      // The value must be a boxed long or the unbox throws InvalidCastException. Any nonzero
      // value, such as 2 or -3, becomes true.
      return this.BaseProcessSetPropertyValue((object) (((long) value) != 0L));
    }
  }
}
