namespace Cognex.Designer.IDE.Controls.ViewModel
{
  using Cognex.Designer.Core;
  using Cognex.Designer.UI.TreeView;
  using Cognex.Designer.Utils;

  /// <summary>Provides info for IApplicationComponent.</summary>
  public class ComponentNodeInfoProvider : ComponentNodeInfoProvider<IApplicationComponent>
  {
    /// <summary>Initializes a new instance of the <see cref="ComponentNodeInfoProvider"/> class.</summary>
    /// <param name="component">Component instance.</param>
    /// <param name="name">Component name.</param>
    /// <param name="setModel">if set to <c>true</c> [set model].</param>
    public ComponentNodeInfoProvider(IApplicationComponent component, string name = null, bool setModel = true)
      : base(component, name, setModel) { }
  }
}
