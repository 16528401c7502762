/*
 * Combo box type editor, registered under "HdrMode", that lists HDR mode choices from a string
 * dictionary passed as the first option. Each key is parsed to an integer Value, and its
 * dictionary value becomes the Text shown to the user.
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

	internal class HdrModeOption
	{
		public string Text { get; set; }

		public int Value { get; set; }
	}

	[ExportTypeEditor("HdrMode")]
	internal class HdrModeEditor : ComboBoxEditor, IDisposable
	{
		public HdrModeEditor()
		{
		}

		void IDisposable.Dispose()
		{
		}

		public override void Attach(object initialValue, Type expectedDataType, object[] options)
		{
			List<HdrModeOption> list = new List<HdrModeOption>();
			base.Attach(initialValue, expectedDataType, options);
			// If the first option is missing or is not a string dictionary, the editor is left
			// with an empty item list.
			if (options.Length != 0 && options[0] is Dictionary<string, string> dictionary)
			{
				foreach (string key in dictionary.Keys)
				{
					// For example, key "1" gives Value 1. A key that is not a whole number throws
					// FormatException before any later items are added.
					int num = int.Parse(key);
					string text = dictionary[key];
					list.Add(new HdrModeOption
					{
						Text = text,
						Value = num
					});
				}
			}

			base.Editor.DisplayMemberPath = LocalizedStrings.KeyText;
			base.Editor.SelectedValuePath = LocalizedStrings.ValueText;
			// The item source is assigned last, after the display and value paths, so the combo
			// box is filled only once those paths are in place.
			base.Editor.ItemsSource = list;
		}
	}
}
