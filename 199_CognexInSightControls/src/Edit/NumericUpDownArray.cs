using System.Windows.Forms;

using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Edit
{
    /// <summary>
    /// An array of <see cref="Cognex.InSight.Controls.UI.NumericEdit"/> controls.
    /// </summary>
    public class NumericUpDownArray : ControlArray<NumericEdit>
    {
        /// <summary>
        /// Creates a NumericUpDownArray to manage NumericUpDowns to be added to hostControl.
        /// </summary>
        /// <param name="hostControl">The control that hosts the array's controls.</param>
        public NumericUpDownArray(Control hostControl)
            : base(hostControl)
        {
        }

        /// <summary>
        /// Adds a new NumericUpDown to this array and sets its properties.
        /// </summary>
        public NumericEdit AddNewNumericUpDown(int left, int top, int width, int minimum = 0, int maximum = 0xffff)
        {
            NumericEdit nud = new NumericEdit();
            // The control is added to List before its Tag is set, so Tag holds the one-based count
            // that includes this control; the first control gets Tag 1.
            List.Add(nud);
            AddToHost(nud);
            nud.Top = top;
            nud.Left = left;
            nud.Width = width;
            // Tag is Count after the add, so it is one-based: the third control added gets Tag 3.
            nud.Tag = Count;
            // Defaults allow 0 through 0xffff, which is 65535.
            nud.Minimum = minimum;
            nud.Maximum = maximum;
            return nud;
        }
    }
}
