using System.Linq;

namespace Cognex.Designer.Profiler.Models.GUITools
{
    /// <summary>
    /// Chain-wide settings edited from the GUI; they are stored only by Save As, not by Save or
    /// during sequence processing.
    /// </summary>
    public interface IGUIToolChainSettings
    {
        #region settings
        // Settable parameters that are stored with Save As but not with Save or during sequence processing

        // Settable profiler tool chain parameters
        int AnglePrecision { get; set; }
        /// <summary>
        /// Number of decimal places used when showing distances; AnglePrecision does the same for
        /// angles.
        /// </summary>
        int DistancePrecision { get; set; }
        ProfilerTools.IProfileData MasterProfile { get; set; }

        // Commands received from HMI thru Presentation server
        void Reset();

        // Event handler    
        event System.ComponentModel.PropertyChangedEventHandler SettingsChanged;
        #endregion settings
    }
}
