/*
 * Picks application layer flags for a runtime mode from an environment variable and the designer
 * bits in PerformanceManager.
 */
using System;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.VisionPro.Common
{
    public class SystemPerformanceManager
    {
        public static ApplicationLayer SetupApplicationLayer(RuntimeMode mode)
        {
            // When the variable is unset, Viewers is returned without reading the designer bits;
            // any value, even an empty one, goes on.
            if(Environment.GetEnvironmentVariable("COG_DISABLE_PERFORMANCE_MODES")  == null)
            {
                return ApplicationLayer.Viewers;
            }

            PerformanceManager.GetDesignerBits(out var isViewerPanelEnabled, out var isPerfModeSelectionEnabled, out _);

            // Designer mode always gets VPL, plus PerfSelect when selection is enabled; the viewer
            // panel bit is ignored here.
            if (mode == RuntimeMode.Designer)
            {
                return isPerfModeSelectionEnabled
                           ? ApplicationLayer.PerfSelect | ApplicationLayer.VPL
                           : ApplicationLayer.VPL;
            }

            // Other modes fall back to Viewers only when both bits are off.
            if (!isPerfModeSelectionEnabled && !isViewerPanelEnabled)
            {
                return ApplicationLayer.Viewers;
            }

            return ApplicationLayer.Framework | ApplicationLayer.VPL;
        }

    }
}
