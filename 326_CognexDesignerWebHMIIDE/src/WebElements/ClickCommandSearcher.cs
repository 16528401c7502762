/*
 * Lets system search find button proxies whose click command target matches a filter, reporting no
 * errors of its own.
 */
using System.Composition;
using System.Text.RegularExpressions;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.IDE.WebElements
{
    [Export(typeof(ISystemSearcher))]
    internal class ClickCommandSearcher : ComponentReferenceSearcher<CjsButtonProxy>
    {
        public override ErrorInformation[] FindErrors(CjsButtonProxy cjsButtonProxy)
        {
            // No error information is produced for buttons, so null is returned.
            return null;
        }

        public override TagSearchReference[] FindWithFilter(CjsButtonProxy cjsButtonProxy, Regex filter)
        {
            var text = cjsButtonProxy.ClickCommand.Target;
            var match = filter.Match(text);
            // Both the regex match and CheckReference must pass, and the matched text becomes the
            // reference's value.
            if (match.Success && CheckReference(text, UseReferenceSearch, filter))
            {
                var reference = new TagSearchReference(cjsButtonProxy.FullPath(), match.Value, Strings.SearchPageLocationLabel,
                    new NavigationParameter(Strings.SearchParameterElementLabel, Strings.SearchPageLocationLabel));

                return new[] { reference };
            }

            // Null means this button contributes no search results.
            return null;
        }
    }
}
