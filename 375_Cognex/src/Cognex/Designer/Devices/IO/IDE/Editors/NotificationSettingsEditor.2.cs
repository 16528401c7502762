/*
 * Exports a type editor for NotificationSettings values whose UI is
 * NotificationSettingsEditControl. The only customization is SetValueDependencyProperty, which
 * tells the TypeEditor base class which dependency property of that control carries the edited
 * value.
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
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Devices.IO.IDE.ViewModels;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    [ExportTypeEditor("", typeof(NotificationSettings))]
    public class NotificationSettingsEditor : TypeEditor<NotificationSettingsEditControl>
    {
        protected override void SetValueDependencyProperty()
        {
            // The static ValueProperty of the edit control is the property the base editor is
            // handed for the value.
            ValueProperty = NotificationSettingsEditControl.ValueProperty;
        }
    }
}
