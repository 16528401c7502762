using System.Windows.Forms;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Edit
{
    /// <summary>
    /// An array of <see cref="Cognex.InSight.Controls.UI.DropDownList"/> controls.
    /// </summary>
    public class ComboBoxArray : ControlArray<DropDownList>
    {
        /// <summary>
        /// Creates a ComboBoxArray to manage ComboBoxs to be added to hostControl.
        /// </summary>
        /// <param name="host">The control that hosts the array's controls.</param>
        public ComboBoxArray(Control host)
            : base(host)
        {
        }

        /// <summary>
        /// Adds a new ComboBox to this array and sets its properties.
        /// </summary>
        public DropDownList AddNewComboBox(int left, int top, int width)
        {
            DropDownList combo = new DropDownList();
            // The combo is added to List first, so Count already includes it when Tag is set.
            List.Add(combo);
            AddToHost(combo);
            combo.Top = top;
            combo.Left = left;
            combo.Width = width;
            // Tag is the one-based position of the combo in the array.
            combo.Tag = Count;
            combo.MaxDropDownItems = 16;
            // DropDownList style lets the user only choose from the listed items, never type free
            // text.
            combo.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            return combo;
        }
    }
}
