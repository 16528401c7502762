/*
 * Combo box type editor, registered under "HdrKernelSize", that builds its items from a string
 * dictionary passed as the first option. Each dictionary key is parsed into the item's integer
 * Value, and its dictionary value becomes the displayed Text.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
	using System;
	using System.Collections.Generic;
	using System.Composition;
	using System.Windows.Controls;

	using Utility.Strings;
	using Properties;

	using Cognex.Designer.IDE.TypeEditors;

	internal class HdrKernelSizeOption
	{
		public string Text { get; set; }

		public int Value { get; set; }
	}

	[ExportTypeEditor("HdrKernelSize")]
	internal class HdrKernelSizeEditor : ComboBoxEditor, IDisposable
	{
		public HdrKernelSizeEditor()
		{
		}

		/// <summary>
		/// Nothing is held that needs releasing, so disposal does nothing.
		/// </summary>
		void IDisposable.Dispose()
		{
		}

		public override void Attach(object initialValue, Type expectedDataType, object[] options)
		{
			List<HdrKernelSizeOption> list = new List<HdrKernelSizeOption>();
			base.Attach(initialValue, expectedDataType, options);
			// With no options, or a first option that is not a string dictionary, the list stays
			// empty and the combo box shows no items.
			if (options.Length != 0 && options[0] is Dictionary<string, string> dictionary)
			{
				foreach (string key in dictionary.Keys)
				{
					string text = dictionary[key];
					// A key such as "3" becomes Value 3; a non-numeric key makes int.Parse throw
					// and aborts Attach.
					int num = int.Parse(key);
					list.Add(new HdrKernelSizeOption
					{
						Text = text,
						Value = num
					});
				}
			}

			// The paths are read from LocalizedStrings; WPF resolves them by property name, so
			// they must name properties of HdrKernelSizeOption.
			base.Editor.DisplayMemberPath = LocalizedStrings.KeyText;
			base.Editor.SelectedValuePath = LocalizedStrings.ValueText;
			base.Editor.ItemsSource = list;
		}
	}
}
