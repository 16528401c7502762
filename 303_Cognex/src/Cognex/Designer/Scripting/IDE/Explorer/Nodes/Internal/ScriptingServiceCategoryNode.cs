/*
 * Builds explorer child nodes for script containers by looking up a registered view model type for
 * each container's runtime type in a static map. RegisterModelAndViewModel fills the map and must
 * run for a container type before CreateNode receives that type; Reset empties it. CreateNode
 * resolves the view model from the service locator, hands it the container, and returns it as the
 * node.
 */
using System.Collections.Generic;
using Cognex.Designer.Core.Internal;
using System.Composition;
using System;
using Cognex.ServiceLocator;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Internal;
using System.Windows.Media;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using IDevEnvResources = Cognex.Designer.Scripting.IDE.Properties.Resources;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// A category of all the scripting rules applied to the components in the project.
    /// </summary>
    [Shared]
    [Export(typeof(IDevService))]
    public class ScriptingServiceCategoryNode : ServiceCategoryNode, IDevService
    {
        /// <summary>
        /// Static, so it is shared by every instance; keys match exact runtime types only, so a
        /// subclass of a registered container needs its own entry.
        /// </summary>
        private static readonly Dictionary<Type, Type> typeMap = new Dictionary<Type, Type>();
        
        public override int Index => 5;
        public override string Description => IDevEnvResources.ViewConfigureSystemScripts;
        
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Resources.Core;component/Resources/scriptObject.ico", UriKind.Relative));

        public override string HelpTopic => "html/project_component/ScriptingDataChangeScripts.htm";

        public static void RegisterModelAndViewModel(Type modelType, Type viewModelType)
        {
            // Dictionary.Add throws on a model type already registered, so re-registering needs
            // Reset first.
            typeMap.Add(modelType, viewModelType);
        }

        public static void Reset()
        {
            typeMap.Clear();
        }

        protected override IBaseNode CreateNode(object subject)
        {
            ScriptContainer container = (ScriptContainer)subject;
            // The cast throws for a subject that is not a ScriptContainer, and the indexer throws
            // KeyNotFoundException for an unregistered type.
            Type viewModelType = typeMap[container.GetType()];
            object viewModel = Locator.Current.GetInstance(viewModelType);

            if (!(viewModel is IViewModel view))
            {
                throw new Exception(viewModel.GetType()?.ToString() + " is not an IViewModel");
            }

            // The model is set before the IBaseNode check, so the view model must implement both
            // IViewModel and IBaseNode.
            view.SetModel(container);
            if (!(view is IBaseNode node))
            {
                throw new Exception(view.GetType()?.ToString() + " must be an IBaseNode");
            }

            return node;
        }
    }
}
