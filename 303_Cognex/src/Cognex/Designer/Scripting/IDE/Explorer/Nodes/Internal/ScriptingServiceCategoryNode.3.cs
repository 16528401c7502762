/*
 * Supplies the scripting category node for the development environment's explorer, exported
 * through MEF as an IDevService. A static map pairs script container model types with view model
 * types. RegisterModelAndViewModel fills the map, and Reset empties it. When a child node is
 * needed, CreateNode looks up the subject's runtime type in the map, resolves that view model from
 * the service locator, gives it the subject as its model and returns it as an IBaseNode, so a type
 * must be registered before nodes are created for it.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// Shared makes the composition container hand out one instance for every import of
    /// IDevService.
    /// </summary>
    [Export(typeof(IDevService))]
    [Shared]
    public class ScriptingServiceCategoryNode : ServiceCategoryNode
    {
        public override int Index
        {
            get
            {
                return 600;
            }
        }

        public override string Description
        {
            get
            {
                return Resources.ViewConfigureSystemScripts;
            }
        }

        public override System.Windows.Media.ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("/scripting.ide;component/Resources/Script.ico", UriKind.Relative));
            }
        }

        public override string HelpTopic
        {
            get
            {
                return "HelpTopicPlaceholder";
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when modelType is already present, so each model
        /// type maps to exactly one view model type until Reset is called.
        /// </summary>
        public static void RegisterModelAndViewModel(Type modelType, Type viewModelType)
        {
            ScriptingServiceCategoryNode.ModelViewModelPairs.Add(modelType, viewModelType);
        }

        /// <summary>
        /// Empties the shared map, so CreateNode fails for every subject until pairs are registered
        /// again.
        /// </summary>
        public static void Reset()
        {
            ScriptingServiceCategoryNode.ModelViewModelPairs.Clear();
        }

        /// <summary>
        /// The subject is cast to ScriptContainer, so a subject of any other type throws
        /// InvalidCastException before the lookup happens.
        /// </summary>
        protected override IBaseNode CreateNode(object subject)
        {
            object viewModel = Locator.Current.GetInstance(GetViewModelType(((ScriptContainer)subject).GetType()), null);

            switch (viewModel)
            {
                case IViewModel _:
                    IViewModel sectionNodeViewModel = (IViewModel)viewModel;
                    sectionNodeViewModel.SetModel(subject);
                    // SetModel has already run by this point, so a view model that is not an
                    // IBaseNode receives the subject before the exception is thrown.
                    if (!(sectionNodeViewModel is IBaseNode))
                    {
                        throw new Exception(sectionNodeViewModel.GetType().ToString() + " does not implement the IViewModel or IBaseNode interface.");
                    }
                    return (IBaseNode)sectionNodeViewModel;

                default:
                    throw new Exception(viewModel.GetType().ToString() + " does not implement the IViewModel or IBaseNode interface.");
            }
        }

        /// <summary>
        /// The Dictionary indexer throws KeyNotFoundException for an unregistered type, and the
        /// lookup uses the exact runtime type, so a subclass needs its own entry.
        /// </summary>
        private Type GetViewModelType(Type modelType)
        {
            return ScriptingServiceCategoryNode.ModelViewModelPairs[modelType];
        }

        /// <summary>
        /// Static, so the registrations are shared by all instances and last until Reset.
        /// </summary>
        private static readonly Dictionary<Type, Type> ModelViewModelPairs = new Dictionary<Type, Type>();
    }
}
