/*
 * Lets the designer's search list and open alarms. The class is exported as an INavigator for
 * composition and receives the document manager by constructor injection. Each alarm is offered as
 * a single navigation entry with an empty sub-path and the alarms icon. Navigating gets the editor
 * for the alarm's parent and selects the alarm in it.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using System;

namespace Cognex.Designer.Alarms.IDE.Search
{
    [Export(typeof(INavigator))]
    public class AlarmNavigator : INavigator
    {
        private readonly IDocumentManager documentManager;

        [ImportingConstructor]
        public AlarmNavigator(IDocumentManager documentManager)
        {
            this.documentManager = documentManager;
        }

        public bool CanList(IApplicationComponent component)
        {
            return component is Alarm;
        }

        public bool CanNavigate(IApplicationComponent component, string path)
        {
            if (!(component is Alarm))
            {
                return false;
            }

            // An alarm has no inner locations, so only the empty path, meaning the alarm itself,
            // is accepted.
            return string.IsNullOrEmpty(path);
        }

        public NavigationPath[] List(IApplicationComponent component)
        {
            var item = new NavigationPath(component.Handle.Name, "", AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Alarms.IDE;component/Resources/Icons/sp_Alarms.ico")));
            return new[] { item };
        }

        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            var alarm = (Alarm)component;

            var editorType = documentManager.GetEditor(alarm.Parent, "", true, null) as Documents.AlarmsEditor;

            // If the returned editor is not an AlarmsEditor, the call does nothing.
            if (editorType != null)
            {
                editorType.SelectedItem = alarm;
            }
        }
    }
}
