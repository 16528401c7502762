using System.ComponentModel;
using Cognex.Telvaren.Controls;

namespace Cognex.VisionView.Platform
    {
    /// <summary>
    /// Specifies what capabilities the screen mode presenter exposes.
    /// </summary>
    public interface ITelvarenScreenModePresenter : INotifyPropertyChanged
    {
        ITelvarenCommand ChangeScreenModeCommand { get; }
        ITelvarenCommand ApplyScreenSettingsCommand { get; }
        ITelvarenCommand CancelScreenSettingsCommand { get; }
        ScreenMode ScreenMode { get; }

        /// <summary>
        /// Saves the screen mode and UI location settings to the Screen settings xml file.
        /// </summary>
        void SaveAllScreenSettings();
    }

    /// <summary>
    /// Defines which screen mode to begin with at startup.
    /// </summary>
    public enum ScreenMode
       {
       Standard,
       Full,
       Fixed
       }
   }
