/*
 * Validates a tag row in the tags data grid with a duplicate-name check and then a missing-type
 * check, and reports the type check's outcome to the tags view model.
 */
using System.Globalization;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Documents.Internal
{
  internal class TagsDataGridValidationRule : ValidationRule
  {
    internal TagsDataGridValidationRule(TagsViewModel tags)
    {
      _mtrvTagTypeRule = new TagTypeMissingValidationRule();
      _tags = tags;
      _dtrvTagNameRule = new DuplicateTagNameValidationRule { Tags = tags };
    }

    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
      // A duplicate name stops validation here, so the view model is not notified.
      var duplicateNameResult = _dtrvTagNameRule.Validate(value, cultureInfo);

      if (!duplicateNameResult.IsValid)
        return duplicateNameResult;

      // binding is null when the value is not a memory tag view model.
      var binding = value as Cognex.Designer.IDE.Internal.MemoryTagViewModel;
      var typeMissingResult = _mtrvTagTypeRule.Validate(value, cultureInfo);
      _tags.OnValidationCompleted(typeMissingResult.IsValid, binding);

      return typeMissingResult;
    }

    private TagsViewModel _tags;
    private readonly TagTypeMissingValidationRule _mtrvTagTypeRule;
    private DuplicateTagNameValidationRule _dtrvTagNameRule;
  }
}
