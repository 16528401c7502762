/*
 * Describes one pending change to a browser: whether a function descriptor or a tag is to be added
 * or removed. Each of the four factory methods sets one payload and its matching flag, and leaves
 * the other fields at their defaults (false or null). A reader must check IsFunction or IsTag
 * before using FunationDesc or Tag.
 */
namespace Cognex.Designer.IDE.Internal.Services.Browser
{
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Functions;
  using Cognex.Designer.Core.Functions.Internal;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.Tags;
  using Cognex.Designer.IDE.Internal.Commands;
  using System.Windows.Controls;

  #region struct LoadingNode

  internal struct LoadingNode
  {
    /// <summary>
    /// True means add and false means remove; the remove factories set false even though it is
    /// already the default.
    /// </summary>
    public bool Add;

    public FunctionDescriptor FunationDesc;

    /// <summary>
    /// A node from new LoadingNode() has both IsFunction and IsTag false.
    /// </summary>
    public bool IsFunction;

    public bool IsTag;

    public ITag Tag;

    #region Static Methods

    public static LoadingNode CreateAddFunction(FunctionDescriptor tempFunc)
    {
      LoadingNode loadingNode = new LoadingNode();
      loadingNode.FunationDesc = tempFunc;
      loadingNode.Add = true;
      loadingNode.IsFunction = true;
      return loadingNode;
    }

    public static LoadingNode CreateAddTag(ITag tempTag)
    {
      LoadingNode loadingNode = new LoadingNode();
      loadingNode.Tag = tempTag;
      loadingNode.Add = true;
      loadingNode.IsTag = true;
      return loadingNode;
    }

    public static LoadingNode CreateRemoveFunction(FunctionDescriptor tempFunc)
    {
      LoadingNode loadingNode = new LoadingNode();
      loadingNode.FunationDesc = tempFunc;
      loadingNode.Add = false;
      loadingNode.IsFunction = true;
      return loadingNode;
    }

    public static LoadingNode CreateRemoveTag(ITag tempTag)
    {
      LoadingNode loadingNode = new LoadingNode();
      loadingNode.Tag = tempTag;
      loadingNode.Add = false;
      loadingNode.IsTag = true;
      return loadingNode;
    }

    #endregion Static Methods
  }

  #endregion struct LoadingNode
}
