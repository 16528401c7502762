namespace Cognex.Designer.Scripting.JavaScript
{
  using System;
  using Microsoft.ClearScript;
  using Properties;

  /// <summary>
  /// Script engine extensions.
  /// </summary>
  public static class ScriptEngineExtensions
  {
    /// <summary>
    /// Calls a function exposed within script engine.
    /// </summary>
    /// <param name="engine">Engine hosting a JavaScript function.</param>
    /// <param name="name">Function name.</param>
    /// <param name="args">
    /// Arguments used for function call.
    /// </param>
    /// <returns>A valid result returned by a function.</returns>
    public static object InvokeFunction(this ScriptEngine engine, string name, object[] args)
    {
      dynamic f = engine.Script;
      // HostFunctions must be bound to this engine before func is used, otherwise the delegate has
      // no engine to call into.
      var ho = new HostFunctions();
      ((IScriptableObject)ho).OnExposedToScriptCode(engine);
      // The delegate's arity comes from args.Length, so a null args array throws here.
      Delegate s = (Delegate)ho.func<object>(args.Length, f[name]);
      return s.DynamicInvoke(args);
    }
  }
}
