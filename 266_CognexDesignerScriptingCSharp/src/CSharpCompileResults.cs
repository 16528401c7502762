namespace Cognex.Designer.Scripting.CSharp
{
    using System.Collections.Generic;
    using Internal;

    /// <summary>
    /// A container class to hold the results from compiling CSharpScriptDefinitions.
    /// </summary>
    public class CSharpCompileResults
    {
        /// <summary>
        /// Keyed by each compiled type's short name.
        /// </summary>
        private readonly Dictionary<string, IScriptObject> compiledScripts;

        private readonly List<ScriptCompileError> compileErrors;

        /// <summary>
        /// Initializes a new instance of the <see cref="CSharpCompileResults"/> class.
        /// </summary>
        public CSharpCompileResults()
        {
            this.compiledScripts = new Dictionary<string, IScriptObject>();
            this.compileErrors = new List<ScriptCompileError>();
        }

        /// <summary>
        /// Gets a dictionary of the IScriptObjects that were compiled, and thier string names.
        /// </summary>
        public Dictionary<string, IScriptObject> CompiledScripts
        {
            get { return this.compiledScripts; }
        }

        /// <summary>
        /// Gets a list of the compile errors that  were received from compiling the scripts.
        /// </summary>
        public List<ScriptCompileError> CompileErrors
        {
            get { return this.compileErrors; }
        }
    }
}
