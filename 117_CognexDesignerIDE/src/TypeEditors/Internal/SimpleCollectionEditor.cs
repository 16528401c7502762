/*
 * Edits a collection of primitive items in PrimitiveTypeCollectionControl, bound through its
 * ItemsSource. The collection type comes from the expected data type. The item type comes from the
 * first option, or is string when no options are given.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    using System;
    using System.Windows;

    using Xceed.Wpf.Toolkit;

    [ExportTypeEditor("simplecollection")]
    internal class SimpleCollectionEditor : TypeEditor<PrimitiveTypeCollectionControl>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            this.Editor.ItemsSourceType = expectedDataType;

            if (options == null || options.Length == 0)
            {
                this.Editor.ItemType = typeof(string);
            }
            else
            {
                // The first option must be a Type instance, or the cast throws
                // InvalidCastException; for example, the string "System.Int32" fails.
                this.Editor.ItemType = (Type)options[0];
            }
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
