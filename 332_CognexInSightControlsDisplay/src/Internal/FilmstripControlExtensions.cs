/*
 * Adds a filmstrip button to a control collection; its tab order follows the order of addition, so
 * the third button added gets TabIndex 2.
 */
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal static class FilmstripControlExtensions
    {
        public static void Add(this Control.ControlCollection controls, IFilmstripButton button)
        {
            // The cast throws if the button is not a Control.
            var control = (Control) button;
            control.TabIndex = controls.Count;
            controls.Add(control);
        }
    }
}
