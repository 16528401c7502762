/*
 * Lets the IDE navigate to an IConfigurablePrecisionIODevice by opening its editor. Only an empty
 * or null path is accepted, and the navigator lists no sub-paths. NavigateTo gets the editor from
 * the document manager through the service locator. When that editor is a PrioEventEditorWindow
 * and the parameters hold an "EventId", the editor is told which event to preselect.
 */
namespace Cognex.Designer.Devices.IO.IDE.Navigators
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Devices.IO.Helpers;
    using Cognex.Designer.Devices.IO.IDE.Editors;
    using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal.Search;
    using Cognex.ServiceLocator;
    using System;
    using System.Composition;

    [Export(typeof(INavigator))]
    public class PrioEventNavigator : INavigator
    {
        public bool CanNavigate(IApplicationComponent component, string path)
        {
            // A null path counts as empty, so both reach NavigateTo.
            return component is IConfigurablePrecisionIODevice && string.IsNullOrEmpty(path);
        }

        public bool CanList(IApplicationComponent component)
        {
            return false;
        }
        public NavigationPath[] List(IApplicationComponent component)
        {
            return new NavigationPath[0];
        }

        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            // The `as` cast yields null for any other editor type, and then nothing more happens.
            var editor =
                Locator.Current.GetInstance<IDocumentManager>().GetEditor(component, "", true) as PrioEventEditorWindow;
            if (editor != null)
            {
                if (parameters != null && parameters.ContainsKey("EventId"))
                {
                    // Convert.ToString turns a null entry into an empty string, and any other
                    // value into its string form.
                    editor.PreselectEventID = Convert.ToString(parameters["EventId"]);
                }
            }
        }
    }
}
