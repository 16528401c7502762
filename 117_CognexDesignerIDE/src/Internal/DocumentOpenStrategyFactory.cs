/*
 * Picks the document-opening strategy for a user view from all exported IDocumentOpenStrategy
 * parts.
 */
namespace Cognex.Designer.IDE.Internal
{
    using System.Composition;
    using System.Linq;

    [Export(typeof(DocumentOpenStrategyFactory))]
    internal class DocumentOpenStrategyFactory
    {
        private readonly IDocumentOpenStrategy[] strategies;

        [ImportingConstructor]
        public DocumentOpenStrategyFactory([ImportMany] IDocumentOpenStrategy[] strategies)
        {
            this.strategies = strategies;
        }

        public IDocumentOpenStrategy GetStrategy(IUserView userView)
        {
            // Returns null when no strategy supports the view; SingleOrDefault throws if several
            // do.
            return this.strategies.SingleOrDefault(p => p.Supports(userView));
        }
    }
}
