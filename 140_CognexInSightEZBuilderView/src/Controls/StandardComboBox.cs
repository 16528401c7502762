using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// The drop-down list the panes make (<see cref="EasyBuilderControlFactory.CreateComboBox"/>): the Windows
    /// Forms list with its items open to callers that pick an item themselves (the fixture list, the format
    /// cells lists).
    /// </summary>
    public class StandardComboBox : WindowsComboBox
    {
        public ComboBox.ObjectCollection Items
        {
            get { return ((ComboBox)RootControl).Items; }
        }
    }
}
