using System.Collections.Generic;
using Cognex.Designer.Alarms.IDE.Documents;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using System;
using System.Composition;

namespace Cognex.Designer.Alarms.IDE.Search
{
    /// <summary>
    /// Alarm navigator.
    /// </summary>
    /// <seealso cref="Cognex.Designer.IDE.Internal.Search.INavigator" />
    [Export(typeof(INavigator))]
    public class AlarmNavigator : INavigator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmNavigator" /> class.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        [ImportingConstructor]
        public AlarmNavigator(IDocumentManager documentManager)
        {
            // MEF supplies the document manager through the importing constructor.
            this.documentManager = documentManager;
        }

        /// <summary>
        /// Determines whether this instance can enumerate paths for the specified component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>
        ///   <c>true</c> if this instance can enumerate paths for the specified component; otherwise, <c>false</c>.
        /// </returns>
        public bool CanList(IApplicationComponent component)
        {
            return component is Alarm;
        }

        /// <summary>
        /// Determines whether this instance can navigate to the specified component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="path">The path.</param>
        /// <returns>
        ///   <c>true</c> if this instance can navigate to the specified component; otherwise, <c>false</c>.
        /// </returns>
        public bool CanNavigate(IApplicationComponent component, string path)
        {
            // Only the empty path is navigable, which matches the single empty path that List
            // returns for an alarm.
            return component is Alarm && (String.IsNullOrEmpty(path));
        }

        /// <summary>
        /// Lists the paths for the specified component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>
        /// Returns a list of paths for the specified component.
        /// </returns>
        public NavigationPath[] List(IApplicationComponent component)
        {
            // There is always exactly one entry, labelled with the handle name, so
            // component.Handle must be non-null.
            return new NavigationPath[]
            {
                new NavigationPath(component.Handle.Name, "", AssemblyResourceLoader.GetImage(new Uri(@"/Cognex.Designer.Alarms;component/Resources/Alarm_32.png", UriKind.Relative))),
            };
        }

        /// <summary>
        /// Navigates to the specified component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="path">The path.</param>
        /// <param name="parameters">The parameters to use during navigation.</param>
        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            // The cast throws for any non-Alarm component, so callers are expected to check
            // CanNavigate first. path and parameters are not used.
            Alarm alarm = (Alarm)component;
            // The editor is requested for the alarm's parent, not the alarm itself. If it is not
            // an AlarmsEditor, the as-cast yields null and no item is selected.
            AlarmsEditor editor = this.documentManager.GetEditor(alarm.Parent, "", true) as AlarmsEditor;
            if (editor != null)
            {
                editor.SelectedItem = alarm;
            }
        }

        private readonly IDocumentManager documentManager;
    }
}
