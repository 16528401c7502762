/*
 * Edits a collection of strings in PrimitiveTypeCollectionControl, bound through ItemsSource.
 * BindTo swaps the source value for a copy before the base binding runs.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using Xceed.Wpf.Toolkit;

    [ExportTypeEditor("stringcollectioncopy")]
    internal class StringCollectionCopyEditor : TypeEditor<PrimitiveTypeCollectionControl>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            this.Editor.ItemsSourceType = expectedDataType;
            this.Editor.ItemType = typeof(string);
        }

        /// <summary>
        /// When the source is a ValueEditor holding an ICollection&lt;string&gt;, its Value is
        /// replaced with a new List copy, so the control binds to that list instead of the original
        /// collection. Any other source or value is bound unchanged.
        /// </summary>
        public override void BindTo(object source, string path)
        {
            if (source is ValueEditor valueEditor)
            {
                var value = valueEditor.Value as ICollection<string>;
                if (value != null)
                {
                    valueEditor.Value = value.ToList();
                }
            }

            base.BindTo(source, path);
        }

        /// <summary>
        /// Marks the value dependency property.
        /// </summary>
        protected override void SetValueDependencyProperty()
        {
            this.ValueProperty = PrimitiveTypeCollectionControl.ItemsSourceProperty;
        }
    }
}
