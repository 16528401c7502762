/*
 * Checks that a memory tag view model has a resolved data type. The value may be the tag itself,
 * or a BindingGroup whose first item is taken as the tag. A value that is neither passes. A group
 * with no usable tag, a null DataType or an UnsupportedType fails with the same invalid-type
 * message.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.IDE.Documents.Internal
{
    public class TagTypeMissingValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var bindingGroup = value as BindingGroup;
            MemoryTagViewModel tag = value as MemoryTagViewModel;
            if (tag is null)
            {
                // Only values that are neither a tag view model nor a BindingGroup are accepted
                // outright.
                if (bindingGroup is null)
                    return new ValidationResult(true, null);
                else if (bindingGroup.Items != null && bindingGroup.Items.Count > 0)
                    tag = bindingGroup.Items[0] as MemoryTagViewModel;
            }
            // A binding group that is empty, or whose first item is not a MemoryTagViewModel, ends
            // up here and fails.
            if (tag is null)
                return new ValidationResult(false, IDE.Properties.Resources.TheGivenTypeIsNotAValidType);

            if (tag.DataType == null)
                return new ValidationResult(false, IDE.Properties.Resources.TheGivenTypeIsNotAValidType);

            // Unsupported Types should always return false since they indicate an unresolved data type.
            if (tag.DataType == typeof(UnsupportedType))
            {
                return new ValidationResult(false, IDE.Properties.Resources.TheGivenTypeIsNotAValidType);
            }

            return new ValidationResult(true, null);
        }
    }
}
