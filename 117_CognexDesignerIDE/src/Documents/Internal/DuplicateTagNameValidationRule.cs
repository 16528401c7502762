/*
 * Validates a memory tag's name for WPF bindings, taking either the tag view model itself or a
 * BindingGroup whose first item is one. Checks run in order and stop at the first failure. The
 * name must be non-empty. It must then pass a case-insensitive duplicate count against the Tags
 * collection, a host-register conflict check and the fully-qualified-name syntax check. Finally
 * the memory tag resolver checks the name against the selected path.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Documents.Internal
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
	public class DuplicateTagNameValidationRule : ValidationRule
	{
		internal TagsViewModel Tags
		{
			get
			{
				return this.tags;
			}
			set
			{
				this.tags = value;
			}
		}

		/// <summary>
		/// Values that are neither a MemoryTagViewModel nor a BindingGroup pass. A BindingGroup
		/// whose first item is not a MemoryTagViewModel fails with a fixed message.
		/// </summary>
		public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
		{
			MemoryTagViewModel ret = value as MemoryTagViewModel;
			if (ret == null)
			{
				BindingGroup bg = value as BindingGroup;
				if (bg == null)
				{
					return new ValidationResult(true, null);
				}
				// else we have a BindingGroup
				if (bg.Items != null && bg.Items.Count > 0)
				{
					ret = bg.Items[0] as MemoryTagViewModel;
				}
			}
			if (ret == null)
			{
				return new ValidationResult(false, "Invalid value type for rule");
			}
			return this.IsValid(ret);
		}

		/// <summary>
		/// Messages are built with trailing newlines and trimmed on return. The resolver writes its
		/// own message into text, which is returned even when the path is valid.
		/// </summary>
		private ValidationResult IsValid(MemoryTagViewModel item)
		{
			bool flag = true;
			string text = string.Empty;
			if (string.IsNullOrEmpty(item.Name))
			{
				flag = false;
				text = text + Resources.YouMustEnterAName + Environment.NewLine;
				return new ValidationResult(flag, text.Trim());
			}
			this.TestForDuplicateTagInHMI(item, ref flag, ref text);
			if (!flag)
			{
				return new ValidationResult(flag, text.Trim());
			}
			if (Locator.Current.GetInstance<IMemoryTagResolver>().CheckForValidPath(item.Name, item.SelectedPath, out text))
			{
				return new ValidationResult(true, text.Trim());
			}
			return new ValidationResult(false, text.Trim());
		}

		/// <summary>
		/// Only two or more case-insensitive matches in Tags count as a duplicate; a single match
		/// does not. With no TagsViewModel or no collection, the count is taken as 0.
		/// </summary>
		private void TestForDuplicateTagInHMI(MemoryTagViewModel newTag, ref bool valid, ref string error)
		{
			int? num;
			TagsViewModel tagsViewModel = this.Tags;
			if (tagsViewModel == null)
			{
				num = null;
			}
			else
			{
				System.Collections.ObjectModel.ObservableCollection<MemoryTagViewModel> tags = tagsViewModel.Tags;
				if (tags == null)
				{
					num = null;
				}
				else
				{
					num = new int?(tags.Count((MemoryTagViewModel a) => a.Name.Equals(newTag.Name, StringComparison.OrdinalIgnoreCase)));
				}
			}
			int num2 = num.GetValueOrDefault();
			if (num2 > 1)
			{
				valid = false;
				error = error + Resources.NameIsAlreadyInUse + Environment.NewLine;
				return;
			}
			// A model-backed tag whose name is unchanged skips the register lookup and gets only
			// the syntax check. A renamed or model-less tag fails when the host register already
			// holds the name.
			if (newTag.HasModel)
			{
				if (!newTag.HasNameChanged)
				{
					// IsFullyQualifiedNameValid can append its own message to error through the
					// ref parameter, and its result alone decides validity.
					valid = Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.IsFullyQualifiedNameValid(newTag.Name, ref error);
					return;
				}
				if (Cognex.Designer.Core.Internal.Host.Register.Exists(newTag.Name))
				{
					valid = false;
					error = error + Resources.NameConflictWithAnExistingObjectInTheSystem;
					return;
				}
				valid = Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.IsFullyQualifiedNameValid(newTag.Name, ref error);
				return;
			}
			if (Cognex.Designer.Core.Internal.Host.Register.Exists(newTag.Name))
			{
				valid = false;
				error = error + Resources.NameConflictWithAnExistingObjectInTheSystem;
				return;
			}
			valid = Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.IsFullyQualifiedNameValid(newTag.Name, ref error);
		}

		private TagsViewModel tags;
	}
}
