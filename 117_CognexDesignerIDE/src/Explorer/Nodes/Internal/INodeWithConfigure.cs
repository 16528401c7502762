namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
  /// <summary>
  /// Support for early explorer configure
  /// </summary>
  public interface INodeWithConfigure
  {
    /// <summary>
    /// Configure the node, used by the node configurator for instance.
    /// </summary>
    void Configure();
  }
}
