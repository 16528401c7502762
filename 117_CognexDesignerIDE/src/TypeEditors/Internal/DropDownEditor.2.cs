using System;
using System.Collections;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    /// <summary>
    /// Type editor for dropdowns.
    /// </summary>
    [ExportTypeEditor("list")]
    internal class DropDownEditor : ComboBoxEditor
    {
        /// <inheritdoc />
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // The options for the dropdown editor are in the following order:
            // 1. Collection
            // 2. Display member path for the collection
            // 3. Selected value path for the collection
            if(options.Length > 0)
            {
                // Without options, the combo box has no items; only the collection is required.
                Editor.ItemsSource = (IEnumerable)options[0];
            }

            // The display and selected value paths are set only as a pair. With exactly two
            // options, the second option is ignored.
            if(options.Length > 2)
            {
                Editor.DisplayMemberPath = (string)options[1];
                Editor.SelectedValuePath = (string)options[2];
            }
        }
    }
}
