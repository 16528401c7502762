using System;
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// Node that represents the script services category under solution explorer
    /// </summary>
    [Export(typeof(IDevService))]
    [Shared]
    public class ScriptingServiceCategoryNode : ServiceCategoryNode, IDevService
    {
        /// <summary>
        /// Static and shared by every instance, so registrations persist until Reset is called.
        /// </summary>
        private static readonly Dictionary<Type, Type> ViewModelDictionary = new Dictionary<Type, Type>();

        /// <inheritdoc />
        public override int Index => 5;

        /// <inheritdoc />
        public override string Description => Properties.Resources.ViewConfigureSystemScripts;

        /// <inheritdoc />
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("/Scripting;component/Resources/scripting.ico", UriKind.Relative));

        /// <inheritdoc />
        public override string HelpTopic => Properties.Resources.HelpTopic_VPro_Internal;

        /// <summary>
        /// Register ViewModel for ScriptItem - register model and view model as a mapping 
        /// </summary>
        /// <param name="modelType"></param>
        /// <param name="viewModelType"></param>
        public static void RegisterModelAndViewModel(Type modelType, Type viewModelType)
        {
            // Dictionary.Add throws on a duplicate model type, so each container type can be
            // registered only once.
            ViewModelDictionary.Add(modelType, viewModelType);
        }

        /// <summary>
        /// Clears all registered model and view model mappings
        /// </summary>
        public static void Reset()
        {
            // After this, CreateNode throws KeyNotFoundException for every container until types
            // are registered again.
            ViewModelDictionary.Clear();
        }

        /// <summary>
        /// Method could create UI information from datasource Object
        /// </summary>
        /// <param name="subject"></param>
        /// <returns></returns>
        protected override IBaseNode CreateNode(object subject)
        {
            // The cast throws InvalidCastException if the subject is not a ScriptContainer.
            var container = (ScriptContainer)subject;
            // Lookup uses the exact runtime type, so a subclass of a registered container type is
            // not matched.
            var viewModelType = GetViewModelType(container.GetType());
            // The locator supplies the instance; a null or non-view-model result is rejected just
            // below.
            object viewModel = Locator.Current.GetInstance(viewModelType, null);
            if (!(viewModel is IViewModel))
            {
                // A null result also lands here, and the message then shows an empty type name.
                throw new Exception("Failed to get IViewModel of model: " + viewModel?.GetType() + " service locator is null");
            }

            ((IViewModel)viewModel).SetModel(container);

            // SetModel has already run, so the model is attached even if this check then throws.
            var newNode = viewModel as IBaseNode;
            if (!(viewModel is IBaseNode))
            {
                throw new Exception(viewModel.GetType() + " does not inherit from IBaseNode");
            }

            return newNode;
        }

        private Type GetViewModelType(Type modelType)
        {
            // Throws KeyNotFoundException when the model type was never registered.
            return ViewModelDictionary[modelType];
        }
    }
}
