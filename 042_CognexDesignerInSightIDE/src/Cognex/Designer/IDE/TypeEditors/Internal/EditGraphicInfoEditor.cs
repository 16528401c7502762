/*
 * Offers a drop-down editor for choosing an editable graphic. Attach turns a string initial value
 * into the typed value and lists a blank entry followed by the editable graphics of every InSight
 * tool block found in the register. It then preselects the initial value, or the blank entry if
 * there is none. BindTo links the editor's value both ways to the source path and pushes each
 * change at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.InSight;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using EditGraphicInfo = Cognex.Designer.WebHMI.Controls.DataProviders.EditGraphicInfo;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("EditGraphicInfo")]
    internal class EditGraphicInfoEditor : ComboBoxEditor
    {
        /// <inheritdoc />
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            using (TracePlugIn.Info.TraceFunction(nameof(Attach))) {
                if (initialValue is string) {
                    // Converting here lets the type check at the selection step recognise a value
                    // that was saved as text.
                    initialValue = new EditGraphicInfoConverter().ConvertFrom((string)initialValue);
                }

                base.Attach(initialValue, expectedDataType, options);

                // The blank entry goes first, so the list is never empty and First() always
                // returns it as the fallback.
                var allOptions = new List<EditGraphicInfo> { EditGraphicInfo.EmptyGraphicInfo, };
                allOptions.AddRange(Register.FindComponents<InSightToolBlock>().SelectMany(block => block.GetEditableGraphics()));

                Editor.ItemsSource = allOptions;
                Editor.DisplayMemberPath = "Display";
                // With no value path, SelectedValue is the list item itself rather than one of its
                // properties.
                Editor.SelectedValuePath = null;
                // Null or any other non-graphic value falls back to the blank entry.
                Editor.SelectedValue = initialValue is EditGraphicInfo ? initialValue : allOptions.First();
            }
        }

        /// <inheritdoc />
        public override void BindTo(object source, string path)
        {
            Editor.SetBinding(ValueProperty, new Binding(path) {
                Source = source,
                ValidatesOnDataErrors = true,
                ValidatesOnExceptions = true,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            });
        }
    }
}
