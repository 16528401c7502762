/*
 * When the active subject changes, points the toolbox browser at that component's zone and filter,
 * then runs the base handling.
 */
using Cognex.Designer.Editor;
using Cognex.Designer.Utils;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.ToolWindows;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Controls;
using Cognex.Designer.Scripting;
using Cognex.ServiceLocator;

namespace ToolboxBrowsing
{
    internal partial class ToolboxView : EditorContent, System.Windows.Markup.IComponentConnector
    {
        protected override void OnSubjectChanged()
        {
            // A subject that is not an IApplicationComponent gives null, so both Zone and
            // CustomFilter become null.
            activeComponent = ActiveSubject as IApplicationComponent;
            Browser.Zone = activeComponent?.Handle.Zone;
            Browser.CustomFilter = scriptTextEditorFactory?.CreateToolboxFilter(activeComponent, base.ActivePath);
            base.OnSubjectChanged();
        }
    }
}
