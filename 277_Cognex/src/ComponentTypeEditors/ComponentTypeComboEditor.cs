/*
 * Fills the combo box with the names of the resource service's child components whose runtime
 * types are compatible with the type passed as the first attach argument, sorted by name.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.TypeEditors;
using System;
using System.Linq;
using System.Windows.Controls;
using Cognex.Designer.Resources;

namespace ComponentTypeEditors
{
    [ExportTypeEditorAttribute("resource")]
    class ComponentTypeComboEditor : ComboBoxEditor
    {
        public override void Attach(object context, Type nodeType, object[] obj)
        {
            base.Attach(context, nodeType, obj);

            // With no arguments there is no target type to filter by, so the item list is not
            // replaced.
            if (obj.Length == 0)
            {
                return;
            }


            Type type = (Type)obj[0];


            // The LINQ query is deferred, so the child components are read when the combo box
            // enumerates the items.
            Editor.ItemsSource = ResourceService
                .GetService()
                .ChildComponents
                .Where(c => TypeHelper.IsTypeCompatible(c.GetType(), type, false))
                .Select(c => c.Name)
                .OrderBy(n => n);
        }
    }
}
