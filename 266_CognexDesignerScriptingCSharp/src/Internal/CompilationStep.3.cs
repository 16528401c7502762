using Cognex.Designer.Scripting.CSharp.Properties;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    /// <summary>
    /// Represents a C# pre/post script that is to be compiled.
    /// </summary>
    public class CompilationStep
    {
        /// <summary>
        /// Holds whatever array was last assigned, with no copy or null check, so callers that keep
        /// the array see later changes to it.
        /// </summary>
        ScriptCompileError[] m_errors;
        /// <summary>
        /// Holds either the system name of the scriptable object or a definition category; only the
        /// category form can be turned into a resource key by adding ".Name".
        /// </summary>
        string m_scriptId;
        /// <summary>
        /// Internal so that only this assembly chooses the name of the wrapper class placed around
        /// the user code.
        /// </summary>
        string m_className;

        /// <summary>
        /// Gets or sets the script definition.
        /// </summary>
        /// <value>
        /// The script definition.
        /// </value>
        public CSharpScriptDefinition Definition { get; set; }

        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        /// <value>
        /// The errors.
        /// </value>
        public ScriptCompileError[] Errors
        {
            get => m_errors;
            set => m_errors = value;
        }

        /// <summary>
        /// Gets or sets the scriptable object.
        /// </summary>
        /// <value>
        /// The scriptable object.
        /// </value>
        public IScriptableObject ScriptableObject { get; set; }

        /// <summary>
        /// Gets or sets the script id. Either it contains the system name of the scriptable object or it is the
        /// script definition category which can be turned into a resource string by adding .Name to it and looking up
        /// the Properties/Resources.resx (MISC category, scripts)
        /// </summary>
        /// <value>
        /// The script identifier.
        /// </value>
        public string ScriptId
        {
            get => m_scriptId;
            set => m_scriptId = value;
        }

        /// <summary>
        /// Gets or sets the name of the class the compiled script wraps around the user written code.
        /// </summary>
        /// <value>
        /// The name of the class.
        /// </value>
        internal string ClassName
        {
            get => m_className;
            set => m_className = value;
        }
    }
}
