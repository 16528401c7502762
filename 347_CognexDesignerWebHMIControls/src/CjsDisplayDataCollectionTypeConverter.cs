/*
 * Builds a CjsDisplayDataCollection from an enumerable dynamic object by reading each item's Name
 * and Value, converting Value to a number and skipping items that fail; conversion back is never
 * offered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Globalization;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.WebHMI.Controls
{
    internal class CjsDisplayDataCollectionTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return typeof(IDynamicMetaObjectProvider).IsAssignableFrom(sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Any value that is not a dynamic object gives null instead of throwing.
            return value is IDynamicMetaObjectProvider ? this.ConvertFromDynamic(value as IDynamicMetaObjectProvider) : (object)null;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Conversion to every destination type is reported as unsupported.
            return false;
        }

        private CjsDisplayDataCollection ConvertFromDynamic(IDynamicMetaObjectProvider source)
        {
            var cjsDisplayDataCollection = new CjsDisplayDataCollection();
            // A dynamic source that is not enumerable yields an empty collection.
            if (source is System.Collections.IEnumerable enumerable)
            {
                foreach (dynamic item in enumerable)
                {
                    try
                    {
                        // Items lacking Name or Value, or whose conversion or Add throws, are
                        // silently dropped, so the result can hold fewer entries than the source.
                        cjsDisplayDataCollection.Add(item.Name, ConvertEx.ToNumber(item.Value, typeof(CjsEditableNumber)));
                    }
                    catch
                    {
                    }
                }
            }

            return cjsDisplayDataCollection;
        }
    }
}
