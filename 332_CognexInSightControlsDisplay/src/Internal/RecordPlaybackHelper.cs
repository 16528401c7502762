using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The image resolutions that recorded and played-back images (and the web HMI's images) can
    /// take, and the text the settings dialogs show for each.
    /// </summary>
    internal static class RecordPlaybackHelper
    {
        public static IEnumerable<SolmetorImageResolution> Resolutions
        {
            get { return (SolmetorImageResolution[])Enum.GetValues(typeof(SolmetorImageResolution)); }
        }

        public static string GetText(SolmetorImageResolution resolution)
        {
            switch (resolution)
            {
                case SolmetorImageResolution.Full: return InSightDisplay.Full;
                case SolmetorImageResolution.Half: return InSightDisplay.Half;
                case SolmetorImageResolution.Quarter: return InSightDisplay.Quarter;
                case SolmetorImageResolution.Eighth: return InSightDisplay.Eighth;
                default: return resolution.ToString();
            }
        }
    }
}
