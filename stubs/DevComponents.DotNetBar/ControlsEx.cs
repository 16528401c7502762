// Stands in for the commercial WinForms control suite DevComponents DotNetBar: its check box and combo box, which
// are the plain WinForms CheckBox and ComboBox.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
    }

    public class ComboBoxEx : ComboBox
    {
    }
}
