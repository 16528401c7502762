/*
 * Edits collections of primitive items with a PrimitiveTypeCollectionControl whose ItemsSource is
 * the edited value.
 */
using System;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("simplecollection")]
    class SimpleCollectionEditor : TypeEditor<Xceed.Wpf.Toolkit.PrimitiveTypeCollectionControl>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            // The expected data type describes the collection itself, while ItemType sets what
            // each entry is. options[0] is cast directly, so it must be a Type instance; with no
            // options, entries are strings.
            Editor.ItemsSourceType = expectedDataType;

            if (options != null && options.Length >= 1)
            {
                Editor.ItemType = (Type)options[0];
            }
            else
            {
                Editor.ItemType = typeof(string);
            }
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = Xceed.Wpf.Toolkit.PrimitiveTypeCollectionControl.ItemsSourceProperty;
        }
    }
}
