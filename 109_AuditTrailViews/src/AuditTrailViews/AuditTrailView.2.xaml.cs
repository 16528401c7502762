/*
 * Code-behind that only loads the view's markup-defined component tree.
 */
using Cognex.Designer.UI.Utils;

namespace AuditTrailViews
{
    internal partial class AuditTrailView : View
    {
        public AuditTrailView()
        {
            InitializeComponent();
        }
    }
}
