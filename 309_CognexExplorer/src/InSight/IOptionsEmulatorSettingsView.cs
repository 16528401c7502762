using Cognex.Explorer.Utilities;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using System;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace Cognex.Explorer.InSight
{
    /// <summary>
    /// This is an interface class for error display on the Options Emulator Settings dialog.
    /// </summary>
    public interface IOptionsEmulatorSettingsView
    {
        /// <summary>
        /// Display a string dictionary containing key-value pairs of <see cref="OptionsEmulationErrorContextType"/> and
        /// an error string to the view as a message.
        /// </summary>
        /// <param name="errors">
        /// String Dictionary containing <see cref="OptionsEmulationErrorContextType"/> and 
        /// a string containing the validation result.
        /// </param>
        void DisplayValidationResults(Dictionary<int, string> errors);
    }
}
