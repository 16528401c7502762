using System.Text.RegularExpressions;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.Editor.ErrorHandler
{
    /// <summary>
    /// Describes a generic error handler for compile errors for C#.
    /// </summary>
    public abstract class CSharpCompileErrorHandler
    {
        /// <summary>
        /// The pattern to use for regex to determine if this error can be handled.
        /// </summary>
        internal abstract string ErrorPattern { get; }

        /// <summary>
        /// Determines if this error can be handled and modifies the script definition accordingly if it can handle it.
        /// </summary>
        /// <param name="errorMatch">The regex error match.</param>
        /// <param name="scriptDefinition">The script definition.</param>
        /// <returns>True if the error was fixed.</returns>
        internal abstract bool TryFixMatchedError(Match errorMatch, ref CSharpScriptDefinition scriptDefinition);

        /// <summary>
        /// Determines if the error can be handled.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="match">The match output, if any.</param>
        /// <returns>True if it can be handled.</returns>
        internal bool IsMatch(string errorMessage, out Match match)
        {
            // Regex.Match throws ArgumentNullException on a null message or pattern, so callers
            // must pass non-null text. An empty pattern matches any message.
            match = Regex.Match(errorMessage, ErrorPattern);
            // A failed Match is still a non-null object, so the out value is never null and is
            // only usable as a hit when this returns true.
            return match.Success;
        }
    }
}
