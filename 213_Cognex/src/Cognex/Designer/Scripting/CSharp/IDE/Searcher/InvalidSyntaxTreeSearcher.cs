/*
 * Turns the error entries of the latest completion file held by CSharpProjectService into at most
 * one combined script error. Only entries of type Error count; they are logged at debug level and
 * joined into a single message together with their count.
 */
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.CSharp.IDE.Properties;
using Cognex.Diagnostics.Logging;
using ICSharpCode.NRefactory.TypeSystem;
using System;
using System.Composition;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cognex.Designer.Scripting.CSharp.IDE.Searcher
{
    /// <summary>
    /// Searcher for invalid script syntax.
    /// </summary>
    [Export(typeof(ISystemSearcher))]
    internal class InvalidSyntaxTreeSearcher : SystemSearcher<CSharpProjectService>
    {
        /// <summary>
        /// Logger shared by all instances, used only to record the collected error text.
        /// </summary>
        private static readonly ILogger Log = LogManager.GetLogger(typeof(InvalidSyntaxTreeSearcher));

        public override ErrorInformation[] FindErrors(CSharpProjectService component)
        {
            // This reads a static property, so the component argument does not change the result.
            var file = CSharpProjectService.LatestVsCompletionFile;
            if (file == null) return new ErrorInformation[0];

            // Other error types are dropped and only the message text is kept; for example, three
            // errors and two warnings give a three-element array.
            var errors = file.Errors.Where(e => e.ErrorType == ErrorType.Error).Select(e => e.Message).ToArray();
            if (!errors.Any()) return new ErrorInformation[0];

            Log.Debug("The syntax tree is invalid" + Environment.NewLine + "------------" + String.Join(Environment.NewLine + "------------", errors) + Environment.NewLine + "------------");

            // All messages go into one ErrorInformation: SyntaxTreeError receives the count and
            // the texts joined by dashed separator lines.
            return new[]
            {
                new ErrorInformation(Resources.Scripts, String.Format(Resources.SyntaxTreeError, errors.Length, String.Join(Environment.NewLine + "------------", errors)), Resources.Scripts, false)
            };
        }

        public override TagSearchReference[] FindWithFilter(CSharpProjectService component, Regex filter)
        {
            return new TagSearchReference[0];
        }
    }
}
