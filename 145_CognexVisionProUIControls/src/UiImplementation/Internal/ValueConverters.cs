using System;

namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// Converts a property's value to a control's value and back.
    /// </summary>
    public interface IControlValueConverter
    {
        object Convert(object propertyValue);

        object ConvertBack(object controlValue);
    }

    /// <summary>
    /// A control value converter that names its types: UnadaptedType on the property's side, AdaptedType on the control's.
    /// </summary>
    public interface IControlValueAdapter : IControlValueConverter
    {
        Type UnadaptedType { get; }

        Type AdaptedType { get; }
    }

    /// <summary>
    /// Converts a value on its way into (set) and out of (get) a property.
    /// </summary>
    public interface IPropertyValueConverter
    {
        object ProcessSetPropertyValue(object value);

        object ProcessGetPropertyValue(object value);

        Type TargetType { get; }

        Type PropertyType { get; }
    }
}
