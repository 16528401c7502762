/*
 * Validates a memory tag's name for a WPF binding, whether the value is the tag itself or a
 * BindingGroup holding it. It checks, in order, that the name is non-empty, that it is unique in
 * the shared tag list, that it passes the object register checks, and finally that the memory tag
 * resolver accepts its path. The first failing step supplies the message.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Implementation.Tags;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Documents.Internal
{
	public class DuplicateTagNameValidationRule : ValidationRule
	{
		/// <summary>
		/// Tag list used for the duplicate count; when null, that count is skipped.
		/// </summary>
		internal TagsViewModel Tags { get; set; }

		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			MemoryTagViewModel item = value as MemoryTagViewModel;
			if (item == null)
			{
				// For a BindingGroup, only the first item is examined, and it must be a
				// MemoryTagViewModel.
				if (value is BindingGroup group)
				{
					if (group.Items != null && group.Items.Count > 0)
					{
						item = group.Items[0] as MemoryTagViewModel;
					}
				}
				else
				{
					// Any other value, including null, is reported as valid, not checked.
					return new ValidationResult(true, null);
				}

				if (item == null)
				{
					// An empty group, or one whose first item is not a tag, is reported as a
					// missing name.
					return new ValidationResult(false, Resources.YouMustEnterAName);
				}
			}

			bool isValid = true;
			string result = string.Empty;
			if (string.IsNullOrEmpty(item.Name))
			{
				isValid = false;
				result = Resources.YouMustEnterAName + Environment.NewLine;
				return new ValidationResult(isValid, result.Trim());
			}

			CheckForDuplicateTagName(item, ref isValid, ref result);
			if (!isValid)
			{
				return new ValidationResult(isValid, result.Trim());
			}

			// The resolver's out message is returned whether or not the path check passes.
			if (Locator.Current.GetInstance<IMemoryTagResolver>(null).CheckForValidPath(item.Name, item.SelectedPath, out result))
			{
				return new ValidationResult(true, result.Trim());
			}

			return new ValidationResult(false, result.Trim());
		}

		private void CheckForDuplicateTagName(MemoryTagViewModel item, ref bool isValid, ref string errorMessage)
		{
			// The edited tag is itself in the list, so one match is allowed. For example, "Speed"
			// and "speed" give a count of 2 and fail.
			int minMatches = 1;

			TagsViewModel tags = Tags;
			// If Tags or its list is null, matches is null, the comparison below is false, and the
			// duplicate check is passed.
			int? matches = tags?.Tags?.Count(t => t.Name.Equals(item.Name, StringComparison.OrdinalIgnoreCase));
			if (matches > minMatches)
			{
				isValid = false;
				errorMessage += Resources.NameIsAlreadyInUse + Environment.NewLine;
				return;
			}

			if (item.HasModel)
			{
				// An unchanged name on a tag with a model skips the register lookup and is checked
				// only for fully qualified name validity.
				if (!item.HasNameChanged)
				{
					isValid = ObjectRegister.IsFullyQualifiedNameValid(item.Name, ref errorMessage);
				}
				else if (Host.Register.Exists(item.Name))
				{
					isValid = false;
					errorMessage += Resources.NameConflictWithAnExistingObjectInTheSystem;
				}
				else
				{
					isValid = ObjectRegister.IsFullyQualifiedNameValid(item.Name, ref errorMessage);
				}
			}
			else
			{
				if (Host.Register.Exists(item.Name))
				{
					isValid = false;
					errorMessage += Resources.NameConflictWithAnExistingObjectInTheSystem;
				}
				else
				{
					isValid = ObjectRegister.IsFullyQualifiedNameValid(item.Name, ref errorMessage);
				}
			}
		}
	}
}
