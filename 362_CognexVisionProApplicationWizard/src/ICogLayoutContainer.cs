using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// Interface that describes a container that can host ICogLayoutItems.
    /// </summary>
    public interface ICogLayoutContainer : ICogLayoutControlAccess
    {
        /// <summary>
        /// Return the Windows Form container control.
        /// </summary>
        /// <returns></returns>
        Control GetCurrentContainerControl();

        /// <summary>
        /// Return the starting location for the item to added.
        /// </summary>
        /// <returns></returns>
        Point NextItemLocation();

        /// <summary>
        /// Return the maximum width the added item should have.
        /// </summary>
        /// <returns></returns>
        int DefaultItemMaxWidth();
     
    }

    /// <summary>
    /// Interface that descriobes access to the controls in the container
    /// </summary>
    public interface ICogLayoutControlAccess
    {
        /// <summary>
        /// Returns the Windows Form controls associated with the container.  
        /// </summary>
        /// <returns>List of associated controls.</returns>
        ArrayList GetLayoutControls();
    }
}
