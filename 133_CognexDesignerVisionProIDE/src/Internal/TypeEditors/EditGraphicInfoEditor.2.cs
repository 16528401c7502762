/*
 * Fills a combo-box editor with graphic choices and binds its value back to a source property. The
 * list is one fixed entry built from a constant value, followed by the editable graphics reported
 * by each registered component that provides them. The entry whose selected-value property matches
 * the incoming value is then selected. BindTo ties the editor's value two-way to the source path,
 * so a new choice reaches the source as soon as it is made.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Windows.Data;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.VisionPro.Common.Web;


namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    /// <summary>
    /// Editor for the type 'Cognex.Designer.VisionPro.Common.Web.EditGraphicInfo'
    /// </summary>
    [Cognex.Designer.IDE.TypeEditors.ExportTypeEditorAttribute("EditGraphicInfo")]
    internal class EditGraphicInfoEditor : ComboBoxEditor
    {
        private readonly IRegister _register;

        /// <summary>
        /// Constructor of type <see cref="EditGraphicInfoEditor"/>
        /// </summary>
        [ImportingConstructor]
        public EditGraphicInfoEditor(IRegister register)
        {
            _register = register;
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // The fixed entry goes first, so the list has at least one item even when no provider
            // is registered.
            List<EditGraphicInfo> editGraphicInfos = new List<EditGraphicInfo> { new EditGraphicInfo(Constants.EnableUserEditGraphic.HRInfoValue) };

            var viewGraphicProviders = _register.FindComponents<IEditableGraphicsProvider>();
            for (int i = 0; i < viewGraphicProviders.Length; i++)
            {
                var temp = (viewGraphicProviders[i] as IEditableGraphicsProvider).GetEditableGraphics();
                editGraphicInfos.AddRange(temp);
            }

            Editor.ItemsSource = editGraphicInfos;
            Editor.DisplayMemberPath = Constants.EnableUserEditGraphic.Display;
            Editor.SelectedValuePath = Constants.EnableUserEditGraphic.SelectedValue;
            // Matching uses each item's SelectedValuePath property, not the item itself; if no
            // item's property equals initialValue, WPF leaves nothing selected.
            Editor.SelectedValue = initialValue;
        }

        public override void BindTo(object source, string path)
        {
            // Errors raised by the source, whether through data-error reporting or exceptions from
            // its setter, show as validation errors on the editor. PropertyChanged pushes every
            // selection at once instead of waiting for focus to leave.
            Binding binding = new Binding(path)
            {
                Source = source,
                ValidatesOnDataErrors = true,
                ValidatesOnExceptions = true,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            BindingOperations.SetBinding(Editor, ValueProperty, binding);
        }
    }
}
