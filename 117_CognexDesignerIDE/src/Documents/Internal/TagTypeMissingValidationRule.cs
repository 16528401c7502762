/*
 * Checks that a memory tag view model has a usable data type, accepting either the view model
 * itself or a binding group whose first item is one.
 */
namespace Cognex.Designer.IDE.Documents.Internal
{
    using System.Globalization;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Properties;

    public class TagTypeMissingValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var tag = value as MemoryTagViewModel;
            if (tag == null)
            {
                var bindingGroup = value as BindingGroup;
                if (bindingGroup == null)
                {
                    // Values that are neither a tag view model nor a binding group pass.
                    return new ValidationResult(true, null);
                }

                if (bindingGroup.Items != null && bindingGroup.Items.Count > 0)
                {
                    tag = bindingGroup.Items[0] as MemoryTagViewModel;
                }
            }

            // A binding group with no items leaves tag null and so fails, as does a null or
            // UnsupportedType data type.
            if (tag == null || tag.DataType == null || tag.DataType == typeof(UnsupportedType))
            {
                return new ValidationResult(false, Resources.TheGivenTypeIsNotAValidType);
            }

            return new ValidationResult(true, null);
        }
    }
}
