namespace Cognex.Designer.Scripting.JavaScript
{
  using Cognex.Designer.Scripting.Internal;
  using System;



  /// <summary>
  /// This class is used to expose name and Invoke method of Script instance.
  /// </summary>
  public class JsScriptObject : IScriptObject
  {
    /// <summary>
    /// Holds the name as assigned; no check is made for null or empty values.
    /// </summary>
    string m_scriptName;
    /// <summary>
    /// Name of JavaScript instance.
    /// </summary>
    public string ScriptName
    {
      get { return m_scriptName; }
      set { m_scriptName = value; }
    }

    /// <summary>
    /// Defaults to false until a caller sets it.
    /// </summary>
    bool m_RethrowException;
    /// <summary>
    /// True if exception needs to be rethrown, false instead.
    /// </summary>
    public bool RethrowException
    {
      get { return m_RethrowException; }
      set { m_RethrowException = value; }
    }

    /// <summary>
    /// Invoke is not supported.
    /// </summary>
    /// <param name="args">Arguments for executed function.</param>
    /// <returns>Never returns.</returns>
    /// <exception cref="NotSupportedException">Always.</exception>
    public object Invoke(params object[] args)
    {
      // Script instances cannot be executed through this object, so every call fails regardless of
      // arguments, including an empty argument list.
      throw new NotSupportedException(message: Properties.Resources.Line0);
    }
  }
}
