using System.ComponentModel;

using Cognex.Telvaren.Controls;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// Contract for the main application window and its controls.
    /// </summary>
    public interface ITelvarenApplicationPresenter : INotifyPropertyChanged
    {
        bool StartInSetupMode { get; }

        bool DisplayExit { get; }

        bool DisplayClose { get; }

        bool DisplayMinimize { get; }

        bool StartHidden { get; }

        /// <summary>
        /// forceClose is passed through to the implementation, which decides what it bypasses.
        /// </summary>
        void CloseApplication(bool forceClose);
        void MinimizeApplication();

        /// <summary>
        /// Called to flush a visual alert on the device which will gain attention
        /// from the user.
        /// </summary>
        /// <param name="cycles">The number of cycles to flash</param>
        /// <param name="cycleTime">The amount of time the screen should be white in MS.  20% of this is time the screen should be white, the remaining is black.</param>
        void FlashDevice(int cycles, int cycleTime);

        /// <summary>
        /// Container which holds the main application screen
        /// </summary>
        TelvarenScreenContainer MainScreen { get; }

        #region Platform Extensions
        /// <summary>
        /// Exposes the underlying Windows Forms window for platform-specific code.
        /// </summary>
        System.Windows.Forms.Form MainForm { get; }
        #endregion
    }
}
