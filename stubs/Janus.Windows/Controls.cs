// Stands in for the commercial WinForms controls Janus ExplorerBar and UIComboBox: the explorer bar on the plain
// WinForms Panel, the combo box on the plain WinForms ComboBox, each with its colour scheme.
using System.Windows.Forms;

namespace Janus.Windows.UI
{
    public enum Office2007ColorScheme
    {
        Blue,
        Silver,
        Black,
    }
}

namespace Janus.Windows.EditControls
{
    public class UIComboBox : ComboBox
    {
        public Janus.Windows.UI.Office2007ColorScheme Office2007ColorScheme { get; set; } = Janus.Windows.UI.Office2007ColorScheme.Blue;
    }
}

namespace Janus.Windows.ExplorerBar
{
    public enum Office2007ColorScheme
    {
        Blue,
        Silver,
        Black,
    }

    public class ExplorerBar : Panel
    {
        public Office2007ColorScheme Office2007ColorScheme { get; set; } = Office2007ColorScheme.Blue;
    }
}
