/*
 * Turns a dynamic object into a CjsDisplayDataCollection. ConvertFrom accepts only dynamic
 * meta-object values and passes them to ConvertEx. ConvertEx walks the value as a sequence and
 * adds each item's Name with its Value changed to a CjsEditableNumber. Converting to other types
 * is never offered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.Designer.WebHMI.Controls
{
    internal class CjsDisplayDataCollectionTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return typeof(System.Dynamic.IDynamicMetaObjectProvider).IsAssignableFrom(sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is System.Dynamic.IDynamicMetaObjectProvider valueProvider)
                return ConvertEx(valueProvider);

            // Input that isn't a dynamic meta-object gives null rather than throwing.
            return null;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return false;
        }


        private CjsDisplayDataCollection ConvertEx(dynamic dynamicValue)
        {
            var collection = new CjsDisplayDataCollection();

            // A dynamic value that isn't enumerable gives an empty collection.
            if (dynamicValue is System.Collections.IEnumerable enumerable)
            {
                foreach (dynamic item in enumerable)
                {
                    // Any exception while reading or adding an item is swallowed, so that item is
                    // dropped and the rest still convert.
                    try
                    {
                        collection.Add(item.Name, Cognex.Designer.Core.ObjectModel.ConvertEx.ChangeType(item.Value, typeof(CjsEditableNumber)));
                    }
                    catch { }
                }
            }

            return collection;
        }
    }
}
