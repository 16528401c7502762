using Cognex.Telvaren.Platform;

namespace Cognex.Telvaren.Platform
{
    /// <summary>
    /// The display settings for the platform. Provide members for
    /// controlling the following aspects of the display behavior.
    /// </summary>
    public class TelvarenDisplaySettings
    {
        /// <summary>
        /// Intensities are percentages that the setters never check against the documented 0 to 100
        /// range; Timeout is in seconds.
        /// </summary>
        private int _intensity;
        private int _dimIntensity;
        private int _timeout;

        /// <summary>
        /// Creates a new instance setting the intensity to a default of 70, the DimIntensity level
        /// to 30 and the Timeout to 30 minutes.
        /// </summary>
        public TelvarenDisplaySettings()
        {
            _intensity = 70;
            _dimIntensity = 30;
            // 1800 seconds is the 30 minutes named in the summary.
            _timeout = 1800;
        }

        /// <summary>
        /// Creates a new TelvarenDisplaySettings, copying another instance.
        /// </summary>
        /// <param name="other">a TelvarenDisplaySetting to copy.</param>
        public TelvarenDisplaySettings(TelvarenDisplaySettings other)
        {
            // A null other throws NullReferenceException here.
            _intensity = other._intensity;
            _dimIntensity = other._dimIntensity;
            _timeout = other._timeout;
        }

        /// <summary>
        /// Two instances are equal only when all three fields match; settings of a different type
        /// never compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            TelvarenDisplaySettings other = obj as TelvarenDisplaySettings;
            if (other == null)
                return false;

            return _intensity == other._intensity && _dimIntensity == other._dimIntensity && _timeout == other._timeout;
        }

        public override int GetHashCode()
        {
            // Hashing only the timeout still meets the Equals contract, since equal instances
            // share a timeout; instances that differ only in intensity collide.
            return _timeout.GetHashCode();
        }

        /// <summary>
        /// Get or set the backlight intensity level used when the system is active (not 
        /// in the dim intensity level). The value must be between 0 and 100.
        /// </summary>
        public int Intensity
        {
            get { return _intensity; }
            set { _intensity = value; }
        }

        /// <summary>
        /// Get or set the backlight intensity level used when the system is in dim mode. The value
        /// must be between 0 and 100.
        /// </summary>
        public int DimIntensity
        {
            get { return _dimIntensity; }
            set { _dimIntensity = value; }
        }

        /// <summary>
        /// Get or set the idle time in seconds, before the system will automatically switch to the
        /// dim intensity level. Set to 0 to disable dimming.
        /// </summary>
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        /// <summary>
        /// Load all of these settings with the current systems actual settings.
        /// </summary>
        public void LoadSettings()
        {
            // Overwrites every field with the values the platform reports now, discarding unsaved
            // changes.
            _intensity = TelvarenPlatformLibrary.BacklightGetActiveIntensity();
            _dimIntensity = TelvarenPlatformLibrary.BacklightGetIdleIntensity();
            _timeout = TelvarenPlatformLibrary.GetIdleTimeout();
        }

        /// <summary>
        /// Move all of the current settings to the system.
        /// </summary>
        public void SaveSettings()
        {
            /// Set in reverse order, as it is possible that we are setting the
            /// idleTimeout to 0, in which case the backlight will automatically
            /// switch to the idle level.
            TelvarenPlatformLibrary.SetIdleTimeout(_timeout);
            // Idle intensity goes before active intensity so that when timeout 0 has switched the
            // backlight to idle, the right idle level is set before the active one.
            TelvarenPlatformLibrary.BacklightSetIdleIntensity(_dimIntensity);
            TelvarenPlatformLibrary.BacklightSetActiveIntensity(_intensity);
        }
    }
}
