/*
 * Holds display settings for one grid table cell: editability, enablement, background color, an
 * optional edit control and the address unit, which default to white and decimal.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Protocols
{
    public class GridTableCellFormat
    {
        public bool Editable;
        public Color BackColor = Color.White;
        public Control EditControl;
        public bool Enabled;
        public SolmetorMelsecAddressUnits Unit = SolmetorMelsecAddressUnits.Decimal;
    }
}
