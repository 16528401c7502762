using System;
using Cognex.Explorer.Utilities;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;

namespace Cognex.Explorer.InSight
{
    /// <summary>
    /// Handler for starting the emulator click button event.
    /// </summary>
    public delegate void StartEmulatorHandler();

    /// <summary>
    /// This is an interface class for error display on the Options Emulation dialog.
    /// This interface provides the same message box method used in Options and Emulator Settings Views.
    /// </summary>
    public interface IOptionsEmulationView
    {
        /// <summary>
        /// Displays a message box with specified text, caption, buttons, and style.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="caption">The text to display in the title bar of the message box.</param>
        /// <param name="buttons">One of the SolmetorMessageBoxButton values that specifies which buttons to display in the message box</param>
        /// <param name="icon">One of the SolmetorMessageBoxIcon values that specifies which icon to display in the message box.</param>
        /// <returns>One of the DialogResult values.</returns>
        SolmetorDialogResult ShowMessageBox(string message, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon);
    }

    /// <summary>
    /// Context Type enum for Emulation options validation error message.
    /// </summary>
    public enum OptionsEmulationErrorContextType
    {
        /// <summary>
        /// Emulator Mode Selection Context.
        /// </summary>
        EmulatorMode = 0,

        /// <summary>
        /// Emulator Settings Context.
        /// </summary>
        EmulatorSettings = 1
    }

    /// <summary>
    /// Emulator Options validation type enum.
    /// </summary>
    public enum EmulatorOptionsValidationType
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Spreadsheet (ICX/SPS files).
        /// </summary>
        Spreadsheet = 1,

        /// <summary>
        /// EasyBuilder (VPP/EBX files).
        /// </summary>
        EasyBuilder = 2,

        /// <summary>
        /// Changing the emulated model from the network tree (value not in the sources: the next free one).
        /// </summary>
        ChangeModel = 3
    };
}
