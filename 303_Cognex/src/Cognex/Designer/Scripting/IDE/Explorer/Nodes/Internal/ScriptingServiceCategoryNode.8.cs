/*
 * Supplies the explorer category node for scripting services, with a fixed sort index, localized
 * description, icon and help keyword. Model types map to view model types through one static
 * registry shared by every instance. CreateNode looks up the subject's runtime type, builds the
 * registered view model, gives it the model and returns it as a node, so a model type must be
 * registered before its nodes are created.
 */
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
  public class ScriptingServiceCategoryNode : ServiceCategoryNode
  {
    private static readonly Dictionary<Type, Type> _modelViewModelDict = new Dictionary<Type, Type>();

    [SuppressMessage("Style", "IDE0025:Use expression body for property")]
    public override int Index
    {
      get { return 2; }
    }

    [SuppressMessage("Style", "IDE0025:Use expression body for property")]
    public override string Description
    {
      get { return Res.ScriptingCategoryDescription; }
    }

    [SuppressMessage("Style", "IDE0025:Use expression body for property")]
    public override ImageSource Icon
    {
      get { return AssemblyResourceLoader.GetImage("Cognex.Designer.Scripting.IDE", "folder_scripting"); }
    }

    [SuppressMessage("Style", "IDE0025:Use expression body for property")]
    public override string HelpTopic
    {
      get { return HelpKeywords.NodeScriptServiceCategoryName; }
    }

    public override void AddNewItemToParent(string pathToFolder = null)
    {
      throw new NotImplementedException();
    }

    public static void RegisterModelAndViewModel(Type modelType, Type viewModelType)
    {
      // Dictionary.Add throws if the model type is already registered, so each model type can be
      // registered only once.
      _modelViewModelDict.Add(modelType, viewModelType);
    }

    protected override IBaseNode CreateNode(object subject)
    {
      ScriptContainer scriptContainer = (ScriptContainer) subject;

      // The lookup uses the exact runtime type, so an unregistered subclass of a registered type
      // is not found and throws KeyNotFoundException.
      Type viewModelType = GetViewModelType(scriptContainer.GetType());
      // The view model type needs a public parameterless constructor.
      object viewModelForModel = Activator.CreateInstance(viewModelType);
      if (viewModelForModel is IViewModel model)
      {
        model.SetModel(scriptContainer);

      }
      else
      {
        throw new Exception(viewModelForModel.GetType() + Res.ViewModelNotImplmeneted);
      }
      // The view model must implement both IViewModel and IBaseNode, otherwise the exception names
      // its type.
      return model as IBaseNode ?? throw new Exception(model.GetType() + Res.CannotBeCasted);
    }

    private Type GetViewModelType(Type modelType)
    {
      return _modelViewModelDict[modelType];
    }
  }
}
