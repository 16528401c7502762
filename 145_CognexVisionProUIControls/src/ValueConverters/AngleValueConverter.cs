/*
 * Converts a double between two angle representations by round-tripping it through AngleTypeBase
 * subclasses and their TypeDescriptor converters. The constructor fixes the property-side and
 * UI-side angle types. Getting passes the value through the earlier links, parses it into the
 * property angle type, re-expresses it as the target angle type and renders that as a double.
 * Setting runs the same steps in reverse.
 */
namespace Cognex.VisionProUI.Controls.ValueConverters
{
  /// <summary>
  /// Converts the external value to another Angle type for display in the UI.
  /// </summary>
  public class AngleValueConverter : global::Cognex.VisionProUI.Controls.ValueConverters.ChainablePropertyValueConverter
  {
    private readonly global::System.Type _strongPropertyType;
    private readonly global::System.Type _strongTargetType;
    public AngleValueConverter(global::System.Type propertyAngleType, global::System.Type targetAngleType) {
      if (propertyAngleType == (global::System.Type)null) {
        throw new global::System.ArgumentNullException(nameof (propertyAngleType));
      }
      // AngleTypeBase itself is rejected here, because IsSubclassOf returns false when both types
      // are the same.
      if (!propertyAngleType.IsSubclassOf(typeof(global::Cognex.VisionProUI.Implementation.Internal.AngleTypeBase))) {
        throw new global::System.ArgumentException("Argument is not a subclass of AngleTypeBase", nameof (propertyAngleType));
      }
      if (targetAngleType == (global::System.Type)null) {
        throw new global::System.ArgumentNullException(nameof (targetAngleType));
      }
      if (!targetAngleType.IsSubclassOf(typeof(global::Cognex.VisionProUI.Implementation.Internal.AngleTypeBase))) {
        throw new global::System.ArgumentException("Argument is not a subclass of AngleTypeBase", nameof (targetAngleType));
      }
      this._strongPropertyType = propertyAngleType;
      this._strongTargetType = targetAngleType;
    }
    /// <summary>
    /// Both sides are doubles, so the chain hands a double to the UI and expects a double back from
    /// it.
    /// </summary>
    public override global::System.Type TargetType {
      get {
        return typeof(double);
      }
    }
    protected override global::System.Type InternalPropertyType {
      get {
        return typeof(double);
      }
    }
    public override object ProcessGetPropertyValue(object value) {
      object returnValue = this.BaseProcessGetPropertyValue(value);
      // The property type's converter must accept whatever the earlier links return, and the
      // target type's converter must accept an angle instance. Any failure surfaces as that
      // converter's exception.
      global::Cognex.VisionProUI.Implementation.Internal.AngleTypeBase returnValueAs = (global::Cognex.VisionProUI.Implementation.Internal.AngleTypeBase)global::System.ComponentModel.TypeDescriptor.GetConverter(this._strongPropertyType).ConvertFrom(returnValue);
      global::Cognex.VisionProUI.Implementation.Internal.AngleTypeBase targetTypeValue = (global::Cognex.VisionProUI.Implementation.Internal.AngleTypeBase)global::System.ComponentModel.TypeDescriptor.GetConverter(this._strongTargetType).ConvertFrom(returnValueAs);
      // Converting with TargetType turns the target angle back into the double handed to the UI.
      return global::System.ComponentModel.TypeDescriptor.GetConverter(this._strongTargetType).ConvertTo(targetTypeValue, this.TargetType);
    }

    public override object ProcessSetPropertyValue(object value) {
      // The exact type check rejects a boxed int or float, and a null value throws
      // NullReferenceException from GetType.
      if (value.GetType() != this.TargetType)
        throw new global::System.ArgumentException(string.Format("Value not of type {0}", (object)this.TargetType.Name), nameof (value));
      global::Cognex.VisionProUI.Implementation.Internal.AngleTypeBase valueAngleType = (global::Cognex.VisionProUI.Implementation.Internal.AngleTypeBase)global::System.ComponentModel.TypeDescriptor.GetConverter(this._strongTargetType).ConvertFrom(value);
      global::Cognex.VisionProUI.Implementation.Internal.AngleTypeBase newValue = (global::Cognex.VisionProUI.Implementation.Internal.AngleTypeBase)global::System.ComponentModel.TypeDescriptor.GetConverter(this._strongPropertyType).ConvertFrom(valueAngleType);
      // The double rendered from the property angle type goes to the earlier links, and their
      // result is returned.
      return this.BaseProcessSetPropertyValue(global::System.ComponentModel.TypeDescriptor.GetConverter(this._strongPropertyType).ConvertTo(newValue, this.InternalPropertyType));
    }
  }
}
