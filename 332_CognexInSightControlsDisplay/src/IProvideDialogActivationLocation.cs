using System.Drawing;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// How one dialog can tell an owner where it was spawned from, allowing the owner to draw based on that information.
    /// </summary>
    public interface IProvideDialogActivationLocation
    {
        /// <summary>
        /// The point in client coordinates where the route taken by on-display controls to access this dialog
        /// should be drawn. For instance, if the user clicks on a bullseye tool in an image window in a
        /// on-display editing configuration, then that dialog should draw the route from (the middle of)
        /// the tool, rather than drawing the glide route off of the first status window, which is the default.
        /// </summary>
        /// <remarks>
        /// The main display form knows that the dialog is a <see cref="IProvideDialogActivationLocation"/>, and
        /// animates a drawing from that point to the dialog. There are other similar interfaces that the display
        /// looks for on dialogs, which it uses to determine how to orchestrate those dialogs' behaviors.
        /// </remarks>
        /// <returns>The point in the display's client coordinates where we'd like for the route to be drawn from.</returns>
        Point GetClickableLocation();
    }
}
