using System;
using Microsoft.ClearScript;

namespace Cognex.Designer.Scripting.JavaScript
{
    /// <summary>
    /// Extensions to the ClearScript library.
    /// </summary>
    public static class ScriptEngineExtensions
    {
        /// <summary>
        /// Invokes a global script function by name, passing the given arguments.
        /// </summary>
        /// <param name="engine">Engine on which to invoke</param>
        /// <param name="name">Name of the global function</param>
        /// <param name="args">Arguments to pass to the function</param>
        public static object InvokeFunction( this ScriptEngine engine, string name, object[] args )
        {
            var host = new HostFunctions();
            ((IScriptableObject)host).OnExposedToScriptCode( engine );
            // args.Length fixes the delegate's arity. For example, two arguments give Func<object,
            // object, object>. A null args array fails here.
            var function = (Delegate)host.func<object>( args.Length, engine.Script[ name ] );
            // Exceptions thrown by the script function arrive wrapped in
            // TargetInvocationException.
            return function.DynamicInvoke( args );
        }
    }
}
