namespace Cognex.Designer.Scripting.Internal
{
  /// <summary>
  /// Provides the interface for scripting to user defined scripts.
  /// </summary>
  public interface IScriptObject
  {
    string ScriptName { get; set; }

    bool RethrowException { get; set; }

    /// <summary>
    /// Because of params, passing a lone null gives a null args array, not one null element.
    /// </summary>
    object Invoke(params object[] args);
  }
}
