using System.Runtime.Serialization;

namespace Cognex.VisionPro.ScriptEditor.CSharp
{
    /// <summary>
    /// Returns a result from a script compilation. This interface is designed around
    /// JavaScript's JSON.stringify function which returns as JSON string that can be
    /// read by our editor from a class instance of ScriptCompilationResult.
    /// </summary>
    [DataContract(Name = "ScriptCompilationResult")]
    public class ScriptCompilationResult
    {
        /// <summary>
        /// Column where compilation diagnostic occurred (1-based)
        /// </summary>
        [DataMember]
        public int Column { get; set; }

        /// <summary>
        /// What kind of diagnostic.
        /// </summary>
        [DataMember]
        public ScriptCompilationDiagnosticType Kind { get; set; }

        /// <summary>
        /// Line where compilation diagnostic occurred (1-based).
        /// </summary>
        [DataMember]
        public int Line { get; set; }

        /// <summary>
        /// Diagnostic description.
        /// </summary>
        [DataMember]
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// Related code of diagnostic.
        /// </summary>
        [DataMember]
        public string Code { get; set; } = string.Empty;
    }
}
