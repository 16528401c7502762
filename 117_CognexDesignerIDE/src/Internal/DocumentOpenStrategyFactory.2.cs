/*
 * Picks the one imported document-open strategy whose Supports check accepts a given user view.
 */
using System.Composition;
using System.Linq;

namespace Cognex.Designer.IDE.Internal
{
    [Export(typeof(DocumentOpenStrategyFactory))]
    internal class DocumentOpenStrategyFactory
    {
        private readonly IDocumentOpenStrategy[] _strategies;

        [ImportingConstructor]
        public DocumentOpenStrategyFactory([ImportMany]IDocumentOpenStrategy[] strategies)
        {
            _strategies = strategies;
        }

        public IDocumentOpenStrategy GetStrategy(IUserView userView)
        {
            // SingleOrDefault returns null when no strategy supports the view and throws
            // InvalidOperationException when more than one does.
            return _strategies.SingleOrDefault(p => p.Supports(userView));
        }
    }
}
