/*
 * A menu item for one device view, labelled with the show-form prefix plus the view's display
 * name. It keeps the view's name and sort order.
 */
using System.Windows.Forms;
using Telerik.WinControls.UI;

using Cognex.Explorer.Resources;

namespace Cognex.Explorer
{
    class ViewFormMenuItem : ThemedRadMenuItem, IDynamicSensorMenuItem
    {
        public ViewFormMenuItem(ISolmetorDeviceViewInfo view) : base(Resources.Explorer.ExplorerFormShowString+ view.DisplayName)
        { 
            ViewName = view.Name;
            SortOrder = view.SortOrder;
        }

        public string ViewName { get; private set; }
        public int SortOrder   { get; private set; }
    }
}
