/*
 * Fills a combo-box property editor registered under the key "IlluminationMode". Attach first lets
 * the base editor set up. It then turns the first option, when that option is a string-to-string
 * dictionary, into one option object per entry and binds those objects as the combo box's items,
 * with display and value paths read from resources.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors {
    /// <summary>
    /// One combo-box entry, pairing a dictionary value with its key parsed as an integer.
    /// </summary>
    internal class IlluminationModeOption {
        public string Text { get; set; }
        public int Value { get; set; }
        public IlluminationModeOption() { }
    }

    [global::Cognex.Designer.IDE.TypeEditors.ExportTypeEditor("IlluminationMode", new Type[] { })]
    internal class IlluminationModeEditor : Cognex.Designer.IDE.TypeEditors.ComboBoxEditor, IDisposable {
        public IlluminationModeEditor() {
        }

        void IDisposable.Dispose() {
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options) {
            List<IlluminationModeOption> editorOptions = null;
            Dictionary<string, string> optionsList = null;
            editorOptions = new List<IlluminationModeOption>();
            base.Attach(initialValue, expectedDataType, options);
            // Only the first option is read; if it is not a string-to-string dictionary, the list
            // stays empty and the combo box has no items.
            if (options.Length != 0) {
                optionsList = options[0] as Dictionary<string, string>;
                if (optionsList != null) {
                    foreach (string key in optionsList.Keys) {
                        int keyIndex;
                        string value;
                        // Every key must be an integer string, or int.Parse throws and Attach
                        // stops; the key "2" with the value "Low" becomes Value 2 and Text "Low".
                        keyIndex = int.Parse(key);
                        value = optionsList[key];
                        editorOptions.Add(new IlluminationModeOption() { Text = value, Value = keyIndex });
                    }
                }
            }
            Editor.DisplayMemberPath = Cognex.Designer.InSight.Multicam.IDE.Properties.Exports.SectionText;
            Editor.SelectedValuePath = Cognex.Designer.InSight.Multicam.IDE.Properties.Exports.SectionValue;
            Editor.ItemsSource = editorOptions;
        }
    }
}
