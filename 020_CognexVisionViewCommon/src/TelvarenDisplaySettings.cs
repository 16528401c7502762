using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Common
{
    /// <summary>
    /// A class that stores CNV440 display settings.
    /// </summary>
    public class TelvarenDisplaySettings
    {
        private int _intensity;  
        private int _dimIntensity;   
        private int _timeout;   

        /// <summary>
        /// Create a new instance of the TelvarenDisplaySettings class.
        /// </summary>
        public TelvarenDisplaySettings()
        {
            // Use suggested defaults.
            _intensity = 70;   
            _dimIntensity = 30;
            // 1800 seconds gives a 30 minute wait before the display dims.
            _timeout = 1800;    // Timeout as specified in seconds.                
        }

        /// <summary>
        /// Create a new instance of the TelvarenDisplaySettings class by
        /// copying the settings of another TelvarenDisplaySettings object.
        /// </summary>
        public TelvarenDisplaySettings(TelvarenDisplaySettings other)
        {
            // Copies the three values field by field; a null argument throws
            // NullReferenceException.
            _intensity = other._intensity;
            _dimIntensity = other._dimIntensity;
            _timeout = other._timeout;
        }

        #region Value semantics.

        /// <summary>
        /// Test for equality with another TelvarenDisplaySettings object.
        /// </summary>
        /// <param name="obj">The object to test for equality.</param>
        /// <returns>True if the two objects describe equivalent settings; otherwise false.</returns>
        public override bool Equals(object obj)
        {       
            TelvarenDisplaySettings other = obj as TelvarenDisplaySettings;
            if (other == null)
            {
                return false;
            }
            else
            {            
                // Two settings are equal only when brightness, idle brightness and timeout all
                // match; an object of any other type is never equal.
                return ( _intensity == other._intensity && 
                         _dimIntensity == other._dimIntensity &&
                         _timeout == other._timeout );
            }
        }

        /// <summary>
        /// Determine hash code of the object.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Hashes only the timeout, which Equals also compares, so objects that are equal
            // always get the same hash; settings that differ only in brightness collide.
            return _timeout.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Get or set the display brightness.
        /// </summary>
        public int Intensity
        {
            get { return _intensity; }
            set { _intensity = value; }
        }

        /// <summary>
        /// Get or set the display brightness while idle.
        /// </summary>
        public int DimIntensity
        {
            get { return _dimIntensity; }
            set { _dimIntensity = value; }
        }

        /// <summary>
        /// Get or set the amount of time, in seconds, to wait
        /// before fading out.
        /// </summary>
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        /// <summary>
        /// Load the display settings from the device.
        /// </summary>        
        public void LoadSettings() 
        {    
            // Resolves the backlight service on every call rather than caching it; the cast throws
            // if the platform does not implement IServiceProvider.
            IBackLightService backLightService = (IBackLightService)((IServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(IBackLightService));

            // Overwrites all three fields with the device values, discarding any unsaved changes
            // made through the properties.
            _intensity = backLightService.BacklightGetActiveIntensity();
            _dimIntensity = backLightService.BacklightGetIdleIntensity();
            _timeout = backLightService.GetIdleTimeout();
        }
        
        /// <summary>
        /// Save the display settings to the device.
        /// </summary>
        public void SaveSettings() 
        {
            IBackLightService backLightService = (IBackLightService)((IServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(IBackLightService));

            // Writes the timeout first, then the idle brightness, then the active brightness; the
            // values are passed unchanged, with no range check here.
            backLightService.SetIdleTimeout(_timeout);
            backLightService.BacklightSetIdleIntensity(_dimIntensity);
            backLightService.BacklightSetActiveIntensity(_intensity);
        }
    }
}
