/*
 * Builds explorer nodes for script containers. It looks up a view-model type, registered earlier
 * under the container's exact runtime type, creates it with its parameterless constructor and
 * hands it the container. Registration must come first, and the table is shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    public class ScriptingServiceCategoryNode : ServiceCategoryNode
    {
        /// <summary>
        /// Lookups match exact types only, so subclasses of a registered model type find nothing.
        /// </summary>
        private static readonly Dictionary<Type, Type> viewModelTypes = new Dictionary<Type, Type>();

        public override int Index => 2;

        public override string Description => Cognex.Designer.IDE.Internal.Resources.ScriptContainerDescription;

        public override ImageSource Icon => AssemblyResourceLoader.GetImage(Scripting.Internal.Resources.AssemblyShortName, "scripting_node.png");

        public override string HelpTopic => "ScriptTaskReference";

        public static void RegisterModelAndViewModel(Type modelType, Type viewModelType)
        {
            // Dictionary.Add throws ArgumentException if the model type is already registered.
            viewModelTypes.Add(modelType, viewModelType);
        }

        protected override IBaseNode CreateNode(object subject)
        {
            IViewModel viewModel;
            ScriptContainer script;

            script = (ScriptContainer)subject;
            Type key = script.GetType();
            object obj = Activator.CreateInstance(GetViewModelType(key));
            viewModel = obj as IViewModel;
            if (viewModel != null)
            {
                viewModel.SetModel(script);
            }
            else
            {
                throw new Exception(obj.GetType() + IDE.Internal.Resources.MustImplementIViewModel);
            }

            // The model is already set here, so a view model failing this check has still received
            // the script.
            if (!(viewModel is IBaseNode baseNode))
            {
                throw new Exception(viewModel.GetType() + IDE.Internal.Resources.MustImplementIBaseNode);
            }

            return baseNode;
        }

        private Type GetViewModelType(Type t)
        {
            // Throws KeyNotFoundException when no view model was registered for the type.
            return viewModelTypes[t];
        }
    }
}
