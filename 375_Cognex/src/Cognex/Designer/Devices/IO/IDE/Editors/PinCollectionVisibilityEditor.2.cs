/*
 * Exports a type editor for PinCollectionVisibility values that uses
 * PinCollectionVisibilityEditControl as its UI. SetValueDependencyProperty names that control's
 * ValueProperty as the one holding the edited value.
 */
using System.ComponentModel;
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    [ExportTypeEditor("", typeof(PinCollectionVisibility))]
    public class PinCollectionVisibilityEditor : TypeEditor<PinCollectionVisibilityEditControl>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = PinCollectionVisibilityEditControl.ValueProperty;
        }
    }
}
