/*
 * Opens the event editor window for a configurable precision I/O device and can preselect an
 * event. It accepts only an empty path and lists no sub-paths, so navigation always targets the
 * whole device.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Devices.IO.IDE.Init;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Devices.IO.IDE.Navigators
{
    [Export(typeof(INavigator))]
    public class PrioEventNavigator : INavigator
    {
        public bool CanNavigate(IApplicationComponent component, string path)
        {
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
            // If the document manager returns an editor that is not a PrioEventEditorWindow, the
            // cast yields null and nothing more happens.
            var editor = Locator.Current.GetInstance<IDocumentManager>().GetEditor(component, "", true) as PrioEventEditorWindow;
            if (editor != null)
            {
                 // Without an event ID parameter, PreselectEventID keeps its current value. When
                 // the parameter is present, it is converted to a string first.
                 if(parameters != null && parameters.ContainsKey((string)PropertyIDResource.EventID))
                    editor.PreselectEventID = Convert.ToString(parameters[(string)PropertyIDResource.EventID]);
            }
        }
    }
}
