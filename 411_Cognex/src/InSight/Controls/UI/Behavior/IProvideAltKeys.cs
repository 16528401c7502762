using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI.Behavior
{
    /// <summary>
    /// Get a list of all controls with registered alt keys
    /// </summary>
    interface IProvideAltKeys
    {
        /// <summary>
        /// Returns the controls that have registered alt keys.
        /// </summary>
        IEnumerable<Control> GetRegisteredAltKeys();
    }
}
