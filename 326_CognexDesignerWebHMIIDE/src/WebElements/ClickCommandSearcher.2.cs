/*
 * Exported as a system searcher for button proxies: it reports a reference when a button's
 * click-command target matches the search filter, and never reports errors.
 */
using System.Composition;
using System.Text.RegularExpressions;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.WebElements
{
	[Export(typeof(ISystemSearcher))]
	internal class ClickCommandSearcher : ComponentReferenceSearcher<CjsButtonProxy>
	{
		public override ErrorInformation[] FindErrors(CjsButtonProxy cjsButtonProxy)
		{
			// Always returns null, meaning no errors for any button.
			var results = default(ErrorInformation[]);
			return results;
		}

		public override TagSearchReference[] FindWithFilter(CjsButtonProxy cjsButtonProxy, Regex filter)
		{

            TagSearchReference[] results = null;
            var target = cjsButtonProxy.ClickCommand.Target;
            var matchResult = filter.Match(target);

            // Both the regex match and CheckReference must pass. The reported text is the matched
            // substring rather than the whole target, and navigation points at the ClickCommand
            // property. Otherwise null is returned.
            if (matchResult.Success
                && CheckReference(target, UseReferenceSearch, filter))
            {
                var reference = new TagSearchReference(ProjectContentUtilities.FullPath(cjsButtonProxy), matchResult.Value, "ClickCommand",
                                                        new NavigationParameter("Property", "ClickCommand"));
                results = new TagSearchReference[] { reference };
            }
            return results;
		}
    }
}
