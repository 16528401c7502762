/*
 * Edits array-valued properties. The inline editor shows a localized type label. The expand
 * handler opens a collection dialog with the current options, the expected type and a copy of the
 * value. It writes an array back only when the dialog is accepted.
 */
using System;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.IDE.Widgets.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("collection")]
    class CollectionEditor : AdvancedTypeEditor
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();
            Editor.contentHost.Content = Locale.CollectionEditor_Type;

        }

        void OnExpandClicked(object sender, EventArgs e)
        {
            var window = new CollectionEditorWindow();
            window.Options = Options;
            window.DataType = ExpectedDataType;
            // The current value must be an object[]. Copying it into a new list lets the dialog
            // change entries freely while the stored array stays untouched until OK.
            window.Value = new System.Collections.Generic.List<Object>(GetValue() as object[]);

            var result = WindowManager.ShowCenteredDialog(window);

            //If dialog is successfull get value from the window
            if (result == true)
            {              
                Editor.Value = window.Value.ToArray();
            }
        }

    }
}
