/*
 * Grid template whose Cut command only copies the selection.
 */
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    internal class MasterNetworkGridViewTemplate : MasterGridViewTemplate
    {
        /// <inheritdoc/>
        public override void Cut()
        {
            // Disable cut
            Copy();
        }
    }
}
