/*
 * Supplies the choices for the editor exported as "StrobeStart". The base editor is set up first,
 * then options[0], if it is a string dictionary, becomes one item per entry: the key parsed as an
 * integer value and the entry as its label. The bound control shows Text and stores Value.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using Cognex.Designer.IDE.TypeEditors;

    [ExportTypeEditor("StrobeStart")]
    internal class StrobeStartEditor : ComboBoxEditor, IDisposable
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            var afterExposureOption = new List<StrobeStartOption>();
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
                        // Keys must be integer text, or int.Parse throws and nothing is bound.
                        // Items follow the dictionary's key enumeration order.
                        value = int.Parse(key);
                        text = dictionary[key];
                        afterExposureOption.Add(new StrobeStartOption { Text = text, Value = value });
                    }
                }
            }
            base.Editor.DisplayMemberPath = "Text";
            base.Editor.SelectedValuePath = "Value";
            base.Editor.ItemsSource = afterExposureOption;
        }

        void IDisposable.Dispose()
        {
        }
    }
}
