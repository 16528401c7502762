/*
 * Builds explorer tree nodes for script containers. It looks up the view model type registered for
 * the container's runtime type in a static map, resolves that type through the service locator,
 * and gives it the container as its model. Types must be registered before nodes are created. The
 * map is shared by every instance and is emptied only by Reset.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    [Export(typeof(IDevService))]
    [Shared]
    public class ScriptingServiceCategoryNode:ServiceCategoryNode, IDevService
    {
        /// <summary>
        /// Keyed by exact runtime type: a lookup does not fall back to base types, so each
        /// container subclass needs its own entry.
        /// </summary>
        private static readonly Dictionary<Type, Type> canvasViewModelMap  = new Dictionary<Type, Type>();

        public override int Index
        {
            get { return 600; }
        }

        public override string Description
        {
            get { return Resources.ViewConfigureSystemScripts; }
        }

        public override ImageSource Icon
        {
            get { return Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Scripting.IDE;component/Resources/script_16x16.png"));}
        }

        public override string HelpTopic
        {
            get { return ScriptingHelpLinks.TopicConfigureSystemScripts; }
        }

        public static void RegisterModelAndViewModel(Type modelType, Type viewModelType)
        {
            // Dictionary.Add throws ArgumentException when the model type is already present, so
            // re-registering needs a Reset first.
            canvasViewModelMap.Add(modelType, viewModelType);
        }

        public static void Reset()
        {
            canvasViewModelMap.Clear();
        }

        protected override IBaseNode CreateNode(object subject)
        {
            // Any subject that is not a ScriptContainer fails this cast with InvalidCastException.
            var scriptContainer = (ScriptContainer)subject;
            // An unregistered container type throws KeyNotFoundException from the map lookup.
            var viewModelAsObject = Locator.Current.GetInstance(GetScriptingCanvasViewModelFor(scriptContainer.GetType()));
            var viewModel = viewModelAsObject as IViewModel;
            if (viewModel == null)
            {
                throw new Exception(viewModelAsObject.GetType() + "unable to obtain view model");
            }
            // The model is set before the IBaseNode check, so the view model is already bound to
            // the container even when that check throws.
            viewModel.SetModel(scriptContainer);
            var iBaseNode = viewModel as IBaseNode;
            if (iBaseNode == null)
            {
                throw new Exception(viewModel.GetType() + "is unable to create node");
            }
            return iBaseNode;
        }

        private Type GetScriptingCanvasViewModelFor(Type modelType)
        {
            return canvasViewModelMap[modelType];
        }
    }
}
