using Cognex.Designer.Scripting.CSharp.IDE.Properties;
using System.Text.RegularExpressions;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.Editor.ErrorHandler
{
    ///<summary>Class parsing error message in compile result for special error handling.</summary>
    public abstract class CSharpCompileErrorHandler
    {
        /// <summary>
        /// Gets the error pattern.
        /// </summary>
        /// <value>
        /// The error pattern.
        /// </value>
        internal abstract string ErrorPattern { get; }

        ///<summary>Is the error matching current class.</summary>
        internal bool IsMatch(string errorMessage, out Match match)
        {
            // The pattern is not anchored here, so it matches anywhere in the message unless
            // ErrorPattern anchors it. A null message throws ArgumentNullException.
            match = Regex.Match(errorMessage, ErrorPattern);
            // The failed Match is still returned through out, so callers must check the result.
            return match.Success;
        }

        /// <summary>
        /// Analyze error code for special error message matching current error patterns.
        /// </summary>
        /// <param name="errorMatch">The error match.</param>
        /// <param name="scriptDefinition">The updated definition.</param>
        internal abstract bool TryFixMatchedError(Match errorMatch, ref CSharpScriptDefinition scriptDefinition);
    }
}
