/*
 * Fills the editor exported as "Orientation" with its choices. After base setup, each key of an
 * optional string dictionary in options[0] is parsed as the integer value, and its entry becomes
 * the shown text. The control then displays Text and selects by Value.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using Cognex.Designer.IDE.TypeEditors;

    [ExportTypeEditor("Orientation")]
    internal class OrientationEditor : ComboBoxEditor, IDisposable
    {
        public override void Attach(
            object initialValue,
            Type expectedDataType,
            object[] options
        )
        {
            var orientationOptionList = new List<OrientationOption>();
            base.Attach(initialValue, expectedDataType, options);

            if (options.Length > 0)
            {
                Dictionary<string, string> dictionary = options[0] as Dictionary<string, string>;
                if (dictionary != null)
                {
                    string text = string.Empty;
                    int value = 0;
                    foreach (string key in dictionary.Keys)
                    {
                        // A non-integer key makes int.Parse throw before the list is bound. An
                        // empty options array or a first option that is not such a dictionary
                        // leaves the list empty.
                        value = int.Parse(key);
                        text = dictionary[key];
                        orientationOptionList.Add(new OrientationOption { Text = text, Value = value });
                    }
                }
            }
            base.Editor.DisplayMemberPath = "Text";
            base.Editor.SelectedValuePath = "Value";
            base.Editor.ItemsSource = orientationOptionList;
        }

        void IDisposable.Dispose()
        {
        }
    }
}
