using System.Windows.Forms;

using Cognex.InSight.Controls.UI;

using Button = Cognex.InSight.Controls.UI.Button;

namespace Cognex.InSight.Controls.Edit
{
    /// <summary>
    /// An array of <see cref="Cognex.InSight.Controls.UI.Button"/> controls.
    /// </summary>
    public class ButtonArray : ControlArray<Button>
    {
        /// <summary>
        /// Creates a ButtonArray to manage Buttons to be added to hostControl.
        /// </summary>
        /// <param name="host">The control that hosts the array's controls.</param>
        public ButtonArray(Control host)
            : base(host)
        {
        }

        /// <summary>
        /// Adds a new Button to this array and sets its properties.
        /// </summary>
        public Button AddNewButton(string text, int left, int top)
        {
            Button button = new Button();
            // The button is added to List first, so Count already includes it when Tag is set.
            List.Add(button);
            AddToHost(button);
            button.Top = top;
            button.Left = left;
            // Tag is the one-based position of the button in the array, for example 1 for the
            // first.
            button.Tag = Count;
            button.Text = text;
            return button;
        }
    }
}
