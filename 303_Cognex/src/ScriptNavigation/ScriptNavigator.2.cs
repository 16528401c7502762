using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.Internal;
using StringTable;
using Cognex.Designer.IDE.Documents;
using System.Composition;

namespace ScriptNavigation
{
  /// <summary>
  /// Script navigator
  /// </summary>
  [Export(typeof(INavigator))]
  class ScriptNavigator : INavigator
  {
    #region Private members

    private readonly IDocumentManager _documentManager;

    #endregion

    #region Constructor

    /// <summary>
    /// Creates the navigator.
    /// </summary>
    /// <param name="documentManager">DocumentManager to use for opening script documents.</param>
    [ImportingConstructor]
    public ScriptNavigator(IDocumentManager documentManager)
    {
      _documentManager = documentManager;
    }
    #endregion

    #region INavigator Members

    /// <summary>
    /// Determines whether this instance can navigate to an item of the selected component.
    /// </summary>
    /// <param name="component">The component.</param>
    /// <param name="itemName">Name of the item.</param>
    public bool CanNavigate(IApplicationComponent component, string itemName)
    {
      // Both a scriptable component and a non-empty item name are required before navigation is
      // attempted.
      return component is IScriptableObject && !string.IsNullOrEmpty(itemName);
    }

    /// <summary>
    /// Executes the navigate.
    /// </summary>
    /// <param name="component">Component to navigate to.</param>
    /// <param name="itemName">Name of the item to navigate to.</param>
    /// <param name="parameters">Navigation parameters.</param>
    public void NavigateTo(IApplicationComponent component, string itemName, NavigationParameterDictionary parameters = null)
    {
      // Assumes CanNavigate was checked first; a component that is not scriptable throws
      // InvalidCastException here.
      var so = (IScriptableObject)component;

      // -1 marks a position that was not supplied; each key present in the parameters overrides
      // its own value independently.
      int line = -1, column = -1, offset = -1;
      if (parameters != null)
      {
        if (parameters.ContainsKey(ResourceCatalog.yX3ehE8iyn(4218)))
          line = Convert.ToInt32(parameters[ResourceCatalog.yX3ehE8iyn(4218)]);
        if (parameters.ContainsKey(ResourceCatalog.yX3ehE8iyn(4242)))
          column = Convert.ToInt32(parameters[ResourceCatalog.yX3ehE8iyn(4242)]);
        if (parameters.ContainsKey(ResourceCatalog.yX3ehE8iyn(4266)))
          offset = Convert.ToInt32(parameters[ResourceCatalog.yX3ehE8iyn(4266)]);
      }
      Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(so, itemName, line, column, offset);
    }

    /// <summary>
    /// Determines whether this instance can list paths to selected component.
    /// </summary>
    /// <param name="component">The component.</param>
    public bool CanList(IApplicationComponent component)
    {
      return component is IScriptableObject;
    }

    /// <summary>
    /// Lists paths to selected component.
    /// </summary>
    /// <param name="component">The component.</param>
    public NavigationPath[] List(IApplicationComponent component)
    {
      // Callers are expected to check CanList first, or the cast throws.
      var so = (IScriptableObject)component;
      if (so.ScriptPoints == null)
        return new NavigationPath[0];

      // One path per script point, shown with a 16-pixel icon and an empty second argument.
      return so.ScriptPoints.Select(sp => new NavigationPath(so.Handle.Name + ResourceCatalog.yX3ehE8iyn(4212) + sp.Id, "", AssemblyResourceLoader.GetImage(ResourceCatalog.yX3ehE8iyn(3262), 16))).ToArray();
    }

    #endregion
  }
}
