/*
 * Holds the platform settings kept between runs: saved window bounds, screen layout mode,
 * maximized state and primary network interface name, all written by SaveCurrentSettings.
 */
using System;
using System.Drawing;

using Cognex.Telvaren.Controls;

namespace Cognex.VisionView.Platform.Services
{
    public interface IPlatformSettingsService
    {
        void SaveCurrentSettings();

        Rectangle SavedBounds { get; set; }

        ScreenMode ScreenLayoutMode { get; set; }

        bool Maximized { get; set; }

        String PrimaryNetworkInterfaceName { get; set; }
    }
}
