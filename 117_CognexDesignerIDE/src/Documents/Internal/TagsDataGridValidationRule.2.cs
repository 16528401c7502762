/*
 * Combines the duplicate-name rule with the tag-type-missing rule for the tags grid and reports
 * the outcome to the shared TagsViewModel.
 */
using System.Globalization;
using System.Windows.Controls;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.IDE.Documents.Internal
{
	internal class TagsDataGridValidationRule : ValidationRule
	{
		private TagsViewModel Tags { get; set; }
		private DuplicateTagNameValidationRule DuplicateTagNameValidationRule { get; }
		private readonly TagTypeMissingValidationRule tagTypeMissingValidationRule;
		
		internal TagsDataGridValidationRule(TagsViewModel tags)
		{
			tagTypeMissingValidationRule = new TagTypeMissingValidationRule();
			Tags = tags;
			// The inner rule gets the same tag list, so its duplicate count covers the grid's
			// rows.
			DuplicateTagNameValidationRule = new DuplicateTagNameValidationRule { Tags = tags };
		}

		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			ValidationResult validationResult = DuplicateTagNameValidationRule.Validate(value, cultureInfo);
			if (!validationResult.IsValid)
			{
				// On a name failure the type rule is not run and Tags receives no completion call.
				return validationResult;
			}

			validationResult = tagTypeMissingValidationRule.Validate(value, cultureInfo);

			// For a BindingGroup value the cast yields null, so the notification carries no item.
			Tags.OnValidationCompleted(validationResult.IsValid, value as MemoryTagViewModel);

			return validationResult;
		}
	}
}
