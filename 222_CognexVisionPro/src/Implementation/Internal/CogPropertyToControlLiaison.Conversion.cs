using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
    public partial class CogPropertyToControlLiaison
    {
        /// <summary>
        /// The Changed state flags of a liaison that its listeners test.
        /// </summary>
        public static class CogPropertyToControlFlagConstants
        {
            /// <summary>
            /// The property descriptor of the connected property changed.
            /// </summary>
            public const long PropDescChanged = CogPropertyLiaison.SfPropertyDescriptor;
        }

        /// <summary>
        /// Converts a property value to the control's value: the property value converter's
        /// ProcessGetPropertyValue, then the control value converter's Convert, then the control's
        /// value type.
        /// </summary>
        protected object GetPropertyValueConvertedToControlValueFormat(object value)
        {
            if (value == null)
                return null;
            Type type = value.GetType();
            if (_propertyValueConverter != null)
            {
                value = _propertyValueConverter.ProcessGetPropertyValue(value);
                type = _propertyValueConverter.TargetType;
            }
            if (_controlValueConverter != null)
            {
                ICogControlValueAdapter adapter = _controlValueConverter as ICogControlValueAdapter;
                if (adapter != null)
                    value = CogTypeConvertUtils.ConvertValue(value, type, adapter.UnadaptedType);
                value = _controlValueConverter.Convert(value);
                type = adapter != null ? adapter.AdaptedType : (value == null ? type : value.GetType());
            }
            if (_controlProxy != null && _controlProxy.ValueType != null && value != null)
                value = CogTypeConvertUtils.ConvertValue(value, type, _controlProxy.ValueType);
            return value;
        }

        /// <summary>
        /// Converts a control value to the property's value, the reverse of
        /// GetPropertyValueConvertedToControlValueFormat (the same steps as
        /// CogPropertyWatcher.PropertyValueUpdate takes before it writes).
        /// </summary>
        protected object GetControlValueConvertedToPropertyValueFormat(object value)
        {
            Type type = _controlProxy != null ? _controlProxy.ValueType : (value == null ? typeof(object) : value.GetType());
            if (_controlValueConverter != null)
            {
                value = _controlValueConverter.ConvertBack(value);
                ICogControlValueAdapter adapter = _controlValueConverter as ICogControlValueAdapter;
                if (adapter != null)
                    type = adapter.UnadaptedType;
            }
            if (_propertyValueConverter != null)
            {
                value = CogTypeConvertUtils.ConvertValue(value, type, _propertyValueConverter.TargetType);
                value = _propertyValueConverter.ProcessSetPropertyValue(value);
                type = _propertyValueConverter.PropertyType;
            }
            if (PropertyDescriptor != null)
                value = CogTypeConvertUtils.ConvertValue(value, type, PropertyDescriptor.PropertyType);
            return value;
        }
    }
}
