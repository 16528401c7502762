namespace Cognex.Designer.Scripting.JavaScript
{
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.Tags;
  using System;

  /// <summary>
  /// Utils exposed to a JavaScript runtime.
  /// </summary>
  public abstract class JsUtils
  {
    /// <summary>
    /// Reads and returns value from a tag. The tag can be derived from any of tag classes.
    /// </summary>
    /// <param name="path">Path to a tag to be accessed. It must be absolute path like "\\Tags\TagName".</param>
    /// <returns>Current value of a tag.</returns>
    public static object ReadTag(string path)
    {
      // A missing path and a component that is not a tag both raise the same exception, so callers
      // cannot tell the two cases apart.
      if (!Host.Register.Exists(path))
        throw new ArgumentException(string.Format(Properties.Resources.Line0CouldNotFindComponent1, string.Empty, path));

      // The cast yields null for a registered component that does not implement ITag, which falls
      // through to the throw below.
      var tag = Host.Register.GetComponent(path) as ITag;

      if (tag != null)
        return tag.GetValue();

      // Reached only when the path exists but names something other than a tag.
      throw new ArgumentException(Properties.Resources.Line0CouldNotFindComponent1);
    }

    /// <summary>
    /// Writes value to a tag. The tag can be derived from any of tag classes.
    /// </summary>
    /// <param name="path">Path to a tag to be accessed. It must be absolute path like "\\Tags\TagName".</param>
    /// <param name="value">Value to be assigned to a tag.</param>
    public static void WriteTag(string path, object value)
    {
      // The existence check runs before lookup so an unknown path fails with an ArgumentException
      // rather than whatever GetComponent does on a miss.
      if (!Host.Register.Exists(path))
        throw new ArgumentException(string.Format(Properties.Resources.Line0CouldNotFindComponent1, string.Empty, path));

      var tag = Host.Register.GetComponent(path) as ITag;

      // The value is passed unchanged; any conversion or rejection is left to the tag's SetValue.
      if (tag != null)
        tag.SetValue(value);
      else
        throw new ArgumentException(Properties.Resources.Line0CouldNotFindComponent1);
    }

    /// <summary>
    /// Invokes a function with given arguments.
    /// </summary>
    /// <param name="functionName">Function name.</param>
    /// <param name="args">Function arguments passed to a function by value - reference is in no way supported.</param>
    /// <returns>Result for a function execution.</returns>
    public static object Invoke(string functionName, params object[] args)
    {
      // A new proxy is created on every call; nothing is cached between invocations.
      var function = Host.Functions.CreateFunctionProxy(functionName);
      return function.ExecuteAlt(args);
    }
  }
}
