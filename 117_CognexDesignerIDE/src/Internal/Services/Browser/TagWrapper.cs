/*
 * Wraps one tag so the browser can build a node for it: CreateNode makes a BrowserTagNode from the
 * stored tag under the given parent.
 */
namespace Cognex.Designer.IDE.Internal.Services.Browser
{
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Tags;

  internal class TagWrapper : BrowsableItemWrapper
  {
    #region Fields

    /// <summary>
    /// Instance of the underlying Tag object.
    /// </summary>
    private readonly ITag tag;

    #endregion Fields

    #region Methods

    internal override BrowserBaseNode CreateNode(BrowserBaseNode parent)
    {
      return new BrowserTagNode(this.tag, parent, true);
    }

    #endregion Methods
  }
}
