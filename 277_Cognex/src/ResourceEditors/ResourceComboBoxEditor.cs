/*
 * Fills a combo box property editor with the sorted names of project resources whose types are
 * compatible with the type given as the first parameter.
 */
using System;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Resources;

namespace ResourceEditors
{
    /// <summary>
    /// A combobox editor to select existing project resources
    /// </summary>
    [ExportTypeEditor("resource")]
    internal class ResourceComboBoxEditor : ComboBoxEditor
    {
        /// <inheritdoc/>
        public override void Attach(object control, Type propertyType, object[] @params)
        {
            base.Attach(control, propertyType, @params);

            // With no parameters there is no type to filter by, so the items stay as the base
            // attach left them.
            if (@params.Length == 0)
            {
                return;
            }

            Type resourceType = (Type)@params[0];

            // The list is the names of the resource service's child components that pass the
            // type-compatibility check, ordered by the default string comparer.
            this.Editor.ItemsSource = ResourceService.GetService().ChildComponents.Where(c => c.GetType().IsTypeCompatible(resourceType)).Select(c => c.Name).OrderBy(n => n);
        }
    }
}
