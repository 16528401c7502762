/*
 * Supplies the drop-down editor registered for EditGraphic3DInfo values. Attach builds the item
 * list: first an entry labelled with Language.TallyToolblockValueText, then the editable 3D
 * graphics of each InSightToolBlock found in the register. It then hands that list to the combo
 * box and selects the entry matching the initial value. BindTo separately ties the editor's value
 * two-way to a source property.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.InSight;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Windows.Controls;
using System.Windows.Data;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("EditGraphic3DInfo")]
    internal class EditGraphic3DInfoEditor
        : ComboBoxEditor
        , IDisposable
    {
        /// <summary>
        /// Register queried on every Attach for tool block components; it is supplied through the
        /// MEF importing constructor.
        /// </summary>
        private readonly IRegister _register;
        /// <summary>
        /// Items offered by the most recent Attach, exposed read-only through EditGraphics.
        /// </summary>
        private EditGraphic3DInfo[] _editGraphics;

        [ImportingConstructor]
        public EditGraphic3DInfoEditor(IRegister register)
        {
            _register = register;
        }

        void IDisposable.Dispose()
        {
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            using (TracePlugIn.Info.TraceFunction("Attach({0}, {1}, {2})"))
            {
                // The base class is attached first; the items, paths and selection below are then
                // applied to its Editor.
                base.Attach(initialValue, expectedDataType, options);

                var editorValues = new List<EditGraphic3DInfo>();

                // This entry is always first, ahead of any tool block graphics, so the list is
                // never empty even when no tool blocks are registered.
                editorValues.Add(new EditGraphic3DInfo(Language.TallyToolblockValueText));

                foreach (var component in _register.FindComponents(typeof(InSightToolBlock)))
                {
                    var item = component as InSightToolBlock;

                    // Components that aren't InSightToolBlock instances are skipped rather than
                    // breaking the loop.
                    if (item == null)
                    {
                        continue;
                    }

                    var editable3DGraphics = item.GetEditableGraphics3D();

                    editorValues.AddRange(editable3DGraphics);
                }

                // EditGraphics gets an array copy while the combo box gets the list itself; both
                // hold the same items in the same order.
                EditGraphics = editorValues.ToArray();

                base.Editor.ItemsSource = editorValues;
                base.Editor.DisplayMemberPath = nameof(EditGraphic3DInfo.DisplayName);
                // nameof yields "Name", so each item's Name is its value; initialValue must equal
                // one of those names for an entry to show as selected.
                base.Editor.SelectedValuePath = nameof(Graphic.Name);
                base.Editor.SelectedValue = initialValue;
            }
        }

        public EditGraphic3DInfo[] EditGraphics
        {
            get { return _editGraphics; }

            private set
            {
                _editGraphics = value;
            }
        }

        public override void BindTo(object source, string path)
        {
            // With this trigger, edits reach the source immediately, and both data errors and
            // exceptions from the source setter surface as validation errors.
            Binding binding = new Binding(path);
            binding.Source = source;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.ValidatesOnDataErrors = true;
            binding.ValidatesOnExceptions = true;

            // Bind the TypeEditor's value to the source
            BindingOperations.SetBinding(base.Editor, ValueProperty, binding);
        }
    }
}
