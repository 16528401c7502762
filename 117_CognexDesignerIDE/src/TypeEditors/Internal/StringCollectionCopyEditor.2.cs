/*
 * Type editor registered as stringcollectioncopy that edits a string collection through a
 * primitive collection control bound to its ItemsSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("stringcollectioncopy")]
    internal class StringCollectionCopyEditor : TypeEditor<PrimitiveTypeCollectionControl>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            Editor.ItemsSourceType = expectedDataType;
            Editor.ItemType = typeof(string);
        }

        public override void BindTo(object source, string path)
        {
            // When the source is a ValueEditor holding an ICollection<string>, its value is
            // replaced by a new List before binding, so edits act on that copy rather than on the
            // original collection.
            var valueEditor = source as ValueEditor;
            if (valueEditor != null)
            {
                var strings = valueEditor.Value as ICollection<string>;
                if (strings != null)
                    valueEditor.Value = strings.ToList();
            }
            base.BindTo(source, path);
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = PrimitiveTypeCollectionControl.ItemsSourceProperty;
        }
    }
}
