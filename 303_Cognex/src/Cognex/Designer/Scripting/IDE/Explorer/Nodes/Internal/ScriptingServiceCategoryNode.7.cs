/*
 * Builds explorer nodes for script containers by looking up the view-model type registered for
 * each container's runtime type, creating it, giving it the container and returning it as a node.
 * The mapping is static, so it is shared by every instance, and a model type must be registered
 * before any node is created for it. Adding new items directly under this category is rejected.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
  public class ScriptingServiceCategoryNode : ServiceCategoryNode
  {
    private static readonly Dictionary<Type, Type> modelAndViewModelMapping = new Dictionary<Type, Type>();

    public override int Index => 2;

    public override string Description => "script-description";

    public override ImageSource Icon => AssemblyResourceLoader.GetImage("Cognex.Designer.Scripting.IDE.Resources.script-service-16", "png");

    public override string HelpTopic => "ScriptDesigner_2_UG_Add_Edit_View_Functions";

    public override void AddNewItemToParent(string pathToFolder = null) => throw new NotSupportedException();

    /// <summary>
    /// Registering the same model type twice throws ArgumentException, because Dictionary.Add does
    /// not overwrite.
    /// </summary>
    public static void RegisterModelAndViewModel(Type modelType, Type viewModelType) => ScriptingServiceCategoryNode.modelAndViewModelMapping.Add(modelType, viewModelType);

    protected override IBaseNode CreateNode(object subject)
    {
      ScriptContainer data = (ScriptContainer) subject;
      // The lookup uses the exact runtime type, so a subclass of a registered model type throws
      // KeyNotFoundException.
      Type baseType = ScriptingServiceCategoryNode.modelAndViewModelMapping[data.GetType()];
      // The view-model type needs a public parameterless constructor, or this call throws.
      object obj = Activator.CreateInstance(baseType);
      IViewModel viewModel = obj as IViewModel;
      if (viewModel == null)
        throw new Exception(obj.GetType() + " is not assignable from " + typeof (IViewModel));
      viewModel.SetModel((object) data);
      IBaseNode node = viewModel as IBaseNode;
      if (node == null)
        throw new Exception(viewModel.GetType() + " is not assignable from " + typeof (IBaseNode));
      return node;
    }
  }
}
