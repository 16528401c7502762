namespace Cognex.Designer.IDE.Explorer.Internal
{
  /// <summary>
  /// Given an item (node of the Explorer for instance) the implementors provide the tooltip.
  /// </summary>
  public interface ITooltipProvider
  {
    /// <summary>
    /// Returns the tooltip for the given nodevalue. The nodeValue may also represent the tag value. 
    /// </summary>
    /// <param name="nodeValue">current value of the Node</param>
    string GetTooltip(object nodeValue);
  }

  /// <summary>
  /// Given a generic node the implementors provide the tooltip.
  /// </summary>
  /// <typeparam name="T">may be part of IBaseNode, a property of a node, the item of an uda etc</typeparam>
  public interface ITooltipProvider<in T> : ITooltipProvider
  {
    /// <summary>
    /// Returns the tooltip for the given nodevalue.
    /// </summary>
    /// <param name="nodeValue">current value of the Node</param>
    string GetTooltip(T nodeValue);
  }
}
