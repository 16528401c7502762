/*
 * Turns a dynamic object, such as an ExpandoObject holding the underscore-prefixed keys that
 * CjsEditableNumber serializes under, into a CjsEditableNumber, and only in that direction.
 * ConvertFrom passes any IDynamicMetaObjectProvider to ExpandoToCjsNumber, which starts from the
 * constructor's defaults and copies each key it can read.
 */
using Cognex.Designer.WebHMI.Controls.Properties;
using System;
using System.Dynamic;
using System.Globalization;
using System.Linq.Expressions;
using System.ComponentModel;
namespace Cognex.Designer.WebHMI.Controls
{
    internal class CjsDisplayDataTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, global::System.Type sourceType)
        {
            return typeof(IDynamicMetaObjectProvider).IsAssignableFrom(sourceType);
        }
        
        /// <summary>
        /// Any other value, null included, gives null.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is IDynamicMetaObjectProvider)
            {
                return this.ExpandoToCjsNumber(value as IDynamicMetaObjectProvider);
            }
            return null;
        }
        
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return false;
        }
        
        /// <summary>
        /// Each key is read in its own try block, so a missing key, or a value that cannot bind to
        /// the property's type, leaves only that property at its default. For example, input
        /// holding just _value = 5 and _max = 10 gives Value 5, Max 10, Min 0 and Precision 3.
        /// </summary>
        private CjsEditableNumber ExpandoToCjsNumber(IDynamicMetaObjectProvider expando)
        {
            dynamic value;
            CjsEditableNumber cjsEditableNumber = new CjsEditableNumber();
            value = expando;
            try
            {
                cjsEditableNumber.IsCjsEditableNumber = true;
            }
            catch
            {
            }
            try
            {
                cjsEditableNumber.DisplayName = value._displayName;
            }
            catch
            {
            }
            try
            {
                cjsEditableNumber.Type = value._type;
            }
            catch
            {
            }
            try
            {
                // Binding happens at run time, so an integer _value widens to double, while a
                // string is skipped.
                cjsEditableNumber.Value = value._value;
            }
            catch
            {
            }
            try
            {
                cjsEditableNumber.Precision = value._precision;
            }
            catch
            {
            }
            try
            {
                cjsEditableNumber.Min = value._min;
            }
            catch
            {
            }
            try
            {
                cjsEditableNumber.Max = value._max;
            }
            catch
            {
            }
            try
            {
                cjsEditableNumber.IsReadonly = value._isReadonly;
            }
            catch
            {
            }
            return cjsEditableNumber;
        }
    }
}
