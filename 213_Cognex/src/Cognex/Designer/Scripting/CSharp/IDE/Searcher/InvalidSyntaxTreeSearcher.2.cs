/*
 * Turns syntax errors in the C# project's latest completion file into a single error entry for the
 * designer's search system. The file comes from a static property of CSharpProjectService, not
 * from the component passed in. Only diagnostics of type Error are kept, and no tag search results
 * are contributed.
 */
using System;
using System.Composition;
using System.Linq;
using System.Text.RegularExpressions;

using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.CSharp.IDE.Properties;
using Cognex.Diagnostics.Logging;

using ICSharpCode.NRefactory.TypeSystem;

namespace Cognex.Designer.Scripting.CSharp.IDE.Searcher
{
    using Resources = Cognex.Designer.Scripting.CSharp.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Searcher for <see cref="CSharpProjectService"/> that returns <see cref="ErrorInformation"/> if the syntax tree contains syntax errors.
    /// </summary>
    [Export(typeof(ISystemSearcher))]
    internal class InvalidSyntaxTreeSearcher : SystemSearcher<CSharpProjectService>
    {
        private static readonly ILogger Log = LogManager.GetLogger(typeof(InvalidSyntaxTreeSearcher));

        /// <inheritdoc/>
        public override ErrorInformation[] FindErrors(CSharpProjectService component)
        {
            var file = CSharpProjectService.LatestVsCompletionFile;

            // Until a completion file exists there is nothing to check, so an empty array is
            // returned.
            if (file == null)
            {
                return new ErrorInformation[0];
            }

            // Warnings and other diagnostic kinds are dropped, so three errors and two warnings
            // give a count of three.
            var errors = file.Errors.Where(e => e.ErrorType == ErrorType.Error).Select(e => e.Message).ToArray();
            if (errors.Any())
            {
                Log.Debug($"Project has syntax errors!{Environment.NewLine}{string.Join(Environment.NewLine, errors)}{Environment.NewLine}");
                // The count and the newline-joined messages go through the SyntaxTreeError format
                // into one entry. Five bad lines therefore produce one entry, not five, and the
                // same list is also logged at debug level.
                return new[] { new ErrorInformation(Resources.Scripts, $"{string.Format(Resources.SyntaxTreeError, errors.Length, string.Join(Environment.NewLine, errors))}", Resources.Scripts, true) };
            }

            return new ErrorInformation[0];
        }

        /// <inheritdoc/>
        public override TagSearchReference[] FindWithFilter(CSharpProjectService component, Regex filter)
        {
            return new TagSearchReference[0];
        }
    }
}
