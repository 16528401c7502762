/*
 * Wraps a FunctionDescriptor so it sorts by its Name and can be turned into a BrowserFunctionNode
 * under a given parent.
 */
namespace Cognex.Designer.IDE.Internal.Services.Browser
{
  using Cognex.Designer.Core.Functions.Internal;
  using JetBrains.Annotations;

  internal class FunctionWrapper : BrowsableItemWrapper
  {
    private readonly FunctionDescriptor _function;

    internal FunctionWrapper([NotNull] FunctionDescriptor function)
      : base(function.Name)
    {
      _function = function;
    }

    internal override BrowserBaseNode CreateNode(BrowserBaseNode parent)
    {
      // Each call creates a new node rather than reusing an earlier one.
      return new BrowserFunctionNode(_function, parent, true);
    }
  }
}
