/*
 * Edits an array-valued property by opening a CollectionEditorWindow from the advanced editor's
 * expand button and writing the edited list back as an array.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.IDE.TypeEditors.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("collection")]
    internal class CollectionEditor: AdvancedTypeEditor
    {
        public CollectionEditor()
        {
            Editor.ExpandClicked += (sender, args) =>
            {
                var dialog = new CollectionEditorWindow();

                dialog.Options = Options;
                dialog.DataType = ExpectedDataType;
                // The dialog gets a new list copied from the current value, which must be an
                // object[]; edits stay in that copy until the dialog is accepted.
                dialog.Value = new List<object>((object[])GetValue());

                var dialogResult = WindowManager.ShowCenteredDialog(dialog);
                // A false or null dialog result, such as a cancel, leaves the value unchanged.
                if (dialogResult.GetValueOrDefault())
                {
                    Editor.Value = (dialog.Value).ToArray();
                }
            };
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();
            Editor.contentHost.Content = "B.CollectionEditor.CollectionElements";
        }
    }
}
