using System.Collections.Generic;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.CSharp
{
    /// <summary>
    /// Contains a collection of IScriptObject corresponding to scripts
    /// that were compiled successfully, as well as a collection of
    /// CompileError that were encountered while compiling scripts.
    /// </summary>
    public class CSharpCompileResults
    {
        /// <summary>
        /// Entries are keyed by the compiled type's simple name.
        /// </summary>
        private readonly Dictionary<string, IScriptObject> m_compiledScripts;
        private readonly List<ScriptCompileError> m_compileErrors;

        /// <summary>
        /// Gets the collection of Scripts that were compiled successfully.
        /// </summary>
        public Dictionary<string, IScriptObject> CompiledScripts
        {
            get { return m_compiledScripts; }
        }

        /// <summary>
        /// Gets the collection of errors that were found during the compilation. 
        /// </summary>
        public List<ScriptCompileError> CompileErrors
        {
            get { return m_compileErrors; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CSharpCompileResults"/> class.
        /// </summary>
        public CSharpCompileResults()
        {
            m_compiledScripts = new Dictionary<string, IScriptObject>();
            m_compileErrors = new List<ScriptCompileError>();
        }
    }
}
