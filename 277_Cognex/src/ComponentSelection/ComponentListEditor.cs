/*
 * Fills a combo-box type editor with the names of project components whose types are compatible
 * with a target type passed as the first attach option, sorted alphabetically.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Resources;
using System;
using System.Linq;
using System.Windows.Controls;

namespace ComponentSelection {
    [ExportTypeEditor("resource", new Type[] {})]
    internal class ComponentListEditor : ComboBoxEditor {
        public override void Attach(object c, Type n, object[] o) {
            base.Attach(c, n, o);
            // With no options there is no target type, so the items are not replaced.
            if (o.Length == 0) return;
            Type targetType = (Type)o[0];
            base.Editor.ItemsSource = ((ProjectComponentContainer)ResourceService.GetService()).ChildComponents.Where(component => component.GetType().IsTypeCompatible(targetType)).Select(component => component.Name).OrderBy(name => name);
        }
    }
}
