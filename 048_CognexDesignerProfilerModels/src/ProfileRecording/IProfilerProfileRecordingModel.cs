/*
 * Describes readable and writable profile recording settings, with a SettingsChanged event that
 * carries property-changed notifications.
 */
namespace Cognex.Designer.Profiler.Models.ProfileRecording
{
    public interface IProfilerProfileRecordingModel
    {
        #region settings

        bool ProfileRecordingEnabled { get; set; }
        ProfileRecordingDevices ProfileRecordingDevice { get; set; }
        string ProfileRecordingDirectory { get; set; }
        int ProfileRecordingMaxProfilesNum { get; set; }
        /// <summary>
        /// The condition is held as free text, and nothing here parses it.
        /// </summary>
        string ProfileRecordingCondition { get; set; }

        // Event handler
        event System.ComponentModel.PropertyChangedEventHandler SettingsChanged;
        #endregion settings
    }
}
