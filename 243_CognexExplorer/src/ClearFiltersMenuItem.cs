/*
 * A menu item with the clear-filter text that hides the control hosting its element tree before
 * the base click handling runs, so the drop-down closes before click subscribers act.
 */
using Cognex.Explorer.Resources;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    class ClearFiltersMenuItem : ThemedRadMenuItem
    {
        public ClearFiltersMenuItem()
        {
            Text = Resources.Explorer.ClearFilterMenuText;
        }

        protected override void InitializeFields()
        {
            base.InitializeFields();
            
            this.StretchVertically = false;
        }

        protected override void OnClick(System.EventArgs e)
        {
            this.ElementTree.Control.Hide();
            base.OnClick(e);
        }
    }
}
