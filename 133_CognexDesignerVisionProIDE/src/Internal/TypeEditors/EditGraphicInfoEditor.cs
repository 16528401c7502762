/*
 * Offers a drop-down of editable graphics for properties that use the EditGraphicInfo editor key.
 * Each Attach collects graphics from every registered IEditableGraphicsProvider, puts a No Graphic
 * entry first, and selects the entry whose Name equals the initial value. BindTo then ties the
 * editor's value two-way to the bound property.
 */
using System.Collections.Generic;
using System.Composition;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.VisionPro.Common.Web;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.TypeEditors;

namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    [ExportTypeEditor("EditGraphicInfo")]
    class EditGraphicInfoEditor : ComboBoxEditor
    {
        /// <summary>
        /// Registry queried again on every Attach, so the list reflects the providers registered at
        /// that moment.
        /// </summary>
        readonly IRegister _register;

        [ImportingConstructor]
        public EditGraphicInfoEditor(IRegister register)
        {
            _register = register;
        }

        public override void Attach(object initialValue, System.Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            var editableGraphicsProviders = _register.FindComponents<IEditableGraphicsProvider>();
            List<EditGraphicInfo> editableGraphics = new List<EditGraphicInfo>();
            // Kept at index 0 so there is always something to pick, even when no provider exists
            // or none returns graphics.
            editableGraphics.Add(new EditGraphicInfo("No Graphic"));
            foreach (var provider in editableGraphicsProviders)
            {
                var graphics = provider.GetEditableGraphics();
                editableGraphics.AddRange(graphics);
            }

            Editor.ItemsSource = editableGraphics;
            Editor.DisplayMemberPath = "Name";
            // Items are matched by Name, so the bound value is a graphic's name string.
            Editor.SelectedValuePath = "Name";
            Editor.SelectedValue = initialValue;
        }

        public override void BindTo(object source, string path)
        {
            // Two-way with PropertyChanged updates, so each new selection is written back at once
            // and data or exception errors surface as validation errors.
            var binding = new Binding(path)
            {
                ValidatesOnDataErrors = true,
                ValidatesOnExceptions = true,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Source = source
            };

            BindingOperations.SetBinding(Editor, ValueProperty, binding);
        }
    }
}
