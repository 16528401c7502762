/*
 * Type editor for TableData values that shows a caption taken from the resource string
 * "WebEditTableData". Its expand button opens a ListEditorWindow on the current value. Only when
 * the dialog returns true is the result wrapped in a new TableData and written back to the editor,
 * so cancelling leaves the value unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Cognex.Designer.Database;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.Controls.Properties;
using Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("webhmi_listeditor")]
    internal class ListEditor : AdvancedTypeEditor
    {
        /// <summary>Initializes a new instance of the <see cref="ListEditor"/> class.</summary>
        public ListEditor()
        {
            // Subscribed once in the constructor, so each editor instance has a single handler for
            // its lifetime.
            Editor.ExpandClicked += (sender, args) =>
                                    {
                                        ListEditorWindow window = new ListEditorWindow();
                                        // A current value of any type other than TableData makes
                                        // this cast throw; null passes through unchanged.
                                        TableData valueToEdit = (TableData)GetValue();

                                        window.Value = valueToEdit;

                                        // ShowCenteredDialog is compared with true because a
                                        // cancelled or closed dialog may yield false or null.
                                        if (WindowManager.ShowCenteredDialog(window) == true)
                                        {
                                            Editor.Value = new TableData(window.Value);
                                        }
                                    };
        }

        /// <inheritdoc/>
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
        }

        /// <inheritdoc/>
        protected override void SetControlProperties()
        {
            base.SetControlProperties();
            Editor.HostedContent = Cognex.Designer.WebHMI.IDE.Properties.Resources.ResourceManager.GetString("WebEditTableData");
        }
    }
}
