using System.ComponentModel;

using Cognex.Telvaren.Controls;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// How the main window is sized and placed; Standard is zero and so is the default value.
    /// </summary>
    public enum ScreenMode
    {
        /// <summary>
        /// Standard app window, no max size, user can position the window
        /// </summary>
        Standard = 0,
        /// <summary>
        /// full screen mode, ignores client's application setting, gets window
        /// and full primary display
        /// </summary>
        Full,
        /// <summary>
        /// Window that has a preset size, used in conjunction with
        /// TelvarenFlowLayout control, ignores client's application setting
        /// </summary>
        Fixed
    }

    /// <summary>
    /// Commands for changing, applying or cancelling the screen layout, plus the mode now in
    /// effect.
    /// </summary>
    public interface ITelvarenScreenModePresenter : INotifyPropertyChanged
    {
        /// <summary>
        /// Change, apply and cancel are separate commands, so a chosen mode can be dropped without
        /// saving.
        /// </summary>
        ITelvarenCommand ChangeScreenModeCommand { get; }

        ITelvarenCommand ApplyScreenSettingsCommand { get; }

        ITelvarenCommand CancelScreenSettingsCommand { get; }
        
        /// <summary>
        /// Current screen size displayed by app
        /// </summary>
        ScreenMode ScreenMode { get; }

        /// <summary>
        /// Saves all screen size settings, other windows and VisionView must have
        /// closed prior to calling this method
        /// </summary>
        void SaveAllScreenSettings();
    }
}
